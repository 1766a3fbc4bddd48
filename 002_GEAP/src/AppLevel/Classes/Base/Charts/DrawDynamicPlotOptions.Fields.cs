/*
 * Backing fields for the font, text brush and axis pen of dynamic plot options.
 */
using System.Drawing;

namespace GEAP.Classes.Base.Charts
{
    partial class DrawDynamicPlotOptions
    {
        private Font _font;
        private Brush _textBrush;
        private Pen _axisPen;
    }
}
