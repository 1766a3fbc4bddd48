/*
 * Grid column describing one data frame column, remembering its raw name, whether it holds numbers
 * and its position in the source data.
 */
using System;
using System.Windows.Forms;

namespace GEAP.Classes.Base.DataFrames
{
    class DataFrameViewColumn : DataGridViewColumn
    {
        public string RawName { get; }
        public int OriginalIndex { get; private set; }
        public bool IsValueType { get; }

        public DataFrameViewColumn(string rawName, string headerText, int originalIndex, bool valueType)
            : base()
        {
            this.RawName = rawName;
            this.IsValueType = valueType;
            var prefix = valueType ? "colVal" : "colAttr";
            // The prefix keeps a value column and an attribute column with the same raw name from
            // sharing one grid column Name.
            this.Name = prefix + rawName;
            this.HeaderText = headerText;
            this.ValueType = valueType ? typeof(double) : typeof(string);
            this.OriginalIndex = originalIndex;
            this.CellTemplate = new DataGridViewTextBoxCell();
            if (valueType)
            {
                // "G5" keeps five significant digits, so 3.14159 displays as 3.1416.
                this.DefaultCellStyle.Format = "G5";
            }
        }

        public void UpdateOriginalIndex(int newIndex)
        {
            OriginalIndex = newIndex;
        }
    }
}
