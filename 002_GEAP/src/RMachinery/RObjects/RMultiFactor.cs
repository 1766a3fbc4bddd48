/*
 * Represents a vector whose elements each hold several values, stored as arrays of positions into
 * one shared levels array. BuildFromColumn creates it from strings by splitting each on a
 * separator and numbering new levels in first-seen order, and CheckCanBuild tells whether any
 * string contains the separator. SetRObject sends it to R as three temporary vectors (levels, all
 * indexes flattened, and per-element sizes), which RCommands.MultiFactorRebuild assembles under
 * the target name. parseHandler rebuilds the object from the same three parts read back from XML.
 */
using GEAP.Classes.Base.DataFrames;
using REnvironment;
using REnvironment.Delegates;
using REnvironment.Objects;
using REnvironment.Structures;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GEAP.RMachinery.RObjects
{
    public class RMultiFactor : RVector
    {
        /// <summary>
        /// One entry per element; each IndexArray lists the level positions that element holds.
        /// </summary>
        private readonly IndexArray[] _indexes;
        private readonly string[] _levels;

        public override Array Array => _indexes;

        /// <summary>
        /// Exposes each element's number of levels, for example 2 for an element built from "a, b".
        /// </summary>
        protected override IEnumerable<IConvertible> ConvertibleValues => _indexes.Select(ind => (IConvertible)ind.Count);

        public override int Count => _indexes.Length;

        public override bool IsNumber => false;

        public override bool IsTextual => true;

        public IReadOnlyList<IndexArray> Indexes => _indexes;

        public IReadOnlyList<string> Levels => _levels;

        public IEnumerable<string> JoinValues(string separator) => _indexes.Select(indArr => string.Join(separator, indArr));

        protected override bool MaySerialize() => true;

        public override SexpType PrimarySexp => SexpType.VECSXP;

        public string Separator { get; set; } = ", ";

        /// <summary>
        /// Both arrays are shared with the source by reference, not cloned.
        /// </summary>
        public RMultiFactor(RMultiFactor srcMultiFactor)
        {
            _levels     = srcMultiFactor._levels; // esse não precisa copiar
            _indexes    = srcMultiFactor._indexes;
            Name        = srcMultiFactor.Name;
        }

        /// <summary>
        /// Relies on a conversion from MultiFactorColumn to RMultiFactor and shares that object's
        /// arrays.
        /// </summary>
        internal RMultiFactor(MultiFactorColumn multfCol)
        {
            _levels  = ((RMultiFactor)multfCol)._levels;
            _indexes = ((RMultiFactor)multfCol)._indexes;
            Name     = multfCol.Name;
        }

        internal RMultiFactor(string[] levels, IEnumerable<IReadOnlyList<int>> indexes)
        {
            _levels  = levels;
            _indexes = indexes.Select(inds => new IndexArray(inds, levels)).ToArray();
        }

        protected override void SetRObject(string name, RConsole console)
        {
            using (console.UseTempVars(
                ".tmp.str.multifactor.indexes.mitezo",
                ".tmp.str.multifactor.levels.mitezo",
                ".tmp.str.multifactor.sizes.mitezo"
            ))
            {
                var rvLevels    = new StringVector(_levels);
                // The three vectors must stay aligned: each size says how many consecutive entries
                // of the flat index vector belong to one element. For [[0,1],[1],[2,0]] the sizes
                // are [2,1,2] and the flat vector holds five entries.
                var rvIndexes   = new IntegerVector(_indexes.SelectMany(inds => inds.Indexes).ToArray());
                var rvSizes     = new IntegerVector(_indexes.Select(inds => inds.Count).ToArray());

                RCommands.SetRObject(rvLevels, ".tmp.str.multifactor.levels.mitezo");
                RCommands.SetRObject(rvIndexes, ".tmp.str.multifactor.indexes.mitezo");
                RCommands.SetRObject(rvSizes, ".tmp.str.multifactor.sizes.mitezo");

                RCommands.MultiFactorRebuild(name, ".tmp.str.multifactor.indexes.mitezo", ".tmp.str.multifactor.sizes.mitezo", ".tmp.str.multifactor.levels.mitezo");
            }
        }

        #region Parsing and Serializing Methods

        /// <summary>
        /// Lets the parser route "list" elements typed "multifactor" to parseHandler.
        /// </summary>
        internal static void GetDefaultDelegate(out RObjectParseHandler handler,
                                                out string tagName, out string type)
        {
            tagName = "list";
            type = "multifactor";
            handler = parseHandler;
        }

        /// <summary>
        /// Returns false with null occurrences when the separator is null or empty. Otherwise it
        /// fills one count per value and returns true when any value holds the separator at least
        /// once, so ["a;b", "c"] with ";" gives [1, 0] and true.
        /// </summary>
        public static bool CheckCanBuild(IReadOnlyList<string> values, string separator, out int[] occurrences)
        {
            occurrences = null;

            if (string.IsNullOrEmpty(separator))
                return false;

            bool canBuild = false;
            occurrences = new int[values.Count];

            for (int i = 0; i < values.Count; i++)
            {
                occurrences[i] = subStringOccurCount(values[i], separator);
                if (!canBuild && occurrences[i] != 0)
                    canBuild = true;
            }

            return canBuild;
        }

        // What this method does:
        // Extracts all the levels and separates the indexes indications for each value in a format 
        // that'll be then used for serialization
        public static RMultiFactor BuildFromColumn(IReadOnlyList<string> values, string separator, int[] occurrences = null)
        {
            if (occurrences == null)
                CheckCanBuild(values, separator, out occurrences);

            string[] TO_SPLIT = new string[] { separator };

            // Ordinal comparison makes levels case-sensitive. For ["a, b", "b", "c, a"] with ", "
            // the levels become [a, b, c] and the indexes [[0,1],[1],[2,0]].
            var levelsDict = new Dictionary<string, int>(values.Count, StringComparer.Ordinal);
            var levelsList = new List<string>(values.Count);
            var indexes = new int[values.Count][];

            for (int r = 0; r < values.Count; r++)
            {
                // StringSplitOptions.None keeps empty pieces, so "a, " gives the levels "a" and
                // "". A value without the separator becomes a single level, and a null value
                // throws here.
                string[] valSplt = values[r].Split(TO_SPLIT, StringSplitOptions.None);
                indexes[r] = new int[valSplt.Length]; ;

                for (int i = 0; i < valSplt.Length; i++)
                {
                    int ind;
                    if (levelsDict.TryGetValue(valSplt[i], out ind))
                        indexes[r][i] = ind;
                    else
                    {
                        ind = levelsList.Count;
                        levelsDict[valSplt[i]] = ind;
                        levelsList.Add(valSplt[i]);
                        indexes[r][i] = ind;
                    }
                }
            }

            return new RMultiFactor(levelsList.ToArray(), indexes);
        }

        private static int subStringOccurCount(string str, string substr)
        {
            if (string.IsNullOrEmpty(str)) return 0;

            int occur = 0;
            // Counts non-overlapping matches by jumping past each one, so "aaaa" with "aa" gives
            // 2.
            for (int i = 0; i < str.Length && (i = str.IndexOf(substr, i, StringComparison.Ordinal)) != -1; occur++, i += substr.Length) { } // just, you know, move the current position...
            return occur;
        }

        private static RObject parseHandler(RObjectParseArgs args)
        {
            XElement elem = args.MemoryInfo;
            // First throws when no child elem carries the requested name attribute.
            XElement elemByName(string name) => elem.Elements("elem")
                                                    .First(l => l.Attribute("name")?.Value.Equals(name) ?? false);

            var rvLevels  = args.ParseDefault(elemByName("levels")) as StringVector;
            var rvIndexes = args.ParseDefault(elemByName("indexes")) as IntegerVector;
            var rvSizes   = args.ParseDefault(elemByName("sizes")) as IntegerVector;

            // A part that is missing or of another vector type makes the parse yield null.
            if (rvLevels == null || rvIndexes == null || rvSizes == null)
                return null;

            int[] allIndexes = rvIndexes.Values;
            var indexes = new int[rvSizes.Count][];

            // pos walks the flat index vector across rows, so sizes [2,1,2] with indexes
            // [1,2,2,3,1] rebuild [[0,1],[1],[2,0]].
            for (int r = 0, pos = 0; r < rvSizes.Count; r++)
            {
                int size = rvSizes.Values[r];
                indexes[r] = new int[size];

                for (int i = 0; i < size; i++, pos++)
                    indexes[r][i] = allIndexes[pos] - 1;
            }

            return new RMultiFactor(rvLevels.Values, indexes);
        }
        #endregion

        public string GetFormattedValue(int index)
        {
            // Joins with the Separator property, which is ", " unless it has been changed.
            return _indexes[index].Format(Separator);
        }

        public override IEnumerator GetEnumerator() => _indexes.GetEnumerator();

        public override VectorValueType ValueType => VectorValueType.Other;
    }
}
