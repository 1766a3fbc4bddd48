/*
 * Event data for a selection change in a data frame view, carrying the selected column names,
 * column indexes and row indexes.
 */
using System;
using System.Collections.Generic;

namespace GEAP.Classes.Base.DataFrames
{
    class DataFrameViewSelectedChangedArgs : EventArgs
    {
        IEnumerable<string> _columnNames;
        IEnumerable<int> _columnIndexes;
        IEnumerable<int> _rowIndexes;

        public DataFrameViewSelectedChangedArgs(IEnumerable<string> columnNames, IEnumerable<int> columnIndexes, IEnumerable<int> rowIndexes)
        {
            // The sequences are kept as passed, without copying, so a lazy sequence is evaluated
            // again each time a handler enumerates it, and any handler can replace them through
            // the setters.
            this._columnNames = columnNames;
            this._columnIndexes = columnIndexes;
            this._rowIndexes = rowIndexes;
        }

        public IEnumerable<string> ColumnNames
        {
            get
            {
                return this._columnNames;
            }

            set
            {
                _columnNames = value;
            }
        }


        public IEnumerable<int> ColumnIndexes
        {
            get
            {
                return this._columnIndexes;
            }

            set
            {
                _columnIndexes = value;
            }
        }

        public IEnumerable<int> RowIndexes
        {
            get
            {
                return this._rowIndexes;
            }

            set
            {
                _rowIndexes = value;
            }
        }

    }

}
