/*
 * Stores integer values indexed by integer (x, y) grid positions, as a map sorted by x of maps
 * sorted by y, each holding a set of values, and answers exact, nearby and rectangular lookups
 * over it. AddPoint creates the nested collections on demand and keeps a lazily computed count of
 * stored values up to date. For DataContract serialization the nested structure is flattened into
 * a byte array just before writing, dropped after writing, and rebuilt from that array after
 * reading, so only the array is serialized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace GEAP.Classes.Base.Charts
{
    [DataContract(Name = "PointMap", Namespace = "http://geap/serial/v03")]
    class PointMap
    {
        [IgnoreDataMember]
        private SortedList<int, SortedList<int,HashSet<int>>> _data;
        [IgnoreDataMember]
        private int? _totalCount;

        [DataMember(Name="serialdata")]
        private byte[] _serialData;
        public int TotalCount
        {
            get { return _totalCount ?? (_totalCount = calcCount()).Value; }
        }

        [OnSerializing]
        void serializing(StreamingContext context)
        {
            // Flattens each column as x, row count, then for each row y, value count and the
            // values. Example: x=3 with one row y=5 holding {7,8} gives 3,1,5,2,7,8.
            var flatarray = _data.SelectMany(kp =>
            {
                return new[] { kp.Key, kp.Value.Count }.Concat(kp.Value.SelectMany(skp => new[] { skp.Key, skp.Value.Count }.Concat(skp.Value)));
            }).ToArray();

            _serialData = new byte[flatarray.Length * 4];
            // Copies the raw bytes of the int array, four bytes per int, in the machine's byte
            // order.
            Buffer.BlockCopy(flatarray, 0, _serialData, 0, _serialData.Length);
        }

        [OnSerialized]
        void serialized(StreamingContext context)
        {
            // The buffer is only needed while writing, so it is released once serialization
            // finishes.
            _serialData = null;
        }

        [OnDeserialized]
        void deserialized(StreamingContext context)
        {
            if(_serialData != null)
            {
                var data = new int[_serialData.Length / 4];
                Buffer.BlockCopy(_serialData, 0, data, 0, _serialData.Length);

                _data = new SortedList<int, SortedList<int, HashSet<int>>>();
                int i = 0;
                // Walks the layout written by serializing: an x and its row count, then for each
                // row a y, its value count and that many values.
                while(i < data.Length)
                {
                    var yamount = data[i + 1];
                    var xkey = data[i];
                    _data[xkey] = new SortedList<int, HashSet<int>>(yamount);
                    i += 2;
                    for(int j =0; j < yamount; j++)
                    {
                        var ykey = data[i];
                        var pc = data[i + 1];
                        i += 2;
                        _data[xkey][ykey] = new HashSet<int>(data.Skip(i).Take(pc));
                        i += pc;
                    }
                }
                _serialData = null;
            }
        }

        public PointMap()
        {
            _data = new SortedList<int, SortedList<int, HashSet<int>>>();
        }




        internal void ShallowCopyTo(PointMap target)
        {
            // The target then shares this instance's nested collections, so points added through
            // either one appear in both.
            target._data = this._data;
        }

        public HashSet<int> this[int x, int y]
        {
            get
            {
                // Yields null when no cell exists at (x, y).
                TryGetPoint(x, y, out HashSet<int> retval);
                return retval;
            }
        }

        public bool AddPoint(int x, int y, int val)
        {
            if (!_data.ContainsKey(x)) _data[x] = new SortedList<int, HashSet<int>>();
            if (!_data[x].ContainsKey(y)) _data[x][y] = new HashSet<int>();
            if(_data[x][y].Add(val))
            {
                // The count only grows for values not already present in the cell.
                countIncrement();
                return true;
            }
            return false;
        }

        public bool TryGetPoint(int X, int Y, out HashSet<int> data)
        {
            if(_data.ContainsKey(X) && _data[X].ContainsKey(Y))
            {
                data = _data[X][Y];
                return true;
            }
            data = null;
            return false;
        }

        public bool TryGetPointRoughly(int X, int Y, out HashSet<int> data) => TryGetPointRoughly(X, Y, 1, out data, out _, out _);
        public bool TryGetPointRoughly(int X, int Y, int maxDist, out HashSet<int> data) => TryGetPointRoughly(X, Y, maxDist, out data, out _, out _);
        public bool TryGetPointRoughly(int X, int Y, out HashSet<int> data, out int foundX, out int foundY) => TryGetPointRoughly(X, Y, 1, out data, out foundX, out foundY);
        public bool TryGetPointRoughly(int X, int Y, int maxDist, out HashSet<int> data, out int foundX, out int foundY)
        {
            foundX = X;
            foundY = Y;
            // A zero or negative distance falls back to an exact lookup.
            if (maxDist <= 0) return TryGetPoint(X, Y, out data);
            // Offsets sorted by magnitude; for maxDist 2 this gives 0, 1, -1, 2, -2.
            var perms = Enumerable.Range(0, maxDist + 1)
                .Concat(Enumerable.Range(1, maxDist).Select(v => v * -1)).OrderBy(Math.Abs);
            // The x offset is the outer loop and the y offset the inner one, so for maxDist 1 the
            // probes run (0,0), (0,1), (0,-1), (1,0) and so on; the first stored cell found is
            // returned.
            foreach(var (x, y) in perms.SelectMany(xi => perms.Select(yi => (X + xi, Y + yi))))
            {
                if(TryGetPoint(x,y,out data))
                {
                    foundX = x;
                    foundY = y;
                    return true;
                }
            }
            data = null;
            return false;
        }

        public IEnumerable<int> GetPointsByArea(Rectangle area)
        {
            // Areas of at most 2 by 2 use a nearby lookup within distance 1 of (X, Y); larger
            // areas take columns with keys above Left up to Right and, within them, rows above Top
            // up to Bottom, relying on the sorted keys to stop early.
            return area.IsEmpty ? Enumerable.Empty<int>() :
                (area.Width <= 2 && area.Height <= 2)
                ? (TryGetPointRoughly(area.X, area.Y, out var result) ? result : null) ?? Enumerable.Empty<int>()
                :_data.SkipWhile(r => r.Key <= area.Left).TakeWhile(r => r.Key <= area.Right)
                      .SelectMany(r => r.Value.SkipWhile(c => c.Key <= area.Top).TakeWhile(c => c.Key <= area.Bottom)
                      .SelectMany(k => k.Value));
        }

        public void ClearAll()
        {
            _data.Clear();
            _totalCount = 0;
        }

        private void countIncrement()
        {
            // If the count was never computed, it is recomputed from scratch, which already
            // includes the new value.
            _totalCount = _totalCount.HasValue ? _totalCount + 1 : calcCount();
        }

        private int calcCount()
        {
            // Yields zero when _data is null.
            return _data?.Sum(hs => hs.Value.Sum(c => c.Value.Count)) ?? 0;
        }
    }
}
