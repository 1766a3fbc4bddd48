using GeapUI.Drawing;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GEAP.Classes.Base.Documentation
{
    /// <summary>
    /// Provides data for rendering a <see cref="DocElement"/>.
    /// </summary>
    public partial class DocRenderElementArgs : EventArgs
    {
        public DocRenderElementArgs(IDrawingHandler handler,DocControl docControl)
        {
            Handler = handler;
            // Throws on null, so ParentControl is never null once the object is constructed.
            ParentControl = docControl 
                ?? throw new ArgumentNullException(nameof(docControl));
            Brush = docControl.FillBrush;
            Pen = docControl.StrokePen;
            StringFormat = docControl.StringFormat;
            
        }
        /// <summary>
        /// Gets the parent <see cref="DocControl"/> that owns the rendered element.
        /// </summary>
        public DocControl ParentControl { get; }

        /// <summary>
        /// Gets the <see cref="IDrawingHandler"/> to be used on rendering.
        /// </summary>
        public IDrawingHandler Handler { get; }

        /// <summary>
        /// Brush colour and StringFormat.Trimming are not reset here, so they carry over between
        /// elements.
        /// </summary>
        public void ResetDrawingProperties()
        {
            Pen.Width = 1;
            Pen.DashStyle = DashStyle.Solid;
            StringFormat.Alignment = StringAlignment.Near;
            StringFormat.LineAlignment = StringAlignment.Near;
            StringFormat.FormatFlags = 0;
        }
    }
}
