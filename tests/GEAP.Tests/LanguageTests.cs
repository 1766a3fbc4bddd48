/*
 * Checks that bilingual text follows the static current language held by LanguageManaging. That
 * includes LanguageText's string conversion, Eng and the two-letter code. It also checks that the
 * InitializingLanguage and SettingLanguage handlers can see and replace the language by reference.
 * The state is static, so each test sets the language it needs, and handlers are removed in
 * finally.
 */
using System.Collections.Generic;
using GeapSDK.Language;
using Xunit;

namespace GEAP.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void TextsFollowTheCurrentLanguage()
        {
            // Converting to string picks English or Portuguese according to
            // LanguageManaging.CurrentLanguage at the moment of the cast.
            LanguageText text = new LanguageText { English = "Yes", Portuguese = "Sim" };

            LanguageManaging.CurrentLanguage = SupportedLanguages.English;
            Assert.Equal("Yes", (string)text);
            // Eng takes the Portuguese text first and the English text second; under English it
            // returns the second.
            Assert.Equal("Yes", LanguageManaging.Eng("Sim", "Yes"));
            Assert.Equal("en", LanguageManaging.CurrentTwoLetterLanguage);

            // BrPortuguese selects the Portuguese text and the two-letter code "pt".
            LanguageManaging.CurrentLanguage = SupportedLanguages.BrPortuguese;
            Assert.Equal("Sim", (string)text);
            Assert.Equal("Sim", "Sim".Eng("Yes"));
            Assert.Equal("pt", LanguageManaging.CurrentTwoLetterLanguage);
        }

        [Fact]
        public void SettingLanguageSeesAndCanReplaceTheLanguage()
        {
            var seen = new List<SupportedLanguages>();
            // Both handlers receive the language by ref, so an assignment replaces the value
            // LanguageManaging goes on to use.
            LanguageEventHandler initializing = (ref SupportedLanguages language) => language = SupportedLanguages.Portuguese;
            LanguageEventHandler setting = (ref SupportedLanguages language) =>
            {
                seen.Add(language);
                language = SupportedLanguages.English;
            };
            LanguageManaging.InitializingLanguage += initializing;
            LanguageManaging.SettingLanguage += setting;
            // Unsubscribing in finally keeps these static handlers from changing the language in
            // later tests, even if a step throws.
            try
            {
                LanguageManaging.InitializeLanguage();
                LanguageManaging.CurrentLanguage = SupportedLanguages.BrPortuguese;
            }
            finally
            {
                LanguageManaging.InitializingLanguage -= initializing;
                LanguageManaging.SettingLanguage -= setting;
            }

            // The setting handler is expected to see Portuguese both times and to force English
            // each time, which leaves English as the current language.
            Assert.Equal(new List<SupportedLanguages> { SupportedLanguages.Portuguese, SupportedLanguages.Portuguese }, seen);
            Assert.Equal(SupportedLanguages.English, LanguageManaging.CurrentLanguage);
            Assert.Equal("Yes", LanguageManaging.Eng("Sim", "Yes"));
        }
    }
}
