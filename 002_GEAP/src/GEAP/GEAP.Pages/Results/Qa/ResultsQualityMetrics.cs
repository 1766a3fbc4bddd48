/*
 * Shows the results of a quality analysis as a WinForms page, with nine metafile figures spread
 * over four tabs and a per-sample summary grid. Setting Results pushes every figure into its
 * picture box and rebuilds the grid. CurrentProject drives the save split button: it saves into
 * the current project when one is set and creates a new one otherwise. The export dialog and the
 * full-report viewer both build on the stored results. Export settings and the report HTML are
 * cached in fields after their first successful use.
 */
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.Options;
using GEAP.Pages.Analyses;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GEAP.Pages.Results
{
	public sealed class ResultsQualityMetrics : Page
	{
		#region Fields

		/// <summary>
		/// Target project for saving; while null, the save button goes to the new-project path.
		/// </summary>
		private Classes.Base.Data.DB.Entries.Projects.Project _currentProject;

		/// <summary>
		/// Stored only after the export dialog returns OK, so later exports reopen with the same
		/// settings object.
		/// </summary>
		private QualityExportParameters _exportPars;

		/// <summary>
		/// Report HTML built on the first Full Report click and reused by later clicks while it is
		/// non-empty.
		/// </summary>
		private string _previewHtml;

		/// <summary>
		/// Starts as an empty QualityResults from the constructor, so the export path has a
		/// non-null value before Results is ever set.
		/// </summary>
		private QualityResults _results;

		private IContainer components;

		private Label lbOverview;

		private DataGridView gridView;

		private Button bExport;

		private TabControl tabControl;

		private TabPage tpgSec1;

		private TabPage tpgSec2;

		private TabPage tpgSec3;

		private TabPage tpgSec4;

		private Label lbSec1;

		private Label lbSec2;

		private Label lbSec3;

		private Label lbSec4;

		private MetaPictureBox mpbFig12;

		private MetaPictureBox mpbFig13;

		private MetaPictureBox mpbFig11;

		private Label lbImg12;

		private Label lbImg13;

		private Label lbImg11;

		private Label lbImg22;

		private Label lbImg23;

		private Label lbImg21;

		private MetaPictureBox mpbFig22;

		private MetaPictureBox mpbFig23;

		private MetaPictureBox mpbFig21;

		private Label lbImg31;

		private Label lbImg32;

		private MetaPictureBox mpbFig31;

		private MetaPictureBox mpbFig32;

		private Label lbImg4;

		private MetaPictureBox mpbFig4;

		private ContextMenuStrip menuSaveProj;

		private ToolStripMenuItem projetoAtualToolStripMenuItem;

		private ToolStripMenuItem novoProjetoToolStripMenuItem;

		private Controls.External.SplitButton sbSaveProj;

		private DataGridViewTextBoxColumn colIndex;

		private DataGridViewTextBoxColumn colTitle;

		private DataGridViewTextBoxColumn colResult;

		private ContextMenuStrip cmsSamples;

		private ToolStripMenuItem verComoToolStripMenuItem;

		private ToolStripMenuItem verID;

		private ToolStripMenuItem verTitle;

		private Button bFullReport;

		private Classes.Base.Documentation.DocControl docControlSc1;

		private Classes.Base.Documentation.DocControl docControlSc2;

		private Classes.Base.Documentation.DocControl docControlSc3;

		private Classes.Base.Documentation.DocControl docControlSc4;

		#endregion Fields

		#region Properties

		internal Classes.Base.Data.DB.Entries.Projects.Project CurrentProject
		{
			get => _currentProject;

			set
			{
				_currentProject = value;
				// The assignment inside the condition enables the menu item exactly when a project
				// exists, and only then shows its title.
				if (projetoAtualToolStripMenuItem.Enabled = _currentProject != null)
				{
					projetoAtualToolStripMenuItem.Text = _currentProject.Title;
				}
			}
		}

		internal QualityResults Results
		{
			get => _results;

			set
			{
				// The value is dereferenced directly, so assigning null throws here. Because
				// _results is assigned last, a failure leaves the previous results stored.
				this.mpbFig11.AssignMetaFile(value.ImageHeatMap, "Heat Map");
				this.mpbFig12.AssignMetaFile(value.ImageHeatMapOut, "Heat Map Outliers");
				this.mpbFig13.AssignMetaFile(value.ImagePCA, "PCA");
				this.mpbFig21.AssignMetaFile(value.ImageBoxPlot, "Box Plot");
				this.mpbFig22.AssignMetaFile(value.ImageBoxPlotOut, "Box Plot Outliers");
				this.mpbFig23.AssignMetaFile(value.ImageDens, "Densities");
				this.mpbFig31.AssignMetaFile(value.ImageMA, "MA Plot");
				this.mpbFig32.AssignMetaFile(value.ImageMAOut, "MA Plot Outliers");
				this.mpbFig4.AssignMetaFile(value.ImageMsd, "MSD");

				// The grid is cleared first so that assigning Results again replaces the rows
				// instead of appending to them.
				this.gridView.Rows.Clear();
				foreach (QualitySummaryRow row in value.SummaryTable)
				{
					// Each summary row is converted explicitly to a three-item tuple that fills
					// the grid's three columns in order.
					var (index, sampleId, sampleTitle) = ((int, string, string))row;
					this.gridView.Rows.Add(index, sampleId, sampleTitle);
				}

				_results = value;
			}
		}

		#endregion Properties

		#region Constructors

		public ResultsQualityMetrics(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
		{
			_results = new QualityResults();
			InitializeComponent();
		}

		#endregion Constructors

		#region Methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				// An exception here is only written to the console. It also skips the remaining
				// cursor assignments, so later boxes keep their default cursor.
				mpbFig11.Cursor = CursorResources.CustomCursors.ZoomIn;
				mpbFig12.Cursor = CursorResources.CustomCursors.ZoomIn;
				mpbFig13.Cursor = CursorResources.CustomCursors.ZoomIn;
				mpbFig21.Cursor = CursorResources.CustomCursors.ZoomIn;
				mpbFig22.Cursor = CursorResources.CustomCursors.ZoomIn;
				mpbFig23.Cursor = CursorResources.CustomCursors.ZoomIn;
				mpbFig31.Cursor = CursorResources.CustomCursors.ZoomIn;
				mpbFig32.Cursor = CursorResources.CustomCursors.ZoomIn;
				mpbFig4.Cursor = CursorResources.CustomCursors.ZoomIn;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.GetType().Name + ": " + ex.Message);
			}
		}

		private void projetoAtualToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OverviewMethods.SaveProjectCurrent(CurrentProject, CurrentSession);
		}

		private void novoProjetoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Stops when the project list cannot be loaded or there is no session. On success, the
			// new project becomes current both here and in the parent control.
			if (!ParentPageControl.LoadProjectsIfNotExists(true) || CurrentSession == null) return;
			if (!OverviewMethods.SaveProjectNew(ParentPageControl.CurrentProjects, CurrentSession, out var p)) return;
			CurrentProject = p;
			ParentPageControl.CurrentProject = p;
		}

		private void verComo_Click(object sender, EventArgs e)
		{
			// Runs only when the session has data; the clicked item is passed on as the sender.
			if (CurrentSession?.Data is { } data)
			{
				Comparisons.ComparisonMethods.VerComo_TSMI_Click(sender, CurrentSession, data, verComoToolStripMenuItem, gridView);
			}
		}

		private void ResultsQualityMetrics_Load(object sender, EventArgs e)
		{
			// The sample display options are set up only when sample info exists; otherwise the
			// grid's context menu is removed.
			if (CurrentSession?.Data is { } data && !data.SamplesInfo.IsEmpty)
				Comparisons.ComparisonMethods.SamplesInfo_Options_Initialize(CurrentSession, data, verComoToolStripMenuItem, gridView);
			else gridView.ContextMenu = null;
		}

		private void sbSaveProj_Click(object sender, EventArgs e)
		{
			// A click on the main part of the split button picks the save path from whether a
			// project is already set.
			if (_currentProject != null) projetoAtualToolStripMenuItem_Click(sender, e);
			else novoProjetoToolStripMenuItem_Click(sender, e);
		}

		private void bExport_Click(object sender, EventArgs e)
		{
			// When settings were stored earlier, the dialog edits that same object; otherwise a
			// new one is built from the current results.
			var pars = _exportPars ?? new QualityExportParameters(_results, DocumentationManger);
			using var dlg = new QualityExportHtmlDialog(pars);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_exportPars = pars;
			}
		}

		private void bFullReport_Click(object sender, EventArgs e)
		{
			// Figures are embedded in the HTML and saved as PNG images.
			if (string.IsNullOrEmpty(_previewHtml))
				_previewHtml = new QualityExportParameters(Results, DocumentationManger)
				{
					Mode = QualityExportParameters.FiguresExportMode.Embed,
					ImageOptions = new GeapUI.Imaging.SaveImageOptions
					{ ImageFormat = (GeapUI.Imaging.SaveImageFormat)GeapUI.Imaging.NativeImageFormat.Png }
				}.GetSavedHTML();
			// If report generation gives empty or whitespace text, no viewer is opened.
			if (string.IsNullOrWhiteSpace(_previewHtml)) return;

			using var dlg = new WebBrowserDialog();
			dlg.Text = "Quality Analysis Report";
			dlg.SetHtml(_previewHtml);
			dlg.ShowDialog();
		}

		#endregion Methods

		#region Overridden Methods

		public override string DefaultPageName => "Quality Analysis Results";

		/// <summary>
		/// The page navigated back to by default is the analysis overview.
		/// </summary>
		public override Type? DefaultPreviousPageType => typeof(AnalysisOverview);

		#endregion Overridden Methods

		#region Visual Elements

		/// <inheritdoc />
		protected override void Dispose(bool disposing)
		{
			// The container owns both context menus and the four section doc controls, so
			// disposing it releases them.
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and the documentation overlays for the page and each tab, and wires
		/// the event handlers. Layout and initialization are suspended at the start and resumed at
		/// the end in the matching order.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			global::GEAP.Classes.Base.Documentation.DocReference docReference1 = new global::GEAP.Classes.Base.Documentation.DocReference();
			global::GEAP.Classes.Base.Documentation.DocLegend pageDocLegDocLegend = new global::GEAP.Classes.Base.Documentation.DocLegend();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsQualityMetrics));
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend6 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend7 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend8 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea1 = new global::GEAP.Classes.Base.Documentation.DocEmptyArea();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend9 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend10 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend11 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea2 = new global::GEAP.Classes.Base.Documentation.DocEmptyArea();
			global::GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea3 = new global::GEAP.Classes.Base.Documentation.DocEmptyArea();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend12 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend13 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea4 = new global::GEAP.Classes.Base.Documentation.DocEmptyArea();
			global::GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea5 = new global::GEAP.Classes.Base.Documentation.DocEmptyArea();
			global::GEAP.Classes.Base.Documentation.DocLegend docLegend14 = new global::GEAP.Classes.Base.Documentation.DocLegend();
			global::GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea6 = new global::GEAP.Classes.Base.Documentation.DocEmptyArea();
			tabControl = new Controls.Tabs.STabControl();
			tpgSec1 = new Controls.Tabs.STabPage();
			lbImg12 = new Label();
			lbImg13 = new Label();
			lbImg11 = new Label();
			mpbFig12 = new MetaPictureBox();
			mpbFig13 = new MetaPictureBox();
			mpbFig11 = new MetaPictureBox();
			lbSec1 = new Label();
			tpgSec2 = new Controls.Tabs.STabPage();
			lbImg22 = new Label();
			lbImg23 = new Label();
			lbImg21 = new Label();
			lbSec2 = new Label();
			mpbFig22 = new MetaPictureBox();
			mpbFig23 = new MetaPictureBox();
			mpbFig21 = new MetaPictureBox();
			tpgSec3 = new Controls.Tabs.STabPage();
			lbImg32 = new Label();
			lbSec3 = new Label();
			lbImg31 = new Label();
			mpbFig32 = new MetaPictureBox();
			mpbFig31 = new MetaPictureBox();
			tpgSec4 = new Controls.Tabs.STabPage();
			lbImg4 = new Label();
			lbSec4 = new Label();
			mpbFig4 = new MetaPictureBox();
			gridView = new DataGridView();
			colIndex = new DataGridViewTextBoxColumn();
			colTitle = new DataGridViewTextBoxColumn();
			colResult = new DataGridViewTextBoxColumn();
			cmsSamples = new ContextMenuStrip(components);
			verComoToolStripMenuItem = new ToolStripMenuItem();
			verID = new ToolStripMenuItem();
			verTitle = new ToolStripMenuItem();
			lbOverview = new Label();
			menuSaveProj = new ContextMenuStrip(components);
			projetoAtualToolStripMenuItem = new ToolStripMenuItem();
			novoProjetoToolStripMenuItem = new ToolStripMenuItem();
			sbSaveProj = new Controls.External.SplitButton();
			bExport = new Button();
			bFullReport = new Button();
			docControlSc1 = new Classes.Base.Documentation.DocControl(components);
			docControlSc2 = new Classes.Base.Documentation.DocControl(components);
			docControlSc3 = new Classes.Base.Documentation.DocControl(components);
			docControlSc4 = new Classes.Base.Documentation.DocControl(components);
			((System.ComponentModel.ISupportInitialize)this.pageDocCtrl).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSec1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.mpbFig12).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig13).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig11).BeginInit();
			this.tpgSec2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.mpbFig22).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig23).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig21).BeginInit();
			this.tpgSec3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.mpbFig32).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig31).BeginInit();
			this.tpgSec4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.mpbFig4).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.gridView).BeginInit();
			this.cmsSamples.SuspendLayout();
			this.menuSaveProj.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.docControlSc1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.docControlSc2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.docControlSc3).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.docControlSc4).BeginInit();
			this.SuspendLayout();
			// 
			// pageDocCtrl
			// 
			this.pageDocCtrl.CustomID = "qmetricsres";
			this.pageDocCtrl.DocTitle.English = "Quality Analysis Results";
			this.pageDocCtrl.DocTitle.Portuguese = "Pagina";
			this.pageDocCtrl.DocumentPath = "refguide/qanalysis/qmetricsres";
			pageDocLegDocLegend.AssociatedControl = null;
			pageDocLegDocLegend.Description.English = resources.GetString("resource.English");
			pageDocLegDocLegend.Height = 325;
			pageDocLegDocLegend.LabelBorderColor = System.Drawing.Color.White;
			pageDocLegDocLegend.Name = null;
			resources.ApplyResources(pageDocLegDocLegend, "docLegend1");
			pageDocLegDocLegend.Title.English = "Overview";
			pageDocLegDocLegend.Width = 296;
			pageDocLegDocLegend.X = 8;
			pageDocLegDocLegend.Y = 0;
			docLegend1.AssociatedControl = null;
			docLegend1.Description.English = "Generates the full report with the complete description of each analysis section." +
    "";
			docLegend1.Height = 32;
			docLegend1.LabelBorderColor = System.Drawing.Color.White;
			docLegend1.Name = null;
			resources.ApplyResources(docLegend1, "docLegend2");
			docLegend1.Title.English = "Full report";
			docLegend1.Width = 296;
			docLegend1.X = 8;
			docLegend1.Y = 327;
			docLegend2.AssociatedControl = null;
			docLegend2.Description.English = "Exports the results as HTML to the local computer.";
			docLegend2.Height = 32;
			docLegend2.LabelBorderColor = System.Drawing.Color.White;
			docLegend2.Name = null;
			resources.ApplyResources(docLegend2, "docLegend3");
			docLegend2.Redirect.AppendContents = true;
			docLegend2.Redirect.Target = typeof(QualityExportHtmlDialog);
			docLegend2.Title.English = "Export results";
			docLegend2.Width = 144;
			docLegend2.X = 8;
			docLegend2.Y = 361;
			docLegend3.AssociatedControl = null;
			docLegend3.Description.English = "Save the results inside a project.";
			docLegend3.Height = 32;
			docLegend3.LabelBorderColor = System.Drawing.Color.White;
			docLegend3.Name = null;
			resources.ApplyResources(docLegend3, "docLegend4");
			docLegend3.Title.English = "Save project";
			docLegend3.Width = 145;
			docLegend3.X = 159;
			docLegend3.Y = 361;
			docLegend4.AssociatedControl = null;
			docLegend4.Description.English = "Tabs of each results session.";
			docLegend4.Height = 376;
			docLegend4.LabelBorderColor = System.Drawing.Color.White;
			docLegend4.Name = null;
			resources.ApplyResources(docLegend4, "docLegend5");
			docLegend4.Title.English = "Sections";
			docLegend4.Width = 376;
			docLegend4.X = 312;
			docLegend4.Y = 8;
			this.pageDocCtrl.Elements.Add(pageDocLegDocLegend);
			this.pageDocCtrl.Elements.Add(docLegend1);
			this.pageDocCtrl.Elements.Add(docLegend2);
			this.pageDocCtrl.Elements.Add(docLegend3);
			this.pageDocCtrl.Elements.Add(docLegend4);
			docReference1.Authors = "Ana Example; Bruno Sample; Carla Placeholder";
			docReference1.Publisher = "Bioinformatics";
			docReference1.ReferenceID = "";
			docReference1.Title = "arrayQualityMetrics - a bioconductor package for quality assessment of microarray dat" +
    "a";
			docReference1.Url = "https://www.ncbi.nlm.nih.gov/pubmed/19106121";
			docReference1.Year = 2009;
			this.pageDocCtrl.References.Add(docReference1);
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tpgSec1);
			this.tabControl.Controls.Add(this.tpgSec2);
			this.tabControl.Controls.Add(this.tpgSec3);
			this.tabControl.Controls.Add(this.tpgSec4);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			// 
			// tpgSec1
			// 
			resources.ApplyResources(this.tpgSec1, "tpgSec1");
			this.tpgSec1.Controls.Add(this.lbImg12);
			this.tpgSec1.Controls.Add(this.lbImg13);
			this.tpgSec1.Controls.Add(this.lbImg11);
			this.tpgSec1.Controls.Add(this.mpbFig12);
			this.tpgSec1.Controls.Add(this.mpbFig13);
			this.tpgSec1.Controls.Add(this.mpbFig11);
			this.tpgSec1.Controls.Add(this.lbSec1);
			this.tpgSec1.Name = "tpgSec1";
			this.tpgSec1.UseVisualStyleBackColor = true;
			// 
			// lbImg12
			// 
			resources.ApplyResources(this.lbImg12, "lbImg12");
			this.SetHelpTextEnglish(this.lbImg12, "");
			this.SetHelpTextPtBR(this.lbImg12, "");
			this.lbImg12.Name = "lbImg12";
			// 
			// lbImg13
			// 
			resources.ApplyResources(this.lbImg13, "lbImg13");
			this.SetHelpTextEnglish(this.lbImg13, "");
			this.SetHelpTextPtBR(this.lbImg13, "");
			this.lbImg13.Name = "lbImg13";
			// 
			// lbImg11
			// 
			resources.ApplyResources(this.lbImg11, "lbImg11");
			this.SetHelpTextEnglish(this.lbImg11, "");
			this.SetHelpTextPtBR(this.lbImg11, "");
			this.lbImg11.Name = "lbImg11";
			// 
			// mpbFig12
			// 
			resources.ApplyResources(this.mpbFig12, "mpbFig12");
			this.mpbFig12.EnableViewer = true;
			this.SetHelpTextEnglish(this.mpbFig12, "");
			this.SetHelpTextPtBR(this.mpbFig12, "");
			this.mpbFig12.Name = "mpbFig12";
			this.mpbFig12.OriginalProportion = new System.Drawing.Size(0, 0);
			this.mpbFig12.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
			this.mpbFig12.TabStop = false;
			// 
			// mpbFig13
			// 
			resources.ApplyResources(this.mpbFig13, "mpbFig13");
			this.mpbFig13.EnableViewer = true;
			this.SetHelpTextEnglish(this.mpbFig13, "");
			this.SetHelpTextPtBR(this.mpbFig13, "");
			this.mpbFig13.Name = "mpbFig13";
			this.mpbFig13.OriginalProportion = new System.Drawing.Size(0, 0);
			this.mpbFig13.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
			this.mpbFig13.TabStop = false;
			// 
			// mpbFig11
			// 
			resources.ApplyResources(this.mpbFig11, "mpbFig11");
			this.mpbFig11.EnableViewer = true;
			this.SetHelpTextEnglish(this.mpbFig11, "");
			this.SetHelpTextPtBR(this.mpbFig11, "");
			this.mpbFig11.Name = "mpbFig11";
			this.mpbFig11.OriginalProportion = new System.Drawing.Size(0, 0);
			this.mpbFig11.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
			this.mpbFig11.TabStop = false;
			// 
			// lbSec1
			// 
			resources.ApplyResources(this.lbSec1, "lbSec1");
			this.SetHelpTextEnglish(this.lbSec1, "");
			this.SetHelpTextPtBR(this.lbSec1, "");
			this.lbSec1.Name = "lbSec1";
			// 
			// tpgSec2
			// 
			resources.ApplyResources(this.tpgSec2, "tpgSec2");
			this.tpgSec2.Controls.Add(this.lbImg22);
			this.tpgSec2.Controls.Add(this.lbImg23);
			this.tpgSec2.Controls.Add(this.lbImg21);
			this.tpgSec2.Controls.Add(this.lbSec2);
			this.tpgSec2.Controls.Add(this.mpbFig22);
			this.tpgSec2.Controls.Add(this.mpbFig23);
			this.tpgSec2.Controls.Add(this.mpbFig21);
			this.tpgSec2.Name = "tpgSec2";
			this.tpgSec2.UseVisualStyleBackColor = true;
			// 
			// lbImg22
			// 
			resources.ApplyResources(this.lbImg22, "lbImg22");
			this.SetHelpTextEnglish(this.lbImg22, "");
			this.SetHelpTextPtBR(this.lbImg22, "");
			this.lbImg22.Name = "lbImg22";
			// 
			// lbImg23
			// 
			resources.ApplyResources(this.lbImg23, "lbImg23");
			this.SetHelpTextEnglish(this.lbImg23, "");
			this.SetHelpTextPtBR(this.lbImg23, "");
			this.lbImg23.Name = "lbImg23";
			// 
			// lbImg21
			// 
			resources.ApplyResources(this.lbImg21, "lbImg21");
			this.SetHelpTextEnglish(this.lbImg21, "");
			this.SetHelpTextPtBR(this.lbImg21, "");
			this.lbImg21.Name = "lbImg21";
			// 
			// lbSec2
			// 
			resources.ApplyResources(this.lbSec2, "lbSec2");
			this.SetHelpTextEnglish(this.lbSec2, "");
			this.SetHelpTextPtBR(this.lbSec2, "");
			this.lbSec2.Name = "lbSec2";
			// 
			// mpbFig22
			// 
			resources.ApplyResources(this.mpbFig22, "mpbFig22");
			this.mpbFig22.EnableViewer = true;
			this.SetHelpTextEnglish(this.mpbFig22, "");
			this.SetHelpTextPtBR(this.mpbFig22, "");
			this.mpbFig22.Name = "mpbFig22";
			this.mpbFig22.OriginalProportion = new System.Drawing.Size(0, 0);
			this.mpbFig22.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
			this.mpbFig22.TabStop = false;
			// 
			// mpbFig23
			// 
			resources.ApplyResources(this.mpbFig23, "mpbFig23");
			this.mpbFig23.EnableViewer = true;
			this.SetHelpTextEnglish(this.mpbFig23, "");
			this.SetHelpTextPtBR(this.mpbFig23, "");
			this.mpbFig23.Name = "mpbFig23";
			this.mpbFig23.OriginalProportion = new System.Drawing.Size(0, 0);
			this.mpbFig23.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
			this.mpbFig23.TabStop = false;
			// 
			// mpbFig21
			// 
			resources.ApplyResources(this.mpbFig21, "mpbFig21");
			this.mpbFig21.EnableViewer = true;
			this.SetHelpTextEnglish(this.mpbFig21, "");
			this.SetHelpTextPtBR(this.mpbFig21, "");
			this.mpbFig21.Name = "mpbFig21";
			this.mpbFig21.OriginalProportion = new System.Drawing.Size(0, 0);
			this.mpbFig21.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
			this.mpbFig21.TabStop = false;
			// 
			// tpgSec3
			// 
			resources.ApplyResources(this.tpgSec3, "tpgSec3");
			this.tpgSec3.Controls.Add(this.lbImg32);
			this.tpgSec3.Controls.Add(this.lbSec3);
			this.tpgSec3.Controls.Add(this.lbImg31);
			this.tpgSec3.Controls.Add(this.mpbFig32);
			this.tpgSec3.Controls.Add(this.mpbFig31);
			this.tpgSec3.Name = "tpgSec3";
			this.tpgSec3.UseVisualStyleBackColor = true;
			// 
			// lbImg32
			// 
			resources.ApplyResources(this.lbImg32, "lbImg32");
			this.SetHelpTextEnglish(this.lbImg32, "");
			this.SetHelpTextPtBR(this.lbImg32, "");
			this.lbImg32.Name = "lbImg32";
			// 
			// lbSec3
			// 
			resources.ApplyResources(this.lbSec3, "lbSec3");
			this.SetHelpTextEnglish(this.lbSec3, "");
			this.SetHelpTextPtBR(this.lbSec3, "");
			this.lbSec3.Name = "lbSec3";
			// 
			// lbImg31
			// 
			resources.ApplyResources(this.lbImg31, "lbImg31");
			this.SetHelpTextEnglish(this.lbImg31, "");
			this.SetHelpTextPtBR(this.lbImg31, "");
			this.lbImg31.Name = "lbImg31";
			// 
			// mpbFig32
			// 
			resources.ApplyResources(this.mpbFig32, "mpbFig32");
			this.mpbFig32.EnableViewer = true;
			this.SetHelpTextEnglish(this.mpbFig32, "");
			this.SetHelpTextPtBR(this.mpbFig32, "");
			this.mpbFig32.Name = "mpbFig32";
			this.mpbFig32.OriginalProportion = new System.Drawing.Size(0, 0);
			this.mpbFig32.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
			this.mpbFig32.TabStop = false;
			// 
			// mpbFig31
			// 
			resources.ApplyResources(this.mpbFig31, "mpbFig31");
			this.mpbFig31.EnableViewer = true;
			this.SetHelpTextEnglish(this.mpbFig31, "");
			this.SetHelpTextPtBR(this.mpbFig31, "");
			this.mpbFig31.Name = "mpbFig31";
			this.mpbFig31.OriginalProportion = new System.Drawing.Size(0, 0);
			this.mpbFig31.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
			this.mpbFig31.TabStop = false;
			// 
			// tpgSec4
			// 
			resources.ApplyResources(this.tpgSec4, "tpgSec4");
			this.tpgSec4.Controls.Add(this.lbImg4);
			this.tpgSec4.Controls.Add(this.lbSec4);
			this.tpgSec4.Controls.Add(this.mpbFig4);
			this.tpgSec4.Name = "tpgSec4";
			this.tpgSec4.UseVisualStyleBackColor = true;
			// 
			// lbImg4
			// 
			resources.ApplyResources(this.lbImg4, "lbImg4");
			this.SetHelpTextEnglish(this.lbImg4, "");
			this.SetHelpTextPtBR(this.lbImg4, "");
			this.lbImg4.Name = "lbImg4";
			// 
			// lbSec4
			// 
			resources.ApplyResources(this.lbSec4, "lbSec4");
			this.SetHelpTextEnglish(this.lbSec4, "");
			this.SetHelpTextPtBR(this.lbSec4, "");
			this.lbSec4.Name = "lbSec4";
			// 
			// mpbFig4
			// 
			resources.ApplyResources(this.mpbFig4, "mpbFig4");
			this.mpbFig4.EnableViewer = true;
			this.SetHelpTextEnglish(this.mpbFig4, "");
			this.SetHelpTextPtBR(this.mpbFig4, "");
			this.mpbFig4.Name = "mpbFig4";
			this.mpbFig4.OriginalProportion = new System.Drawing.Size(0, 0);
			this.mpbFig4.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
			this.mpbFig4.TabStop = false;
			// 
			// gridView
			// 
			resources.ApplyResources(this.gridView, "gridView");
			this.gridView.AllowUserToAddRows = false;
			this.gridView.AllowUserToDeleteRows = false;
			this.gridView.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonFace;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			this.gridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.gridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colIndex,
			this.colTitle,
			this.colResult});
			this.gridView.ContextMenuStrip = this.cmsSamples;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.SetHelpTextEnglish(this.gridView, "");
			this.SetHelpTextPtBR(this.gridView, "");
			this.gridView.Name = "gridView";
			this.gridView.ReadOnly = true;
			this.gridView.RowHeadersVisible = false;
			// 
			// colIndex
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.colIndex.DefaultCellStyle = dataGridViewCellStyle3;
			this.colIndex.DividerWidth = 2;
			resources.ApplyResources(this.colIndex, "colIndex");
			this.colIndex.Name = "colIndex";
			this.colIndex.ReadOnly = true;
			// 
			// colTitle
			// 
			resources.ApplyResources(this.colTitle, "colTitle");
			this.colTitle.Name = "colTitle";
			this.colTitle.ReadOnly = true;
			// 
			// colResult
			// 
			this.colResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial Black", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.colResult.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.colResult, "colResult");
			this.colResult.Name = "colResult";
			this.colResult.ReadOnly = true;
			// 
			// cmsSamples
			// 
			resources.ApplyResources(this.cmsSamples, "cmsSamples");
			this.SetHelpTextEnglish(this.cmsSamples, "");
			this.SetHelpTextPtBR(this.cmsSamples, "");
			this.cmsSamples.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.verComoToolStripMenuItem});
			this.cmsSamples.Name = "cmsSamples";
			// 
			// verComoToolStripMenuItem
			// 
			resources.ApplyResources(this.verComoToolStripMenuItem, "verComoToolStripMenuItem");
			this.verComoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.verID,
			this.verTitle});
			this.verComoToolStripMenuItem.Name = "verComoToolStripMenuItem";
			// 
			// verID
			// 
			this.verID.CheckOnClick = true;
			resources.ApplyResources(this.verID, "verID");
			this.verID.Name = "verID";
			this.verID.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
			this.verID.Tag = "ID";
			this.verID.Click += new System.EventHandler(this.verComo_Click);
			// 
			// verTitle
			// 
			this.verTitle.Checked = true;
			this.verTitle.CheckOnClick = true;
			this.verTitle.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.verTitle, "verTitle");
			this.verTitle.Name = "verTitle";
			this.verTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
			this.verTitle.Tag = "Title";
			this.verTitle.Click += new System.EventHandler(this.verComo_Click);
			// 
			// lbOverview
			// 
			resources.ApplyResources(this.lbOverview, "lbOverview");
			this.lbOverview.ForeColor = System.Drawing.Color.Black;
			this.SetHelpTextEnglish(this.lbOverview, "");
			this.SetHelpTextPtBR(this.lbOverview, "");
			this.lbOverview.Name = "lbOverview";
			// 
			// menuSaveProj
			// 
			resources.ApplyResources(this.menuSaveProj, "menuSaveProj");
			this.SetHelpTextEnglish(this.menuSaveProj, "");
			this.SetHelpTextPtBR(this.menuSaveProj, "");
			this.menuSaveProj.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.projetoAtualToolStripMenuItem,
			this.novoProjetoToolStripMenuItem});
			this.menuSaveProj.Name = "menuSaveProj";
			// 
			// projetoAtualToolStripMenuItem
			// 
			resources.ApplyResources(this.projetoAtualToolStripMenuItem, "projetoAtualToolStripMenuItem");
			this.projetoAtualToolStripMenuItem.Name = "projetoAtualToolStripMenuItem";
			this.projetoAtualToolStripMenuItem.Click += new System.EventHandler(this.projetoAtualToolStripMenuItem_Click);
			// 
			// novoProjetoToolStripMenuItem
			// 
			resources.ApplyResources(this.novoProjetoToolStripMenuItem, "novoProjetoToolStripMenuItem");
			this.novoProjetoToolStripMenuItem.Name = "novoProjetoToolStripMenuItem";
			this.novoProjetoToolStripMenuItem.Click += new System.EventHandler(this.novoProjetoToolStripMenuItem_Click);
			// 
			// sbSaveProj
			// 
			resources.ApplyResources(this.sbSaveProj, "sbSaveProj");
			this.sbSaveProj.ContextMenuStrip = this.menuSaveProj;
			this.SetHelpTextEnglish(this.sbSaveProj, "");
			this.SetHelpTextPtBR(this.sbSaveProj, "");
			this.sbSaveProj.Name = "sbSaveProj";
			this.sbSaveProj.SecondaryImage = global::GEAP.Properties.Resources.ProjsMini2;
			this.sbSaveProj.UseVisualStyleBackColor = true;
			this.sbSaveProj.ButtonClick += new System.EventHandler(this.sbSaveProj_Click);
			// 
			// bExport
			// 
			resources.ApplyResources(this.bExport, "bExport");
			this.SetHelpTextEnglish(this.bExport, "");
			this.SetHelpTextPtBR(this.bExport, "");
			this.bExport.Image = global::GEAP.Properties.Resources.ExportMini;
			this.bExport.Name = "bExport";
			this.bExport.UseVisualStyleBackColor = true;
			this.bExport.Click += new System.EventHandler(this.bExport_Click);
			// 
			// bFullReport
			// 
			resources.ApplyResources(this.bFullReport, "bFullReport");
			this.SetHelpTextEnglish(this.bFullReport, "");
			this.SetHelpTextPtBR(this.bFullReport, "");
			this.bFullReport.Image = global::GEAP.Properties.Resources.StatisticsIcon;
			this.bFullReport.Name = "bFullReport";
			this.bFullReport.UseVisualStyleBackColor = true;
			this.bFullReport.Click += new System.EventHandler(this.bFullReport_Click);
			// 
			// docControlSc1
			// 
			this.docControlSc1.ContainerControl = this;
			this.docControlSc1.ContainingTabPage = this.tpgSec1;
			this.docControlSc1.CustomID = "qmetrics-sec1";
			this.docControlSc1.DefocusMargin = new System.Windows.Forms.Padding(3);
			this.docControlSc1.DefocusNonContentArea = true;
			this.docControlSc1.DocTitle.English = "Section 1: Between Array Comparison";
			this.docControlSc1.DocumentPath = "refguide/qanalysis/qmetricsres";
			docLegend6.AssociatedControl = null;
			docLegend6.Description.English = "See remarks";
			docLegend6.Height = 104;
			docLegend6.LabelBorderColor = System.Drawing.Color.White;
			docLegend6.Name = null;
			resources.ApplyResources(docLegend6, "docLegend6");
			docLegend6.Title.English = "Distance between arrays";
			docLegend6.Width = 176;
			docLegend6.X = 323;
			docLegend6.Y = 82;
			docLegend7.AssociatedControl = null;
			docLegend7.Description.English = "See remarks";
			docLegend7.Height = 104;
			docLegend7.LabelBorderColor = System.Drawing.Color.White;
			docLegend7.Name = null;
			resources.ApplyResources(docLegend7, "docLegend7");
			docLegend7.Title.English = "Distance between arrays (Outliers)";
			docLegend7.Width = 176;
			docLegend7.X = 502;
			docLegend7.Y = 82;
			docLegend8.AssociatedControl = null;
			docLegend8.Description.English = "See remarks";
			docLegend8.Height = 160;
			docLegend8.LabelBorderColor = System.Drawing.Color.White;
			docLegend8.Name = null;
			resources.ApplyResources(docLegend8, "docLegend8");
			docLegend8.Title.English = "Principal Component Analysis (PCA)";
			docLegend8.Width = 355;
			docLegend8.X = 323;
			docLegend8.Y = 202;
			docEmptyArea1.CauseDefocus = true;
			docEmptyArea1.Height = 32;
			docEmptyArea1.Name = null;
			docEmptyArea1.Width = 264;
			docEmptyArea1.X = 408;
			docEmptyArea1.Y = 8;
			this.docControlSc1.Elements.Add(docLegend6);
			this.docControlSc1.Elements.Add(docLegend7);
			this.docControlSc1.Elements.Add(docLegend8);
			this.docControlSc1.Elements.Add(docEmptyArea1);
			this.docControlSc1.Remarks.English = resources.GetString("resource.English1");
			this.docControlSc1.RemarksBelowFigure = true;
			// 
			// docControlSc2
			// 
			this.docControlSc2.ContainerControl = this;
			this.docControlSc2.ContainingTabPage = this.tpgSec2;
			this.docControlSc2.CustomID = "qmetrics-sec2";
			this.docControlSc2.DefocusMargin = new System.Windows.Forms.Padding(3);
			this.docControlSc2.DefocusNonContentArea = true;
			this.docControlSc2.DocTitle.English = "Section 2: Array Intensity Distributions";
			this.docControlSc2.DocumentPath = "refguide/qanalysis/qmetricsres";
			docLegend9.AssociatedControl = null;
			docLegend9.Description.English = "See remarks";
			docLegend9.Height = 104;
			docLegend9.LabelBorderColor = System.Drawing.Color.White;
			docLegend9.Name = null;
			resources.ApplyResources(docLegend9, "docLegend9");
			docLegend9.Title.English = "Boxplots";
			docLegend9.Width = 176;
			docLegend9.X = 323;
			docLegend9.Y = 82;
			docLegend10.AssociatedControl = null;
			docLegend10.Description.English = "See remarks";
			docLegend10.Height = 104;
			docLegend10.LabelBorderColor = System.Drawing.Color.White;
			docLegend10.Name = null;
			resources.ApplyResources(docLegend10, "docLegend10");
			docLegend10.Title.English = "Boxplots (Outliers)";
			docLegend10.Width = 176;
			docLegend10.X = 502;
			docLegend10.Y = 82;
			docLegend11.AssociatedControl = null;
			docLegend11.Description.English = "See remarks";
			docLegend11.Height = 160;
			docLegend11.LabelBorderColor = System.Drawing.Color.White;
			docLegend11.Name = null;
			resources.ApplyResources(docLegend11, "docLegend11");
			docLegend11.Title.English = "Density plots";
			docLegend11.Width = 355;
			docLegend11.X = 323;
			docLegend11.Y = 202;
			docEmptyArea2.CauseDefocus = true;
			docEmptyArea2.Height = 32;
			docEmptyArea2.Name = null;
			docEmptyArea2.Width = 88;
			docEmptyArea2.X = 312;
			docEmptyArea2.Y = 8;
			docEmptyArea3.CauseDefocus = true;
			docEmptyArea3.Height = 32;
			docEmptyArea3.Name = null;
			docEmptyArea3.Width = 176;
			docEmptyArea3.X = 496;
			docEmptyArea3.Y = 8;
			this.docControlSc2.Elements.Add(docLegend9);
			this.docControlSc2.Elements.Add(docLegend10);
			this.docControlSc2.Elements.Add(docLegend11);
			this.docControlSc2.Elements.Add(docEmptyArea2);
			this.docControlSc2.Elements.Add(docEmptyArea3);
			this.docControlSc2.Remarks.English = resources.GetString("resource.English2");
			this.docControlSc2.RemarksBelowFigure = true;
			// 
			// docControlSc3
			// 
			this.docControlSc3.ContainerControl = this;
			this.docControlSc3.ContainingTabPage = this.tpgSec3;
			this.docControlSc3.CustomID = "qmetrics-sec3";
			this.docControlSc3.DefocusMargin = new System.Windows.Forms.Padding(3);
			this.docControlSc3.DefocusNonContentArea = true;
			this.docControlSc3.DocTitle.English = "Section 3: Individual Array Quality";
			this.docControlSc3.DocumentPath = "refguide/qanalysis/qmetricsres";
			docLegend12.AssociatedControl = null;
			docLegend12.Description.English = "See remarks";
			docLegend12.Height = 160;
			docLegend12.LabelBorderColor = System.Drawing.Color.White;
			docLegend12.Name = null;
			resources.ApplyResources(docLegend12, "docLegend12");
			docLegend12.Title.English = "MA Plots";
			docLegend12.Width = 355;
			docLegend12.X = 323;
			docLegend12.Y = 82;
			docLegend13.AssociatedControl = null;
			docLegend13.Description.English = "See remarks";
			docLegend13.Height = 104;
			docLegend13.LabelBorderColor = System.Drawing.Color.White;
			docLegend13.Name = null;
			resources.ApplyResources(docLegend13, "docLegend13");
			docLegend13.Title.English = "MA Plots (Outliers)";
			docLegend13.Width = 355;
			docLegend13.X = 323;
			docLegend13.Y = 258;
			docEmptyArea4.CauseDefocus = true;
			docEmptyArea4.Height = 32;
			docEmptyArea4.Name = null;
			docEmptyArea4.Width = 176;
			docEmptyArea4.X = 312;
			docEmptyArea4.Y = 8;
			docEmptyArea5.CauseDefocus = true;
			docEmptyArea5.Height = 32;
			docEmptyArea5.Name = null;
			docEmptyArea5.Width = 88;
			docEmptyArea5.X = 584;
			docEmptyArea5.Y = 8;
			this.docControlSc3.Elements.Add(docLegend12);
			this.docControlSc3.Elements.Add(docLegend13);
			this.docControlSc3.Elements.Add(docEmptyArea4);
			this.docControlSc3.Elements.Add(docEmptyArea5);
			this.docControlSc3.Remarks.English = resources.GetString("resource.English3");
			this.docControlSc3.RemarksBelowFigure = true;
			// 
			// docControlSc4
			// 
			this.docControlSc4.ContainerControl = this;
			this.docControlSc4.ContainingTabPage = this.tpgSec4;
			this.docControlSc4.CustomID = "qmetrics-sec4";
			this.docControlSc4.DefocusMargin = new System.Windows.Forms.Padding(3);
			this.docControlSc4.DefocusNonContentArea = true;
			this.docControlSc4.DocTitle.English = "Section 4: Variance Mean Dependency";
			this.docControlSc4.DocumentPath = "refguide/qanalysis/qmetricsres";
			docLegend14.AssociatedControl = null;
			docLegend14.Description.English = "See remarks";
			docLegend14.Height = 280;
			docLegend14.LabelBorderColor = System.Drawing.Color.White;
			docLegend14.Name = null;
			resources.ApplyResources(docLegend14, "docLegend14");
			docLegend14.Title.English = "Standard Deviation versus Rank of the Mean";
			docLegend14.Width = 355;
			docLegend14.X = 323;
			docLegend14.Y = 82;
			docEmptyArea6.CauseDefocus = true;
			docEmptyArea6.Height = 32;
			docEmptyArea6.Name = null;
			docEmptyArea6.Width = 272;
			docEmptyArea6.X = 312;
			docEmptyArea6.Y = 8;
			this.docControlSc4.Elements.Add(docLegend14);
			this.docControlSc4.Elements.Add(docEmptyArea6);
			this.docControlSc4.Remarks.English = resources.GetString("resource.English4");
			this.docControlSc4.RemarksBelowFigure = true;
			// 
			// ResultsQualityMetrics
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.bFullReport);
			this.Controls.Add(this.sbSaveProj);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.bExport);
			this.Controls.Add(this.gridView);
			this.Controls.Add(this.lbOverview);
			this.Name = "ResultsQualityMetrics";
			this.Load += new System.EventHandler(this.ResultsQualityMetrics_Load);
			((System.ComponentModel.ISupportInitialize)this.pageDocCtrl).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSec1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.mpbFig12).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig13).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig11).EndInit();
			this.tpgSec2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.mpbFig22).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig23).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig21).EndInit();
			this.tpgSec3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.mpbFig32).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mpbFig31).EndInit();
			this.tpgSec4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.mpbFig4).EndInit();
			((System.ComponentModel.ISupportInitialize)this.gridView).EndInit();
			this.cmsSamples.ResumeLayout(false);
			this.menuSaveProj.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.docControlSc1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.docControlSc2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.docControlSc3).EndInit();
			((System.ComponentModel.ISupportInitialize)this.docControlSc4).EndInit();
			this.ResumeLayout(false);
		}

		#endregion Visual Elements
	}
}
