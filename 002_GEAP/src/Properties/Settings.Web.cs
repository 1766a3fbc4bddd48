using System.Configuration;

namespace GEAP.Properties
{
    /// <summary>
    /// The addresses of the servers GEAP downloads from (GeoWeb, BiocCache, BiocPackage, GetSeriesInfoDialog). The
    /// defaults are the real servers; README says how to point them at the local stand-in in stubs/geo-server.
    /// </summary>
    public sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>NCBI's web server: GEO's acc.cgi pages and the GDS browser.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("https://www.ncbi.nlm.nih.gov")]
        public string GeoHttpAddress
        {
            get => ((string)this["GeoHttpAddress"]);
            set => this["GeoHttpAddress"] = value;
        }

        /// <summary>NCBI's FTP server, which holds the GEO tree under /geo.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("ftp://ftp.ncbi.nlm.nih.gov")]
        public string GeoFtpAddress
        {
            get => ((string)this["GeoFtpAddress"]);
            set => this["GeoFtpAddress"] = value;
        }

        /// <summary>Bioconductor's web server: the PACKAGES indexes and package tarballs under /packages.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("https://bioconductor.org")]
        public string BiocAddress
        {
            get => ((string)this["BiocAddress"]);
            set => this["BiocAddress"] = value;
        }
    }
}
