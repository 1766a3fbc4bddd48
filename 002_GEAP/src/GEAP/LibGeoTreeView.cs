/*
 * Shows a library's entries as a tree. Each enabled category (platforms, series, samples,
 * annotations, raw data, custom tables) gets a header node. SetLibEntries clears the tree and
 * rebuilds it from the flags it is given. It nests series under platforms, and samples or formats
 * under series, and filters the top-level lists so a nested entry is not listed twice. Headers are
 * plain TreeNodes with their checkbox hidden. Entry nodes are LibGeoTreeViewNode, and only they
 * can be selected. A selection by keyboard, mouse or an unknown action raises LibNodeSelected, and
 * node text is owner-drawn in OnDrawNode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GEAP;
using System.Runtime.InteropServices;
using ZenlaTra;
using TrAnSys.Extensions.Data;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data;
using GeapSDK.Language;

namespace GEAP.Controls.Improved
{
    /// <summary>
    /// TreeView subclass used to show a library GEO entry structure in a tree. GEAP only, combines multiple GEO files.
    /// </summary>
    public class LibGeoTreeView : TreeView
    {
        /// <summary>
        /// Starts with an empty handler, so OnAfterSelect can raise it without a null check.
        /// </summary>
        public event EventHandler<LibGeoTreeViewNode> LibNodeSelected = (c, d) => { };

        public LibGeoTreeView()
        {
            HideSelection = false;
            // OwnerDrawText sends text painting to OnDrawNode, while lines and images are still
            // drawn by the control.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        /// <summary>
        /// Mirrors the native TVITEM structure; the order of its fields must match for SendMessage
        /// marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
        private struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, ref TVITEM lParam);

        private const Int32 TV_FIRST = 0x1100;
        private const Int32 TVM_SETITEM = TV_FIRST + 63;
        private const int TVIF_STATE = 0x8;
        /// <summary>
        /// Covers the state-image bits where the checkbox image index is kept; with state 0 under
        /// this mask the node shows no checkbox.
        /// </summary>
        private const int TVIS_STATEIMAGEMASK = 0xF000;

        /// <summary>
        /// Does nothing unless the tree has checkboxes and runs on Windows. It is called only after
        /// the header has been added with Nodes.Add, so node.Handle refers to an item in the tree.
        /// </summary>
        protected void HideCheckBox(TreeView tvw, TreeNode node)
        {
            if (!tvw.CheckBoxes || !GeapSDK.Runtime.GeapRuntime.IsWindows)
                return; // user32 is Windows only
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            // TVIF_STATE limits TVM_SETITEM to the state field, and stateMask limits that to the
            // state-image bits, so other item attributes stay as they are.
            SendMessage(tvw.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
        }

        /// <summary>
        /// Lazy: each enumeration walks the current tree again through getAllSubNodes, starting
        /// from every root node.
        /// </summary>
        public IEnumerable<LibGeoTreeViewNode> LibEntryNodes =>
            Nodes.Cast<TreeNode>().SelectMany(nd => getAllSubNodes(nd)).Distinct();

        /// <summary>
        /// Categories are added as roots in a fixed order: platforms, series, samples, annotations,
        /// raw data, custom tables, each only when its flag is set.
        /// </summary>
        public void SetLibEntries(Library library, bool platforms, bool series, bool samples, bool annots, bool raws, bool customTables, bool formats)
        {
            Nodes.Clear();
            // Only GeoEntryFile entries are kept; custom tables are read from ArrayEntries again
            // further down by their own type.
            var entries = library.ArrayEntries.Values.OfType<GeoEntryFile>();

            void createSeriesNodes(TreeNode parentNode, IEnumerable<GeoEntryFile> seriesEntries)
            {
                foreach (var entry in seriesEntries)
                {
                    var seriesNode = new LibGeoTreeViewNode(entry);
                    parentNode.Nodes.Add(seriesNode);

                    // Samples take precedence: when samples is true, a series lists its child
                    // samples and its formats are not shown.
                    if (samples)
                    {
                        createSamplesNodes(seriesNode, entry.ChildrenEntries.Values);
                    }
                    else if (formats)
                    {
                        seriesNode.Nodes.AddRange(
                            entry.Formats.Values.Select(ft => new LibGeoTreeViewNode(ft)).ToArray());
                    }
                }
            }

            void createSamplesNodes(TreeNode parentNode, IEnumerable<GeoEntryFile> samplesEntries)
            {
                parentNode.Nodes.AddRange(
                    samplesEntries.Select(se => new LibGeoTreeViewNode(se)).ToArray());
            }

            void setImgListIndexIfExists(TreeNode node, string key)
            {
                // For example "platform" becomes "platform.png"; if there is no ImageList or it
                // lacks that key, the node keeps its default image.
                key += ".png";
                if (ImageList != null && ImageList.Images.ContainsKey(key))
                {
                    node.ImageKey = key;
                    
                }
            }

            if (platforms)
            {
                var masterNode = Nodes.Add(LanguageManaging.Eng("Plataformas", "Platforms"));
                masterNode.ForeColor = Color.FromArgb(48, 0, 0);
                setImgListIndexIfExists(masterNode, "platform");
                HideCheckBox(this, masterNode);

                foreach (var entry in entries.Where(arr => arr.EntryType == ArrayEntryType.Platform))
                {
                    var platformNode = new LibGeoTreeViewNode(entry);

                    // Series children are nested under a platform only when the series flag is on.
                    if (series)
                    {
                        createSeriesNodes(platformNode, entry.ChildrenEntries.Values);
                    }

                    masterNode.Nodes.Add(platformNode);
                }
            }

            if (series)
            {
                var masterNode = Nodes.Add(LanguageManaging.Eng("Séries", "Series"));
                masterNode.ForeColor = Color.FromArgb(0, 48, 0);
                setImgListIndexIfExists(masterNode, "series");
                HideCheckBox(this, masterNode);

                var seriesEntries = entries.Where(arr => arr.EntryType == ArrayEntryType.Series);

                if(platforms)
                {
                    // A series with a Platform parent already appears under that platform node, so
                    // it is dropped from the top-level Series list. With platforms off, every
                    // series is listed here.
                    seriesEntries = seriesEntries.Where(en => !en.ParentEntries.Values.Any(pe => pe.EntryType == ArrayEntryType.Platform));
                }

                createSeriesNodes(masterNode, seriesEntries);
            }

            if (samples)
            {
                var samplesEntries = entries.Where(arr => arr.EntryType == ArrayEntryType.Sample);

                // Samples that have a Platform parent are dropped from the top level only when
                // both platforms and series are on.
                if (platforms && series)
                {
                    samplesEntries = samplesEntries.Where(en => !en.ParentEntries.Values.Any(pe => pe.EntryType == ArrayEntryType.Platform));
                }

                if (series)
                {
                    // A sample with a Series parent is shown under that series node by
                    // createSeriesNodes, so whenever series is on it is left out here.
                    samplesEntries = samplesEntries.Where(en => !en.ParentEntries.Values.Any(pe => pe.EntryType == ArrayEntryType.Series));
                }

                var masterNode = Nodes.Add(LanguageManaging.Eng("Amostras", "Samples"));
                masterNode.ForeColor = Color.FromArgb(0, 0, 48);
                setImgListIndexIfExists(masterNode, "sample");
                HideCheckBox(this, masterNode);

                createSamplesNodes(masterNode, samplesEntries);
            }

            if(annots)
            {
                var masterANode = Nodes.Add(LanguageManaging.Eng("Anotações", "Annotations"));
                masterANode.ForeColor = Color.FromArgb(96, 48, 0);
                setImgListIndexIfExists(masterANode, "annot");
                HideCheckBox(this, masterANode);

                masterANode.Nodes.AddRange(
                    library.AnnotEntries.Values.Select(ae => new LibGeoTreeViewNode(ae)).ToArray());
            }

            if (raws)
            {
                var masterRNode = Nodes.Add(LanguageManaging.Eng("Dados Brutos", "Raw Data"));
                masterRNode.ForeColor = Color.FromArgb(48, 48, 0);
                setImgListIndexIfExists(masterRNode, "raw");
                HideCheckBox(this, masterRNode);

                masterRNode.Nodes.AddRange(
                    library.RawEntries.Values.Select(rt => new LibGeoTreeViewNode(rt)).ToArray());
            }

            if (customTables)
            {
                var masterTNode = Nodes.Add(LanguageManaging.Eng("Tabelas Customizadas", "Custom Tables"));
                masterTNode.ForeColor = Color.FromArgb(0, 48, 48);
                setImgListIndexIfExists(masterTNode, "custom");
                HideCheckBox(this, masterTNode);

                masterTNode.Nodes.AddRange(
                    library.ArrayEntries.Values.OfType<CustomTableEntryFile>() // custom tables are not GEO entries
                           .Select(tc => new LibGeoTreeViewNode(tc)).ToArray());
            }

            // Called after every category is built, so all levels are visible at once.
            ExpandAll();
        }

        /// <summary>
        /// Walks the tree in pre-order. A header node is not yielded, but its children are still
        /// visited.
        /// </summary>
        private IEnumerable<LibGeoTreeViewNode> getAllSubNodes(TreeNode node)
        {
            if(node is LibGeoTreeViewNode gnode)
            {
                yield return gnode;
            }

            foreach(TreeNode nd in node.Nodes)
            {
                foreach (LibGeoTreeViewNode gnode2 in getAllSubNodes(nd))
                    yield return gnode2;
            }
        }

        // Owner-drawn text: entry nodes take the colour of their category.
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            // Colour precedence: highlight text for a selected node, then the entry's effective
            // colour, then the node's own ForeColor, falling back to the tree's ForeColor when
            // that is empty.
            Color color = selected ? SystemColors.HighlightText
                        : e.Node is LibGeoTreeViewNode gnode ? gnode.GetEffectiveForeColor()
                        : e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor;
            if (selected)
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            // NoPrefix makes an '&' in an entry name draw literally instead of as a mnemonic
            // underline.
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, e.Bounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            base.OnDrawNode(e);
        }

        public bool IsCurrentNodeFromLib => base.SelectedNode != null && base.SelectedNode is LibGeoTreeViewNode;

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Cancelling the selection of header nodes keeps the current selection when a category
            // header is clicked, so SelectedNode is always an entry node or null.
            e.Cancel = !(e.Node is LibGeoTreeViewNode);
            base.OnBeforeSelect(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);

            // The event is raised only for these actions and only for entry nodes;
            // base.OnAfterSelect runs first, so AfterSelect subscribers are notified before
            // LibNodeSelected.
            if (e.Action.HasAny(TreeViewAction.ByKeyboard, TreeViewAction.ByMouse, TreeViewAction.Unknown))
            {
                if (e.Node is LibGeoTreeViewNode gnode)
                {
                    LibNodeSelected(this, gnode);
                }
            }
        }
    }
}
