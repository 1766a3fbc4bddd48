using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using GeapUI.Drawing;

namespace GeapUI.Charts.DataCharts
{
    /// <summary>
    /// A pie chart: one slice per value, each with its share written on it and an entry in the legend.
    /// </summary>
    public class PieChart : DataChartBase
    {
        private const int PieMargin = 8;
        private readonly List<PieSlice> _slices = new List<PieSlice>();
        private float _startingAngle;
        private float _sliceBorderWidth = 1;
        private Font _sliceTextFont;
        private Color _defaultSliceTextColor = Color.White;

        /// <summary>
        /// Where the first slice starts, in degrees clockwise from the x axis.
        /// </summary>
        [DefaultValue(0f), Category("Pie")]
        public float StartingAngle
        {
            get => _startingAngle;
            set
            {
                _startingAngle = value;
                InvalidateChart();
            }
        }

        [DefaultValue(1f), Category("Pie")]
        public float SliceBorderWidth
        {
            get => _sliceBorderWidth;
            set
            {
                _sliceBorderWidth = value;
                InvalidateChart();
            }
        }

        [Category("Pie")]
        public Font SliceTextFont
        {
            get => _sliceTextFont ?? Font;
            set
            {
                _sliceTextFont = value;
                InvalidateChart();
            }
        }

        /// <summary>
        /// The colour of the text on the slices that have no <see cref="PieSlice.TextColor"/>.
        /// </summary>
        [Category("Pie")]
        public Color DefaultSliceTextColor
        {
            get => _defaultSliceTextColor;
            set
            {
                _defaultSliceTextColor = value;
                InvalidateChart();
            }
        }

        /// <summary>
        /// Adds a slice for <paramref name="value"/>, with its legend entry.
        /// </summary>
        public PieSlice AddSlice(int value, Color color, string legend)
        {
            var slice = new PieSlice(value, color, legend);
            _slices.Add(slice);
            InvalidateChart();
            return slice;
        }

        public override void ClearData()
        {
            _slices.Clear();
            base.ClearData();
        }

        protected override IEnumerable<ChartLegendItem> GetLegendItems()
        {
            return _slices.Select(slice => new ChartLegendItem(slice.Legend, slice.Color) { BorderColor = slice.BorderColor })
                          .Concat(base.GetLegendItems());
        }

        public override void Draw(IDrawingHandler handler)
        {
            Rectangle area = DrawLegends(handler, handler.Bounds);
            int diameter = Math.Min(area.Width, area.Height) - 2 * PieMargin;
            double total = _slices.Sum(slice => (double)Math.Max(slice.Value, 0));
            if (diameter <= 0 || total <= 0)
            {
                return;
            }

            var pie = new Rectangle(area.X + (area.Width - diameter) / 2, area.Y + (area.Height - diameter) / 2, diameter, diameter);
            float angle = StartingAngle;
            foreach (PieSlice slice in _slices.Where(slice => slice.Value > 0))
            {
                float sweep = (float)(360 * slice.Value / total);
                using (var brush = new SolidBrush(slice.Color))
                using (Pen pen = slice.BorderColor.IsEmpty || SliceBorderWidth <= 0 ? null : new Pen(slice.BorderColor, SliceBorderWidth))
                {
                    handler.FillPie(brush, pen, pie, angle, sweep);
                }
                drawSliceText(handler, slice, pie, angle + sweep / 2, slice.Value / total);
                angle += sweep;
            }
        }

        private void drawSliceText(IDrawingHandler handler, PieSlice slice, Rectangle pie, float middleAngle, double share)
        {
            string text = string.Format(CultureInfo.CurrentCulture, "{0:0.#}%", share * 100);
            double radians = middleAngle * Math.PI / 180;
            double distance = share < 1 ? pie.Width * 0.3 : 0;
            var center = new PointF((float)(pie.X + pie.Width / 2.0 + distance * Math.Cos(radians)),
                                    (float)(pie.Y + pie.Height / 2.0 + distance * Math.Sin(radians)));
            using (var brush = new SolidBrush(slice.TextColor.IsEmpty ? DefaultSliceTextColor : slice.TextColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                handler.DrawString(text, SliceTextFont, brush, center, format);
            }
        }
    }

    /// <summary>
    /// A slice of a <see cref="PieChart"/>.
    /// </summary>
    public class PieSlice
    {
        internal PieSlice(int value, Color color, string legend)
        {
            Value = value;
            Color = color;
            Legend = legend;
        }

        internal int Value { get; }

        internal Color Color { get; }

        /// <summary>
        /// The text of the slice's legend entry.
        /// </summary>
        internal string Legend { get; }

        /// <summary>
        /// The colour of the share written on the slice; empty for the chart's default.
        /// </summary>
        public Color TextColor { get; set; }

        /// <summary>
        /// The colour of the slice's border; empty for none.
        /// </summary>
        public Color BorderColor { get; set; }
    }
}
