namespace GeapSDK.Language
{
    /// <summary>
    /// The <see cref="LanguageManaging"/> helpers written on the Portuguese text: <c>"Sim".Eng("Yes")</c>.
    /// </summary>
    public static class LanguageExtensions
    {
        public static string Eng(this string portuguese, string english) => LanguageManaging.Eng(portuguese, english);

        public static LanguageText Lang(this string portuguese, string english) => new LanguageText(portuguese, english);
    }
}
