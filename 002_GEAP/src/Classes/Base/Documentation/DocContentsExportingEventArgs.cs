/*
 * Carries the event data for an HTML export in progress. It supplies the contents, remarks and
 * references nodes, flags (true by default) that choose which parts to include, and a Handled
 * flag. It also collects CSS and header snippets that are later written out as a style node and as
 * header text. ShowContainerTabPage can bring the DocControl's tab to the front, and
 * RestoreContainerTabPage switches back to the tab that was selected before.
 */
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GEAP.Classes.Base.Documentation
{
    public class DocContentsExportingEventArgs : DocContentsExportBaseEventArgs
    {
        /// <summary>
        /// Sets keep each trimmed CSS or header snippet only once. HashSet does not guarantee
        /// iteration order, so output order may differ from the order of appends.
        /// </summary>
        private readonly HashSet<string> _css;
        private readonly HashSet<string> _headers;
        /// <summary>
        /// Records the tab that was selected before ShowContainerTabPage switched away. It stays
        /// null when no switch happened, which makes RestoreContainerTabPage do nothing.
        /// </summary>
        private TabPage _prevTpg;

        public bool Handled { get; set; }

        public HtmlNode ContentsNode { get; }

        public HtmlNode RemarksNode { get; }

        public HtmlNode ReferencesNode { get; }

        public bool IncludeHTMLHeaders { get; set; } = true;

        public bool IncludeReferences { get; set; } = true;

        public bool IncludeRemarks { get; set; } = true;

        public bool IncludeFigure { get; set; } = true;

        public bool IncludeTitle { get; set; } = true;


        public DocContentsExportingEventArgs(DocControl docControl, Control parentControl, HtmlDocument htmlDoc, 
            HtmlNode contentsNode, HtmlNode remarksNode, HtmlNode referencesNode, IDocProvider docProvider)
            : base(docControl, parentControl, htmlDoc, docProvider)
        {
            ContentsNode = contentsNode;
            RemarksNode = remarksNode;
            ReferencesNode = referencesNode;
            _css = new HashSet<string>();
            _headers = new HashSet<string>();
        }

        /// <summary>
        /// Write-only: assigning another args object merges its CSS and header snippets into this
        /// one, keeping existing entries and collapsing duplicates.
        /// </summary>
        internal DocContentsExportingEventArgs SourceContents
        {
            set
            {
                foreach (string s in value._css)
                {
                    _css.Add(s);
                }
                foreach (var s in value._headers)
                {
                    _headers.Add(s);
                }
            }
        }

        public void AppendCSS(string css)
        {
            // Trimming spaces, tabs and line breaks lets snippets that differ only in surrounding
            // whitespace collapse into one entry.
            _css.Add(css.Trim(' ', '\r', '\n', '\t'));
        }
        public void AppendHeaders(string headers)
        {
            _headers.Add(headers.Trim(' ', '\r', '\n', '\t'));
        }

        public HtmlNode CreateCSSNode()
        {
            HtmlNode node = HtmlDoc.CreateElement("style");
            node.SetAttributeValue("type", "text/css");
            // Joins the snippets with newlines into one style element and returns the node without
            // inserting it anywhere.
            node.AppendInnerText(string.Join("\n", _css));
            return node;
        }
        public void WriteHeaderNodes(HtmlNode headerParentNode)
        {
            // With no headers collected, the parent node is left untouched.
            if (_headers.Any())
            {
                headerParentNode.AppendInnerText(string.Join("\n", _headers));
            }
        }

        /// <summary>
        /// Shows the tabpage that contains the <see cref="DocControl"/>.
        /// </summary>
        public void ShowContainerTabPage()
        {
            // Acts only when the control sits on a TabPage whose parent TabControl is showing
            // another tab, and records that other tab before switching.
            if (DocControl.ContainingTabPage is TabPage tpg && tpg.Parent is TabControl tbCtrl && tbCtrl.SelectedTab != tpg)
            {
                _prevTpg = tbCtrl.SelectedTab;

                // When called from another thread, the selection is marshalled to the TabControl's
                // thread with Invoke.
                if (tbCtrl.InvokeRequired)
                {
                    tbCtrl.Invoke(new Action<TabControl, TabPage>(selectTpgBase), tbCtrl, tpg);
                    return;
                }

                selectTpgBase(tbCtrl, tpg);
            }
        }
        public void RestoreContainerTabPage()
        {
            // Goes back only if a previous tab was recorded and it is still inside a TabControl.
            if (_prevTpg?.Parent is TabControl tbCtrl)
            {
                if (tbCtrl.InvokeRequired)
                {
                    tbCtrl.Invoke(new Action<TabControl, TabPage>(selectTpgBase), tbCtrl, _prevTpg);
                    return;
                }

                selectTpgBase(tbCtrl, _prevTpg);
            }
        }
        private void selectTpgBase(TabControl tbCtrl, TabPage tpg)
        {
            tbCtrl.SelectedTab = tpg;
        }
    }
}
