using System.Drawing;

namespace GEAP.Classes.Base.Charts
{
    partial class DynamicChartBase
    {
        /// <summary>Format of the texts the chart area paints over the plot (its alignment is set before each use).</summary>
        private readonly StringFormat _paintingStringFormat = new StringFormat { LineAlignment = StringAlignment.Center };

        /// <summary>Builds the chart's panel, chart area, tool tip and timer; points and texts are drawn smoothed.</summary>
        protected DynamicChartBase()
        {
            _smoothMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            _textHintMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            InitializeComponent();
        }

        partial class ChartBoxArea
        {
            /// <summary>Pen of the marks drawn around the point under the mouse.</summary>
            private readonly Pen _semiAlphaPen;
        }
    }
}
