/*
 * Holds a table of named columns that share one array of row names, and tracks which rows are
 * shown and in what order. A column is either numeric (double values) or text (attributes,
 * including factor forms). Data comes in from R data frames, numeric or string matrices, or
 * delimited text lines. Text lines are split, checked for width and numeric type, keyed by row
 * name, split into value and attribute arrays, and then wrapped as columns. Column changes run
 * between beginEdit and endEdit, so the cached lists of value and attribute column names are
 * rebuilt once at the end. Filtering and sorting replace the list of displayed row indexes and
 * rebuild its inverse map, and serialization packs row names and display indexes into byte arrays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using GEAP.Classes.Base.Data;
using GeapCommon.Extensions;
using GeapSDK.Data;
using GeapSDK.Language;
using GEAP.InternalOptions;
using GEAP.Properties;
using GEAP.RMachinery.RObjects;
using GEAP.StaticMethods.Extensions;
using REnvironment.Objects;

namespace GEAP.Classes.Base.DataFrames
{
    /// <summary>
    /// Stored through the data contract serializer. Only the column map and the three byte buffers
    /// are data members; every other field is rebuilt by the serialization callbacks at the end of
    /// the class.
    /// </summary>
    [DataContract(Name = "DataFrame", Namespace = "http://geap/serial/v03")]
    public class DataFrame : IFormattedTable
    {
        /// <summary>
        /// Builds empty state and then hooks the column change handler.
        /// </summary>
        public DataFrame()
        {
            initializeStart();
            // Must follow initializeStart, because it subscribes to the _columns collection that
            // initializeStart creates.
            initializeEnd();
        }

        #region Inner types

        /// <summary>
        /// Ordered map from column name to column. Insertion order gives the column indexes used by
        /// the integer indexers, GetColumnIndex and _currentDisplayColumnIndex.
        /// </summary>
        [DataContract(Name = "DataFrameColCollection", Namespace = "http://geap/serial/v03")]
        private class DataFrameColumnCollection : OrderedDictionary<string, IDataFrameColumn>
        {
        }

        #endregion

        #region Fields

        /// <summary>
        /// Column order survives serialization because the collection is ordered.
        /// </summary>
        [DataMember(Name = "columns")]
        private DataFrameColumnCollection _columns;

        /// <summary>
        /// Cache of the keys whose column reports IsAttributeType. refreshColNames rebuilds it, so
        /// it can be stale only while an edit is open.
        /// </summary>
        [IgnoreDataMember] private string[] _attributeColNames;

        /// <summary>
        /// A value of -1 means rows are shown by their row names. Otherwise it is a position in
        /// _columns whose formatted values label the rows.
        /// </summary>
        [IgnoreDataMember] private int _currentDisplayColumnIndex = -1;

        /// <summary>
        /// Original row indexes in display order. After a filter this is a subset; after a sort it
        /// is a permutation.
        /// </summary>
        [IgnoreDataMember] private List<int> _displayedRowIndexes;

        /// <summary>
        /// Inverse of _displayedRowIndexes: the entry for original row r holds r's display
        /// position. For example, displayed [2, 0] in a 3-row frame gives [1, 0, 0]; hidden rows
        /// keep the array default 0.
        /// </summary>
        [IgnoreDataMember] private int[] _displayedRowIndexesRemap;

        /// <summary>
        /// Set between beginEdit and endEdit so that refreshColNames defers its rebuild.
        /// </summary>
        [IgnoreDataMember] private bool _editMode;

        [IgnoreDataMember] private bool _isCustomSorted;

        /// <summary>
        /// The filters passed to the most recent SetFilters call. They are stored as given, without
        /// being copied or evaluated.
        /// </summary>
        [IgnoreDataMember] private IEnumerable<DataFilter> _lastAppliedFilters;

        /// <summary>
        /// The change arguments recorded while in edit mode; endEdit replays them once.
        /// </summary>
        [IgnoreDataMember] private CollectionChangedArgs _lastCollectionArgs;

        /// <summary>
        /// Row names. Their length defines RowCount for the whole frame, whatever the columns hold.
        /// </summary>
        [IgnoreDataMember] private string[] _rowNames;

        /// <summary>
        /// Filled only while serializing and cleared again afterwards; on load it is unpacked into
        /// _displayedRowIndexes.
        /// </summary>
        [DataMember(Name = "displayedindexes")]
        private byte[] _serialDisplayedIndexes;

        /// <summary>
        /// Byte form of _displayedRowIndexesRemap, with the same short lifetime as the buffer
        /// above.
        /// </summary>
        [DataMember(Name = "displayedindexesinv")]
        private byte[] _serialDisplayedIndexesInverse;

        /// <summary>
        /// Byte form of _rowNames. It is null when the frame has no row names.
        /// </summary>
        [DataMember(Name = "rownamesdata")] private byte[] _serialRowNames;

        /// <summary>
        /// Cache of the keys whose column reports IsValueType, kept in step with _attributeColNames
        /// by refreshColNames.
        /// </summary>
        [IgnoreDataMember] private string[] _valueColNames;

        #endregion

        #region Properties
        
        public IReadOnlyList<string> AttributeColNames => _attributeColNames;
        public int ColumnCount => _columns.Count;

        public IReadOnlyList<string> ColumnNames => _columns.Keys;
        public IReadOnlyList<IDataFrameColumn> Columns => _columns.Values;
        public string CurrentDisplayColumn => getCurrentDisplayColName();

        /// <summary>
        /// If the field is null, the identity order over all rows is created lazily and stored.
        /// </summary>
        public IReadOnlyList<int> DisplayedRowIndexes =>
            _displayedRowIndexes ?? (_displayedRowIndexes = Enumerable.Range(0, RowCount).ToList());

        public IReadOnlyList<int> DisplayedRowIndexRemap => _displayedRowIndexesRemap;

        public bool IsCustomSorted
        {
            get => _isCustomSorted;
            private set => _isCustomSorted = value;
        }

        public bool IsEmpty => RowCount == 0;
        /// <summary>
        /// True only when some rows are hidden; a sort alone keeps the count equal to RowCount.
        /// </summary>
        public bool IsFiltered => _displayedRowIndexes.Count != RowCount;
        public string MultiFieldSeparator { get; set; }

        /// <summary>
        /// Zero when no row names exist, even if columns hold data.
        /// </summary>
        public int RowCount => _rowNames?.Length ?? 0;

        public IReadOnlyList<string> RowNames => _rowNames ?? new string[0];
        public IReadOnlyList<string> ValueColNames => _valueColNames;
        /// <summary>
        /// Stores an empty sequence on first read, so callers never receive null.
        /// </summary>
        internal IEnumerable<DataFilter> LastAppliedFilters => _lastAppliedFilters ?? (_lastAppliedFilters = Enumerable.Empty<DataFilter>());

        #endregion

        #region Indexers

        /// <summary>
        /// The row is an original row index, not a display position; use DisplayedRowIndexes to map
        /// from display order.
        /// </summary>
        public object this[int row, int col] => _columns[col].DefaultGetElement(row);

        public object this[int row, string col] => _columns[col].DefaultGetElement(row);

        public IDataFrameColumn this[string col] => _columns[col];

        #endregion

        /// <summary>
        /// Read at each append. It decides whether text columns are first built as factor columns
        /// in appendNewColumns.
        /// </summary>
        private static bool MakeFactorForRepeatedValues => Settings.Default.IndexRepeatedAttributes;

        /// <summary>
        ///     Atribui correspondentes nomes a um conjunto (rótulo, linhas e colunas de valores).
        /// </summary>
        /// <param name="rdf">DataFrame do ambiente de execução R.</param>
        public static DataFrame FromRDataFrame(RDataFrame rdf, bool allAsAttribute = false)
        {
            // Row names are taken from the R object as they are. Unlike AppendData(RDataFrame), no
            // numbered names are made when they are absent, so RowCount is 0 in that case.
            var df = new DataFrame
            {
                _rowNames = rdf.RowNames.Values
            };
            var args = new AppendToDataFrameParameters
            {
                ReadAsAttributes = allAsAttribute
            };
            // The edit bracket makes the name caches rebuild once, after all columns are added.
            df.beginEdit();
            df.addRDataFrameColumns(rdf, args);
            df.endEdit();
            // Gives an identity display order sized to the new row count.
            df.resetDisplayedIndexes();
            return df;
        }

        /// <summary>
        /// When the frame is empty, any length passes the check, but no row names are created, so
        /// RowCount stays 0.
        /// </summary>
        public IDataFrameColumn<double> AppendColumn(string name, double[] values)
        {
            checkNRowMatch(values.Length);
            var args = new AppendToDataFrameParameters {ReadAsAttributes = false};
            // appendNewColumns takes parallel value and attribute arrays. The attribute arrays are
            // empty here, so exactly one value column is built, and it replaces any column with
            // the same name.
            appendNewColumns(new[] {values}, new string[0][], new[] {name}, new string[0], args);
            return _columns[name] as IDataFrameColumn<double>;
        }

        public IDataFrameColumn<string> AppendColumn(string name, string[] values)
        {
            checkNRowMatch(values.Length);
            // ReadAsAttributes is set, but appendNewColumns does not read that flag. The string
            // array becomes a multi-factor, factor or plain attribute column by the checks made
            // there.
            var args = new AppendToDataFrameParameters {ReadAsAttributes = true};
            appendNewColumns(new double[0][], new[] {values}, new string[0], new[] {name}, args);
            return _columns[name] as IDataFrameColumn<string>;
        }

        /// <summary>
        /// Row names are replaced only when the matrix has names held as a string array; otherwise
        /// the existing names stay.
        /// </summary>
        public void AppendData(NumericMatrix rNumMat)
        {
            if (rNumMat.HasRowNames)
                if (rNumMat.RowNames is string[] rn)
                    _rowNames = rn;
            // Transposes the matrix indexer [row, col] into one array per column, data[i][j] =
            // matrix[j, i]. For example, a 2-row, 3-column matrix gives 3 arrays of length 2.
            var data = Enumerable.Range(0, rNumMat.ColumnCount).Select(i => new double[rNumMat.RowCount]).ToArray();
            for (int i = 0; i < rNumMat.ColumnCount; i++)
            for (int j = 0; j < rNumMat.RowCount; j++)
                data[i][j] = (double)rNumMat[j, i];
            var args = new AppendToDataFrameParameters {ReadAsAttributes = false};
            appendNewColumns(data, new string[0][], rNumMat.ColumnNames.ToArray(), new string[0], args);
            // Drops any filter or sort, because the row set may have changed.
            resetDisplayedIndexes();
        }

        public void AppendData(StringMatrix rStrMat)
        {
            // Same row name rule as the numeric overload: names are kept unless the matrix
            // supplies a string array of names.
            if (rStrMat.HasRowNames)
                if (rStrMat.RowNames is string[] rn)
                    _rowNames = rn;
            // One string array per matrix column, filled by transposing the row-major indexer.
            var data = Enumerable.Range(0, rStrMat.ColumnCount).Select(i => new string[rStrMat.RowCount]).ToArray();
            for (int i = 0; i < rStrMat.ColumnCount; i++)
            for (int j = 0; j < rStrMat.RowCount; j++)
                data[i][j] = rStrMat[j, i];
            var args = new AppendToDataFrameParameters {ReadAsAttributes = true};
            appendNewColumns(new double[0][], data, new string[0], rStrMat.ColumnNames.ToArray(), args);
            // Resets the display order to identity over the current rows.
            resetDisplayedIndexes();
        }

        /// <summary>
        ///     Insere valores de DataFrame R nas colunas de valores e nos vetores de atributos.
        /// </summary>
        /// <param name="rdf">DataFrame R</param>
        public void AppendData(RDataFrame rdf, bool allAsAttribute = false)
        {
            // When the R data frame has no row names, names "0", "1" and so on are generated. For
            // example, 3 rows give "0", "1", "2". Either way the existing row names are replaced.
            var newRows = rdf.RowNames.Values;
            beginEdit();
            if (newRows == null)
                _rowNames = Enumerable.Range(0, rdf.RowCount).Select(i => $"{i}").ToArray();
            else
                _rowNames = newRows;
            var args = new AppendToDataFrameParameters {ReadAsAttributes = allAsAttribute};
            // Columns whose names already exist are overwritten by the assignment in
            // addRDataFrameColumns.
            addRDataFrameColumns(rdf, args);
            resetDisplayedIndexes();
            endEdit();
        }

        /// <summary>
        /// Public wrapper that packs the flags into AppendToDataFrameParameters for the internal
        /// overload.
        /// </summary>
        public void AppendData(IEnumerable<string> data, string[] separators, bool allAsAttribute, bool colNames, bool firstColAsRowNames, bool acceptMultiFields)
        {
            var pars = new AppendToDataFrameParameters
            {
                AcceptMultiFields = acceptMultiFields,
                ReadAsAttributes = allAsAttribute,
                TabSeparators = separators,
                FirstRowAsColNames = colNames,
                FirstColAsRowNames = firstColAsRowNames
            };
            AppendData(data, pars);
        }

        /// <summary>
        ///     Adiciona os dados de uma lista de strings, de acordo com suas respectivas linhas e separadores.
        /// </summary>
        internal void AppendData(IEnumerable<string> data, AppendToDataFrameParameters pars)
        {
            if (pars == null)
                pars = new AppendToDataFrameParameters();
            if (!data.HasAtLeast(pars.MinimumLineCount))
                throw new InvalidDataException(LanguageManaging.Eng($"Os dados precisam ter, no mínimo, {pars.MinimumLineCount} linhas!",
                    $"Data must have, at least, {pars.MinimumLineCount} lines!"));
            // Each line is split on any of the separators, keeping empty fields, and each field is
            // trimmed of spaces, quotes, apostrophes and carriage returns. For example, `"a",
            // 1.5\r` split on "," gives ["a", "1.5"]. The query is lazy and is evaluated again on
            // each enumeration.
            var rows = data.Select(d => d.Split(pars.TabSeparators, StringSplitOptions.None).Select(sp => sp.Trim(' ', '"', '\'', '\r')).ToArray());
            // The column count comes from the first line, whether that is the header or a data
            // row. testColLength then requires every data row to match it.
            var nCol = rows.First().Length;
            // Without a header row, columns are named "1" to "n".
            var colHeaders = pars.FirstRowAsColNames ? rows.First() : Enumerable.Range(1, rows.First().Length).Select(c => c.ToString()).ToArray();
            // The headers are run through Helpers.CreateUniqueNameSet together with the existing
            // column names, so new headers are set against the columns already present.
            colHeaders = Helpers.CreateUniqueNameSet(colHeaders, ColumnNames);
            // The header line is skipped only after the headers have been read from it.
            if (pars.FirstRowAsColNames)
                rows = rows.Skip(1);

            // Validates the rows and returns a numeric or text flag per column, plus a map from
            // row name to that row's fields.
            prepareData(rows, nCol, pars.FirstColAsRowNames, pars, out var types, out var formattedRows);

            // prepareData already dropped the name field from each row, so the header and type
            // arrays are shifted to stay aligned with the fields.
            if (pars.FirstColAsRowNames)
            {
                colHeaders = colHeaders.Skip(1).ToArray();
                types = types.Skip(1).ToArray();
            }

            // Otherwise appendExistingData places the new columns by matching row names against
            // the existing _rowNames.
            if (IsEmpty) // this contains 0 rows, gets the new headers
                appendNewData(formattedRows, colHeaders, types, pars);
            else
                appendExistingData(formattedRows, colHeaders, types, pars);
            // The row set or its order may have changed, so display indexes return to identity.
            resetDisplayedIndexes();
        }

        /// <summary>
        /// All columns and row names are cleared inside an edit, so endEdit rebuilds both name
        /// caches as empty. With no row names, the next text append is treated as new data.
        /// </summary>
        public void ClearAll()
        {
            beginEdit();
            _columns.Clear();
            _displayedRowIndexes.Clear();
            _displayedRowIndexesRemap = new int[0];
            _rowNames = null;
            endEdit();
        }

        /// <summary>
        /// Returns null when the column is not a string column, because of the as-cast.
        /// </summary>
        public IReadOnlyList<string> GetAttributesColumn(string key)
        {
            return (_columns[key] as IDataFrameColumn<string>)?.Elements;
        }

        public object GetCellValue(int row, int col)
        {
            return _columns[col].DefaultGetElement(row);
        }

        public int GetColumnIndex(string colName)
        {
            return _columns.IndexOf(colName);
        }

        /// <summary>
        /// Largest finite value of a double column. NaN and infinities are skipped, and 0 is
        /// returned when nothing is left or the column is not a double column. For example, [NaN,
        /// 2, Inf, 5] gives 5.
        /// </summary>
        public double GetColumnMaxValue(int colIndex)
        {
            if (_columns[colIndex] is DataFrameColumn<double> vdfc)
                return vdfc.Where(notNaNOrInf).DefaultIfEmpty(0).Max();
            return 0;
        }

        /// <summary>
        /// Smallest finite value, with the same skipping and the same 0 fallback as
        /// GetColumnMaxValue.
        /// </summary>
        public double GetColumnMinValue(int colIndex)
        {
            if (_columns[colIndex] is DataFrameColumn<double> vdfc)
                return vdfc.Where(notNaNOrInf).DefaultIfEmpty(0).Min();
            return 0;
        }

        /// <summary>
        /// Label for an original row: its row name when no display column is set, or else that
        /// column's formatted value. The label is cut by Ellipsis to 300 characters.
        /// </summary>
        public string GetDisplayValue(int rowIndex)
        {
            string disp = "";
            if (_currentDisplayColumnIndex == -1)
                disp = _rowNames?[rowIndex] ?? "";
            else if (_columns[_currentDisplayColumnIndex] is IDataFrameColumn idfc)
                disp = idfc.GetFormattedValue(rowIndex, CultureOptions.DefaultFormatProvider);
            disp = disp.Ellipsis(0x012C); // 300
            return disp;
        }

        /// <summary>
        /// Returns an empty string for a column index past the end, so the table view can ask for
        /// extra columns.
        /// </summary>
        string IFormattedTable.GetFormattedValue(int row, int col, IFormatProvider provider)
        {
            if (col >= ColumnCount)
                return "";
            return _columns[col].GetFormattedValue(row, provider);
        }

        /// <summary>
        /// NaN when the column does not hold doubles.
        /// </summary>
        public double GetValue(int row, int col) => (_columns[col] as IDataFrameColumn<double>)?.Elements[row] ?? double.NaN;

        public IReadOnlyList<double> GetValuesColumn(string key) => (_columns[key] as DataFrameColumn<double>)?.Elements;

        /// <summary>
        /// Called outside an edit bracket, so the name caches refresh through the CollectionChanged
        /// handler, not through endEdit.
        /// </summary>
        public bool RemoveColumn(string colName) => _columns.Remove(colName);

        public bool RemoveColumn(int colIndex)
        {
            if (colIndex < 0 || colIndex >= _columns.Count) return false;
            _columns.RemoveAt(colIndex);
            return true;
        }

        /// <summary>
        /// The display column is remembered by name before removal and looked up again afterwards,
        /// so it follows its name when earlier columns shift. For example, display index 3 "x"
        /// becomes 2 after column 0 is removed; if "x" itself is removed, IndexOf yields -1 and row
        /// names are used.
        /// </summary>
        public void RemoveColumns(IEnumerable<string> cols)
        {
            beginEdit();
            var displayCol = _currentDisplayColumnIndex == -1 ? null : _columns.Keys[_currentDisplayColumnIndex];
            foreach (var col in cols) _columns.Remove(col);
            _currentDisplayColumnIndex = displayCol == null ? -1 : _columns.IndexOf(displayCol);
            endEdit();
        }

        /// <summary>
        /// The position is captured before removal so that the new column is inserted where the old
        /// one stood. Passing the same instance returns early, because == compares references here.
        /// </summary>
        public void ReplaceColumn(string name, IDataFrameColumn column)
        {
            var index = _columns.IndexOf(name);
            if (_columns[name] == column) return;
            _columns.Remove(name);

            _columns.Insert(index, name, column);
        }

        /// <summary>
        /// An empty name switches display back to row names and returns false. Any other name
        /// stores its IndexOf result and returns true.
        /// </summary>
        public bool SetColumnAsDisplayNames(string colName)
        {
            if (string.IsNullOrEmpty(colName))
            {
                _currentDisplayColumnIndex = -1;
                return false;
            }

            _currentDisplayColumnIndex = _columns.IndexOf(colName);
            return true;
        }

        /// <summary>
        /// Sets filters to be applied. This method shall only filter don't do eny other change.
        /// </summary>
        /// <param name="filters">Filters to be applied</param>
        public void SetFilters(IEnumerable<DataFilter> filters)
        {
            // An empty filter set restores identity order over all rows, which also drops any
            // sort.
            _lastAppliedFilters = filters;
            if (!filters.Any())
            {
                _displayedRowIndexes = _rowNames.Select((r, i) => i).ToList();
                makeDisplayedRowsRemap();
                return;
            }

            _displayedRowIndexes.Clear();
            _displayedRowIndexesRemap = new int[0];

            // Pairs each filter with the column at its ColumnIndex.
            var filterIndexAndColumn = filters.Select(f => (f, _columns[f.ColumnIndex]));

            // ApplyAllFilters yields one flag per original row, and the positions of true flags
            // become the displayed rows. For example, flags [true, false, true] give [0, 2]. The
            // result is always in ascending original order, so an earlier sort is lost.
            _displayedRowIndexes = DataFilter.ApplyAllFilters(filterIndexAndColumn, Enumerable.Range(0, RowCount))
                .Select((v, i) => (value: v, index: i)).Where(vi => vi.value).Select(vi => vi.index)
                .ToList();
            makeDisplayedRowsRemap();
        }

        /// <summary>
        /// Adds this frame's missing attribute columns from the other frame as the same column
        /// instances. Names already present here are kept untouched.
        /// </summary>
        public void ShareAttributes(DataFrame other, bool shareValuesAsAttributes = true)
        {
            beginEdit();
            foreach (var col in other._columns.Where(oc => oc.Value.IsAttributeType))
                if (!_columns.ContainsKey(col.Key))
                    _columns.Add(col.Key, col.Value);
            if (shareValuesAsAttributes)
            {
                foreach (var col in other._columns.Where(oc => !oc.Value.IsAttributeType && !_columns.ContainsKey(oc.Key)))
                    if (!_columns.ContainsKey(col.Key))
                    {
                        // Value columns are copied as text, each cell formatted with the default
                        // provider, so the shared copy stays independent of the source numbers.
                        var col2 = new DataFrameAttributeColumn(col.Key, Enumerable.Range(0, col.Value.Count).Select(i => col.Value.GetFormattedValue(i, CultureOptions.DefaultFormatProvider))
                            .ToArray());
                        _columns.Add(col.Key, col2);
                    }
            }

            endEdit();
        }

        /// <summary>
        /// Ascending order comes from OrderElements, a stable sort of original indexes. Descending
        /// simply reverses it, so tied rows also swap. For example, column [3, 1, 2] gives [1, 2,
        /// 0] ascending and [0, 2, 1] descending. Any filter is dropped, because every row index is
        /// returned.
        /// </summary>
        public void SortRowsByColumn(string colName, bool descending)
        {
            IEnumerable<int> indexes;
            int colIndex = string.IsNullOrEmpty(colName) ? -1 : _columns.IndexOf(colName);
            if (colIndex != -1)
            {
                indexes = _columns[colIndex].OrderElements();
                _isCustomSorted = true;
            }
            else
            {
                // Without a column the order is the original row order. It counts as custom sorted
                // only when it is reversed.
                indexes = Enumerable.Range(0, RowCount);
                _isCustomSorted = descending;
            }

            if (descending)
                indexes = indexes.Reverse();

            _displayedRowIndexes = indexes.ToList();
            makeDisplayedRowsRemap();
        }

        /// <summary>
        /// Converts each column to the matching R vector under its key. Types with no case are
        /// skipped by continue, so they never reach the Name assignment.
        /// </summary>
        public RDataFrame ToRDataFrame()
        {
            var rdf = new RDataFrame
            {
                RowNames = new StringVector(_rowNames)
            };
            foreach (var kp in _columns)
            {
                var col = kp.Value;
                if (col != null)
                {
                    switch (col)
                    {
                        // The factor cases come first, so they take precedence over the generic
                        // string case for any column that matches both.
                        case MultiFactorColumn rmf:
                            rdf[kp.Key] = new RMultiFactor(rmf);
                            break;
                        case FactorColumn fc:
                            rdf[kp.Key] = new Factor(fc.Levels, fc.Indexes);
                            break;
                        case DataFrameColumn<string> cs:
                            // The backing array is passed directly when Elements is an array;
                            // otherwise a copy is made with ToArray.
                            rdf[kp.Key] = new StringVector(cs.Elements as string[] ?? cs.Elements.ToArray());
                            break;
                        case DataFrameColumn<double> cd:
                            rdf[kp.Key] = new NumericVector(cd.Elements as double[] ?? cd.Elements.ToArray());
                            break;
                        case DataFrameColumn<int> ci:
                            rdf[kp.Key] = new IntegerVector(ci.Elements as int[] ?? ci.Elements.ToArray());
                            break;
                        case DataFrameColumn<bool> cb:
                            rdf[kp.Key] = new LogicalVector(cb.Elements);
                            break;
                        default: continue;
                    }

                    // The R vector takes the column's own Name property, not the dictionary key.
                    rdf[kp.Key].Name = kp.Value.Name;
                }
            }

            return rdf;
        }

        /// <summary>
        /// The same list and array objects become shared by both frames. In-place changes, such as
        /// the Clear in SetFilters or ClearAll, then affect both frames.
        /// </summary>
        public void TransferRenderIndexesFrom(DataFrame other)
        {
            _displayedRowIndexes = other._displayedRowIndexes;
            _displayedRowIndexesRemap = other._displayedRowIndexesRemap;
        }

        /// <summary>
        /// Chooses a column kind for each R vector. Strings always become attribute columns.
        /// Numeric and integer vectors become attribute columns of formatted text when
        /// ReadAsAttributes is set, and value columns otherwise, with integers widened to double.
        /// Factors and multi-factors keep their structure, and unmatched vector types are ignored.
        /// </summary>
        private void addRDataFrameColumns(RDataFrame rdf, AppendToDataFrameParameters pars)
        {
            foreach (var col in rdf.Columns)
            {
                var vec = col;
                if (vec == null) continue;
                switch (vec)
                {
                    case StringVector sv:
                        _columns[col.Name] = new DataFrameAttributeColumn(col.Name, sv.Values);
                        break;
                    case NumericVector sv when pars.ReadAsAttributes:
                        _columns[col.Name] =
                            new DataFrameAttributeColumn(col.Name, sv.Values.Select(val => val.ToString(CultureOptions.DefaultFormatProvider)).ToArray());
                        break;
                    case NumericVector sv:
                        _columns[col.Name] = new DataFrameValueColumn(col.Name, sv.Values);
                        break;
                    case IntegerVector sv when pars.ReadAsAttributes:
                        _columns[col.Name] =
                            new DataFrameAttributeColumn(col.Name, sv.Values.Select(val => val.ToString(CultureOptions.DefaultFormatProvider)).ToArray());
                        break;
                    case IntegerVector sv:
                        _columns[col.Name] = new DataFrameValueColumn(col.Name, sv.Values.Select(v => (double) v).ToArray());
                        break;
                    case Factor f:
                        _columns[col.Name] = new FactorColumn(col.Name, f.Levels, f.Values);
                        break;
                    case RMultiFactor mf:
                        _columns[col.Name] = new MultiFactorColumn(mf);
                        break;
                }
            }
        }

        /// <summary>
        /// Outside attribute mode, every existing row name must appear among the new rows, or the
        /// mismatch exception lists the extra and missing names. New rows whose names do not exist
        /// here are dropped.
        /// </summary>
        private void appendExistingData(Dictionary<string, IEnumerable<string>> rows, string[] colHeaders, bool[] types, AppendToDataFrameParameters pars)
        {
            var repeatedRows = rows.Keys.Intersect(_rowNames);
            if (!pars.ReadAsAttributes && repeatedRows.Count() != _rowNames.Length)
            {
                var inDataOnly = rows.Keys.Except(_rowNames);
                var rowMissing = _rowNames.Except(rows.Keys);
                throwMismatchException(inDataOnly, rowMissing);
            }

            var nRows = RowCount;

            // The arrays are sized to the existing row count, so the new data is reordered to
            // follow the existing _rowNames.
            createLocalDataForColumns(nRows, colHeaders, types, out double[][] valuesData, out string[][] attributesData, out string[] valuesHeaders, out string[] attributesHeaders);

            // Rows absent from the data leave their slots at the array default. In attribute mode
            // every type is false, so only string arrays exist and unmatched slots stay null.
            for (int i = 0; i < nRows; i++)
                if (rows.ContainsKey(_rowNames[i]))
                {
                    var d = 0;
                    var c = 0;
                    // d and c count value and attribute arrays separately, so each field goes to
                    // the next array of its type. For example, types [true, false, true] with
                    // fields ["1", "a", "2"] fill values[0], attributes[0] and values[1].
                    foreach (var datum in rows[_rowNames[i]].Select((cell, j) => new {j, c = cell}))
                    {
                        // "Inf", "-Inf" and "NA" become infinities and NaN. Other fields are
                        // parsed with the current culture, the same culture testColsType used to
                        // accept them as numeric.
                        if (types[datum.j])
                            valuesData[d++][i] = datum.c.Equals("Inf") ? double.PositiveInfinity
                                : datum.c.Equals("-Inf") ? double.NegativeInfinity
                                : datum.c.Equals("NA") ? double.NaN
                                : double.Parse(datum.c, NumberStyles.Float, CultureInfo.CurrentCulture);
                        else
                            attributesData[c++][i] = datum.c;
                    }
                }

            appendNewColumns(valuesData, attributesData, valuesHeaders, attributesHeaders, pars);
        }

        /// <summary>
        /// Wraps the prepared arrays as columns inside an edit bracket. Each column is stored under
        /// its own Name, so it replaces any column with the same name.
        /// </summary>
        private void appendNewColumns(double[][] valuesData, string[][] attributesData, string[] valuesHeaders, string[] attributesHeaders, AppendToDataFrameParameters pars)
        {
            beginEdit();

            #region For values

            for (var i = 0; i < valuesData.Length; i++) // put the new value data in local cols
            {
                var newCol = new DataFrameValueColumn(valuesHeaders[i], valuesData[i]);
                _columns[newCol.Name] = newCol;
            }

            #endregion

            #region For attributes

            for (int i = 0; i < attributesData.Length; i++)
            {
                IDataFrameColumn<string> columnToStore;
                // CheckCanBuild fills these indexes, and BuildFromColumn reuses them.
                var idxs = new int[0];
                // A text column becomes a multi-factor column only when multi-fields are accepted
                // and every check in CheckCanBuild passes with MultiFieldSeparator.
                if (pars.AcceptMultiFields && RMultiFactor.CheckCanBuild(attributesData[i], MultiFieldSeparator, out idxs))
                    columnToStore = new MultiFactorColumn(RMultiFactor.BuildFromColumn(attributesData[i], MultiFieldSeparator, idxs)) {Name = attributesHeaders[i]};
                else if (MakeFactorForRepeatedValues)
                {
                    columnToStore = new FactorColumn(attributesHeaders[i], attributesData[i]);
                    // When the factor reports IsWorstCase, the plain string column is used
                    // instead.
                    if (((FactorColumn) columnToStore).IsWorstCase)
                        columnToStore = new DataFrameAttributeColumn(attributesHeaders[i], attributesData[i]);
                }
                else
                    columnToStore = new DataFrameAttributeColumn(attributesHeaders[i], attributesData[i]);
                _columns[columnToStore.Name] = columnToStore;
            }

            #endregion
            
            endEdit();
        }

        /// <summary>
        /// Used when the frame has no rows. Row names come from the dictionary keys in its
        /// enumeration order. Without a name column those keys are the line counters "0", "1" and
        /// so on.
        /// </summary>
        private void appendNewData(Dictionary<string, IEnumerable<string>> rows, string[] colHeaders, bool[] types, AppendToDataFrameParameters pars)
        {
            #region Initialization

            _rowNames = new string[rows.Count]; //  rows instanciated here
            createLocalDataForColumns(rows.Count, colHeaders, types, out double[][] valuesData, out string[][] attributesData, out string[] valuesHeaders, out string[] attributesHeaders);

            #endregion
            foreach (var row in rows.Select((kp, i) => new {kp.Key, kp.Value, i}))
            {
                _rowNames[row.i] = row.Key;
                var d = 0; // value-only index
                var c = 0; // attribute-only index

                // Fields are routed the same way as in appendExistingData. Here the target row is
                // the enumeration position, not a lookup by name.
                foreach (var datum in row.Value.Select((cell, i) => new {i, c = cell}))
                    if (types[datum.i])
                        // values to be placed in the value columns
                        if (datum.c.Equals("Inf")) valuesData[d++][row.i] = double.PositiveInfinity;
                        else if (datum.c.Equals("-Inf")) valuesData[d++][row.i] = double.NegativeInfinity;
                        else if (datum.c.Equals("NA")) valuesData[d++][row.i] = double.NaN;
                        else valuesData[d++][row.i] = double.Parse(datum.c, NumberStyles.Float, CultureInfo.CurrentCulture);
                    else
                        // attributes to be placed elsewhere
                        attributesData[c++][row.i] = datum.c;
            }

            appendNewColumns(valuesData, attributesData, valuesHeaders, attributesHeaders, pars);
        }

        /// <summary>
        /// Pending change arguments are discarded so that endEdit replays only the changes from
        /// this edit.
        /// </summary>
        private void beginEdit() { _editMode = true; _lastCollectionArgs = null; }

        /// <summary>
        /// Passes when the frame is empty or the count matches; otherwise it throws with both
        /// counts.
        /// </summary>
        private void checkNRowMatch(int nrow)
        {
            if (IsEmpty || nrow == RowCount) return;
            throw new RowNotInTableException(LanguageManaging.Eng($"Número de linhas não coincide!\nExpectativa: {RowCount} linhas\n",
                    $"Number of rows do not match!\nExpected: {RowCount} lines\n") +
                LanguageManaging.Eng($"Realidade: {nrow} linhas\n\nNeste caso, a expectativa deve coincidir com a realidade.", $"Found: {nrow} lines"));
        }

        /// <summary>
        /// Splits the headers into value and attribute groups in their original order, with arrays
        /// pre-sized to rowCount. For example, headers [a, b, c] with types [true, false, true]
        /// give value headers [a, c], attribute headers [b], two double arrays and one string
        /// array.
        /// </summary>
        private void createLocalDataForColumns(int rowCount, string[] colHeaders, bool[] types, out double[][] valuesData, out string[][] attributesData,
            out string[] valuesHeaders, out string[] attributesHeaders)
        {
            valuesData = colHeaders.Where((ch, i) => types[i]).Select(ch => new double[rowCount]).ToArray();
            attributesData = colHeaders.Where((ch, i) => !types[i]).Select(ch => new string[rowCount]).ToArray();
            valuesHeaders = colHeaders.Where((ch, i) => types[i]).ToArray();
            attributesHeaders = colHeaders.Where((ch, i) => !types[i]).ToArray();
        }

        /// <summary>
        /// Unpacks row names and display indexes, releases the byte buffers, then re-hooks the
        /// change handler and rebuilds the name caches.
        /// </summary>
        [OnDeserialized]
        private void deserialized(StreamingContext context)
        {
            if (_serialRowNames != null)
                _rowNames = _serialRowNames.DeserializeArray<string>();
            if (_serialDisplayedIndexes != null)
                _displayedRowIndexes = _serialDisplayedIndexes.DeserializeArray<int>().ToList();
            if (_serialDisplayedIndexesInverse != null)
                _displayedRowIndexesRemap = _serialDisplayedIndexesInverse.DeserializeArray<int>();
            _serialRowNames = null;
            _serialDisplayedIndexes = null;
            _serialDisplayedIndexesInverse = null;
            initializeEnd();
        }

        /// <summary>
        /// The data contract serializer does not run constructors or field initializers. This
        /// callback therefore sets the defaults, including _currentDisplayColumnIndex = -1, before
        /// the members are read; the stored column map then replaces the empty one.
        /// </summary>
        [OnDeserializing]
        private void deserializing(StreamingContext context) => initializeStart();

        /// <summary>
        /// Does nothing when no edit is open. Edit mode is cleared before the rebuild, so
        /// refreshColNames runs at once. Even with no recorded change it rebuilds, using None
        /// arguments.
        /// </summary>
        private void endEdit()
        {
            if (!_editMode) return;
            _editMode = false;
            if (_lastCollectionArgs != null)
            {
                refreshColNames(_columns, _lastCollectionArgs);
                _lastCollectionArgs = null;
            }
            else
                refreshColNames(_columns, new CollectionChangedArgs(CollectionChangedFlags.None));
        }

        /// <summary>
        /// Returns the label "ID" when row names serve as the display column.
        /// </summary>
        private string getCurrentDisplayColName() => _currentDisplayColumnIndex == -1 ? "ID" : _columns.Keys[_currentDisplayColumnIndex];

        private void initializeEnd()
        {
            // Removing the handler before adding it keeps a single subscription when this runs
            // more than once on the same collection.
            _columns.CollectionChanged -= refreshColNames;
            _columns.CollectionChanged += refreshColNames;
            refreshColNames(this, null);
        }

        /// <summary>
        /// Fresh, empty state shared by the constructor and deserialization. The column collection
        /// is created with Buffered set to true.
        /// </summary>
        private void initializeStart()
        {
            _currentDisplayColumnIndex = -1;
            _displayedRowIndexes = new List<int>();
            _displayedRowIndexesRemap = new int[0];
            _valueColNames = new string[0];
            _attributeColNames = new string[0];
            _columns = new DataFrameColumnCollection() {Buffered = true};
        }

        /// <summary>
        /// The array is sized to all rows and filled only at displayed rows. For example, displayed
        /// [3, 1] in 4 rows gives [0, 1, 0, 0].
        /// </summary>
        private void makeDisplayedRowsRemap()
        {
            _displayedRowIndexesRemap = new int[RowCount];
            for (int i = 0; i < _displayedRowIndexes.Count; i++)
                _displayedRowIndexesRemap[_displayedRowIndexes[i]] = i;
        }

        private bool notNaNOrInf(double v) => !v.IsNaNOrInf();

        /// <summary>
        /// Checks every parsed row and keys it by row name. Types start all numeric unless
        /// ReadAsAttributes is set, and the name column is always text. With names, the first row
        /// carrying a given name is kept and later repeats are recorded with their line index.
        /// Repeats throw only outside attribute mode; in attribute mode they are dropped silently.
        /// </summary>
        private void prepareData(IEnumerable<string[]> rows, int ncol, bool names, AppendToDataFrameParameters pars, out bool[] types, out Dictionary<string, IEnumerable<string>> uniqueRows)
        {
            // Count enumerates the lazy split query once, before the loop enumerates it again.
            var dataPoints = rows.Count();
            var c = 0;

            bool attributesOnly = pars.ReadAsAttributes;
            // In attribute mode the row count may differ from existing rows, because
            // appendExistingData then matches rows by name.
            if (!attributesOnly) checkNRowMatch(dataPoints);

            types = Enumerable.Repeat(!attributesOnly, ncol).ToArray();
            uniqueRows = new Dictionary<string, IEnumerable<string>>(dataPoints);
            #region Special case 1

            Dictionary<string, int> duplicates = null; // only on the first col as row names
            if (names)
            {
                types[0] = false;
                duplicates = new Dictionary<string, int>(); // hold duplicates
            }

            #endregion

            foreach (var t in rows)
            {
                #region Checking content

                // c is the zero-based data line index, with the header excluded. It is used in the
                // error messages and as the key when there are no names.
                testColLength(t, ncol, c);
                // Can only turn columns from numeric to text, so one non-numeric field makes the
                // whole column text.
                if (!attributesOnly)
                    testColsType(t, types); // each row have a value to test it's type as numeric or not (string)

                #endregion

                #region Row indexing

                if (names)
                    switch (uniqueRows.ContainsKey(t[0]))
                    {
                        case false:
                            uniqueRows[t[0]] = t.Skip(1);
                            break;
                        default:
                            duplicates[t[0]] = c;
                            break;
                    }
                else
                    uniqueRows[c.ToString()] = t;
                c++;

                #endregion
            }

            // Returns unless row names are used, a repeat was found and the frame is not in
            // attribute mode.
            if (!(names && duplicates.Count > 0 && !attributesOnly)) return;
            throwDuplicateException(duplicates);
        }

        /// <summary>
        /// During an edit it records the latest non-null arguments and defers. Otherwise it
        /// rebuilds both name caches from the columns; the arguments themselves are not consulted.
        /// </summary>
        private void refreshColNames(object sender, CollectionChangedArgs e)
        {
            if (_editMode)
            {
                if (e != null)
                    _lastCollectionArgs = e;
                return;
            }

            _attributeColNames = _columns.Where(kp => kp.Value.IsAttributeType).Select(kp => kp.Key).ToArray();
            _valueColNames = _columns.Where(kp => kp.Value.IsValueType).Select(kp => kp.Key).ToArray();
        }

        /// <summary>
        /// Identity order: every row is displayed in its original position, and the remap equals
        /// the list.
        /// </summary>
        private void resetDisplayedIndexes()
        {
            _displayedRowIndexes = Enumerable.Range(0, RowCount).ToList();
            _displayedRowIndexesRemap = Enumerable.Range(0, RowCount).ToArray();
        }

        /// <summary>
        /// Releases the byte buffers once the data is written, so they don't linger in memory.
        /// </summary>
        [OnSerialized]
        private void serialized(StreamingContext context)
        {
            _serialRowNames = null;
            _serialDisplayedIndexes = null;
            _serialDisplayedIndexesInverse = null;
        }

        /// <summary>
        /// Packs the row names and both display index forms into byte arrays just before the
        /// members are written.
        /// </summary>
        [OnSerializing]
        private void serializing(StreamingContext context)
        {
            _serialRowNames = _rowNames?.SerializeArray();
            _serialDisplayedIndexes = _displayedRowIndexes.ToArray().SerializeArray();
            _serialDisplayedIndexesInverse = _displayedRowIndexesRemap.SerializeArray();
        }

        /// <summary>
        /// lineIndex is the zero-based data line, so messages count from the first line after any
        /// header.
        /// </summary>
        private void testColLength(string[] row, int expectedLen, int lineIndex)
        {
            if (row.Length != expectedLen)
                throw new IndexOutOfRangeException(
                    LanguageManaging.Eng($"Linha {lineIndex} possui {row.Length} campos em vez de {expectedLen}",
                        $"Line {lineIndex} have {row.Length} fields/cells/columns instead of {expectedLen}"));
        }

        /// <summary>
        /// Checks each still-numeric field with the current thread culture. "NA" and any field
        /// ending in "Inf" keep the column numeric. For example, "3", "NA", "x" in turn leave the
        /// flag true, true, then false.
        /// </summary>
        private void testColsType(string[] row, bool[] types)
        {
            for (int i = 0; i < row.Length; i++)
            {
                if (!types[i]) continue;
                var pr = double.TryParse(row[i], NumberStyles.Float, Thread.CurrentThread.CurrentCulture, out double _);
                if (!pr && !row[i].EndsWith("Inf") && !row[i].Equals("NA"))
                    types[i] = pr;
            }
        }

        /// <summary>
        /// Lists at most five repeated names with their line indexes and adds "..." when there are
        /// more. A single repeat gets its own message.
        /// </summary>
        private void throwDuplicateException(Dictionary<string, int> duplicates)
        {
            var pass = string.Join(", ", duplicates.Take(5).Select(kp => "'" + kp.Key + "' " + LanguageManaging.Eng($"(linha {kp.Value})", $"(line {kp.Value})")));
            if (duplicates.Count > 5)
                pass += "...";
            throw new DuplicateNameException(LanguageManaging.Eng("Nomes de linhas (sondas) não podem ser duplicadas na adição de valores!\n",
                                                 "Row (probe) names cannot have duplicated values!\n") +
                                             (duplicates.Count > 1
                                                 ? LanguageManaging.Eng($"Foram encontrados {duplicates.Count} valores duplicados, incluindo:\n{pass}",
                                                     $"A total of {duplicates.Count} duplicates were found.")
                                                 : LanguageManaging.Eng($"Valor duplicado de '{duplicates.First().Key}' encontrado na linha {duplicates.First().Value}",
                                                     $"The duplicated value '{duplicates.First().Key}' was found in line {duplicates.First().Value}")));
        }

        /// <summary>
        /// Reports how many row names exist only in the data and how many exist only in the frame,
        /// showing up to five of each.
        /// </summary>
        private void throwMismatchException(IEnumerable<string> remainder, IEnumerable<string> missing)
        {
            var addMsg = LanguageManaging.Eng("Nomes de linhas (sondas) não são exatamente iguais!\n", "Row (probe) names are do not perfectly match!");
            if (remainder.Any())
                addMsg += LanguageManaging.Eng($"\nSondas sobrando: {remainder.Count()}.\nIncluindo", $"\nAdditional probes: {remainder.Count()}.\nIncluding") + ": '" +
                          string.Join("', '", remainder.Take(5)) + "'\n";
            if (missing.Any())
                addMsg += LanguageManaging.Eng($"\nSondas faltando: {missing.Count()}.\nIncluindo", $"\nMissing probes: {missing.Count()}.\nIncluding") + ": '" +
                          string.Join("', '", missing.Take(5)) + "'";
            throw new ArrayTypeMismatchException(addMsg);
        }

        #region Data Elements

        /// <summary>
        /// Text column. Its formatted value is the raw string, and the provider is ignored.
        /// </summary>
        [DataContract(Name = "DataFrameAttrCol", Namespace = "http://geap/serial/v03")]
        private class DataFrameAttributeColumn : DataFrameColumn<string>
        {
            public DataFrameAttributeColumn(string name, string[] elements) : base(name, elements)
            {
            }

            private DataFrameAttributeColumn() : this(null, null)
            {
            }

            public override bool IsAttributeType => true;
            public override bool IsValueType => false;

            public override string GetFormattedValue(int index, IFormatProvider provider) => this[index];
        }

        /// <summary>
        /// Typed column over an array. The elements travel as one byte array through
        /// SerializeArray, and the name is a separate data member.
        /// </summary>
        [DataContract(Name = "DataFrameCol", Namespace = "http://geap/serial/v03")]
        private abstract class DataFrameColumn<T> : IDataFrameColumn<T> where T : IComparable, IComparable<T>, IEquatable<T>
        {
            #region Fields

            [IgnoreDataMember] private T[] _elements;

            [DataMember(Name = "serialdata")] private byte[] _serialData;

            #endregion

            #region Dynamic interface

            /// <summary>
            /// Indicates if this data column have no numeric value.
            /// </summary>
            public abstract bool IsAttributeType { get; }

            /// <summary>
            /// Indicates if this data column is a valued type (numeric).
            /// </summary>
            public abstract bool IsValueType { get; }

            /// <summary>
            /// Gets a string with the data in this column row. Same as this[], but formatted.
            /// </summary>
            /// <param name="index">Row index to access value.</param>
            /// <param name="provider">Format provider.</param>
            /// <returns>The string representation in the row.</returns>
            public abstract string GetFormattedValue(int index, IFormatProvider provider);

            #endregion

            /// <summary>
            /// Keeps the array by reference, so later writes by the caller to that array show
            /// through the column.
            /// </summary>
            protected DataFrameColumn(string name, T[] elements)
            {
                Name = name;
                _elements = elements;
            }

            private DataFrameColumn() : this(null, null)
            {
            }

            public int Count => _elements.Length;

            public IReadOnlyList<T> Elements => _elements;
            [DataMember(Name = "colname")] public string Name { get; private set; }
            public T this[int index] => _elements[index];

            public object DefaultGetElement(int index) => this[index];

            /// <summary>
            /// The upper end is clamped to the array length. For example, length 10, index 8 and
            /// count 5 yield elements 8 and 9.
            /// </summary>
            public IEnumerable<T> GetData(int index, int count)
            {
                var upperSize = Math.Min(_elements.Length, index + count);
                for (int i = index; i < upperSize; i++)
                    yield return _elements[i];
            }

            public IEnumerator<T> GetEnumerator() => _elements.AsEnumerable().GetEnumerator();

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _elements.GetEnumerator();

            string IDataFrameColumn.GetFormattedValue(int index, IFormatProvider provider) => GetFormattedValue(index, provider);

            /// <summary>
            /// Original indexes in ascending element order. OrderBy is stable, so equal elements
            /// keep their original order.
            /// </summary>
            public IEnumerable<int> OrderElements() => _elements.Select((elem, ind) => (ind, elem)).OrderBy(kp => kp.elem).Select(kp => kp.ind);

            /// <summary>
            /// Sorts only the given indexes by their elements, for ordering a subset such as
            /// filtered rows.
            /// </summary>
            public IEnumerable<int> OrderElements(IEnumerable<int> baseIndexes) =>
                baseIndexes.Select(j => (j, _elements[j])).OrderBy(kp => kp.Item2).Select(kp => kp.j);

            /// <summary>
            /// Passes the raw element to the filter's DefaultTest.
            /// </summary>
            public bool TestElement(IDataFilter<T> filter, int index) => filter.DefaultTest(_elements[index]);

            #region Serialization

            /// <summary>
            /// Restores the element array from the byte form and releases the buffer.
            /// </summary>
            [OnDeserialized]
            private void deserialized(StreamingContext context)
            {
                if (_serialData != null)
                {
                    _elements = _serialData.DeserializeArray<T>();
                    _serialData = null;
                }
            }

            [OnSerialized]
            private void serialized(StreamingContext context) => _serialData = null;

            [OnSerializing]
            private void serializing(StreamingContext context) => _serialData = _elements.SerializeArray();

            #endregion
        }

        /// <summary>
        /// Numeric column of doubles, reported as a value type rather than an attribute.
        /// </summary>
        [DataContract(Name = "DataFrameValCol", Namespace = "http://geap/serial/v03")]
        private class DataFrameValueColumn : DataFrameColumn<double>
        {
            public override bool IsAttributeType => false;
            public override bool IsValueType => true;

            public DataFrameValueColumn(string name, double[] elements) : base(name, elements)
            {
            }

            private DataFrameValueColumn() : this(null, null)
            {
            }

            /// <summary>
            /// Formats with CultureOptions.NumericStringFormat under the caller's provider.
            /// </summary>
            public override string GetFormattedValue(int index, IFormatProvider provider) => this[index].ToString(CultureOptions.NumericStringFormat, provider);
        }
        
        #endregion
    }
}
