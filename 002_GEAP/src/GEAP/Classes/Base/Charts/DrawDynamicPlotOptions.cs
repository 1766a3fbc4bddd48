/*
 * Holds drawing settings for a dynamic plot. Each unset value falls back to a default: the system
 * caption font, a black text brush and a black axis pen.
 */
using System.Drawing;
using GeapCommon.Extensions;
using GeapCommon.WindowsAPI.Native;
using GeapUI.Drawing;

namespace GEAP.Classes.Base.Charts
{
    internal partial class DrawDynamicPlotOptions
    {
        private const int FONTDEFOFFSET = 4;
        public Rectangle PlotDrawBounds { get; set; } = Rectangle.Empty;
        public DrawDynamicPlotOptions() { }

        public Font Font { get => _font ?? SystemFonts.CaptionFont; set => _font = value; }

        private int? _axisLineSize;
        /// <summary>
        /// While unset, the value is the font height plus four, recomputed on each read so it
        /// follows later changes to Font.
        /// </summary>
        public int AxisLineSize { get => _axisLineSize ?? (Font.Height + FONTDEFOFFSET); set => _axisLineSize = value; }

        public Brush TextBrush { get => _textBrush ?? Brushes.Black; set => _textBrush = value; }

        public Pen AxisPen { get => _axisPen ?? Pens.Black; set => _axisPen = value; }
    }
}
