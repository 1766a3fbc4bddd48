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
        /// Numeric format for table cells and exported tables: each number as it reads back (round-trip).
        /// </summary>
        public static string NumericStringFormat => "R";
    }
}
