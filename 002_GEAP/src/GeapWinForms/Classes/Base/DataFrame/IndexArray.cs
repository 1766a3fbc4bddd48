/*
 * Presents one row of a multi-valued factor as a read-only list of strings, mapping each stored
 * index to its level on access. Comparison looks only at the first element, ignoring case, with
 * null read as empty. Format joins at most five elements and adds an ellipsis when more exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GeapCommon.Extensions;
using REnvironment.Extensions;

namespace GEAP.Classes.Base.DataFrames
{
    public class IndexArray : IReadOnlyList<string>, IComparable, IComparable<string>, IComparable<IndexArray>
    {
        public IndexArray(IReadOnlyList<int> indexes, IReadOnlyList<string> levels)
        {
            var lvlsMaxInd = levels.Count - 1;
            // Indexes are checked against the level range up front, so the indexer reads Levels
            // without further checks; an empty index list passes.
            if (indexes.Any(ind => !ind.IsBetween(0, lvlsMaxInd)))
            {
                throw new ArgumentOutOfRangeException("Index out of range when building IndexArray");
            }
            this.Indexes = indexes;
            this.Levels = levels;
        }

        public bool IsEmpty => this.Count == 0;

        public int Count => this.Indexes.Count;

        public IReadOnlyList<string> Levels { get; }

        public IReadOnlyList<int> Indexes { get; }

        public string this[int index]
            => this.Levels[this.Indexes[index]];

        public int CompareTo(object obj)
        {
            switch (obj)
            {
                case IndexArray iarr:
                    return this.CompareTo(iarr);
                case string str:
                    return this.CompareTo(str);
                default:
                    // Objects that are neither an IndexArray nor a string, null included, compare
                    // as equal.
                    return 0;
            }
        }

        public int CompareTo(IndexArray other)
        {
            if (this.IsEmpty || other.IsEmpty)
            {
                // An empty array sorts before a non-empty one and two empty arrays are equal;
                // otherwise later elements are ignored, so {"b","a"} equals {"B"}.
                return this.Count.CompareTo(other.Count);
            }
            return string.Compare(this[0] ?? "", other[0] ?? "", StringComparison.OrdinalIgnoreCase);
        }

        public int CompareTo(string other)
        {
            if (this.IsEmpty || this[0] == null)
            {
                return string.Compare("", other ?? "", StringComparison.OrdinalIgnoreCase);
            }
            return string.Compare(this[0], other ?? "", StringComparison.OrdinalIgnoreCase);
        }

        IEnumerable<string> getEnumerable()
            => this.Indexes.Select(ind => this.Levels[ind]);


        public IEnumerator<string> GetEnumerator()
            => this.getEnumerable().GetEnumerator();

        private static string formatWithEllipsis(IEnumerable<string> elems, string separator, int max = 5)
        {
            // Taking max + 1 elements detects whether more exist without enumerating the rest:
            // with max 5, seven elements give the first five plus " ...", while exactly five give
            // no ellipsis.
            var moreElems = elems.Take(max + 1).Count() > max;
            var result = string.Join(separator, elems.Take(max));
            if (moreElems)
            {
                result += " ...";
            }
            return result;
        }

        public string Format(string separator)
            => formatWithEllipsis(this.getEnumerable(), separator);

        IEnumerator IEnumerable.GetEnumerator()
            => this.GetEnumerator();
    }
}
