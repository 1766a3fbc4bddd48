/*
 * Shows a directory on disk as a two-column tree of names and sizes, with a context menu for
 * copying the selected items or opening their folder. The TreeModel is created once in the
 * constructor and reused. Setting TargetDirectory or choosing Refresh clears its nodes and refills
 * them from FileExplorerNode.CreateFileHierarchy. Icons are picked per node while drawing, from
 * the node's type and extension. InitializeComponent has to run before the model is assigned,
 * because it creates treeView.
 */
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using GeapUI.Drawing;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Helpers;
using GEAP.StaticMethods.Locals;
using System.IO;

namespace GEAP.Controls.Features
{
    public class FileExplorerControl : UserControl
    {
        #region [ PROPERTIES ]
        //

        private readonly TreeModel _model;

        private string _tgtDir;

        public string TargetDirectory
        {
            get { return _tgtDir; }

            set
            {
                // A path that does not exist is stored as null, which leaves the tree empty. The
                // tree is rebuilt on every assignment, even when the value has not changed.
                _tgtDir = Directory.Exists(value) ? value : null;
                RefreshDirectory();
            }
        }

        //
        #endregion
        #region [ CONSTRUCTORS ]
        //

        public FileExplorerControl()
        {
            InitializeComponent();
            _model = new TreeModel();
            treeView.Model = _model;
        }

        //
        #endregion
        #region [ EVENTHANDLERS ]
        //

        public void RefreshDirectory()
        {
            SuspendLayout();
            DrawingForms.SuspendDrawing(this);
            _model.Nodes.Clear();
            // Checks existence again because the folder may have been removed since
            // TargetDirectory was set.
            if (!string.IsNullOrEmpty(_tgtDir) && Directory.Exists(_tgtDir))
            {
                treeView.BeginUpdate();
                // Nodes are added to the model while it is detached, and the model is reattached
                // afterward so the view takes the finished hierarchy in one step.
                treeView.Model = null;
                var nodes = FileExplorerNode.CreateFileHierarchy(_tgtDir, _model);
                foreach (FileExplorerNode node in nodes)
                {
                    _model.Nodes.Add(node);
                }
                treeView.Model = _model;
                treeView.EndUpdate();
                treeView.ExpandAllUntilLevel(0);
            }
            DrawingForms.ResumeDrawing(this);
            ResumeLayout();
        }

        #region [ Events ]
        //

        private void cmsFiles_Opening(object sender, CancelEventArgs e)
        {
            // Apenas exiba o menu se houver algum nó selecionado			
            if (!treeView.SelectedNodes.Any())
            {
                e.Cancel = true;
                return;
            }

            // Enabled only for a single selection, because the click handler acts on just the
            // first selected node.
            openInExplorerToolStripMenuItem.Enabled = treeView.SelectedNodes.Count == 1;
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringCollection files = new StringCollection();
            // The tree's MultiSameParent mode allows several siblings to be selected, so several
            // paths can be copied at once.
            foreach (FileExplorerNode node in treeView.GetSelectedModelNodes<FileExplorerNode>())
            {
                files.Add(node.FullPath);
            }

            // Coloca arquivos na Clipboard
            if (files.Count > 0)
            {
                // With nothing collected, the clipboard is left untouched.
                Clipboard.SetFileDropList(files);
            }
        }

        private void openInExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode != null)
            {
                FileExplorerNode selNode = treeView.GetSelectedModelNodes<FileExplorerNode>().FirstOrDefault();
                if (selNode != null)
                {
                    string filePath = selNode.FullPath;
                    if (selNode is FileExplorerFileNode)
                    {
                        // For a file, its containing folder is opened. A directory is opened as it
                        // is. GetFullPath then turns relative paths into absolute ones.
                        filePath = Path.GetDirectoryName(filePath);
                    }
                    filePath = Path.GetFullPath(filePath);

                    // Abre a pasta onde o arquivo/diretório localiza
                    if (Compatibility.IsWindows)
                    {
                        // The path is wrapped in quotes so that spaces do not split it into
                        // separate arguments. On other platforms this action does nothing.
                        Process.Start("explorer.exe", "\"" + filePath + "\"");
                    }
                }
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshDirectory();
        }

        private void treeView_DefaultNodeIcon(object sender, DefaultNodeIconEventArgs e)
        {
            object nodeData = e.NodeData;
            if (nodeData != null)
            {
                if (nodeData is FileExplorerDirectoryNode)
                {
                    e.Icon = imglsIcons.Images["nodefolder"];
                    return;
                }
                else if (nodeData is FileExplorerFileNode nodeObj)
                {
                    // The string switch is case-sensitive and the cases have no dot, so only
                    // lowercase extensions without a dot match. For example, "PNG" falls through
                    // to the generic file icon.
                    switch (nodeObj.Extension)
                    {
                        case "txt": e.Icon = imglsIcons.Images["nodetext"]; return;
                        case "png":
                        case "jpg":
                        case "jpeg":
                        case "svg":
                        case "wmf":
                        case "emf":
                            e.Icon = imglsIcons.Images["nodeimage"];
                            return;
                    }
                    // Any other extension gets the generic file icon. Nodes that are neither files
                    // nor folders get no icon from this handler.
                    e.Icon = imglsIcons.Images["nodefile"];
                }
            }
        }
        //
        #endregion
        //
        #endregion

        #region [ UI Elements ]
        #region [ FIELDS ]
        //

        private IContainer components;

        private TreeViewAdv treeView;

        private NodeTextBox nodeName;

        /// <summary>
        /// Second column, bound to the node's ReadableSize property.
        /// </summary>
        private NodeTextBox nodeSize;

        private ContextMenuStrip cmsFiles;

        private ToolStripMenuItem copyToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripMenuItem openInExplorerToolStripMenuItem;

        private ToolStripMenuItem refreshToolStripMenuItem;

        private NodeIcon nodeIcon;

        private ImageList imglsIcons;

        //
        #endregion
        #region [ Designer ]
        //

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image keys set here by index must match the names looked up in
        /// treeView_DefaultNodeIcon, or those lookups find no image.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FileExplorerControl));
            TreeColumn treeColumn1 = new TreeColumn();
            TreeColumn treeColumn2 = new TreeColumn();
            cmsFiles = new ContextMenuStrip(components);
            copyToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            openInExplorerToolStripMenuItem = new ToolStripMenuItem();
            refreshToolStripMenuItem = new ToolStripMenuItem();
            treeView = new TreeViewAdv();
            nodeIcon = new NodeIcon();
            nodeName = new NodeTextBox();
            nodeSize = new NodeTextBox();
            imglsIcons = new ImageList(components);
            cmsFiles.SuspendLayout();
            SuspendLayout();
            // 
            // cmsFiles
            // 
            resources.ApplyResources(cmsFiles, "cmsFiles");
            cmsFiles.Items.AddRange(new ToolStripItem[] {
                copyToolStripMenuItem,
                toolStripSeparator1,
                openInExplorerToolStripMenuItem,
                refreshToolStripMenuItem});
            cmsFiles.Name = "cmsFiles";
            cmsFiles.Opening += new CancelEventHandler(cmsFiles_Opening);
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(copyToolStripMenuItem, "copyToolStripMenuItem");
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.Click += new EventHandler(copyToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // openInExplorerToolStripMenuItem
            // 
            resources.ApplyResources(openInExplorerToolStripMenuItem, "openInExplorerToolStripMenuItem");
            openInExplorerToolStripMenuItem.Name = "openInExplorerToolStripMenuItem";
            openInExplorerToolStripMenuItem.Click += new EventHandler(openInExplorerToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            resources.ApplyResources(refreshToolStripMenuItem, "refreshToolStripMenuItem");
            refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            refreshToolStripMenuItem.Click += new EventHandler(refreshToolStripMenuItem_Click);
            // 
            // treeView
            // 
            resources.ApplyResources(treeView, "treeView");
            treeView.BackColor = SystemColors.Window;
            treeView.BorderStyle = BorderStyle.None;
            resources.ApplyResources(treeColumn1, "treeColumn1");
            resources.ApplyResources(treeColumn2, "treeColumn2");
            treeColumn2.TextAlign = HorizontalAlignment.Center;
            treeView.Columns.Add(treeColumn1);
            treeView.Columns.Add(treeColumn2);
            treeView.ContextMenuStrip = cmsFiles;
            treeView.Cursor = Cursors.Default;
            treeView.DragDropMarkColor = Color.Black;
            treeView.HideSelection = true;
            treeView.LineColor = SystemColors.ControlDark;
            treeView.Model = null;
            treeView.Name = "treeView";
            treeView.NodeControls.Add(nodeIcon);
            treeView.NodeControls.Add(nodeName);
            treeView.NodeControls.Add(nodeSize);
            treeView.ScrollBars = ScrollBars.Vertical;
            treeView.SelectedItemColor = SystemColors.Highlight;
            treeView.SelectedNode = null;
            treeView.SelectionMode = TreeSelectionMode.MultiSameParent;
            treeView.ShowNodeToolTips = true;
            treeView.UseColumns = true;
            treeView.DefaultNodeIcon += new EventHandler<DefaultNodeIconEventArgs>(treeView_DefaultNodeIcon);
            // 
            // nodeIcon
            // 
            nodeIcon.UseDefaultIconHandler = true;
            // 
            // nodeName
            // 
            nodeName.DataPropertyName = "Text";
            nodeName.Trimming = StringTrimming.EllipsisPath;
            // 
            // nodeSize
            // 
            nodeSize.Column = 1;
            nodeSize.DataPropertyName = "ReadableSize";
            nodeSize.SelectionVisible = false;
            nodeSize.TextAlign = HorizontalAlignment.Center;
            // 
            // imglsIcons
            // 
            imglsIcons.ImageStream = (ImageListStreamer)resources.GetObject("imglsIcons.ImageStream");
            imglsIcons.TransparentColor = Color.Transparent;
            imglsIcons.Images.SetKeyName(0, "nodefolder");
            imglsIcons.Images.SetKeyName(1, "nodefile");
            imglsIcons.Images.SetKeyName(2, "nodetext");
            imglsIcons.Images.SetKeyName(3, "nodeimage");
            // 
            // FileExplorerControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(treeView);
            Name = "FileExplorerControl";
            cmsFiles.ResumeLayout(false);
            ResumeLayout(false);
        }

        //
        #endregion
        #endregion
    }
}
