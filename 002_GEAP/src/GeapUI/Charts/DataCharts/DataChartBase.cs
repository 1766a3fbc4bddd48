/*
 * Holds extra legend entries for a chart, lays out and paints the legend, and leaves the remaining
 * space for a subclass to draw its data in. Subclasses supply their data's entries through
 * GetLegendItems and call DrawLegends with the full bounds, getting back the rectangle left for
 * the plot. Every setter invalidates the chart so that a change of visibility, font or orientation
 * is repainted.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeapUI.Drawing;

namespace GeapUI.Charts.DataCharts
{
    /// <summary>
    /// A chart of data values with a legend.
    /// </summary>
    public abstract class DataChartBase : ChartBase
    {
        /// <summary>
        /// Margin in pixels around the legend block and on both sides of each horizontal item.
        /// </summary>
        private const int LegendPadding = 6;
        /// <summary>
        /// Entries added by AddLegend; ClearData empties them along with the subclass's data.
        /// </summary>
        private readonly List<ChartLegendItem> _legends = new List<ChartLegendItem>();
        private bool _displayLegends = true;
        private Font _legendFont;
        private Orientation _legendItemsOrientation = Orientation.Vertical;

        [DefaultValue(true), Category("Legend")]
        public bool DisplayLegends
        {
            get => _displayLegends;
            set
            {
                _displayLegends = value;
                InvalidateChart();
            }
        }

        [Category("Legend")]
        public Font LegendFont
        {
            // With no font of its own, the legend follows the control's font.
            get => _legendFont ?? Font;
            set
            {
                _legendFont = value;
                InvalidateChart();
            }
        }

        /// <summary>
        /// Vertical: the legend is a column right of the chart; horizontal: rows below it.
        /// </summary>
        [DefaultValue(Orientation.Vertical), Category("Legend")]
        public Orientation LegendItemsOrientation
        {
            get => _legendItemsOrientation;
            set
            {
                _legendItemsOrientation = value;
                InvalidateChart();
            }
        }

        /// <summary>
        /// Adds a legend entry that stands for no data of the chart.
        /// </summary>
        public ChartLegendItem AddLegend(string text, Color color)
        {
            var legend = new ChartLegendItem(text, color);
            _legends.Add(legend);
            InvalidateChart();
            return legend;
        }

        /// <summary>
        /// Removes the data and the legends.
        /// </summary>
        public virtual void ClearData()
        {
            _legends.Clear();
            InvalidateChart();
        }

        /// <summary>
        /// The entries of the legend: those of the data, then those added by <see cref="AddLegend"/>.
        /// </summary>
        protected virtual IEnumerable<ChartLegendItem> GetLegendItems() => _legends;

        /// <summary>
        /// Draws the legend (if shown) along a side of <paramref name="bounds"/> and returns the area left for the chart.
        /// </summary>
        protected Rectangle DrawLegends(IDrawingHandler handler, Rectangle bounds)
        {
            // Materialized once because the items are used twice, once for widths and once for
            // drawing, and a subclass may build new items on each call.
            List<ChartLegendItem> items = GetLegendItems().ToList();
            // A hidden or empty legend takes no space.
            if (!DisplayLegends || items.Count == 0)
            {
                return bounds;
            }

            Font font = LegendFont;
            // Example: a 13-pixel font gives 17-pixel rows and 11-pixel boxes.
            int lineHeight = font.Height + 4;
            int boxSize = font.Height - 2;
            // Each width is the box, a 4-pixel gap and the text measured on one line, rounded up.
            List<int> widths = items.Select(item => boxSize + 4 + (int)System.Math.Ceiling(
                                                        handler.MeasureString(item.Text ?? "", font, new Size(bounds.Width, lineHeight)).Width))
                                    .ToList();

            if (LegendItemsOrientation == Orientation.Vertical)
            {
                // The column is as wide as the widest item plus padding on both sides. It sits
                // flush with the right edge, with rows going down from the top.
                int width = widths.Max() + 2 * LegendPadding;
                for (int i = 0; i < items.Count; i++)
                {
                    drawLegendItem(handler, items[i], new Point(bounds.Right - width + LegendPadding, bounds.Top + LegendPadding + i * lineHeight),
                                   widths[i], lineHeight, boxSize, font);
                }
                // The chart keeps the space left of the column, clamped at zero when the legend is
                // wider than the bounds.
                return new Rectangle(bounds.X, bounds.Y, System.Math.Max(bounds.Width - width, 0), bounds.Height);
            }

            // Horizontal: items are packed into rows greedily, in order.
            var rows = new List<List<int>> { new List<int>() };
            int rowWidth = 0;
            for (int i = 0; i < items.Count; i++)
            {
                // A row's first item is always placed, even when too wide, so no row is empty.
                // Example: bounds 300 wide leave 288; three 100-pixel items take 112-pixel slots,
                // so the third starts a new row because 224 + 100 > 288.
                if (rows.Last().Count > 0 && rowWidth + widths[i] > bounds.Width - 2 * LegendPadding)
                {
                    rows.Add(new List<int>());
                    rowWidth = 0;
                }
                rows.Last().Add(i);
                rowWidth += widths[i] + 2 * LegendPadding;
            }

            // The rows sit at the bottom of the bounds, with padding above and below the block.
            int height = rows.Count * lineHeight + 2 * LegendPadding;
            int y = bounds.Bottom - height + LegendPadding;
            foreach (List<int> row in rows)
            {
                // Each row is centred on its total slot width. Example: two 100-pixel items in 300
                // pixels sum to 224, so x = (300 - 224) / 2 + 6 = 44 past the left edge.
                int x = bounds.Left + (bounds.Width - row.Sum(i => widths[i] + 2 * LegendPadding)) / 2 + LegendPadding;
                foreach (int i in row)
                {
                    drawLegendItem(handler, items[i], new Point(x, y), widths[i], lineHeight, boxSize, font);
                    x += widths[i] + 2 * LegendPadding;
                }
                y += lineHeight;
            }
            // The chart keeps the space above the legend, clamped at zero.
            return new Rectangle(bounds.X, bounds.Y, bounds.Width, System.Math.Max(bounds.Height - height, 0));
        }

        /// <summary>
        /// Draws one entry: the box centred vertically in its row, then the text to its right, kept
        /// on one line.
        /// </summary>
        private void drawLegendItem(IDrawingHandler handler, ChartLegendItem item, Point location, int width, int lineHeight, int boxSize, Font font)
        {
            // With a 17-pixel row and an 11-pixel box, the box starts 3 pixels below the row's
            // top.
            var box = new Rectangle(location.X, location.Y + (lineHeight - boxSize) / 2, boxSize, boxSize);
            // An empty border colour falls back to a darker shade of the box colour, and an empty
            // text colour falls back to the control's ForeColor.
            using (var boxBrush = new SolidBrush(item.Color))
            using (var boxPen = new Pen(item.BorderColor.IsEmpty ? ControlPaint.Dark(item.Color) : item.BorderColor))
            using (var textBrush = new SolidBrush(item.TextColor.IsEmpty ? ForeColor : item.TextColor))
            using (var format = new StringFormat { LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
            {
                handler.FillRectangle(boxBrush, boxPen, box);
                // The text rectangle is the measured text width (the item width minus box and gap)
                // plus one pixel.
                handler.DrawString(item.Text ?? "", font, textBrush,
                                   new RectangleF(box.Right + 4, location.Y, width - boxSize - 4 + 1, lineHeight), format);
            }
        }
    }
}
