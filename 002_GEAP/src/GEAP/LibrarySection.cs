/*
 * A library page that shows the current library's entries in a tree, shows the selected entry in a
 * detail panel, and offers exact-name search, format choice, deletion and opening a series in
 * pre-analysis. OnLoad fills the tree and then builds the search index from the tree's entry
 * nodes. Selecting a node stores the entry and node in fields that the button handlers read.
 * Deleting clears those fields, removes the node and rebuilds the index, so search never points at
 * the removed node.
 */
namespace GEAP
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using GeapUI.Drawing;
    using GEAP.Analysis.LibLoadingController;
    using GEAP.Data.DB;
    using GEAP.Data.DB.LibEntries;
    using GEAP.Dialogs.Library;
    using GEAP.FileChecking;
    using GEAP.FileChecking.Library;
    using GEAP.Helpers;
    using GEAP.Pages.Library;
    using System.Runtime.InteropServices;

    public sealed class LibrarySection : Page
    {
        /// <summary>
        /// GetKeyState sets the sign bit of its result while the key is held down, so a negative
        /// value means "pressed now".
        /// </summary>
        [DllImport("user32.dll")]
        private static extern short GetKeyState(Keys key);

        private GEAP.Data.DB.LibFile _currentLibEntry;
        private LibGeoTreeViewNode _currNode;
        /// <summary>
        /// Maps each upper-cased entry name to its tree node, so the Enter search ignores case;
        /// when two names differ only in case, the later node wins.
        /// </summary>
        private Dictionary<string, LibGeoTreeViewNode> _sourceNodes;
        private IContainer components;
        private ListBox lsbCustomTables;
        private ButtonForPages bOpenSeries;
        private LibGeoTreeView treeViewGEO;
        private SplitContainer splcEntries;
        private Label lbEntries;
        private Label lbCustomTables;
        private TextBox txbSearchEntries;
        private EntryBase entryBase;
        private ButtonForPages bFormats;
        private ButtonForPages bDelete;
        private ImageList imglsLibTypes;
        private PictureBox pbSearch;

        public LibrarySection(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            _sourceNodes = new Dictionary<string, LibGeoTreeViewNode>();
            InitializeComponent();

            // Turning off flicker in this page
            splcEntries.SetDoubleBuffered();
            splcEntries.Panel1.SetDoubleBuffered();
            treeViewGEO.SetDoubleBuffered();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Setting the correct position for pbSearch
            var newLoc = txbSearchEntries.PointToClient(PointToScreen(pbSearch.Location));
            // The new location is computed before reparenting because
            // PointToScreen(pbSearch.Location) reads the location in page coordinates; converting
            // it to textbox coordinates keeps the icon where it was drawn.
            pbSearch.Parent = txbSearchEntries;
            pbSearch.Location = newLoc;
            pbSearch.BackColor = Color.Transparent;

            // All entry kinds are loaded here, and this has to come before autoComplete_Update,
            // which reads treeViewGEO.LibEntryNodes.
            treeViewGEO.SetLibEntries(PageControl.CurrentLibrary, coreInfos: true, customTables: true,
                samples: true, platforms: true, rawData: true, annotations: true);

            autoComplete_Update();
        }

        private void autoComplete_Update()
        {
            // Both the lookup and the suggestion list are rebuilt from scratch, so names of
            // removed entries do not linger.
            _sourceNodes.Clear();
            var source = new AutoCompleteStringCollection();

            foreach (LibGeoTreeViewNode node in treeViewGEO.LibEntryNodes)
            {
                // For example, "Abc" and "ABC" share the key "ABC" and only the last node is kept,
                // yet both names are still offered as suggestions.
                _sourceNodes[node.LibEntry.EntryName.ToUpperInvariant()] = node;
                source.Add(node.LibEntry.EntryName);
            }

            txbSearchEntries.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txbSearchEntries.AutoCompleteCustomSource = source;
        }

        /// <summary>
        /// Gives the English label for the delete button; any InfoType without a case here maps to
        /// "Others".
        /// </summary>
        private string getInfoTypeName(GEAP.FileChecking.FileCheck.InfoType type)
        {
            switch (type)
            {
                case GEAP.FileChecking.FileCheck.InfoType.Série:
                    return "Series";

                case GEAP.FileChecking.FileCheck.InfoType.Amostra:
                    return "Samples";

                case GEAP.FileChecking.FileCheck.InfoType.Anotação:
                    return "Annotations";

                case GEAP.FileChecking.FileCheck.InfoType.Plataforma:
                    return "Platforms";

                default:
                    return "Others";
            }
        }

        private void treeViewGEO_LibNodeSelected(object sender, LibGeoTreeViewNode e)
        {
            // The chained assignment stores the entry in both the field and entryBase.LibFile,
            // then shows the panel and the delete button only when it is non-null; on null,
            // _currNode keeps its old value.
            if (bDelete.Visible = entryBase.Visible = (_currentLibEntry = entryBase.LibFile = e.LibEntry) != null)
            {
                _currNode = e;
                // Formats is offered only for a GeoEntryFile with at least one format; Open Series
                // also needs a series type with a chosen CurrentFormat.
                bFormats.Visible = e.LibEntry is GeoEntryFile geoFile && geoFile.Formats.Count > 0;
                bOpenSeries.Visible = e.LibEntry is GeoEntryFile geo1 && geo1.InfoType == FileCheck.InfoType.Série && geo1.CurrentFormat != null;
                // The Portuguese text uses the raw enum name, and the English text uses the mapped
                // label.
                bDelete.Text = LanguageManaging.Eng($"Deletar {e.LibEntry.InfoType}", $"Delete {getInfoTypeName(e.LibEntry.InfoType)}");
                entryBase.LabelColor = e.GetEffectiveForeColor();
            }
            else
            {
                bFormats.Visible = bOpenSeries.Visible = false;
            }
        }

        private void bFormats_Click(object sender, EventArgs e)
        {
            if (_currentLibEntry != null && _currentLibEntry is GeoEntryFile geoInfo)
            {
                using (GeoFormatsList f = new GeoFormatsList())
                {
                    f.EntryFile = geoInfo;
                    // The current format changes only on OK with a selection; visibility is
                    // refreshed because the dialog may have changed the format count.
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        if (f.SelectedFormat != null)
                        {
                            geoInfo.CurrentFormat = f.SelectedFormat;
                        }

                        bFormats.Visible = geoInfo.Formats.Count > 0;
                    }
                }
            }
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            if (_currentLibEntry != null)
            {
                // Deleting entry
                if (MessageBox.Show(LanguageManaging.Eng("O registro '" + _currentLibEntry.EntryName + "' e todos os seus componentes " +
                        "serão apagados da biblioteca. \nDeseja prosseguir?",
                        "The '" + _currentLibEntry.EntryName + "' entry and every related component will be deleted from library. \nContinue anyway?"),
                    LanguageManaging.Eng("Deleção de Dados", "Data deletion"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    WaitWindow.DoAsync(delegate
                    {
                        _currentLibEntry.Delete();
                    });

                    // Removing node
                    _currentLibEntry = null;
                    // The node is removed and the index rebuilt, so a later Enter search cannot
                    // select the deleted entry's node.
                    _currNode?.Remove();
                    _currNode = null;

                    autoComplete_Update();
                }
            }
        }

        private void txbSearchEntries_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must be exactly Enter with no modifiers, and the key must still be held;
            // only a full name match (case ignored) selects a node, so partial text does nothing.
            if (e.KeyData == Keys.Enter && GetKeyState(Keys.Enter) < 0)
            {
                var search = txbSearchEntries.Text.ToUpperInvariant();
                if (search.Length > 0 &&
                    _sourceNodes.ContainsKey(search))
                {
                    txbSearchEntries.Clear();
                    treeViewGEO.SelectedNode = _sourceNodes[search];
                }
            }
        }

        private void bOpenSeries_SettingPage(object sender, PageChangeEventArgs e)
        {
            // Page change is cancelled by default and allowed only when an entry is selected and
            // the target is a PreAnalysisSeries, which then receives the entry with
            // LoadMethod.LIB.
            e.Cancel = true;
            if (_currentLibEntry == null) return;

            if (e.TargetPage is PreAnalysisSeries pas)
            {
                pas.CurrentLibSeries = _currentLibEntry;
                pas.SeriesLoadMethod = LoadMethod.LIB;
                e.Cancel = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the custom-tables panel starts collapsed, and the owner-drawn tree uses
        /// 24-pixel rows and an image list with one image key per entry kind.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibrarySection));
            this.splcEntries = new System.Windows.Forms.SplitContainer();
            this.lbEntries = new System.Windows.Forms.Label();
            this.treeViewGEO = new GEAP.LibGeoTreeView();
            this.imglsLibTypes = new System.Windows.Forms.ImageList(this.components);
            this.lbCustomTables = new System.Windows.Forms.Label();
            this.lsbCustomTables = new System.Windows.Forms.ListBox();
            this.txbSearchEntries = new System.Windows.Forms.TextBox();
            this.entryBase = new GEAP.Pages.Library.EntryBase();
            this.bOpenSeries = new GEAP.ButtonForPages();
            this.bFormats = new GEAP.ButtonForPages();
            this.bDelete = new GEAP.ButtonForPages();
            this.pbSearch = new System.Windows.Forms.PictureBox();
            this.splcEntries.Panel1.SuspendLayout();
            this.splcEntries.Panel2.SuspendLayout();
            this.splcEntries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // splcEntries
            // 
            resources.ApplyResources(this.splcEntries, "splcEntries");
            this.splcEntries.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splcEntries.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SetHelpTextEnglish(this.splcEntries, "");
            this.SetHelpTextPtBR(this.splcEntries, "");
            this.splcEntries.Name = "splcEntries";
            // 
            // splcEntries.Panel1
            // 
            resources.ApplyResources(this.splcEntries.Panel1, "splcEntries.Panel1");
            this.splcEntries.Panel1.Controls.Add(this.lbEntries);
            this.splcEntries.Panel1.Controls.Add(this.treeViewGEO);
            // 
            // splcEntries.Panel2
            // 
            resources.ApplyResources(this.splcEntries.Panel2, "splcEntries.Panel2");
            this.splcEntries.Panel2.Controls.Add(this.lbCustomTables);
            this.splcEntries.Panel2.Controls.Add(this.lsbCustomTables);
            this.splcEntries.Panel2Collapsed = true;
            // 
            // lbEntries
            // 
            resources.ApplyResources(this.lbEntries, "lbEntries");
            this.SetHelpTextEnglish(this.lbEntries, "");
            this.SetHelpTextPtBR(this.lbEntries, "");
            this.lbEntries.Name = "lbEntries";
            // 
            // treeViewGEO
            // 
            resources.ApplyResources(this.treeViewGEO, "treeViewGEO");
            this.treeViewGEO.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.SetHelpTextEnglish(this.treeViewGEO, "");
            this.SetHelpTextPtBR(this.treeViewGEO, "");
            this.treeViewGEO.HideSelection = false;
            this.treeViewGEO.ImageList = this.imglsLibTypes;
            this.treeViewGEO.ItemHeight = 24;
            this.treeViewGEO.Name = "treeViewGEO";
            this.treeViewGEO.LibNodeSelected += new System.EventHandler<GEAP.LibGeoTreeViewNode>(this.treeViewGEO_LibNodeSelected);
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
            resources.ApplyResources(this.txbSearchEntries, "txbSearchEntries");
            this.txbSearchEntries.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txbSearchEntries.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.SetHelpTextEnglish(this.txbSearchEntries, "");
            this.SetHelpTextPtBR(this.txbSearchEntries, "");
            this.txbSearchEntries.Name = "txbSearchEntries";
            this.txbSearchEntries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbSearchEntries_KeyDown);
            // 
            // entryBase
            // 
            resources.ApplyResources(this.entryBase, "entryBase");
            this.entryBase.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.SetHelpTextEnglish(this.entryBase, "");
            this.SetHelpTextPtBR(this.entryBase, "");
            this.entryBase.LabelColor = System.Drawing.SystemColors.ControlDarkDark;
            this.entryBase.Name = "entryBase";
            // 
            // bOpenSeries
            // 
            resources.ApplyResources(this.bOpenSeries, "bOpenSeries");
            this.bOpenSeries.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bOpenSeries.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bOpenSeries.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bOpenSeries.BorderColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bOpenSeries.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bOpenSeries.BorderColorPushed = System.Drawing.Color.Lime;
            this.bOpenSeries.BorderTexture = GEAP.Properties.Resources.BorderButton01;
            this.bOpenSeries.FillWithBorderTemplate = true;
            this.bOpenSeries.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bOpenSeries, "");
            this.SetHelpTextPtBR(this.bOpenSeries, "");
            this.bOpenSeries.Name = "bOpenSeries";
            this.bOpenSeries.NewPageShortTitle.English = "Pré-Análise (Séries)";
            this.bOpenSeries.NewPageShortTitle.Portuguese = "Pré-Análise (Séries)";
            this.bOpenSeries.NewPageTitle.English = "Pré-Análise";
            this.bOpenSeries.NewPageTitle.Portuguese = "Pré-Análise";
            this.bOpenSeries.PageChangeActive = true;
            this.bOpenSeries.PageChangeType = typeof(GEAP.PreAnalysisSeries);
            this.bOpenSeries.PagesBefore = 1;
            this.bOpenSeries.ShowBordersIfFocused = true;
            this.bOpenSeries.Transparency = 0;
            this.bOpenSeries.UseVisualStyleBackColor = false;
            this.bOpenSeries.SettingPage += new System.EventHandler<GEAP.PageChangeEventArgs>(this.bOpenSeries_SettingPage);
            // 
            // bFormats
            // 
            resources.ApplyResources(this.bFormats, "bFormats");
            this.bFormats.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bFormats.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bFormats.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bFormats.BorderColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bFormats.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.bFormats.BorderColorPushed = System.Drawing.Color.OrangeRed;
            this.bFormats.BorderTexture = GEAP.Properties.Resources.BorderButton01;
            this.bFormats.FillWithBorderTemplate = true;
            this.bFormats.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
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
            resources.ApplyResources(this.bDelete, "bDelete");
            this.bDelete.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bDelete.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bDelete.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bDelete.BorderColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(124)))), ((int)(((byte)(124)))));
            this.bDelete.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.bDelete.BorderColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.bDelete.BorderTexture = GEAP.Properties.Resources.BorderButton01;
            this.bDelete.FillWithBorderTemplate = true;
            this.bDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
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
            resources.ApplyResources(this.pbSearch, "pbSearch");
            this.pbSearch.BackColor = System.Drawing.SystemColors.Window;
            this.pbSearch.BackgroundImage = GEAP.Properties.Resources.Search_Mini;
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
            this.splcEntries.Panel1.ResumeLayout(false);
            this.splcEntries.Panel2.ResumeLayout(false);
            this.splcEntries.Panel2.PerformLayout();
            this.splcEntries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
