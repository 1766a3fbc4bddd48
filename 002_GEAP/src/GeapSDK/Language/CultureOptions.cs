using System;
using System.Globalization;

namespace GeapSDK.Language
{
    /// <summary>
    /// Culture used to show and export numbers, whatever the language of the texts.
    /// </summary>
    public static class CultureOptions
    {
        public static IFormatProvider DefaultFormatProvider => CultureInfo.InvariantCulture;

        /// <summary>
        /// Numeric format for table cells and exported tables: fifteen significant digits, as R writes its text tables
        /// (no rounding of identifiers or values).
        /// </summary>
        public static string NumericStringFormat => "G15";
    }
}
