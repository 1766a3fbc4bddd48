using System.Drawing;

namespace GeapUI.Charts.DataCharts
{
    /// <summary>
    /// An entry of a chart's legend: a coloured box and a text.
    /// </summary>
    public class ChartLegendItem
    {
        internal ChartLegendItem(string text, Color color)
        {
            Text = text;
            Color = color;
        }

        internal string Text { get; }

        internal Color Color { get; }

        /// <summary>
        /// The colour of the text; empty for the chart's fore colour.
        /// </summary>
        public Color TextColor { get; set; }

        /// <summary>
        /// The colour of the box's border; empty for a darker <see cref="Color"/>.
        /// </summary>
        public Color BorderColor { get; set; }
    }
}
