/*
 * Defines a grid column for a data frame view that keeps the raw source name and a reassignable
 * position index, and types its cells as float for value columns or string for attribute columns.
 */
using System;
using System.Windows.Forms;

namespace DataTables.DataFrames {
    internal class DataFrameViewColumn : DataGridViewColumn {

        public string RawName { get; }
        public int OriginalIndex { get; private set; }


        public DataFrameViewColumn(string rawName, string headerText, int originalIndex, bool valueType) {
            RawName = rawName;
            var type = valueType ? "Val" : "Attr";
            // A value column with raw name "Age" gets the name "colValAge", and an attribute
            // column gets "colAttrAge".
            this.Name = $"col{type}{rawName}";
            this.HeaderText = headerText;
            this.ValueType = valueType ? typeof(float) : typeof(string);
            this.OriginalIndex = originalIndex;
            CellTemplate = new DataGridViewTextBoxCell();
        }


        public void UpdateOriginalIndex(int newIndex) {
            this.OriginalIndex = newIndex;
        }
    }
}
