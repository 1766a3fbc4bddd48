/*
 * Carries the event data raised after an export, adding a ContinueExportingExternalContents flag
 * that starts as true and that a handler can clear.
 */
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using System.Windows.Forms;

namespace GEAP.Classes.Base.Documentation
{
    /// <summary>
    /// Provides information for export finished event.
    /// </summary>
    public class DocContentsExportedEventArgs : DocContentsExportBaseEventArgs
    {
        public bool ContinueExportingExternalContents { get; set; } = true;

        public DocContentsExportedEventArgs(DocControl docControl, Control parentControl, HtmlDocument htmlDoc, IDocProvider docProvider)
            : base(docControl, parentControl, htmlDoc, docProvider)
        {

        }
    }
}
