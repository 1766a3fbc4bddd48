using System.ComponentModel;
using System.Drawing;

namespace GEAP.Classes.Base.Documentation
{
    partial class DocControl
    {
        /// <summary>The font of the documentation texts, made by <c>generateDefaultFont</c> unless the user sets one.</summary>
        private Font _defFont;

        /// <summary>Brush that fills the documented areas (made from <c>DefaultAreaColor</c>).</summary>
        [Browsable(false)]
        public SolidBrush FillBrush { get; }

        /// <summary>Pen that strokes the documented areas (made from <c>DefaultStrokeColor</c>).</summary>
        [Browsable(false)]
        public Pen StrokePen { get; }

        /// <summary>Format of the texts drawn by the documentation elements.</summary>
        [Browsable(false)]
        public StringFormat StringFormat { get; }
    }
}
