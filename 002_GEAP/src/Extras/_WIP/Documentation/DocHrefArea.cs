/*
 * A documentation area that acts as a hyperlink. When an associated control with a CustomID is
 * set, that ID overrides any stored hyperlink as an in-page anchor.
 */
using GEAP.Classes.Base.Documentation.Designers;
using GeapUI.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace GEAP.Classes.Base.Documentation
{
    [DisplayName("Hyperlink")]

    public class DocHrefArea : DocAreaElement
    {
        private DocControl _associatedControl;

        #region UI Properties

        public override string Hyperlink
        {
            get
            {
                // An associated control with a CustomID of "pump" yields "#pump". Without one, the
                // value stored on the base class is used.
                if (!string.IsNullOrEmpty(_associatedControl?.CustomID))
                    return "#" + _associatedControl.CustomID;
                return base.Hyperlink;
            }
            set => base.Hyperlink = value;
        }

        #endregion

        #region "Custom Properties"

        /// <summary>
        /// Gets or sets the associated <see cref="DocControl"/> with this <see cref="DocHrefArea"/>.
        /// </summary>
        [Category("Behavior")]
        public DocControl AssociatedControl
        {
            get => _associatedControl;
            set
            {
                // Refuses to link the area to the control that owns it, so a link can never point
                // back to its own parent.
                if (_associatedControl == value
                   || value == ParentControl)
                    return;
                _associatedControl = value;
            }
        }

        #endregion


    }
}
