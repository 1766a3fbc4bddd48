/*
 * Maps GEO accession prefixes to file info types and gives each info type a display name. The
 * display names come in singular and plural forms, each with Portuguese and English text.
 */
using System;
using GEAP.Classes.Locals.InputFileInfos;
using GEAP.StaticMethods.Locals.FileChecking;
using GEAP.StaticMethods.Locals.InputOutput;
using GeapSDK.Geo.GeoEntity;
using GeapSDK.Language;
using GeapSDK.Strings;

namespace GEAP.FileChecking
{
    public static class CheckHelpers
    {
        /// <summary>
        /// The match ignores case, so "gsm" and "GSM" both give Sample; a null prefix throws on
        /// ToUpperInvariant.
        /// </summary>
        public static FileCheck.InfoType PrefixToType(string geoPrefix)
        {
            switch (geoPrefix.ToUpperInvariant())
            {
                // GCT falls through to the same result as GSE, so both map to Series; unknown
                // prefixes such as "ABC" map to Other.
                case "GCT" :
                case "GSE" :     return FileCheck.InfoType.Series;
                case "GSM" :     return FileCheck.InfoType.Sample;
                case "GPL" :     return FileCheck.InfoType.Platform;
                default    :     return FileCheck.InfoType.Other;
            }
        }
        /// <summary>
        /// Extension method; each case passes the Portuguese text first and the English text second
        /// to LanguageManaging.Eng.
        /// </summary>
        public static string Translate(this FileCheck.InfoType type, bool plural = false)
        {
            if (plural)
            {
                switch (type)
                {
                    case FileCheck.InfoType.Annotation: return LanguageManaging.Eng("Anotações", "Annotations");
                    case FileCheck.InfoType.Series:     return LanguageManaging.Eng("Séries",     "Series");
                    case FileCheck.InfoType.Sample:     return LanguageManaging.Eng("Amostras",   "Samples");
                    case FileCheck.InfoType.Other:      return LanguageManaging.Eng("Outros",     "Others");
                    case FileCheck.InfoType.Platform:   return LanguageManaging.Eng("Plataformas","Platforms");
                    // Any info type not listed returns an empty string rather than throwing.
                    default: return "";
                }
            }
            // The singular switch runs only when plural is false, since the plural switch returns
            // in every case.
            switch (type)
            {
                case FileCheck.InfoType.Annotation: return LanguageManaging.Eng("Anotação", "Annotation");
                case FileCheck.InfoType.Series:     return LanguageManaging.Eng("Série",    "Series");
                case FileCheck.InfoType.Sample:     return LanguageManaging.Eng("Amostra",  "Sample");
                case FileCheck.InfoType.Other:      return LanguageManaging.Eng("Outros",   "Other");
                case FileCheck.InfoType.Platform:   return LanguageManaging.Eng("Plataforma","Platform");
                default: return "";
            }
        }
    }
}
