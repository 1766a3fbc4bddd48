/*
 * Event arguments for chart tooltips: a handler receives the hovered row indexes and may set
 * FormattedString and Handled to supply its own text.
 */
using System;
using System.Collections.Generic;

namespace GEAP.Classes.Base.Charts
{
    class ChartToolTipFormatHandledArgs : EventArgs
    {
        public bool Handled { get; set; }
        public IEnumerable<int> RowIndexes { get; }
        public string FormattedString { get; set; } = "";

        public ChartToolTipFormatHandledArgs(IEnumerable<int> rowIndexes)
        {
            RowIndexes = rowIndexes;
        }
    }
}
