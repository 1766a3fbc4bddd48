using System.Drawing;
using System.Drawing.Drawing2D;

namespace GeapUI.Drawing
{
    /// <summary>
    /// A surface to draw on, such as a <see cref="Graphics"/> (<see cref="IGraphicsHandler"/>) or an SVG document
    /// (<see cref="SvgDrawHandler"/>), so that one drawing routine serves the screen and the image files.
    /// </summary>
    public interface IDrawingHandler
    {
        /// <summary>
        /// The area to draw in.
        /// </summary>
        Rectangle Bounds { get; }

        /// <summary>
        /// Starts a layer: what is drawn until <see cref="PopLayer"/> is kept together, over what was drawn before.
        /// </summary>
        void PushLayer();

        /// <summary>
        /// Ends the layer started by the last <see cref="PushLayer"/>.
        /// </summary>
        void PopLayer();

        /// <summary>
        /// Fills <paramref name="rect"/> with <paramref name="brush"/> and outlines it with <paramref name="pen"/>;
        /// either may be null.
        /// </summary>
        void FillRectangle(Brush brush, Pen pen, Rectangle rect);

        /// <summary>
        /// Fills the pie slice of the ellipse bounded by <paramref name="rect"/> from <paramref name="startAngle"/>
        /// (degrees, clockwise from the x axis) over <paramref name="sweepAngle"/>, and outlines it; either may be null.
        /// </summary>
        void FillPie(Brush brush, Pen pen, Rectangle rect, float startAngle, float sweepAngle);

        /// <summary>
        /// Fills the polygon and outlines it; either may be null.
        /// </summary>
        void FillPolygon(Brush brush, Pen pen, PointF[] points);

        void DrawLine(Pen pen, PointF from, PointF to);

        /// <summary>
        /// Draws a text filled with <paramref name="brush"/> and outlined with <paramref name="pen"/> (either may be
        /// null) inside <paramref name="layout"/>.
        /// </summary>
        /// <param name="style">The <see cref="FontStyle"/> as an int.</param>
        /// <param name="emSize">The height of the em square, in pixels.</param>
        void DrawString(string text, Pen pen, Brush brush, FontFamily family, int style, float emSize, Rectangle layout, StringFormat format);

        /// <summary>
        /// Draws a text at <paramref name="point"/>, aligned to it as <paramref name="format"/> says.
        /// </summary>
        void DrawString(string text, Font font, Brush brush, PointF point, StringFormat format);

        /// <summary>
        /// Draws a text inside <paramref name="layout"/>.
        /// </summary>
        void DrawString(string text, Font font, Brush brush, RectangleF layout, StringFormat format);

        SizeF MeasureString(string text, Font font, Size layoutArea);

        void RotateTransform(float angle, MatrixOrder order);

        void TranslateTransform(float dx, float dy, MatrixOrder order);

        void ResetTransform();
    }
}
