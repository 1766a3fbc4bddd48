using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Data;
using System.Linq;
using System.Threading;
using GEAP.Charts;

namespace DataTables.DataFrames {

    /// <summary>
    /// Represents a DataFrame structure (basically, a .csv file) with values and attributes for columns excluding rows names ID (and specific column name).
    /// </summary>
    [Serializable]
    public class DataFrame {
        /// <summary>
        /// Stores the attribute column names
        /// </summary>
        private List<string> _attributeColNames;

        /// <summary>
        /// Stores the attribute columns name to data relation
        /// </summary>
        private Dictionary<string, DataFrameColumn<string>> _attributeCols;

        /// <summary>
        /// Stores the attribute column ordered as they are added
        /// </summary>
        private List<DataFrameColumn<string>> _attributeColsByIndex;

        /// <summary>
        /// Stores all the columns headers, including values and attributes columns
        /// </summary>
        private List<string> _colNames;

        /// <summary>
        /// Stores the insertion order instead of the ordered set of columns (which may be unordered, depending on how ColsNames change). 
        /// It contains whether the column is a attribute column and its index in the respective array
        /// </summary> 
        private List<ColOrder> _colOrder;

        /// <summary>
        /// Whether the data was already sorted by the user. It is used to re-sort the data if the window is refreshed.
        /// </summary>
        [NonSerialized]
        private bool _isCustomSorted;

        /// <summary>
        /// Lists the rows that should be displayed, and the order that should be displayed
        /// </summary>
        private List<int> _renderIndexes;

        /// <summary>
        /// This DataFrame rows names.
        /// </summary>
        private string[] _rowNames;

        /// <summary>
        /// Stores the values column names
        /// </summary>
        private List<string> _valueColNames;

        /// <summary>
        /// Stores the values columns name to data relation
        /// </summary>
        private Dictionary<string, DataFrameColumn<float>> _valueCols;

        /// <summary>
        /// Stores the values column ordered as they are added
        /// </summary>
        private List<DataFrameColumn<float>> _valueColsByIndex;

        /// <summary>
        /// Whether the data frame is displaying the rown names or some other (value or non-value column)
        /// </summary>
        private bool _displayRowNames = true;

        /// <summary>
        /// Current display column
        /// </summary>
        private ColOrder _currentDisplayColumn = new ColOrder(false, -1);


        /// <summary>
        /// Creates a DataFrame object
        /// </summary>
        public DataFrame() {
            // A null row-name array marks the frame as empty, and IsEmpty and RowCount rely on
            // that.
            _rowNames = null;
            _renderIndexes = new List<int>();

            _colNames = new List<string>();
            _colOrder = new List<ColOrder>();

            _valueColNames = new List<string>();
            _attributeColNames = new List<string>();

            _valueColsByIndex = new List<DataFrameColumn<float>>();
            _attributeColsByIndex = new List<DataFrameColumn<string>>();

            _valueCols = new Dictionary<string, DataFrameColumn<float>>();
            _attributeCols = new Dictionary<string, DataFrameColumn<string>>();
        }

        public IReadOnlyList<string> AttributeColNames {
            get {
                return _attributeColNames;
            }
        }

        /// <summary>
        /// Gets all header/columns names
        /// </summary>
        public IReadOnlyCollection<string> ColNames {
            get {
                return _colNames;
            }
        }

        /// <summary>
        /// Gets the number of columns (excluding ids)
        /// </summary>
        public int ColumnCount {
            get {
                return _colNames.Count;
            }
        }

        /// <summary>
        /// Gets whether this DataFrame don't have any row
        /// </summary>
        public bool IsEmpty {
            get {
                return _rowNames == null;
            }
        }

        /// <summary>
        /// Gets the rows that should be displayed, and the order that should be displayed
        /// </summary>
        public IReadOnlyList<int> RenderIndexes {
            get {
                return _renderIndexes;
            }
        }

        /// <summary>
        /// Gets the number of effective rows (excluding header)
        /// </summary>
        public int RowCount {
            get {
                // An empty frame reports zero rows.
                return _rowNames?.Length ?? 0;
            }
        }

        /// <summary>
        /// Gets all row names
        /// </summary>
        public IReadOnlyList<string> RowNames {
            get {
                return _rowNames;
            }
        }

        /// <summary>
        /// Gets all columns that contains values names.
        /// </summary>
        public IReadOnlyList<string> ValueColNames {
            get {
                return _valueColNames;
            }
        }

        public string CurrentDisplayColumn {
            get {
                if(!_displayRowNames) {
                    // The index refers to the attribute or value name list, depending on
                    // IsAttribute.
                    return _currentDisplayColumn.IsAttribute ? _attributeColNames[_currentDisplayColumn.Index] : _valueColNames[_currentDisplayColumn.Index];
                }
                // "ID" stands for the row names. SetColumnAsDisplayNames and SortByColumn treat
                // this name specially.
                return "ID";
            }
        }

        /// <summary>
        /// Marks whether the current state is filtered (the current renders indexes only show a subset of the data)
        /// </summary>
        public bool IsFiltered {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether current sortment was performed by the user AND applied. This doesn't reflect whether a sort action was performed by the user.
        /// </summary>
        public bool IsCustomSorted {
            get {
                return _isCustomSorted;
            }
            private set {
                _isCustomSorted = value;
            }
        }

        /// <summary>
        /// Gets the object in the row with given index in the column with given name
        /// </summary>
        /// <param name="row">Target row index</param>
        /// <param name="col">Target column index</param>
        /// <returns>An object with target data (type should be checked to make the correct conversion)</returns>
        public object this[int row, int col] {
            // col is a position in _colOrder, which after updateColNames lists value columns
            // first, then attribute columns.
            get {
                // Must check whether is a attribute type
                return _colOrder[col].IsAttribute ? _attributeColsByIndex[_colOrder[col].Index][row] : (object)_valueColsByIndex[_colOrder[col].Index][row];
            }
        }

        /// <summary>
        /// Gets the object in the row with given index in the column with given name
        /// </summary>
        /// <param name="row">Target row index</param>
        /// <param name="col">Target column name</param>
        /// <returns>An object with target data (type should be checked to make the correct conversion)</returns>
        public object this[int row, string col] {
            get {
                // Value columns are checked first. A name in neither dictionary throws
                // KeyNotFoundException from the attribute lookup.
                return _valueCols.ContainsKey(col) ? (object)_valueCols[col][row] : _attributeCols[col][row];
            }
        }

        /// <summary>
        /// Adds data from some kind of text tabular data
        /// </summary>
        /// <param name="data">Data where each element is a line</param>
        /// <param name="separators">Data columns separators (tab, comma, semicolon, etc.)</param>
        /// <param name="allAsAttribute">Whether all columns are Attributes (instead of Ids, values or attributes)</param>
        /// <param name="colNames">Whether first note is the header</param>
        /// <param name="firstColAsRowNames">Whether first collumn has row names (i.e. IDs). If nor, row names are created.</param>
        public void AppendData(IEnumerable<string> data, string[] separators, bool allAsAttribute, bool colNames, bool firstColAsRowNames) {
            // At least five input lines are required, counting a header line if there is one.
            var splittedLines = data.Skip(4);
            if(!splittedLines.Any()) {
#pragma warning disable HAA0502, HAA0101 // Explicit new reference type allocation , Closure allocation to non-static lambda
                throw new InvalidDataException(LanguageManaging.Eng("Os dados precisam ter, no mínimo, cinco linhas!", "Data must have, at least, five lines!"));
#pragma warning restore HAA0502, HAA0101 // Explicit new reference type allocation , Closure allocation to non-static lambda
            }

            // The query is lazy. Every First, Skip, Count or foreach below re-splits the lines.
            // Cells are trimmed of spaces and of single and double quotes.
            IEnumerable<string[]> rows = data.Select(d => d.Split(separators, StringSplitOptions.None).Select(sp => sp.Trim(' ', '"', '\'')).ToArray());

            // The first line sets the expected width, and every data row must have exactly this
            // many cells.
            int n_col = rows.First().Length;

            string[] @unique;
            if(colNames) {
                @unique = rows.First();
                rows = rows.Skip(1);
            } else {

#pragma warning disable HAA0301, HAA0302, HAA0101, HAA0102, SG0003, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Possible allocation of reference type closure , Optimized loop look up array
                // Without a header, columns are named "1", "2", ... up to the width.
                @unique = Enumerable.Range(1, rows.First().Length).Select(c => c.ToString()).ToArray();
#pragma warning restore HAA0301, HAA0302, HAA0101, HAA0102, SG0003, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Possible allocation of reference type closure , Optimized loop look up array
            }

            // Value and attribute columns are keyed by name, so new headers are built against the
            // names already present.
            @unique = Helpers.CreateUniqueNameSet(@unique, ColNames);

            prepareData(rows, n_col, firstColAsRowNames, allAsAttribute, out bool[] TypeTest, out Dictionary<string, IEnumerable<string>> uniqueRows);

            // If the first column contains row names
            if(firstColAsRowNames) {
                // The row-name column is removed from the count, the headers and the type flags.
                // This keeps their positions aligned with the cells stored by prepareData, which
                // skip the first element.
                n_col--;
                @unique = @unique.Skip(1).ToArray();
                TypeTest = TypeTest.Skip(1).ToArray();
            }

            // The first append creates the row names. Later appends only add columns to the
            // existing rows.
            if(IsEmpty) {
                appendNewData(uniqueRows, @unique, TypeTest);
            } else {
                appendExistingData(uniqueRows, @unique, allAsAttribute, TypeTest);
            }

            // Render order resets to all rows in storage order, dropping any filter or sort.
            _renderIndexes = Enumerable.Range(0, RowCount).ToList();
        }

        /// <summary>
        /// Clears this DataFrame (creating an empty DataFrame).
        /// </summary>
        public void ClearAll() {
            _attributeColNames.Clear();
            _attributeCols.Clear();
            _attributeColsByIndex.Clear();

            _valueCols.Clear();
            _valueColNames.Clear();
            _valueColsByIndex.Clear();

            _colOrder.Clear();
            _colNames.Clear();

            _renderIndexes.Clear();
            _rowNames = null;
        }

        /// <summary>
        /// Gets the data as a string
        /// </summary>
        /// <param name="row">Desired row index</param>
        /// <param name="col">Desired column index</param>
        /// <returns>A string with the given data</returns>
        public string GetAttribute(int row, int col) {
            return _attributeColsByIndex[col][row];
        }

        /// <summary>
        /// Gets all attribute columns from the given index
        /// </summary>
        /// <param name="colIndex">Desired column index</param>
        /// <param name="rowIndex">Start row index</param>
        /// <param name="count">Count</param>
        /// <returns>An enumerable of data strings</returns>
        public IEnumerable<string> GetAttributeColumnData(int colIndex, int rowIndex, int count) {
            return _attributeColsByIndex[colIndex].GetData(rowIndex, count);
        }

        /// <summary>
        /// Gets index of a column name in terms of column order
        /// </summary>
        /// <param name="colName">Target column name</param>
        /// <returns>Index or -1 if not found</returns>
        public int GetColumnIndex(string colName) {
            return _colNames.IndexOf(colName);
        }

        /// <summary>
        /// Gets the maximum value of given column (where the column contains floats)
        /// </summary>
        /// <param name="colIndex">Target column index</param>
        /// <returns>The float maximum value</returns>
        public float GetColumnMaxValue(int colIndex) {
#pragma warning disable HAA0301, HAA0302, HAA0101, HAA0102, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Possible allocation of reference type closure , Optimized loop look up array
            // NaN and infinities are skipped. If no finite value is left, Max on the empty
            // sequence throws InvalidOperationException.
            return _valueColsByIndex[colIndex].Where(v => !PlotMethods.HasNaNOrInf(v)).Max();
#pragma warning restore HAA0301, HAA0302, HAA0101, HAA0102, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Possible allocation of reference type closure , Optimized loop look up array
        }

        /// <summary>
        /// Gets the minimum value of given column (where the column contains floats)
        /// </summary>
        /// <param name="colIndex">Target column index</param>
        /// <returns>The float minimum value</returns>
        public float GetColumnMinValue(int colIndex) {
#pragma warning disable HAA0301, HAA0302, HAA0101, HAA0102, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Possible allocation of reference type closure , Optimized loop look up array
            // NaN and infinities are skipped. If no finite value is left, Min on the empty
            // sequence throws InvalidOperationException.
            return _valueColsByIndex[colIndex].Where(v => !PlotMethods.HasNaNOrInf(v)).Min();
#pragma warning restore HAA0301, HAA0302, HAA0101, HAA0102, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Possible allocation of reference type closure , Optimized loop look up array
        }

        public string GetDisplayValue(int rowIndex) {
            // Returns null when the frame has no rows.
            if(_displayRowNames) {
                return _rowNames?[rowIndex];
            }

            if(_currentDisplayColumn.IsAttribute) {
                return _attributeColsByIndex[_currentDisplayColumn.Index][rowIndex];
            } else {
#pragma warning disable HAA0301, HAA0302, HAA0101, HAA0102, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Possible allocation of reference type closure , Optimized loop look up array
                // Float text follows the current culture.
                return _valueColsByIndex[_currentDisplayColumn.Index][rowIndex].ToString();
#pragma warning restore HAA0301, HAA0302, HAA0101, HAA0102, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Possible allocation of reference type closure , Optimized loop look up array
            }
        }

        /// <summary>
        /// Gets the object in the desired row
        /// </summary>
        /// <param name="index">Desired index</param>
        /// <returns>An object array</returns>
        public object[] GetRow(int index) {
            var rowData = new object[ColumnCount];
            // The cells follow the same layout as the combined column order: values first, then
            // attributes.
            fillRow(index, rowData);
            return rowData;
        }

        /// <summary>
        /// Gets row names from the given index
        /// </summary>
        /// <param name="rowIndex">Start index</param>
        /// <param name="count">Count</param>
        /// <returns>An enumerable of strings</returns>
        public IEnumerable<string> GetRowNames(int rowIndex, int count) {
            // This is an iterator, so the range is clamped only when enumeration starts, and a
            // count past the end stops at the last row.
            for(int upperSize = Math.Min(rowIndex + count, _rowNames.Length), i = rowIndex; i < upperSize; i++) {
                yield return _rowNames[i];
            }
        }

        /// <summary>
        /// Gets the data as a float
        /// </summary>
        /// <param name="row">Desired row index</param>
        /// <param name="col">Desired column index</param>
        /// <returns>A float with the given data</returns>
        public float GetValue(int row, int col) {
            return _valueColsByIndex[col][row];
        }

        /// <summary>
        /// Gets all value columns from the given index
        /// </summary>
        /// <param name="colIndex">Desired column index</param>
        /// <param name="rowIndex">Start row index</param>
        /// <param name="count">Count</param>
        /// <returns>An enumerable of data strings</returns>
        public IEnumerable<float> GetValueColumnData(int colIndex, int rowIndex, int count) {
            return _valueColsByIndex[colIndex].GetData(rowIndex, count);
        }

        public IEnumerable<float> GetValueColumnData(string valueColName) {
            return _valueCols[valueColName];
        }

        /// <summary>
        /// Prints the desired header and row values as R vectors, the values surring with comma, while the attributes are
        /// surround by single quotes (')
        /// </summary>
        /// <param name="index">Row index</param>
        /// <param name="values">Vector of all values (Id interred)</param>
        /// <param name="attributes">Vector of all atributes (Id interred too)</param>
        public void PrintRowAsRVectors(int index, out float[] values, out string[] attributes) {
            // Values are copied as they are, while each attribute is wrapped in single quotes.
            values = new float[_valueColsByIndex.Count];
            attributes = new string[_attributeColsByIndex.Count];

            for(int i = 0; i < values.Length; i++) {
                values[i] = _valueColsByIndex[i][index];
            }

            for(int i = 0; i < _attributeCols.Count; i++) {
                attributes[i] = "'" + _attributeColsByIndex[i][index] + "'";
            }
        }

        /// <summary>
        /// Removes a set of columns
        /// </summary>
        /// <param name="cols">Columns to be removed</param>
        public void RemoveColumns(IEnumerable<string> cols) {
            // The display column is checked first, because resetting it turns off the index shift
            // below. Names that match no column are ignored.
            foreach(string col in cols) {
                if(col.Equals(CurrentDisplayColumn)) {
                    ResetDisplayNames();
                }

                if(_attributeCols.ContainsKey(col)) {
                    // Removing a column that sits before the display column in the same list moves
                    // the display column down by one. The shift is computed with IndexOf before
                    // the removal.
                    if(!_displayRowNames && _currentDisplayColumn.IsAttribute && _attributeColNames.IndexOf(col) < _currentDisplayColumn.Index) {
                        _currentDisplayColumn = new ColOrder(true, _currentDisplayColumn.Index - 1);
                    }
                    _attributeColsByIndex.Remove(_attributeCols[col]);
                    _attributeCols.Remove(col);
                    _attributeColNames.Remove(col);
                } else if(_valueCols.ContainsKey(col)) {
                    if(!_displayRowNames && !_currentDisplayColumn.IsAttribute && _valueColNames.IndexOf(col) < _currentDisplayColumn.Index) {
                        _currentDisplayColumn = new ColOrder(false, _currentDisplayColumn.Index - 1);
                    }
                    _valueColsByIndex.Remove(_valueCols[col]);
                    _valueCols.Remove(col);
                    _valueColNames.Remove(col);
                }
            }
            // Rebuilds the combined column order once, after all removals.
            updateColNames();
        }

        

        public void ResetDisplayNames() {
            _currentDisplayColumn = new ColOrder(false, -1);
            _displayRowNames = true;
        }

        /// <summary>
        /// A real column named "ID" is matched before the special name. Selecting "ID" resets the
        /// display to the row names but still returns false, as do unknown names, which change
        /// nothing.
        /// </summary>
        public bool SetColumnAsDisplayNames(string colName) {
            if(_attributeCols.ContainsKey(colName)) {
                _currentDisplayColumn = new ColOrder(true, _attributeColNames.IndexOf(colName));
                _displayRowNames = false;
                return true;
            } else if(_valueCols.ContainsKey(colName)) {
                _currentDisplayColumn = new ColOrder(false, _valueColNames.IndexOf(colName));
                _displayRowNames = false;
                return true;
            }else if(colName.Equals("ID")) {
                ResetDisplayNames();
            }
            return false;
        }

        /// <summary>
        /// Sets a filter, mostly updating RenderIndexes based on filters.
        /// </summary>
        /// <param name="valFilters">Filters over value columns</param>
        /// <param name="attrFilters">Filters over attribute columns</param>
        public void SetFilters(IEnumerable<DataFilterValue> valFilters, IEnumerable<DataFilterAttribute> attrFilters) {
            // With no filters at all, every row is shown in storage order and the sort is lost.
            if(!valFilters.Any() && !attrFilters.Any()) {
                _renderIndexes = _rowNames.Select((r, i) => i).ToList();
                IsFiltered = false;
                return;
            }

            // Rows are tested against the grouped filters as an OR of ANDs. Filter ColumnIndex is
            // a position in the combined column order used by this[row, col], not an index into
            // the value or attribute lists.
            bool testFilterList(List<List<object>> filtersLists, int row) {
                foreach(var filterList in filtersLists) {
                    if(testFilters(filterList, row)) {
                        return true;
                    }
                }
                return false;
            }

            bool testFilters(List<object> filterLs, int row) {
                foreach(var filter in filterLs) {
                    if(filter is DataFilterValue f) {
                        if(!f.Test(this[row, f.ColumnIndex])) {
                            return false;
                        }
                    } else if(filter is DataFilterAttribute attribFilter) {
                        if(!attribFilter.Test(this[row, attribFilter.ColumnIndex])) {
                            return false;
                        }
                    }
                }
                return true;
            }

            // The list is cleared in place rather than replaced. Any frame that received it
            // through TransferRenderIndexesFrom sees the same change.
            _renderIndexes.Clear();
            int rowCount = RowCount;

            var groupedFilters = new List<List<object>>();
            var innerList = new List<object>();

            // Filters are merged and applied in Order. A filter with AndLogic joins the current
            // group, and any other filter starts a new group. A row is kept if every filter in at
            // least one group passes. Example: A(and), B(or), C(and) gives groups [A] and [B, C],
            // so the test is A || (B && C). The first filter's AndLogic has no effect, because it
            // always lands in the empty group. OrderBy is stable, so filters with equal Order keep
            // value filters before attribute filters.
            foreach(var filter in valFilters.Select(f => new { Object = (object)f, f.Order, f.AndLogic })
                .Concat(attrFilters.Select(f => new { Object = (object)f, f.Order, f.AndLogic })).OrderBy(f => f.Order)) {

                if(filter.AndLogic) {
                    innerList.Add(filter.Object);
                } else {
                    // If not 'AndLogic' (or) then add previous list (if exists) and create a new one
                    if(innerList.Any()) {
                        groupedFilters.Add(innerList);
                        innerList = new List<object>();
                    }
                    innerList.Add(filter.Object);
                }
            }

            // Add elements remaining on inner list (last, since its the most recent)
            if(innerList.Any()) {
                groupedFilters.Add(innerList);
            }

            for(int i = 0; i < rowCount; i++) {
                if(testFilterList(groupedFilters, i)) {
                    _renderIndexes.Add(i);
                }
            }
            // A filter that every row passes does not count as filtered.
            IsFiltered = _renderIndexes.Count != rowCount;
        }

        /// <summary>
        /// Sorts data by a given column name
        /// </summary>
        /// <param name="colName">Column name</param>
        /// <param name="descending">Sorts descending</param>
        public void SortByColumn(string colName, bool descending) {
            // Only the currently rendered rows are reordered, so an active filter is kept.
            IEnumerable<int> sorted = _renderIndexes;

            // "ID" sorts the render indexes in place back to storage order and ignores descending.
            // This path is checked before any column lookup.
            if(colName.Equals("ID")) {
                _renderIndexes.Sort();
                _isCustomSorted = false;
                return;
            }

            if(_valueCols.ContainsKey(colName)) {
                sorted = sortByValueColumn(colName);
            } else if(_attributeCols.ContainsKey(colName)) {
                sorted = sortByAttributeColumn(colName);
            }

            // Reversing after a stable ascending sort also reverses the order of equal keys.
            if(descending) {
                sorted = sorted.Reverse();
            }

            // The lazy query is materialised before the field is replaced.
            _renderIndexes = sorted.ToList();
            _isCustomSorted = true;
        }

        /// <summary>
        /// OrderBy is stable, and float comparison places NaN before every number. So "NA" cells
        /// sort first ascending and last descending.
        /// </summary>
        private IEnumerable<int> sortByValueColumn(string colName) {
            DataFrameColumn<float> col = _valueCols[colName];
#pragma warning disable HAA0301, HAA0302, HAA0101, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Optimized loop look up array
#pragma warning disable HAA0102 // Closure Allocation Source - Non-Static Delegate 
            return _renderIndexes.OrderBy(ri => col[ri]);
#pragma warning restore HAA0102 // Closure Allocation Source - Non-Static Delegate 
#pragma warning restore HAA0301, HAA0302, HAA0101, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Optimized loop look up array
        }

        private IEnumerable<int> sortByAttributeColumn(string colName) {
            var col = _attributeCols[colName];
#pragma warning disable HAA0301, HAA0302, HAA0101, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Optimized loop look up array
#pragma warning disable HAA0102 // Closure Allocation Source - Non-Static Delegate 
            return _renderIndexes.OrderBy(ri => col[ri]);
#pragma warning restore HAA0102 // Closure Allocation Source - Non-Static Delegate 
#pragma warning restore HAA0301, HAA0302, HAA0101, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Closure allocation to non-static lambda , Optimized loop look up array
        }

        /// <summary>
        /// The list instance itself is shared, not copied. In-place changes on either frame
        /// (SetFilters, an "ID" sort, ClearAll) show up in both, until one side assigns a new list
        /// (AppendData, another column sort).
        /// </summary>
        public void TransferRenderIndexesFrom(DataFrame other) {
            _renderIndexes = other._renderIndexes;
        }

        /// <summary>
        /// The attribute dictionary and lists are shared by reference, so adding or removing
        /// attribute columns through either frame changes both. Attribute cells are read by this
        /// frame's row indexes, so both frames need the same row layout.
        /// </summary>
        public void ShareAttributes(DataFrame other) {
            _attributeCols = other._attributeCols;
            _attributeColNames = other._attributeColNames;
            _attributeColsByIndex = other._attributeColsByIndex;

            updateColNames();
        }
        #region Private methods
        /// <summary>
        /// Appends new data to a existing ( > 1 values added) DataFrame. This method checks whether the remaining data fits the number of currently
        /// existing rows (or row names match, ignoring order)
        /// </summary>
        /// <param name="rows">New data to be appended</param>
        /// <param name="colHeaders">Column headers that indicates the type of data</param>
        /// <exception cref="System.IO.InvalidDataException">This exception in thrown if data is incorrect (i.e. type mismatch or number of rows/columms)</exception>
        private void appendExistingData(Dictionary<string, IEnumerable<string>> rows, string[] colHeaders, bool allAsAttribute, bool[] types) {
            // Rows are matched by name, so the new data may be in any order. Unless everything is
            // an attribute, every existing row name must be present. prepareData has already made
            // the counts equal, so no extra names can remain. With allAsAttribute, rows that are
            // not found keep null cells.
            var intersect = rows.Keys.Intersect(_rowNames);
            if(!allAsAttribute && intersect.Count() != _rowNames.Length) {
                throwMismatchException(rows.Keys.Except(_rowNames), _rowNames.Except(rows.Keys));
            }
            int nRows = RowCount;

            createLocalDataForColumns(nRows, colHeaders, types, out float[][] valuesData, out string[][] attributesData, out string[] valuesHeaders, out string[] attributesHeaders);

            for(int i = 0; i < nRows; i++) {
                if(rows.ContainsKey(_rowNames[i])) {
                    int vci = 0, aci = 0;

                    // The type flags no longer include the row-name column, and the cells exclude
                    // it too, so both are indexed from the same 0.
                    foreach(var v in rows[_rowNames[i]].Select((c, j) => new { Data = c, Index = j })) {
                        if(types[v.Index]) {
                            // Only the exact spellings "Inf", "-Inf" and "NA" are mapped here.
                            // Everything else goes through float.Parse with the current culture.
                            if(v.Data.Equals("Inf")) {
                                valuesData[vci++][i] = float.PositiveInfinity;
                            } else if(v.Data.Equals("-Inf")) {
                                valuesData[vci++][i] = float.NegativeInfinity;
                            } else if(v.Data.Equals("NA")) {
                                valuesData[vci++][i] = float.NaN;
                            } else {
                                valuesData[vci++][i] = float.Parse(v.Data, NumberStyles.Float, CultureInfo.CurrentCulture);
                            }
                        } else {
                            attributesData[aci++][i] = v.Data;
                        }
                    }
                }
            }
            appendNewColumns(valuesData, attributesData, valuesHeaders, attributesHeaders);
        }

        /// <summary>
        /// Counts are taken before adding so the new columns continue the existing indexes.
        /// updateColNames then replaces _colNames and _colOrder, so the final order is values
        /// first, then attributes, not the input order. An existing key with the same name is
        /// replaced in the dictionary.
        /// </summary>
        private void appendNewColumns(float[][] valuesData, string[][] attributesData, string[] valuesHeaders, string[] attributesHeaders) {
            int valCount = _valueColNames.Count, attrCount = _attributeColNames.Count;

            for(int i = 0; i < valuesData.Length; i++) {
                var newCol = new DataFrameColumn<float>(valuesHeaders[i], valuesData[i]);
                _valueCols[valuesHeaders[i]] = newCol;
                _valueColsByIndex.Add(newCol);
                _valueColNames.Add(newCol.Name);
                _colOrder.Add(new ColOrder(false, valCount + i));

                _colNames.Add(valuesHeaders[i]);
            }

            for(int i = 0; i < attributesData.Length; i++) {
                var newCol = new DataFrameColumn<string>(attributesHeaders[i], attributesData[i]);
                _attributeCols[attributesHeaders[i]] = newCol;
                _attributeColsByIndex.Add(newCol);
                _attributeColNames.Add(newCol.Name);
                _colOrder.Add(new ColOrder(true, attrCount + i));

                _colNames.Add(attributesHeaders[i]);
            }
            updateColNames();
        }

        /// <summary>
        /// Appends new data to a new DataFrame.
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="colHeaders"></param>
        private void appendNewData(Dictionary<string, IEnumerable<string>> rows, string[] colHeaders, bool[] types) {
            _rowNames = new string[rows.Count];

            float[][] valuesData;
            string[][] attributesData;
            string[] valuesHeaders, attributesHeaders;
            createLocalDataForColumns(rows.Count, colHeaders, types, out valuesData, out attributesData, out valuesHeaders, out attributesHeaders);

            // Row names take the dictionary's enumeration order, and that order becomes the
            // storage order of all columns.
            foreach(var line in rows.Select((kp, i) => new { Name = kp.Key, Cells = kp.Value, Index = i })) {
                _rowNames[line.Index] = line.Name;

                int v = 0, a = 0;
                foreach(var cell in line.Cells.Select((c, i) => new { Data = c, Index = i })) {
                    if(types[cell.Index]) {
#pragma warning disable HAA0502 // Explicit new reference type allocation - Possibles Issues as a parameter may be reference type
                        if(cell.Data.Equals("Inf")) {
                            valuesData[v++][line.Index] = float.PositiveInfinity;
                            continue;
                        } else if(cell.Data.Equals("-Inf")) {
                            valuesData[v++][line.Index] = float.NegativeInfinity;
                            continue;
                        } else if(cell.Data.Equals("NA")) {
                            valuesData[v++][line.Index] = float.NaN;
                            continue;
                        }
#pragma warning restore HAA0502 // Explicit new reference type allocation - Possibles Issues as a parameter may be reference type

                        valuesData[v++][line.Index] = float.Parse(cell.Data, NumberStyles.Float, CultureInfo.CurrentCulture);
                    } else {
                        attributesData[a++][line.Index] = cell.Data;
                    }
                }
            }
            appendNewColumns(valuesData, attributesData, valuesHeaders, attributesHeaders);
        }

        /// <summary>
        /// Splits the headers by type flag and allocates one array per column. Example: headers [a,
        /// b, c] with flags [true, false, true] give value headers [a, c] and attribute header [b].
        /// </summary>
        private void createLocalDataForColumns(int rowCount, string[] colHeaders, bool[] types, out float[][] valuesData, out string[][] attributesData, out string[] valuesHeaders, out string[] attributesHeaders) {

            valuesData = colHeaders.Where((ch, i) => types[i]).Select(ch => new float[rowCount]).ToArray();
            attributesData = colHeaders.Where((ch, i) => !types[i]).Select(ch => new string[rowCount]).ToArray();
            valuesHeaders = colHeaders.Where((ch, i) => types[i]).ToArray();
            attributesHeaders = colHeaders.Where((ch, i) => !types[i]).ToArray();
        }

        /// <summary>
        /// rowData must hold at least ColumnCount items. Values fill the front and attributes
        /// follow.
        /// </summary>
        private void fillRow(int rowInd, object[] rowData) {
            int nVal = _valueCols.Count;

            for(int i = 0; i < nVal; i++) {
                rowData[i] = _valueColsByIndex[i][rowInd];
            }

            for(int i = 0; i < _attributeCols.Count; i++) {
                rowData[i + nVal] = _attributeColsByIndex[i][rowInd];
            }
        }

        /// <summary>
        /// Validation runs in a fixed order. First the row count must match the existing frame
        /// (unless everything is an attribute). Then every row is checked for length and numeric
        /// types before any column is stored, so a bad input leaves the frame unchanged.
        /// </summary>
        private void prepareData(IEnumerable<string[]> rows, int ncol, bool names, bool allAsAttribute, out bool[] types, out Dictionary<string, IEnumerable<string>> uniqueRows) {
            int n_row = rows.Count();
            int index = 0;

            if(!IsEmpty && !allAsAttribute && n_row != RowCount) {

#pragma warning disable HAA0301, HAA0502, HAA0101, HAA0302 // Closure Allocation Source , Explicit new reference type allocation , Implicit capture of locals and parameters , Display class allocation to capture closure
                throw new RowNotInTableException(LanguageManaging.Eng($"Número de linhas não coincide!\nExpectativa: {RowCount} linhas\n",
                                      $"Number of rows do not match!\nExpected: {RowCount} lines\n") +
                                      LanguageManaging.Eng(
                                          $"Realidade: {n_row} linhas\n\nNeste caso, a expectativa deve coincidir com a realidade.",
                                          $"Found: {n_row} lines"));
#pragma warning restore HAA0301, HAA0502, HAA0101, HAA0302 // Closure Allocation Source , Explicit new reference type allocation , Implicit capture of locals and parameters , Display class allocation to capture closure
            }

#pragma warning disable HAA0301, HAA0603 // Closure Allocation Source , Optimized loop look up array
            types = Enumerable.Repeat(!allAsAttribute, ncol).ToArray();
#pragma warning restore HAA0301, HAA0603 // Closure Allocation Source , Optimized loop look up array

            uniqueRows = new Dictionary<string, IEnumerable<string>>(n_row);

            Dictionary<string, int> duplicates = null;
            if(names) {
                // The row-name column is always treated as text and is never a value column.
                types[0] = false;
                duplicates = new Dictionary<string, int>();
            }

            foreach(string[] row in rows) {
                testColLength(row, ncol, index);

                if(!allAsAttribute) {
                    testColsType(row, types);
                }

                if(names) {
                    // Only the first row with a given name is kept. Later rows with that name are
                    // recorded with their data-line index, and the last such index wins for each
                    // name. Duplicates throw only when values are parsed, so with allAsAttribute
                    // the later rows are dropped.
                    if(!uniqueRows.ContainsKey(row[0])) {
#pragma warning disable HAA0301, HAA0302, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Optimized loop look up array
                        uniqueRows[row[0]] = row.Skip(1);
#pragma warning restore HAA0301, HAA0302, HAA0603 // Closure Allocation Source , Display class allocation to capture closure , Optimized loop look up array
                    } else {
                        duplicates[row[0]] = index;
                    }
                } else {
                    // Without a row-name column, rows are keyed by their 0-based data-line index
                    // as a string.
                    uniqueRows[index.ToString()] = row;
                }
                index++;
            }

            if(names && duplicates.Count > 0 && !allAsAttribute) {
                throwDuplicateException(duplicates);
            }
        }

        private void testColLength(string[] row, int expectedLen, int lineIndex) {
            if(row.Length != expectedLen) {
                throw new IndexOutOfRangeException(LanguageManaging.Eng($"Linha {lineIndex} possui {row.Length} campos em vez de {expectedLen}",
                                                                        $"Line {lineIndex} have {row.Length} fields/cells/columns instead of {expectedLen}"));
            }
        }

        /// <summary>
        /// A column stays numeric only while every row's cell parses as a float or is "NA" or ends
        /// with "Inf". Once a flag is false it is never set back, so one text cell turns the whole
        /// column into an attribute. Example: cells "1.5", "2", "x" leave the column as an
        /// attribute. Parsing uses the current culture, so the decimal separator depends on the
        /// thread's culture.
        /// </summary>
        private void testColsType(string[] row, bool[] types) {
            for(int c = 0; c < row.Length; c++) {
                if(types[c]) {
                    bool state = float.TryParse(row[c], NumberStyles.Float, Thread.CurrentThread.CurrentCulture, out float f);
                    if(!state && !row[c].EndsWith("Inf") && !row[c].Equals("NA")) {
                        types[c] = state;
                    }
                }
            }
        }

        /// <summary>
        /// Lists at most five duplicates and appends "..." when there are more.
        /// </summary>
        private void throwDuplicateException(Dictionary<string, int> duplicates) {
#pragma warning disable HAA0302, HAA0503, HAA0301, HAA0502, HAA0101, SG0015 // Display class allocation to capture closure , Explicit new array type allocation , Closure Allocation Source , Explicit new reference type allocation , Implicit capture of locals and parameters , String concatenation operation * Needs check
            string top5duplicates = string.Join(", ", duplicates.Take(5).Select(kp => "'" + kp.Key + "' " + LanguageManaging.Eng($"(linha {kp.Value})", $"(line {kp.Value})")));
#pragma warning restore HAA0302, HAA0503, HAA0301, HAA0502, HAA0101, SG0015 // Display class allocation to capture closure , Explicit new array type allocation , Closure Allocation Source , Explicit new reference type allocation , Implicit capture of locals and parameters , String concatenation operation * Needs check
            if(duplicates.Count > 5) {
#pragma warning disable SG0015 // String concatenation operation
                top5duplicates += "...";
#pragma warning restore SG0015 // String concatenation operation
            }

#pragma warning disable SG0015 // String concatenation operation, HAA0502 // Explicit new reference type allocation -> duplicates.First()
            throw new DuplicateNameException(LanguageManaging.Eng("Nomes de linhas (sondas) não podem ser duplicadas na adição de valores!\n",
                                                                  "Row (probe) names cannot have duplicated values!\n")
                + (duplicates.Count > 1 ?
                                    LanguageManaging.Eng($"Foram encontrados {duplicates.Count} valores duplicados, incluindo:\n{top5duplicates}",
                                                         $"A total of {duplicates.Count} duplicates were found.")
                                    : LanguageManaging.Eng($"Valor duplicado de '{duplicates.First().Key}' encontrado na linha {duplicates.First().Value}",
                                                           $"The duplicated value '{duplicates.First().Key}' was found in line {duplicates.First().Value}")));
#pragma warning restore SG0015 // String concatenation operation, HAA0502 // Explicit new reference type allocation -> duplicates.First()
        }

        /// <summary>
        /// Each list shows at most five names, along with the full count.
        /// </summary>
        private void throwMismatchException(IEnumerable<string> remainder, IEnumerable<string> missing) {
            string msg = LanguageManaging.Eng("Nomes de linhas (sondas) não são exatamente iguais!\n",
                                              "Row (probe) names are do not perfectly match!");
            if(remainder.Any()) {
                msg += LanguageManaging.Eng($"\nSondas sobrando: {remainder.Count()}.\nIncluindo",
                                            $"\nAdditional probes: {remainder.Count()}.\nIncluding") + ": '" + string.Join("', '", remainder.Take(5)) + "'\n";
            }

            if(missing.Any()) {
#pragma warning disable SG0015 // String concatenation operation
                msg = msg + LanguageManaging.Eng($"\nSondas faltando: {missing.Count()}.\nIncluindo",
                                                 $"\nMissing probes: {missing.Count()}.\nIncluding") + ": '" + string.Join("', '", missing.Take(5)) + "'";
#pragma warning restore SG0015 // String concatenation operation
            }

            throw new ArrayTypeMismatchException(msg);
        }

        /// <summary>
        /// Rebuilds the combined order as all value columns followed by all attribute columns.
        /// Example: values [x, y] and attributes [g] give names [x, y, g] and order [(value, 0),
        /// (value, 1), (attribute, 0)]. IndexOf relies on names being unique within each list.
        /// </summary>
        private void updateColNames() {
            var colNames = new List<string>();
            var colOrder = new List<ColOrder>();

#pragma warning disable HAA0101, HAA0603 // Closure allocation to non-static lambda, Optimized loop look up array
            foreach(var col in _valueColNames.Select(vn => new { Name = vn, Order = (false, _valueColNames.IndexOf(vn)) })
                .Concat(_attributeColNames.Select(an => new { Name = an, Order = (true, _attributeColNames.IndexOf(an)) }))) {
#pragma warning restore HAA0101, HAA0603 // Closure allocation to non-static lambda, Optimized loop look up array
                colNames.Add(col.Name);
                colOrder.Add(new ColOrder(col.Order.Item1, col.Order.Item2));
            }

            _colNames = colNames;
            _colOrder = colOrder;
        }
        #endregion

        /// <summary>
        /// A inner class that represents a DataFrame column
        /// </summary>
        /// <typeparam name="T">T can be string or float (but may change in future)</typeparam>
        [Serializable]
        private class DataFrameColumn<T> : IEnumerable<T> where T : IComparable {
            /// <summary>
            /// Column elements
            /// </summary>
            private T[] _elements;

            /// <summary>
            /// Column name
            /// </summary>
            private string _name;

            /// <summary>
            /// Creates a new DataFrameColumn
            /// </summary>
            /// <param name="name">Column name</param>
            /// <param name="elements">Column elements</param>
            public DataFrameColumn(string name, T[] elements) {
                // The array is kept as given, not copied.
                _name = name;
                _elements = elements;
            }

            /// <summary>
            /// Gets an elements list
            /// </summary>
            public IReadOnlyList<T> ElementList {
                get {
                    return _elements;
                }
            }

            /// <summary>
            /// Gets all column elements
            /// </summary>
            public IEnumerable<T> Elements {
                get {
                    return _elements;
                }
            }

            /// <summary>
            /// Gets the column name
            /// </summary>
            public string Name {
                get {
                    return _name;
                }
            }

            /// <summary>
            /// Gets the element at the given index
            /// </summary>
            /// <param name="index">Target index</param>
            /// <returns>An object of target type T</returns>
            public T this[int index] {
                get {
                    return _elements[index];
                }
            }

            /// <summary>
            /// Gets data starting from index until count length
            /// </summary>
            /// <param name="index">Start index</param>
            /// <param name="count">Count</param>
            /// <returns>An enumerable of target type T</returns>
            public IEnumerable<T> GetData(int index, int count) {
                // The end is clamped to the array length, so a count running past the end returns
                // fewer items.
                for(int upperSize = Math.Min(_elements.Length, index + count), i = index; i < upperSize; i++) {
                    yield return _elements[i];
                }
            }

            /// <summary>
            /// Gets the enumerator (IEnumerator[T] implementation)
            /// </summary>
            /// <returns>An IEnumerator[T] to iterate over elements</returns>
            public IEnumerator<T> GetEnumerator() {
                return _elements.AsEnumerable().GetEnumerator();
            }

            /// <summary>
            /// Gets the enumerator (IEnumerator implementation)
            /// </summary>
            /// <returns>An IEnumerator[T] to iterate over elements</returns>
            IEnumerator IEnumerable.GetEnumerator() {
                return _elements.GetEnumerator();
            }

            /// <summary>
            /// Gets a order array based on elements value (sorted)
            /// </summary>
            /// <returns>An IEnumerable of int indexes for re-ordering</returns>
            public IEnumerable<int> GetOrderIndex() {
#pragma warning disable HAA0302, HAA0101, HAA0603 // Lambda needs closure -> System.ValueTuple
                // OrderBy is stable, so equal elements keep their original relative order.
                return _elements.Select((elem, ind) => new { Index = ind, Element = elem }).OrderBy(kp => kp.Element).Select(kp => kp.Index);
#pragma warning restore HAA0302, HAA0101, HAA0603 // Lambda needs closure -> System.ValueTuple
            }
        }
    }
}
