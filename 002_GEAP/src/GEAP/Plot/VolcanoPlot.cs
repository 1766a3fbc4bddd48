/*
 * Volcano chart built on the scatter chart. It replaces both layer overrides so every row is
 * plotted with the volcano plot type instead, keeping the base control's buffers, tooltip and
 * selection handling.
 */
using System.Drawing;
using System.Linq;
using GEAP.Charts;
using static GEAP.Charts.PlotMethods;

namespace DataTables.Charts
{
    internal class VolcanoPlot : ScatterPlot
    {
        public VolcanoPlot()
        {
        }

        protected override void OnPlotBackBuffer(Graphics g, Rectangle totalArea, PointMap bufferMap, DataTables.DataFrames.DataFrame dataSource, int colX, int colY)
        {
            g.PlotOnBuffer(PlotType.Volcano, true, dataSource, bufferMap, Enumerable.Range(0, dataSource.RowCount).ToArray(), totalArea, _innerMargin);
        }

        protected override void OnPlotFrontBuffer(Graphics g, Rectangle totalArea, PointMap bufferMap, DataTables.DataFrames.DataFrame dataSource, int colX, int colY)
        {
            g.PlotOnBuffer(PlotType.Volcano, false, dataSource, bufferMap, Enumerable.Range(0, dataSource.RowCount).ToArray(), totalArea, _innerMargin);
        }

        /// <summary>
        /// Private, so it is separate from the scatter class's method of the same name. It is true
        /// for any positive x, such as 0.5, and false for 0 or below.
        /// </summary>
        private bool overDownPredicate(float x, float y)
        {
            return x > 0;
        }
    }
}
