using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace GeapCommon.Extensions
{
    /// <summary>
    /// How <see cref="StringEdition.ContainsString"/> looks for a text inside another.
    /// </summary>
    public enum StringContainsMethod
    {
        StartsWith,
        EndsWith,
        Contains,
        Equals
    }

    /// <summary>
    /// Helpers that test, cut and rewrite strings.
    /// </summary>
    public static class StringEdition
    {
        private const string RandomChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        private const string DateFormat = "yyyy-MM-dd";
        private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        public static bool IsNullOrEmpty(this string text) => string.IsNullOrEmpty(text);

        public static bool IsNotEmpty(this string text) => !string.IsNullOrEmpty(text);

        /// <summary>
        /// Whether the text is null or holds nothing but spaces, tabs and quotes.
        /// </summary>
        public static bool IsNullSpaceQuoteTab(this string text)
            => text == null || text.All(c => c == ' ' || c == '\t' || c == '"' || c == '\'');

        public static bool IsDigitsOnly(this string text)
            => !string.IsNullOrEmpty(text) && text.All(c => c >= '0' && c <= '9');

        /// <summary>
        /// <paramref name="prefix"/> and the last <paramref name="levels"/> segments of a path or address, led by a
        /// separator where the segments before them were cut.
        /// </summary>
        public static string MinimizeSurroundingsPath(this string path, int levels, string prefix = "")
        {
            var parts = path.Split('/', '\\');
            return prefix + (parts.Length > levels ? "/" : "") + string.Join("/", parts.Skip(parts.Length - levels));
        }

        /// <summary>
        /// Returns the first of the text and the alternatives that is not null or empty, or an empty string.
        /// </summary>
        public static string OrIfEmpty(this string text, params string[] alternatives)
        {
            if (!string.IsNullOrEmpty(text))
                return text;

            return alternatives.FirstOrDefault(alt => !string.IsNullOrEmpty(alt)) ?? string.Empty;
        }

        /// <summary>
        /// Returns the text, or throws the given exception when it is null or empty.
        /// </summary>
        public static string OrIfEmpty(this string text, Exception ifEmpty)
            => string.IsNullOrEmpty(text) ? throw ifEmpty : text;

        public static bool EqualsIgCase(this string text, string other)
            => string.Equals(text, other, StringComparison.OrdinalIgnoreCase);

        public static bool StartsWithIgCase(this string text, string start)
            => text.StartsWith(start, StringComparison.OrdinalIgnoreCase);

        public static bool ContainsString(this string text, string value, StringContainsMethod method, StringComparison comparison)
        {
            switch (method)
            {
                case StringContainsMethod.StartsWith: return text.StartsWith(value, comparison);
                case StringContainsMethod.EndsWith: return text.EndsWith(value, comparison);
                case StringContainsMethod.Contains: return text.IndexOf(value, comparison) >= 0;
                case StringContainsMethod.Equals: return string.Equals(text, value, comparison);
                default: throw new ArgumentOutOfRangeException(nameof(method));
            }
        }

        /// <summary>
        /// A test of lines against the value by the method that takes null lines as not matching.
        /// </summary>
        public static Predicate<string> GetSafePredicate(StringContainsMethod method, string value, StringComparison comparison)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            if (!Enum.IsDefined(typeof(StringContainsMethod), method))
                throw new System.ComponentModel.InvalidEnumArgumentException(nameof(method), (int)method, typeof(StringContainsMethod));
            return text => text != null && text.ContainsString(value, method, comparison);
        }

        /// <summary>
        /// Whether one of the parts of the text, split at the separator, equals the value.
        /// </summary>
        public static bool ContainsSplitText(this string text, string value, char separator)
            => text != null && text.Split(separator).Contains(value, StringComparer.Ordinal);

        /// <summary>
        /// Returns the part at the index of the text split at the separator, or the default value if there is none.
        /// </summary>
        public static string ElementAtSplit(this string text, char separator, int index, string defaultValue = null)
            => text.TryGetElementAtSplit(separator, index, out var element) ? element : defaultValue;

        public static bool TryGetElementAtSplit(this string text, char separator, int? index, out string element)
        {
            element = null;
            if (text == null || index == null || index < 0)
                return false;

            var parts = text.Split(separator);
            if (index >= parts.Length)
                return false;

            element = parts[index.Value];
            return true;
        }

        /// <summary>
        /// Replaces the start of the text, if it starts with <paramref name="oldStart"/>.
        /// </summary>
        public static string ReplaceStart(this string text, string oldStart, string newStart, StringComparison comparison)
        {
            if (text == null || !text.StartsWith(oldStart, comparison))
                return text;

            return newStart + text.Substring(oldStart.Length);
        }

        /// <summary>
        /// Replaces the end of the text, if it ends with <paramref name="oldEnd"/>.
        /// </summary>
        public static string ReplaceEnd(this string text, string oldEnd, string newEnd, StringComparison comparison)
        {
            if (text == null || !text.EndsWith(oldEnd, comparison))
                return text;

            return text.Substring(0, text.Length - oldEnd.Length) + newEnd;
        }

        /// <summary>
        /// Upper-cases the first character of the text and leaves the rest as it is.
        /// </summary>
        public static string SemiCapitalize(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            return char.ToUpper(text[0]) + text.Substring(1);
        }

        public static string RemoveUnderLine(this string text, char replacement) => text?.Replace('_', replacement);

        /// <summary>
        /// Cuts the text to at most <paramref name="maxLength"/> characters, ending it with "..." when cut.
        /// </summary>
        public static string Ellipsis(this string text, int maxLength)
        {
            if (text == null || text.Length <= maxLength)
                return text;

            return text.Substring(0, System.Math.Max(0, maxLength - 3)) + "...";
        }

        /// <summary>
        /// Cuts the text to at most <paramref name="maxLength"/> characters.
        /// </summary>
        /// <param name="text">The text to cut.</param>
        /// <param name="maxLength">The greatest length of the result.</param>
        /// <param name="addEllipsis">Whether a cut text ends with "...", counted in the length.</param>
        /// <param name="wholeWords">Whether the cut goes back to the last space, so that no word is split.</param>
        public static string LimitText(this string text, int maxLength, bool addEllipsis, bool wholeWords)
        {
            if (text == null || text.Length <= maxLength)
                return text;

            int length = addEllipsis ? System.Math.Max(0, maxLength - 3) : maxLength;
            if (wholeWords)
            {
                int space = text.LastIndexOf(' ', length);
                if (space > 0)
                    length = space;
            }

            return text.Substring(0, length).TrimEnd() + (addEllipsis ? "..." : "");
        }

        public static string ToLettersOrDigitsOnly(this string text)
            => text == null ? string.Empty : new string(text.Where(char.IsLetterOrDigit).ToArray());

        public static string ReverseString(this string text)
        {
            if (text == null)
                return null;

            var chars = text.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        /// <summary>
        /// Returns a string of random upper-case letters and digits.
        /// </summary>
        public static string GenerateRandomString(int length)
        {
            var bytes = new byte[length];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);

            return new string(bytes.Select(b => RandomChars[b % RandomChars.Length]).ToArray());
        }

        public static bool TryMatch(this Regex regex, string input, out Match match)
        {
            match = regex.Match(input);
            return match.Success;
        }

        public static bool TryRegexMatch(string input, string pattern, out Match match)
            => new Regex(pattern).TryMatch(input, out match);

        /// <summary>
        /// Whether the text is a valid regular expression; if so, <paramref name="regex"/> holds it, otherwise null.
        /// </summary>
        public static bool CheckRegex(this string pattern, out Regex regex, RegexOptions options)
        {
            try
            {
                regex = new Regex(pattern, options);
                return true;
            }
            catch (ArgumentException)
            {
                regex = null;
                return false;
            }
        }

        public static StringComparer ToComparer(this StringComparison comparison)
        {
            switch (comparison)
            {
                case StringComparison.CurrentCulture: return StringComparer.CurrentCulture;
                case StringComparison.CurrentCultureIgnoreCase: return StringComparer.CurrentCultureIgnoreCase;
                case StringComparison.InvariantCulture: return StringComparer.InvariantCulture;
                case StringComparison.InvariantCultureIgnoreCase: return StringComparer.InvariantCultureIgnoreCase;
                case StringComparison.Ordinal: return StringComparer.Ordinal;
                case StringComparison.OrdinalIgnoreCase: return StringComparer.OrdinalIgnoreCase;
                default: throw new ArgumentOutOfRangeException(nameof(comparison));
            }
        }

        /// <summary>
        /// Writes a date as ISO 8601 ("yyyy-MM-dd", with " HH:mm:ss" when <paramref name="includeTime"/>).
        /// </summary>
        public static string DateToString(this DateTime date, bool includeTime = false)
            => date.ToString(includeTime ? DateTimeFormat : DateFormat, CultureInfo.InvariantCulture);

        /// <summary>
        /// Reads a date written by <see cref="DateToString"/> or by GEO ("Jun 28 2002"); without
        /// <paramref name="includeTime"/> the time of day is dropped.
        /// </summary>
        public static DateTime StringToDate(this string text, bool includeTime = false)
        {
            var date = DateTime.Parse(text, CultureInfo.InvariantCulture);
            return includeTime ? date : date.Date;
        }
    }
}
