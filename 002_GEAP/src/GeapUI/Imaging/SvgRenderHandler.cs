using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GeapUI.Drawing;
using Svg;

namespace GeapUI.Imaging
{
    /// <summary>
    /// Draws an SVG document as a component, at the size of a reference handler, so it can be saved in the GDI+
    /// formats.
    /// </summary>
    public class SvgRenderHandler : IDrawableComponent
    {
        private readonly SvgDocument _document;
        private readonly IDrawingHandler _sizeReference;

        /// <param name="sizeReference">The handler whose bounds give the size the document is drawn at.</param>
        public SvgRenderHandler(SvgDocument document, IDrawingHandler sizeReference)
        {
            _document = document;
            _sizeReference = sizeReference;
        }

        /// <summary>
        /// Renders the document on the <see cref="Graphics"/> of <paramref name="handler"/>, at the top left of its
        /// bounds. Other handlers cannot hold a rendered document.
        /// </summary>
        public void Draw(IDrawingHandler handler)
        {
            if (!(handler is IGraphicsHandler graphicsHandler))
            {
                throw new NotSupportedException("An SVG document is rendered on a GDI+ Graphics only.");
            }

            Graphics graphics = graphicsHandler.Graphics;
            GraphicsState state = graphics.Save();
            try
            {
                graphics.TranslateTransform(handler.Bounds.X, handler.Bounds.Y);
                _document.Draw(graphics, _sizeReference.Bounds.Size);
            }
            finally
            {
                graphics.Restore(state);
            }
        }
    }
}
