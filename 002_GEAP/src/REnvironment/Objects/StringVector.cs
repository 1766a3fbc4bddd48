/*
 * Holds R character values, with null standing for NA, and RVector's default path writes them to R
 * as STRSXP. Also provides the quoting used to place strings into generated R code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R character vector (null is NA).
    /// </summary>
    public class StringVector : RVector
    {
        public StringVector(string[] values)
        {
            // The array is kept as given, not copied.
            Values = values;
        }

        public string[] Values { get; }

        public string this[int index] => Values[index];

        public override Array Array => Values;

        public override int Count => Values.Length;

        public override bool IsNumber => false;

        public override bool IsTextual => true;

        public override SexpType PrimarySexp => SexpType.STRSXP;

        public override VectorValueType ValueType => VectorValueType.Character;

        protected override IEnumerable<IConvertible> ConvertibleValues => Values;

        /// <summary>
        /// R code of a character vector: <c>"a"</c> for one value, <c>c("a", "b")</c> for several.
        /// </summary>
        public static string FormatCharacterVector(params string[] values)
        {
            // A null becomes an unquoted NA, and every other value is escaped and wrapped in
            // double quotes; e.g. {"a", null} gives c("a", NA).
            var quoted = values.Select(v => v == null ? "NA" : "\"" + escape(v) + "\"").ToArray();
            // A single value is returned without c(), and an empty array gives "c()".
            return quoted.Length == 1 ? quoted[0] : "c(" + string.Join(", ", quoted) + ")";
        }

        private static string escape(string value)
        {
            var sb = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    // \' is a valid escape in R strings and leaves the value unchanged.
                    case '\'': sb.Append("\\'"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    // NUL characters are dropped, because R strings cannot contain them.
                    case '\0': break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }
    }
}
