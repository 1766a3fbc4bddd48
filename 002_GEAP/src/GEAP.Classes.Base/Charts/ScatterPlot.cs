/*
 * Two chart types that differ from their base only in the PlotType they report; VolcanoPlot
 * derives from ScatterPlot and overrides that value again.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;

namespace GEAP.Classes.Base.Charts
{
    internal class ScatterPlot : DynamicChartBase
    {
        public ScatterPlot()
        {
        }

        protected override PlotType PlotType => PlotType.Scatter;

        /// <summary>
        /// True when y/x exceeds 1, so for positive x the point lies above the line y = x.
        /// </summary>
        private bool overDownPredicate(float x, float y) => y / x > 1.0f;
    }

    internal class VolcanoPlot : ScatterPlot
    {
        public VolcanoPlot()
        {
        }

        protected override PlotType PlotType => PlotType.Volcano;

        private bool overDownPredicate(float x, float y) => x > 0f;

    }
}
