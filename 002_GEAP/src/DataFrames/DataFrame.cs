/*
 * Read-only pair of a column index and a flag saying whether that index refers to an attribute
 * column.
 */
namespace DataTables.DataFrames
{
    using System;

    [Serializable]
    internal struct ColOrder
    {
        public ColOrder(bool isAttribute, int index)
        {
            this.IsAttribute = isAttribute;
            this.Index = index;
        }

        public bool IsAttribute { get; }
        public int Index { get; }
    }
}
