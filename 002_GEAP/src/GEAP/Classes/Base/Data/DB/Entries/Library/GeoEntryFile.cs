/*
 * Represents a non-custom-table array entry that owns its stored data formats and holds links to
 * parent and child entries. When the entry row is read, EndGetEntryInfo fills Formats from
 * geap_formats. A current format is chosen lazily, by default the first one the map enumerates,
 * and it supplies the entry's R object name and probe names. PreLoadContent pulls only the
 * platform and series references out of the stored info, and RenewObject later turns the platform
 * reference into a dependency. LoadContent fills the session info maps through the base class,
 * then loads the current format.
 */
using GeapCommon.Extensions;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.StaticMethods.Extensions;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
    class GeoEntryFile : ArrayEntryFile
    {
        /// <summary>
        /// Set by PreLoadContent, which makes later calls do nothing. RenewObject adds the platform
        /// dependency only once this flag is set.
        /// </summary>
        private bool _contentPreloaded = false;
        /// <summary>
        /// Null means no format is selected yet. Reads through CurrentFormat or RObjectName then
        /// select the first format in Formats.
        /// </summary>
        private FormatEntryFile _currentFormat = null;

        /// <summary>
        /// Formats is keyed by format_id; parent and child maps are keyed by the linked entries'
        /// EntryID, the key Delete uses to unlink.
        /// </summary>
        public Dictionary<long, FormatEntryFile> Formats { get; }
        public Dictionary<long, GeoEntryFile> ParentEntries { get; }
        public Dictionary<long, GeoEntryFile> ChildrenEntries { get; }

        /// <summary>
        /// Indicates whether a data format is currently selected for this entry.
        /// </summary>
        public override bool HasFullContent {
            get
            {
                // Reads the field rather than CurrentFormat, so checking this property never
                // triggers the lazy selection.
                return _currentFormat != null;
            }
        }

        public override bool HasData
        {
            get
            {
                return Formats.Any();
            }
        }

        public override string RObjectName {
            get
            {
                // A read with no selection first selects the first format through the
                // CurrentFormat setter. With no formats at all, the result is an empty string.
                var name = _currentFormat?.RObjectName ?? (CurrentFormat = Formats.Values.FirstOrDefault())
                    ?.RObjectName;
                return name ?? string.Empty;
            }
            set
            {
                // Writes through to the selected format, selecting the first one if needed; with
                // no formats, the value is dropped. Selecting re-enters this setter, which then
                // finds _currentFormat set and writes the format's name back to itself.
                if(_currentFormat != null || (CurrentFormat = Formats.Values.FirstOrDefault()) != null)
                {
                    _currentFormat.RObjectName = value;
                }
            }
        }

        public FormatEntryFile CurrentFormat {
            get
            {
                return _currentFormat ?? (_currentFormat = Formats.Values.FirstOrDefault());
            }
            set
            {
                // A format that is not in this entry's Formats is ignored, and the previous
                // selection stays.
                if(value != null && !Formats.ContainsValue(value))
                {
                    return;
                }

                _currentFormat = value;
                if(value == null)
                {
                    // the selection is cleared (its format was deleted): the first format left becomes the current one
                    return;
                }

                // Copies the chosen format's R object name and probe name list onto this entry.
                // The name write lands back on the same format.
                RObjectName = _currentFormat.RObjectName;
                ProbeIdListNames = _currentFormat.ProbeIdListNames;
            }
        }

        public override void Delete()
        {
            // unlink from parents
            foreach(var parent in ParentEntries.Values)
            {
                // Only the parents' child maps are updated here; this entry's own ChildrenEntries
                // and Formats are not touched.
                parent.ChildrenEntries.Remove(this.EntryID);
            }
            base.Delete();
        }

        public GeoEntryFile(long arrayId, int geoId, Data.DB.Library library, ArrayEntryType type) : base(arrayId, geoId, library, type)
        {
            Formats = new Dictionary<long, FormatEntryFile>();
            ParentEntries = new Dictionary<long, GeoEntryFile>();
            ChildrenEntries = new Dictionary<long, GeoEntryFile>();
        }

        public override void RenewObject()
        {
            base.RenewObject();
            // Only preloaded series and sample entries reference a platform; platform entries
            // never get this dependency.
            if(_contentPreloaded && EntryType.HasAny(ArrayEntryType.Series, ArrayEntryType.Sample))
            {
                string platformRef = string.Empty;

                // When both keys were stored, the series key wins over the sample key.
                if (_attachedInfo.ContainsKey(@"!Series_platform_id"))
                {
                    platformRef = _attachedInfo[@"!Series_platform_id"];
                } else if (this._attachedInfo.ContainsKey("!Sample_platform_id"))
                {
                    platformRef = _attachedInfo["!Sample_platform_id"];
                }

                if(!string.IsNullOrEmpty(platformRef))
                {
                    this.Dependencies.Add(GeoIdentifierDependency.FromGeoID(platformRef, null, false));
                }
            }

            // Each format is renewed after the entry, whether or not content was preloaded.
            foreach (var fmt in this.Formats.Values)
            {
                fmt.RenewObject();
            }
        }

        protected override void EndGetEntryInfo(SQLiteDataReader reader)
        {
            var query = $"SELECT format_id, array_id, format_name, robj_name, probe_names FROM geap_formats " +
                $"WHERE array_id = {this.EntryID}";

            // Each row becomes a format with this entry as parent; a repeated format_id overwrites
            // the earlier one in the map.
            foreach(var fmtEntry in this.Library.DBGetResults<FormatEntryFile>(query, rd => FormatEntryFile.FromEntryRow(this, rd)))
            {
                this.Formats[fmtEntry.EntryID] = fmtEntry;
            }
        }

        public override void LoadContent(GEAP.Classes.Base.IO.FileLoadPars loadPars)
        {
            base.LoadContent(loadPars);
            // Only the current format is loaded; when Formats is empty, CurrentFormat is null and
            // nothing more happens.
            this.CurrentFormat?.LoadContent(loadPars);
        }

        public void PreLoadContent(GEAP.Classes.Base.IO.FileLoadPars loadPars)
        {
            if (!_contentPreloaded)
            {
                byte[] serializedInfo = this.GetInfoDataContent();
                if (serializedInfo != null && serializedInfo.Length > 0)
                {
                    var info = GEAP.Classes.Base.Data.DB.Library.SerializableInfo.Deserialize(serializedInfo).AttachedInfo;
                    // Entries that are not samples need no series reference, so hasSampleRef
                    // starts true for them and only the platform key is sought.
                    bool hasPlatformRef = false, hasSampleRef = this.EntryType != ArrayEntryType.Sample;
                    // Info blocks are scanned in order. The first block holding either platform
                    // key supplies it, and both platform keys are copied when that block has both.
                    foreach (var geoInfo in info)
                    {
                        if (!hasPlatformRef)
                        {
                            if (geoInfo.Value.ContainsKey("!Series_platform_id"))
                            {
                                this._attachedInfo["!Series_platform_id"] = geoInfo.Value["!Series_platform_id"];
                                hasPlatformRef = true;
                            }
                            if (geoInfo.Value.ContainsKey("!Sample_platform_id"))
                            {
                                this._attachedInfo["!Sample_platform_id"] = geoInfo.Value["!Sample_platform_id"];
                                hasPlatformRef = true;
                            }
                        }
                        if (!hasSampleRef && geoInfo.Value.ContainsKey("!Sample_series_id"))
                        {
                            this._attachedInfo["!Sample_series_id"] = geoInfo.Value["!Sample_series_id"];
                            hasSampleRef = true;
                        }

                        // Stops scanning as soon as every needed reference has been found.
                        if (hasPlatformRef && hasSampleRef)
                        {
                            break;
                        }
                    }
                }
                // Marked as preloaded even when the stored info is empty or missing, so the info
                // column is not read again.
                _contentPreloaded = true;
            }
        }
    }
}
