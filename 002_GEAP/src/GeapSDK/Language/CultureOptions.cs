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
        /// Short numeric format for table cells (four significant digits).
        /// </summary>
        public static string NumericStringFormat => "G4";
    }
}
