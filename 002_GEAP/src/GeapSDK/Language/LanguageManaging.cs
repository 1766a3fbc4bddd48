using System;
using System.Globalization;
using Languages = GeapSDK.Language.SupportedLanguages;

namespace GeapSDK.Language
{
    /// <summary>
    /// Handles a language being initialized or set; the handler may change <paramref name="language"/>.
    /// </summary>
    public delegate void LanguageEventHandler(ref Languages language);

    /// <summary>
    /// Holds the current language of the program and picks texts in it.
    /// </summary>
    public static class LanguageManaging
    {
        private static Languages _currentLanguage = Languages.English;

        /// <summary>
        /// The languages, also reachable as <c>LanguageManaging.SupportedLanguages</c>.
        /// </summary>
        public static class SupportedLanguages
        {
            public const Languages English = Languages.English;
            public const Languages Portuguese = Languages.Portuguese;
        }

        /// <summary>
        /// Raised by <see cref="InitializeLanguage"/> with the language taken from the system, before it is set.
        /// </summary>
        public static event LanguageEventHandler InitializingLanguage;

        /// <summary>
        /// Raised when the current language is set, before it takes effect.
        /// </summary>
        public static event LanguageEventHandler SettingLanguage;

        public static Languages CurrentLanguage
        {
            get => _currentLanguage;
            set
            {
                var language = value;
                SettingLanguage?.Invoke(ref language);
                _currentLanguage = language;
                CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(language == Languages.English ? "en" : "pt-BR");
            }
        }

        /// <summary>
        /// ISO 639-1 code of the current language ("en" or "pt").
        /// </summary>
        public static string CurrentTwoLetterLanguage => _currentLanguage == Languages.English ? "en" : "pt";

        /// <summary>
        /// Sets the current language from the system's UI culture, or from what the
        /// <see cref="InitializingLanguage"/> handlers choose instead.
        /// </summary>
        public static void InitializeLanguage()
        {
            var systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "pt"
                                     ? Languages.Portuguese
                                     : Languages.English;
            var language = systemLanguage;
            InitializingLanguage?.Invoke(ref language);
            if (!Enum.IsDefined(typeof(Languages), language))
                language = systemLanguage;
            CurrentLanguage = language;
        }

        /// <summary>
        /// Returns <paramref name="english"/> when the current language is English, else <paramref name="portuguese"/>.
        /// </summary>
        public static string Eng(string portuguese, string english)
            => _currentLanguage == Languages.English ? english : portuguese;

        /// <summary>
        /// Creates a text that holds both languages.
        /// </summary>
        public static LanguageText Lang(string portuguese, string english) => new LanguageText(portuguese, english);

        public static bool IsNullOrWhiteSpace(LanguageText text) => text is null || text.IsNullOrWhiteSpace();
    }
}
