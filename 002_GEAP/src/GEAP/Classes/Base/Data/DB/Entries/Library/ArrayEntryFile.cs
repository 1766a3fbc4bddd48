using GeapSDK.Data;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;
using GeapCommon;
using GeapCommon.Extensions;
using GEAP.Classes.Base.IO;
using GEAP.Classes.GUI.Forms.Loading;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals.FileChecking;
using GEAP.StaticMethods.Managment;
using GEAP.StaticMethods.Requesters;
using GeapSDK.IO;
using GEAP.Classes.Base.Data.DB;

namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
    /// <summary>
    /// Represents an file entry in a GEAP data library that was downloaded from GEO Omnibus.
    /// </summary>
    public abstract class ArrayEntryFile : LibFile
    {
        /// <summary>
        /// The type prefix is matched case-insensitively and must be followed by digits only, up to
        /// the end of the string. The lazy quantifier still captures the whole run because of the
        /// `$` anchor. For example, "gsm42" gives type "gsm" and code "42".
        /// </summary>
        private static readonly Regex _arrayEntryPattern = new Regex(@"^(?<type>GSE|GPL|GSM|GCT)(?<code>[0-9]+?)$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Method to read current row from the database management table.
        /// </summary>
        /// <param name="reader">The reader of SQLite database</param>
        protected abstract void EndGetEntryInfo(SQLiteDataReader reader);

        /// <summary>
        /// The GeoID code of this GEO entry (without prefix).
        /// </summary>
        public int GeoID { get; }

        /// <summary>
        /// The entry name in data-base manager identification of this file.
        /// </summary>
        public override string EntryName => this.EntryType.EntryTypeToCode(this.GeoID);

        protected override string IDColumnName { get; } = "array_id";

        /// <summary>
        /// Format types of GEO inputs
        /// </summary>
        public ArrayEntryType EntryType { get; }

        /// <summary>
        /// The data-base table name where some data is stored, if available.
        /// </summary>
        public override string DataTableName => this.InfoTableName;

        /// <summary>
        /// This is a single table shared by all array entries. Rows are keyed by IDColumnName
        /// ("array_id"), and GetInfoDataContent reads the info_data column from it.
        /// </summary>
        protected string InfoTableName
        {
            get { return "geap_arrays"; }
        }

        public string Title { get; set; } = string.Empty;
        public DateTime DateSub { get; set; } = DateTime.Now;
        public DateTime DateUp { get; set; } = DateTime.Now;
        public string Organism { get; set; } = string.Empty;
        public string ComplInfo { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// The CustomTable type is recorded with InfoType Series. The isCustom flag from
        /// TranslateInfo is discarded here.
        /// </summary>
        protected ArrayEntryFile(long arrayId, int geoId, GEAP.Classes.Base.Data.DB.Library library, ArrayEntryType type)
            : base(arrayId, library, library.ArrayEntryLibCheck)
        {
            GeoID = geoId;
            EntryType = type;
            _sourceCheck = library.ArrayEntryLibCheck;
            InfoType = type.TranslateInfo(out _);
        }

        /// <summary>
        /// Loads the attached GEO information of this entry into the session information maps.
        /// </summary>
        /// <param name="loadPars">The general parameters and override global environment utilities method for file loading.</param>
        public override void LoadContent(FileLoadPars loadPars)
        {
            // When the blob is null or empty, nothing is mapped. ContentLoaded is still set below.
            byte[] serializedInfo = this.GetInfoDataContent();
            if (serializedInfo != null && serializedInfo.Length > 0)
            {
                var info = GEAP.Classes.Base.Data.DB.Library.SerializableInfo.Deserialize(serializedInfo).AttachedInfo;
                Dictionary<string, InfoMap> dInfoMap = new Dictionary<string, InfoMap>(3)
                {
                    { "!Platform_", loadPars.GeoData.PlatformInfo },
                    { "!Series_", loadPars.GeoData.SeriesInfo },
                    { "!Sample_", loadPars.GeoData.SamplesInfo },
                    { "!Raw_", loadPars.GeoData.RawInfo }
                };

                // Each key is routed by its prefix, and the prefix is then stripped. For example,
                // "!Series_title" is stored as SeriesInfo["title"]. Keys that start with none of
                // the four prefixes are dropped.
                foreach (var geoInfo in info)
                {
                    var key = dInfoMap.Keys.FirstOrDefault(k => geoInfo.Key.StartsWith(k));
                    if (!string.IsNullOrEmpty(key))
                    {
                        var internalKey = geoInfo.Key.Substring(key.Length);
                        dInfoMap[key][internalKey] = geoInfo.Value;
                    }
                }
            }

            this.ContentLoaded = true;
        }

        /// <summary>
        /// Fetch the data in info table (with arry ID of this instance) field 'info_data'.
        /// </summary>
        /// <returns>See summary description.</returns>
        protected byte[] GetInfoDataContent()
        {
            var query = $"SELECT info_data FROM {this.InfoTableName} " +
                $"WHERE {this.IDColumnName} = {this.EntryID}";

            return this.Library.DBGetValue<byte[]>(query);
        }

        /// <summary>
        /// Delete this entry from the data library. This operation cannot occur if
        /// an LibFile instance that has active content is being manipulated (<see cref="LibFile.HasContent"/>).
        /// </summary>
        public override void Delete()
        {
            // The entry is detached from the library's ArrayEntries map before the base deletion
            // runs.
            this.Library.ArrayEntries.Remove(this.EntryID);
            base.Delete();
        }

        /// <summary>
        /// Builds an entry from the current row of the array table. geo_type CustomTable gives a
        /// CustomTableEntryFile. Every other value, including unknown ones, gives a GeoEntryFile.
        /// </summary>
        public static ArrayEntryFile FromEntryRow(GEAP.Classes.Base.Data.DB.Library library, SQLiteDataReader reader)
        {
            ArrayEntryType entryType = (ArrayEntryType)Convert.ToInt32(reader["geo_type"]);
            long arrayID = Convert.ToInt64(reader["array_id"]);
            int geoID = Convert.ToInt32(reader["geo_id"]);
            DateTime dateSub = Convert.ToString(reader["date_sub"]).StringToDate(false);
            DateTime dateUp = Convert.ToString(reader["date_up"]).StringToDate(false);
            string title = Convert.ToString(reader["title"]);
            string organism = Convert.ToString(reader["organism"]);
            string complInfo = Convert.ToString(reader["compl_info"]);
            string description = Convert.ToString(reader["description"]);

            ArrayEntryFile file;
            if (entryType == ArrayEntryType.CustomTable)
            {
                file = new CustomTableEntryFile(arrayID, geoID, library);
            }
            else
            {
                file = new GeoEntryFile(arrayID, geoID, library, entryType);
            }

            file.DateSub = dateSub;
            file.DateUp = dateUp;
            file.Title = title;
            file.Organism = organism;
            file.ComplInfo = complInfo;
            file.Description = description;

            // This runs last, after the common columns are assigned. Subclasses may issue further
            // queries here while the reader still sits on this row.
            file.EndGetEntryInfo(reader);
            return file;
        }

        /// <summary>
        /// Maps an entry type to its data table. Any other type yields "?Table", which matches none
        /// of the names listed here.
        /// </summary>
        public static string GetDataTableName(ArrayEntryType type)
        {
            switch (type)
            {
                case ArrayEntryType.Series:
                    return "geap_series_data";
                case ArrayEntryType.Sample:
                    return "geap_sample_data";
                case ArrayEntryType.Platform:
                    return "geap_platform_data";
                case ArrayEntryType.CustomTable:
                    return "geap_gct_data";
                default:
                    return "?Table";
            }
        }

        /// <summary>
        /// Parses codes such as "GPL570" into Platform and 570. Null, blank or non-matching input
        /// returns false with type Unknown and code 0. A digit run beyond the int range makes
        /// int.Parse throw OverflowException.
        /// </summary>
        public static bool TestEntryCode(string entryCode, out ArrayEntryType type, out int code)
        {
            type = ArrayEntryType.Unknown;
            code = 0;
            if (string.IsNullOrWhiteSpace(entryCode))
            {
                return false;
            }

            if (_arrayEntryPattern.TryMatch(entryCode, out var m))
            {
                switch (m.Groups["type"].Value.ToUpperInvariant())
                {
                    case "GSE":
                        type = ArrayEntryType.Series;
                        break;
                    case "GSM":
                        type = ArrayEntryType.Sample;
                        break;
                    case "GPL":
                        type = ArrayEntryType.Platform;
                        break;
                    case "GCT":
                        type = ArrayEntryType.CustomTable;
                        break;
                }
                code = int.Parse(m.Groups["code"].Value);
                return true;
            }

            return false;
        }
    }

    public static class ArrayEntryHelper
    {
        /// <summary>
        /// Gets the entry name based on type and code.
        /// </summary>
        /// <param name="type">The entry type.</param>
        /// <param name="code">The GEO code number.</param>
        /// <returns>The entry name.</returns>
        public static string EntryTypeToCode(this ArrayEntryType type, int code)
        {
            string tpsName = "";
            switch (type)
            {
                case ArrayEntryType.Series:
                    tpsName = "GSE";
                    break;
                case ArrayEntryType.Sample:
                    tpsName = "GSM";
                    break;
                case ArrayEntryType.Platform:
                    tpsName = "GPL";
                    break;
                case ArrayEntryType.CustomTable:
                    tpsName = "GCT";
                    break;
            }

            return $"{tpsName}{code}";
        }
        /// <summary>
        /// From GEO institution specifications, resolves a kind of file that contains specific information.
        /// </summary>
        /// <param name="type">Specific code from archive system for arrays.</param>
        /// <param name="isCustom">Whether the input is defined as 'CustomTable', and it is not a common 'standard file'.</param>
        /// <returns>The equivalent file type for data manipulation</returns>
        public static FileCheck.InfoType TranslateInfo(this ArrayEntryType type, out bool isCustom)
        {
            isCustom = false;
            switch (type)
            {
                case ArrayEntryType.Series:
                    return FileCheck.InfoType.Series;
                case ArrayEntryType.Sample:
                    return FileCheck.InfoType.Sample;
                case ArrayEntryType.Platform:
                    return FileCheck.InfoType.Platform;
                case ArrayEntryType.CustomTable:
                    isCustom = true;
                    return FileCheck.InfoType.Series;
            }

            return FileCheck.InfoType.Other;
        }

        public static ArrayEntryType TranslateInfo(this FileCheck.InfoType type, bool isCustom = false)
        {
            // isCustom takes precedence over the info type.
            if (isCustom)
            {
                return ArrayEntryType.CustomTable;
            }
            switch (type)
            {
                case FileCheck.InfoType.Series:
                    return ArrayEntryType.Series;
                case FileCheck.InfoType.Sample:
                    return ArrayEntryType.Sample;
                case FileCheck.InfoType.Platform:
                    return ArrayEntryType.Platform;
            }
            return ArrayEntryType.Unknown;
        }
    }
}
