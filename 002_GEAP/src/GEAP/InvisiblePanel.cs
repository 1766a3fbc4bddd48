using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace GEAP
{
    /// <summary>
    /// Replacement of a Panel that can be used to render correctly transparency on owner-draw controls.
    /// </summary>
    class InvisiblePanel : Panel
    {
        public InvisiblePanel()
        {
            // Without this style, WinForms throws when BackColor is set to Color.Transparent.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Set the backcolor as Transparent. (This is the base property that's to be set)
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Color BackColor
        {
            // Always reports Transparent, whatever the setter stored in the base class.
            get { return Color.Transparent; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Set the forecolor to be the base class forecolor.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        /// <summary>
        /// Set the background image to be the background image of the base class.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// Set the background image layout to be the background image layout of the base class.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        /// <summary>
        /// Draws the parent's background behind the panel before painting its own background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The parent's pixels must be drawn first so that the base background paints over
            // them. Reversing the order would hide the panel's own background.
            GroupBoxRenderer.DrawParentBackground(e.Graphics, e.ClipRectangle, this);
            base.OnPaintBackground(e);
        }
    }
}
