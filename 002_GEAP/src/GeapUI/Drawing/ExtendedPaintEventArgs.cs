/*
 * Wraps a GDI+ Graphics as a drawing handler. Each drawing call goes straight to the Graphics. In
 * the fill-and-outline calls, the fill is skipped when the brush is null and the outline is
 * skipped when the pen is null. Layers are Graphics.Save snapshots kept on a stack, so PushLayer
 * and PopLayer must pair and nest, and a PopLayer with nothing pushed does nothing. Bounds is
 * stored apart from ClipRectangle, so a caller can draw in an area other than the one being
 * repainted; PaintEventArgsToken takes that area from its caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GeapUI.Drawing
{
    /// <summary>
    /// Paint data as a drawing handler on its <see cref="Graphics"/>, with the bounds to draw in (which may differ
    /// from the clip rectangle).
    /// </summary>
    public class ExtendedPaintEventArgs : EventArgs, IGraphicsHandler
    {
        /// <summary>
        /// Each entry is the Graphics state saved by one PushLayer, holding its transform, clip and
        /// other settings. The most recent entry is restored first.
        /// </summary>
        private readonly Stack<GraphicsState> _layers = new Stack<GraphicsState>();

        /// <summary>
        /// Uses the clip rectangle as the bounds too, so drawing covers exactly the area being
        /// repainted.
        /// </summary>
        public ExtendedPaintEventArgs(PaintEventArgs e)
            : this(e.Graphics, e.ClipRectangle, e.ClipRectangle)
        {
        }

        public ExtendedPaintEventArgs(Graphics graphics, Rectangle bounds)
            : this(graphics, bounds, bounds)
        {
        }

        /// <summary>
        /// The Graphics is only held here and is never disposed by this class;
        /// ControlGraphicsHandler disposes the one it creates.
        /// </summary>
        public ExtendedPaintEventArgs(Graphics graphics, Rectangle clipRect, Rectangle bounds)
        {
            Graphics = graphics;
            ClipRectangle = clipRect;
            Bounds = bounds;
        }

        public Graphics Graphics { get; }

        public Rectangle ClipRectangle { get; }

        public Rectangle Bounds { get; }

        public void PushLayer() => _layers.Push(Graphics.Save());

        public void PopLayer()
        {
            // A PopLayer with no matching PushLayer is ignored instead of reaching Stack.Pop on an
            // empty stack.
            if (_layers.Count > 0)
            {
                // Returns the Graphics to its state at the matching push, so transforms and clips
                // set inside the layer are undone.
                Graphics.Restore(_layers.Pop());
            }
        }

        /// <summary>
        /// The fill is drawn before the outline, so the outline stays visible on top of it.
        /// </summary>
        public void FillRectangle(Brush brush, Pen pen, Rectangle rect)
        {
            if (brush != null)
            {
                Graphics.FillRectangle(brush, rect);
            }
            if (pen != null)
            {
                Graphics.DrawRectangle(pen, rect);
            }
        }

        public void FillPie(Brush brush, Pen pen, Rectangle rect, float startAngle, float sweepAngle)
        {
            // A pie with no width or height, or with a zero sweep, draws nothing.
            // SvgDrawHandler.FillPie applies the same test, so both handlers skip the same pies.
            if (!rect.IsDrawable() || sweepAngle == 0)
            {
                return;
            }
            if (brush != null)
            {
                Graphics.FillPie(brush, rect, startAngle, sweepAngle);
            }
            if (pen != null)
            {
                Graphics.DrawPie(pen, rect, startAngle, sweepAngle);
            }
        }

        public void FillPolygon(Brush brush, Pen pen, PointF[] points)
        {
            // Fewer than three points have no area, so nothing is drawn, not even the line two
            // points would give.
            if (points.Length < 3)
            {
                return;
            }
            if (brush != null)
            {
                Graphics.FillPolygon(brush, points);
            }
            if (pen != null)
            {
                Graphics.DrawPolygon(pen, points);
            }
        }

        public void DrawLine(Pen pen, PointF from, PointF to) => Graphics.DrawLine(pen, from, to);

        public void DrawString(string text, Pen pen, Brush brush, FontFamily family, int style, float emSize, Rectangle layout, StringFormat format)
        {
            // The text is turned into a path so that it can be both filled and outlined. emSize is
            // in the Graphics' world units, which are pixels under an identity transform. The path
            // is disposed when the block ends.
            using (var path = new GraphicsPath())
            {
                path.AddString(text, family, style, emSize, layout, format);
                if (brush != null)
                {
                    Graphics.FillPath(brush, path);
                }
                if (pen != null)
                {
                    Graphics.DrawPath(pen, path);
                }
            }
        }

        public void DrawString(string text, Font font, Brush brush, PointF point, StringFormat format)
            => Graphics.DrawString(text, font, brush, point, format);

        public void DrawString(string text, Font font, Brush brush, RectangleF layout, StringFormat format)
            => Graphics.DrawString(text, font, brush, layout, format);

        public SizeF MeasureString(string text, Font font, Size layoutArea)
            => Graphics.MeasureString(text, font, layoutArea);

        public void RotateTransform(float angle, MatrixOrder order) => Graphics.RotateTransform(angle, order);

        public void TranslateTransform(float dx, float dy, MatrixOrder order) => Graphics.TranslateTransform(dx, dy, order);

        public void ResetTransform() => Graphics.ResetTransform();
    }

    /// <summary>
    /// A drawing handler over the <see cref="Graphics"/> of a paint event, drawing in <c>bounds</c>.
    /// </summary>
    public class PaintEventArgsToken : ExtendedPaintEventArgs
    {
        /// <summary>
        /// The clip rectangle comes from the paint event and the bounds from the caller, unlike the
        /// base constructor that takes a PaintEventArgs and uses its clip rectangle for both.
        /// </summary>
        public PaintEventArgsToken(PaintEventArgs e, Rectangle bounds)
            : base(e.Graphics, e.ClipRectangle, bounds)
        {
        }
    }
}
