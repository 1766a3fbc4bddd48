/*
 * A GEO series, sample or platform entry, with its stored formats and its parent/child links to
 * other entries. EndGetEntryInfo loads every format row into Formats, and one of them is the
 * current format. RObjectName and ProbeIdListNames are read through that current format, falling
 * back to the first format. PreLoadContent copies only the platform and series IDs from the stored
 * info blob into _attachedInfo. Once that has run, RenewObject can add a platform dependency.
 */
using System.Collections.Generic;
using System.Linq;
using GEAP.FileChecking;
using GEAP.IO;
using TrAnSys.Extensions.Data;

namespace GEAP.Data.DB.LibEntries
{
    internal class GeoEntryFile : ArrayEntryFile
    {
        /// <summary>
        /// Set by PreLoadContent. RenewObject adds the platform dependency only when this is true.
        /// </summary>
        private bool _contentPreloaded;
        private FormatEntryFile _currentFormat;
        public Dictionary<long, FormatEntryFile> Formats { get; }
        public Dictionary<long, GeoEntryFile> ParentEntries { get; }
        public Dictionary<long, GeoEntryFile> ChildrenEntries { get; }
        /// <summary>
        /// An entry counts as having data only when it has at least one format.
        /// </summary>
        public override bool HasData => Formats.Any();

        public override string RObjectName
        {
            // Reading this property can select the first format as current. It returns an empty
            // string when there are no formats.
            get => _currentFormat?.RObjectName ?? (CurrentFormat = Formats.Values.FirstOrDefault())?.RObjectName ?? string.Empty;
            set
            {
                // With no formats, the value is silently discarded. When called from the
                // CurrentFormat setter, it only writes the format's own name back.
                if (_currentFormat != null || (CurrentFormat = Formats.Values.FirstOrDefault()) != null)
                    _currentFormat.RObjectName = value;
            }
        }

        public FormatEntryFile CurrentFormat
        {
            // The current format is chosen lazily as the first element that Formats.Values yields.
            get => _currentFormat ?? (_currentFormat = Formats.Values.FirstOrDefault());
            set
            {
                // A value that is not one of this entry's formats is ignored. A new current format
                // also replaces the entry's probe name list.
                if (value != null && Formats.ContainsValue(value))
                {
                    _currentFormat = value;
                    RObjectName = _currentFormat.RObjectName;
                    ProbeIdListNames = _currentFormat.ProbeIdListNames;
                }
                else if (value == null)
                    _currentFormat = null; // its format was deleted: the first format left becomes the current one
            }
        }

        public override void Delete()
        {
            // The entry unlinks itself from every parent's ChildrenEntries before the base
            // deletion.
            foreach (var keyValPair in ParentEntries)
            {
                keyValPair.Value.ChildrenEntries.Remove(EntryID);
            }
            base.Delete();
        }

        public GeoEntryFile(long arrayId, int geoId, Library library, ArrayEntryType type)
            : base(arrayId, geoId, library, type)
        {
            Formats = new Dictionary<long, FormatEntryFile>();
            ParentEntries = new Dictionary<long, GeoEntryFile>();
            ChildrenEntries = new Dictionary<long, GeoEntryFile>();
        }

        public override void RenewObject()
        {
            base.RenewObject();
            // The platform dependency is considered only for series and samples, and only after
            // PreLoadContent has filled _attachedInfo.
            if (_contentPreloaded && EntryType.HasAny(ArrayEntryType.Série, ArrayEntryType.Amostra))
            {
                string platformID = string.Empty;
                // A series platform ID takes precedence over a sample one.
                if (_attachedInfo.ContainsKey("!Series_platform_id")) platformID = _attachedInfo["!Series_platform_id"];
                else if (_attachedInfo.ContainsKey("!Sample_platform_id")) platformID = _attachedInfo["!Sample_platform_id"];

                if (!string.IsNullOrEmpty(platformID))
                    Dependencies.Add(new FileDependency(platformID, false, FileCheck.InfoType.Plataforma)
                    {
                        DependencyType = DependencyType.GroupName,
                        SourceURL = GeoWeb.GetHttpLinkFromID(platformID,true)
                    });
            }

            // Each format is renewed after the entry itself.
            foreach (var format in Formats.Values) format.RenewObject();
        }

        protected override void EndGetEntryInfo(System.Data.SQLite.SQLiteDataReader reader)
        {
            // Formats are keyed by format_id, so a repeated ID keeps the last row read.
            var selCmd = $"SELECT format_id, array_id, format_name, robj_name, probe_names FROM {"geap_formats"} WHERE array_id = {EntryID}";

            foreach (var format in Library.DBGetResults(selCmd, rd => FormatEntryFile.FromEntryRow(this, rd)))
            {
                Formats[format.EntryID] = format;
            }
        }

        public override void LoadContent(FileLoadPars loadPars)
        {
            base.LoadContent(loadPars);
            // The base spreads attached information first; then only the current format, if any,
            // loads its R object.
            CurrentFormat?.LoadContent(loadPars);
        }

        public void PreLoadContent(FileLoadPars loadPars)
        {
            // The first call does the work; later calls do nothing, even when the first call found
            // no data.
            if (!_contentPreloaded)
            {
                var selectCmd = $"SELECT info_data FROM {DataTableName} WHERE {IDColumnName} = {EntryID}";
                var data = Library.DBGetValue<byte[]>(selectCmd);
                if (data != null && data.Length > 0)
                {
                    var infoDictionary = Library.SerializableInfo.Deserialize(data).AttachedInfo;

                    var foundPlatformInfoID = false;
                    // Only samples need their series ID. Other types start with this flag true, so
                    // the loop searches for the platform ID alone.
                    var foundSeriesID = EntryType != ArrayEntryType.Amostra; //Only need to search for 'SeriesID' in samples

                    foreach (var info in infoDictionary)
                    {
                        if (!foundPlatformInfoID)
                        {
                            // Both platform keys can be copied from the same info group. The loop
                            // stops once a platform ID and, for samples, a series ID have been
                            // found.
                            if (info.Value.ContainsKey("!Series_platform_id"))
                            {
                                _attachedInfo["!Series_platform_id"] = info.Value["!Series_platform_id"];
                                foundPlatformInfoID = true;
                            }
                            if (info.Value.ContainsKey("!Sample_platform_id"))
                            {
                                _attachedInfo["!Sample_platform_id"] = info.Value["!Sample_platform_id"];
                                foundPlatformInfoID = true;
                            }
                        }
                        if (!foundSeriesID)
                        {
                            if (info.Value.ContainsKey("!Sample_series_id"))
                            {
                                _attachedInfo["!Sample_series_id"] = info.Value["!Sample_series_id"];
                                foundSeriesID = true;
                            }
                        }
                        if (foundPlatformInfoID && foundSeriesID) break;
                    }
                }
                // Marked as done even when the blob is missing, so RenewObject then finds no
                // platform ID.
                _contentPreloaded = true;
            }
        }
    }
}
