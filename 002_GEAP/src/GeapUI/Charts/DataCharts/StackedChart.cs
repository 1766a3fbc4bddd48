using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using GeapUI.Drawing;

namespace GeapUI.Charts.DataCharts
{
    /// <summary>
    /// A chart of series stacked over each other at each label of the x axis, drawn by a layer (bars or areas).
    /// </summary>
    public class StackedChart : DataChartBase
    {
        private const int Margin = 8;
        private const int TickLength = 4;
        private readonly List<StackedSeries> _series = new List<StackedSeries>();
        private readonly List<string> _xLabels = new List<string>();
        private StackedChartLayer _layer = new BarChartLayer();
        private StringTrimming _xAxisLabelTrimming = StringTrimming.EllipsisCharacter;
        private LabelOrientation _xAxisLabelsOrientation = LabelOrientation.Auto;
        private bool _autoSizeAxes = true;
        private bool _xAxisWordBreak = true;
        private Color _axisLinesColor = Color.Black;
        private Color _textShadowsColor = Color.Black;
        private Font _stackAxisLabelsFont;
        private Font _stackTextFont;

        /// <summary>
        /// The type of the layer that draws the series: <see cref="BarChartLayer"/> or <see cref="StackedAreaChartLayer"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type StackedLayerType
        {
            get => _layer.GetType();
            set
            {
                if (!typeof(StackedChartLayer).IsAssignableFrom(value))
                {
                    throw new ArgumentException($"{value} is not a {nameof(StackedChartLayer)}.", nameof(value));
                }
                // The type needs a public parameterless constructor. Each set makes a new layer,
                // so nothing from the previous layer is kept.
                _layer = (StackedChartLayer)Activator.CreateInstance(value);
                InvalidateChart();
            }
        }

        [DefaultValue(StringTrimming.EllipsisCharacter), Category("Axes")]
        public StringTrimming XAxisLabelTrimming
        {
            get => _xAxisLabelTrimming;
            set
            {
                _xAxisLabelTrimming = value;
                InvalidateChart();
            }
        }

        [DefaultValue(LabelOrientation.Auto), Category("Axes")]
        public LabelOrientation XAxisLabelsOrientation
        {
            get => _xAxisLabelsOrientation;
            set
            {
                _xAxisLabelsOrientation = value;
                InvalidateChart();
            }
        }

        /// <summary>
        /// When true, the x axis labels get all the room they need; otherwise at most a quarter of the chart's height.
        /// </summary>
        [DefaultValue(true), Category("Axes")]
        public bool AutoSizeAxes
        {
            get => _autoSizeAxes;
            set
            {
                _autoSizeAxes = value;
                InvalidateChart();
            }
        }

        /// <summary>
        /// Whether horizontal x axis labels break into lines at words.
        /// </summary>
        [DefaultValue(true), Category("Axes")]
        public bool XAxisWordBreak
        {
            get => _xAxisWordBreak;
            set
            {
                _xAxisWordBreak = value;
                InvalidateChart();
            }
        }

        [Category("Axes")]
        public Color AxisLinesColor
        {
            get => _axisLinesColor;
            set
            {
                _axisLinesColor = value;
                InvalidateChart();
            }
        }

        /// <summary>
        /// The font of the labels of both axes.
        /// </summary>
        [Category("Axes")]
        public Font StackAxisLabelsFont
        {
            // When no font is set, the control's Font is used.
            get => _stackAxisLabelsFont ?? Font;
            set
            {
                _stackAxisLabelsFont = value;
                InvalidateChart();
            }
        }

        /// <summary>
        /// The font of the values written on the stacks.
        /// </summary>
        [Category("Stacks")]
        public Font StackTextFont
        {
            get => _stackTextFont ?? Font;
            set
            {
                _stackTextFont = value;
                InvalidateChart();
            }
        }

        /// <summary>
        /// The colour of the shadow under the values written on the stacks.
        /// </summary>
        [Category("Stacks")]
        public Color TextShadowsColor
        {
            get => _textShadowsColor;
            set
            {
                _textShadowsColor = value;
                InvalidateChart();
            }
        }

        internal IReadOnlyList<StackedSeries> Series => _series;

        /// <summary>
        /// The number of positions on the x axis.
        /// </summary>
        internal int XCount => Math.Max(_xLabels.Count, _series.Select(s => s.Values.Count).DefaultIfEmpty(0).Max());

        /// <summary>
        /// Adds a series stacked over the previous ones, with a value for each position of the x axis, and its legend entry.
        /// </summary>
        public StackedSeries AddSeries(string name, Color color, int[] values)
        {
            var series = new StackedSeries(name, color, values);
            _series.Add(series);
            InvalidateChart();
            return series;
        }

        /// <summary>
        /// Adds labels for the next positions of the x axis.
        /// </summary>
        public void AddXLabels(string[] labels)
        {
            _xLabels.AddRange(labels);
            InvalidateChart();
        }

        public override void ClearData()
        {
            _series.Clear();
            _xLabels.Clear();
            base.ClearData();
        }

        protected override IEnumerable<ChartLegendItem> GetLegendItems()
        {
            return _series.Select(s => new ChartLegendItem(s.Name, s.Color)).Concat(base.GetLegendItems());
        }

        public override void Draw(IDrawingHandler handler)
        {
            // The legends are drawn first, and the chart gets only the space they leave, less the
            // margin.
            Rectangle area = DrawLegends(handler, handler.Bounds);
            area.Inflate(-Margin, -Margin);
            int count = XCount;
            if (count == 0 || !area.IsDrawable())
            {
                return;
            }

            Font axisFont = StackAxisLabelsFont;
            // Only positive values count toward a stack, so the scale is fitted to the tallest
            // stack of positives. For example, values 3, -2 and 5 at one position give 8.
            int total = Enumerable.Range(0, count).Max(i => _series.Sum(s => Math.Max(s.ValueAt(i), 0)));
            // With a total of 37 the step is 10 and maxValue is 40. With a total of 0 the step is
            // 1 and maxValue is 1, so maxValue is never 0 when it later divides y positions.
            int step = niceStep(total);
            int maxValue = Math.Max(step, (int)Math.Ceiling((double)total / step) * step);

            // The y labels count up from 0 to maxValue, so maxValue is taken as the widest label
            // and sets the room left of the plot.
            int yLabelsWidth = (int)Math.Ceiling(handler.MeasureString(maxValue.ToString(CultureInfo.CurrentCulture), axisFont, area.Size).Width);
            int plotLeft = area.Left + yLabelsWidth + TickLength + 2;
            float slotWidth = (float)(area.Right - plotLeft) / count;
            bool vertical = isVertical(handler, axisFont, slotWidth);
            int labelsHeight = xLabelsHeight(handler, axisFont, slotWidth, vertical, area.Height);

            // The top is lowered by half a line so the top y label, which is centred on its tick,
            // is not cut off.
            var plot = Rectangle.FromLTRB(plotLeft, area.Top + axisFont.Height / 2, area.Right, area.Bottom - labelsHeight - TickLength - 2);
            if (!plot.IsDrawable())
            {
                return;
            }

            drawYAxis(handler, plot, axisFont, step, maxValue);
            // The x axis is drawn after the layer, so its line lies over the bottom edge of the
            // stacks.
            _layer.Draw(handler, this, plot, maxValue);
            drawXAxis(handler, plot, axisFont, slotWidth, labelsHeight, vertical);
        }

        /// <summary>
        /// Writes <paramref name="value"/> centred at <paramref name="center"/> with the stack text font, over its shadow.
        /// </summary>
        internal void DrawStackText(IDrawingHandler handler, string text, PointF center, Color color)
        {
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (var shadow = new SolidBrush(TextShadowsColor))
            using (var brush = new SolidBrush(color))
            {
                // The shadow is drawn first, one pixel down and right, so the text covers all of
                // it except that offset.
                handler.DrawString(text, StackTextFont, shadow, new PointF(center.X + 1, center.Y + 1), format);
                handler.DrawString(text, StackTextFont, brush, center, format);
            }
        }

        private static int niceStep(int total)
        {
            if (total <= 0)
            {
                return 1;
            }

            // The aim is about five ticks, with the step rounded up to 1, 2, 5 or 10 times a power
            // of ten. For example, 37 gives a rough step of 7.4, which rounds to 10.
            double rough = total / 5.0;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double normalized = rough / magnitude;
            double nice = normalized <= 1 ? 1 : normalized <= 2 ? 2 : normalized <= 5 ? 5 : 10;
            // Small totals can round below 1; a total of 1 gives 0.2, which truncates to 0, so the
            // step is held at 1.
            return Math.Max(1, (int)(nice * magnitude));
        }

        private bool isVertical(IDrawingHandler handler, Font font, float slotWidth)
        {
            switch (XAxisLabelsOrientation)
            {
                case LabelOrientation.Horizontal:
                    return false;
                case LabelOrientation.Vertical:
                    return true;
                default:
                    // Labels turn vertical when any word, or the whole label without word
                    // breaking, is wider on one line than its slot.
                    return _xLabels.Any(label => (XAxisWordBreak ? label.Split(' ') : new[] { label })
                                                      .Any(word => handler.MeasureString(word, font, new Size(int.MaxValue / 2, font.Height)).Width > slotWidth));
            }
        }

        private int xLabelsHeight(IDrawingHandler handler, Font font, float slotWidth, bool vertical, int areaHeight)
        {
            // A vertical label needs its text length as height; a horizontal one needs its height
            // when wrapped at the slot width.
            int needed = _xLabels.Count == 0 ? 0 : (int)Math.Ceiling(_xLabels.Max(label => vertical
                ? handler.MeasureString(label, font, new Size(int.MaxValue / 2, font.Height)).Width
                : handler.MeasureString(label, font, new Size(XAxisWordBreak ? (int)slotWidth : int.MaxValue / 2, areaHeight)).Height));
            // The labels never take more than half of the area height, or a quarter when
            // AutoSizeAxes is false.
            return AutoSizeAxes ? Math.Min(needed, areaHeight / 2) : Math.Min(needed, areaHeight / 4);
        }

        private void drawYAxis(IDrawingHandler handler, Rectangle plot, Font font, int step, int maxValue)
        {
            using (var pen = new Pen(AxisLinesColor))
            using (var brush = new SolidBrush(ForeColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            {
                handler.DrawLine(pen, new PointF(plot.Left, plot.Top), new PointF(plot.Left, plot.Bottom));
                for (int value = 0; value <= maxValue; value += step)
                {
                    // For example, maxValue 40 on a plot 200 high puts the tick for 10 at 50 above
                    // the bottom.
                    float y = plot.Bottom - (float)value / maxValue * plot.Height;
                    handler.DrawLine(pen, new PointF(plot.Left - TickLength, y), new PointF(plot.Left, y));
                    handler.DrawString(value.ToString(CultureInfo.CurrentCulture), font, brush, new PointF(plot.Left - TickLength - 2, y), format);
                }
            }
        }

        private void drawXAxis(IDrawingHandler handler, Rectangle plot, Font font, float slotWidth, int labelsHeight, bool vertical)
        {
            using (var pen = new Pen(AxisLinesColor))
            using (var brush = new SolidBrush(ForeColor))
            using (var format = new StringFormat { Trimming = XAxisLabelTrimming })
            {
                handler.DrawLine(pen, new PointF(plot.Left, plot.Bottom), new PointF(plot.Right, plot.Bottom));
                // Wrapping is kept only for horizontal labels with word breaking on.
                if (!XAxisWordBreak || vertical)
                {
                    format.FormatFlags |= StringFormatFlags.NoWrap;
                }

                // Only positions that have a label get a tick. Positions beyond the labels still
                // take a slot.
                for (int i = 0; i < _xLabels.Count; i++)
                {
                    float center = plot.Left + (i + 0.5f) * slotWidth;
                    float top = plot.Bottom + TickLength + 2;
                    handler.DrawLine(pen, new PointF(center, plot.Bottom), new PointF(center, plot.Bottom + TickLength));
                    if (vertical)
                    {
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Center;
                        // The rotation is appended before the translation, so the label turns
                        // about the origin and then moves under its tick. With far alignment the
                        // text reads upwards and ends at the tick.
                        handler.RotateTransform(-90, MatrixOrder.Append);
                        handler.TranslateTransform(center, top, MatrixOrder.Append);
                        handler.DrawString(_xLabels[i], font, brush, new RectangleF(-labelsHeight, -slotWidth / 2, labelsHeight, slotWidth), format);
                        // The transform is reset so the next label and later drawing are not
                        // rotated.
                        handler.ResetTransform();
                    }
                    else
                    {
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Near;
                        handler.DrawString(_xLabels[i], font, brush, new RectangleF(center - slotWidth / 2, top, slotWidth, labelsHeight), format);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A series of a <see cref="StackedChart"/>.
    /// </summary>
    public class StackedSeries
    {
        internal StackedSeries(string name, Color color, IReadOnlyList<int> values)
        {
            Name = name;
            Color = color;
            Values = values;
        }

        internal string Name { get; }

        internal Color Color { get; }

        internal IReadOnlyList<int> Values { get; }

        /// <summary>
        /// The colour of the values written on the series; empty for white.
        /// </summary>
        public Color TextColor { get; set; }

        /// <summary>
        /// Positions past the end of a series read as 0, so series may be shorter than the x axis.
        /// </summary>
        internal int ValueAt(int index) => index < Values.Count ? Values[index] : 0;
    }
}
