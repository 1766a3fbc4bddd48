using System;
using System.Drawing;
using System.Windows.Forms;

namespace GeapUI.Drawing
{
    /// <summary>
    /// A drawing handler over an off-screen bitmap of the size of its bounds, painted by a paint handler as a control
    /// would be, so that what a control draws can be rendered to an image.
    /// </summary>
    public sealed class ControlGraphicsHandler : ExtendedPaintEventArgs, IDisposable
    {
        private readonly Bitmap _surface;
        private readonly PaintEventHandler _paint;

        private ControlGraphicsHandler(Bitmap surface, Rectangle clipRect, Rectangle bounds, PaintEventHandler paint)
            : base(Graphics.FromImage(surface), clipRect, bounds)
        {
            _surface = surface;
            _paint = paint;
            Graphics.TranslateTransform(-bounds.X, -bounds.Y);
        }

        /// <summary>
        /// A handler over a surface of <paramref name="size"/>, with nothing painting it.
        /// </summary>
        public static ControlGraphicsHandler Create(Size size)
            => Create(new Rectangle(Point.Empty, size), new Rectangle(Point.Empty, size), null);

        /// <summary>
        /// A handler over a surface of the size of <paramref name="bounds"/>, painted by <paramref name="paint"/>
        /// in the coordinates of <paramref name="bounds"/>.
        /// </summary>
        public static ControlGraphicsHandler Create(Rectangle clipRect, Rectangle bounds, PaintEventHandler paint)
        {
            var surface = new Bitmap(System.Math.Max(bounds.Width, 1), System.Math.Max(bounds.Height, 1));
            return new ControlGraphicsHandler(surface, clipRect, bounds, paint);
        }

        /// <summary>
        /// Paints the surface again with the paint handler and returns a copy of it.
        /// </summary>
        public Bitmap CreateRenderedBitmap()
        {
            Graphics.Clear(Color.Transparent);
            _paint?.Invoke(this, new PaintEventArgs(Graphics, ClipRectangle));
            Graphics.Flush();
            return new Bitmap(_surface);
        }

        public void Dispose()
        {
            Graphics.Dispose();
            _surface.Dispose();
        }
    }
}
