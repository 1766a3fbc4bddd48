/*
 * Data frame column where each row holds several levels, backed by an RMultiFactor whose rows are
 * IndexArray values over a shared level list. Row text comes from the RMultiFactor's formatting
 * and is cached in Elements on first use. Ordering compares rows by their first level, and a
 * filter matches a row when any of its levels passes. Serialization packs the name, separator,
 * indexes and levels into fields before writing and clears them afterwards. The per-row index
 * lists are flattened into one length-prefixed integer array, which the deserialized callback
 * splits again with reindexAll.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using GEAP.RMachinery.RObjects;
using GEAP.StaticMethods.Extensions;
using GeapSDK.Data;

namespace GEAP.Classes.Base.DataFrames
{
    [DataContract(Name = "DataFrameMultifactCol", Namespace = "http://geap/serial/v03")]
    class MultiFactorColumn : IDataFrameColumn<string>, IFilterApplicable<string>
    {
        #region f/p

        [DataMember(Name = "colname")]
        private string _name;

        [DataMember(Name = "sep")]
        private string _separator;

        [DataMember(Name = "datainds")]
        private byte[] _serialIndexes;

        [DataMember(Name = "datalvls")]
        private byte[] _serialLevels;

        [IgnoreDataMember]
        private RMultiFactor _multiFactor;

        /// <summary>
        /// Filled once on the first Elements read and never cleared in this class, so it holds the
        /// formatted text of every row from that moment.
        /// </summary>
        [IgnoreDataMember]
        private string[] _buffer;

        #endregion

        #region c/d

        public MultiFactorColumn(RMultiFactor baseMultiFactor)
        {
            this._multiFactor = baseMultiFactor;
        }

        public MultiFactorColumn(string[] levels, IEnumerable<IReadOnlyList<int>> indexes)
        {
            this._multiFactor = new RMultiFactor(levels, indexes);
        }

        public IReadOnlyList<IndexArray> Indexes => this._multiFactor.Indexes;

        public IReadOnlyList<string> Levels => this._multiFactor.Levels;

        private MultiFactorColumn() { }

        #endregion

        #region p

        public int Count
            => this._multiFactor.Count;

        public IReadOnlyList<string> Elements
            => this._buffer ?? (this._buffer = Enumerable.Range(0, Count).Select(GetFormattedValue).ToArray());

        public bool IsAttributeType => true;

        public bool IsValueType => false;

        [IgnoreDataMember]
        public string Name 
        { 
            get => this._multiFactor.Name; 
            internal set => this._multiFactor.Name = value; 
        }

        public string this[int index] 
            => GetFormattedValue(index);

        #endregion

        #region o

        public static implicit operator RMultiFactor(MultiFactorColumn column)
            => column._multiFactor;

        public object DefaultGetElement(int index)
            => GetFormattedValue(index);

        string IDataFrameColumn.GetFormattedValue(int index, System.IFormatProvider provider)
            => GetFormattedValue(index);

        public IEnumerable<string> GetData(int index, int count)
            => this.Elements.Skip(index).Take(count);

        /// <summary>
        /// The generic enumerator walks the cached formatted strings, whereas the non-generic one
        /// below comes straight from the RMultiFactor.
        /// </summary>
        IEnumerator<string> IEnumerable<string>.GetEnumerator()
            => this.Elements.GetEnumerator();

        public System.Collections.IEnumerator GetEnumerator()
            => this._multiFactor.GetEnumerator();

        public string GetFormattedValue(int index)
            => this._multiFactor.GetFormattedValue(index);

        /// <summary>
        /// Rows are ordered by IndexArray comparison, so by first level ignoring case, with empty
        /// rows first; OrderBy is stable, so ties keep row order.
        /// </summary>
        public IEnumerable<int> OrderElements()
            => this._multiFactor.Indexes.Select((ind, i) => (iarr: ind, ind: i)).OrderBy(ii => ii.iarr).Select(ii => ii.ind);

        public IEnumerable<int> OrderElements(IEnumerable<int> baseIndexes)
            => baseIndexes.Select(i => (iarr: this._multiFactor.Indexes[i], ind: i)).OrderBy(ii => ii.iarr).Select(ii => ii.ind);


        /// <summary>
        /// Each level string of the row is tested, and an empty row never matches because Any over
        /// no elements is false.
        /// </summary>
        public bool TestElement(IDataFilter<string> filter, int index)
            => this._multiFactor.Indexes[index].Any(filter.DefaultTest);

        public IEnumerable<string> JoinValues(string separator)
            => this._multiFactor.JoinValues(separator);

        /// <summary>
        /// Reverses the flattening: read a length, yield the next that many values, then jump past
        /// them, so [2,0,2,0,1,1] yields [0,2], [] and [1].
        /// </summary>
        private static IEnumerable<int[]> reindexAll(int[] indexes)
        {
            int i = 0;
            while (i < indexes.Length)
            {
                var len = indexes[i];
                yield return indexes.Skip(++i).Take(len).ToArray();
                i += len;
            }
        }

        [OnDeserialized]
        void deserialized(StreamingContext context)
        {
            if (_serialIndexes != null)
            {
                var levels = _serialLevels.DeserializeArray<string>();
                var indexes = _serialIndexes.DeserializeArray<int>();
                this._multiFactor = new RMultiFactor(levels, reindexAll(indexes)) { Name = _name, Separator = _separator };
                // Temporary fields are cleared once the RMultiFactor is rebuilt; a null index
                // buffer skips the rebuild entirely.
                this._separator = null;
                this._name = null;
                this._serialIndexes = null;
                this._serialLevels = null;
            }
        }

        [OnSerialized]
        void serialized(StreamingContext context)
        {
            this._serialIndexes = null;
            this._serialLevels = null;
            this._name = null;
            this._separator = null;
        }

        [OnSerializing]
        void serializing(StreamingContext context)
        {
            this._name = Name;
            // Each row is written as its count followed by its indexes, so rows [0,2], [] and [1]
            // flatten to [2,0,2,0,1,1].
            int[] indexes = this._multiFactor.Indexes.SelectMany(ind => new[] { ind.Count }.Concat(ind.Indexes)).ToArray();

            this._serialIndexes = indexes.SerializeArray();
            this._serialLevels = this._multiFactor.Levels.ToArray().SerializeArray();
            this._separator = this._multiFactor.Separator;
        }
        #endregion

    }
}
