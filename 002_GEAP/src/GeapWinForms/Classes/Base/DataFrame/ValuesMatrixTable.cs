/*
 * Numeric table over a NumericMatrix that keeps a separate list of row positions defining display
 * order, so sorting changes that list and not the matrix. Cell reads use matrix positions
 * directly. For data contract serialization, the values and both name lists are packed into byte
 * arrays before writing and cleared afterwards, while the display order list is written as is. On
 * reading, the matrix is rebuilt with its size taken from the name lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using GEAP.StaticMethods.Extensions;
using GeapCommon.Extensions;
using GeapSDK.Data;
using REnvironment.Objects;
using REnvironment.Reading;

namespace GEAP.Classes.Base.DataFrames
{
    [DataContract(Name = "NumericMatTable", Namespace = "http://geap/serial/v03")]
    class ValuesMatrixTable : IFormattedTable
    {
        [IgnoreDataMember]
        private NumericMatrix _matrix;

        #region serial-props

        [DataMember(Name = "serialvalues")]
        private byte[] _serialValues;

        [DataMember(Name = "serialcolnames")]
        private byte[] _serialColNames;

        [DataMember(Name = "serialrownames")]
        private byte[] _serialRowNames;

        /// <summary>
        /// Representa y persiste la data de los renglones visibles y su posición (usado en RMaT).
        /// </summary>
        [DataMember(Name = "displayindexes")]
        private List<int> _displayedRowIndexes;

        [OnSerializing]
        void serializing(StreamingContext context)
        {
            this._serialValues = this._matrix.Values.ToArray().SerializeArray();
            // Missing names are replaced by positions, so three unnamed rows become "0", "1", "2";
            // deserialization takes the row and column counts from these name arrays.
            this._serialRowNames = (this._matrix.RowNames ?? Enumerable.Range(0, this.RowCount).Select(i => $"{i:D}")).ToArray().SerializeArray();
            this._serialColNames = (this._matrix.ColumnNames ?? Enumerable.Range(0, this.ColumnCount).Select(i => $"{i:D}")).ToArray().SerializeArray();
        }

        [OnSerialized]
        void serialized(StreamingContext context)
        {
            this._serialValues = null;
            this._serialRowNames = null;
            this._serialColNames = null;

        }

        #endregion

        #region indexador
        public double this[int row, int col]
            => this._matrix[row, col];
        #endregion

        [OnDeserializing]
        void deserializing(StreamingContext context)
        {
            // Starts an empty list so that a stream without display indexes still leaves a usable
            // value for the check in the deserialized callback.
            _displayedRowIndexes = new List<int>();
        }

        [OnDeserialized]
        void deserialized(StreamingContext context)
        {
            var rows = this._serialRowNames.DeserializeArray<string>();
            var cols = this._serialColNames.DeserializeArray<string>();
            var values = this._serialValues.DeserializeArray<double>();
            this._matrix = new NumericMatrix(values, rows.Length, cols.Length)
            {
                RowNames = rows,
                ColumnNames = cols
            };
            // With no stored display order, every row is shown in matrix order.
            if (_displayedRowIndexes.IsNullOrEmpty())
            {
                this.initialize();
            }
        }

        #region ctor

        protected ValuesMatrixTable(double[] values, int nrow, int ncol)
        {
            this._matrix = new NumericMatrix(values, nrow, ncol);
            this.initialize();
        }

        public ValuesMatrixTable(NumericMatrix matrix)
        {
            this._matrix = matrix;
            this.initialize();
        }

        #endregion

        private void initialize()
        {
            _displayedRowIndexes = Enumerable.Range(0, this.RowCount).ToList();
        }

        public void SortRowsByColumn(string colName, bool descending = false)
        {
            // Column lookup is by exact ordinal name; a null, empty or unknown name resets display
            // order to 0..RowCount-1 instead of failing.
            if (!colName.IsNullOrEmpty() && this.ColumnNames.TryGetIndexOf(colName, out var ind, StringComparer.Ordinal))
            {
                // GetOrderByIndexes gives row positions ordered by that column's values, and these
                // become the new display order.
                this._displayedRowIndexes = this._matrix.EnumerateColumn(ind).GetOrderByIndexes(descending: descending).ToList();
            }
            else
            {
                this._displayedRowIndexes = Enumerable.Range(0, this.RowCount).ToList();
            }
        }

        /// <summary>
        /// Passes only values and sizes, so row and column names are not given to the new matrix.
        /// </summary>
        public NumericMatrix ToNumericMatrix()
            => new NumericMatrix(this._matrix.Values, this.RowCount, this.ColumnCount);

        public bool IsEmpty => ColumnCount == 0 || RowCount == 0;

        public IReadOnlyList<int> DisplayedRowIndexes
            => this._displayedRowIndexes;

        public IReadOnlyList<string> RowNames => this._matrix.RowNames;
        public IReadOnlyList<string> ColumnNames => this._matrix.ColumnNames;
        public int RowCount => this._matrix.RowCount;
        public int ColumnCount => this._matrix.ColumnCount;

        #region interfaz

        public object GetCellValue(int row, int col)
            => this[row, col];

        /// <summary>
        /// Values render with double's default format under the given provider.
        /// </summary>
        string IFormattedTable.GetFormattedValue(int row, int col, IFormatProvider provider)
            => this._matrix[row, col].ToString(provider);
        #endregion
    }
}
