using System.Drawing;
using System.Windows.Forms;

namespace GEAP.Classes.Base.Documentation
{
    partial class DocControl
    {
        /// <summary>
        /// Paints a schematic window frame (borders and title bar with the form's text) over the non-client area of a
        /// form's print screen, in the colours of <see cref="RenderBorderStyle"/>.
        /// </summary>
        private void repaintFormBorders(Bitmap printBmp, Form form)
        {
            var style = RenderBorderStyle;
            if (style == RenderWindowBordersStyle.Auto)
                style = form.FormBorderStyle == FormBorderStyle.FixedDialog ? RenderWindowBordersStyle.Dialog
                                                                            : RenderWindowBordersStyle.Form;

            var clientOrigin = form.PointToScreen(Point.Empty);
            int border = clientOrigin.X - form.Bounds.X;
            int title = clientOrigin.Y - form.Bounds.Y;
            if (border <= 0 && title <= 0) return;

            Color back = style == RenderWindowBordersStyle.Dark ? Color.FromArgb(32, 32, 32)
                       : style == RenderWindowBordersStyle.Dialog ? SystemColors.Control
                       : SystemColors.ActiveCaption;
            Color fore = style == RenderWindowBordersStyle.Dark ? Color.White : SystemColors.ActiveCaptionText;

            using (var g = Graphics.FromImage(printBmp))
            using (var brush = new SolidBrush(back))
            using (var textBrush = new SolidBrush(fore))
            using (var pen = new Pen(ControlPaint.Dark(back)))
            {
                int w = printBmp.Width, h = printBmp.Height;
                // The top band is the full title height; the left, right and bottom bands are
                // border-wide and start below the title, so the client part of the captured image
                // stays untouched.
                g.FillRectangle(brush, 0, 0, w, title);
                g.FillRectangle(brush, 0, title, border, h - title);
                g.FillRectangle(brush, w - border, title, border, h - title);
                g.FillRectangle(brush, 0, h - border, w, border);
                // The size is reduced by one because DrawRectangle's width and height are
                // inclusive, so the outline stays inside the bitmap.
                g.DrawRectangle(pen, 0, 0, w - 1, h - 1);
                using (var format = new StringFormat { LineAlignment = StringAlignment.Center })
                    g.DrawString(form.Text, SystemFonts.CaptionFont, textBrush,
                                 new RectangleF(border + 4, 0, w - 2 * border - 8, title), format);
            }
        }
    }
}
