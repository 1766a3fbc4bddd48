using System;
using GeapSDK.Language;

namespace GEAP.StaticMethods.Locals.Biobase
{
    /// <summary>
    /// Thrown when a GEO sample (GSM) can't be used, e.g. it could not be downloaded or belongs to a super series.
    /// </summary>
    public class InvalidGEOSampleException : Exception
    {
        /// <param name="language">The language <paramref name="message"/> is written in.</param>
        public InvalidGEOSampleException(SupportedLanguages language, string message) : base(message)
        {
            Language = language;
        }

        public SupportedLanguages Language { get; }
    }
}
