using System.Configuration;

namespace GEAP.Properties
{
    /// <summary>
    /// The user's settings, kept in user.config (under Mono: ~/.local/share/&lt;program&gt;/.../user.config).
    /// Defaults fit a first start: English, library and projects in the program's folder, no proxy.
    /// </summary>
    public sealed partial class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>Download the CDF package of an Affymetrix array when it is missing.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AffyDownloadCdf
        {
            get => ((bool)this["AffyDownloadCdf"]);
            set => this["AffyDownloadCdf"] = value;
        }

        /// <summary>Download the pd.* (oligo) package of an Affymetrix array when it is missing.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AffyDownloadOligo
        {
            get => ((bool)this["AffyDownloadOligo"]);
            set => this["AffyDownloadOligo"] = value;
        }

        /// <summary>Download the probe package of an Affymetrix array when it is missing.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AffyDownloadProbe
        {
            get => ((bool)this["AffyDownloadProbe"]);
            set => this["AffyDownloadProbe"] = value;
        }

        /// <summary>Skip the oligo package when the affy packages are there.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AffySkipOligoDownloadIfAffyPresent
        {
            get => ((bool)this["AffySkipOligoDownloadIfAffyPresent"]);
            set => this["AffySkipOligoDownloadIfAffyPresent"] = value;
        }

        /// <summary>Distribute the two channels of dual-channel samples into groups by themselves.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoDistribDualChannelSamples
        {
            get => ((bool)this["AutoDistribDualChannelSamples"]);
            set => this["AutoDistribDualChannelSamples"] = value;
        }

        /// <summary>Prefixes, one a line, of the lines skipped when a custom table is read.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("#")]
        public string CtIgnoredPrefixes
        {
            get => ((string)this["CtIgnoredPrefixes"]);
            set => this["CtIgnoredPrefixes"] = value;
        }

        /// <summary>Apply the default filters to new differential expression results.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DifExpFilterEnabled
        {
            get => ((bool)this["DifExpFilterEnabled"]);
            set => this["DifExpFilterEnabled"] = value;
        }

        /// <summary>P-value threshold of the default filter.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0.05")]
        public decimal DifExpFilterPVal
        {
            get => ((decimal)this["DifExpFilterPVal"]);
            set => this["DifExpFilterPVal"] = value;
        }

        /// <summary>|log2 fold change| threshold of the default filter.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public decimal DiffExpFilterLogFC
        {
            get => ((decimal)this["DiffExpFilterLogFC"]);
            set => this["DiffExpFilterLogFC"] = value;
        }

        /// <summary>System.Drawing.Drawing2D.InterpolationMode of charts (7 = HighQualityBicubic).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("7")]
        public int GraphicsInterpolationMode
        {
            get => ((int)this["GraphicsInterpolationMode"]);
            set => this["GraphicsInterpolationMode"] = value;
        }

        /// <summary>System.Drawing.Drawing2D.SmoothingMode of charts (4 = AntiAlias).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("4")]
        public int GraphicsSmoothingMode
        {
            get => ((int)this["GraphicsSmoothingMode"]);
            set => this["GraphicsSmoothingMode"] = value;
        }

        /// <summary>System.Drawing.Text.TextRenderingHint of charts (4 = AntiAlias).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("4")]
        public int GraphicsTextRenderingHint
        {
            get => ((int)this["GraphicsTextRenderingHint"]);
            set => this["GraphicsTextRenderingHint"] = value;
        }

        /// <summary>Read attribute columns with repeated values as factors.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IndexRepeatedAttributes
        {
            get => ((bool)this["IndexRepeatedAttributes"]);
            set => this["IndexRepeatedAttributes"] = value;
        }

        /// <summary>GeapSDK.Language.SupportedLanguages value of the program's language (1 = English).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int LanguageIndex
        {
            get => ((int)this["LanguageIndex"]);
            set => this["LanguageIndex"] = value;
        }

        /// <summary>Library file chosen by the user (used when UseLocalLib is false).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LibPath
        {
            get => ((string)this["LibPath"]);
            set => this["LibPath"] = value;
        }

        /// <summary>Downloads run at the same time.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("4")]
        public decimal MaxSimultaneousDownloads
        {
            get => ((decimal)this["MaxSimultaneousDownloads"]);
            set => this["MaxSimultaneousDownloads"] = value;
        }

        /// <summary>Split multi-field values of custom tables.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MultiFieldEnabled
        {
            get => ((bool)this["MultiFieldEnabled"]);
            set => this["MultiFieldEnabled"] = value;
        }

        /// <summary>Separator of the fields of a multi-field value.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("///")]
        public string MultiFieldSeparator
        {
            get => ((string)this["MultiFieldSeparator"]);
            set => this["MultiFieldSeparator"] = value;
        }

        /// <summary>Projects file chosen by the user (used when UseLocalProjs is false).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProjsPath
        {
            get => ((string)this["ProjsPath"]);
            set => this["ProjsPath"] = value;
        }

        /// <summary>Address of the web proxy.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyAddress
        {
            get => ((string)this["ProxyAddress"]);
            set => this["ProxyAddress"] = value;
        }

        /// <summary>Port of the web proxy.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("8080")]
        public decimal ProxyPort
        {
            get => ((decimal)this["ProxyPort"]);
            set => this["ProxyPort"] = value;
        }

        /// <summary>Accept only the experiment types the program supports.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool RestrictArrayTypes
        {
            get => ((bool)this["RestrictArrayTypes"]);
            set => this["RestrictArrayTypes"] = value;
        }

        /// <summary>Keep the library in the program's folder.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseLocalLib
        {
            get => ((bool)this["UseLocalLib"]);
            set => this["UseLocalLib"] = value;
        }

        /// <summary>Keep the projects in the program's folder.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseLocalProjs
        {
            get => ((bool)this["UseLocalProjs"]);
            set => this["UseLocalProjs"] = value;
        }

        /// <summary>Connect through a web proxy.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseProxy
        {
            get => ((bool)this["UseProxy"]);
            set => this["UseProxy"] = value;
        }

        /// <summary>Time-out of a web connection, in seconds.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public decimal WebConDuration
        {
            get => ((decimal)this["WebConDuration"]);
            set => this["WebConDuration"] = value;
        }

        /// <summary>Tries of a web connection.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public decimal WebConTries
        {
            get => ((decimal)this["WebConTries"]);
            set => this["WebConTries"] = value;
        }
    }
}
