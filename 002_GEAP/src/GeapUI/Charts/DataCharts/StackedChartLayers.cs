/*
 * Paints the series of a stacked chart inside a plot rectangle, either as bars or as stacked
 * areas. Both layers walk the chart's series in order for each x position and keep a running
 * total, so each series starts where the previous ones ended. They map values to pixels through
 * YOf against a shared maxValue and write a segment's value at its middle only when the segment is
 * at least one text line tall. Values of zero or below add nothing to the stack.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using GeapUI.Drawing;

namespace GeapUI.Charts.DataCharts
{
    /// <summary>
    /// Draws the series of a <see cref="StackedChart"/> in its plot area.
    /// </summary>
    public abstract class StackedChartLayer
    {
        /// <summary>
        /// maxValue is the top of the value scale; YOf divides by it, so it should be positive.
        /// </summary>
        internal abstract void Draw(IDrawingHandler handler, StackedChart chart, Rectangle plot, int maxValue);

        /// <summary>
        /// Maps a value to a y pixel: 0 lands on plot.Bottom and maxValue on plot.Top. Example: a
        /// plot from y 10 to 210 with maxValue 50 puts 25 at 210 - 100 = 110.
        /// </summary>
        internal static float YOf(Rectangle plot, int maxValue, int value) => plot.Bottom - (float)value / maxValue * plot.Height;

        /// <summary>
        /// Series without a text colour get white labels.
        /// </summary>
        internal static Color TextColorOf(StackedSeries series) => series.TextColor.IsEmpty ? Color.White : series.TextColor;
    }

    /// <summary>
    /// Draws the series as a bar at each position of the x axis, one segment per series.
    /// </summary>
    public class BarChartLayer : StackedChartLayer
    {
        internal override void Draw(IDrawingHandler handler, StackedChart chart, Rectangle plot, int maxValue)
        {
            int count = chart.XCount;
            // Each x position gets an equal slot and the bar takes its middle 60%. Example: 300
            // pixels for 5 positions give 60-pixel slots and 36-pixel bars that start 12 pixels
            // into their slots.
            float slotWidth = (float)plot.Width / count;
            float barWidth = slotWidth * 0.6f;
            int textHeight = chart.StackTextFont.Height;

            for (int i = 0; i < count; i++)
            {
                // Running total of this position's positive values, so each segment sits on the
                // ones below it.
                int stacked = 0;
                float left = plot.Left + i * slotWidth + (slotWidth - barWidth) / 2;
                foreach (StackedSeries series in chart.Series)
                {
                    int value = series.ValueAt(i);
                    // Zero and negative values draw nothing and do not raise the stack.
                    if (value <= 0)
                    {
                        continue;
                    }

                    // top has the smaller y, because larger values map higher on screen.
                    float top = YOf(plot, maxValue, stacked + value), bottom = YOf(plot, maxValue, stacked);
                    var bar = Rectangle.Round(RectangleF.FromLTRB(left, top, left + barWidth, bottom));
                    using (var brush = new SolidBrush(series.Color))
                    using (var pen = new Pen(Color.FromArgb(96, Color.Black)))
                    {
                        handler.FillRectangle(brush, pen, bar);
                    }
                    // The value is written only when the segment is at least as tall as the stack
                    // text font.
                    if (bottom - top >= textHeight)
                    {
                        chart.DrawStackText(handler, value.ToString(CultureInfo.CurrentCulture),
                                            new PointF(left + barWidth / 2, (top + bottom) / 2), TextColorOf(series));
                    }
                    stacked += value;
                }
            }
        }
    }

    /// <summary>
    /// Draws each series as an area stacked over the previous ones, joining the positions of the x axis.
    /// </summary>
    public class StackedAreaChartLayer : StackedChartLayer
    {
        internal override void Draw(IDrawingHandler handler, StackedChart chart, Rectangle plot, int maxValue)
        {
            int count = chart.XCount;
            float slotWidth = (float)plot.Width / count;
            // With several positions, the points sit at the slot centres. With a single position,
            // two points span the middle 60% of the plot, so the area still has width.
            List<float> xs = count == 1
                ? new List<float> { plot.Left + slotWidth * 0.2f, plot.Right - slotWidth * 0.2f }
                : Enumerable.Range(0, count).Select(i => plot.Left + (i + 0.5f) * slotWidth).ToList();
            // Maps a point index to the x position it reads values from; in the single-position
            // case, both points read position 0.
            int at(int point) => count == 1 ? 0 : point;

            // Running totals per x position, shared across series, so each area is laid on the
            // previous ones.
            var stacked = new int[count];
            int textHeight = chart.StackTextFont.Height;
            foreach (StackedSeries series in chart.Series)
            {
                // The lower edge follows the totals before this series; the upper edge adds the
                // series' values clamped at zero.
                PointF[] bottom = xs.Select((x, p) => new PointF(x, YOf(plot, maxValue, stacked[at(p)]))).ToArray();
                PointF[] top = xs.Select((x, p) => new PointF(x, YOf(plot, maxValue, stacked[at(p)] + System.Math.Max(series.ValueAt(at(p)), 0)))).ToArray();
                using (var brush = new SolidBrush(series.Color))
                using (var pen = new Pen(Color.FromArgb(96, Color.Black)))
                {
                    // The upper edge left to right, then the lower edge right to left, forms a
                    // closed outline.
                    handler.FillPolygon(brush, pen, top.Concat(bottom.Reverse()).ToArray());
                }

                for (int i = 0; i < count; i++)
                {
                    int value = System.Math.Max(series.ValueAt(i), 0);
                    float yBottom = YOf(plot, maxValue, stacked[i]), yTop = YOf(plot, maxValue, stacked[i] + value);
                    if (value > 0 && yBottom - yTop >= textHeight)
                    {
                        // In the single-position case, the label sits midway between the two
                        // points.
                        float x = count == 1 ? (xs[0] + xs[1]) / 2 : xs[i];
                        chart.DrawStackText(handler, value.ToString(CultureInfo.CurrentCulture), new PointF(x, (yTop + yBottom) / 2), TextColorOf(series));
                    }
                    // The totals grow only after this series' polygon and labels have used the old
                    // totals.
                    stacked[i] += value;
                }
            }
        }
    }
}
