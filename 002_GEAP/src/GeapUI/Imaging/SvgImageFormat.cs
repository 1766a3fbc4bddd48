/*
 * Writes a drawable component as an SVG document: the single Instance is the SVG save format, and
 * SaveDrawableComponent sizes the document from the options, fills the background, then lets the
 * component draw through an SvgDrawHandler.
 */
using System;
using System.Drawing;
using System.IO;
using GeapUI.Drawing;
using Svg;

namespace GeapUI.Imaging
{
    /// <summary>
    /// Scalable Vector Graphics, written through SVG.NET.
    /// </summary>
    public sealed class SvgImageFormat : SaveImageFormat
    {
        /// <summary>
        /// Private, so Instance is the only object of this type.
        /// </summary>
        private SvgImageFormat()
            : base("Scalable Vector Graphics", "SVG", "image/svg+xml", "svg")
        {
        }

        public static SvgImageFormat Instance { get; } = new SvgImageFormat();

        public override bool IsRasterType => false;

        public override bool IsVectorType => true;

        /// <summary>
        /// Draws <paramref name="component"/> at <see cref="SaveImageOptions.OutputSize"/> over
        /// <see cref="SaveImageOptions.BackgroundColor"/> into an SVG document and writes it.
        /// </summary>
        public void SaveDrawableComponent(Stream stream, IDrawableComponent component, SaveImageOptions options)
        {
            Size size = options.OutputSize;
            if (!size.IsDrawable())
            {
                throw new ArgumentException("The image has no area to draw on.", nameof(options));
            }

            // Width, height and view box all equal the output size, so one drawing unit maps to
            // one output pixel; for example, 800×600 gives a view box of 0 0 800 600.
            var document = new SvgDocument
            {
                Width = size.Width,
                Height = size.Height,
                ViewBox = new SvgViewBox(0, 0, size.Width, size.Height)
            };
            var handler = new SvgDrawHandler(document) { Bounds = new Rectangle(Point.Empty, size) };
            // A colour with alpha 0 adds no rectangle; any other colour is filled first, so the
            // component draws on top of it.
            if (options.BackgroundColor.A != 0)
            {
                using (var background = new SolidBrush(options.BackgroundColor))
                {
                    handler.FillRectangle(background, null, handler.Bounds);
                }
            }
            component.Draw(handler);
            document.Write(stream, false);
        }
    }
}
