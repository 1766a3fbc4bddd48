/*
 * Base page for showing differential-expression comparison results, with a summary grid, an
 * overview chart and actions for the full table, Gene Ontology, R code and saving into projects.
 * Every action works on the shared _comparisonResults collection. The constructor or the
 * ComparisonResults setter supplies it, InitializeComparisonResults copies filters into it, and
 * InitializeResultsView then fills the grid and buttons. Subclasses supply OverviewChart and
 * SummaryDataGrid, which default to null. In the lazy-load path, SetLazyLoadSession hands the same
 * collection to a new page and clears _doDisposeResults, so the Disposed handler leaves the
 * collection alive.
 */
using GeapUI.Charts.DataCharts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using GEAP.Classes.Base.Data.DB.Entries.Common;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Data.DB.Memory;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Panels;
using GEAP.Classes.Base.SysBio;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Classes.Base.Transcriptome.Processing;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.DiffExp;
using GEAP.Forms.Dialog.GO;
using GEAP.Properties;
using GeapSDK.Language;
using GeapCommon.Extensions;
using GeapUI.Controls;
using GeapUI.Forms;
using GeapUI.Paging;
using static GeapSDK.Language.LanguageManaging;

namespace GEAP.Pages.Results
{
    /// <summary>
    /// Subclasses override OverviewChart and SummaryDataGrid to give the page a chart to export and
    /// a grid to fill and read back.
    /// </summary>
    public class ResultsComparisonBase : Page
    {
        /// <summary>
        /// Can be replaced through ComparisonResults and is set to null by disposeResults, so
        /// callers use null checks.
        /// </summary>
        private protected DiffExpResultCollection _comparisonResults;

        /// <summary>
        /// One-based index into the SaveFileDialog filter list, where 4 is PNG; it keeps the last
        /// chosen format between saves.
        /// </summary>
        private int _lastFilterIndex = 4;
        /// <summary>
        /// Cleared once the collection has been passed to a lazily loaded page, so this page's
        /// disposal does not dispose a collection the other page still uses.
        /// </summary>
        private bool _doDisposeResults = true;
        /// <summary>
        /// Keeps the full-table dialog's non-relevant-values setting from one opening to the next.
        /// </summary>
        protected bool _nonRelVisible;

        /// <summary>
        /// Only this constructor subscribes disposeResults; the parameterless one below never
        /// disposes the collection with the page.
        /// </summary>
        public ResultsComparisonBase(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            _comparisonResults = new DiffExpResultCollection();

            InitializeComponent();

            Disposed += disposeResults;
        }

        private ResultsComparisonBase()
        {
            _comparisonResults = new DiffExpResultCollection();

            InitializeComponent();
        }

        public override String DefaultPageCaption => "Results";
        public override String DefaultPageName => "Differential Expression - Results";
        /// <summary>
        /// Does nothing while the collection is null.
        /// </summary>
        internal ComparisonParameters ComparisonParameters
        {
            set
            {
                if (_comparisonResults == null) return;
                _comparisonResults.Parameters = value;
            }
        }

        /// <summary>
        /// Replacing the collection leaves the cached _isMultiGroup and _summTableData values as
        /// they were.
        /// </summary>
        internal virtual DiffExpResultCollection ComparisonResults
        {
            set => _comparisonResults = value;
        }

        private bool? _isMultiGroup;
        /// <summary>
        /// True when the results carry at least two distinct group names, ignoring case, with null
        /// counted as "". For example, groups "A", "a" and null give "a" and "", which is two, so
        /// the result is true. The value is cached after the first computation, except when the
        /// collection is null, which returns false uncached.
        /// </summary>
        protected bool IsMultiGroup
        {
            get
            {
                if (_isMultiGroup.HasValue)
                    return _isMultiGroup.Value;

                if (_comparisonResults == null)
                    return false;

                _isMultiGroup = _comparisonResults.Select(compRes => compRes.ComparisonGroup ?? "").Distinct(StringComparer.OrdinalIgnoreCase).HasAtLeast(2);

                return _isMultiGroup.Value;
            }
        }

        /// <summary>
        /// Null here makes SaveChartDialog return at once, and the save actions then pass a null
        /// chart.
        /// </summary>
        protected virtual DataChartBase OverviewChart
        {
            get
            {
                return null;
            }
        }
        #region GO Results
        /// <summary>
        /// Last successful Gene Ontology analysis, offered for restore the next time the button is
        /// pressed.
        /// </summary>
        private GOResultsCollection _lastGORes = null;
        #endregion

        /// <summary>
        /// Makes bLoadSession open a new page of this page's runtime type. The handler is removed
        /// before it is added so repeated calls do not stack handlers. The actions tab is removed
        /// because it needs a loaded session.
        /// </summary>
        public void SetLazyLoadSession(AnalysisSession session)
        {
            bLoadSession.NewPageTitle = Title;
            bLoadSession.NewPageShortTitle = ShortTitle;
            bLoadSession.PageChangeType = GetType();

            bLoadSession.SettingPage -= weaklySetLoadSession;
            bLoadSession.SettingPage += weaklySetLoadSession;

            bLoadSession.Visible = true;
            bLoadSession.Enabled = true;
            bLoadSession.BringToFront();

            tbctrlGraphAndActions.TabPages.Remove(tpgActions);

            void weaklySetLoadSession(object sender, PageChangeEventArgs e)
            {
                // The change is cancelled first so every early return leaves it cancelled; it is
                // only re-enabled after the session loads with OK.
                e.Cancel = true;

                if (!(e.TargetPage is ResultsComparisonBase tpage))
                    return;

                if (WaitWindow.DoAsync(
                    delegate
                    {
                        session.StartFullSessionFromDB();
                        session.RefreshSessionInfo();
                        // Adds or replaces the comparison's code lines under the "diffexp" tag in
                        // the session's code builder.
                        session.CodeBuilder.AddOrUpdateByTag(_comparisonResults.GenerateCodeLines(session), "diffexp", false);
                    }
                ) != DialogResult.OK)
                    return;

                e.Cancel = false;

                ParentPageControl.CurrentProject = session.ParentProject;
                ParentPageControl.SetSession(session, SessionUnloadMethod.Unload);
                // The target page receives this same collection instance, not a copy.
                tpage.ComparisonResults = _comparisonResults;
                tpage.InitializeResultsView();

                // Ownership of the collection has passed to the target page, so disposeResults
                // must skip it.
                _doDisposeResults = false;
            }
        }

        /// <summary>
        /// Last summary array shown; FillGrid refills only when SummaryTable returns a different
        /// array reference.
        /// </summary>
        private string[][] _summTableData = null;
        /// <summary>
        /// A null or empty table leaves the grid untouched. With replaceTitle, the first row
        /// becomes headers for min(column count, row length) columns and is then skipped. Otherwise
        /// the first row is skipped only when its last cell is not a number: "pvalue" is skipped,
        /// "0.05" is kept as data.
        /// </summary>
        protected void FillGrid(DataGridView dgv, bool replaceTitle = false)
        {
            var sumTable = _comparisonResults?.SummaryTable;
            if (sumTable != null && sumTable.Length > 0 && sumTable != _summTableData)
            {
                _summTableData = sumTable;

                var length = dgv.Columns.Count;
                dgv.Rows.Clear();

                var tableEnum = sumTable.AsEnumerable();
                if (replaceTitle)
                {
                    foreach (int j in Enumerable.Range(0, length.ClampMax(sumTable[0].Length)))
                        dgv.Columns[j].HeaderText = sumTable[0][j];

                    tableEnum = tableEnum.Skip(1);
                }
                else
                {
                    // A missing first row gives a null v, TryParse fails, and Skip(1) on the table
                    // is harmless.
                    var v = tableEnum.FirstOrDefault()?.LastOrDefault();
                    if (!(double.TryParse(v, out double d)))
                        tableEnum = tableEnum.Skip(1);
                }

                foreach (var row in tableEnum)
                {
                    dgv.Rows.Add(row);
                }
            }
        }

        protected virtual DataGridView SummaryDataGrid => null;

        /// <summary>
        /// Reads the grid's formatted cell text back row by row. With no grid it returns an array
        /// of two null rows.
        /// </summary>
        protected string[][] GetSummaryTable()
        {
            var dgvSummary = SummaryDataGrid;
            return dgvSummary?.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue.ToString()).ToArray()).ToArray() ?? new string[2][];
        }

        /// <summary>
        /// With an empty collection it does nothing. Filters come from the first result's last
        /// applied filters and are copied only when the collection has none yet, so earlier filters
        /// are not duplicated.
        /// </summary>
        protected void InitializeComparisonResults()
        {
            if (!(_comparisonResults.FirstOrDefault() is ComparisonResult firstRes))
                return;

            var dataFilters = firstRes.ResultsData.LastAppliedFilters;
            if (dataFilters.Any() && !_comparisonResults.HasFilters)
            {
                _comparisonResults.ValueFilters.AddRange(dataFilters.OfType<DataFilterValue>());
                _comparisonResults.AttributeFilters.AddRange(dataFilters.OfType<DataFilterAttribute>());
            }
        }

        /// <summary>
        /// Without a session the actions tab is removed. The register button is enabled only when a
        /// project is current, and its text then names that project.
        /// </summary>
        protected virtual void InitializeResultsView()
        {
            if (CurrentSession == null)
                tbctrlGraphAndActions.TabPages.Remove(tpgActions);

            // The assignment both sets Enabled and decides whether the caption is updated.
            if (this.bRegisterForCurrentProject.Enabled = ParentPageControl.CurrentProject != null)
                this.bRegisterForCurrentProject.Text = $"{Eng("Registrar dados de comparação", "Register comparison data")}: {ParentPageControl.CurrentProject.Title ?? ""}";

            FillGrid(SummaryDataGrid);
        }

        /// <summary>
        /// Stores the dialog's final setting so SettingFullTable can restore it next time.
        /// </summary>
        private protected virtual void OnFullTableClosed(DiffExpResultsDialog form)
        {
            _nonRelVisible = form.NonRelevantValuesVisible;
        }

        /// <summary>
        /// Renders the overview chart at its client size, saves it in the format of the chosen
        /// filter index (1 BMP, 2 GIF, 3 JPEG, 4 PNG, 5 TIFF) and also copies it to the clipboard.
        /// </summary>
        protected void SaveChartDialog()
        {
            if (OverviewChart == null) return;

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.RestoreDirectory = true;
                dlg.Filter = "Bitmap|*.bmp|GIF|*.gif|JPEG|*.jpg|Portable Network Graphics|*.png|TIFF|*.tiff";
                dlg.FileName = "results";
                // Removes ':' and '/' from the suggested file name.
                dlg.FileName = Regex.Replace(dlg.FileName, "[:/]", "");
                dlg.FilterIndex = _lastFilterIndex;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _lastFilterIndex = dlg.FilterIndex;
                    using (Bitmap bitmap = new Bitmap(OverviewChart.ClientSize.Width, OverviewChart.ClientSize.Height))
                    {
                        OverviewChart.DrawToBitmap(bitmap, OverviewChart.ClientRectangle);
                        switch (dlg.FilterIndex)
                        {
                            case 1:
                                bitmap.Save(dlg.FileName, ImageFormat.Bmp);
                                break;
                            case 2:
                                bitmap.Save(dlg.FileName, ImageFormat.Gif);
                                break;
                            case 3:
                                bitmap.Save(dlg.FileName, ImageFormat.Jpeg);
                                break;
                            case 4:
                                bitmap.Save(dlg.FileName, ImageFormat.Png);
                                break;
                            case 5:
                                bitmap.Save(dlg.FileName, ImageFormat.Tiff);
                                break;
                        }
                        Clipboard.SetImage(bitmap);
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the dialog is shown, so the visibility flag is set before the tables are
        /// built.
        /// </summary>
        private protected virtual void SettingFullTable(DiffExpResultsDialog form)
        {
            form.NonRelevantValuesVisible = _nonRelVisible;
            form.InitializeTables();
        }

        #region Buttons Click
        /// <summary>
        /// Does nothing when there are no results. The order is configure, show modally, then read
        /// its state back before disposal.
        /// </summary>
        private void bFullTable_Click(object sender, EventArgs e)
        {
            if (_comparisonResults.Results.Count <= 0)
                return;

            using (var dlg = createFullTableDialog())
            {
                SettingFullTable(dlg);
                dlg.ShowDialog();
                OnFullTableClosed(dlg);
            }
        }

        /// <summary>
        /// Needs a session and at least one result. Answering Yes to restore shows the previous
        /// analysis without re-running it. Otherwise the parameters come from the input dialog, and
        /// only a successful analysis replaces _lastGORes.
        /// </summary>
        private void bGeneOntology_Click(object sender, EventArgs e)
        {
            if (CurrentSession == null)
                return;

            if (!_comparisonResults.Any())
                return;

            if (_lastGORes != null)
            {
                if (MessageBox.Show(Eng("Restaurar resultados anteriores?", "Restore previous session?"),
                    Eng("Restaurar", "Restore"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    _lastGORes.ShowResultsDialog();
                    return;
                }
            }

            using (var dlg = new GeneOntologyInputDialog())
            {
                GOParameters par = new GOParameters(CurrentSession, _comparisonResults);
                par.InitializeDefaults();
                dlg.Parameters = par;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                par.IDColumn = dlg.SelectedIDColumn;
                par.OrganismDb = dlg.SelectedOrganismDb;
                par.CustomAnnotFilePath = dlg.CustomAnnotFilePath;

                var colRes = GOResultsCollection.Analyze(par, CurrentSession);
                if (!colRes.Success) return;

                _lastGORes = colRes;
                colRes.ShowResultsDialog();
            }
        }

        private void bGenRCode_Click(object sender, EventArgs e)
        {
            CurrentSession?.ShowGenerateRCodeDialog();
        }

        /// <summary>
        /// Saves the comparison into the current project, suggesting a name that does not clash
        /// with the existing names.
        /// </summary>
        private void bRegisterForCurrentProject_Click(object sender, EventArgs e)
        {
            var project = ParentPageControl.CurrentProject;
            var session = CurrentSession;
            if (project == null || session == null)
                return;

            //Selecting identification
            var dialogMode = ProjectDialogMode.NewAnalysis;
            var occNames = project.Sessions.Values.Select(s => s.SessionName).ToArray();
            var analysis = "Session".RenameNextIfExists(occNames, StringComparison.Ordinal, 2, false, "");
            var analysisName = "Analysis";
            string entryKind = Eng("sessão", "session");
            // For an unsaved session the dialog also asks for a session name, checked against the
            // project's session names. For a saved session the name is checked against that
            // session's analysis titles.
            if (!session.IsSaved)
            {
                dialogMode |= ProjectDialogMode.NewSession;
            }
            else
            {
                entryKind = Eng("análise", "analysis");
                occNames = session.DiffExpResults.Values.Select(r => r.Title).ToArray();
                analysis = "Analysis".RenameNextIfExists(occNames, StringComparison.Ordinal, 2, false, "");
            }

            // Neither loop condition changes inside the loop. The loop ends by break on a new name
            // or an overwrite Yes, or by return on Cancel or a closed dialog. Answering No on
            // overwrite shows the dialog again.
            while (!session.IsSaved || _comparisonResults.DiffExpID == 0L)
            {
                using (NewProjectDialog dlg = new NewProjectDialog(dialogMode, true))
                {
                    if (session.IsSaved)
                        dlg.AnalysisName = analysis;
                    else
                        dlg.SessionName = analysis;

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        analysis = session.IsSaved ? dlg.AnalysisName : dlg.SessionName;
                        analysisName = dlg.AnalysisName;
                        if (occNames.Contains(analysis, StringComparer.Ordinal))
                        {
                            var result = MessageBox.Show(
                                Eng(
                                    $"Já existe uma {entryKind} com o nome '{analysis}' dentro do projeto atual. \nDeseja sobreescrever o registro da {entryKind} referente?",
                                    $"A specific {entryKind} named '{analysis}' already exists in the current project. \nOverwrite this {entryKind}?"),
                                Eng($"Sobreescrever {entryKind}", $"Overwrite {entryKind}"),
                                MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button2);

                            if (result == DialogResult.No) continue;
                            if (result == DialogResult.Cancel) return;
                        }
                        break;
                    }
                    return;
                }
            }

            // The session is named and saved before the comparison results are saved with it.
            if (!session.IsSaved)
            {
                session.SessionName = analysis;
                WaitWindow.DoAsync(() => session.SaveSession(project));
            }

            // The grid is read here, on the UI thread, before the asynchronous save runs.
            string[][] sumTable = GetSummaryTable();
            WaitWindow.DoAsync(() => _comparisonResults.SaveComparisonResults(analysisName, sumTable, OverviewChart, ParentPageControl.CurrentProjects, session));
        }

        /// <summary>
        /// Loads the project list if needed, then creates a project, saves the session into it and
        /// saves the results, all in one asynchronous block. The dialog values are copied to locals
        /// first.
        /// </summary>
        private void bSaveInNewProject_Click(object sender, EventArgs e)
        {
            if (!ParentPageControl.LoadProjectsIfNotExists(true))
                return;

            if (CurrentSession == null)
                return;

            var projs = ParentPageControl.CurrentProjects;
            var session = CurrentSession;
            using (var dlg = new NewProjectDialog(ProjectDialogMode.NewProject | ProjectDialogMode.NewSession | ProjectDialogMode.NewAnalysis, true))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                var sumTable = GetSummaryTable();
                var projName = dlg.ProjectName;
                var author = dlg.Authors;
                var sessionName = dlg.SessionName;
                var analysisName = dlg.AnalysisName;
                WaitWindow.DoAsync(delegate
                {
                    var proj = new Project(projs) { Title = projName, Author = author };
                    proj.SaveProject();
                    ParentPageControl.CurrentProject = proj;
                    // Loads the full session from the database only when it has no series matrix
                    // yet.
                    if (!session.HasSeriesMatrix)
                        session.StartFullSessionFromDB();
                    session.SessionName = sessionName;
                    session.SaveSession(proj);
                    _comparisonResults.SaveComparisonResults(analysisName, sumTable, OverviewChart, projs, session);
                });
            }
        }
        #endregion

        /// <summary>
        /// Multi-group results get the grouped dialog; all others get the plain one.
        /// </summary>
        private DiffExpResultsDialog createFullTableDialog()
        {
            if (IsMultiGroup)
                return new DiffExpGroupedResultsDialog(_comparisonResults);

            return new DiffExpResultsDialog(_comparisonResults);
        }

        /// <summary>
        /// Skipped after a hand-off to a lazily loaded page, or while the collection is opened in a
        /// project.
        /// </summary>
        private void disposeResults(object sender, EventArgs e)
        {
            if (!_doDisposeResults)
                return;

            if (_comparisonResults != null && _comparisonResults.OpenedInProject) return;
            _comparisonResults?.Dispose();
            _comparisonResults = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the page controls, the action buttons and their click handlers, and the three
        /// documentation legends for the actions tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsComparisonBase));
            this.lbOverview = new System.Windows.Forms.Label();
            this.tbctrlGraphAndActions = new System.Windows.Forms.TabControl();
            this.tpgGraph = new System.Windows.Forms.TabPage();
            this.tpgActions = new System.Windows.Forms.TabPage();
            this.bGenRCode = new System.Windows.Forms.Button();
            this.gbProjects = new System.Windows.Forms.GroupBox();
            this.bRegisterForCurrentProject = new GEAP.Controls.Improved.ButtonForPages();
            this.bSaveInNewProject = new GEAP.Controls.Improved.ButtonForPages();
            this.gbGeneOntology = new System.Windows.Forms.GroupBox();
            this.pbGeneOntology = new System.Windows.Forms.PictureBox();
            this.bGeneOntology = new GEAP.Controls.Improved.ButtonForPages();
            this.imglsGraphAndActions = new System.Windows.Forms.ImageList(this.components);
            this.bStatistics = new System.Windows.Forms.Button();
            this.bFullTable = new System.Windows.Forms.Button();
            this.bLoadSession = new GEAP.Controls.Improved.ButtonForPages();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            this.tbctrlGraphAndActions.SuspendLayout();
            this.tpgActions.SuspendLayout();
            this.gbProjects.SuspendLayout();
            this.gbGeneOntology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).BeginInit();
            this.SuspendLayout();
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.ContainingTabPage = this.tpgActions;
            this.pageDocCtrl.CustomID = "results-actions";
            this.pageDocCtrl.DocTitle.English = "Page";
            this.pageDocCtrl.DocTitle.Portuguese = "Page";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Registers the comparison results inside a project, so that it can be queried af" +
    "terwards.\r\nThis option is not available when confering the results in a unloade" +
    "d session.";
            docLegend1.Height = 88;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Projects";
            docLegend1.Width = 357;
            docLegend1.X = 324;
            docLegend1.Y = 63;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Generates the R source code for the current session in addition to the commands u" +
    "sed in the differential expression analysis.";
            docLegend2.Height = 29;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Generate R Code";
            docLegend2.Width = 171;
            docLegend2.X = 417;
            docLegend2.Y = 159;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Opens a dialog to initialize the Gene Ontology analysis.";
            docLegend3.Height = 80;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Redirect.Target = typeof(GEAP.Forms.Dialog.GO.GeneOntologyInputDialog);
            docLegend3.Title.English = "Gene Ontology Analysis";
            docLegend3.Width = 357;
            docLegend3.X = 324;
            docLegend3.Y = 299;
            this.pageDocCtrl.Elements.Add(docLegend1);
            this.pageDocCtrl.Elements.Add(docLegend2);
            this.pageDocCtrl.Elements.Add(docLegend3);
            // 
            // lbOverview
            // 
            resources.ApplyResources(this.lbOverview, "lbOverview");
            this.lbOverview.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbOverview, "");
            this.SetHelpTextPtBR(this.lbOverview, "");
            this.lbOverview.Name = "lbOverview";
            // 
            // tbctrlGraphAndActions
            // 
            this.tbctrlGraphAndActions.Controls.Add(this.tpgGraph);
            this.tbctrlGraphAndActions.Controls.Add(this.tpgActions);
            this.tbctrlGraphAndActions.ImageList = this.imglsGraphAndActions;
            resources.ApplyResources(this.tbctrlGraphAndActions, "tbctrlGraphAndActions");
            this.tbctrlGraphAndActions.Name = "tbctrlGraphAndActions";
            this.tbctrlGraphAndActions.SelectedIndex = 0;
            // 
            // tpgGraph
            // 
            resources.ApplyResources(this.tpgGraph, "tpgGraph");
            this.tpgGraph.Name = "tpgGraph";
            this.tpgGraph.UseVisualStyleBackColor = true;
            // 
            // tpgActions
            // 
            this.tpgActions.Controls.Add(this.bGenRCode);
            this.tpgActions.Controls.Add(this.gbProjects);
            this.tpgActions.Controls.Add(this.gbGeneOntology);
            resources.ApplyResources(this.tpgActions, "tpgActions");
            this.tpgActions.Name = "tpgActions";
            this.tpgActions.UseVisualStyleBackColor = true;
            // 
            // bGenRCode
            // 
            this.SetHelpTextEnglish(this.bGenRCode, "");
            this.SetHelpTextPtBR(this.bGenRCode, "");
            this.bGenRCode.Image = global::GEAP.Properties.Resources.rcode_mini;
            resources.ApplyResources(this.bGenRCode, "bGenRCode");
            this.bGenRCode.Name = "bGenRCode";
            this.bGenRCode.UseVisualStyleBackColor = true;
            this.bGenRCode.Click += new System.EventHandler(this.bGenRCode_Click);
            // 
            // gbProjects
            // 
            this.gbProjects.Controls.Add(this.bRegisterForCurrentProject);
            this.gbProjects.Controls.Add(this.bSaveInNewProject);
            resources.ApplyResources(this.gbProjects, "gbProjects");
            this.SetHelpTextEnglish(this.gbProjects, "");
            this.SetHelpTextPtBR(this.gbProjects, "");
            this.gbProjects.Name = "gbProjects";
            this.gbProjects.TabStop = false;
            // 
            // bRegisterForCurrentProject
            // 
            this.bRegisterForCurrentProject.AutoEllipsis = true;
            this.bRegisterForCurrentProject.BackColor = System.Drawing.SystemColors.Control;
            this.bRegisterForCurrentProject.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bRegisterForCurrentProject.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.bRegisterForCurrentProject.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bRegisterForCurrentProject.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bRegisterForCurrentProject.BorderColorNormal = System.Drawing.Color.White;
            this.bRegisterForCurrentProject.BorderColorPushed = System.Drawing.Color.Gray;
            this.bRegisterForCurrentProject.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            resources.ApplyResources(this.bRegisterForCurrentProject, "bRegisterForCurrentProject");
            this.bRegisterForCurrentProject.FillWithBorderTemplate = true;
            this.SetHelpTextEnglish(this.bRegisterForCurrentProject, "");
            this.SetHelpTextPtBR(this.bRegisterForCurrentProject, "");
            this.bRegisterForCurrentProject.MousePressed = false;
            this.bRegisterForCurrentProject.Name = "bRegisterForCurrentProject";
            this.bRegisterForCurrentProject.NewPageShortTitle.English = "Pg.";
            this.bRegisterForCurrentProject.NewPageShortTitle.Portuguese = "Pg.";
            this.bRegisterForCurrentProject.PageChangeActive = true;
            this.bRegisterForCurrentProject.ShowBordersIfFocused = true;
            this.bRegisterForCurrentProject.Transparency = 0;
            this.bRegisterForCurrentProject.UseVisualStyleBackColor = false;
            this.bRegisterForCurrentProject.Click += new System.EventHandler(this.bRegisterForCurrentProject_Click);
            // 
            // bSaveInNewProject
            // 
            this.bSaveInNewProject.BackColor = System.Drawing.SystemColors.Control;
            this.bSaveInNewProject.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bSaveInNewProject.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.bSaveInNewProject.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bSaveInNewProject.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bSaveInNewProject.BorderColorNormal = System.Drawing.Color.White;
            this.bSaveInNewProject.BorderColorPushed = System.Drawing.Color.Gray;
            this.bSaveInNewProject.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bSaveInNewProject.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bSaveInNewProject, "bSaveInNewProject");
            this.SetHelpTextEnglish(this.bSaveInNewProject, "");
            this.SetHelpTextPtBR(this.bSaveInNewProject, "");
            this.bSaveInNewProject.MousePressed = false;
            this.bSaveInNewProject.Name = "bSaveInNewProject";
            this.bSaveInNewProject.NewPageShortTitle.English = "Pg.";
            this.bSaveInNewProject.NewPageShortTitle.Portuguese = "Pg.";
            this.bSaveInNewProject.PageChangeActive = true;
            this.bSaveInNewProject.ShowBordersIfFocused = true;
            this.bSaveInNewProject.Transparency = 0;
            this.bSaveInNewProject.UseVisualStyleBackColor = false;
            this.bSaveInNewProject.Click += new System.EventHandler(this.bSaveInNewProject_Click);
            // 
            // gbGeneOntology
            // 
            this.gbGeneOntology.Controls.Add(this.pbGeneOntology);
            this.gbGeneOntology.Controls.Add(this.bGeneOntology);
            resources.ApplyResources(this.gbGeneOntology, "gbGeneOntology");
            this.SetHelpTextEnglish(this.gbGeneOntology, "");
            this.SetHelpTextPtBR(this.gbGeneOntology, "");
            this.gbGeneOntology.Name = "gbGeneOntology";
            this.gbGeneOntology.TabStop = false;
            // 
            // pbGeneOntology
            // 
            this.SetHelpTextEnglish(this.pbGeneOntology, "");
            this.SetHelpTextPtBR(this.pbGeneOntology, "");
            this.pbGeneOntology.Image = global::GEAP.Properties.Resources.topgo;
            resources.ApplyResources(this.pbGeneOntology, "pbGeneOntology");
            this.pbGeneOntology.Name = "pbGeneOntology";
            this.pbGeneOntology.TabStop = false;
            // 
            // bGeneOntology
            // 
            this.bGeneOntology.BackColor = System.Drawing.SystemColors.Control;
            this.bGeneOntology.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bGeneOntology.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(164)))));
            this.bGeneOntology.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bGeneOntology.BorderColorMouseOver = System.Drawing.Color.Yellow;
            this.bGeneOntology.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bGeneOntology.BorderColorPushed = System.Drawing.Color.Gold;
            this.bGeneOntology.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bGeneOntology.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bGeneOntology, "bGeneOntology");
            this.bGeneOntology.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.SetHelpTextEnglish(this.bGeneOntology, "");
            this.SetHelpTextPtBR(this.bGeneOntology, "");
            this.bGeneOntology.MousePressed = false;
            this.bGeneOntology.Name = "bGeneOntology";
            this.bGeneOntology.NewPageShortTitle.English = "Pg.";
            this.bGeneOntology.NewPageShortTitle.Portuguese = "Pg.";
            this.bGeneOntology.PageChangeActive = true;
            this.bGeneOntology.ShowBordersIfFocused = true;
            this.bGeneOntology.Transparency = 0;
            this.bGeneOntology.UseVisualStyleBackColor = false;
            this.bGeneOntology.Click += new System.EventHandler(this.bGeneOntology_Click);
            // 
            // imglsGraphAndActions
            // 
            this.imglsGraphAndActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsGraphAndActions.ImageStream")));
            this.imglsGraphAndActions.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsGraphAndActions.Images.SetKeyName(0, "InfoIcon.png");
            this.imglsGraphAndActions.Images.SetKeyName(1, "Actions.png");
            // 
            // bStatistics
            // 
            resources.ApplyResources(this.bStatistics, "bStatistics");
            this.SetHelpTextEnglish(this.bStatistics, "");
            this.SetHelpTextPtBR(this.bStatistics, "");
            this.bStatistics.Image = global::GEAP.Properties.Resources.StatisticsIcon;
            this.bStatistics.Name = "bStatistics";
            this.bStatistics.UseVisualStyleBackColor = true;
            // 
            // bFullTable
            // 
            resources.ApplyResources(this.bFullTable, "bFullTable");
            this.SetHelpTextEnglish(this.bFullTable, "");
            this.SetHelpTextPtBR(this.bFullTable, "");
            this.bFullTable.Image = global::GEAP.Properties.Resources.TableIcon;
            this.bFullTable.Name = "bFullTable";
            this.bFullTable.UseVisualStyleBackColor = true;
            this.bFullTable.Click += new System.EventHandler(this.bFullTable_Click);
            // 
            // bLoadSession
            // 
            resources.ApplyResources(this.bLoadSession, "bLoadSession");
            this.bLoadSession.BackColor = System.Drawing.SystemColors.Control;
            this.bLoadSession.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bLoadSession.BorderColorChecked = System.Drawing.Color.SpringGreen;
            this.bLoadSession.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bLoadSession.BorderColorMouseOver = System.Drawing.Color.SpringGreen;
            this.bLoadSession.BorderColorNormal = System.Drawing.Color.LightGreen;
            this.bLoadSession.BorderColorPushed = System.Drawing.Color.SeaGreen;
            this.bLoadSession.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bLoadSession.FillWithBorderTemplate = true;
            this.bLoadSession.ForceCreateNewPage = true;
            this.bLoadSession.ForeColor = System.Drawing.Color.DarkGreen;
            this.SetHelpTextEnglish(this.bLoadSession, "");
            this.SetHelpTextPtBR(this.bLoadSession, "");
            this.bLoadSession.MousePressed = false;
            this.bLoadSession.Name = "bLoadSession";
            this.bLoadSession.PageChangeActive = true;
            this.bLoadSession.PagesBefore = 1;
            this.bLoadSession.ShowBordersIfFocused = true;
            this.bLoadSession.Transparency = 0;
            this.bLoadSession.UseVisualStyleBackColor = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.bLoadSession);
            this.Controls.Add(this.tbctrlGraphAndActions);
            this.Controls.Add(this.bStatistics);
            this.Controls.Add(this.bFullTable);
            this.Controls.Add(this.lbOverview);
            this.Name = "ResultsComparisonBase";
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            this.tbctrlGraphAndActions.ResumeLayout(false);
            this.tpgActions.ResumeLayout(false);
            this.gbProjects.ResumeLayout(false);
            this.gbGeneOntology.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the image list and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label lbOverview;
        protected System.Windows.Forms.Button bStatistics;
        protected System.Windows.Forms.Button bFullTable;
        protected System.Windows.Forms.TabControl tbctrlGraphAndActions;
        protected System.Windows.Forms.TabPage tpgGraph;
        protected System.Windows.Forms.TabPage tpgActions;
        protected System.Windows.Forms.ImageList imglsGraphAndActions;
        protected GEAP.Controls.Improved.ButtonForPages bGeneOntology;
        protected System.Windows.Forms.GroupBox gbGeneOntology;
        protected System.Windows.Forms.PictureBox pbGeneOntology;
        protected System.Windows.Forms.GroupBox gbProjects;
        protected GEAP.Controls.Improved.ButtonForPages bSaveInNewProject;
        protected GEAP.Controls.Improved.ButtonForPages bRegisterForCurrentProject;
        /// <summary>
        /// Private, unlike the other controls, so subclasses cannot reach it.
        /// </summary>
        private System.Windows.Forms.Button bGenRCode;
        protected GEAP.Controls.Improved.ButtonForPages bLoadSession;
    }
}
