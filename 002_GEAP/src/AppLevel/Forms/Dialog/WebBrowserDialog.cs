/*
 * Shows HTML in a WebBrowser, or under Mono as plain text in a read-only RichTextBox. The
 * constructor creates exactly one of the two, and SetHtml and showUrl branch on which exists. For
 * the text view, showText parses the HTML with HtmlAgilityPack and uses its title as the window
 * caption. It then lets appendText walk the nodes recursively, which puts newlines around block
 * tags, bullets before list items, tabs after table cells and image alt text in brackets. Last,
 * showText trims every line and drops the blank ones after the first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using HtmlAgilityPack;

namespace GEAP.Forms.Dialog
{
    /// <summary>
    /// Shows an HTML page (a report or a documentation page). Where no browser engine is available (Mono has none
    /// without Gecko) the page's text is shown instead, its headings, paragraphs and list items on their own lines.
    /// </summary>
    public class WebBrowserDialog : DialogFormBase
    {
        /// <summary>
        /// The Mono.Runtime type is defined by Mono, so a null lookup is taken to mean that a
        /// WebBrowser engine is available.
        /// </summary>
        private static readonly bool _hasBrowserEngine = Type.GetType("Mono.Runtime") == null;

        /// <summary>
        /// Exactly one of these two is set by the constructor and the other stays null.
        /// </summary>
        protected readonly WebBrowser _browser;
        protected readonly RichTextBox _textView;

        public WebBrowserDialog()
        {
            Text = "GEAP";
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            KeyPreview = true;
            if (_hasBrowserEngine)
            {
                _browser = new WebBrowser { Dock = DockStyle.Fill, Name = "webBrowser" };
                Controls.Add(_browser);
            }
            else
            {
                _textView = new RichTextBox
                {
                    Dock = DockStyle.Fill, ReadOnly = true, BackColor = SystemColors.Window, Name = "txbText",
                    BorderStyle = BorderStyle.None, Font = new Font(FontFamily.GenericSansSerif, 10f),
                };
                Controls.Add(_textView);
            }
            // KeyPreview, set above, lets the form see Escape before the focused browser or text
            // box does.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        /// <summary>The text shown, where no browser engine is available; null otherwise.</summary>
        public string ShownText => _textView?.Text;

        /// <summary>Shows the given HTML.</summary>
        public void SetHtml(string html)
        {
            if (_browser != null) _browser.DocumentText = html;
            else showText(html);
        }

        protected void showText(string html)
        {
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html ?? "");
            var title = doc.DocumentNode.SelectSingleNode("//title");
            if (!string.IsNullOrWhiteSpace(title?.InnerText)) Text = WebUtility.HtmlDecode(title.InnerText.Trim());
            var sb = new StringBuilder();
            appendText(doc.DocumentNode, sb);
            // Example: "\nTitle\n\n  text \n" splits into "", "Title", "", "  text ", "". The
            // blank lines after the first are dropped, which gives "\nTitle\ntext", and the final
            // Trim leaves "Title\ntext".
            _textView.Text = string.Join("\n", sb.ToString().Split('\n').Select(l => l.Trim())
                                                 .Where((l, i) => l.Length > 0 || i == 0)).Trim();
        }

        private static readonly string[] _blockTags =
            { "p", "div", "section", "article", "h1", "h2", "h3", "h4", "h5", "h6", "li", "tr", "br", "pre", "table", "ul", "ol", "dt", "dd" };

        private static void appendText(HtmlNode node, StringBuilder sb)
        {
            switch (node.NodeType)
            {
                case HtmlNodeType.Comment:
                    return;
                case HtmlNodeType.Text:
                    // Newlines inside a text node become spaces, so that only block tags start new
                    // lines.
                    sb.Append(WebUtility.HtmlDecode(node.InnerText).Replace('\n', ' '));
                    return;
            }
            string name = node.Name.ToLowerInvariant();
            if (name == "script" || name == "style" || name == "head") return;
            bool block = _blockTags.Contains(name);
            if (block) sb.Append('\n');
            if (name == "li") sb.Append("• ");
            if (name == "img" && node.GetAttributeValue("alt", "") is var alt && alt.Length > 0) sb.Append($"[{alt}]");
            foreach (var child in node.ChildNodes) appendText(child, sb);
            if (name == "td" || name == "th") sb.Append('\t');
            if (block) sb.Append('\n');
        }

        /// <summary>Shows the page at the given path or address.</summary>
        protected void showUrl(string url)
        {
            // A relative path or a file path is not an absolute non-file URI. The browser gets it
            // as a full local path, and the text view reads it from disk.
            bool isWeb = Uri.TryCreate(url, UriKind.Absolute, out var web) && !web.IsFile;
            if (_browser != null) _browser.Url = isWeb ? web : new Uri(Path.GetFullPath(url));
            else if (isWeb) using (var client = new WebClient()) showText(client.DownloadString(web));
            else showText(File.ReadAllText(url));
        }
    }
}
