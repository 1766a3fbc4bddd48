using System;
using System.Collections.Generic;

namespace GeapSDK.Data
{
    /// <summary>
    /// A table of rows and named columns whose cells can be shown as text.
    /// </summary>
    public interface IFormattedTable
    {
        int ColumnCount { get; }

        int RowCount { get; }

        bool IsEmpty { get; }

        IReadOnlyList<string> ColumnNames { get; }

        IReadOnlyList<string> RowNames { get; }

        /// <summary>
        /// Indexes of the rows shown, in the order shown (after filtering and sorting).
        /// </summary>
        IReadOnlyList<int> DisplayedRowIndexes { get; }

        object GetCellValue(int row, int col);

        string GetFormattedValue(int row, int col, IFormatProvider provider);
    }
}
