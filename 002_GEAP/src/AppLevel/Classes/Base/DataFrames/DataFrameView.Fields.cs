using System.Drawing;

namespace GEAP.Classes.Base.DataFrames
{
    partial class DataFrameView
    {
        /// <summary>Format of the row numbers painted in the row headers.</summary>
        private readonly StringFormat _rowHeaderFormat = new StringFormat
        {
            Alignment = StringAlignment.Far,
            LineAlignment = StringAlignment.Center
        };
    }
}
