using GEAP.Classes.Base.Documentation;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog
{
    using System.Drawing;
    using System.Windows.Forms.VisualStyles;

    public partial class SessionProperties : DialogFormBase, IDocProvider
    {
        /// <summary>
        /// Sets the current Analysis session to show.
        /// </summary>
        internal Classes.Base.Transcriptome.AnalysisSession Session
        {
            // Write-only. The grid displays the properties of the assigned session.
            set => propertyGrid.SelectedObject = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionProperties"/> class.
        /// </summary>
        public SessionProperties()
        {
            InitializeComponent();

            if (StaticMethods.Locals.Compatibility.IsWindows)
            {
                setDisabledItemForeColor(); // in a method of its own, which Mono (whose PropertyGrid lacks the property) never compiles
            }
        }

        /// <summary>
        /// Draws the values of the read-only grid in the normal text colour instead of the disabled
        /// colour.
        /// </summary>
        private void setDisabledItemForeColor() => propertyGrid.DisabledItemForeColor = SystemColors.ControlText;

        public DocControl PrimaryDocumentation => docControlProps;

        public IEnumerable<DocControl> GetDocumentations()
        {
            yield return PrimaryDocumentation;
        }
    }
}
