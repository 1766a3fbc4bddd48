using System.Collections.Generic;
using System.Linq;
using GEAP.Classes.Base.Transcriptome;
using GEAP.RMachinery;
using GEAP.StaticMethods.Locals.FileChecking;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using GeapCommon.Extensions;
using System;

namespace GEAP.Classes.Base.Data
{
    /// <summary>
    /// Name and Namespace are the serialized identity, so changing them stops previously saved data
    /// from loading.
    /// </summary>
    [DataContract(Name = "ExpData", Namespace = "http://geap/serial/v03")]
    public class ExperimentData
    {
        // Info prefixes when querying information from the metadata of sample source. Helps to distinguish Series, Sample, Platform and Raw data.
        public const string GSEINFOPREFIX = "!Series_", 
                            GSMINFOPREFIX = "!Sample_",
                            GPLINFOPREFIX = "!Platform_",                            
                            RAWINFOPREFIX = "!Raw_";

        public const string SERIESMATRIXVARNAME = "SeriesMatrix", 
                            PLATMATRIXVARNAME = "PlatformMatrix", 
                            RAWVARNAME = "RawSet",
                            ESETVARNAME = "SeriesExpressionSet",
                            ANNOTVARNAME = "AnnotDataObject";

        /// <summary>
        /// For example, "GSM1_G" and "GSM1_R" are the two columns of one sample.
        /// </summary>
        internal const string GREENCHSUFFIX = "_G", REDCHSUFFIX = "_R"; // for spotted arrays data consolidation (1 sample = 2 data columns).

        /// <summary>
        /// Private fields are serialized directly. They must be non-null before members are read,
        /// see deserializing().
        /// </summary>
        [DataMember(Name = "platfcols")]
        private List<string> _platformColumns;
        [DataMember(Name = "samples")]
        private List<Sample> _samples;

        public ExperimentData() { initialize(); }

        #region properties

        public IReadOnlyList<string> PlatformColumns { get { return _platformColumns; } }

        [DataMember(Name = "platforminfo")]
        public InfoMap PlatformInfo { get; private set; }

        [DataMember(Name = "rawinfo")]
        public InfoMap RawInfo { get; private set; }

        public IReadOnlyList<Sample> Samples { get { return _samples; } }

        [DataMember(Name = "samplesinfo")]
        public InfoMap SamplesInfo { get; private set; }

        [DataMember(Name = "seriesinfo")]
        public InfoMap SeriesInfo { get; private set; }

        [DataMember(Name = "treatinfo")]
        public OrderedDictionary<string, string> TreatmentInfo { get; private set; }
        #endregion

        /// <summary>
        /// This order is the lookup precedence for GetAnywhere and HasAnywhere: Series, Samples,
        /// Platform, Raw.
        /// </summary>
        protected IEnumerable<InfoMap> GetInfoMaps()
        {
            yield return SeriesInfo;
            yield return SamplesInfo;
            yield return PlatformInfo;
            yield return RawInfo;
        }

        public void ClearAll()
        {
            SeriesInfo.ClearAll();
            SamplesInfo.ClearAll();
            PlatformInfo.ClearAll();
            RawInfo.ClearAll();
        }

        public Sample GetSampleByID(string id) { return _samples.FirstOrDefault(s => s.ColumnID.Equals(id)); }

        /// <summary>
        ///     Attempts to retrieve a value matching the specified info, under the specified sample key,
        ///     with fallbacks to a generic info, or a channel string match.<br />
        ///     If no value is found with the above methods, an empty value is returned.
        /// </summary>
        /// <returns>The retrieved value, or an empty string.</returns>
        public string GetSampleInfo(Sample sample, string info)
        {
            return TryGetSampleInfo(sample, info, out var infoValue) ? infoValue : "";
        }

        /// <summary>
        ///     Attempts to retrieve a value matching the specified info, under the specified sample key,
        ///     with fallbacks to a generic info, or a channel string match.
        /// </summary>
        /// <param name="infoValue">When found, retrieved value will be stored here.</param>
        /// <returns>True if the value is found, False otherwise.</returns>
        public bool TryGetSampleInfo(Sample sample, string infoKey, out string infoValue)
        {
            infoValue = null;
            // The sample must belong to this experiment's list.
            if (!_samples.Contains(sample) || SamplesInfo == null) { return false; } // no samples or info

            if (SamplesInfo.Keys.Contains(sample.ColumnID))
            {
                infoValue = getSampleInfoByKey(sample, sample.ColumnID, infoKey);
            }
            else if (SamplesInfo.Keys.Contains(sample.AccessionID))
            {
                infoValue = getSampleInfoByKey(sample, sample.AccessionID, infoKey);
            }
            else if (_samples.Count == SamplesInfo.Keys.Count && _samples.Contains(sample))
            {
                infoValue = getSampleInfoByKey(sample, SamplesInfo.Keys[_samples.IndexOf(sample)], infoKey);
            }
            else { return false; }
            // Also returns true when the key exists but holds neither info entry, leaving
            // infoValue as "".
            return true;
        }

        private string getSampleInfoByKey(Sample sample, string key, string info)
        {
            // check if there there is a name_ch1 or name_ch2 info or just name
            var channelSpecificKey = $"{info}_ch{sample.Channel}";
            if (SamplesInfo.HasInfo(key, channelSpecificKey))
            {
                return SamplesInfo[key, channelSpecificKey];
            }
            else if (SamplesInfo.HasInfo(key, info))
            {
                return SamplesInfo[key, info];
            }
            return "";
        }

        /// <summary>
        ///     Looks for a value matching the specified key in all info maps.
        /// </summary>
        /// <returns>The first value found in any info map. Otherwise, returns an empty string.</returns>
        public string GetAnywhere(string key, string info)
        {
            var infomap = GetInfoMaps().FirstOrDefault(m => m.HasInfo(key, info));
            return infomap != null ? infomap[key, info] : "";
        }

        /// <summary>
        ///     Checks whether there's a metadata matching the specified key and value in the specified info type sources.
        /// </summary>
        /// <param name="infoType">The type of information that is being compared. This will determine in which InfoMaps the key will be searched.</param>
        /// <returns>True if a key AND value matching one entry in the informed InfoType.</returns>
        public bool HasMatchingMetaInfo(string infoKey, string infoValue, FileCheck.InfoType infoType)
        {
            return HasMatchingMetaInfo(infoKey, infoValue, infoType, StringComparer.Ordinal);
        }

        public bool HasMatchingMetaInfo(string infoKey, string infoValue, FileCheck.InfoType infoType, StringComparer comparer)
        {
            InfoMap matchingInfoMap;
            switch (infoType)
            {
                case FileCheck.InfoType.Series:
                    // The prefix is added only when missing, so "title" and "!Series_title" find
                    // the same entry.
                    infoKey = AppendPrefixSeries(infoKey);
                    matchingInfoMap = SeriesInfo;
                    break;
                case FileCheck.InfoType.Sample:
                    infoKey = AppendPrefixSample(infoKey);
                    matchingInfoMap = SamplesInfo;
                    break;
                case FileCheck.InfoType.Platform:
                    infoKey = AppendPrefixPlatform(infoKey);
                    matchingInfoMap = PlatformInfo;
                    break;
                // Other info types, Raw included, are never searched here and always give false.
                default:
                    return false;
            }
            return matchingInfoMap.HasAnyMatchingInfoValue(infoKey, infoValue, comparer);
        }

        /// <summary>
        ///     Checks whether there's a metadata matching the specified key and value in any info type source.
        /// </summary>
        /// <param name="includePrefix">
        ///     Looks into the info sources with the appropriate prefix for the specified info ('Sample', 'Series', etc.)
        ///     in addition to searching in the topmost source.
        /// </param>
        public bool HasMatchingMetaInfo(string infoKey, string infoValue, bool includePrefix = true)
            => HasMatchingMetaInfo(infoKey, infoValue, StringComparer.Ordinal, includePrefix);

        /// <summary>
        ///     Checks whether there's a metadata matching the specified key and value in any info type source.
        /// </summary>
        /// <param name="includePrefix">
        ///     Looks into the info sources with the appropriate prefix for the specified info ('Sample', 'Series', etc.)
        ///     in addition to searching in the topmost source.
        /// </param>
        public bool HasMatchingMetaInfo(string infoKey, string infoValue, StringComparer comparer, bool includePrefix = true)
        {
            string prefixIfRequested(Func<string, string> selector)
            {
                if (!includePrefix) { return infoKey; }
                return selector.Invoke(infoKey);
            }
            // Short-circuits in map order. RawInfo is always queried with the key as given.
            return SeriesInfo.HasAnyMatchingInfoValue(prefixIfRequested(AppendPrefixSeries), infoValue, comparer)
                || SamplesInfo.HasAnyMatchingInfoValue(prefixIfRequested(AppendPrefixSample), infoValue, comparer)
                || PlatformInfo.HasAnyMatchingInfoValue(prefixIfRequested(AppendPrefixPlatform), infoValue, comparer)
                || RawInfo.HasAnyMatchingInfoValue(infoKey, infoValue, comparer);// Raw doesn't have prefix
        }

        private static string appendIfNotPrefixed(string infoKey, string prefix)
        {
            // Example: "title" with "!Series_" becomes "!Series_title". An already-prefixed key is
            // returned unchanged.
            if (!infoKey.StartsWith(prefix)) { return prefix + infoKey; }
            return infoKey;
        }
        public static string AppendPrefixSeries(string infoKey) => appendIfNotPrefixed(infoKey, GEAP.Classes.Base.Data.ExperimentData.GSEINFOPREFIX);
        public static string AppendPrefixSample(string infoKey) => appendIfNotPrefixed(infoKey, GEAP.Classes.Base.Data.ExperimentData.GSMINFOPREFIX);
        public static string AppendPrefixPlatform(string infoKey) => appendIfNotPrefixed(infoKey, GEAP.Classes.Base.Data.ExperimentData.GPLINFOPREFIX);

        /// <summary>
        ///     Checks whether there's a metadata matching the specified key and value in all info sources.
        /// </summary>
        public bool HasAnywhere(string key, string info) => GetInfoMaps().Any(map => map.HasInfo(key, info));

        public void RefreshSessionInfo(AnalysisSession session)
        {
            // Platform columns and samples are rebuilt first. Series and platform IDs are filled
            // last, and only when still empty.
            RefreshPlatformColumns(session);
            RefreshSamples(session);
            RefreshExperimentVariables(session);
        }

        protected void RefreshExperimentVariables(AnalysisSession session)
        {
            if (string.IsNullOrEmpty(session.SeriesID))
            {
                session.SeriesID = SeriesInfo.SearchInfo("!Series_geo_accession").OrIfEmpty(SamplesInfo.SearchInfo("!Sample_series_id"));
            }

            if (string.IsNullOrEmpty(session.PlatformID))
            {
                session.PlatformID = PlatformInfo.SearchInfo("!Platform_geo_accession").OrIfEmpty(SeriesInfo.SearchInfo("!Series_platform_id"), SamplesInfo.SearchInfo("!Sample_platform_id"));
            }
        }

        protected void RefreshPlatformColumns(AnalysisSession session)
        {
            session.ReloadRProperties();
            // Cleared before the check, so a session without a platform matrix ends up with no
            // columns.
            _platformColumns.Clear();
            if (!session.HasPlatformMatrix) { return; }
            string[] columnsnames = RCommands.ColumnNames(session.R_PlatformMatrix_Name, 0);
            if (columnsnames.Length > 0)
            {
                foreach (var colname in columnsnames) { _platformColumns.Add(colname); }
            }
        }

        /// <summary>
        ///     Load list of data columns and, for spotted array platforms, couple the data columns of the same sample into a single
        ///     sample object. <br />
        /// </summary>
        protected void RefreshSamples(AnalysisSession session)
        {
            session.ReloadRProperties();
            _samples.Clear();
            // The expression set is preferred over the series matrix as the source of sample
            // names.
            if (!session.HasExpressionSet && !session.HasSeriesMatrix) { return; }

            var sampletitles = new string[] { };
            // If R fails, no samples are created.
            try { sampletitles = RCommands.GetSampleNames(session.HasExpressionSet ? session.R_ESet_Name : session.R_SeriesMatrix_Name); } catch { }

            Regex _GSMacc = new Regex("(GSM[0-9]+)_.+");
            foreach (var sampleid in sampletitles)
            {
                // For example, "GSM123_raw" becomes "GSM123". Names not matching the pattern stay
                // unchanged.
                var GSMaccession = _GSMacc.Replace(sampleid, "$1");
                var sampletitle = SamplesInfo[sampleid, "!Sample_title"].OrIfEmpty(SamplesInfo[GSMaccession, "!Sample_title"]);
                var sampleseries = SamplesInfo[sampleid, "!Sample_series_id"].OrIfEmpty(SamplesInfo[GSMaccession, "!Sample_series_id"]);
                // Several series IDs separated by newlines become one line, for example
                // "GSE1\nGSE2" becomes "GSE1, GSE2".
                if (!string.IsNullOrEmpty(sampleseries)) { sampleseries = string.Join(", ", sampleseries.Split('\n')); }
                _samples.Add(new Sample(sampleid, GSMaccession, sampletitle, sampleseries) { Parent = this });
            }

            // Only green-suffixed columns start a pairing, so each pair is linked once. A red
            // column with no green partner stays single.
            var forTwoChannel = _samples.Where(s => s.ColumnID.EndsWith(GREENCHSUFFIX, StringComparison.Ordinal)); // corresponds only to the green channel that is responsible for adding the double sample to the list
            foreach (var grnsample in forTwoChannel)
            {
                // link green channel columns to red channel
                var rchname = grnsample.ColumnID.Remove(grnsample.ColumnID.Length - GREENCHSUFFIX.Length) + REDCHSUFFIX;
                var rchsample = _samples.FirstOrDefault(s => s.ColumnID.Equals(rchname, StringComparison.Ordinal));
                if (rchsample != null) { Sample.LinkDualChannel(grnsample, rchsample); }
            }
        }

        private void initialize()
        {
            SeriesInfo = new InfoMap();
            SamplesInfo = new InfoMap();
            PlatformInfo = new InfoMap();
            RawInfo = new InfoMap();

            _samples = new List<Sample>();
            TreatmentInfo = new OrderedDictionary<string, string>();
            _platformColumns = new List<string>();
        }

        /// <summary>
        /// The data contract serializer runs no constructor. This hook creates the collections
        /// before members are assigned, so the deserialized values replace them.
        /// </summary>
        [OnDeserializing]
        private void deserializing(StreamingContext context) { initialize(); }
    }
}
