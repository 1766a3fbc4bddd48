/*
 * Scatter chart that fills both the back and front images by plotting every row of the data source
 * as a scatter. The boolean tells the shared plot routine which layer it is drawing.
 */
using System;
using System.Drawing;
using System.Linq;
using DataTables.DataFrames;
using GEAP.Charts;
using static GEAP.Charts.PlotMethods;

namespace DataTables.Charts
{
    internal class ScatterPlot : ChartBase
    {
        public ScatterPlot()
        {
        }

        protected override void OnPlotBackBuffer(Graphics g, Rectangle totalArea, PointMap bufferMap, DataTables.DataFrames.DataFrame dataSource, int colX, int colY)
        {
            // Every row index from 0 to RowCount - 1 is plotted. The column arguments are not
            // passed on.
            g.PlotOnBuffer(PlotType.Scatter, true, dataSource, bufferMap, Enumerable.Range(0, dataSource.RowCount).ToArray(), totalArea, _innerMargin);
        }

        protected override void OnPlotFrontBuffer(Graphics g, Rectangle totalArea, PointMap bufferMap, DataTables.DataFrames.DataFrame dataSource, int colX, int colY)
        {
            g.PlotOnBuffer(PlotType.Scatter, false, dataSource, bufferMap, Enumerable.Range(0, dataSource.RowCount).ToArray(), totalArea, _innerMargin);
        }

        /// <summary>
        /// True when y/x exceeds 1: (2, 3) gives 1.5, so true. With float division, x = 0 and y = 1
        /// give positive infinity, so true, while x = 0 and y = 0 give NaN, so false.
        /// </summary>
        private bool overDownPredicate(float x, float y)
        {
            return (y / x) > 1;
        }
    }
}
