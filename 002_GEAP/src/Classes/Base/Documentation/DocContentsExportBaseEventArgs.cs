/*
 * Carries the base event data for an HTML export of a DocControl's contents: the control, its
 * hosting WinForms parent, the HtmlAgilityPack document being built and the doc provider, all set
 * once in the constructor and read-only.
 */
using System;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using System.Windows.Forms;

namespace GEAP.Classes.Base.Documentation
{
    public class DocContentsExportBaseEventArgs : EventArgs
    {
        public DocContentsExportBaseEventArgs(DocControl docControl, Control parentControl, HtmlDocument htmlDoc, IDocProvider docProvider)
        {
            DocControl = docControl;
            HtmlDoc = htmlDoc;
            DocProvider = docProvider;
            ParentControl = parentControl;
        }

        public DocControl DocControl { get; }

        public HtmlDocument HtmlDoc { get; }

        public Control ParentControl { get; }

        public IDocProvider DocProvider { get; }
    }
}
