/*
 * Lets the user pick one group of input files and choose which of its files to load. AddGroups
 * wraps each group's InputFiles in PlatformSelectionItems, links their strict dependants and adds
 * a toolstrip button per new group name. OnShown simulates a click on the first button, which sets
 * SelectedGroup; that setter rebuilds the tree through refreshItems, one parent LeafNode per file
 * InfoType. Parent nodes report edits to commitNodeEdit, which decides whether OK is enabled, and
 * SelectedFiles afterwards reads the enabled, checked items of the chosen group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.Classes.Helpers;
using GEAP.Forms.Dialog.RawTreatment;
using GEAP.Forms.Help;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapCommon.Extensions;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.PreAnalysis
{
    public class PlatformSelectionDialog : DialogFormBase
    {
        #region Fields

        /// <summary>
        /// Shared by every group view: refreshItems clears and refills it each time the selected
        /// group changes.
        /// </summary>
        private readonly Aga.Controls.Tree.TreeModel _model;
        /// <summary>
        /// Key into PlatformItems; it stays empty until a platform button is clicked.
        /// </summary>
        private string _selectedGroup = string.Empty;

        private IContainer components;
        private Aga.Controls.Tree.TreeViewAdv treeView;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBox;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeFileName;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIcon;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeType;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeStatus;
        private PictureBox pbManufacturer;
        private ToolStrip tspPlatformList;
        private Button bOK;
        private Button bCancel;
        private ToolTip statusToolTip;
        private DocControl docControlDlg;

        #endregion

        #region Constructors

        public PlatformSelectionDialog()
        {
            InitializeComponent();

            // The status column's tooltip shows the hovered node's Text (see ToolTipProvider).
            nodeStatus.ToolTipProvider = new ToolTipProvider();
            _model = new Aga.Controls.Tree.TreeModel();
            treeView.Model = _model;

            PlatformItems = new HashTree<string, PlatformSelectionItem>();

            // The model and PlatformItems are created before this return, so the designer still
            // gets a usable form.
            if (DesignMode || this.IsDesignMode())
                return;

            // Column headers are only overridden for Portuguese; other languages keep the values
            // from the resources.
            if (LanguageManaging.CurrentLanguage != SupportedLanguages.Portuguese)
                return;

            treeView.Columns[0].Header = @"  Arquivo";
            treeView.Columns[1].Header = @"Tipo";
        }

        #endregion

        #region Properties

        public string SelectedGroup
        {
            get => _selectedGroup;
            // Every assignment rebuilds the tree, even when the value is unchanged.
            private set
            {
                _selectedGroup = value;
                refreshItems();
            }
        }

        /// <summary>
        /// These four properties flatten all groups, keeping items that have a file and filtering
        /// on the item's InfoType rather than the file's.
        /// </summary>
        private IEnumerable<InputFile> XSampleFiles => PlatformItems.SelectMany(it =>
                                                                                    it.Value.Where(pit => pit.File != null && pit.InfoType == FileCheck.InfoType.Sample)
                                                                                        .Select(pit => pit.File));

        private IEnumerable<InputFile> XPlatformFiles => PlatformItems.SelectMany(it =>
                                                                                      it.Value.Where(pit => pit.File != null && pit.InfoType == FileCheck.InfoType.Platform).Select(pit => pit.File));

        private IEnumerable<InputFile> XSeriesFiles => PlatformItems.SelectMany(it =>
                                                                                    it.Value.Where(pit => pit.File != null && pit.InfoType == FileCheck.InfoType.Series).Select(pit => pit.File));

        private IEnumerable<InputFile> XAnnotFiles => PlatformItems.SelectMany(it =>
                                                                                   it.Value.Where(pit => pit.File != null && pit.InfoType == FileCheck.InfoType.Annotation).Select(pit => pit.File));

        /// <summary>
        /// Only the currently selected group counts; items disabled by validation are excluded even
        /// when checked.
        /// </summary>
        public IEnumerable<InputFile> SelectedFiles => PlatformItems[_selectedGroup].Where(it => it.Enabled && it.IsChecked).Select(it => it.File);

        /// <summary>
        /// Maps each group name to its items; AddGroups appends to it and refreshItems reads from
        /// it.
        /// </summary>
        internal HashTree<string, PlatformSelectionItem> PlatformItems { get; }

        #endregion

        #region Methods

        internal void AddGroups(HashTree<string, InputFile> groups)
        {
            // Groups lacking Series or Sample files are dropped first, unless that would drop them
            // all.
            var updatedGroups = correctNamedGroups(groups);

            foreach (var group in updatedGroups.Keys)
            {
                // A button is created only once per group name, but items are still appended when
                // the same group arrives again.
                if (!PlatformItems.KeyExists(group))
                {
                    // The button text is cosmetic; the raw group name is kept in ToolTipText
                    // because the click handler uses it as the key.
                    var platformButton = new ToolStripButton(group.SemiCapitalize())
                    {
                        DisplayStyle = ToolStripItemDisplayStyle.Text,
                        AutoToolTip = false,
                        ToolTipText = group
                    };

                    tspPlatformList.Items.Add(platformButton);

                    //
                    // Coluna Plataforma visível se houver identificação
                    //
                    if (!tspPlatformList.Visible && !string.IsNullOrWhiteSpace(group))
                    {
                        tspPlatformList.Visible = true;
                    }
                }

                // A file starts both enabled and checked only when it is validated and its
                // required dependencies are solved.
                var items = updatedGroups[group].Select(f => new PlatformSelectionItem(f) {Enabled = f.Validated && f.RequiredDependenciesSolved, IsChecked = f.Validated && f.RequiredDependenciesSolved}).ToArray();

                //
                // Association between dependants and files
                //
                foreach (PlatformSelectionItem item in items)
                    foreach (PlatformSelectionItem targetDependency in items)
                    {
                        // Pairs every item with every other item in the group. Example: if file B
                        // has a required solved dependency linked to file A, B is added to
                        // A.StrictDependants; a required dependency with no linked file makes B a
                        // dependant of every other item in the group.
                        if (ReferenceEquals(item, targetDependency))
                            continue;

                        if (!targetDependency.File.HasAnySolvedDependency)
                            continue;

                        if (targetDependency.File.SolvedDependencies.Any(d => d.Required && (!d.HasLinkedFile || ReferenceEquals(d.LinkedFile, item.File))))
                            item.StrictDependants.Add(targetDependency);
                    }

                PlatformItems.Append(group, items);
            }
        }

        /// <summary>
        /// Keeps only groups containing at least one Series or Sample file; if no group qualifies,
        /// the original collection is returned unchanged.
        /// </summary>
        private static HashTree<string, InputFile> correctNamedGroups(HashTree<string, InputFile> groups)
        {
            var newDict = new HashTree<string, InputFile>();

            newDict.Append(groups
                .Where(g => g.Value
                    .Any(f => f.InfoType.HasAny(FileCheck.InfoType.Series, FileCheck.InfoType.Sample))));

            return !newDict.Any() ? groups : newDict;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Selects the first group as if its button were clicked, which fills the tree.
            if (PlatformItems.Count > 0)
                tspPlatformList_ItemClicked(tspPlatformList.Items[0], new ToolStripItemClickedEventArgs(tspPlatformList.Items[0]));

            // Recomputes the OK state even with no groups, when the empty model leaves OK
            // disabled.
            commitNodeEdit(this, _model);
        }

        private void PlatformSelectionDialog_Resize(object sender, EventArgs e)
        {
            // The first column absorbs all width changes; the type and status columns keep a fixed
            // share.
            treeView.Columns[0].Width = Width - 183;
        }

        /// <summary>
        /// OK is enabled when any Series file is enabled, checked and has full content. Failing
        /// that, Sample groups are weighed: each such file counts its FullSampleCount when it is a
        /// multi-sample file, else 1, and HasAtLeast is checked against 2. Example: two
        /// single-sample files count 2, and one multi-sample file with three samples counts 3.
        /// </summary>
        private void commitNodeEdit(object sender, Aga.Controls.Tree.TreeModel model)
        {
            var allLeafs = model.Nodes.OfType<LeafNode>();

            bool enable = false;

            if (allLeafs.Where(nd => nd.InfoType == FileCheck.InfoType.Series).Select(nd => (IEnumerable<PlatformSelectionItem>) nd.Nodes.OfType<PlatformSelectionItem>()).SelectMany(nd => nd).Any(pn => pn.Enabled && pn.IsChecked && pn.File.HasFullContent))
                enable = true;
            else if (allLeafs.Where(nd => nd.InfoType == FileCheck.InfoType.Sample).Select(nd => (IEnumerable<PlatformSelectionItem>) nd.Nodes.OfType<PlatformSelectionItem>()).Any(nd => nd.HasAtLeast(pn => pn.Enabled && pn.IsChecked && pn.File.HasFullContent ? (pn.File as IMultiSampleContentsFile)?.FullSampleCount ?? 1 : 0, 2)))
                enable = true;

            bOK.Enabled = enable;
        }

        private void refreshItems()
        {
            // Cleared before the key check, so an unknown group shows an empty tree rather than
            // stale nodes.
            _model.Nodes.Clear();

            if (!PlatformItems.KeyExists(_selectedGroup)) return;

            var groupedItems = PlatformItems[_selectedGroup];

            foreach (var g in groupedItems.GroupBy(nd => nd.File.InfoType))
            {
                // The parent is Checked when all children are checked, Unchecked when none are,
                // otherwise Indeterminate; it is enabled if any child is.
                var leafNode = new LeafNode(CheckHelpers.Translate(g.Key, true), g.Key)
                {
                    CheckState = g.All(it => it.IsChecked) ? CheckState.Checked : g.All(it => !it.IsChecked) ? CheckState.Unchecked : CheckState.Indeterminate,
                    Enabled = g.Any(it => it.Enabled),
                    Model = _model
                };
                // Checkbox edits on this node re-run the OK-button check.
                leafNode.CommitModelChanges += commitNodeEdit;

                foreach (PlatformSelectionItem item in g)
                {
                    leafNode.Nodes.Add(item);
                }

                _model.Nodes.Add(leafNode);
            }

            treeView.ExpandAll();

            //
            // Seleciona logomarca do fabricante de acordo com os dados
            //
            var src = groupedItems.Where(nd => nd.File != null).Select(nd => nd.File).OrderByPredicates(f => f.DependenciesSolved).ThenByPredicates(f => !f.Source.HasAny(FileCheck.DataSource.GEO, FileCheck.DataSource.Other)).Select(f => f.Source).FirstOrDefaultValue(FileCheck.DataSource.Other);

            // The logo source comes from the group's files, ranked first by solved dependencies,
            // then preferring a source other than GEO or Other. An empty group falls back to Other
            // and shows the generic logo.
            switch (src)
            {
                case FileCheck.DataSource.Affymetrix:
                    pbManufacturer.Image = Properties.Resources.LogoAffy;
                    break;
                case FileCheck.DataSource.Illumina:
                    pbManufacturer.Image = Properties.Resources.LogoIllumina;
                    break;
                case FileCheck.DataSource.Agilent:
                    pbManufacturer.Image = Properties.Resources.LogoAgilent;
                    break;
                case FileCheck.DataSource.GenePix:
                    pbManufacturer.Image = Properties.Resources.LogoGenePix;
                    break;
                case FileCheck.DataSource.GEO:
                    pbManufacturer.Image = Properties.Resources.LogoGEO;
                    break;
                default:
                    pbManufacturer.Image = Properties.Resources.LogoGeneric;
                    break;
            }

            // The OK state must reflect the newly shown group.
            commitNodeEdit(null, _model);
        }

        private void tspPlatformList_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Clicking the already checked button does nothing, so the tree is not rebuilt
            // needlessly.
            if (e.ClickedItem is ToolStripButton clickedBtn && !clickedBtn.Checked)
            {
                foreach (ToolStripButton tBtn in tspPlatformList.Items)
                {
                    tBtn.Checked = ReferenceEquals(tBtn, clickedBtn);
                    // Bold marks the active group; a new Font is built for each button on every
                    // switch.
                    tBtn.Font = new Font(tBtn.Font, ReferenceEquals(tBtn, clickedBtn) ? FontStyle.Bold : FontStyle.Regular);
                }

                // Uses the raw group name; the setter then rebuilds the tree.
                SelectedGroup = clickedBtn.ToolTipText;
            }
        }

        private void tspPlatformList_Paint(object sender, PaintEventArgs e)
        {
            // Paints the strip background in the plain control color.
            e.Graphics.Clear(SystemColors.Control);
        }

        private void treeView_NodeMouseClick(object sender, Aga.Controls.Tree.TreeNodeAdvMouseEventArgs e)
        {
            // Only file items react; group parent nodes have no PlatformSelectionItem tag.
            if (!(e.Node.Tag is PlatformSelectionItem nData))
                return;

            var locPoint = new Point(e.X + 32, e.Y + 96);

            // Column 2 is the status column. If the file has warnings, they are shown one per line
            // at the cursor; otherwise the status text is shown, offset from the cursor, for 800
            // ms.
            if (e.Control.Column == 2 && nData.File.Warnings.Any())
                statusToolTip.Show(string.Join("\n", nData.File.Warnings), this, e.X, e.Y);
            else
                statusToolTip.Show(nData.StatusTooltipText, this, locPoint.X, locPoint.Y, 800);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and the doc control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the toolstrip, tree and resize events that drive the
        /// methods above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(PlatformSelectionDialog));
            var treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            var treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            var treeColumn3 = new Aga.Controls.Tree.TreeColumn();
            var docLegend1 = new DocLegend();
            var docLegend2 = new DocLegend();
            var docLegend3 = new DocLegend();
            var docLegend4 = new DocLegend();
            var docEmptyArea1 = new DocEmptyArea();
            var docEmptyArea2 = new DocEmptyArea();
            var docEmptyArea3 = new DocEmptyArea();
            tspPlatformList = new ToolStrip();
            bOK = new Button();
            bCancel = new Button();
            treeView = new Aga.Controls.Tree.TreeViewAdv();
            nodeCheckBox = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            nodeFileName = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeIcon = new Aga.Controls.Tree.NodeControls.NodeIcon();
            nodeType = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeStatus = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            statusToolTip = new ToolTip(components);
            pbManufacturer = new PictureBox();
            docControlDlg = new DocControl(components);
            ((ISupportInitialize) pbManufacturer).BeginInit();
            ((ISupportInitialize) docControlDlg).BeginInit();
            SuspendLayout();
            //
            // tspPlatformList
            //
            resources.ApplyResources(tspPlatformList, "tspPlatformList");
            tspPlatformList.GripStyle = ToolStripGripStyle.Hidden;
            tspPlatformList.Name = "tspPlatformList";
            tspPlatformList.RenderMode = ToolStripRenderMode.System;
            tspPlatformList.ItemClicked += tspPlatformList_ItemClicked;
            tspPlatformList.Paint += tspPlatformList_Paint;
            //
            // bOK
            //
            resources.ApplyResources(bOK, "bOK");
            bOK.DialogResult = DialogResult.OK;
            bOK.Name = "bOK";
            bOK.UseVisualStyleBackColor = true;
            //
            // bCancel
            //
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Name = "bCancel";
            bCancel.UseVisualStyleBackColor = true;
            //
            // treeView
            //
            treeView.AllowDragItems = false;
            resources.ApplyResources(treeView, "treeView");
            treeView.BackColor = SystemColors.Window;
            treeView.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(treeColumn1, "treeColumn1");
            resources.ApplyResources(treeColumn2, "treeColumn2");
            treeColumn2.TextAlign = HorizontalAlignment.Center;
            resources.ApplyResources(treeColumn3, "treeColumn3");
            treeColumn3.TextAlign = HorizontalAlignment.Center;
            treeView.Columns.Add(treeColumn1);
            treeView.Columns.Add(treeColumn2);
            treeView.Columns.Add(treeColumn3);
            treeView.Cursor = Cursors.Default;
            treeView.DragDropMarkColor = Color.Black;
            treeView.FullRowSelect = true;
            treeView.HideSelection = true;
            treeView.KeepNodesExpanded = true;
            treeView.LineColor = Color.Maroon;
            treeView.Model = null;
            treeView.Name = "treeView";
            treeView.NodeControls.Add(nodeCheckBox);
            treeView.NodeControls.Add(nodeFileName);
            treeView.NodeControls.Add(nodeIcon);
            treeView.NodeControls.Add(nodeType);
            treeView.NodeControls.Add(nodeStatus);
            treeView.ParentChildCheck = true;
            treeView.SelectedItemColor = Color.Silver;
            treeView.SelectedNode = null;
            treeView.ShowNodeToolTips = true;
            treeView.UseColumns = true;
            treeView.NodeMouseClick += treeView_NodeMouseClick;
            //
            // nodeCheckBox
            //
            nodeCheckBox.DataPropertyName = "CheckState";
            //
            // nodeFileName
            //
            nodeFileName.DataPropertyName = "Text";
            //
            // nodeType
            //
            nodeType.Column = 1;
            nodeType.DataPropertyName = "DataType";
            nodeType.TextAlign = HorizontalAlignment.Center;
            //
            // nodeStatus
            //
            nodeStatus.Column = 2;
            nodeStatus.DataPropertyName = "Status";
            nodeStatus.TextAlign = HorizontalAlignment.Center;
            //
            // statusToolTip
            //
            statusToolTip.ForeColor = Color.FromArgb(64, 0, 0);
            //
            // pbManufacturer
            //
            resources.ApplyResources(pbManufacturer, "pbManufacturer");
            pbManufacturer.Image = Properties.Resources.LogoGeneric;
            pbManufacturer.Name = "pbManufacturer";
            pbManufacturer.TabStop = false;
            //
            // docControlDlg
            //
            docControlDlg.ContainerControl = this;
            docControlDlg.CustomID = "platform-select";
            docControlDlg.DefocusMargin = new Padding(3);
            docControlDlg.DocTitle.English = "Platform Selection";
            docControlDlg.DocTitle.Portuguese = "Selecionar Plataforma";
            docControlDlg.DocumentPath = "refguide/preanalysis/platform-select";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Groups of files that can possibly be loaded";
            docLegend1.Description.Portuguese = "Grupos de arquivos que possivlmente poderão ser carregados";
            docLegend1.Height = 40;
            docLegend1.LabelBorderColor = Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Datasets groups";
            docLegend1.Title.Portuguese = "Grupos de datasets";
            docLegend1.Width = 368;
            docLegend1.X = 1;
            docLegend1.Y = 0;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Files to be loaded";
            docLegend2.Description.Portuguese = "Arquivos a serem carregados";
            docLegend2.Height = 248;
            docLegend2.LabelBorderColor = Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "File column";
            docLegend2.Title.Portuguese = "Coluna de arquivos";
            docLegend2.Width = 202;
            docLegend2.X = 16;
            docLegend2.Y = 80;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Name of the file format";
            docLegend3.Description.Portuguese = "Nome do formato de arquivo";
            docLegend3.Height = 248;
            docLegend3.LabelBorderColor = Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Type";
            docLegend3.Title.Portuguese = "Tipo";
            docLegend3.Width = 77;
            docLegend3.X = 220;
            docLegend3.Y = 80;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Validation status. Click on the symbol to display the legend.";
            docLegend4.Description.Portuguese = "Status de validação. Clique no símbolo para mostrar a legenda";
            docLegend4.Height = 248;
            docLegend4.LabelBorderColor = Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Status";
            docLegend4.Title.Portuguese = "Status";
            docLegend4.Width = 48;
            docLegend4.X = 299;
            docLegend4.Y = 80;
            docEmptyArea1.Height = 32;
            docEmptyArea1.Name = null;
            docEmptyArea1.Redirect.AppendContents = true;
            docEmptyArea1.Redirect.Target = typeof(TreatmentAffymetrix);
            docEmptyArea1.Width = 32;
            docEmptyArea1.X = 0;
            docEmptyArea1.Y = 342;
            docEmptyArea2.Height = 32;
            docEmptyArea2.Name = null;
            docEmptyArea2.Redirect.AppendContents = true;
            docEmptyArea2.Redirect.Target = typeof(TreatmentLimmaSingle);
            docEmptyArea2.Width = 32;
            docEmptyArea2.X = 32;
            docEmptyArea2.Y = 342;
            docEmptyArea3.Height = 32;
            docEmptyArea3.Name = null;
            docEmptyArea3.Redirect.AppendContents = true;
            docEmptyArea3.Redirect.Target = typeof(TreatmentIlluminaMatrix);
            docEmptyArea3.Width = 32;
            docEmptyArea3.X = 64;
            docEmptyArea3.Y = 342;
            docControlDlg.Elements.Add(docLegend1);
            docControlDlg.Elements.Add(docLegend2);
            docControlDlg.Elements.Add(docLegend3);
            docControlDlg.Elements.Add(docLegend4);
            docControlDlg.Elements.Add(docEmptyArea1);
            docControlDlg.Elements.Add(docEmptyArea2);
            docControlDlg.Elements.Add(docEmptyArea3);
            //
            // PlatformSelectionDialog
            //
            AcceptButton = bOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = bCancel;
            Controls.Add(bCancel);
            Controls.Add(bOK);
            Controls.Add(tspPlatformList);
            Controls.Add(pbManufacturer);
            Controls.Add(treeView);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PlatformSelectionDialog";
            Resize += PlatformSelectionDialog_Resize;
            ((ISupportInitialize) pbManufacturer).EndInit();
            ((ISupportInitialize) docControlDlg).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Nested

        /// <summary>
        /// Returns the node's Text as its tooltip, or "?" when the node or its tag is not a tree
        /// Node.
        /// </summary>
        private class ToolTipProvider : Aga.Controls.Tree.IToolTipProvider
        {
            #region Methods

            public string GetToolTip(Aga.Controls.Tree.TreeNodeAdv node)
            {
                return (node?.Tag as Aga.Controls.Tree.Node)?.Text ?? @"?";
            }

            #endregion
        }

        #endregion
    }
}
