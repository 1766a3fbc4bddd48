/*
 * Passes a selection change to event handlers as three sequences: column names, column indexes and
 * row indexes. The constructor stores each sequence reference as given, without copying or
 * enumerating it, and handlers can replace any of them later through its setter.
 */
using System;
using System.Collections.Generic;

namespace DataTables.DataFrames {
    internal class DataFrameViewSelectedChangedArgs : EventArgs {

        IEnumerable<string> _columnNames;
        IEnumerable<int> _columnIndexes;
        IEnumerable<int> _rowIndexes;


        /// <summary>
        /// No argument is checked, so any of the three sequences may be null.
        /// </summary>
        public DataFrameViewSelectedChangedArgs(IEnumerable<string> columnNames, IEnumerable<int> columnIndexes, IEnumerable<int> rowIndexes) {
            _columnNames = columnNames;
            _columnIndexes = columnIndexes;
            _rowIndexes = rowIndexes;
        }


        public IEnumerable<string> ColumnNames {
            get {
                return _columnNames;
            }

            set {
                _columnNames = value;
            }
        }
        public IEnumerable<int> ColumnIndexes {
            get {
                return _columnIndexes;
            }

            set {
                _columnIndexes = value;
            }
        }
        public IEnumerable<int> RowIndexes {
            get {
                return _rowIndexes;
            }

            set {
                _rowIndexes = value;
            }
        }
    }
}
