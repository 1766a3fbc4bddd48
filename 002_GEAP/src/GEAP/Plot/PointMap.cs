/*
 * Indexes plotted rows by the integer pixel where they were drawn. It is a sorted list of x
 * columns, each a sorted list of y values, each holding the set of row indices at that pixel.
 * Charts fill it while plotting and query it for tooltips, by exact pixel or nearest neighbour,
 * and for rectangular drag selections, which rely on the keys being sorted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DataTables.Charts
{
    [Serializable]
    internal class PointMap
    {
        /// <summary>
        /// Outer key is x, inner key is y. Empty cells are never stored.
        /// </summary>
        SortedList<int, SortedList<int, HashSet<int>>> _data;

        public PointMap()
        {
            _data = new SortedList<int, SortedList<int, HashSet<int>>>();
        }

        /// <summary>
        /// Returns the stored set itself, or null when the pixel has no rows.
        /// </summary>
        public HashSet<int> this[int x, int y]
        {
            get
            {
                TryGetPoint(x, y, out var c);
                return c;
            }
        }

        /// <summary>
        /// Creates the column and cell on demand. Returns false when the row index is already at
        /// that pixel.
        /// </summary>
        public bool AddPoint(int x, int y, int val)
        {
            if (!_data.ContainsKey(x))
            {
                _data[x] = new SortedList<int, HashSet<int>>();
            }
            if (!_data[x].ContainsKey(y))
            {
                _data[x][y] = new HashSet<int>();
            }
            return _data[x][y].Add(val);
        }

        public bool TryGetPoint(int X, int Y, out HashSet<int> data)
        {
            if (_data.ContainsKey(X) && _data[X].ContainsKey(Y))
            {
                data = _data[X][Y];
                return true;
            }
            data = null;
            return false;
        }

        /// <summary>
        /// Tries the exact pixel, then the eight neighbours row by row from the top-left. It
        /// returns only the first hit's set, without merging neighbouring cells.
        /// </summary>
        public bool TryGetPointRoughly(int X, int Y, out HashSet<int> data)
        {
            return TryGetPoint(X, Y, out data) ||
                TryGetPoint(X - 1, Y - 1, out data) ||
                TryGetPoint(X, Y - 1, out data) ||
                TryGetPoint(X + 1, Y - 1, out data) ||
                TryGetPoint(X - 1, Y, out data) ||
                TryGetPoint(X + 1, Y, out data) ||
                TryGetPoint(X - 1, Y + 1, out data) ||
                TryGetPoint(X, Y + 1, out data) ||
                (TryGetPoint(X + 1, Y + 1, out data));
        }

        /// <summary>
        /// An empty rectangle yields nothing.
        /// </summary>
        public IEnumerable<int> GetPointsByArea(Rectangle area)
        {
            if (area.IsEmpty) return Enumerable.Empty<int>();
            // Rectangles of at most 2x2, such as a click, do a neighbourhood lookup around the
            // top-left corner instead of a scan.
            if (area.Width <= 2 && area.Height <= 2)
            {
                TryGetPointRoughly(area.X, area.Y, out var ols);
                return (ols as IEnumerable<int>) ?? Enumerable.Empty<int>();
            }
            // Left and top are excluded and right and bottom included, because the rectangle's
            // Right is X plus Width. For example, X 10 and width 5 take columns 11..15. The result
            // is lazy, so it reflects the map when it is enumerated.
            return _data.SkipWhile(r => r.Key <= area.Left)
                .TakeWhile(r => r.Key <= area.Right)
                .SelectMany(r => r.Value
                    .SkipWhile(c => c.Key <= area.Top)
                    .TakeWhile(c => c.Key <= area.Bottom)
                    .SelectMany(k => k.Value));
        }

        public void ClearAll()
        {
            _data.Clear();
        }
    }
}
