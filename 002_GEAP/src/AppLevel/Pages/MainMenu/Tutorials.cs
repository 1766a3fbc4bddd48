/*
 * Builds the documentation page as a tree of the .html files found under the docs folder. Files
 * are grouped by folder, ordered within a folder by the manager's path order and then by path, and
 * labelled with the manager's translated names. Folder nodes are created once and reused by key. A
 * double-click or Enter on a document node opens that file in a modal viewer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeapSDK.Language;
using GEAP.Forms.Dialog;
using GEAP.StaticMethods.Locals;

namespace GEAP.Pages.MainMenu
{
    /// <summary>
    /// The main menu's documentation page: the documents of <c>Data/docs</c> (through the page control's
    /// <see cref="Classes.Base.Documentation.DocsManager"/>) in a tree of their folders, each opened in the
    /// documentation viewer.
    /// </summary>
    public sealed class Tutorials : Controls.Improved.Page
    {
        /// <summary>
        /// Folder nodes have the folder name as their key and no Tag. Document nodes carry their
        /// full path in Tag, which is how openDoc tells the two apart.
        /// </summary>
        private TreeView tvDocs;
        private Label lbInfo;

        public Tutorials(string Title, string ShortTitle, Controls.Improved.PageControl ParentControl)
            : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
        }

        public override string DefaultPageName => "Documentation";

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            fillDocs();
        }

        private void fillDocs()
        {
            var manager = DocumentationManger;
            // Without a manager or a docs folder the tree is left unfilled.
            if (manager == null || !Directory.Exists(Directories.DocsDir)) return;
            manager.LoadAllGuiDocs();

            string root = Directories.DocsDir;
            // Unranked files (negative order) become int.MaxValue and go after ranked ones: orders
            // 2, -1, 0 sort as 0, 2, then the unranked file.
            var files = Directory.GetFiles(root, "*.html", SearchOption.AllDirectories)
                                 .OrderBy(f => Path.GetDirectoryName(f))
                                 .ThenBy(f => manager.GetPathOrder(f) is var o && o < 0 ? int.MaxValue : o)
                                 .ThenBy(f => f);
            // Suppresses redrawing while the tree is rebuilt, until EndUpdate.
            tvDocs.BeginUpdate();
            tvDocs.Nodes.Clear();
            foreach (var file in files)
            {
                var nodes = tvDocs.Nodes;
                string dirPath = root;
                // For root "…\docs" and file "…\docs\R\Intro\a.html" this gives "R\Intro". A file
                // in the root itself gives "" and is added at the top level.
                string relDir = Path.GetDirectoryName(file).Substring(root.Length).Trim(Path.DirectorySeparatorChar);
                if (relDir.Length > 0)
                    foreach (var dir in relDir.Split(Path.DirectorySeparatorChar))
                    {
                        dirPath = Path.Combine(dirPath, dir);
                        // The string indexer finds an existing node by key, ignoring case, so each
                        // folder gets a single node.
                        nodes = (nodes[dir] ?? nodes.Add(dir, manager.TranslatePath(dirPath))).Nodes;
                    }
                nodes.Add(new TreeNode(manager.TranslatePath(file)) { Tag = file });
            }
            tvDocs.ExpandAll();
            tvDocs.EndUpdate();
        }

        private void tvDocs_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) => openDoc(e.Node);

        private void tvDocs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) openDoc(tvDocs.SelectedNode);
        }

        private void openDoc(TreeNode node)
        {
            // Ignores folder nodes and a null selection.
            if (!(node?.Tag is string file)) return;
            // The using block disposes the dialog once the modal ShowDialog returns.
            using (var dlg = new DocViewerDialog())
            {
                dlg.Text = node.Text;
                dlg.AllowNavigating = true;
                dlg.SetUrl(file);
                dlg.ShowDialog(this);
            }
        }

        private void InitializeComponent()
        {
            this.tvDocs = new System.Windows.Forms.TreeView();
            this.lbInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbInfo
            // 
            this.lbInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Padding = new System.Windows.Forms.Padding(4);
            this.lbInfo.Size = new System.Drawing.Size(700, 30);
            this.lbInfo.Text = LanguageManaging.Eng("Documentação do GEAP: dê um duplo clique num documento para abri-lo.",
                                                    "GEAP's documentation: double-click a document to open it.");
            // 
            // tvDocs
            // 
            this.tvDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDocs.Name = "tvDocs";
            this.tvDocs.Size = new System.Drawing.Size(700, 420);
            this.tvDocs.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvDocs_NodeMouseDoubleClick);
            this.tvDocs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvDocs_KeyDown);
            // 
            // Tutorials
            // 
            this.Controls.Add(this.tvDocs);
            this.Controls.Add(this.lbInfo);
            this.Name = "Tutorials";
            this.Size = new System.Drawing.Size(700, 450);
            this.ResumeLayout(false);
        }
    }
}
