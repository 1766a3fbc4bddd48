using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GeapSDK.Runtime;

namespace GeapUI.Drawing
{
    /// <summary>
    /// Geometry helpers for <see cref="Rectangle"/>, <see cref="Point"/> and <see cref="Size"/>, and drawing helpers
    /// for controls. Every member can be called statically or as an extension method.
    /// </summary>
    public static class DrawingForms
    {
        private const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        #region Controls

        /// <summary>
        /// Stops the control from repainting itself until <see cref="ResumeDrawing"/> is called (on Windows; elsewhere
        /// there is no window message for it and the control keeps painting).
        /// </summary>
        public static void SuspendDrawing(this Control control)
        {
            if (control.IsHandleCreated && GeapRuntime.IsWindows)
            {
                SendMessage(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Lets the control repaint itself again and, if <paramref name="redraw"/>, repaints it with its children now.
        /// </summary>
        public static void ResumeDrawing(this Control control, bool redraw = true)
        {
            if (control.IsHandleCreated && GeapRuntime.IsWindows)
            {
                SendMessage(control.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            }

            if (redraw)
            {
                control.Refresh();
            }
        }

        /// <summary>
        /// Turns on the (protected) double buffering of the control, to paint it without flicker.
        /// </summary>
        public static void SetDoubleBuffered(this Control control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                           .SetValue(control, true, null);
        }

        #endregion

        #region Sizes and rectangles

        /// <summary>
        /// Whether something of this size has an area to draw on.
        /// </summary>
        public static bool IsDrawable(this Size size) => size.Width > 0 && size.Height > 0;

        /// <summary>
        /// Whether the rectangle has an area to draw on.
        /// </summary>
        public static bool IsDrawable(this Rectangle rect) => rect.Size.IsDrawable();

        /// <summary>
        /// A rectangle of this size at the origin.
        /// </summary>
        public static Rectangle ToRectangle(this Size size) => new Rectangle(Point.Empty, size);

        /// <summary>
        /// Moves every side of the rectangle outwards by <paramref name="size"/> (inwards if negative).
        /// </summary>
        public static Rectangle ExpandAllSides(this Rectangle rect, int size) => rect.ExpandAllSides(size, size, size, size);

        /// <summary>
        /// Moves each side of the rectangle outwards by its amount (inwards if negative), in the order top, right,
        /// bottom, left.
        /// </summary>
        public static Rectangle ExpandAllSides(this Rectangle rect, int top, int right, int bottom, int left)
            => Rectangle.FromLTRB(rect.Left - left, rect.Top - top, rect.Right + right, rect.Bottom + bottom);

        /// <summary>
        /// Moves the sides of the rectangle outwards by the padding, or inwards if <paramref name="inwards"/>.
        /// </summary>
        public static Rectangle ExpandAllSides(this Rectangle rect, Padding padding, bool inwards = false)
        {
            int sign = inwards ? -1 : 1;
            return rect.ExpandAllSides(sign * padding.Top, sign * padding.Right, sign * padding.Bottom, sign * padding.Left);
        }

        /// <summary>
        /// The rectangle moved by (<paramref name="dx"/>, <paramref name="dy"/>).
        /// </summary>
        public static Rectangle MoveOffset(this Rectangle rect, int dx, int dy)
            => new Rectangle(rect.X + dx, rect.Y + dy, rect.Width, rect.Height);

        /// <summary>
        /// The rectangle moved by (<paramref name="dx"/>, <paramref name="dy"/>).
        /// </summary>
        public static Rectangle GetOffset(this Rectangle rect, int dx, int dy) => rect.MoveOffset(dx, dy);

        /// <summary>
        /// The rectangle moved by <paramref name="offset"/>.
        /// </summary>
        public static Rectangle GetOffset(this Rectangle rect, Point offset) => rect.MoveOffset(offset.X, offset.Y);

        /// <summary>
        /// The rectangle that spans the two corners <paramref name="from"/> and <paramref name="to"/>.
        /// </summary>
        public static Rectangle RectangleTo(this Point from, Point to)
            => Rectangle.FromLTRB(System.Math.Min(from.X, to.X), System.Math.Min(from.Y, to.Y),
                                  System.Math.Max(from.X, to.X), System.Math.Max(from.Y, to.Y));

        /// <summary>
        /// A rectangle of <paramref name="size"/> centred on <paramref name="center"/>.
        /// </summary>
        public static Rectangle RectangleFromCenter(this Point center, Size size)
            => new Rectangle(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height);

        /// <summary>
        /// The largest rectangle with the proportions of <paramref name="rect"/> that fits inside
        /// <paramref name="bounds"/>, centred in it.
        /// </summary>
        public static Rectangle FitInsideRectangle(this Rectangle rect, Rectangle bounds)
        {
            if (!rect.IsDrawable())
            {
                return new Rectangle(bounds.Center(), Size.Empty);
            }

            double scale = System.Math.Min((double)bounds.Width / rect.Width, (double)bounds.Height / rect.Height);
            var size = new Size((int)System.Math.Round(rect.Width * scale), (int)System.Math.Round(rect.Height * scale));
            return new Rectangle(bounds.Left + (bounds.Width - size.Width) / 2,
                                 bounds.Top + (bounds.Height - size.Height) / 2,
                                 size.Width, size.Height);
        }

        /// <summary>
        /// Scales <paramref name="rect"/> by <paramref name="proportion"/> around a point: the point at
        /// <paramref name="pointInRect"/> (relative to the rectangle) ends at <paramref name="pointInParent"/>
        /// (in the coordinates the rectangle is given in).
        /// </summary>
        public static Rectangle GrowRectangleFromPoint(this Rectangle rect, Point pointInRect, Point pointInParent, double proportion)
        {
            return new Rectangle(pointInParent.X - (int)System.Math.Round(pointInRect.X * proportion),
                                 pointInParent.Y - (int)System.Math.Round(pointInRect.Y * proportion),
                                 (int)System.Math.Round(rect.Width * proportion),
                                 (int)System.Math.Round(rect.Height * proportion));
        }

        /// <summary>
        /// A rectangle of the size of <paramref name="rect"/> placed inside <paramref name="bounds"/> as
        /// <paramref name="alignment"/> says.
        /// </summary>
        public static Rectangle AlignInsideBounds(this Rectangle rect, ContentAlignment alignment, Rectangle bounds)
        {
            ToStringAlignment(alignment, out var horizontal, out var vertical);
            int x = alignNear(bounds.Left, bounds.Width, rect.Width, horizontal);
            int y = alignNear(bounds.Top, bounds.Height, rect.Height, vertical);
            return new Rectangle(x, y, rect.Width, rect.Height);

            int alignNear(int start, int room, int length, StringAlignment align)
                => align == StringAlignment.Near ? start
                 : align == StringAlignment.Center ? start + (room - length) / 2
                 : start + room - length;
        }

        /// <summary>
        /// The smallest rectangle holding all <paramref name="rects"/>, or <paramref name="ifEmpty"/> if there are none.
        /// </summary>
        public static Rectangle GetTotalBounds(this IEnumerable<Rectangle> rects, Rectangle ifEmpty)
            => rects.Any() ? rects.Aggregate(Rectangle.Union) : ifEmpty;

        #endregion

        #region Points

        /// <summary>
        /// The point moved by (<paramref name="dx"/>, <paramref name="dy"/>).
        /// </summary>
        public static Point GetOffset(this Point point, int dx, int dy) => new Point(point.X + dx, point.Y + dy);

        /// <summary>
        /// The point moved by <paramref name="offset"/>.
        /// </summary>
        public static Point GetOffset(this Point point, Point offset) => point.GetOffset(offset.X, offset.Y);

        /// <summary>
        /// The point with both coordinates negated.
        /// </summary>
        public static Point Inverse(this Point point) => new Point(-point.X, -point.Y);

        public static Point TopLeft(this Rectangle rect) => new Point(rect.Left, rect.Top);

        public static Point TopCenter(this Rectangle rect) => new Point(rect.Left + rect.Width / 2, rect.Top);

        public static Point TopRight(this Rectangle rect) => new Point(rect.Right, rect.Top);

        public static Point MiddleLeft(this Rectangle rect) => new Point(rect.Left, rect.Top + rect.Height / 2);

        public static Point Center(this Rectangle rect) => new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);

        public static Point BottomLeft(this Rectangle rect) => new Point(rect.Left, rect.Bottom);

        public static Point BottomCenter(this Rectangle rect) => new Point(rect.Left + rect.Width / 2, rect.Bottom);

        public static Point BottomRight(this Rectangle rect) => new Point(rect.Right, rect.Bottom);

        #endregion

        #region Alignment and shapes

        /// <summary>
        /// Splits a <see cref="ContentAlignment"/> into the horizontal and vertical <see cref="StringAlignment"/>
        /// of a <see cref="StringFormat"/> (its Alignment and LineAlignment).
        /// </summary>
        public static void ToStringAlignment(this ContentAlignment alignment, out StringAlignment horizontal, out StringAlignment vertical)
        {
            const ContentAlignment anyCenter = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
            const ContentAlignment anyRight = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
            const ContentAlignment anyMiddle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
            const ContentAlignment anyBottom = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;

            horizontal = (alignment & anyRight) != 0 ? StringAlignment.Far
                       : (alignment & anyCenter) != 0 ? StringAlignment.Center
                       : StringAlignment.Near;
            vertical = (alignment & anyBottom) != 0 ? StringAlignment.Far
                     : (alignment & anyMiddle) != 0 ? StringAlignment.Center
                     : StringAlignment.Near;
        }

        /// <summary>
        /// Paths of rectangles with rounded corners.
        /// </summary>
        public static class RoundedRectangle
        {
            public static GraphicsPath Create(Rectangle rect, int radius)
                => Create(rect.X, rect.Y, rect.Width, rect.Height, radius);

            public static GraphicsPath Create(int x, int y, int width, int height, int radius)
            {
                int diameter = radius * 2;
                var path = new GraphicsPath();
                if (radius == 0)
                {
                    path.AddRectangle(new Rectangle(x, y, width, height));
                    return path;
                }
                path.AddArc(x, y, diameter, diameter, 180, 90);
                path.AddArc(x + width - diameter, y, diameter, diameter, 270, 90);
                path.AddArc(x + width - diameter, y + height - diameter, diameter, diameter, 0, 90);
                path.AddArc(x, y + height - diameter, diameter, diameter, 90, 90);
                path.CloseFigure();
                return path;
            }
        }

        #endregion
    }
}
