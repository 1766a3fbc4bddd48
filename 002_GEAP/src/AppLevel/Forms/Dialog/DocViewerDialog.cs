namespace GEAP.Forms.Dialog
{
    /// <summary>
    /// Shows a documentation page: a file of <c>Data/docs</c> (<see cref="SetUrl"/>, whose links may be followed) or
    /// the HTML generated from a page's documentation (<see cref="SetHtml"/>).
    /// </summary>
    public class DocViewerDialog : WebBrowserDialog
    {
        public DocViewerDialog()
        {
            Text = GeapSDK.Language.LanguageManaging.Eng("Documentação", "Documentation");
        }

        /// <summary>Whether links in the page may be followed.</summary>
        public bool AllowNavigating
        {
            set { if (_browser != null) _browser.AllowNavigation = value; }
        }

        /// <summary>Shows the documentation file at the given path.</summary>
        public void SetUrl(string path) => showUrl(path);
    }
}
