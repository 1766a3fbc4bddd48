using GeapUI.Drawing;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GEAP.Classes.Base.Documentation
{
    /// <summary>
    /// Represents a clickable area in the documentation.
    /// </summary>
    [DisplayName("EmptyArea")]
    public class DocEmptyArea : DocAreaElement
    {
        #region UI Properties

        /// <summary>
        /// Gets or sets whether this control is visible.
        /// </summary>
        [DefaultValue(false), Browsable(false)]
        public override bool Visible { get => false; set { } }
        /// <summary>
        /// The setter is ignored. The fill is always derived from CauseDefocus at alpha 96:
        /// SlateGray when it is set, LightGray otherwise.
        /// </summary>
        [Browsable(false)]
        public override Color AreaColor
        {
            get => Color.FromArgb(96, CauseDefocus ? Color.SlateGray : Color.LightGray);
            set { }
        }
        [Browsable(false)]
        public override Color StrokeColor
        {
            // Fixed semi-transparent gray (alpha 192). Assigned values are discarded.
            get => Color.FromArgb(192, Color.Gray);
            set { }
        }

        #endregion

        #region "Custom Properties"

        /// <summary>
        /// Gets or sets wether the last empty area will defocus the panel (WebBrowser.Blur) on click.
        /// </summary>
        [DefaultValue(false), Category("Appearance")]
        public bool CauseDefocus { get; set; }
        #endregion
        #region Drawing
        protected override void OnRenderingElementContents(IDrawingHandler handler, DocRenderElementArgs args)
        {

            // Set before the base call so the outline drawn there is dashed. The pen is shared, so
            // it stays dashed until ResetDrawingProperties runs.
            args.Pen.DashStyle = DashStyle.Dash;
            base.OnRenderingElementContents(handler, args);

        }
        #endregion
    }
}
