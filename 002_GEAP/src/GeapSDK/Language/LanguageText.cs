using System;
using System.Collections.Generic;
using System.Linq;

namespace GeapSDK.Language
{
    /// <summary>
    /// A text written in each supported language. Read as a string, it gives the text in the current language.
    /// </summary>
    public class LanguageText
    {
        public LanguageText()
        {
        }

        public LanguageText(string portuguese, string english)
        {
            Portuguese = portuguese;
            English = english;
        }

        public string English { get; set; } = "";

        public string Portuguese { get; set; } = "";

        public static LanguageText Empty => new LanguageText();

        /// <summary>
        /// The text in the current language, or in the other language when the current one has none.
        /// </summary>
        public string GetDefault => getTextOrOther(LanguageManaging.CurrentLanguage);

        /// <summary>
        /// The text in the current language only.
        /// </summary>
        public string InCurrentLanguage => GetText(LanguageManaging.CurrentLanguage);

        public static implicit operator LanguageText(string text) => text == null ? null : new LanguageText(text, text);

        public static implicit operator string(LanguageText text) => text?.GetDefault;

        public static IEnumerable<SupportedLanguages> GetSupportedLanguages()
            => new[] { SupportedLanguages.English, SupportedLanguages.Portuguese };

        /// <summary>
        /// Joins the texts language by language.
        /// </summary>
        public static LanguageText Join(string separator, params LanguageText[] texts)
            => new LanguageText(string.Join(separator, texts.Select(t => t?.getTextOrOther(SupportedLanguages.Portuguese))),
                                string.Join(separator, texts.Select(t => t?.getTextOrOther(SupportedLanguages.English))));

        public string GetText(SupportedLanguages language)
            => language == SupportedLanguages.English ? English : Portuguese;

        public void SetText(SupportedLanguages language, string text)
        {
            if (language == SupportedLanguages.English)
                English = text;
            else
                Portuguese = text;
        }

        public bool HasText(SupportedLanguages language) => !string.IsNullOrEmpty(GetText(language));

        /// <summary>
        /// True when no language has a text.
        /// </summary>
        public bool IsNullOrEmpty() => string.IsNullOrEmpty(English) && string.IsNullOrEmpty(Portuguese);

        /// <summary>
        /// True when no language has a text other than white space.
        /// </summary>
        public bool IsNullOrWhiteSpace() => string.IsNullOrWhiteSpace(English) && string.IsNullOrWhiteSpace(Portuguese);

        public bool Equals(LanguageText other, StringComparison comparison)
            => !(other is null)
               && string.Equals(English, other.English, comparison)
               && string.Equals(Portuguese, other.Portuguese, comparison);

        public LanguageText Clone() => new LanguageText(Portuguese, English);

        public override string ToString() => GetDefault;

        private string getTextOrOther(SupportedLanguages language)
        {
            var text = GetText(language);
            return string.IsNullOrEmpty(text)
                       ? GetText(language == SupportedLanguages.English ? SupportedLanguages.Portuguese : SupportedLanguages.English)
                       : text;
        }
    }
}
