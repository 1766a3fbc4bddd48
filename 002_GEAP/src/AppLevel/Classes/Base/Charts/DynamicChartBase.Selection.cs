using System.Drawing;
using System.Drawing.Drawing2D;

namespace GEAP.Classes.Base.Charts
{
    partial class DynamicChartBase
    {
        /// <summary>Pen of the rectangle drawn while the user drags to select points.</summary>
        private readonly Pen _selectionPen = new Pen(Color.DimGray) { DashStyle = DashStyle.Dash };
    }
}
