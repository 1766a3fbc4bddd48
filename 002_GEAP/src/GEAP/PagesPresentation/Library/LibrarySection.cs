/*
 * Shows the stored library as a tree, lets the user find an entry by name, and acts on the
 * selected entry: show its details, delete it, pick a dataset format, or open it in a series
 * pre-analysis page. OnLoad fills the tree and then builds the search index from its nodes.
 * Selecting a node goes through CurrentTreeNode, which keeps _currentLibEntry, the details panel
 * and the buttons' visibility in step. The button handlers read _currentLibEntry. Deleting an
 * entry removes its node and rebuilds the index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GeapSDK.Language;

using GeapUI.Paging;
using GeapUI.Drawing;

using GEAP.Properties;
using GEAP.Enums;
using GEAP.Pages.PreAnalysis;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.Library;
using GEAP.Controls.Improved;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Library;

using GEAP.StaticMethods.Locals;
using FileChecking = GEAP.StaticMethods.Locals.FileChecking;
using GEAP.StaticMethods.Extensions;

#pragma warning disable IDE1006 // Naming Styles

namespace GEAP.Pages.Library
{
    public sealed class LibrarySection : Controls.Improved.Page
    {
        /// <summary>
        /// Armazena a última seleção feita pelo usuário, e sua arvore original
        /// </summary>
        private LibFile _currentLibEntry = null;
        /// <summary>
        /// Selected tree node. Its setter also writes _currentLibEntry, so only assign through
        /// CurrentTreeNode to keep the two in step.
        /// </summary>
        private LibGeoTreeViewNode _currNode = null;
        /// <summary>
        /// Search index keyed by the upper-cased entry name, which makes the Enter lookup
        /// case-insensitive. If two entries share a name apart from case, the node added last wins.
        /// </summary>
        private readonly Dictionary<string, LibGeoTreeViewNode> _sourceNodes;

        /// <summary>
        /// Setting this is the one place that decides what the details panel and the three action
        /// buttons show for the new selection.
        /// </summary>
        private LibGeoTreeViewNode CurrentTreeNode
        {
            get { return _currNode; }
            set
            {
                // Only these four info types get a display label. Any other type gives an empty
                // string, so the delete button then reads just "Delete " with nothing after it.
                string getInfoTypeName(FileChecking.FileCheck.InfoType type)
                {
                    switch (type)
                    {
                        case FileChecking.FileCheck.InfoType.Series:
                        case FileChecking.FileCheck.InfoType.Sample:
                        case FileChecking.FileCheck.InfoType.Platform:
                        case FileChecking.FileCheck.InfoType.Annotation:
                            return EnumHelpers.GetDisplayText(type);
                        default:
                            return "";
                    }
                }

                _currNode = value;

                // One null test covers both a null node and a node with no entry. Either case
                // clears _currentLibEntry and entryBase and hides the panel and the delete button.
                bool hasEntry = (_currentLibEntry = entryBase.LibFile = value?.LibEntry) != null;
                entryBase.Visible = hasEntry;
                bDelete.Visible = hasEntry;

                if (hasEntry)
                {
                    LibFile le = value.LibEntry;
                    string entName = (le != null) ? getInfoTypeName(le.InfoType) : "";

                    if (le is GeoEntryFile geo)
                    {
                        // For GEO entries, formats are offered only if at least one exists.
                        // Opening is allowed only for a Series that already has a CurrentFormat.
                        // For example, a Sample with two formats shows Formats but hides Open.
                        bFormats.Visible = geo.Formats.Count > 0;
                        bOpenSeries.Visible = geo.InfoType == FileChecking.FileCheck.InfoType.Series && geo.CurrentFormat != null;
                    }
                    else if (le is CustomTableEntryFile)
                    {
                        // Custom tables and raw entries can always be opened. They replace the
                        // type label with their own name.
                        entName = LanguageManaging.Eng("Tabela", "Table");
                        bFormats.Visible = false;
                        bOpenSeries.Visible = true;
                    }
                    else if (le is RawEntryFile)
                    {
                        entName = "RAW";
                        bFormats.Visible = false;
                        bOpenSeries.Visible = true;
                    }
                    else
                    {
                        bFormats.Visible = false;
                        bOpenSeries.Visible = false;
                    }

                    bDelete.Text = LanguageManaging.Eng("Deletar", "Delete") + " " + entName;
                    // The panel label takes the node's drawn text color, so both look the same.
                    entryBase.LabelColor = value.GetEffectiveForeColor();
                }
                else
                    bFormats.Visible = bOpenSeries.Visible = false;
            }
        }

        public LibrarySection(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            _sourceNodes = new Dictionary<string, LibGeoTreeViewNode>();

            InitializeComponent();

            // Double buffering on the split panel and the tree reduces flicker when they redraw.
            DrawingForms.SetDoubleBuffered(splcEntries);
            DrawingForms.SetDoubleBuffered(splcEntries.Panel1);
            DrawingForms.SetDoubleBuffered(treeViewGEO);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The icon's position is converted from page coordinates to the textbox's client
            // coordinates before it is reparented, so it stays on the same spot on screen.
            // Changing Parent first would make this conversion wrong.
            Point imgLocBase = txbSearchEntries.PointToClient(this.PointToScreen(pbSearch.Location));
            pbSearch.Parent = txbSearchEntries;
            pbSearch.Location = imgLocBase;
            pbSearch.BackColor = System.Drawing.Color.Transparent;

            // The tree must be filled before autoComplete_Update, because the index is read from
            // the tree's nodes.
            treeViewGEO.SetLibEntries(ParentPageControl.CurrentLibrary, true, true, true, true, true, true, false);
            autoComplete_Update();
        }

        private void autoComplete_Update()
        {
            // Rebuilds from scratch so that removed entries drop out of both the lookup and the
            // suggestions.
            _sourceNodes.Clear();
            AutoCompleteStringCollection sourceList = new AutoCompleteStringCollection();
            foreach (LibGeoTreeViewNode node in treeViewGEO.LibEntryNodes)
            {
                // The key is upper-cased for lookup, while the suggestion list keeps the original
                // casing for display.
                _sourceNodes[node.LibEntry.EntryName.ToUpperInvariant()] = node;
                sourceList.Add(node.LibEntry.EntryName);
            }

            txbSearchEntries.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txbSearchEntries.AutoCompleteCustomSource = sourceList;
        }

        private void treeViewGEO_LibNodeSelected(object sender, LibGeoTreeViewNode e)
        {
            CurrentTreeNode = e;
        }

        private void bFormats_Click(object sender, EventArgs e)
        {
            GeoEntryFile lefGEO;
            // Formats exist only for GEO entries. For other entry kinds the click does nothing.
            if (_currentLibEntry != null && (lefGEO = _currentLibEntry as GeoEntryFile) != null)
            {
                using (GeoFormatsList geoGUI = new GeoFormatsList()
                {
                    EntryFile = lefGEO
                })
                    if (geoGUI.ShowDialog() == DialogResult.OK)
                    {
                        // If the user confirms with no format chosen, the current format is kept.
                        // Visibility is then refreshed from the format count.
                        if (geoGUI.SelectedFormat != null)
                            lefGEO.CurrentFormat = geoGUI.SelectedFormat;
                        bFormats.Visible = lefGEO.Formats.Count > 0;
                    }
            }
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            // The confirmation defaults to the second button (No), so pressing Enter by accident
            // does not delete anything.
            if (_currentLibEntry != null && MessageBox.Show(LanguageManaging.Eng("O registro '" + _currentLibEntry.EntryName + "' e todos os seus componentes serão apagados da biblioteca. \n" +
                                                                                 "Deseja prosseguir?",
                                                                                 "The '" + _currentLibEntry.EntryName + "' entry and every related component will be deleted from library. \n" +
                                                                                 "Continue anyway?"), LanguageManaging.Eng("Deleção de Dados", "Data deletion"), MessageBoxButtons.YesNo,
                                                                                 MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                WaitWindow.DoAsync(() => _currentLibEntry.Delete());
                _currentLibEntry = null;

                // The node is removed from the tree first. Setting CurrentTreeNode to null then
                // hides the panel and buttons, and the index is rebuilt so the deleted name no
                // longer matches a search.
                CurrentTreeNode?.Remove();
                CurrentTreeNode = null;
                autoComplete_Update();
            }
        }

        private bool checkKeyDown(KeyEventArgs e, Keys keys)
        {
            // On Windows the key must also be held down right now. GetKeyState sets the high bit
            // when the key is down, so the short value is negative.
            if (Compatibility.IsWindows)
                return e.KeyData == keys && NativeMethods.GetKeyState(keys) < 0;
            return e.KeyData == keys;
        }

        private void txbSearchEntries_KeyDown(object sender, KeyEventArgs e)
        {
            if (checkKeyDown(e, Keys.Enter))
            {
                // Only an exact match of the whole name counts. For example, "gse123" becomes
                // "GSE123" and selects the node for the entry named GSE123. Partial text does
                // nothing.
                string s = txbSearchEntries.Text.ToUpperInvariant();
                if (s.Length > 0 && _sourceNodes.ContainsKey(s))
                {
                    txbSearchEntries.Clear();
                    treeViewGEO.SelectedNode = _sourceNodes[s];
                }
            }
        }
    
        private void bOpenSeries_SettingPage(object sender, PageChangeEventArgs e)
        {
            // The page change is cancelled by default. It goes ahead only if an entry is selected
            // and the target page is a PreAnalysisSeries.
            e.Cancel = true;

            if (_currentLibEntry != null)
            {
                PreAnalysisSeries page;
                if ((page = e.TargetPage as PreAnalysisSeries) != null)
                {
                    // The target page is set to load from the library and is given the selected
                    // entry before it is shown.
                    page.SeriesLoadMethod = LoadMethod.LIB;
                    page.CurrentLibSeries = _currentLibEntry;

                    e.Cancel = false;
                }
            }
        }

        public override string DefaultPageName => "Library";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The custom-tables panel starts collapsed. The image keys are added in
        /// index order 0 to 6, one per entry type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DocLegend docLegend1 = new DocLegend();
            DocLegend docLegend2 = new DocLegend();
            DocLegend docLegend3 = new DocLegend();
            DocLegend docLegend4 = new DocLegend();
            DocLegend docLegend5 = new DocLegend();
            DocLegend docLegend6 = new DocLegend();
            DocLegend docLegend7 = new DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibrarySection));
            this.splcEntries = new System.Windows.Forms.SplitContainer();
            this.lbEntries = new System.Windows.Forms.Label();
            this.treeViewGEO = new GEAP.Controls.Improved.LibGeoTreeView();
            this.imglsLibTypes = new System.Windows.Forms.ImageList(this.components);
            this.lbCustomTables = new System.Windows.Forms.Label();
            this.lsbCustomTables = new System.Windows.Forms.ListBox();
            this.txbSearchEntries = new System.Windows.Forms.TextBox();
            this.entryBase = new EntryBase();
            this.bOpenSeries = new GEAP.Controls.Improved.ButtonForPages();
            this.bFormats = new GEAP.Controls.Improved.ButtonForPages();
            this.bDelete = new GEAP.Controls.Improved.ButtonForPages();
            this.pbSearch = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splcEntries)).BeginInit();
            this.splcEntries.Panel1.SuspendLayout();
            this.splcEntries.Panel2.SuspendLayout();
            this.splcEntries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.CustomID = "libsection";
            this.pageDocCtrl.DocTitle.English = "Pagina";
            this.pageDocCtrl.DocTitle.Portuguese = "Pagina";
            this.pageDocCtrl.DocumentPath = "refguide/datastorage/library";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Allows searching the library queries by code or title";
            docLegend1.Height = 20;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Search bar";
            docLegend1.Width = 208;
            docLegend1.X = 8;
            docLegend1.Y = 6;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Displays the saved data. The data can be categorized as Series, Samples, Platforms, Raw data, Annotations, and Custom Tables.";
            docLegend2.Height = 360;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "List of stored Library data";
            docLegend2.Width = 208;
            docLegend2.X = 8;
            docLegend2.Y = 32;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "The identifier for the selected library data. Some data has specific prefixes, such as Series (GSE), Samples (GSM), and Custom Tables (GCT).";
            docLegend3.Height = 32;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Stored data identifier";
            docLegend3.Width = 456;
            docLegend3.X = 230;
            docLegend3.Y = 11;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Displays brief information about the stored data, including title, date, and manufacturer.";
            docLegend4.Height = 304;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Stored data description";
            docLegend4.Width = 472;
            docLegend4.X = 222;
            docLegend4.Y = 48;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Deletes the stored data entirely";
            docLegend5.Height = 35;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Delete stored data";
            docLegend5.Width = 144;
            docLegend5.X = 224;
            docLegend5.Y = 360;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = "Presents multiple formats of datasets. This option is only available for Series.";
            docLegend6.Height = 35;
            docLegend6.LabelBorderColor = System.Drawing.Color.White;
            docLegend6.Name = null;
            docLegend6.Redirect.AppendContents = true;
            docLegend6.Redirect.Target = typeof(GEAP.Forms.Dialog.Library.GeoFormatsList);
            docLegend6.Title.English = "Dataset formats";
            docLegend6.Width = 144;
            docLegend6.X = 380;
            docLegend6.Y = 360;
            docLegend7.AssociatedControl = null;
            docLegend7.Description.English = "Initializes a preanalysis using the selected series and format. This button is only available for Series and Custom Tables.";
            docLegend7.Height = 35;
            docLegend7.LabelBorderColor = System.Drawing.Color.White;
            docLegend7.Name = null;
            docLegend7.Title.English = "Start analysis";
            docLegend7.Width = 152;
            docLegend7.X = 536;
            docLegend7.Y = 360;
            this.pageDocCtrl.Elements.Add(docLegend1);
            this.pageDocCtrl.Elements.Add(docLegend2);
            this.pageDocCtrl.Elements.Add(docLegend3);
            this.pageDocCtrl.Elements.Add(docLegend4);
            this.pageDocCtrl.Elements.Add(docLegend5);
            this.pageDocCtrl.Elements.Add(docLegend6);
            this.pageDocCtrl.Elements.Add(docLegend7);
            // 
            // splcEntries
            // 
            this.splcEntries.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splcEntries.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SetHelpTextEnglish(this.splcEntries, "");
            this.SetHelpTextPtBR(this.splcEntries, "");
            resources.ApplyResources(this.splcEntries, "splcEntries");
            this.splcEntries.Name = "splcEntries";
            // 
            // splcEntries.Panel1
            // 
            this.splcEntries.Panel1.Controls.Add(this.lbEntries);
            this.splcEntries.Panel1.Controls.Add(this.treeViewGEO);
            // 
            // splcEntries.Panel2
            // 
            this.splcEntries.Panel2.Controls.Add(this.lbCustomTables);
            this.splcEntries.Panel2.Controls.Add(this.lsbCustomTables);
            this.splcEntries.Panel2Collapsed = true;
            // 
            // lbEntries
            // 
            this.SetHelpTextEnglish(this.lbEntries, "");
            this.SetHelpTextPtBR(this.lbEntries, "");
            resources.ApplyResources(this.lbEntries, "lbEntries");
            this.lbEntries.Name = "lbEntries";
            // 
            // treeViewGEO
            // 
            resources.ApplyResources(this.treeViewGEO, "treeViewGEO");
            this.treeViewGEO.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.SetHelpTextEnglish(this.treeViewGEO, "");
            this.SetHelpTextPtBR(this.treeViewGEO, "");
            this.treeViewGEO.HideSelection = false;
            this.treeViewGEO.ImageList = this.imglsLibTypes;
            this.treeViewGEO.ItemHeight = 24;
            this.treeViewGEO.Name = "treeViewGEO";
            this.treeViewGEO.LibNodeSelected += new System.EventHandler<GEAP.Controls.Improved.LibGeoTreeViewNode>(this.treeViewGEO_LibNodeSelected);
            // 
            // imglsLibTypes
            // 
            this.imglsLibTypes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsLibTypes.ImageStream")));
            this.imglsLibTypes.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsLibTypes.Images.SetKeyName(0, "none.png");
            this.imglsLibTypes.Images.SetKeyName(1, "series.png");
            this.imglsLibTypes.Images.SetKeyName(2, "sample.png");
            this.imglsLibTypes.Images.SetKeyName(3, "platform.png");
            this.imglsLibTypes.Images.SetKeyName(4, "raw.png");
            this.imglsLibTypes.Images.SetKeyName(5, "annot.png");
            this.imglsLibTypes.Images.SetKeyName(6, "custom.png");
            // 
            // lbCustomTables
            // 
            resources.ApplyResources(this.lbCustomTables, "lbCustomTables");
            this.SetHelpTextEnglish(this.lbCustomTables, "");
            this.SetHelpTextPtBR(this.lbCustomTables, "");
            this.lbCustomTables.Name = "lbCustomTables";
            // 
            // lsbCustomTables
            // 
            resources.ApplyResources(this.lsbCustomTables, "lsbCustomTables");
            this.lsbCustomTables.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbCustomTables, "");
            this.SetHelpTextPtBR(this.lsbCustomTables, "");
            this.lsbCustomTables.Name = "lsbCustomTables";
            // 
            // txbSearchEntries
            // 
            this.txbSearchEntries.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txbSearchEntries.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.SetHelpTextEnglish(this.txbSearchEntries, "");
            this.SetHelpTextPtBR(this.txbSearchEntries, "");
            resources.ApplyResources(this.txbSearchEntries, "txbSearchEntries");
            this.txbSearchEntries.Name = "txbSearchEntries";
            this.txbSearchEntries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbSearchEntries_KeyDown);
            // 
            // entryBase
            // 
            this.entryBase.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.SetHelpTextEnglish(this.entryBase, "");
            this.SetHelpTextPtBR(this.entryBase, "");
            this.entryBase.LabelColor = System.Drawing.SystemColors.ControlDarkDark;
            resources.ApplyResources(this.entryBase, "entryBase");
            this.entryBase.Name = "entryBase";
            // 
            // bOpenSeries
            // 
            this.bOpenSeries.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bOpenSeries.BorderColorChecked = System.Drawing.Color.FromArgb(224, 224, 224);
            this.bOpenSeries.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bOpenSeries.BorderColorMouseOver = System.Drawing.Color.FromArgb(128, 255, 128);
            this.bOpenSeries.BorderColorNormal = System.Drawing.Color.FromArgb(192, 255, 192);
            this.bOpenSeries.BorderColorPushed = System.Drawing.Color.Lime;
            this.bOpenSeries.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bOpenSeries.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bOpenSeries, "bOpenSeries");
            this.bOpenSeries.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.SetHelpTextEnglish(this.bOpenSeries, "");
            this.SetHelpTextPtBR(this.bOpenSeries, "");
            this.bOpenSeries.Name = "bOpenSeries";
            this.bOpenSeries.NewPageShortTitle.English = "Pré-Análise (Séries)";
            this.bOpenSeries.NewPageShortTitle.Portuguese = "Pré-Análise (Séries)";
            this.bOpenSeries.NewPageTitle.English = "Pré-Análise";
            this.bOpenSeries.NewPageTitle.Portuguese = "Pré-Análise";
            this.bOpenSeries.PageChangeActive = true;
            this.bOpenSeries.PageChangeType = typeof(GEAP.Pages.PreAnalysis.PreAnalysisSeries);
            this.bOpenSeries.PagesBefore = 1;
            this.bOpenSeries.ShowBordersIfFocused = true;
            this.bOpenSeries.Transparency = 0;
            this.bOpenSeries.UseVisualStyleBackColor = false;
            this.bOpenSeries.SettingPage += new System.EventHandler<GeapUI.Paging.PageChangeEventArgs>(this.bOpenSeries_SettingPage);
            // 
            // bFormats
            // 
            this.bFormats.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bFormats.BorderColorChecked = System.Drawing.Color.FromArgb(224, 224, 224);
            this.bFormats.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bFormats.BorderColorMouseOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bFormats.BorderColorNormal = System.Drawing.Color.FromArgb(255, 192, 128);
            this.bFormats.BorderColorPushed = System.Drawing.Color.OrangeRed;
            this.bFormats.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bFormats.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bFormats, "bFormats");
            this.bFormats.ForeColor = System.Drawing.Color.FromArgb(128, 64, 0);
            this.SetHelpTextEnglish(this.bFormats, "");
            this.SetHelpTextPtBR(this.bFormats, "");
            this.bFormats.Name = "bFormats";
            this.bFormats.NewPageShortTitle.English = "Page";
            this.bFormats.NewPageShortTitle.Portuguese = "Page";
            this.bFormats.NewPageTitle.English = "Page";
            this.bFormats.NewPageTitle.Portuguese = "Page";
            this.bFormats.PageChangeActive = true;
            this.bFormats.PageChangeType = null;
            this.bFormats.PagesBefore = 0;
            this.bFormats.ShowBordersIfFocused = true;
            this.bFormats.Transparency = 0;
            this.bFormats.UseVisualStyleBackColor = false;
            this.bFormats.Click += new System.EventHandler(this.bFormats_Click);
            // 
            // bDelete
            // 
            this.bDelete.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bDelete.BorderColorChecked = System.Drawing.Color.FromArgb(224, 224, 224);
            this.bDelete.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bDelete.BorderColorMouseOver = System.Drawing.Color.FromArgb(255, 124, 124);
            this.bDelete.BorderColorNormal = System.Drawing.Color.FromArgb(255, 96, 96);
            this.bDelete.BorderColorPushed = System.Drawing.Color.FromArgb(255, 64, 64);
            this.bDelete.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bDelete.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bDelete, "bDelete");
            this.bDelete.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.SetHelpTextEnglish(this.bDelete, "");
            this.SetHelpTextPtBR(this.bDelete, "");
            this.bDelete.Name = "bDelete";
            this.bDelete.NewPageShortTitle.English = "Page";
            this.bDelete.NewPageShortTitle.Portuguese = "Page";
            this.bDelete.NewPageTitle.English = "Page";
            this.bDelete.NewPageTitle.Portuguese = "Page";
            this.bDelete.PageChangeActive = true;
            this.bDelete.PageChangeType = null;
            this.bDelete.PagesBefore = 0;
            this.bDelete.ShowBordersIfFocused = true;
            this.bDelete.Transparency = 0;
            this.bDelete.UseVisualStyleBackColor = false;
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // pbSearch
            // 
            this.pbSearch.BackColor = System.Drawing.SystemColors.Window;
            this.pbSearch.BackgroundImage = global::GEAP.Properties.Resources.Search_Mini;
            resources.ApplyResources(this.pbSearch, "pbSearch");
            this.SetHelpTextEnglish(this.pbSearch, "");
            this.SetHelpTextPtBR(this.pbSearch, "");
            this.pbSearch.Name = "pbSearch";
            this.pbSearch.TabStop = false;
            // 
            // LibrarySection
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.pbSearch);
            this.Controls.Add(this.entryBase);
            this.Controls.Add(this.txbSearchEntries);
            this.Controls.Add(this.splcEntries);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.bFormats);
            this.Controls.Add(this.bOpenSeries);
            this.Name = "LibrarySection";
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            this.splcEntries.Panel1.ResumeLayout(false);
            this.splcEntries.Panel2.ResumeLayout(false);
            this.splcEntries.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splcEntries)).EndInit();
            this.splcEntries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lsbCustomTables;
        private GEAP.Controls.Improved.ButtonForPages bOpenSeries;
        private GEAP.Controls.Improved.LibGeoTreeView treeViewGEO;
        private System.Windows.Forms.SplitContainer splcEntries;
        private System.Windows.Forms.Label lbEntries;
        private System.Windows.Forms.Label lbCustomTables;
        private System.Windows.Forms.TextBox txbSearchEntries;
        private EntryBase entryBase;
        private GEAP.Controls.Improved.ButtonForPages bFormats;
        private GEAP.Controls.Improved.ButtonForPages bDelete;
        private System.Windows.Forms.ImageList imglsLibTypes;
        private System.Windows.Forms.PictureBox pbSearch;
    }
}
