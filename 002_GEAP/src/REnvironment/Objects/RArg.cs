using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace REnvironment.Objects
{
    /// <summary>
    /// A named argument of an R call: a C# value written as an R literal, or R code (<see cref="Call"/>).
    /// </summary>
    public class RArg : ICallArgument
    {
        private readonly string _code;

        private RArg(string name, string code)
        {
            Name = name;
            _code = code;
        }

        public string Name { get; }

        public bool Visible { get; set; } = true;

        /// <summary>
        /// An argument whose value is the R expression <paramref name="rExpression"/>.
        /// </summary>
        public static RArg Call(string name, string rExpression) => new RArg(name, rExpression);

        public static implicit operator RArg((string name, string value) arg) => new RArg(arg.name, FormatValue(arg.value));

        public static implicit operator RArg((string name, bool value) arg) => new RArg(arg.name, FormatValue(arg.value));

        public string Format() => _code;

        /// <summary>
        /// R literal of a C# value: strings (and string arrays) quoted, booleans as TRUE/FALSE, numbers in
        /// invariant culture (NaN as NA), null as NULL.
        /// </summary>
        internal static string FormatValue(object value)
        {
            switch (value)
            {
                case null: return "NULL";
                case string s: return StringVector.FormatCharacterVector(s);
                case IEnumerable<string> strings: return StringVector.FormatCharacterVector(strings.ToArray());
                case bool b: return b ? "TRUE" : "FALSE";
                case double d: return formatDouble(d);
                case IConvertible c: return c.ToString(CultureInfo.InvariantCulture);
                default: throw new ArgumentException($"No R literal for a {value.GetType().Name}.", nameof(value));
            }
        }

        private static string formatDouble(double d)
        {
            if (double.IsNaN(d)) return "NA";
            if (double.IsPositiveInfinity(d)) return "Inf";
            if (double.IsNegativeInfinity(d)) return "-Inf";
            return d.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
