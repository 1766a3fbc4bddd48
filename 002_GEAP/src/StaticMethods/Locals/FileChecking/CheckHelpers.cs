/*
 * Maps GEO accession prefixes to info types, adds or strips the info-key prefix for a type, and
 * gives display labels for info types. PrefixToType reads only the first three characters,
 * ignoring case. DetachInfoKeyPrefix and PrependInfoKey share the private tryGetPrefix mapping, so
 * a key passed through PrependInfoKey and then DetachInfoKeyPrefix comes back without its prefix.
 */
using System;
using GeapSDK.Language;
using GEAP.Classes.Base.IO;
using GEAP.Enums;
using GEAP.StaticMethods;
using GEAP.StaticMethods.Locals.FileChecking;

namespace GEAP.StaticMethods.Locals.FileChecking
{
    public static class CheckHelpers
    {
        #region Geo

        public static FileCheck.InfoType PrefixToType(this string geoPrefix)
        {
            // Null, blank or shorter-than-three input gives Other, which also keeps Substring in
            // range; "gsm1234" becomes "GSM" and maps to Sample.
            if (string.IsNullOrWhiteSpace(geoPrefix) || geoPrefix.Length < 3) return FileCheck.InfoType.Other;
            geoPrefix = geoPrefix.Substring(0, 3).ToUpperInvariant();

            switch (geoPrefix)
            {
                // Both "GCT" and "GSE" map to Series.
                case "GCT":
                case "GSE": return FileCheck.InfoType.Series;
                case "GSM" : return FileCheck.InfoType.Sample;
                case "GPL" : return FileCheck.InfoType.Platform;
                default    : return FileCheck.InfoType.Other;
            }
        }
        /// <summary>
        /// Returns false with prefix left null for Other and any unlisted value; Annotation shares
        /// the "!Platform_" prefix with Platform.
        /// </summary>
        private static bool tryGetPrefix(this FileCheck.InfoType infoType, out string prefix)
        {
            prefix = null;
            switch (infoType)
            {
                case FileCheck.InfoType.Series : prefix = "!Series_"; break;
                case FileCheck.InfoType.Sample : prefix = "!Sample_"; break;
                case FileCheck.InfoType.Platform :
                case FileCheck.InfoType.Annotation : prefix = "!Platform_"; break;
                case FileCheck.InfoType.Other : return false ;
                default : return false;
            }
            return true;
        }
        public static string DetachInfoKeyPrefix(this FileCheck.InfoType infoType, string infoKey)
        {
            // Types without a prefix get the key back unchanged.
            if (!tryGetPrefix(infoType, out string prefix)) return infoKey;
            // The match ignores case, so "!series_title" with Series gives "title", and a key
            // without the prefix is returned as is.
            if (!infoKey.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) return infoKey;
            return infoKey.Substring(prefix.Length);
        }
        public static string PrependInfoKey(this FileCheck.InfoType infoType, string infoKey)
        {
            if (!tryGetPrefix(infoType, out string prefix)) return infoKey;
            // The prefix is added only when missing, so calling this twice never doubles it:
            // "title" with Series becomes "!Series_title", while "!SERIES_title" stays unchanged.
            if (!infoKey.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) return prefix + infoKey;
            return infoKey;
        }

        #endregion Geo

        /// <summary>
        /// The plural flag picks one of two switches, and each case passes a Portuguese label
        /// together with its English counterpart to Eng; a value outside the listed cases gives an
        /// empty string.
        /// </summary>
        public static string Translate(this FileCheck.InfoType type, bool plural = false)
        {
            if (plural)
            {
                switch (type)
                {
                    case FileCheck.InfoType.Annotation: return "Anotações".Eng("Annotations");
                    case FileCheck.InfoType.Series: return "Séries".Eng("Series");
                    case FileCheck.InfoType.Sample: return "Amostras".Eng("Samples");
                    case FileCheck.InfoType.Other: return "Outros".Eng("Others");
                    case FileCheck.InfoType.Platform: return "Plataformas".Eng("Platforms");
                    default : return "";
                }
            }
            else
            {
                switch (type)
                {
                    case FileCheck.InfoType.Annotation: return "Anotação".Eng("Annotation");
                    case FileCheck.InfoType.Series: return "Série".Eng("Series");
                    case FileCheck.InfoType.Sample: return "Amostra".Eng("Sample");
                    case FileCheck.InfoType.Other: return "Outros".Eng("Other");
                    case FileCheck.InfoType.Platform: return "Plataforma".Eng("Platform");
                    default : return "";
                }
            }
        }
    }
}
