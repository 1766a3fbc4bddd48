/*
 * Reads GEO SOFT content into per-accession descriptors and derives from them the file's
 * accession, info type, metadata and platform dependencies. GeoFileCheck creates GeoInputFile
 * instances, and each SoftDescriptor built for a file adds itself to that file's list. Descriptors
 * collect header lines through AppendInfo, which buffers consecutive values of one key and writes
 * them into HeaderInfo only when the key changes or on TryGetInfo or Update. HeaderInfo,
 * HasMetaData, TransferMetadata, HasMatchingMetaInfo and GenerateDependencies read that dictionary
 * without flushing, so Update should run on each descriptor after its last AppendInfo.
 */
using System;
using System.Collections.Generic;
using GeapCommon.Extensions;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.IO.DependencySystem;
using static GEAP.StaticMethods.Locals.FileChecking.FileCheck;
using GEAP.StaticMethods.Locals.FileChecking;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;

namespace GEAP.Classes.Base.IO.SpecialChecks
{
    /// <summary>
    /// Designed to check GEO-SOFT file.
    /// </summary>
    class GeoFileCheck : FileCheck<GeoInputFile>
    {
        public GeoFileCheck(string id, string name, FileCheck.InfoType geoInfoType)
            : base(id, name, geoInfoType, FileCheck.DataSource.GEO) { }

        /// <summary>
        /// Creates a GeoInputFile from the provided filePath.
        /// </summary>
        /// <param name="filePath">An absolute filepath.</param>
        /// <returns>An initialized GeoInputFile.</returns>
        protected override GeoInputFile CreateInputInstance(string filePath, FileExtension ext, FileCheckPars checkPars)
        {
            return new GeoInputFile(filePath, this, checkPars) { Extension = ext };
        }
    }

    /// <summary>
    /// Used by Geo Raw Data downloads.
    /// </summary>
    class GeoInputFile : InputFile, SpecialChecks.IMultiInfoMetaData, SpecialChecks.IMultiSampleContentsFile
    {
        /// <summary>
        /// Filled only by SoftDescriptor's constructor, in creation order, with no de-duplication
        /// by ID.
        /// </summary>
        private readonly List<SoftDescriptor> _descriptors;
        private const char INFOSEP = '\n';

        public GeoInputFile(string filePath, GeoFileCheck fileCheck, FileCheckPars checkPars)
            : base(filePath, fileCheck, checkPars)
        {
            // Collects GSE, GSM and GPL IDs found in sample_id, platform_id or series_id values;
            // case-insensitive, so "gse1" and "GSE1" count once.
            GeoRelationships = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            _descriptors = new List<SoftDescriptor>();
        }

        public string AccessionID { get; private set; }

        public IReadOnlyList<SoftDescriptor> Descriptors { get => _descriptors; }
        public HashSet<string> GeoRelationships { get; }
        public bool HasAccessionID => !string.IsNullOrEmpty(AccessionID);
        /// <summary>
        /// True once any descriptor has more than 100 data rows.
        /// </summary>
        public override bool HasFullContent => _descriptors.Any(desc => desc.HasFullContent);

        public override bool Validate()
        {
            if (!base.Validate()) return false;

            // Runs only when base validation succeeds; otherwise accession and info type are not
            // derived here.
            updateFromContents();
            return true;
        }

        private void updateFromContents()
        {
            // With no descriptors, AccessionID and InfoType keep their current values.
            if (!Descriptors.Any()) return;
            if (Descriptors.Count == 1)
            {
                updateFromDescriptor(Descriptors.First());
                return;
            }
            else
            {
                // Exactly one descriptor with a data table decides the accession, even among
                // several metadata-only descriptors.
                if (Descriptors.Count(desc => desc.HasFullContent) == 1)//curated file most likely
                {
                    updateFromDescriptor(Descriptors.First(desc => desc.HasFullContent));
                    return;
                }
                else if (Descriptors.Where(descriptor => descriptor.InfoType == InfoType.Sample).HasAtLeast(2))//Detached SampleFile with multiple Samples info
                {
                    var keyValues = Descriptors
                        .SelectMany(getSeriesIDs)
                        .SummarizeByFrequency();
                    // If nothing was collected, control falls through to the ordered fallback
                    // below.
                    if (keyValues.Any())
                    {
                        AccessionID = keyValues
                                        .OrderByDescending(kv => kv.Value)
                                        .First().Key;
                        InfoType = InfoType.Series;
                        return;
                    }
                }
            }

            // Reached for two or more descriptors when neither rule above decided: orders by
            // HasFullContent, then by InfoType with Series, Sample, Platform as the given order,
            // and takes the first.
            var fallbackDescriptor = Descriptors
                .OrderByPredicates(d => d.HasFullContent)
                .ThenByParameters(d => d.InfoType, InfoType.Series, InfoType.Sample, InfoType.Platform)
                .First();
            updateFromDescriptor(fallbackDescriptor);

            // A Sample whose series_id is "GSE10\nGSE11" yields GSE10 and GSE11; a Series yields
            // its own GeoID; other types and samples without series_id yield nothing.
            IEnumerable<string> getSeriesIDs(SoftDescriptor descriptor)
            {
                string rawText;
                switch (descriptor.InfoType)
                {
                    case InfoType.Series:
                        rawText = descriptor.GeoID;
                        break;

                    case InfoType.Sample:
                        // TryGetInfo adds the type prefix to "series_id" and flushes buffered info
                        // before the lookup.
                        if (!descriptor.TryGetInfo("series_id", out rawText)) yield break;
                        break;

                    default:
                        yield break;
                }
                foreach (var id in rawText.Split('\n').ExceptNullOrEmpty())
                    yield return id;
            }

            void updateFromDescriptor(SoftDescriptor descriptor)
            {
                InfoType = descriptor.InfoType;
                AccessionID = descriptor.GeoID;
            }
        }

        /// <summary>
        /// Whether the file is not plain text (a directory, or NUL bytes in its first 8 kB, as in compressed or tar files).
        /// </summary>
        public bool CheckIsBinary()
        {
            // A path that is not an existing file, a directory included, counts as binary.
            if (!System.IO.File.Exists(FilePath)) return true;
            var buffer = new byte[8192];
            int read;
            // Only the bytes returned by this single Read are scanned; an empty file reads 0 bytes
            // and is reported as not binary.
            using (var stream = System.IO.File.OpenRead(FilePath))
                read = stream.Read(buffer, 0, buffer.Length);
            return Array.IndexOf(buffer, (byte)0, 0, read) >= 0;
        }

        public bool HasMultipleSOFTContents => _descriptors.Where(desc => desc.HasFullContent).HasAtLeast(2);

        public void TransferMetadata(ExperimentData target)
        {
            foreach (var descriptor in Descriptors)
            {
                // HasMetaData counts only header entries already flushed.
                if (descriptor.HasMetaData)
                {
                    InfoMap map;
                    switch (descriptor.InfoType)
                    {
                        case InfoType.Series: map = target.SeriesInfo; break;
                        case InfoType.Sample: map = target.SamplesInfo; break;
                        case InfoType.Platform: map = target.PlatformInfo; break;
                        // Descriptors of any other type contribute no metadata.
                        default: continue;//essentialy mute the rest of info
                    }

                    //assumption: they are target IDs and these will match with the loaded experiment before loading the file
                    foreach (var kv in descriptor.HeaderInfo)
                        map.AddIfNotExists(descriptor.GeoID, kv.Key, kv.Value);
                }
            }
        }

        public bool HasMatchingMetaInfo(InfoType infoType, string infoKey, string infoValue)
        {
            // infoKey is matched as given, without the prefix TryGetInfo would add; multi-line
            // values were joined with '\n', the separator passed to ContainsSplitText.
            return Descriptors.Any(d => {
                return d.InfoType == infoType
                    && d.HasMetaData && d.HeaderInfo.TryGetValue(infoKey, out var value)
                    && value.ContainsSplitText(infoValue,'\n');
            });
        }

        /// <summary>
        /// Returns the R-Object name (in R-Global) where the file will be loaded into.
        /// </summary>
        public string GetTargetRObjectName()
        {
            // Without check parameters or a session, an empty string is returned.
            if (CheckParameters?.Session == null) return string.Empty;

            var session = CheckParameters.Session;
            switch (InfoType)
            {
                case InfoType.Series:
                case InfoType.Sample: return session.R_ESet_Name;
                case InfoType.Platform:
                case InfoType.Annotation: return session.R_PlatformMatrix_Name;//both platform and annotation information will be loaded to the same r variable and updated on each data loading
                default: return string.Empty;
            }
        }

        public void GenerateDependencies()
        {
            // Seeded with IDs whose tables are in this file, so a platform already present gets no
            // dependency; the same set stops one platform being added twice.
            var addeds = new HashSet<string>(
                    Descriptors.Where(desc => desc.HasFullContent)
                    .Select(d => d.GeoID),
                    StringComparer.OrdinalIgnoreCase);

            var deps = new List<FileDependency>();

            void generatePlatDeps(string platID)
            {
                deps.Add(GeoIdentifierDependency.FromGeoID(platID, CheckParameters));
            }

            //generate dependencies if the platform info is present (for single series/platform, series/sample-platform selections)
            foreach (var desc in Descriptors)
            {
                switch (desc.InfoType)
                {
                    case InfoType.Series:
                    case InfoType.Sample:
                        // Reads HeaderInfo directly, so the platform_id entry must already be
                        // flushed.
                        if (desc.HeaderInfo.TryGetValue(CheckHelpers.PrependInfoKey(desc.InfoType, "platform_id"), out var platValue))
                        {
                            // Keeps element 0 of the value split on '\n'; "GPL570\nGPL96" gives
                            // GPL570.
                            platValue = platValue.ElementAtSplit('\n', 0);
                            // Values not starting with GPL are skipped; samples naming GPL570 and
                            // gpl570 give one dependency because the set ignores case.
                            if (platValue.StartsWithIgCase("GPL") && addeds.Add(platValue))
                            {
                                generatePlatDeps(platValue);
                            }
                        }
                        break;
                }
            }
            Dependencies.AddRange(deps);
        }

        public IEnumerable<InfoType> GetInfoTypes()
        {
            return Descriptors.Select(d => d.InfoType).Distinct();
        }

        /// <summary>
        /// Replaces what Validate derived; nothing checks that infoType matches the ID's prefix.
        /// </summary>
        public void SetAccession(string geoID, InfoType infoType)
        {
            AccessionID = geoID;
            InfoType = infoType;
        }

        public int FullSampleCount => _descriptors.Count(d => d.InfoType == InfoType.Sample && d.HasFullContent);

        public class SoftDescriptor
        {
            public SoftDescriptor(GeoInputFile inputFile, string geoId)
            {
                // Upper-casing makes "gsm1" and "GSM1" the same GeoID; InfoType is then derived
                // from that ID's prefix.
                GeoID = geoId.ToUpperInvariant();
                InfoType = CheckHelpers.PrefixToType(GeoID);
                _headerInfo = new OrderedDictionary<string, string>();
                ColumnsInfo = new OrderedDictionary<string, string>();
                _bufferBuilder = new StringBuilder();

                _inputFile = inputFile;
                // Construction alone registers the descriptor with its file, so creating two for
                // one ID adds both.
                inputFile._descriptors.Add(this);
            }

            /// <summary>
            /// Once SetColumnHeadersRow has run, its names replace the ColumnsInfo keys.
            /// </summary>
            public IReadOnlyList<string> ColumnNames => _colNames ?? ColumnsInfo.Keys;
            public OrderedDictionary<string, string> ColumnsInfo { get; }
            public int DataRowCount { get; set; }
            public string GeoID { get; }
            /// <summary>
            /// Strictly more than 100: 100 rows is not full content, 101 is.
            /// </summary>
            public bool HasFullContent => DataRowCount > 100;
            public bool HasMetaData => _headerInfo.Count != 0;
            public IReadOnlyDictionary<string, string> HeaderInfo => _headerInfo;
            public InfoType InfoType { get; }
            /// <summary>
            /// -1 until a table start is assigned.
            /// </summary>
            public long TableStartPos { get; set; } = -1;

            public void AppendInfo(string infoKey, string infoValue)
            {
                // A null or empty key drops the call, ID scanning included.
                if (string.IsNullOrEmpty(infoKey)) return;

                // IDs are taken only from non-empty values of the three ID keys; the pattern is
                // case-sensitive, so "gse10" is not collected.
                if (!string.IsNullOrEmpty(infoValue) && isGeoIDKey(infoKey))
                {
                    var matches = _geoIDPattern.Matches(infoValue);
                    foreach (Match match in matches)
                        if (match.Success)
                            _inputFile.GeoRelationships.Add(match.Value);
                }

                if (string.IsNullOrEmpty(_currentInfoKey))//no info has been appended
                {
                    _currentInfoKey = infoKey;
                }
                else if (!_currentInfoKey.Equals(infoKey))//new info
                {
                    rasterizeInfoIfNeeded();
                    _currentInfoKey = infoKey;
                }
                else//already exists
                {
                    _bufferBuilder.Append('\n');
                }
                _bufferBuilder.Append(infoValue);
            }

            private static readonly Regex _geoIDPattern = new Regex(@"(?:GSE|GSM|GPL)\d+", RegexOptions.Compiled);
            private bool isGeoIDKey(string infoKey)
            {
                // Keys not ending in "_id" are rejected before any prefix stripping.
                if (!infoKey.EndsWith("_id", StringComparison.Ordinal))
                {
                    return false;
                }

                var unprefixedKey = CheckHelpers.DetachInfoKeyPrefix(InfoType, infoKey);
                // Compared after the type prefix is removed, so the same three names match for any
                // descriptor type.
                return unprefixedKey == "sample_id" || unprefixedKey == "platform_id" || unprefixedKey == "series_id";
            }

            public void SetColumnHeadersRow(string headerRow)
            {
                // Splits on tabs and trims double quotes from both ends of each name.
                _colNames = headerRow.Split('\t')
                    .Select(col => col.Trim('"')).ToArray();
            }

            public bool TryGetInfo(string infoKey, out string infoValue, bool prependInfoKey = true)
            {
                if (prependInfoKey)
                    infoKey = CheckHelpers.PrependInfoKey(InfoType, infoKey);

                // Flushing first makes a still-buffered value visible to the lookup.
                rasterizeInfoIfNeeded();

                return _headerInfo.TryGetValue(infoKey, out infoValue);
            }

            private readonly OrderedDictionary<string, string> _headerInfo;
            private readonly StringBuilder _bufferBuilder;
            private string[] _colNames;
            private string _currentInfoKey;
            private readonly GeoInputFile _inputFile;

            public void Update()
            {
                rasterizeInfoIfNeeded();
            }

            /// <summary>
            /// Clearing the current key afterwards means a key that comes back after another key is
            /// appended to its old entry with '\n' instead of replacing it.
            /// </summary>
            private void rasterizeInfoIfNeeded()
            {
                // A key whose appended values were all empty leaves the buffer empty and never
                // reaches _headerInfo.
                if (_bufferBuilder.Length == 0 || string.IsNullOrEmpty(_currentInfoKey))
                    return;

                if (_headerInfo.ContainsKey(_currentInfoKey))
                    _headerInfo[_currentInfoKey] += $"{'\n'}{_bufferBuilder}";
                else
                    _headerInfo[_currentInfoKey] = _bufferBuilder.ToString();

                _bufferBuilder.Clear();
                _currentInfoKey = null;
            }
        }
    }
}
