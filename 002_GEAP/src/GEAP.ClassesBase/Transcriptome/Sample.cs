/*
 * Models one sample of an experiment. It is serialized through a data contract that keeps the
 * title, IDs, series, channel, display property and linked sample, while the parent
 * ExperimentData, dye cache and display name are excluded. Metadata lookups go through the parent
 * set by Parent and return empty or false when no parent is set. The dye label and its colors are
 * derived lazily from the !Sample_label info and cached. LinkDualChannel sets the channel and the
 * mutual link that this derivation uses for combined and unrecognized labels.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Drawing;
using GeapCommon.Extensions;
using GeapSDK.Data;
using GeapUI.Drawing;
using GEAP.Classes.Base.Data;

namespace GEAP.Classes.Base.Transcriptome
{
    [DataContract(Name = "Sample", Namespace = "http://geap/serial/v03")]
    public class Sample: ISample
    {
        [IgnoreDataMember]
        private ExperimentData _experimentData;
        [DataMember(Name = "title")]
        private string _title;
        [IgnoreDataMember]
        private SampleDyeLabel? _dyeLabel;
        [IgnoreDataMember]
        private Color? _dyeFillColor;
        [IgnoreDataMember]
        private Color? _dyeBorderColor;
        [IgnoreDataMember]
        private string _displayName = string.Empty;
        [DataMember(Name = "displayproperty")]
        private string _displayProperty = string.Empty;
        
        
        /// <summary>
        /// Copies the identity fields plus the effective Title and DisplayName, so their fallbacks
        /// become stored values. Channel, linked sample, parent and display property are not
        /// copied.
        /// </summary>
        public Sample(Sample other)
        {
            ColumnID = other.ColumnID;
            this._title = other.Title;
            Series = other.Series;
            AccessionID = other.AccessionID;
            this._displayName = other.DisplayName;
        }

        public Sample(string columnId, string accessionId, string title, string series)
        {
            ColumnID = columnId;
            this._title = title;
            Series = series;
            AccessionID = accessionId;
        }


        [DataMember(Name = "ch")]
        public int Channel { get; private set; } = 1;
        [DataMember(Name = "accid")]
        public string AccessionID { get; private set; }
        [DataMember(Name = "colid")]
        public string ColumnID { get; private set; }
        [DataMember(Name = "oppchsmp")]
        public Sample ConstrainedSample { get; private set; }
        /// <summary>
        /// Cached colors are used only when both are set. They are cached only when a !Sample_label
        /// value was found, so otherwise the GreenYellow and DarkSlateGray defaults are recomputed
        /// on every call.
        /// </summary>
        internal void GetDyeColors(out Color fillColor, out Color borderColor)
        {
            if (!_dyeFillColor.HasValue || !_dyeBorderColor.HasValue)
                getDyeLabelBase(out fillColor, out borderColor);
            else
            {
                fillColor = _dyeFillColor.Value;
                borderColor = _dyeBorderColor.Value;
            }
        }
        internal SampleDyeLabel GetDyeLabel()
        {
            if (_dyeLabel.HasValue)
                return _dyeLabel.Value;
            // getDyeLabelBase always stores _dyeLabel, so reading Value afterwards cannot fail.
            getDyeLabelBase(out _, out _);
            return _dyeLabel.Value;
        }
        /// <summary>
        /// Starts from the default label and colors and replaces them from the !Sample_label info
        /// when the parent has that value.
        /// </summary>
        private SampleDyeLabel getDyeLabelBase(out Color dyeFill, out Color dyeBorder)
        {
            dyeFill = Color.GreenYellow;
            dyeBorder = Color.DarkSlateGray;
            SampleDyeLabel res = SampleDyeLabel.Default;
            if (HasExperimentData && TryGetSampleInfo("!Sample_label", out string smpInfoValue))
            {
                res = smpInfoToDyeLabel(smpInfoValue, out dyeFill, out dyeBorder);
                _dyeFillColor = dyeFill;
                _dyeBorderColor = dyeBorder;
            }
            _dyeLabel = res;
            return res;
        }

        [IgnoreDataMember]
        public string DisplayName
        {
            // An empty stored name falls back to Title.
            get { return _displayName.OrIfEmpty(Title); }
            set { _displayName = value.Ellipsis(200); }
        }
        public string DisplayProperty
        {
            set
            {
                // Recomputes the display name at once; the name is cleared when the property is
                // empty, there is no parent, or the lookup returns nothing.
                _displayProperty = value;
                UpdateDisplayName();
            }
        }


        

        [DataMember(Name = "series")]
        public string Series { get; private set; }
        /// <summary>
        /// Falls back to ColumnID and then AccessionID when the title is empty.
        /// </summary>
        public string Title => _title.OrIfEmpty(ColumnID, AccessionID);



        protected internal bool HasExperimentData => _experimentData != null;
        protected internal bool IsConstrained => ConstrainedSample != null;
        protected internal ExperimentData Parent { set => _experimentData = value; }
        /// <summary>
        /// Gives channel 1 to the first sample and 2 to the second. They are swapped when both have
        /// parents, the first label contains CY5 and the second contains CY3 in any case; labels
        /// Cy5 and Cy3 make the first sample channel 2. Each sample then refers to the other
        /// through ConstrainedSample.
        /// </summary>
        public static void LinkDualChannel(Sample chGrn, Sample chRed)
        {
            chGrn.Channel = 1;
            chRed.Channel = 2;
            if (chGrn.HasExperimentData && chRed.HasExperimentData)
            {
                string iExpG = chGrn.GetSampleInfo("!Sample_label");
                string iExpR = chRed.GetSampleInfo("!Sample_label");
                if (iExpG.ToUpperInvariant().Contains("CY5") && iExpR.ToUpperInvariant().Contains("CY3"))
                {
                    chGrn.Channel = 2;
                    chRed.Channel = 1;
                }
            }
            chGrn.ConstrainedSample = chRed;
            chRed.ConstrainedSample = chGrn;
        }




        public string GetExperimentDataInfo(string accessionID, string info) => HasExperimentData ? _experimentData.GetAnywhere(accessionID, info) : "";
        public string GetSampleInfo(string info) => HasExperimentData ? _experimentData.GetSampleInfo(this, info) : "";
        public bool HasExperimentDataInfo(string accessionID, string info) => HasExperimentData && _experimentData.HasAnywhere(accessionID, info);

        public bool HasSampleInfo(string info) => HasExperimentData && _experimentData.SamplesInfo.HasInfo(AccessionID, info);
        public bool TryGetSampleInfo(string infoKey, out string infoValue)
        {
            // Without a parent the out value stays null and false is returned.
            infoValue = default;
            return HasExperimentData && _experimentData.TryGetSampleInfo(this, infoKey, out infoValue);
        }
        private SampleDyeLabel smpInfoToDyeLabel(string smpInfoValue, out Color dyeFillColor, out Color dyeBorderColor)
        {
            dyeFillColor = Color.GreenYellow;
            dyeBorderColor = Color.DarkSlateGray;
            // Labels are matched exactly and case-sensitively, so only the listed spellings are
            // recognized and every other value reaches the default branch.
            switch (smpInfoValue)
            {
                case "biotin":
                case "Biotin":
                    return SampleDyeLabel.Biotin;
                case "cy3":
                case "Cy3":
                case "Hyper-Cy3":
                    ctl(out dyeFillColor, out dyeBorderColor);
                    return SampleDyeLabel.Cy3;
                case "cy5":
                case "Cy5":
                case "Hyper-Cy5":
                    ctm(out dyeFillColor, out dyeBorderColor);
                    return SampleDyeLabel.Cy5;
                // A combined label is resolved by channel: channel 1 jumps to the first dye's case
                // and channel 2 to the second's. Any other channel gets the first dye's label with
                // the default colors.
                case "Cy3;Cy5":
                case "Cy3; Cy5":
                    if (Channel == 1) goto case "cy3";
                    if (Channel == 2) goto case "cy5";
                    return SampleDyeLabel.Cy3;
                case "Cy5;Cy3":
                case "Cy5; Cy3":
                    if (Channel == 2) goto case "cy3";
                    if (Channel == 1) goto case "cy5";
                    return SampleDyeLabel.Cy5;
                default:
                    // The number after Alexa is read as a wavelength and shifted by 20 for the
                    // fill, so Alexa 555 uses 575. The border keeps the same hue at one third of
                    // the HSV value.
                    if (StringEdition.TryRegexMatch(smpInfoValue, @"(?i)^Alexa (?<wavelen>\d+)", out var m)
                        && int.TryParse(m.Groups["wavelen"].Value, out int wl))
                    {
                        HSV hsv = HSV.FromWaveLength(wl + 20);
                        dyeFillColor = hsv.ToColor();
                        hsv.Value /= 3.000f;
                        dyeBorderColor = hsv.ToColor();
                        return SampleDyeLabel.Alexa;
                    }
                    // A linked sample with an unrecognized label falls back to its column suffix:
                    // _G gives Cy3 and _R gives Cy5.
                    if (IsConstrained)
                    {
                        if (ColumnID.EndsWith("_G", StringComparison.Ordinal))
                        {
                            ctl(out dyeFillColor, out dyeBorderColor);
                            return SampleDyeLabel.Cy3;
                        }
                        if (ColumnID.EndsWith("_R", StringComparison.Ordinal))
                        {
                            ctm(out dyeFillColor, out dyeBorderColor);
                            return SampleDyeLabel.Cy5;
                        }
                    }
                    return SampleDyeLabel.Default;
            }
        }
        /// <summary>
        /// Override point for looking up the display name; returning false makes UpdateDisplayName
        /// clear the name.
        /// </summary>
        protected virtual bool OnUpdatingDisplayName(string displayProperty, ExperimentData parent)
        {
            _displayName = parent.GetSampleInfo(this, displayProperty);
            return !string.IsNullOrEmpty(_displayName);
        }
        protected void UpdateDisplayName()
        {
            if (!string.IsNullOrEmpty(_displayProperty)
                && HasExperimentData
                && OnUpdatingDisplayName(_displayProperty, _experimentData))
            {
                return;
            }
            _displayName = string.Empty;
        }

        /// <summary>
        /// Green fill with a dark green border, used for Cy3.
        /// </summary>
        internal static void ctl(out Color fill, out Color border)
        {
            fill = Color.FromArgb(0, 196, 0);
            border = Color.DarkGreen;
        }
        /// <summary>
        /// Red fill with a dark red border, used for Cy5.
        /// </summary>
        internal static void ctm(out Color fill, out Color border)
        {
            fill = Color.FromArgb(196, 0, 0);
            border = Color.FromArgb(64, 0, 0);
        }
    }
}
