namespace TrAnSys.Extensions.Text
{
    public static class StringCasing
    {
        /// <summary>
        /// The text with its first letter in lower case ("ControlPanel" gives "controlPanel").
        /// </summary>
        public static string SemiCamelCase(this string text)
            => string.IsNullOrEmpty(text) ? text : char.ToLowerInvariant(text[0]) + text.Substring(1);
    }
}
