/*
 * Data frame column of categorical text backed by a Factor, which holds the levels plus one
 * integer index per row. Reads, ordering and filter tests go through the Factor, and the implicit
 * conversion hands out that same Factor instance. For data contract serialization, the serializing
 * callback packs name, indexes and levels into byte arrays, the serialized callback clears them
 * again, and the deserialized callback rebuilds the Factor from them. Only those three fields
 * travel, which is why the Factor and Name are ignored members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using GEAP.StaticMethods.Extensions;
using GeapSDK.Data;
using REnvironment.Collections;
using REnvironment.Extensions;
using REnvironment.Objects;

namespace GEAP.Classes.Base.DataFrames
{
    [DataContract(Name = "DataFrameFactorCol", Namespace = "http://geap/serial/v03")]
    class FactorColumn : IDataFrameColumn<string>, IFilterApplicable<string>
    {
        #region f/p

        [DataMember(Name = "colname")]
        private string _name;

        [DataMember(Name = "datainds")]
        private byte[] _serialIndexes;

        [DataMember(Name = "datalvls")]
        private byte[] _serialLevels;

        /// <summary>
        /// Set by the public constructors or by the deserialized callback; every property reads
        /// through it.
        /// </summary>
        [IgnoreDataMember]
        private Factor _baseFactor;

        #endregion

        #region c/d

        public FactorColumn(string name, string[] entries)
            : this()
        {
            this._baseFactor = new Factor(entries) { Name = name };
        }

        public FactorColumn(string name, string[] levels, int[] indexes)
            : this()
        {
            this._baseFactor = new Factor(levels, indexes) { Name = name };
        }

        private FactorColumn() { }

        #endregion

        #region p

        public int Count => _baseFactor.Count;

        public IReadOnlyList<string> Elements => this._baseFactor;

        public int[] Indexes => this._baseFactor.Values;

        public bool IsAttributeType => true;

        public bool IsValueType => false;

        public bool IsWorstCase => _baseFactor.IsWorstCase;

        public string[] Levels => _baseFactor.Levels;

        [IgnoreDataMember]
        public string Name
        {
            get => this._baseFactor.Name;
            set => this._baseFactor.Name = value;
        }

        public string this[int index]
            => this._baseFactor[index];
        #endregion

        #region o

        public static implicit operator Factor(FactorColumn column)
            => column._baseFactor;

        public object DefaultGetElement(int index)
            => this[index];

        string IDataFrameColumn.GetFormattedValue(int index, IFormatProvider provider)
            => this[index];

        /// <summary>
        /// Skip past the end yields an empty sequence, so a start index beyond Count returns
        /// nothing rather than throwing.
        /// </summary>
        public IEnumerable<string> GetData(int index, int count)
            => this.Elements.Skip(index).Take(count);

        public IEnumerator<string> GetEnumerator()
            => _baseFactor.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            => _baseFactor.GetEnumerator();

        public string GetFormattedValue(int index)
            => this[index];

        /// <summary>
        /// Pairs each value with its position, sorts by value and returns the positions; OrderBy is
        /// stable, so equal values keep their row order.
        /// </summary>
        public IEnumerable<int> OrderElements()
            => _baseFactor.GetValues().Select((v, i) => (val: v, ind: i)).OrderBy(kp => kp.val).Select(kp => kp.ind);

        /// <summary>
        /// Sorts only the given positions by their string elements with the default string
        /// comparer: positions 2 and 0 holding "b" and "a" come back as 0, 2.
        /// </summary>
        public IEnumerable<int> OrderElements(IEnumerable<int> baseIndexes)
            => baseIndexes.Select(j => (val: this._baseFactor[j], ind: j)).OrderBy(kp => kp.val).Select(kp => kp.ind);

        public bool TestElement(IDataFilter<string> filter, int index)
            => filter.DefaultTest(this[index]);

        [OnDeserialized]
        void deserialized(StreamingContext context)
        {
            // A null index buffer means no packed data was read, so the Factor is not rebuilt.
            if (_serialIndexes != null)
            {
                var levels = _serialLevels.DeserializeArray<string>();
                var indexes = _serialIndexes.DeserializeArray<int>();
                this._baseFactor = new Factor(levels, indexes) { Name = _name };
                // The buffers are cleared after rebuilding so their bytes are not kept alongside
                // the Factor.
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

        }

        [OnSerializing]
        void serializing(StreamingContext context)
        {
            this._name = this.Name;
            _serialIndexes = this._baseFactor.Values.SerializeArray();
            _serialLevels = this._baseFactor.Levels.SerializeArray();
        }

        #endregion
    }
}
