using System;
using System.Collections.Generic;
using System.Linq;

namespace REnvironment.Objects
{
    /// <summary>
    /// An R factor: each entry is the index of its level (0-based here, -1 for NA).
    /// </summary>
    public class Factor : RVector, IReadOnlyList<string>
    {
        /// <summary>
        /// Factor of the entries, its levels in order of first appearance.
        /// </summary>
        public Factor(string[] entries)
        {
            var positions = new Dictionary<string, int>(StringComparer.Ordinal);
            var levels = new List<string>();
            Values = new int[entries.Length];
            for (int i = 0; i < entries.Length; i++)
            {
                if (entries[i] == null)
                {
                    Values[i] = -1;
                    continue;
                }
                if (!positions.TryGetValue(entries[i], out int level))
                {
                    level = levels.Count;
                    positions[entries[i]] = level;
                    levels.Add(entries[i]);
                }
                Values[i] = level;
            }
            Levels = levels.ToArray();
        }

        public Factor(string[] levels, int[] indexes)
        {
            Levels = levels;
            Values = indexes;
        }

        public string[] Levels { get; }

        public int[] Values { get; }

        public string this[int index] => Values[index] < 0 ? null : Levels[Values[index]];

        /// <summary>
        /// The entries as text.
        /// </summary>
        public override Array Array => GetValues().ToArray();

        public override int Count => Values.Length;

        public override bool IsNumber => false;

        public override bool IsTextual => true;

        /// <summary>
        /// True when no level repeats, so the factor saves nothing over the plain strings.
        /// </summary>
        public bool IsWorstCase => Levels.Length >= Values.Length;

        public override SexpType PrimarySexp => SexpType.INTSXP;

        public override VectorValueType ValueType => VectorValueType.Factor;

        /// <summary>
        /// R's codes: 1-based level indexes, null for NA.
        /// </summary>
        protected override IEnumerable<IConvertible> ConvertibleValues
            => Values.Select(i => i < 0 ? null : (IConvertible)(i + 1));

        public new IEnumerator<string> GetEnumerator() => GetValues().GetEnumerator();

        /// <summary>
        /// The entries as text, in order.
        /// </summary>
        public IEnumerable<string> GetValues() => Enumerable.Range(0, Values.Length).Select(i => this[i]);

        protected override void SetRObject(string name, RConsole console)
        {
            using (var files = new RValuesFiles())
                console.AssignVariable(name, $"structure({files.Expression(SexpType.INTSXP, ConvertibleValues)}, " +
                    $"levels = {files.Expression(SexpType.STRSXP, Levels)}, class = 'factor')");
        }
    }
}
