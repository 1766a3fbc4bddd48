/*
 * A button whose rightmost 18 pixels act as a drop-down. OnClick checks where the cursor is:
 * inside that strip it opens the context menu under the button and raises no click events;
 * elsewhere it raises Click and then ButtonClick. The mouse, focus and enabled handlers update the
 * hover and pressed flags, and each of them calls updateImage. That method picks an ImageList key
 * for the current state, in the order disabled, pressed, hover, focused, normal. OnPaint adds a
 * separator and either SecondaryImage or an arrow over the base button's drawing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GEAP.Controls.External
{
    /// <summary>
    /// A button with a drop-down part at its right: a click on the main part raises <see cref="ButtonClick"/>, a
    /// click on the drop-down part shows the button's <see cref="Control.ContextMenuStrip"/> under it.
    /// </summary>
    public class SplitButton : Button
    {
        private const int SplitWidth = 18;

        private bool _hover;
        private bool _pressed;
        private ContextMenuStrip _menu;

        /// <summary>Raised when the main part of the button is clicked.</summary>
        public event EventHandler ButtonClick;

        /// <summary>Image shown in the drop-down part instead of the arrow.</summary>
        [DefaultValue(null)]
        public Image SecondaryImage { get; set; }

        /// <summary>Keys, in the button's <see cref="ButtonBase.ImageList"/>, of the image of each state.</summary>
        [DefaultValue(null)]
        public string NormalImage { get; set; }

        [DefaultValue(null)]
        public string HoverImage { get; set; }

        [DefaultValue(null)]
        public string ClickedImage { get; set; }

        [DefaultValue(null)]
        public string FocusedImage { get; set; }

        [DefaultValue(null)]
        public string DisabledImage { get; set; }

        /// <summary>When true, the button takes the text of the drop-down item last clicked.</summary>
        [DefaultValue(false)]
        public bool PersistDropDownName { get; set; }

        private Rectangle SplitRectangle => new Rectangle(Width - SplitWidth, 0, SplitWidth, Height);

        /// <summary>
        /// The handler is moved from the old menu to the new one, so a replaced menu no longer
        /// changes the button's text and the current one is never subscribed twice.
        /// </summary>
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            if (_menu != null) _menu.ItemClicked -= menu_ItemClicked;
            _menu = ContextMenuStrip;
            if (_menu != null) _menu.ItemClicked += menu_ItemClicked;
            base.OnContextMenuStripChanged(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Sets the image for the initial state as soon as the control exists.
            updateImage();
        }

        protected override void OnClick(EventArgs e)
        {
            // The cursor position at click time decides which part was clicked. Without a context
            // menu, the whole button acts as the main part.
            var mouse = PointToClient(Cursor.Position);
            if (ContextMenuStrip != null && SplitRectangle.Contains(mouse))
            {
                // Returning before base.OnClick means a drop-down click raises neither Click nor
                // ButtonClick.
                ContextMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnClick(e);
            ButtonClick?.Invoke(this, e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hover = true;
            updateImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            updateImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only a left-button press shows the clicked image; any other button clears the
            // pressed state.
            _pressed = mevent.Button == MouseButtons.Left;
            updateImage();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            _pressed = false;
            updateImage();
            base.OnMouseUp(mevent);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            updateImage();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            updateImage();
            base.OnLostFocus(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            updateImage();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            var split = SplitRectangle;
            var g = pevent.Graphics;
            // A shadow line beside a highlight line draws an engraved separator, kept 4 pixels
            // from the top and 5 from the bottom.
            g.DrawLine(SystemPens.ButtonShadow, split.Left, split.Top + 4, split.Left, split.Bottom - 5);
            g.DrawLine(SystemPens.ButtonHighlight, split.Left + 1, split.Top + 4, split.Left + 1, split.Bottom - 5);

            if (SecondaryImage != null)
            {
                // SecondaryImage is shrunk only when it is larger than the strip minus 2 pixels
                // per side (14 pixels wide for the 18-pixel strip). It is then centred, with one
                // pixel of shift to the right past the separator.
                var size = new Size(Math.Min(SecondaryImage.Width, split.Width - 4), Math.Min(SecondaryImage.Height, split.Height - 4));
                var dest = new Rectangle(split.Left + (split.Width - size.Width) / 2 + 1, split.Top + (split.Height - size.Height) / 2,
                                         size.Width, size.Height);
                g.DrawImage(SecondaryImage, dest);
                return;
            }

            int cx = split.Left + split.Width / 2 + 1, cy = split.Top + split.Height / 2;
            // A small downward triangle, 7 pixels wide and 4 high, centred in the strip; it is
            // drawn grey while the button is disabled.
            var arrow = new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) };
            g.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, arrow);
        }

        private void menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items with no text leave the button's text as it is.
            if (PersistDropDownName && !string.IsNullOrEmpty(e.ClickedItem.Text))
                Text = e.ClickedItem.Text;
        }

        private void updateImage()
        {
            if (ImageList == null) return;
            // Only the first matching state counts. For example, a disabled button shows
            // DisabledImage even under the mouse, and a pressed button shows ClickedImage even
            // while hovered.
            string key = !Enabled ? DisabledImage
                       : _pressed ? ClickedImage
                       : _hover ? HoverImage
                       : Focused ? FocusedImage
                       : NormalImage;
            // A state without its own key falls back to NormalImage. When both are empty, ImageKey
            // keeps its previous value.
            if (!string.IsNullOrEmpty(key ?? NormalImage))
                ImageKey = key ?? NormalImage;
        }
    }
}
