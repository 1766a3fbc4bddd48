using System.ComponentModel.Design;
using GEAP.Forms.Dialog;

namespace GEAP.Classes.Base.Documentation
{
    /// <summary>
    /// Designer of <see cref="DocControl"/>: in the form designer it offers to preview the documentation the control
    /// generates and to save it as HTML.
    /// </summary>
    public class DocControlDesigner : ComponentDesigner
    {
        public override DesignerVerbCollection Verbs => new DesignerVerbCollection
        {
            new DesignerVerb("Preview documentation", (s, e) => preview()),
            new DesignerVerb("Save HTML...", (s, e) => ((DocControl)Component).SaveHTMLDialog()),
        };

        private void preview()
        {
            using (var dlg = new DocViewerDialog())
            {
                dlg.AllowNavigating = false;
                dlg.SetHtml(((DocControl)Component).ExportHTML().DocumentNode.WriteContentTo());
                dlg.ShowDialog();
            }
        }
    }
}
