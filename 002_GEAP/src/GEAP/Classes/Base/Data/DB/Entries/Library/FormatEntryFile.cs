/*
 * Represents one stored data format of a GeoEntryFile, identified by its own format_id and linked
 * to the parent through the parent's EntryID. FromEntryRow turns a geap_formats row into an
 * instance and copies the parent's group name onto it. The data table is chosen from the parent's
 * entry type. Loading sets the session series and platform IDs for series and sample entries, then
 * appends the format's R object as series or platform data. Deleting detaches the format from the
 * parent's Formats map and from the parent's selection before the base deletion runs.
 */
using GeapCommon.Extensions;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.RMachinery;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals.FileChecking.Suppliers;
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
    internal class FormatEntryFile : LibFile
    {
        /// <summary>
        /// Copied from the parent at construction; it picks both DataTableName and the branch taken
        /// in LoadContent.
        /// </summary>
        private readonly ArrayEntryType _entryType;

        public long ArrayID { get; }
        protected override string IDColumnName { get; } = "format_id";
        public string FormatName { get; }
        public override string EntryName => FormatName;
        internal GeoEntryFile Parent { get; }
        public override string DataTableName
        {
            get
            {
                return ArrayEntryFile.GetDataTableName(_entryType);
            }
        }

        public override bool HasFullContent => true;

        public FormatEntryFile(GeoEntryFile parent, string formatName, long formatId, Data.DB.Library library) : base(formatId, library, library.ArrayEntryLibCheck)
        {
            Parent = parent;
            FormatName = formatName;
            // Mirrors the parent's array_id, the column that ties each geap_formats row to its
            // entry.
            ArrayID = parent.EntryID;
            _entryType = parent.EntryType;
        }

        public override void Delete()
        {
            // The format is removed from the map before the selection is cleared. A later read of
            // the parent's CurrentFormat then falls back to a format that is still present, never
            // to this one.
            Parent.Formats.Remove(this.EntryID);
            if (Parent.CurrentFormat == this)
            {
                Parent.CurrentFormat = null;
            }
            base.Delete();
        }

        public static FormatEntryFile FromEntryRow(GeoEntryFile parent, SQLiteDataReader reader)
        {
            // format_id, array_id, format_name, robj_name, probe_names
            string formatName = Convert.ToString(reader["format_name"]);
            string robjName = Convert.ToString(reader["robj_name"]);
            long formatId = Convert.ToInt64(reader["format_id"]);
            // The probe_names column must hold a byte blob for this cast to succeed; its
            // deserialized names become a set, so duplicates collapse.
            var probeNames = new HashSet<string>(((byte[])reader["probe_names"]).DeserializeArray<string>());

            return new FormatEntryFile(parent, formatName, formatId, parent.Library)
            {
                GroupName = parent.GroupName,
                ProbeIdListNames = probeNames,
                RObjectName = robjName,
            };
        }

        public override void LoadContent(FileLoadPars loadPars)
        {
            base.LoadContent(loadPars);
            switch (_entryType)
            {
                case ArrayEntryType.Series:
                case ArrayEntryType.Sample:
                    // The series ID is the first key of the series info map, with a fallback to
                    // the samples' !Sample_series_id value; the platform ID prefers
                    // !Series_platform_id over !Sample_platform_id.
                    loadPars.Session.SeriesID = loadPars.Session.Data.SeriesInfo
                        .Keys
                        .FirstOrDefault()
                        .OrIfEmpty(loadPars.Session.Data.SamplesInfo.SearchInfo("!Sample_series_id"));

                    loadPars.Session.PlatformID = loadPars.Session.Data.SeriesInfo
                        .SearchInfo("!Series_platform_id")
                        .OrIfEmpty(loadPars.Session.Data.SamplesInfo.SearchInfo("!Sample_platform_id"));
                    loadPars.AppendSeriesData(this.RObjectName, false);
                    break;
                // Custom tables skip the ID lookup and go straight in as series data.
                case ArrayEntryType.CustomTable:
                    loadPars.AppendSeriesData(this.RObjectName, false);
                    break;
                // Platform formats are appended as platform data with an empty second argument
                // instead.
                case ArrayEntryType.Platform:
                    loadPars.AppendPlatformData(this.RObjectName, string.Empty);
                    break;
            }
        }
    }
}
