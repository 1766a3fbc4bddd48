/*
 * Shows the current analysis session's metadata (series, samples, platform, raw and treatment) in
 * tabbed grids, and offers the session-level actions: save to a project or the Library, export, R
 * code, the data table browser and quality analysis. RenderGeoInfo rebuilds both tab controls from
 * CurrentSession.Data, so it must run after a session is attached. The copy and export handlers
 * turn grid rows into tab-separated text. The quality button's SettingPage event runs qmetrics,
 * which gathers options, runs the R analysis, tags its generated R code and hands the results to
 * the next page or cancels the page change. CurrentProject is taken from the parent page control
 * on Load and decides where a project save goes.
 */
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Grid;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Classes.Functional.Transcriptome;
using GEAP.Controls.External;
using GEAP.Controls.Features;
using GEAP.Controls.Improved;
using GEAP.Enums;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.Library;
using GEAP.Forms.Dialog.Overview;
using GEAP.Pages.Comparisons;
using GEAP.Pages.Results;
using GEAP.Pages.Analyses;
using GEAP.Pages.PreAnalysis;
using GEAP.Properties;
using GeapCommon.Extensions;
using GeapSDK.Data;
using GeapSDK.Language;
using GeapUI.Paging;
using RGeapAPI.CodeGeneration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using GEAP.Classes.Base.Semaphore;
using GEAP.Controls.Improved.PageControl_Style;
using static GeapCommon.Extensions.SuperUtils.LambdaUtils;
using GEAP.Classes.Base.Exceptions;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using RGeapAPI.RMachinery;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.ComparisonFamilies;
using GEAP.RMachinery;
using GeapUI.Controls;

/**
 * @file Contains the user interface for the Analysis Session Overview.
 */
namespace GEAP.Pages.Analyses
{
	/// <summary>
	/// User interface to present quantitative contents of the current analysis session, including Series, Sample and Platform dscription and tabular data.
	/// </summary>
	public sealed class AnalysisOverview : GEAP.Controls.Improved.Page
	{
		#region PrivateConstants

		/// <summary>
		/// Constant tag stored in R commands for quality metrics analyses.
		/// </summary>
		private const string QMETRICSTAG = "qmetrics";

		#endregion //PrivateConstants

		#region OtherVariables

		/// <summary>
		/// Backing field for CurrentProject. A null value means the session is not yet linked to a
		/// project, and sbSaveProj_ButtonClick then takes the new-project path.
		/// </summary>
		private GEAP.Classes.Base.Data.DB.Entries.Projects.Project _currentProject;

		[Browsable(false)]
		internal GEAP.Classes.Base.Data.DB.Entries.Projects.Project CurrentProject
		{
			get
			{
				return this._currentProject;
			}
			set
			{
				// The condition below both assigns and tests: the "current project" menu item is
				// enabled exactly when a project is set, and only then is its text replaced by the
				// project title. A null value leaves the old text on a disabled item.
				this._currentProject = value;

				//Toolstrip Menu
				if (this.projetoAtualToolStripMenuItem.Enabled = (this._currentProject != null))
				{
					this.projetoAtualToolStripMenuItem.Text = _currentProject.Title;
				}

			}
		}

		/// <summary>
		/// Gets the SeriesTable for the ImportTables exportation.
		/// </summary>
		public DataGridView SeriesTable
		{
			get
			{
				return this.dgSeries;
			}
		}

		/// <summary>
		/// Gets the SamplesTable for the ImportTables exportation.
		/// </summary>
		public DataGridView SamplesTable
		{
			get
			{
				return this.dgSamples;
			}
		}

		/// <summary>
		/// Gets the PlatformTable for the ImportTables exportation.
		/// </summary>
		public DataGridView PlatformTable
		{
			get
			{
				return this.dgPlatform;
			}
		}

		#endregion //OtherVariables

		#region ConstructorAndInit

		/// <summary>
		/// Constructor for a new instance of AnalysisOverview page.
		/// </summary>
		/// <param name="Title">A title for the current page.</param>
		/// <param name="ShortTitle">The short title to be shown.</param>
		/// <param name="ParentControl">The parent PageControl that contains this as a page.</param>
		public AnalysisOverview(string Title, string ShortTitle, PageControl ParentControl = null) :
			base(Title, ShortTitle, ParentControl)
		{
			this.InitializeComponent();
		}

		#endregion //ConstructorAndInit

		#region LogicAndAlgorithms

		/// <summary>
		/// Rebuilds the page from CurrentSession.Data, which must be non-null because it is
		/// dereferenced without a check. The outer tabs end up in a fixed order: Actions, then Info
		/// (only if any metadata block is non-empty), then Stored files (only if the temp folder
		/// exists), then Plugins (only if any plugin is loaded). SuspendLayout and ResumeLayout
		/// bracket the rebuild so the tab changes are laid out once.
		/// </summary>
		public void RenderGeoInfo()
		{
			//Suspends to render
			this.tbctrlActionsInfos.SuspendLayout();

			//Get to reference
			GEAP.Classes.Base.Data.ExperimentData expInfo = this.CurrentSession.Data;

			//Clears the tb for information tabs
			this.tbctrlActionsInfos.TabPages.Clear();

			// Actions is added back first after the clear, so it always sits at index 0.
			this.tbctrlActionsInfos.TabPages.Add(this.tpgActions);

			//If exists useful data to show, adds the corresponding tabpage
			if (!expInfo.SeriesInfo.IsEmpty || !expInfo.SamplesInfo.IsEmpty ||
				!expInfo.PlatformInfo.IsEmpty || !expInfo.RawInfo.IsEmpty)
			{
				// The inner info tabs are cleared only in this branch; each block below then adds
				// its own tab back in Series, Samples, Platform, RAW, Treatment order.
				this.tbctrlActionsInfos.TabPages.Add(this.tpgInfoContents);
				this.tbctrlInfo.TabPages.Clear();
			}

			//Updates session ids to header label
			this.lbHeader.Text = this.CurrentSession.SeriesID;

			//Series overview data
			if (this.gbOverview.Visible = this.lbOverview.Visible = !expInfo.SeriesInfo.IsEmpty)
			{
				// The enclosing condition assigns the visibility of the overview panel and its
				// label from the series block, so both hide when there is no series metadata.
				// Every field below is read from the first series key only.
				expInfo.SeriesInfo.RenderToGrid(this.dgSeries);

				this.tbctrlInfo.TabPages.Add(this.tpgSeries);

				//Fix the series ID label
				string firstSeriesID = expInfo.SeriesInfo.Keys.First();
				// The header replaces the session SeriesID with every series key, comma-joined and
				// cut by Ellipsis(20). For example, keys A and B give "A, B".
				this.lbHeader.Text = string.Join(", ", expInfo.SeriesInfo.Keys).Ellipsis(20);
				this.lbTitle.Text = expInfo.SeriesInfo[firstSeriesID, "!Series_title"];
				this.lbOrganism.Text = expInfo.SeriesInfo[firstSeriesID, "!Series_platform_organism"];
				this.lbPlatform.Text = expInfo.SeriesInfo[firstSeriesID, "!Series_platform_id"];
				// Falls back to the sample organism when the platform organism is blank or
				// whitespace.
				if (string.IsNullOrWhiteSpace(this.lbOrganism.Text))
				{
					this.lbOrganism.Text = expInfo.SeriesInfo[firstSeriesID, "!Series_sample_organism"];
				}
				this.lbSubmissionDate.Text = expInfo.SeriesInfo[firstSeriesID, "!Series_submission_date"];
				this.lbUpdateDate.Text = expInfo.SeriesInfo[firstSeriesID, "!Series_last_update_date"];
				this.rtxbSummary.Text = expInfo.SeriesInfo[firstSeriesID, "!Series_summary"];
			}

			//Samples overview data
			if (!expInfo.SamplesInfo.IsEmpty)
			{
				expInfo.SamplesInfo.RenderToGrid(this.dgSamples);

				this.tbctrlInfo.TabPages.Add(this.tpgSamples);

				//Fix the section ID label
				if (string.IsNullOrEmpty(this.CurrentSession.SeriesID))
				{
					// Runs only when the session has no SeriesID. It takes the distinct sample
					// series ids (case-insensitive), falls back to platform ids when there are
					// none, and leaves the header empty if both lists are empty.
					var distinctEntries = expInfo.SamplesInfo.SearchDistinctEntries("!Sample_series_id", StringComparison.OrdinalIgnoreCase);

					if (!distinctEntries.Any())
						distinctEntries = expInfo.SamplesInfo.SearchDistinctEntries("!Sample_platform_id", StringComparison.OrdinalIgnoreCase);

					this.lbHeader.Text = !distinctEntries.Any() ? "" : string.Join(", ", distinctEntries).Ellipsis(20);
				}
			}

			//Platform overview data
			if (!expInfo.PlatformInfo.IsEmpty)
			{
				this.tbctrlInfo.TabPages.Add(this.tpgPlatform);
				expInfo.PlatformInfo.RenderToGrid(this.dgPlatform);
			}

			//RAW overview data
			if (!expInfo.RawInfo.IsEmpty)
			{
				this.tbctrlInfo.TabPages.Add(this.tpgRaw);
				expInfo.RawInfo.RenderToGrid(this.dgRAW);
			}

			//Treatment data
			if (expInfo.TreatmentInfo.Any())
			{
				this.tbctrlInfo.TabPages.Add(this.tpgTreatment);
				foreach (var kv in expInfo.TreatmentInfo)
				{
					// Each treatment row holds the raw key, the key passed through SemiCapitalize
					// as a display name, and the value.
					this.dgTreat.Rows.Add(kv.Key, kv.Key.SemiCapitalize(), kv.Value);
				}
			}

			//Data table only if you have a valid series matrix attach
			this.bViewDataTable.Enabled = this.CurrentSession.HasSeriesMatrix;

			//Stored files tab
			if (Directory.Exists(this.CurrentSession.TempFolder))
			{
				// Directory.Exists is checked on disk each time, so a deleted temp folder drops
				// the tab on the next render.
				this.tbctrlActionsInfos.TabPages.Add(this.tpgStoredFiles);
			}

			//Plugins tab
			this.moveTabPage(MainWindow.PluginManager?.Plugins.Any() == true, this.tpgPlugins);

			this.tbctrlActionsInfos.ResumeLayout();
		}

		/// <summary>
		/// Adds or removes a tab on the outer tab control. Both branches check membership first, so
		/// repeated calls with the same flag change nothing. The check uses Control.Contains, which
		/// looks at child controls; a page in TabPages is a child of its TabControl.
		/// </summary>
		private void moveTabPage(bool include, TabPage tp)
		{
			if (include)
			{
				if (!this.tbctrlActionsInfos.Contains(tp))
					this.tbctrlActionsInfos.TabPages.Add(tp);
			}
			else
			{
				if (this.tbctrlActionsInfos.Contains(tp))
					this.tbctrlActionsInfos.TabPages.Remove(tp);
			}
		}

		#endregion //LogicAndAlgorithms

		#region EventHandling

		/// <summary>
		/// Attached in InitializeComponent to the Series, Samples and Platform grids only. In
		/// column 0 it removes a "!Series_", "!Sample_" or "!Platform_" prefix, so
		/// "!Series_submission_date" becomes "submission_date" before SemiCapitalize and
		/// RemoveUnderLine(' ') run. Copy and export read FormattedValue, so they get these display
		/// names.
		/// </summary>
		private void cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.ColumnIndex == 0) //Name column
			{
				e.Value = Regex.Replace(e.Value.ToString(), "!(?:Series|Sample|Platform)_", "").SemiCapitalize().RemoveUnderLine(' ');
			}
		}

		/// <summary>
		/// Pulls the project from the parent page control; going through the property setter also
		/// refreshes the menu item.
		/// </summary>
		private void AnalysisOverview_Load(object sender, EventArgs e)
		{
			this.CurrentProject = this.ParentPageControl.CurrentProject;
		}

		/// <summary>
		/// Cancels the move to the results page when the session has no samples. Otherwise qmetrics
		/// decides, and it may also cancel.
		/// </summary>
		private void bQualityMetrics_SettingPage(object sender, PageChangeEventArgs e)
		{
			if (this.CurrentSession.Data.Samples.Count <= 0)
			{
				e.Cancel = true;
				return;
			}

			this.qmetrics(e);
		}

		/// <summary>
		/// The properties dialog is modal and is disposed when it closes.
		/// </summary>
		private void bSessionProperties_Click(object sender, EventArgs e)
		{
			using (var Properties = new SessionProperties { Session = this.CurrentSession })
			{
				Properties.ShowDialog();
			}
		}


		/// <summary>
		/// Saves the session into the project currently held by this page, through OverviewMethods.
		/// </summary>
		private void projetoAtualToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OverviewMethods.SaveProjectCurrent(this.CurrentProject,this.CurrentSession);
		}

		/// <summary>
		/// Stops early if projects cannot be loaded (the true argument is passed to
		/// LoadProjectsIfNotExists) or there is no session. After a successful save, both this page
		/// and the parent point to the new project, so later saves on either side target it.
		/// </summary>
		private void novoProjetoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!this.ParentPageControl.LoadProjectsIfNotExists(true) || CurrentSession == null) return;

			GEAP.Classes.Base.Data.DB.ProjectManager pm = this.ParentPageControl.CurrentProjects;
			AnalysisSession session = CurrentSession;

			if (!OverviewMethods.SaveProjectNew(pm, session, out Project SavedProject)) return;

			this.CurrentProject = SavedProject;
			this.ParentPageControl.CurrentProject = SavedProject;
		}

		/// <summary>
		/// Three outcomes from the dialog. OK runs a new analysis, Retry reuses QualityResults
		/// already stored on the session, and anything else cancels the page change. RestoreEnabled
		/// offers Retry only when stored results exist.
		/// </summary>
		private void qmetrics(PageChangeEventArgs e)
		{
			using (var dialog = new QualityAnalysisDialog(this.CurrentSession))
			{
				dialog.RestoreEnabled = this.CurrentSession?.QualityResults != null;

				DialogResult dlgRes = dialog.ShowDialog();

				if(dlgRes == DialogResult.OK)
				{
					//Object variables for analysis
					List<Sample> samplesIncluded = dialog.IncludedSamples;
					bool doLog = dialog.DoLog;
					Color nearColor = dialog.NearColor;
					Color farColor = dialog.FarColor;

					//Remove lines with invalid valued
					while (CurrentSession.HasInvalidValues)
					{
						// The prompt repeats while the session still reports invalid values. Yes
						// removes the lines inside a wait window and the loop checks again, No
						// breaks and leaves them in place, and Cancel cancels the page change.
						var result = MessageBox.Show(("Aviso: A matriz de dados possui valores inválidos (infinitos ou NaN), e todas linhas contendo valores inválidos não poderão ser analisadas.\n" +
							"Deseja remover permanentemente as linhas inválidas?\n\n" +
							"Sim: Remover permanentemente\n" +
							"Não: Apenas ignorar estas linhas").Eng("Warning: The data matrix has invalid (infinite or NaN) values, whose linas cannot be evaluated.\n" +
							"Would you like to permanently remove the invalid lines?\n" +
							"Yes: Remove permanently\n" +
							"No: Just ignore these lines"), "Linhas inválidas".Eng("Invalid lines"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

						if (result == DialogResult.Yes)
						{
							WaitWindow.DoAsync(() => CurrentSession.RemoveAllArrayInvalidLines());
						}
						else if (result == DialogResult.No)
						{
							break;
						}
						else
						{
							e.Cancel = true;
							return;
						}
					}


					//A new window
					using (LoadingWindow lw = new LoadingWindow())
					{
						AnalysisSession session = CurrentSession;
						// When every sample is selected, the analysis uses the R expression-set
						// object as is. Otherwise it builds an R column subset of the series
						// matrix from the selected samples' ColumnIDs; for example, 3 of 5 samples
						// gives "matrix[, vector]", where the vector comes from AsRVector.
						string expObj = samplesIncluded.Count == session.SamplesCount ?
							session.R_ESet_Name : $"{session.R_SeriesMatrix_Name}[, {samplesIncluded.Select(s => s.ColumnID).AsRVector()}]";
						string qmetricsDir = session.QualityFolder;

						//A simple temporary result object that will be alert captured in the end of the analysis
						QualityResults tmpqmres = null;


						// Runs inside the loading window. Earlier quality-metrics R commands are
						// removed by tag first, so a re-run replaces them instead of stacking
						// copies. codeBuildHandler is registered for QMetricsAnalyze so that the
						// lines it appends get the same tag. The result goes through the captured
						// tmpqmres.
						lw.AddWork((args) =>
						{
							//Remove all quality metrics commands
							session.CodeBuilder.RemoveAllByTag(QMETRICSTAG);

							session.CodeBuilder.FireOnCallingMethodName(nameof(GEAP.RMachinery.RCommands.QMetricsAnalyze), codeBuildHandler);
							tmpqmres = GEAP.RMachinery.RCommands.QMetricsAnalyze(args, expObj, qmetricsDir, doLog, new string[] { }, nearColor, farColor);

							// A successful return signals OK, which the ShowDialog check below
							// relies on.
							return DialogResult.OK;

						}, false, 100d);

						

						// Both conditions are needed: the window must close with OK and the work
						// must have produced a result.
						if (lw.ShowDialog() == DialogResult.OK && tmpqmres != null)
						{
							// The target page comes from bQualityMetrics.PageChangeType, which
							// InitializeComponent sets to ResultsQualityMetrics.
							ResultsQualityMetrics qmres = e.TargetPage as ResultsQualityMetrics;
							qmres.Results = tmpqmres;
							// Storing the results on the session is what makes the Retry path
							// available on the next run.
							this.CurrentSession.QualityResults = qmres.Results;
							qmres.CurrentProject = CurrentProject;
						}
						else
						{
							e.Cancel = true;
						}
					}
				}
				else if (dlgRes == DialogResult.Retry)
				{
					// Retry reuses the stored results without touching R. The page change goes
					// ahead only if those results still exist.
					if (this.CurrentSession?.QualityResults != null)
					{
						ResultsQualityMetrics qmres = e.TargetPage as ResultsQualityMetrics;
						qmres.Results = this.CurrentSession.QualityResults;
						qmres.CurrentProject = CurrentProject;
						e.Cancel = false;
					}
					else
					{
						e.Cancel = true;
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Every R line appended by QMetricsAnalyze gets a comment and QMETRICSTAG, which is the
		/// tag RemoveAllByTag looks for before a re-run.
		/// </summary>
		private static void codeBuildHandler(object sender, RCodeLineAppendEventArgs e)
		{
			e.AddComments("Array quality analysis");
			e.Tag = QMETRICSTAG;
		}

		/// <summary>
		/// The main part of the split button goes to the current project when one is set, otherwise
		/// to the new-project flow. The drop-down items call the same handlers directly.
		/// </summary>
		private void sbSaveProj_ButtonClick(object sender, EventArgs e)
		{
			//If there is a current project, save the session there, otherwise creates a new one
			if (this._currentProject != null)
			{
				this.projetoAtualToolStripMenuItem_Click(sender, e);
			}
			else
			{
				this.novoProjetoToolStripMenuItem_Click(sender, e);
			}
		}

		/// <summary>
		/// Stops if the Library is not loaded and the user does not load it. The Library and
		/// session are copied into locals before the work lambda, and the local CurrentSession
		/// shadows the property inside this block. The save runs only after the SaveInLib dialog
		/// returns OK, and that dialog is passed to SaveFromRToDB.
		/// </summary>
		private void bSaveToLib_Click(object sender, EventArgs e)
		{
			if (!this.ParentPageControl.LoadLibraryIfNotExists(true)) return; //Check if library is loaded, cancels if doesn't exist and user does not load it manually

			//Actual saving
			using (SaveInLib svdlg = new SaveInLib(this.CurrentSession, this.ParentPageControl))
			{
				//Sucessfull save
				if (svdlg.ShowDialog() != DialogResult.OK) return;
				GEAP.Classes.Base.Data.DB.Library lib = this.ParentPageControl.CurrentLibrary;
				AnalysisSession CurrentSession = this.CurrentSession;

				using (WaitWindow ww = new WaitWindow())
				{
					ww.AddWork(() =>
					{
						lib.SaveFromRToDB(CurrentSession, svdlg);
					});
					ww.ShowDialog();
				}
			}
		}

		#region UsualTableActions

		/// <summary>
		/// Export of the session's tables as chosen in ExportTablesDialog2, separate from the
		/// per-grid Export buttons.
		/// </summary>
		private void bExportAll_Click(object sender, EventArgs e)
		{
			using (var exportTables = new ExportTablesDialog2(CurrentSession))
			{
				exportTables.ShowDialog();
			}
		}

		private void bCopySeries_Click(object sender, EventArgs e)
		{
			this.gridViewToClipBoard(this.dgSeries);
		}

		private void bCopySamples_Click(object sender, EventArgs e)
		{
			this.gridViewToClipBoard(this.dgSamples);
		}

		private void bCopyPlatform_Click(object sender, EventArgs e)
		{
			this.gridViewToClipBoard(this.dgPlatform);
		}

		private void bCopyRaw_Click(object sender, EventArgs e)
		{
			this.gridViewToClipBoard(this.dgRAW);
		}

		private void bCopyTreat_Click(object sender, EventArgs e)
		{
			this.gridViewToClipBoard(dgTreat);
		}


		/// <summary>
		/// Rows are joined with Environment.NewLine and cells with tabs, with no header row. Two
		/// rows a,b and c,d give "a\tb" and "c\td" on separate lines. FormattedValue is used, so
		/// column 0 carries the names from cellFormatting.
		/// </summary>
		private void gridViewToClipBoard(DataGridView dgv)
		{
			Clipboard.SetText(string.Join(Environment.NewLine,
			dgv.Rows.Cast<DataGridViewRow>().Select(r =>
				string.Join("\t", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue.ToString())))));
		}

		/// <summary>
		/// Writes a tab-delimited text file. The header line built from the columns' HeaderText is
		/// inserted at index 0. Line breaks inside cells become spaces so each grid row stays on
		/// one line. The write happens through WaitWindow.DoAsync after the save dialog closes;
		/// cancelling the dialog writes nothing.
		/// </summary>
		private static void exportGridView(DataGridView dgv)
		{
			using (SaveFileDialog sdlg = new SaveFileDialog())
			{
				sdlg.RestoreDirectory = true;
				sdlg.Filter = "Arquivos de Texto|*.txt".Eng("Text File|*.txt");
				if (sdlg.ShowDialog() != DialogResult.OK) return;

				var lines = dgv.Rows.Cast<DataGridViewRow>().Select((DataGridViewRow r) =>
					string.Join("\t", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue.ToString().Replace("\n", " "))))
					.ToList();

				lines.Insert(0, string.Join("\t", dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));

				string filePath = sdlg.FileName;

				WaitWindow.DoAsync(() => File.WriteAllLines(filePath, lines));
			}
		}

		private void bExportSeries_Click(object sender, EventArgs e)
		{
			exportGridView(this.dgSeries);
		}

		private void bExportSamples_Click(object sender, EventArgs e)
		{
			exportGridView(this.dgSamples);
		}

		private void bExportPlatform_Click(object sender, EventArgs e)
		{
			exportGridView(this.dgPlatform);
		}

		private void bExportRaw_Click(object sender, EventArgs e)
		{
			exportGridView(this.dgRAW);
		}

		private void bExportTreat_Click(object sender, EventArgs e)
		{
			exportGridView(dgTreat);
		}

		/// <summary>
		/// Shared by the Series tab button and the Actions tab's View Data Table button. It does
		/// nothing without a series matrix or when LoadTableFromR returns null. The platform matrix
		/// is added as a second table only when the session has one. Table names fall back through
		/// OrIfEmpty.
		/// </summary>
		private void bViewSeriesFullTable_Click(object sender, EventArgs e)
		{
			if (this.CurrentSession.HasSeriesMatrix)
			{
				var mtx = this.CurrentSession.LoadTableFromR(this.CurrentSession.R_SeriesMatrix_Name);

				//Reduced table
				IFormattedTable mtx_red = null;
				if (this.CurrentSession.HasPlatformMatrix)
				{
					mtx_red = this.CurrentSession.LoadTableFromR(this.CurrentSession.R_PlatformMatrix_Name);
				}

				//If could load
				if (mtx != null)
				{
					using (var target = new DataTableBrowser())
					{
						target.AddTable(this.CurrentSession.SeriesID.OrIfEmpty(this.CurrentSession.SeriesTitle, "Series"), mtx, this.CurrentSession.Data?.SeriesInfo);
						if (mtx_red != null) target.AddTable(this.CurrentSession.PlatformID.OrIfEmpty("Platform"), mtx_red, this.CurrentSession.Data?.PlatformInfo);

						target.InitializeTables();
						target.ShowDialog();
					}
				}
			}
		}

		#endregion //UsualTableActions

		/// <summary>
		/// The file tree is refreshed only when the Stored files tab is selected, not on every
		/// render.
		/// </summary>
		private void tbctrlActionsInfos_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(this.tbctrlActionsInfos.SelectedTab == this.tpgStoredFiles)
			{
				this.refreshDirectoryExplorer();
			}
		}

		/// <summary>
		/// Setting TargetDirectory is the only step; with no session the explorer keeps its
		/// previous target.
		/// </summary>
		private void refreshDirectoryExplorer()
		{
			if (this.CurrentSession == null) return;

			//Updates the target directory as the temporary directory
			this.fileExplorerControl.TargetDirectory = this.CurrentSession.TempFolder;
		}

		#endregion

		#region PageOverrides

		/// <summary>
		/// Name and previous page type used by the paging base class.
		/// </summary>
		public override string DefaultPageName => "Overview";

		public override Type DefaultPreviousPageType => typeof(PreAnalysisSeries);

		#endregion //PageOverrides





		/// <summary>
		/// Does nothing when no session is attached.
		/// </summary>
		private void bGenRCode_Click(object sender, EventArgs e)
		{
            this.CurrentSession?.ShowGenerateRCodeDialog();
		}

		#region Designer

		/// <summary>
		/// Holds the designer components created with this container, such as the image lists,
		/// documentation controls and context menu, so that Dispose releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private GEAP.Controls.Improved.LabelWithShadows lbHeader;
		private System.Windows.Forms.Panel gbOverview;
		private System.Windows.Forms.Label lbOverview;
		private System.Windows.Forms.TabControl tbctrlActionsInfos;
		private System.Windows.Forms.TabPage tpgActions;
		private System.Windows.Forms.TabPage tpgSeries;
		private System.Windows.Forms.TabPage tpgSamples;
		private System.Windows.Forms.TabPage tpgPlatform;
		private System.Windows.Forms.Label lbDetails;
		private System.Windows.Forms.GroupBox gbPlatform;
		private System.Windows.Forms.GroupBox gbUpdateDate;
		private System.Windows.Forms.GroupBox gbSubmisisonDate;
		private System.Windows.Forms.GroupBox gbOrganism;
		private System.Windows.Forms.GroupBox gbTitle;
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.Label lbPlatform;
		private System.Windows.Forms.Label lbOrganism;
		private System.Windows.Forms.GroupBox gbSummary;
		private System.Windows.Forms.Label lbUpdateDate;
		private System.Windows.Forms.Label lbSubmissionDate;
		private System.Windows.Forms.RichTextBox rtxbSummary;
		private System.Windows.Forms.GroupBox gbQualityMetrics;
		private System.Windows.Forms.GroupBox gbDiffExp;
		private GEAP.Controls.Improved.ButtonForPages bDiffExp;
		private GEAP.Controls.Improved.ButtonForPages bQualityMetrics;
		private System.Windows.Forms.PictureBox pbQualityMetrics;
		private System.Windows.Forms.PictureBox pbDiffExp;
		private System.Windows.Forms.Button bExportSeries;
		private System.Windows.Forms.Button bCopySeries;
		private System.Windows.Forms.Button bExportSamples;
		private System.Windows.Forms.Button bCopySamples;
		private System.Windows.Forms.Button bExportPlatform;
		private System.Windows.Forms.Button bCopyPlatform;
		private System.Windows.Forms.ImageList imglsTabControl;
		private System.Windows.Forms.DataGridView dgSeries;
		private System.Windows.Forms.DataGridView dgSamples;
		private System.Windows.Forms.DataGridView dgPlatform;
		private System.Windows.Forms.TabPage tpgRaw;
		private System.Windows.Forms.DataGridView dgRAW;
		private System.Windows.Forms.Button bExportRaw;
		private System.Windows.Forms.Button bCopyRaw;
		private GEAP.Controls.External.SplitButton sbSaveProj;
		private System.Windows.Forms.Button bSaveToLib;
		private System.Windows.Forms.ContextMenuStrip menuSaveProj;
		private System.Windows.Forms.ToolStripMenuItem projetoAtualToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem novoProjetoToolStripMenuItem;
		private System.Windows.Forms.Button bExportAll;
		private System.Windows.Forms.Button bSessionProperties;
		private System.Windows.Forms.ImageList actionButtons;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSeriesKey;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSeriesName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSeriesValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSamplesKey;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSamplesName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPlatformKey;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPlatformName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPlatformValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRawKey;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRawName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRawValue;
		private System.Windows.Forms.Button bViewSeriesFullTable;
		private System.Windows.Forms.TabPage tpgInfoContents;
		private System.Windows.Forms.TabControl tbctrlInfo;
		private System.Windows.Forms.TabPage tpgTreatment;
		private System.Windows.Forms.TabPage tpgPlugins;
		private GEAP.Controls.Features.PluginsMenuControl pluginsMenuControl;
		private System.Windows.Forms.Button bExportTreat;
		private System.Windows.Forms.Button bCopyTreat;
		private System.Windows.Forms.DataGridView dgTreat;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTreatKey;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTreatName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTreatValue;
		private System.Windows.Forms.TabPage tpgStoredFiles;
		private GEAP.Controls.Features.FileExplorerControl fileExplorerControl;
		private GEAP.Classes.Base.Documentation.DocControl docControlInfo;
		private GEAP.Classes.Base.Documentation.DocControl docControlStFiles;
		private System.Windows.Forms.Button bGenRCode;
		private System.Windows.Forms.Button bViewDataTable;

		/// <summary>
		/// Releases the component container before the base class disposes the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring. It hooks cellFormatting to the Series, Samples and
		/// Platform grids, routes both table buttons to bViewSeriesFullTable_Click, hooks
		/// SettingPage on the quality button, and sets each page button's target page type. All
		/// four outer tabs start present, and RenderGeoInfo later rebuilds that set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend6 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend7 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend8 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend9 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend10 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend11 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend12 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend13 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend14 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend15 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend16 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend17 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegend18 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea1 = new GEAP.Classes.Base.Documentation.DocEmptyArea();
			GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea2 = new GEAP.Classes.Base.Documentation.DocEmptyArea();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			GEAP.Classes.Base.Documentation.DocLegend docLegend19 = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea3 = new GEAP.Classes.Base.Documentation.DocEmptyArea();
			GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea4 = new GEAP.Classes.Base.Documentation.DocEmptyArea();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisOverview));
			this.docControlInfo = new GEAP.Classes.Base.Documentation.DocControl(this.components);
			this.tpgInfoContents = new System.Windows.Forms.TabPage();
			this.tbctrlInfo = new System.Windows.Forms.TabControl();
			this.tpgSeries = new System.Windows.Forms.TabPage();
			this.bExportSeries = new System.Windows.Forms.Button();
			this.actionButtons = new System.Windows.Forms.ImageList(this.components);
			this.bViewSeriesFullTable = new System.Windows.Forms.Button();
			this.bCopySeries = new System.Windows.Forms.Button();
			this.dgSeries = new System.Windows.Forms.DataGridView();
			this.colSeriesKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSeriesName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSeriesValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tpgSamples = new System.Windows.Forms.TabPage();
			this.bExportSamples = new System.Windows.Forms.Button();
			this.bCopySamples = new System.Windows.Forms.Button();
			this.dgSamples = new System.Windows.Forms.DataGridView();
			this.colSamplesKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSamplesName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tpgPlatform = new System.Windows.Forms.TabPage();
			this.bExportPlatform = new System.Windows.Forms.Button();
			this.bCopyPlatform = new System.Windows.Forms.Button();
			this.dgPlatform = new System.Windows.Forms.DataGridView();
			this.colPlatformKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPlatformName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPlatformValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tpgRaw = new System.Windows.Forms.TabPage();
			this.bExportRaw = new System.Windows.Forms.Button();
			this.bCopyRaw = new System.Windows.Forms.Button();
			this.dgRAW = new System.Windows.Forms.DataGridView();
			this.colRawKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRawName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRawValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tpgTreatment = new System.Windows.Forms.TabPage();
			this.bExportTreat = new System.Windows.Forms.Button();
			this.bCopyTreat = new System.Windows.Forms.Button();
			this.dgTreat = new System.Windows.Forms.DataGridView();
			this.colTreatKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTreatName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTreatValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.imglsTabControl = new System.Windows.Forms.ImageList(this.components);
			this.docControlStFiles = new GEAP.Classes.Base.Documentation.DocControl(this.components);
			this.tpgStoredFiles = new System.Windows.Forms.TabPage();
			this.fileExplorerControl = new GEAP.Controls.Features.FileExplorerControl();
			this.tbctrlActionsInfos = new System.Windows.Forms.TabControl();
			this.tpgActions = new System.Windows.Forms.TabPage();
			this.bViewDataTable = new System.Windows.Forms.Button();
			this.sbSaveProj = new GEAP.Controls.External.SplitButton();
			this.menuSaveProj = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.projetoAtualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.novoProjetoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bSaveToLib = new System.Windows.Forms.Button();
			this.bGenRCode = new System.Windows.Forms.Button();
			this.bExportAll = new System.Windows.Forms.Button();
			this.bSessionProperties = new System.Windows.Forms.Button();
			this.gbQualityMetrics = new System.Windows.Forms.GroupBox();
			this.pbQualityMetrics = new System.Windows.Forms.PictureBox();
			this.bQualityMetrics = new GEAP.Controls.Improved.ButtonForPages();
			this.gbDiffExp = new System.Windows.Forms.GroupBox();
			this.bDiffExp = new GEAP.Controls.Improved.ButtonForPages();
			this.pbDiffExp = new System.Windows.Forms.PictureBox();
			this.tpgPlugins = new System.Windows.Forms.TabPage();
			this.pluginsMenuControl = new GEAP.Controls.Features.PluginsMenuControl();
			this.lbDetails = new System.Windows.Forms.Label();
			this.lbOverview = new System.Windows.Forms.Label();
			this.gbOverview = new System.Windows.Forms.Panel();
			this.gbPlatform = new System.Windows.Forms.GroupBox();
			this.lbPlatform = new System.Windows.Forms.Label();
			this.gbUpdateDate = new System.Windows.Forms.GroupBox();
			this.lbUpdateDate = new System.Windows.Forms.Label();
			this.gbSubmisisonDate = new System.Windows.Forms.GroupBox();
			this.lbSubmissionDate = new System.Windows.Forms.Label();
			this.gbOrganism = new System.Windows.Forms.GroupBox();
			this.lbOrganism = new System.Windows.Forms.Label();
			this.gbSummary = new System.Windows.Forms.GroupBox();
			this.rtxbSummary = new System.Windows.Forms.RichTextBox();
			this.gbTitle = new System.Windows.Forms.GroupBox();
			this.lbTitle = new System.Windows.Forms.Label();
			this.lbHeader = new GEAP.Controls.Improved.LabelWithShadows();
			((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.docControlInfo)).BeginInit();
			this.tpgInfoContents.SuspendLayout();
			this.tbctrlInfo.SuspendLayout();
			this.tpgSeries.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSeries)).BeginInit();
			this.tpgSamples.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSamples)).BeginInit();
			this.tpgPlatform.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgPlatform)).BeginInit();
			this.tpgRaw.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgRAW)).BeginInit();
			this.tpgTreatment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTreat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.docControlStFiles)).BeginInit();
			this.tpgStoredFiles.SuspendLayout();
			this.tbctrlActionsInfos.SuspendLayout();
			this.tpgActions.SuspendLayout();
			this.menuSaveProj.SuspendLayout();
			this.gbQualityMetrics.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbQualityMetrics)).BeginInit();
			this.gbDiffExp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbDiffExp)).BeginInit();
			this.tpgPlugins.SuspendLayout();
			this.gbOverview.SuspendLayout();
			this.gbPlatform.SuspendLayout();
			this.gbUpdateDate.SuspendLayout();
			this.gbSubmisisonDate.SuspendLayout();
			this.gbOrganism.SuspendLayout();
			this.gbSummary.SuspendLayout();
			this.gbTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// pageDocCtrl
			// 
			this.pageDocCtrl.ContainingTabPage = this.tpgActions;
			this.pageDocCtrl.CustomID = "sessionoverview";
			this.pageDocCtrl.DocTitle.English = "Analysis Session";
			this.pageDocCtrl.DocTitle.Portuguese = "Page";
			this.pageDocCtrl.DocumentPath = "refguide/ansession/sessionoverview";
			docLegend1.AssociatedControl = null;
			docLegend1.Description.English = "Primary session identifier.\r\nExample: GSE123456 for Series or GCT123456 for Custom Tables";
			docLegend1.Height = 32;
			docLegend1.LabelAlign = System.Drawing.ContentAlignment.MiddleLeft;
			docLegend1.LabelBorderColor = System.Drawing.Color.White;
			docLegend1.Name = null;
			resources.ApplyResources(docLegend1, "docLegend1");
			docLegend1.Title.English = "Session identifier";
			docLegend1.Width = 400;
			docLegend1.X = 146;
			docLegend1.Y = 5;
			docLegend2.AssociatedControl = null;
			docLegend2.Description.English = "Displays the series\' title, organism, platform, submission/update date, and summary.\r\nThis menu is only displayed if the series\' metadata from GEO was also loaded.";
			docLegend2.Height = 328;
			docLegend2.LabelBorderColor = System.Drawing.Color.White;
			docLegend2.Name = null;
			docLegend2.Title.English = "Series overview";
			docLegend2.Width = 317;
			docLegend2.X = 3;
			docLegend2.Y = 64;
			docLegend3.AssociatedControl = null;
			docLegend3.Description.English = "Basic actions for the current analysis session.";
			docLegend3.Height = 40;
			docLegend3.LabelBorderColor = System.Drawing.Color.White;
			docLegend3.Name = null;
			docLegend3.Title.English = "Actions tab";
			docLegend3.Width = 88;
			docLegend3.X = 320;
			docLegend3.Y = 64;
			docLegend4.AssociatedControl = this.docControlInfo;
			docLegend4.Description.English = "Information related to the dataset itself, including metadata and processing parameters.";
			docLegend4.Height = 40;
			docLegend4.Hyperlink = "#anoverview-infotab";
			docLegend4.LabelBorderColor = System.Drawing.Color.White;
			docLegend4.Name = null;
			docLegend4.Title.English = "Information tab";
			docLegend4.Width = 64;
			docLegend4.X = 408;
			docLegend4.Y = 64;
			docLegend5.AssociatedControl = this.docControlStFiles;
			docLegend5.Description.English = "Directory tree of temporary files stored in the current session.";
			docLegend5.Height = 40;
			docLegend5.Hyperlink = "#anoverview-stfiles";
			docLegend5.LabelBorderColor = System.Drawing.Color.White;
			docLegend5.Name = null;
			docLegend5.Title.English = "Stored files tab";
			docLegend5.Width = 96;
			docLegend5.X = 472;
			docLegend5.Y = 64;
			docLegend6.AssociatedControl = null;
			docLegend6.Description.English = "Opens a table of properties describing the functional state of the current session.\r\nNot intended for the regular User, but useful for debugging purposes.";
			docLegend6.Height = 24;
			docLegend6.LabelBorderColor = System.Drawing.Color.White;
			docLegend6.Name = null;
			docLegend6.Redirect.AppendContents = true;
			docLegend6.Redirect.Target = typeof(GEAP.Forms.Dialog.SessionProperties);
			docLegend6.Title.English = "Session properties";
			docLegend6.Width = 173;
			docLegend6.X = 332;
			docLegend6.Y = 116;
			docLegend7.AssociatedControl = null;
			docLegend7.Description.English = "Saves the current session in the current project or inside a new project.";
			docLegend7.Height = 24;
			docLegend7.LabelBorderColor = System.Drawing.Color.White;
			docLegend7.Name = null;
			docLegend7.Title.English = "Save project";
			docLegend7.Width = 173;
			docLegend7.X = 332;
			docLegend7.Y = 144;
			docLegend8.AssociatedControl = null;
			docLegend8.Description.English = "Exports one or more data tables from the current session according to the User\'s specification.";
			docLegend8.Height = 24;
			docLegend8.LabelBorderColor = System.Drawing.Color.White;
			docLegend8.Name = null;
			docLegend8.Redirect.AppendContents = true;
			docLegend8.Redirect.Target = typeof(GEAP.Forms.Dialog.Overview.ExportTablesDialog2);
			docLegend8.Title.English = "Export tables";
			docLegend8.Width = 173;
			docLegend8.X = 508;
			docLegend8.Y = 116;
			docLegend9.AssociatedControl = null;
			docLegend9.Description.English = "Saves one or more contents from the current Session to the Library.";
			docLegend9.Height = 24;
			docLegend9.LabelBorderColor = System.Drawing.Color.White;
			docLegend9.Name = null;
			docLegend9.Redirect.AppendContents = true;
			docLegend9.Redirect.Target = typeof(GEAP.Forms.Dialog.Library.SaveInLib);
			docLegend9.Title.English = "Save tables in Library";
			docLegend9.Width = 173;
			docLegend9.X = 508;
			docLegend9.Y = 144;
			docLegend10.AssociatedControl = null;
			docLegend10.Description.English = "Generates the R source for the current session. The attached files related to the processed data can be exported in addition to the source code.";
			docLegend10.Height = 24;
			docLegend10.LabelBorderColor = System.Drawing.Color.White;
			docLegend10.Name = null;
			docLegend10.Title.English = "Generate R Code";
			docLegend10.Width = 173;
			docLegend10.X = 332;
			docLegend10.Y = 172;
			docLegend11.AssociatedControl = null;
			docLegend11.Description.English = "Opens the Data Table Browser to navigate the processed array values.";
			docLegend11.Height = 24;
			docLegend11.LabelBorderColor = System.Drawing.Color.White;
			docLegend11.Name = null;
			docLegend11.Title.English = "View Data Table";
			docLegend11.Width = 173;
			docLegend11.X = 508;
			docLegend11.Y = 172;
			docLegend12.AssociatedControl = null;
			docLegend12.Description.English = "Opens a dialog with parameters for Quality Analysis";
			docLegend12.Height = 90;
			docLegend12.LabelBorderColor = System.Drawing.Color.White;
			docLegend12.Name = null;
			docLegend12.Redirect.AppendContents = true;
			docLegend12.Redirect.Target = typeof(GEAP.Forms.Dialog.QualityAnalysisDialog);
			docLegend12.Title.English = "Quality analysis";
			docLegend12.Width = 354;
			docLegend12.X = 330;
			docLegend12.Y = 200;
			docLegend13.AssociatedControl = null;
			docLegend13.Description.English = "Presents the methods of Differential Expression analysis";
			docLegend13.Height = 89;
			docLegend13.LabelBorderColor = System.Drawing.Color.White;
			docLegend13.Name = null;
			docLegend13.Redirect.Target = typeof(GEAP.Pages.Comparisons.ComparisonTypes);
			docLegend13.Title.English = "Differential expression analysis";
			docLegend13.Width = 354;
			docLegend13.X = 330;
			docLegend13.Y = 294;
			this.pageDocCtrl.Elements.Add(docLegend1);
			this.pageDocCtrl.Elements.Add(docLegend2);
			this.pageDocCtrl.Elements.Add(docLegend3);
			this.pageDocCtrl.Elements.Add(docLegend4);
			this.pageDocCtrl.Elements.Add(docLegend5);
			this.pageDocCtrl.Elements.Add(docLegend6);
			this.pageDocCtrl.Elements.Add(docLegend7);
			this.pageDocCtrl.Elements.Add(docLegend8);
			this.pageDocCtrl.Elements.Add(docLegend9);
			this.pageDocCtrl.Elements.Add(docLegend10);
			this.pageDocCtrl.Elements.Add(docLegend11);
			this.pageDocCtrl.Elements.Add(docLegend12);
			this.pageDocCtrl.Elements.Add(docLegend13);
			// 
			// docControlInfo
			// 
			this.docControlInfo.ContainerControl = this;
			this.docControlInfo.ContainingTabPage = this.tpgInfoContents;
			this.docControlInfo.CustomID = "anoverview-infotab";
			this.docControlInfo.DefocusMargin = new System.Windows.Forms.Padding(3);
			this.docControlInfo.DefocusNonContentArea = true;
			this.docControlInfo.DocumentPath = "refguide/ansession/sessionoverview";
			docLegend14.AssociatedControl = null;
			docLegend14.Description.English = "Tabs for the tables with dataset information, where each tab represents an information type.\r\nThe possible information types are Series, Samples, Platform, RAW, and Treatment.";
			docLegend14.Height = 24;
			docLegend14.LabelBorderColor = System.Drawing.Color.White;
			docLegend14.Name = null;
			docLegend14.Title.English = "Information type tabs";
			docLegend14.Width = 360;
			docLegend14.X = 328;
			docLegend14.Y = 112;
			docLegend15.AssociatedControl = null;
			docLegend15.Description.English = "Represents the contents of a stored data type, separated by attribute keys and values.<br/>\r\n<sub>Example: <q>Series title (attribute)</q> - <q>My impressive experiment (value)</q></sub>";
			docLegend15.Height = 210;
			docLegend15.LabelBorderColor = System.Drawing.Color.White;
			docLegend15.Name = null;
			docLegend15.Title.English = "Table of information contents";
			docLegend15.Width = 352;
			docLegend15.X = 331;
			docLegend15.Y = 139;
			docLegend16.AssociatedControl = null;
			docLegend16.Description.English = "Opens the Data Table Browser to navigate the processed array values.";
			docLegend16.Height = 28;
			docLegend16.LabelBorderColor = System.Drawing.Color.White;
			docLegend16.Name = null;
			docLegend16.Redirect.AppendContents = true;
			docLegend16.Redirect.Target = typeof(GEAP.Forms.Dialog.Overview.DataTableBrowser);
			docLegend16.Title.English = "Data table";
			docLegend16.Width = 112;
			docLegend16.X = 331;
			docLegend16.Y = 350;
			docLegend17.AssociatedControl = null;
			docLegend17.Description.English = "Copies the contents of the information table to the ClipBoard.";
			docLegend17.Height = 28;
			docLegend17.LabelBorderColor = System.Drawing.Color.White;
			docLegend17.Name = null;
			docLegend17.Title.English = "Copy all";
			docLegend17.Width = 112;
			docLegend17.X = 451;
			docLegend17.Y = 350;
			docLegend18.AssociatedControl = null;
			docLegend18.Description.English = "Exports the information table to a tab-delimited file.\r\nNot to be confused with the Export Tables in the Actions tab.";
			docLegend18.Height = 28;
			docLegend18.LabelBorderColor = System.Drawing.Color.White;
			docLegend18.Name = null;
			docLegend18.Title.English = "Export";
			docLegend18.Width = 112;
			docLegend18.X = 571;
			docLegend18.Y = 350;
			docEmptyArea1.CauseDefocus = true;
			docEmptyArea1.Height = 40;
			docEmptyArea1.Name = null;
			docEmptyArea1.Width = 168;
			docEmptyArea1.X = 472;
			docEmptyArea1.Y = 64;
			docEmptyArea2.CauseDefocus = true;
			docEmptyArea2.Height = 40;
			docEmptyArea2.Name = null;
			docEmptyArea2.Width = 80;
			docEmptyArea2.X = 320;
			docEmptyArea2.Y = 64;
			this.docControlInfo.Elements.Add(docLegend14);
			this.docControlInfo.Elements.Add(docLegend15);
			this.docControlInfo.Elements.Add(docLegend16);
			this.docControlInfo.Elements.Add(docLegend17);
			this.docControlInfo.Elements.Add(docLegend18);
			this.docControlInfo.Elements.Add(docEmptyArea1);
			this.docControlInfo.Elements.Add(docEmptyArea2);
			// 
			// tpgInfoContents
			// 
			this.tpgInfoContents.Controls.Add(this.tbctrlInfo);
			resources.ApplyResources(this.tpgInfoContents, "tpgInfoContents");
			this.tpgInfoContents.Name = "tpgInfoContents";
			this.tpgInfoContents.UseVisualStyleBackColor = true;
			// 
			// tbctrlInfo
			// 
			resources.ApplyResources(this.tbctrlInfo, "tbctrlInfo");
			this.tbctrlInfo.Controls.Add(this.tpgSeries);
			this.tbctrlInfo.Controls.Add(this.tpgSamples);
			this.tbctrlInfo.Controls.Add(this.tpgPlatform);
			this.tbctrlInfo.Controls.Add(this.tpgRaw);
			this.tbctrlInfo.Controls.Add(this.tpgTreatment);
			this.tbctrlInfo.ImageList = this.imglsTabControl;
			this.tbctrlInfo.Name = "tbctrlInfo";
			this.tbctrlInfo.SelectedIndex = 0;
			// 
			// tpgSeries
			// 
			this.tpgSeries.Controls.Add(this.bExportSeries);
			this.tpgSeries.Controls.Add(this.bViewSeriesFullTable);
			this.tpgSeries.Controls.Add(this.bCopySeries);
			this.tpgSeries.Controls.Add(this.dgSeries);
			resources.ApplyResources(this.tpgSeries, "tpgSeries");
			this.tpgSeries.Name = "tpgSeries";
			// 
			// bExportSeries
			// 
			resources.ApplyResources(this.bExportSeries, "bExportSeries");
			this.SetHelpTextEnglish(this.bExportSeries, "");
			this.SetHelpTextPtBR(this.bExportSeries, "");
			this.bExportSeries.ImageList = this.actionButtons;
			this.bExportSeries.Name = "bExportSeries";
			this.bExportSeries.UseVisualStyleBackColor = true;
			this.bExportSeries.Click += new System.EventHandler(this.bExportSeries_Click);
			// 
			// actionButtons
			// 
			this.actionButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("actionButtons.ImageStream")));
			this.actionButtons.TransparentColor = System.Drawing.Color.Transparent;
			this.actionButtons.Images.SetKeyName(0, "PropertiesMini.png");
			this.actionButtons.Images.SetKeyName(1, "ExportMini.png");
			this.actionButtons.Images.SetKeyName(2, "BibMini.png");
			this.actionButtons.Images.SetKeyName(3, "CopyMini.png");
			this.actionButtons.Images.SetKeyName(4, "TableIcon-Smaller.png");
			this.actionButtons.Images.SetKeyName(5, "ProjsMini2.png");
			this.actionButtons.Images.SetKeyName(6, "TableMini.png");
			this.actionButtons.Images.SetKeyName(7, "rcode-mini.png");
			// 
			// bViewSeriesFullTable
			// 
			resources.ApplyResources(this.bViewSeriesFullTable, "bViewSeriesFullTable");
			this.SetHelpTextEnglish(this.bViewSeriesFullTable, "");
			this.SetHelpTextPtBR(this.bViewSeriesFullTable, "");
			this.bViewSeriesFullTable.ImageList = this.actionButtons;
			this.bViewSeriesFullTable.Name = "bViewSeriesFullTable";
			this.bViewSeriesFullTable.UseVisualStyleBackColor = true;
			this.bViewSeriesFullTable.Click += new System.EventHandler(this.bViewSeriesFullTable_Click);
			// 
			// bCopySeries
			// 
			resources.ApplyResources(this.bCopySeries, "bCopySeries");
			this.SetHelpTextEnglish(this.bCopySeries, "");
			this.SetHelpTextPtBR(this.bCopySeries, "");
			this.bCopySeries.ImageList = this.actionButtons;
			this.bCopySeries.Name = "bCopySeries";
			this.bCopySeries.UseVisualStyleBackColor = true;
			this.bCopySeries.Click += new System.EventHandler(this.bCopySeries_Click);
			// 
			// dgSeries
			// 
			this.dgSeries.AllowUserToAddRows = false;
			this.dgSeries.AllowUserToDeleteRows = false;
			this.dgSeries.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.dgSeries.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.dgSeries, "dgSeries");
			this.dgSeries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgSeries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colSeriesKey,
			this.colSeriesName,
			this.colSeriesValue});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(64, 0, 0);
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgSeries.DefaultCellStyle = dataGridViewCellStyle2;
			this.SetHelpTextEnglish(this.dgSeries, "");
			this.SetHelpTextPtBR(this.dgSeries, "");
			this.dgSeries.Name = "dgSeries";
			this.dgSeries.ReadOnly = true;
			this.dgSeries.RowHeadersVisible = false;
			this.dgSeries.RowTemplate.Height = 23;
			this.dgSeries.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cellFormatting);
			// 
			// colSeriesKey
			// 
			resources.ApplyResources(this.colSeriesKey, "colSeriesKey");
			this.colSeriesKey.Name = "colSeriesKey";
			this.colSeriesKey.ReadOnly = true;
			// 
			// colSeriesName
			// 
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Teal;
			this.colSeriesName.DefaultCellStyle = dataGridViewCellStyle3;
			this.colSeriesName.FillWeight = 50F;
			resources.ApplyResources(this.colSeriesName, "colSeriesName");
			this.colSeriesName.Name = "colSeriesName";
			this.colSeriesName.ReadOnly = true;
			// 
			// colSeriesValue
			// 
			this.colSeriesValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.colSeriesValue, "colSeriesValue");
			this.colSeriesValue.Name = "colSeriesValue";
			this.colSeriesValue.ReadOnly = true;
			// 
			// tpgSamples
			// 
			this.tpgSamples.Controls.Add(this.bExportSamples);
			this.tpgSamples.Controls.Add(this.bCopySamples);
			this.tpgSamples.Controls.Add(this.dgSamples);
			resources.ApplyResources(this.tpgSamples, "tpgSamples");
			this.tpgSamples.Name = "tpgSamples";
			this.tpgSamples.UseVisualStyleBackColor = true;
			// 
			// bExportSamples
			// 
			resources.ApplyResources(this.bExportSamples, "bExportSamples");
			this.SetHelpTextEnglish(this.bExportSamples, "");
			this.SetHelpTextPtBR(this.bExportSamples, "");
			this.bExportSamples.ImageList = this.actionButtons;
			this.bExportSamples.Name = "bExportSamples";
			this.bExportSamples.UseVisualStyleBackColor = true;
			this.bExportSamples.Click += new System.EventHandler(this.bExportSamples_Click);
			// 
			// bCopySamples
			// 
			resources.ApplyResources(this.bCopySamples, "bCopySamples");
			this.SetHelpTextEnglish(this.bCopySamples, "");
			this.SetHelpTextPtBR(this.bCopySamples, "");
			this.bCopySamples.ImageList = this.actionButtons;
			this.bCopySamples.Name = "bCopySamples";
			this.bCopySamples.UseVisualStyleBackColor = true;
			this.bCopySamples.Click += new System.EventHandler(this.bCopySamples_Click);
			// 
			// dgSamples
			// 
			this.dgSamples.AllowUserToAddRows = false;
			this.dgSamples.AllowUserToDeleteRows = false;
			this.dgSamples.AllowUserToResizeRows = false;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.dgSamples.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.dgSamples, "dgSamples");
			this.dgSamples.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgSamples.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colSamplesKey,
			this.colSamplesName});
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(64, 0, 0);
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgSamples.DefaultCellStyle = dataGridViewCellStyle5;
			this.SetHelpTextEnglish(this.dgSamples, "");
			this.SetHelpTextPtBR(this.dgSamples, "");
			this.dgSamples.Name = "dgSamples";
			this.dgSamples.ReadOnly = true;
			this.dgSamples.RowHeadersVisible = false;
			this.dgSamples.RowTemplate.Height = 23;
			this.dgSamples.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cellFormatting);
			// 
			// colSamplesKey
			// 
			resources.ApplyResources(this.colSamplesKey, "colSamplesKey");
			this.colSamplesKey.Name = "colSamplesKey";
			this.colSamplesKey.ReadOnly = true;
			// 
			// colSamplesName
			// 
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Teal;
			this.colSamplesName.DefaultCellStyle = dataGridViewCellStyle6;
			this.colSamplesName.FillWeight = 50F;
			resources.ApplyResources(this.colSamplesName, "colSamplesName");
			this.colSamplesName.Name = "colSamplesName";
			this.colSamplesName.ReadOnly = true;
			// 
			// tpgPlatform
			// 
			this.tpgPlatform.Controls.Add(this.bExportPlatform);
			this.tpgPlatform.Controls.Add(this.bCopyPlatform);
			this.tpgPlatform.Controls.Add(this.dgPlatform);
			resources.ApplyResources(this.tpgPlatform, "tpgPlatform");
			this.tpgPlatform.Name = "tpgPlatform";
			this.tpgPlatform.UseVisualStyleBackColor = true;
			// 
			// bExportPlatform
			// 
			resources.ApplyResources(this.bExportPlatform, "bExportPlatform");
			this.SetHelpTextEnglish(this.bExportPlatform, "");
			this.SetHelpTextPtBR(this.bExportPlatform, "");
			this.bExportPlatform.ImageList = this.actionButtons;
			this.bExportPlatform.Name = "bExportPlatform";
			this.bExportPlatform.UseVisualStyleBackColor = true;
			this.bExportPlatform.Click += new System.EventHandler(this.bExportPlatform_Click);
			// 
			// bCopyPlatform
			// 
			resources.ApplyResources(this.bCopyPlatform, "bCopyPlatform");
			this.SetHelpTextEnglish(this.bCopyPlatform, "");
			this.SetHelpTextPtBR(this.bCopyPlatform, "");
			this.bCopyPlatform.ImageList = this.actionButtons;
			this.bCopyPlatform.Name = "bCopyPlatform";
			this.bCopyPlatform.UseVisualStyleBackColor = true;
			this.bCopyPlatform.Click += new System.EventHandler(this.bCopyPlatform_Click);
			// 
			// dgPlatform
			// 
			this.dgPlatform.AllowUserToAddRows = false;
			this.dgPlatform.AllowUserToDeleteRows = false;
			this.dgPlatform.AllowUserToResizeRows = false;
			dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.dgPlatform.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(this.dgPlatform, "dgPlatform");
			this.dgPlatform.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgPlatform.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colPlatformKey,
			this.colPlatformName,
			this.colPlatformValue});
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(64, 0, 0);
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgPlatform.DefaultCellStyle = dataGridViewCellStyle8;
			this.SetHelpTextEnglish(this.dgPlatform, "");
			this.SetHelpTextPtBR(this.dgPlatform, "");
			this.dgPlatform.Name = "dgPlatform";
			this.dgPlatform.ReadOnly = true;
			this.dgPlatform.RowHeadersVisible = false;
			this.dgPlatform.RowTemplate.Height = 23;
			this.dgPlatform.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cellFormatting);
			// 
			// colPlatformKey
			// 
			resources.ApplyResources(this.colPlatformKey, "colPlatformKey");
			this.colPlatformKey.Name = "colPlatformKey";
			this.colPlatformKey.ReadOnly = true;
			// 
			// colPlatformName
			// 
			dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.Teal;
			this.colPlatformName.DefaultCellStyle = dataGridViewCellStyle9;
			this.colPlatformName.FillWeight = 50F;
			resources.ApplyResources(this.colPlatformName, "colPlatformName");
			this.colPlatformName.Name = "colPlatformName";
			this.colPlatformName.ReadOnly = true;
			// 
			// colPlatformValue
			// 
			this.colPlatformValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.colPlatformValue, "colPlatformValue");
			this.colPlatformValue.Name = "colPlatformValue";
			this.colPlatformValue.ReadOnly = true;
			// 
			// tpgRaw
			// 
			this.tpgRaw.Controls.Add(this.bExportRaw);
			this.tpgRaw.Controls.Add(this.bCopyRaw);
			this.tpgRaw.Controls.Add(this.dgRAW);
			resources.ApplyResources(this.tpgRaw, "tpgRaw");
			this.tpgRaw.Name = "tpgRaw";
			this.tpgRaw.UseVisualStyleBackColor = true;
			// 
			// bExportRaw
			// 
			resources.ApplyResources(this.bExportRaw, "bExportRaw");
			this.SetHelpTextEnglish(this.bExportRaw, "");
			this.SetHelpTextPtBR(this.bExportRaw, "");
			this.bExportRaw.ImageList = this.actionButtons;
			this.bExportRaw.Name = "bExportRaw";
			this.bExportRaw.UseVisualStyleBackColor = true;
			this.bExportRaw.Click += new System.EventHandler(this.bExportRaw_Click);
			// 
			// bCopyRaw
			// 
			resources.ApplyResources(this.bCopyRaw, "bCopyRaw");
			this.SetHelpTextEnglish(this.bCopyRaw, "");
			this.SetHelpTextPtBR(this.bCopyRaw, "");
			this.bCopyRaw.ImageList = this.actionButtons;
			this.bCopyRaw.Name = "bCopyRaw";
			this.bCopyRaw.UseVisualStyleBackColor = true;
			this.bCopyRaw.Click += new System.EventHandler(this.bCopyRaw_Click);
			// 
			// dgRAW
			// 
			this.dgRAW.AllowUserToAddRows = false;
			this.dgRAW.AllowUserToDeleteRows = false;
			this.dgRAW.AllowUserToResizeRows = false;
			dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.dgRAW.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
			resources.ApplyResources(this.dgRAW, "dgRAW");
			this.dgRAW.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgRAW.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colRawKey,
			this.colRawName,
			this.colRawValue});
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(64, 0, 0);
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgRAW.DefaultCellStyle = dataGridViewCellStyle11;
			this.SetHelpTextEnglish(this.dgRAW, "");
			this.SetHelpTextPtBR(this.dgRAW, "");
			this.dgRAW.Name = "dgRAW";
			this.dgRAW.ReadOnly = true;
			this.dgRAW.RowHeadersVisible = false;
			this.dgRAW.RowTemplate.Height = 23;
			// 
			// colRawKey
			// 
			resources.ApplyResources(this.colRawKey, "colRawKey");
			this.colRawKey.Name = "colRawKey";
			this.colRawKey.ReadOnly = true;
			// 
			// colRawName
			// 
			dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle12.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.Teal;
			this.colRawName.DefaultCellStyle = dataGridViewCellStyle12;
			this.colRawName.FillWeight = 50F;
			resources.ApplyResources(this.colRawName, "colRawName");
			this.colRawName.Name = "colRawName";
			this.colRawName.ReadOnly = true;
			// 
			// colRawValue
			// 
			this.colRawValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.colRawValue, "colRawValue");
			this.colRawValue.Name = "colRawValue";
			this.colRawValue.ReadOnly = true;
			// 
			// tpgTreatment
			// 
			this.tpgTreatment.Controls.Add(this.bExportTreat);
			this.tpgTreatment.Controls.Add(this.bCopyTreat);
			this.tpgTreatment.Controls.Add(this.dgTreat);
			resources.ApplyResources(this.tpgTreatment, "tpgTreatment");
			this.tpgTreatment.Name = "tpgTreatment";
			this.tpgTreatment.UseVisualStyleBackColor = true;
			// 
			// bExportTreat
			// 
			resources.ApplyResources(this.bExportTreat, "bExportTreat");
			this.SetHelpTextEnglish(this.bExportTreat, "");
			this.SetHelpTextPtBR(this.bExportTreat, "");
			this.bExportTreat.ImageList = this.actionButtons;
			this.bExportTreat.Name = "bExportTreat";
			this.bExportTreat.UseVisualStyleBackColor = true;
			this.bExportTreat.Click += new System.EventHandler(this.bExportTreat_Click);
			// 
			// bCopyTreat
			// 
			resources.ApplyResources(this.bCopyTreat, "bCopyTreat");
			this.SetHelpTextEnglish(this.bCopyTreat, "");
			this.SetHelpTextPtBR(this.bCopyTreat, "");
			this.bCopyTreat.ImageList = this.actionButtons;
			this.bCopyTreat.Name = "bCopyTreat";
			this.bCopyTreat.UseVisualStyleBackColor = true;
			this.bCopyTreat.Click += new System.EventHandler(this.bCopyTreat_Click);
			// 
			// dgTreat
			// 
			this.dgTreat.AllowUserToAddRows = false;
			this.dgTreat.AllowUserToDeleteRows = false;
			this.dgTreat.AllowUserToResizeRows = false;
			dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.dgTreat.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
			resources.ApplyResources(this.dgTreat, "dgTreat");
			this.dgTreat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgTreat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colTreatKey,
			this.colTreatName,
			this.colTreatValue});
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.FromArgb(64, 0, 0);
			dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgTreat.DefaultCellStyle = dataGridViewCellStyle14;
			this.SetHelpTextEnglish(this.dgTreat, "");
			this.SetHelpTextPtBR(this.dgTreat, "");
			this.dgTreat.Name = "dgTreat";
			this.dgTreat.ReadOnly = true;
			this.dgTreat.RowHeadersVisible = false;
			this.dgTreat.RowTemplate.Height = 23;
			// 
			// colTreatKey
			// 
			resources.ApplyResources(this.colTreatKey, "colTreatKey");
			this.colTreatKey.Name = "colTreatKey";
			this.colTreatKey.ReadOnly = true;
			// 
			// colTreatName
			// 
			dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			dataGridViewCellStyle15.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.Teal;
			this.colTreatName.DefaultCellStyle = dataGridViewCellStyle15;
			this.colTreatName.FillWeight = 50F;
			resources.ApplyResources(this.colTreatName, "colTreatName");
			this.colTreatName.Name = "colTreatName";
			this.colTreatName.ReadOnly = true;
			// 
			// colTreatValue
			// 
			this.colTreatValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.colTreatValue, "colTreatValue");
			this.colTreatValue.Name = "colTreatValue";
			this.colTreatValue.ReadOnly = true;
			// 
			// imglsTabControl
			// 
			this.imglsTabControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsTabControl.ImageStream")));
			this.imglsTabControl.TransparentColor = System.Drawing.Color.Transparent;
			this.imglsTabControl.Images.SetKeyName(0, "Actions.png");
			this.imglsTabControl.Images.SetKeyName(1, "Series.png");
			this.imglsTabControl.Images.SetKeyName(2, "Samples.png");
			this.imglsTabControl.Images.SetKeyName(3, "Platform.png");
			this.imglsTabControl.Images.SetKeyName(4, "RAW.png");
			this.imglsTabControl.Images.SetKeyName(5, "InfoIcon.png");
			this.imglsTabControl.Images.SetKeyName(6, "StatTreat.png");
			this.imglsTabControl.Images.SetKeyName(7, "plugin.png");
			this.imglsTabControl.Images.SetKeyName(8, "TempFile.png");
			// 
			// docControlStFiles
			// 
			this.docControlStFiles.ContainerControl = this;
			this.docControlStFiles.ContainingTabPage = this.tpgStoredFiles;
			this.docControlStFiles.CustomID = "anoverview-stfiles";
			this.docControlStFiles.DefocusMargin = new System.Windows.Forms.Padding(3);
			this.docControlStFiles.DefocusNonContentArea = true;
			this.docControlStFiles.DocumentPath = "refguide/ansession/sessionoverview";
			docLegend19.AssociatedControl = null;
			docLegend19.Description.English = resources.GetString("resource.English");
			docLegend19.Height = 280;
			docLegend19.LabelBorderColor = System.Drawing.Color.White;
			docLegend19.Name = null;
			docLegend19.Title.English = "Temporary directory tree";
			docLegend19.Width = 368;
			docLegend19.X = 324;
			docLegend19.Y = 108;
			docEmptyArea3.CauseDefocus = true;
			docEmptyArea3.Height = 40;
			docEmptyArea3.Name = null;
			docEmptyArea3.Width = 72;
			docEmptyArea3.X = 568;
			docEmptyArea3.Y = 64;
			docEmptyArea4.CauseDefocus = true;
			docEmptyArea4.Height = 40;
			docEmptyArea4.Name = null;
			docEmptyArea4.Width = 144;
			docEmptyArea4.X = 320;
			docEmptyArea4.Y = 64;
			this.docControlStFiles.Elements.Add(docLegend19);
			this.docControlStFiles.Elements.Add(docEmptyArea3);
			this.docControlStFiles.Elements.Add(docEmptyArea4);
			// 
			// tpgStoredFiles
			// 
			this.tpgStoredFiles.Controls.Add(this.fileExplorerControl);
			resources.ApplyResources(this.tpgStoredFiles, "tpgStoredFiles");
			this.tpgStoredFiles.Name = "tpgStoredFiles";
			this.tpgStoredFiles.UseVisualStyleBackColor = true;
			// 
			// fileExplorerControl
			// 
			this.SetHelpTextEnglish(this.fileExplorerControl, "");
			this.SetHelpTextPtBR(this.fileExplorerControl, "");
			resources.ApplyResources(this.fileExplorerControl, "fileExplorerControl");
			this.fileExplorerControl.Name = "fileExplorerControl";
			this.fileExplorerControl.TargetDirectory = null;
			// 
			// tbctrlActionsInfos
			// 
			this.tbctrlActionsInfos.Controls.Add(this.tpgActions);
			this.tbctrlActionsInfos.Controls.Add(this.tpgInfoContents);
			this.tbctrlActionsInfos.Controls.Add(this.tpgStoredFiles);
			this.tbctrlActionsInfos.Controls.Add(this.tpgPlugins);
			this.tbctrlActionsInfos.ImageList = this.imglsTabControl;
			resources.ApplyResources(this.tbctrlActionsInfos, "tbctrlActionsInfos");
			this.tbctrlActionsInfos.Name = "tbctrlActionsInfos";
			this.tbctrlActionsInfos.SelectedIndex = 0;
			this.tbctrlActionsInfos.SelectedIndexChanged += new System.EventHandler(this.tbctrlActionsInfos_SelectedIndexChanged);
			// 
			// tpgActions
			// 
			this.tpgActions.Controls.Add(this.bViewDataTable);
			this.tpgActions.Controls.Add(this.sbSaveProj);
			this.tpgActions.Controls.Add(this.bSaveToLib);
			this.tpgActions.Controls.Add(this.bGenRCode);
			this.tpgActions.Controls.Add(this.bExportAll);
			this.tpgActions.Controls.Add(this.bSessionProperties);
			this.tpgActions.Controls.Add(this.gbQualityMetrics);
			this.tpgActions.Controls.Add(this.gbDiffExp);
			resources.ApplyResources(this.tpgActions, "tpgActions");
			this.tpgActions.Name = "tpgActions";
			this.tpgActions.UseVisualStyleBackColor = true;
			// 
			// bViewDataTable
			// 
			this.SetHelpTextEnglish(this.bViewDataTable, "");
			this.SetHelpTextPtBR(this.bViewDataTable, "");
			resources.ApplyResources(this.bViewDataTable, "bViewDataTable");
			this.bViewDataTable.ImageList = this.actionButtons;
			this.bViewDataTable.Name = "bViewDataTable";
			this.bViewDataTable.UseVisualStyleBackColor = true;
			this.bViewDataTable.Click += new System.EventHandler(this.bViewSeriesFullTable_Click);
			// 
			// sbSaveProj
			// 
			this.sbSaveProj.ContextMenuStrip = this.menuSaveProj;
			this.SetHelpTextEnglish(this.sbSaveProj, "Save current session as project, allowing it to be further queried");
			this.SetHelpTextPtBR(this.sbSaveProj, "Salva sessão atual como projeto, podendo ser recuperada depois");
			resources.ApplyResources(this.sbSaveProj, "sbSaveProj");
			this.sbSaveProj.Name = "sbSaveProj";
			this.sbSaveProj.SecondaryImage = global::GEAP.Properties.Resources.ProjsMini2;
			this.sbSaveProj.UseVisualStyleBackColor = true;
			this.sbSaveProj.ButtonClick += new System.EventHandler(this.sbSaveProj_ButtonClick);
			// 
			// menuSaveProj
			// 
			this.SetHelpTextEnglish(this.menuSaveProj, "");
			this.SetHelpTextPtBR(this.menuSaveProj, "");
			this.menuSaveProj.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.projetoAtualToolStripMenuItem,
			this.novoProjetoToolStripMenuItem});
			this.menuSaveProj.Name = "menuSaveProj";
			resources.ApplyResources(this.menuSaveProj, "menuSaveProj");
			// 
			// projetoAtualToolStripMenuItem
			// 
			resources.ApplyResources(this.projetoAtualToolStripMenuItem, "projetoAtualToolStripMenuItem");
			this.projetoAtualToolStripMenuItem.Name = "projetoAtualToolStripMenuItem";
			this.projetoAtualToolStripMenuItem.Click += new System.EventHandler(this.projetoAtualToolStripMenuItem_Click);
			// 
			// novoProjetoToolStripMenuItem
			// 
			this.novoProjetoToolStripMenuItem.Name = "novoProjetoToolStripMenuItem";
			resources.ApplyResources(this.novoProjetoToolStripMenuItem, "novoProjetoToolStripMenuItem");
			this.novoProjetoToolStripMenuItem.Click += new System.EventHandler(this.novoProjetoToolStripMenuItem_Click);
			// 
			// bSaveToLib
			// 
			this.SetHelpTextEnglish(this.bSaveToLib, "");
			this.SetHelpTextPtBR(this.bSaveToLib, "");
			resources.ApplyResources(this.bSaveToLib, "bSaveToLib");
			this.bSaveToLib.ImageList = this.actionButtons;
			this.bSaveToLib.Name = "bSaveToLib";
			this.bSaveToLib.UseVisualStyleBackColor = true;
			this.bSaveToLib.Click += new System.EventHandler(this.bSaveToLib_Click);
			// 
			// bGenRCode
			// 
			this.SetHelpTextEnglish(this.bGenRCode, "");
			this.SetHelpTextPtBR(this.bGenRCode, "");
			resources.ApplyResources(this.bGenRCode, "bGenRCode");
			this.bGenRCode.ImageList = this.actionButtons;
			this.bGenRCode.Name = "bGenRCode";
			this.bGenRCode.UseVisualStyleBackColor = true;
			this.bGenRCode.Click += new System.EventHandler(this.bGenRCode_Click);
			// 
			// bExportAll
			// 
			this.SetHelpTextEnglish(this.bExportAll, "Exports the existent tables of arrays");
			this.SetHelpTextPtBR(this.bExportAll, "Exporta tabelas dos arranjos existentes");
			resources.ApplyResources(this.bExportAll, "bExportAll");
			this.bExportAll.ImageList = this.actionButtons;
			this.bExportAll.Name = "bExportAll";
			this.bExportAll.UseVisualStyleBackColor = true;
			this.bExportAll.Click += new System.EventHandler(this.bExportAll_Click);
			// 
			// bSessionProperties
			// 
			this.SetHelpTextEnglish(this.bSessionProperties, "Displays technical details about the session");
			this.SetHelpTextPtBR(this.bSessionProperties, "Apresenta detalhes técnicos a respeito da sessão");
			resources.ApplyResources(this.bSessionProperties, "bSessionProperties");
			this.bSessionProperties.ImageList = this.actionButtons;
			this.bSessionProperties.Name = "bSessionProperties";
			this.bSessionProperties.UseVisualStyleBackColor = true;
			this.bSessionProperties.Click += new System.EventHandler(this.bSessionProperties_Click);
			// 
			// gbQualityMetrics
			// 
			this.gbQualityMetrics.Controls.Add(this.pbQualityMetrics);
			this.gbQualityMetrics.Controls.Add(this.bQualityMetrics);
			resources.ApplyResources(this.gbQualityMetrics, "gbQualityMetrics");
			this.SetHelpTextEnglish(this.gbQualityMetrics, "");
			this.SetHelpTextPtBR(this.gbQualityMetrics, "");
			this.gbQualityMetrics.Name = "gbQualityMetrics";
			this.gbQualityMetrics.TabStop = false;
			// 
			// pbQualityMetrics
			// 
			this.SetHelpTextEnglish(this.pbQualityMetrics, "The Array Quality Metrics package from R is used for quality control analysis");
			this.SetHelpTextPtBR(this.pbQualityMetrics, "O pacote Array Quality Metrics do R é utilizado para análises de qualidade");
			this.pbQualityMetrics.Image = global::GEAP.Properties.Resources.ArrayQualityMetrics;
			resources.ApplyResources(this.pbQualityMetrics, "pbQualityMetrics");
			this.pbQualityMetrics.Name = "pbQualityMetrics";
			this.pbQualityMetrics.TabStop = false;
			// 
			// bQualityMetrics
			// 
			this.bQualityMetrics.BackColor = System.Drawing.Color.White;
			this.bQualityMetrics.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
			this.bQualityMetrics.BorderColorChecked = System.Drawing.Color.FromArgb(224, 224, 224);
			this.bQualityMetrics.BorderColorInactive = System.Drawing.Color.LightGray;
			this.bQualityMetrics.BorderColorMouseOver = System.Drawing.Color.DarkGray;
			this.bQualityMetrics.BorderColorNormal = System.Drawing.Color.White;
			this.bQualityMetrics.BorderColorPushed = System.Drawing.Color.Gray;
			this.bQualityMetrics.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
			this.bQualityMetrics.FillWithBorderTemplate = true;
			resources.ApplyResources(this.bQualityMetrics, "bQualityMetrics");
			this.bQualityMetrics.ForeColor = System.Drawing.Color.Olive;
			this.SetHelpTextEnglish(this.bQualityMetrics, "Begins an quality control analysis");
			this.SetHelpTextPtBR(this.bQualityMetrics, "Inicia uma análise de qualidade");
			this.bQualityMetrics.MousePressed = false;
			this.bQualityMetrics.Name = "bQualityMetrics";
			this.bQualityMetrics.NewPageShortTitle.English = "Quality Analysis Results";
			this.bQualityMetrics.NewPageShortTitle.Portuguese = "Resultados - Análise de Qualidade";
			this.bQualityMetrics.NewPageTitle.English = "Quality Analysis Results";
			this.bQualityMetrics.NewPageTitle.Portuguese = "Resultados da Análise de Qualidade";
			this.bQualityMetrics.PageChangeActive = true;
			this.bQualityMetrics.PageChangeType = typeof(GEAP.Pages.Results.ResultsQualityMetrics);
			this.bQualityMetrics.ShowBordersIfFocused = true;
			this.bQualityMetrics.Transparency = 0;
			this.bQualityMetrics.UseVisualStyleBackColor = false;
			this.bQualityMetrics.SettingPage += new System.EventHandler<GeapUI.Paging.PageChangeEventArgs>(this.bQualityMetrics_SettingPage);
			// 
			// gbDiffExp
			// 
			this.gbDiffExp.Controls.Add(this.bDiffExp);
			this.gbDiffExp.Controls.Add(this.pbDiffExp);
			resources.ApplyResources(this.gbDiffExp, "gbDiffExp");
			this.SetHelpTextEnglish(this.gbDiffExp, "");
			this.SetHelpTextPtBR(this.gbDiffExp, "");
			this.gbDiffExp.Name = "gbDiffExp";
			this.gbDiffExp.TabStop = false;
			// 
			// bDiffExp
			// 
			this.bDiffExp.BackColor = System.Drawing.Color.White;
			this.bDiffExp.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
			this.bDiffExp.BorderColorChecked = System.Drawing.Color.FromArgb(224, 224, 224);
			this.bDiffExp.BorderColorInactive = System.Drawing.Color.LightGray;
			this.bDiffExp.BorderColorMouseOver = System.Drawing.Color.DarkGray;
			this.bDiffExp.BorderColorNormal = System.Drawing.Color.White;
			this.bDiffExp.BorderColorPushed = System.Drawing.Color.Gray;
			this.bDiffExp.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
			this.bDiffExp.FillWithBorderTemplate = true;
			resources.ApplyResources(this.bDiffExp, "bDiffExp");
			this.bDiffExp.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
			this.SetHelpTextEnglish(this.bDiffExp, "Begins a differential expression analysis");
			this.SetHelpTextPtBR(this.bDiffExp, "Inicia uma análise expressão diferencial");
			this.bDiffExp.MousePressed = false;
			this.bDiffExp.Name = "bDiffExp";
			this.bDiffExp.NewPageShortTitle.English = "Diff. Expression";
			this.bDiffExp.NewPageShortTitle.Portuguese = "Exp. Diferencial";
			this.bDiffExp.NewPageTitle.English = "Comparison Types";
			this.bDiffExp.NewPageTitle.Portuguese = "Tipos de Comparação";
			this.bDiffExp.PageChangeActive = true;
			this.bDiffExp.PageChangeType = typeof(GEAP.Pages.Comparisons.ComparisonTypes);
			this.bDiffExp.ShowBordersIfFocused = true;
			this.bDiffExp.Transparency = 0;
			this.bDiffExp.UseVisualStyleBackColor = false;
			// 
			// pbDiffExp
			// 
			this.SetHelpTextEnglish(this.pbDiffExp, "The LIMMA package from R is used for differential expression analysis");
			this.SetHelpTextPtBR(this.pbDiffExp, "O pacote LIMMA do R é utilizado para expressão diferencial");
			this.pbDiffExp.Image = global::GEAP.Properties.Resources.Limma;
			resources.ApplyResources(this.pbDiffExp, "pbDiffExp");
			this.pbDiffExp.Name = "pbDiffExp";
			this.pbDiffExp.TabStop = false;
			// 
			// tpgPlugins
			// 
			this.tpgPlugins.Controls.Add(this.pluginsMenuControl);
			resources.ApplyResources(this.tpgPlugins, "tpgPlugins");
			this.tpgPlugins.Name = "tpgPlugins";
			this.tpgPlugins.UseVisualStyleBackColor = true;
			// 
			// pluginsMenuControl
			// 
			resources.ApplyResources(this.pluginsMenuControl, "pluginsMenuControl");
			this.SetHelpTextEnglish(this.pluginsMenuControl, "");
			this.SetHelpTextPtBR(this.pluginsMenuControl, "");
			this.pluginsMenuControl.Name = "pluginsMenuControl";
			// 
			// lbDetails
			// 
			resources.ApplyResources(this.lbDetails, "lbDetails");
			this.lbDetails.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.SetHelpTextEnglish(this.lbDetails, "");
			this.SetHelpTextPtBR(this.lbDetails, "");
			this.lbDetails.Name = "lbDetails";
			// 
			// lbOverview
			// 
			resources.ApplyResources(this.lbOverview, "lbOverview");
			this.lbOverview.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.SetHelpTextEnglish(this.lbOverview, "");
			this.SetHelpTextPtBR(this.lbOverview, "");
			this.lbOverview.Name = "lbOverview";
			// 
			// gbOverview
			// 
			this.gbOverview.Controls.Add(this.gbPlatform);
			this.gbOverview.Controls.Add(this.gbUpdateDate);
			this.gbOverview.Controls.Add(this.gbSubmisisonDate);
			this.gbOverview.Controls.Add(this.gbOrganism);
			this.gbOverview.Controls.Add(this.gbSummary);
			this.gbOverview.Controls.Add(this.gbTitle);
			resources.ApplyResources(this.gbOverview, "gbOverview");
			this.gbOverview.Name = "gbOverview";
			// 
			// gbPlatform
			// 
			resources.ApplyResources(this.gbPlatform, "gbPlatform");
			this.gbPlatform.Controls.Add(this.lbPlatform);
			this.gbPlatform.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.SetHelpTextEnglish(this.gbPlatform, "");
			this.SetHelpTextPtBR(this.gbPlatform, "");
			this.gbPlatform.Name = "gbPlatform";
			this.gbPlatform.TabStop = false;
			// 
			// lbPlatform
			// 
			resources.ApplyResources(this.lbPlatform, "lbPlatform");
			this.lbPlatform.ForeColor = System.Drawing.SystemColors.InfoText;
			this.SetHelpTextEnglish(this.lbPlatform, "");
			this.SetHelpTextPtBR(this.lbPlatform, "");
			this.lbPlatform.Name = "lbPlatform";
			// 
			// gbUpdateDate
			// 
			resources.ApplyResources(this.gbUpdateDate, "gbUpdateDate");
			this.gbUpdateDate.Controls.Add(this.lbUpdateDate);
			this.gbUpdateDate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.SetHelpTextEnglish(this.gbUpdateDate, "");
			this.SetHelpTextPtBR(this.gbUpdateDate, "");
			this.gbUpdateDate.Name = "gbUpdateDate";
			this.gbUpdateDate.TabStop = false;
			// 
			// lbUpdateDate
			// 
			resources.ApplyResources(this.lbUpdateDate, "lbUpdateDate");
			this.lbUpdateDate.ForeColor = System.Drawing.SystemColors.InfoText;
			this.SetHelpTextEnglish(this.lbUpdateDate, "");
			this.SetHelpTextPtBR(this.lbUpdateDate, "");
			this.lbUpdateDate.Name = "lbUpdateDate";
			// 
			// gbSubmisisonDate
			// 
			this.gbSubmisisonDate.Controls.Add(this.lbSubmissionDate);
			this.gbSubmisisonDate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.SetHelpTextEnglish(this.gbSubmisisonDate, "");
			this.SetHelpTextPtBR(this.gbSubmisisonDate, "");
			resources.ApplyResources(this.gbSubmisisonDate, "gbSubmisisonDate");
			this.gbSubmisisonDate.Name = "gbSubmisisonDate";
			this.gbSubmisisonDate.TabStop = false;
			// 
			// lbSubmissionDate
			// 
			resources.ApplyResources(this.lbSubmissionDate, "lbSubmissionDate");
			this.lbSubmissionDate.ForeColor = System.Drawing.SystemColors.InfoText;
			this.SetHelpTextEnglish(this.lbSubmissionDate, "");
			this.SetHelpTextPtBR(this.lbSubmissionDate, "");
			this.lbSubmissionDate.Name = "lbSubmissionDate";
			// 
			// gbOrganism
			// 
			this.gbOrganism.Controls.Add(this.lbOrganism);
			this.gbOrganism.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.SetHelpTextEnglish(this.gbOrganism, "");
			this.SetHelpTextPtBR(this.gbOrganism, "");
			resources.ApplyResources(this.gbOrganism, "gbOrganism");
			this.gbOrganism.Name = "gbOrganism";
			this.gbOrganism.TabStop = false;
			// 
			// lbOrganism
			// 
			this.lbOrganism.AutoEllipsis = true;
			resources.ApplyResources(this.lbOrganism, "lbOrganism");
			this.lbOrganism.ForeColor = System.Drawing.SystemColors.InfoText;
			this.SetHelpTextEnglish(this.lbOrganism, "");
			this.SetHelpTextPtBR(this.lbOrganism, "");
			this.lbOrganism.Name = "lbOrganism";
			// 
			// gbSummary
			// 
			resources.ApplyResources(this.gbSummary, "gbSummary");
			this.gbSummary.Controls.Add(this.rtxbSummary);
			this.gbSummary.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.SetHelpTextEnglish(this.gbSummary, "");
			this.SetHelpTextPtBR(this.gbSummary, "");
			this.gbSummary.Name = "gbSummary";
			this.gbSummary.TabStop = false;
			// 
			// rtxbSummary
			// 
			resources.ApplyResources(this.rtxbSummary, "rtxbSummary");
			this.rtxbSummary.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.rtxbSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtxbSummary.ForeColor = System.Drawing.SystemColors.InfoText;
			this.SetHelpTextEnglish(this.rtxbSummary, "");
			this.SetHelpTextPtBR(this.rtxbSummary, "");
			this.rtxbSummary.Name = "rtxbSummary";
			this.rtxbSummary.ReadOnly = true;
			// 
			// gbTitle
			// 
			resources.ApplyResources(this.gbTitle, "gbTitle");
			this.gbTitle.Controls.Add(this.lbTitle);
			this.gbTitle.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.SetHelpTextEnglish(this.gbTitle, "");
			this.SetHelpTextPtBR(this.gbTitle, "");
			this.gbTitle.Name = "gbTitle";
			this.gbTitle.TabStop = false;
			// 
			// lbTitle
			// 
			this.lbTitle.AutoEllipsis = true;
			resources.ApplyResources(this.lbTitle, "lbTitle");
			this.lbTitle.ForeColor = System.Drawing.SystemColors.InfoText;
			this.SetHelpTextEnglish(this.lbTitle, "");
			this.SetHelpTextPtBR(this.lbTitle, "");
			this.lbTitle.Name = "lbTitle";
			// 
			// lbHeader
			// 
			this.lbHeader.AutoEllipsis = true;
			resources.ApplyResources(this.lbHeader, "lbHeader");
			this.SetHelpTextEnglish(this.lbHeader, "");
			this.SetHelpTextPtBR(this.lbHeader, "");
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.RenderingMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.lbHeader.ShadowColor = System.Drawing.Color.Black;
			// 
			// AnalysisOverview
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tbctrlActionsInfos);
			this.Controls.Add(this.lbDetails);
			this.Controls.Add(this.lbOverview);
			this.Controls.Add(this.gbOverview);
			this.Controls.Add(this.lbHeader);
			this.Name = "AnalysisOverview";
			this.Load += new System.EventHandler(this.AnalysisOverview_Load);
			((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.docControlInfo)).EndInit();
			this.tpgInfoContents.ResumeLayout(false);
			this.tbctrlInfo.ResumeLayout(false);
			this.tpgSeries.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgSeries)).EndInit();
			this.tpgSamples.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgSamples)).EndInit();
			this.tpgPlatform.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgPlatform)).EndInit();
			this.tpgRaw.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgRAW)).EndInit();
			this.tpgTreatment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgTreat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.docControlStFiles)).EndInit();
			this.tpgStoredFiles.ResumeLayout(false);
			this.tbctrlActionsInfos.ResumeLayout(false);
			this.tpgActions.ResumeLayout(false);
			this.menuSaveProj.ResumeLayout(false);
			this.gbQualityMetrics.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbQualityMetrics)).EndInit();
			this.gbDiffExp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbDiffExp)).EndInit();
			this.tpgPlugins.ResumeLayout(false);
			this.gbOverview.ResumeLayout(false);
			this.gbPlatform.ResumeLayout(false);
			this.gbUpdateDate.ResumeLayout(false);
			this.gbSubmisisonDate.ResumeLayout(false);
			this.gbOrganism.ResumeLayout(false);
			this.gbSummary.ResumeLayout(false);
			this.gbTitle.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion //Designer
	}
}
