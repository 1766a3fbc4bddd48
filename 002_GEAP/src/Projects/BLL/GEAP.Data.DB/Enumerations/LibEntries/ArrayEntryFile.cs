/*
 * Abstract base for GEO-style array entries: series, samples, platforms and custom tables, all
 * listed in geap_arrays. FromEntryRow reads the shared columns, creates a CustomTableEntryFile or
 * a GeoEntryFile depending on geo_type, fills the common properties, and then calls
 * EndGetEntryInfo so the subclass can load its own data. LoadContent deserializes the stored
 * attached information and spreads it into the load parameters' GeoData dictionaries, using each
 * key's prefix to pick the target. TestEntryCode and GetDataTableName turn codes and types into
 * entry types and table names.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using TrAnSys.Extensions.Data;
using System;
using System.Linq;
using TrAnSys.Extensions.Text;
using System.Text.RegularExpressions;
using GEAP.IO;

namespace GEAP.Data.DB.LibEntries
{
    public abstract partial class ArrayEntryFile : LibFile
    {
        /// <summary>
        /// The pattern is anchored and case-insensitive, and it accepts one of four prefixes
        /// followed by digits only. For example, "gse12" gives type "gse" and code "12", while
        /// "GSE12a" fails.
        /// </summary>
        private static readonly Regex _arrayEntryPattern = new Regex(@"^(?<type>GSE|GPL|GSM|GCT)(?<code>[0-9]+?)$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public int GeoID { get; }
        /// <summary>
        /// The name is rebuilt from type and number; a platform with GeoID 570 becomes "GPL570".
        /// </summary>
        public override string EntryName => ArrayEntryHelper.EntryTypeToCode(EntryType, GeoID);
        protected override string IDColumnName => "array_id";
        public string Title { get; set; }
        public DateTime DateSub { get; set; }
        public DateTime DateUp { get; set; }
        public string Organism { get; set; }
        public string ComplInfo { get; set; }
        public string Description { get; set; }

        public ArrayEntryType EntryType { get; }

        protected abstract void EndGetEntryInfo(SQLiteDataReader reader);

        public override string DataTableName => "geap_arrays";

        /// <summary>
        /// Each array type keeps its data in its own table. An unknown type yields the literal
        /// "?Table".
        /// </summary>
        public static string GetDataTableName(ArrayEntryType type)
        {
            switch (type)
            {
                case ArrayEntryType.Série:
                    return "geap_series_data";
                case ArrayEntryType.Amostra:
                    return "geap_sample_data";
                case ArrayEntryType.Plataforma:
                    return "geap_platform_data";
                case ArrayEntryType.TabelaCustomizada:
                    return "geap_gct_data";
                case ArrayEntryType.Desconhecido:
                default:
                    return "?Table";
            }
        }

        /// <summary>
        /// On failure, type stays Desconhecido, code stays 0 and the method returns false. "GSM42"
        /// returns true with Amostra and 42. A digit run beyond int range makes int.Parse throw
        /// OverflowException instead of returning false.
        /// </summary>
        public static bool TestEntryCode(string entryCode, out ArrayEntryType type, out int code)
        {
            type = ArrayEntryType.Desconhecido;
            code = 0;
            if (string.IsNullOrWhiteSpace(entryCode)) return false;

            if (StringEdition.TryMatch(_arrayEntryPattern, entryCode, out var match))
            {
                switch (match.Groups["type"].Value.ToUpperInvariant())
                {
                    case "GSE":
                        type = ArrayEntryType.Série;
                        break;
                    case "GSM":
                        type = ArrayEntryType.Amostra;
                        break;
                    case "GPL":
                        type = ArrayEntryType.Plataforma;
                        break;
                    case "GCT":
                        type = ArrayEntryType.TabelaCustomizada;
                        break;
                }
                code = int.Parse(match.Groups["code"].Value);
                return true;
            }
            return false;
        }

        public override void LoadContent(FileLoadPars loadPars)
        {
            // The base loader is not called. Content comes only from the info_data blob of this
            // entry's row.
            var selectCmd = $"SELECT info_data FROM {DataTableName} WHERE {IDColumnName} = {EntryID}";
            var data = Library.DBGetValue<byte[]>(selectCmd);
            if (data != null && data.Length > 0)
            {
                var infoDictionary = Library.SerializableInfo.Deserialize(data).AttachedInfo;
                // Maps each key prefix to the GeoData dictionary that receives keys carrying that
                // prefix.
                var infoDictionaries = new Dictionary<string, InfoData>(3)
                {
                    {"!Platform_", loadPars.GeoData.PlatformInfo}, {"!Series_", loadPars.GeoData.SeriesInfo}, {"!Sample_", loadPars.GeoData.SamplesInfo}, {"!Raw_", loadPars.GeoData.RawInfo}
                };

                //Open the attached information of file:
                foreach (var info in infoDictionary)
                {
                    // The first prefix that the key starts with wins, and the prefix is stripped
                    // before storing: "!Series_title" becomes SeriesInfo["title"]. Keys with no
                    // known prefix are dropped.
                    var infoType = infoDictionaries.Keys.FirstOrDefault(k => info.Key.StartsWith(k));
                    if (!string.IsNullOrEmpty(infoType))
                        infoDictionaries[infoType][info.Key.Substring(infoType.Length)] = info.Value;
                }
            }
            // ContentLoaded is set even when the blob is missing or empty.
            ContentLoaded = true;
        }

        public override void Delete()
        {
            Library.ArrayEntries.Remove(EntryID);
            base.Delete();
        }

        public static ArrayEntryFile FromEntryRow(Library library, SQLiteDataReader reader)
        {
            var geoType = (ArrayEntryType)Convert.ToInt32(reader["geo_type"]);
            var arrayId = Convert.ToInt64(reader["array_id"]);
            var geoId = Convert.ToInt32(reader["geo_id"]);
            // Both dates are parsed from their stored text with StringToDate(false).
            var dateSub = Convert.ToString(reader["date_sub"]).StringToDate(false);
            var dateUp = Convert.ToString(reader["date_up"]).StringToDate(false);
            var title = Convert.ToString(reader["title"]);
            var organism = Convert.ToString(reader["organism"]);
            var complInfo = Convert.ToString(reader["compl_info"]);
            var description = Convert.ToString(reader["description"]);

            ArrayEntryFile newEntry;
            // Only custom tables get CustomTableEntryFile; every other geo_type, unknown included,
            // becomes a GeoEntryFile.
            if (geoType == ArrayEntryType.TabelaCustomizada)
            {
                newEntry = new CustomTableEntryFile(arrayId, geoId, library);
            }
            else
            {
                newEntry = new GeoEntryFile(arrayId, geoId, library, geoType);
            }
            newEntry.DateSub = dateSub;
            newEntry.DateUp = dateUp;
            newEntry.Title = title;
            newEntry.Organism = organism;
            newEntry.ComplInfo = complInfo;
            newEntry.Description = description;

            // EndGetEntryInfo runs last, so the subclass sees every common property already set.
            // The constructor has supplied EntryID and Library for its extra queries.
            newEntry.EndGetEntryInfo(reader);

            return newEntry;
        }
    }
}
