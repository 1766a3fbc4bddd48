/*
 * Maps the GEO record format, amount and target enums to the query-argument strings used to
 * request records. Values not listed fall back to "text", "brief" and "self".
 */
using GEAP.InternalOptions;
using GeapSDK.Classes.Internal;
namespace GEAP.StaticMethods.Locals.Biobase {
    internal static class GeoRecordExtensionMethods {
        public static string ToURLArgument(this GeoRecordFormat e) {
            switch (e) {
                case GeoRecordFormat.HTML:
                    return "html";
                case GeoRecordFormat.SOFT:
                default:
                    return "text";
            }
        }
        public static string ToURLArgument(this GeoRecordAmount e) {
            switch (e) {
                case GeoRecordAmount.Data:
                    return "data";
                case GeoRecordAmount.Full:
                    return "full";
                case GeoRecordAmount.Quick:
                    return "quick";

                case GeoRecordAmount.Brief:
                default:
                    return "brief";
            }
        }

        /// <summary>
        /// Family asks for all related records, sent as "all".
        /// </summary>
        public static string ToURLArgument(this GeoRecordTarget e) {
            switch (e) {
                case GeoRecordTarget.Platform:
                    return "gpl";
                case GeoRecordTarget.Series:
                    return "gse";
                case GeoRecordTarget.Samples:
                    return "gsm";
                case GeoRecordTarget.Family:
                    return "all";

                case GeoRecordTarget.Self:
                default:
                    return "self";
            }
        }
    }
}
