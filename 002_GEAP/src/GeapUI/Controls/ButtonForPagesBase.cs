using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GeapUI.Controls
{
    /// <summary>
    /// Base of the buttons that change the page of a page control: it holds the textures the button paints its
    /// borders with and how a click picks its target page.
    /// </summary>
    public class ButtonForPagesBase : Button
    {
        /// <summary>
        /// The texture of the borders: a 3 × 3 grid of tiles (corners, sides and centre).
        /// </summary>
        protected Image _borderTexture;

        /// <summary>
        /// The borders (and background) painted from <see cref="_borderTexture"/> at the size of the button.
        /// </summary>
        protected Bitmap _bufferedTexture;

        /// <summary>
        /// The button's image, placed over the texture at the size of the button.
        /// </summary>
        protected Bitmap _bufferedImageOverTexture;

        /// <summary>
        /// The image shown instead of the button's image while the mouse is over it.
        /// </summary>
        protected Image _mouseOverImage;

        /// <summary>
        /// <see cref="_mouseOverImage"/> placed at the size of the button.
        /// </summary>
        protected Bitmap _bufferedMouseOverImage;

        /// <summary>
        /// When true, a click always creates a new page of the target type instead of going back to a page of that
        /// type already in the page stack.
        /// </summary>
        [DefaultValue(false), Browsable(true), Category("Page Machinery")]
        [Description("Cria sempre uma nova página, mesmo que já exista uma do mesmo tipo na pilha de páginas.")]
        public bool ForceCreateNewPage { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _bufferedTexture?.Dispose();
                _bufferedImageOverTexture?.Dispose();
                _bufferedMouseOverImage?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// How the colour of the borders is applied to their (grey) texture.
        /// </summary>
        public enum BlendType
        {
            Darken,
            Lighten
        }
    }
}
