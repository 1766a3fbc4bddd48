/*
 * Builds a WinForms page that gathers differential-expression comparison results, plots their
 * under- and over-expressed counts as stacked chart series, and lists them in a summary grid.
 * Callers add results with AddResult or AddResults, then call RenderResults, which refreshes the
 * chart, fills the grid and issues R cleanup commands for each result. All of these share the
 * result collection, the chart's series by index, and its legend custom items by index. The
 * Actions tab's buttons save the collection and chart into the current project or into a new
 * project, while the full-table button passes filters to a detail dialog and stores them back.
 * Dispose releases every held result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TrAnSys.Data;
using TrAnSys.Extensions.Data;
using TrAnSys.Extensions.Data.IO;
using TrAnSys.Extensions.WinForms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;
using System.ComponentModel;
using GEAP.Pages.Projects;
using GEAP.Data;
using GEAP.Data.DB.Projects;
using GEAP.Transcriptome;
using System.Data;
using GEAP.Comparisons;

namespace GEAP
{
    public sealed class ResultsComparisonMultiTemp : Page
    {
        /// <summary>
        /// Written only through IsTemporal and passed on to the full-table dialog in
        /// bFullTable_Click.
        /// </summary>
        private bool _isTemporal = false;
        /**************************************************************************/
        #region Graphics_Components_
        /**************************************************************************/

        private IContainer components;
        private TabControl tbctrlGraphAndActions;
        private TabPage tpgGraph;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartResultsGeneral;
        private TabPage tpgActions;
        private GroupBox gbProjects;
        private ButtonForPages bRegisterForCurrentProject;
        private ButtonForPages bSaveInNewProject;
        private GroupBox gbGeneOntology;
        private PictureBox pbGeneOntology;
        private ButtonForPages bGeneOntology;
        private Button bSaveChartAs;
        private Button bStatistics;
        private Button bFullTable;
        private DataGridView dgResultsSummary;
        private Label lbOverview;
        private ImageList imglsGraphAndActions;
        private DataGridViewTextBoxColumn colComparisons;
        private DataGridViewTextBoxColumn colOvers;
        private DataGridViewTextBoxColumn colUnders;

        #endregion Graphics_Components_



        /**************************************************************************/
        #region Variables_
        /**************************************************************************/

        private int _lastFilterIndex = 4;

        #endregion Variables_



        /**************************************************************************/
        #region Properties_
        /**************************************************************************/

        private DiffExpResultCollection _comparisonResults;

        /// <summary>
        /// Write-only. It needs the three chart series from InitializeComponent and the collection
        /// from the constructor, so it is valid only after construction. True sets all three series
        /// to StackedArea, false sets them to StackedColumn, and the flag is copied into the
        /// collection as well.
        /// </summary>
        public bool IsTemporal
        {
            set
            {
                this._isTemporal = value;
                if (value)
                    chartResultsGeneral.Series[0].ChartType =
                        chartResultsGeneral.Series[1].ChartType =
                        chartResultsGeneral.Series[2].ChartType = SeriesChartType.StackedArea;
                else
                    chartResultsGeneral.Series[0].ChartType =
                        chartResultsGeneral.Series[1].ChartType =
                        chartResultsGeneral.Series[2].ChartType = SeriesChartType.StackedColumn;
                _comparisonResults.IsTemporal = value;
            }
        }

        #endregion Properties_


        /**************************************************************************/
        #region Constructors_
        /**************************************************************************/

        //- CONSTRUTOR PADRÃO ------------------------------------------------------//
        public ResultsComparisonMultiTemp(string Title, string ShortTitle, PageControl ParentControl)
            : base(Title, ShortTitle, ParentControl)
        {
            // This must run first, because every following line uses the chart or tab controls it
            // creates.
            this.InitializeComponent();

            // The collection is created here, so AddResult and IsTemporal work only after this
            // point.
            this._comparisonResults = new DiffExpResultCollection();


            // Without a session the Actions tab is removed, hiding both save buttons. Their
            // handlers also check CurrentSession.
            if (base.CurrentSession == null)
                this.tbctrlGraphAndActions.TabPages.Remove(this.tpgActions);

            // Legend custom items 0 and 1 are the over- and under-expressed entries added in
            // InitializeComponent. Item 2 is overwritten by each AddResult.
            if (LanguageManaging.CurrentLanguage == LanguageManaging.SupportedLanguages.Portuguese)
            {
                chartResultsGeneral.Legends[0].Title = "Legenda";
                chartResultsGeneral.Legends[0].CustomItems[0].Name = "Valores Super-expressos";
                chartResultsGeneral.Legends[0].CustomItems[1].Name = "Valores Sub-expressos";
            }
        }

        #endregion Constructors_



        /**************************************************************************/
        #region Public Methods_
        /**************************************************************************/

        internal void AddResults(IEnumerable<ComparisonResult> results)
        {
            // Results are added in enumeration order. Each one adds a point to the under and over
            // series.
            foreach (ComparisonResult result in results)
                this.AddResult(result);
        }

        /// <summary>
        /// Series[0] is SeriesUnder and Series[2] is SeriesOver, while Series[1] (SeriesExcluded)
        /// gets no point here. Because the series use indexed X values, the nth point of each
        /// series belongs to the nth result.
        /// </summary>
        internal void AddResult(ComparisonResult result)
        {
            _comparisonResults.Results.Add(result);

            chartResultsGeneral.Series[0].Points.AddY(result.CurrentUnderexpressedCount);
            chartResultsGeneral.Series[2].Points.AddY(result.CurrentOverexpressedCount);

            // The count is taken after adding, so index - 1 is the new point. For example, after
            // the third result index is 3 and point 2 gets the label.
            int index = chartResultsGeneral.Series[0].Points.Count;
            chartResultsGeneral.Series[0].Points[index - 1].AxisLabel = result.Name;
            // Each call overwrites legend item 2, so it shows the probe count of the most recently
            // added result.
            chartResultsGeneral.Legends[0].CustomItems[2].Name = LanguageManaging.Eng("Nº total de sondas", "Total probe count") + String.Format(": {0}", result.ProbeCount);
        }

        internal void RenderResults()
        {
            ComparisonMethods.UpdateOverviewChart(this.chartResultsGeneral, this._comparisonResults.Results);
            
            // Both count columns are typed as int before rows are added. Their cell styles set
            // NullValue to "0".
            this.colOvers.ValueType = typeof(int);
            this.colUnders.ValueType = typeof(int);
            foreach (ComparisonResult result in _comparisonResults.Results)
            {
                
                // Cell order follows colComparisons, colOvers, colUnders, so over comes before
                // under here, the reverse of the series order in AddResult. Each call of
                // RenderResults appends a row for every result, so a second call repeats rows and
                // cleanup commands.
                this.dgResultsSummary.Rows.Add(new object[] { result.Name, result.CurrentOverexpressedCount, result.CurrentUnderexpressedCount });
                
                // Limpa a o objeto resultados no R
                RCommands.RConsole.RunCommand("clearAll(" + "'" + EscapeRString(result.Name) + "')");
            }
            // One R garbage collection runs after all clearAll commands, not one per result.
            RCommands.GarbageCollect();
        }

        /// <summary>
        /// The name is embedded in a single-quoted R string literal. Backslashes are doubled before
        /// quotes are escaped, so the backslashes added for quotes are not doubled again. Example:
        /// a'b\c becomes a\'b\\c.
        /// </summary>
        private static string EscapeRString(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        #endregion Public Methods_


        /**************************************************************************/
        #region Events_Handlers_
        /**************************************************************************/


        private void bFullTable_Click(object sender, EventArgs e)
        {
            // With no results the button does nothing.
            if (_comparisonResults.Results.Count > 0)
            {
                // The dialog gets an array copy of the results. The using block disposes the
                // dialog after it closes.
                using (DiffExpResults diffExpPage = new DiffExpResults(_comparisonResults.Results.ToArray()))
                {
                    diffExpPage.ValueFilters = this._comparisonResults.ValueFilters;
                    diffExpPage.AttributeFilters = this._comparisonResults.AttributeFilters;
                    diffExpPage.IsTemporal = this._isTemporal;
                    diffExpPage.ShowDialog();
                    // Filters are copied back whatever result the dialog returns. ToList gives the
                    // collection new lists rather than the dialog's own sequences.
                    this._comparisonResults.ValueFilters = diffExpPage.ValueFilters.ToList();
                    this._comparisonResults.AttributeFilters = diffExpPage.AttributeFilters.ToList();
                }
            }
        }

        /// <summary>
        /// Saves the results into the current project. If the session is unsaved, the session is
        /// saved first under a chosen name.
        /// </summary>
        private void bRegisterForCurrentProject_Click(object sender, EventArgs e)
        {
            // It needs both a current project and a session, and does nothing otherwise.
            if (this.ParentPageControl.CurrentProject != null && this.CurrentSession != null)
            {

                Project project = ParentPageControl.CurrentProject;
                AnalysisSession session = CurrentSession;

                ProjectDialogMode mode = ProjectDialogMode.NewAnalysis;
                // By default, names are checked against the project's session names, and
                // RenameNextIfExists proposes a "Session" name from them.
                string[] existingTags = project
                                            .Sessions
                                            .Values
                                            .Select(s => s.SessionName)
                                            .ToArray();
                string sessionOrAnalysisname = Collections
                                            .RenameNextIfExists("Session", existingTags, StringComparison.Ordinal, 2, false, "");
                string newAnalysisName = "Analysis";
                string type = LanguageManaging.Eng("sessão", "session");
                // For an unsaved session the dialog also asks for a new session. For a saved one,
                // the name is checked against the session's analysis titles instead.
                if (!session.IsSaved)
                {
                    mode |= ProjectDialogMode.NewSession;

                }
                else
                {
                    type = LanguageManaging.Eng("análise", "analysis");
                    existingTags = CurrentSession
                                        .DiffExpResults
                                        .Values
                                        .Select(r => r.Title)
                                        .ToArray();
                    sessionOrAnalysisname = Collections
                                            .RenameNextIfExists("Analysis", existingTags, StringComparison.Ordinal, 2, false, "");
                }

                // If the session is saved and the collection's DiffExpID is not 0, the dialog is
                // skipped and results are saved under the default name "Analysis".
                bool selectPool = !session.IsSaved || this._comparisonResults.DiffExpID == 0;
                while (selectPool)
                {
                    using (NewProjectDialog projectDlg = new NewProjectDialog(mode, true))
                    {
                        if (session.IsSaved)
                            projectDlg.AnalysisName = sessionOrAnalysisname;
                        else
                            projectDlg.SessionName = sessionOrAnalysisname;

                        // Closing the dialog without OK aborts before anything is saved.
                        if (projectDlg.ShowDialog() != DialogResult.OK)
                            return;

                        if (session.IsSaved)
                        {
                            sessionOrAnalysisname = projectDlg.AnalysisName;
                        }
                        else
                        {
                            sessionOrAnalysisname = projectDlg.SessionName;
                        }
                        // The analysis name always comes from the dialog, even when the name
                        // checked for collisions is the session name.
                        newAnalysisName = projectDlg.AnalysisName;

                        selectPool = false;
                        // On a name collision, Yes accepts the overwrite, No reopens the dialog
                        // through selectPool, and Cancel aborts. The default button is No.
                        if (existingTags.Contains(sessionOrAnalysisname))
                        {
                            DialogResult dlgRes = MessageBox
                                    .Show(
                                        LanguageManaging.Eng(
                                            "Já existe uma " + type + " com o nome '" + sessionOrAnalysisname + "' dentro do projeto atual. \n" +
                                            "Deseja sobreescrever o registro da " + type + " referente?",
                                            "A specific " + type + " named '" + sessionOrAnalysisname + "' already exists in the current project. \n" +
                                            "Overwrite this " + type + "?"),
                                        LanguageManaging.Eng("Sobreescrever " + type, "Overwrite " + type),
                                        MessageBoxButtons.YesNoCancel,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button2
                                    );
                            if (dlgRes == System.Windows.Forms.DialogResult.Cancel)
                                return;
                            selectPool = dlgRes != System.Windows.Forms.DialogResult.Yes;
                        }
                    }
                }

                if (!session.IsSaved)
                {
                    session.SessionName = sessionOrAnalysisname;
                    // The session is named and saved before the results are saved.
                    WaitWindow.DoAsync(() => session.SaveSession(project));
                }

                // The project manager is read here, on the calling thread, and captured for the
                // background save.
                ProjectManager projs = this.PageControl.CurrentProjects;

                WaitWindow.DoAsync(() =>
                {
                    // Results are saved with the chart, the manager and the session. The second
                    // argument is null.
                    this._comparisonResults.SaveComparisonResults(newAnalysisName, null, chartResultsGeneral, projs, session);
                });
            }

        }

        /// <summary>
        /// Creates a project, saves the session into it, then saves the results. It runs only if
        /// LoadProjectsIfNotExists(true) returns true and a session exists.
        /// </summary>
        private void bSaveInNewProject_Click(object sender, EventArgs e)
        {
            if (this.PageControl.LoadProjectsIfNotExists(true) && this.CurrentSession != null)
            {
                ProjectManager projects = this.PageControl.CurrentProjects;
                AnalysisSession session = this.CurrentSession;

                using (NewProjectDialog saveSessionDlg = new NewProjectDialog(ProjectDialogMode.NewProject | ProjectDialogMode.NewSession | ProjectDialogMode.NewAnalysis, true))
                {
                    if (saveSessionDlg.ShowDialog() == DialogResult.OK)
                    {
                        WaitWindow.DoAsync(() =>
                        {
                                                        
                            // The project is saved and made current before the session is saved
                            // into it. The results are saved last, so each step can build on the
                            // previous one.
                            Project proj = new Project(projects)
                            {
                                Title = saveSessionDlg.ProjectName,
                                Author = saveSessionDlg.Authors
                            };
                            proj.SaveProject();

                            ParentPageControl.CurrentProject = proj;

                            // The full session is started only when no series matrix is present
                            // yet.
                            if (!session.HasSeriesMatrix)
                                session.StartFullSession();

                            session.SaveSession(proj);

                            this._comparisonResults.SaveComparisonResults(saveSessionDlg.AnalysisName, null, chartResultsGeneral, projects, session);

                        });
                    }
                }
            }

        }

        private void bSaveChartAs_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                dlgSave.RestoreDirectory = true;
                // The filter entries are ordered to match switch cases 1 to 5, since FilterIndex
                // is 1-based.
                dlgSave.Filter = "Bitmap|*.bmp|GIF|*.gif|JPEG|*.jpg|Portable Network Graphics|*.png|TIFF|*.tiff";
                dlgSave.FileName = "results";
                // Strips ':' and '/' from the suggested file name.
                dlgSave.FileName = Regex.Replace(dlgSave.FileName, "[:/]", "");
                // Starts at 4, the PNG entry, and later keeps the user's last choice on this page.
                dlgSave.FilterIndex = _lastFilterIndex;

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    _lastFilterIndex = dlgSave.FilterIndex;

                    // The bitmap matches the chart's client size, and DrawToBitmap renders the
                    // chart into it.
                    using (Bitmap bitmap = new Bitmap(chartResultsGeneral.ClientSize.Width, chartResultsGeneral.ClientSize.Height))
                    {
                        chartResultsGeneral.DrawToBitmap(bitmap, chartResultsGeneral.ClientRectangle);

                        string dlgFileName = dlgSave.FileName;
                        // The format follows the chosen filter, not the file extension. An index
                        // outside 1 to 5 writes no file but still copies the image.
                        switch (dlgSave.FilterIndex)
                        {
                            case 1:
                                bitmap.Save(dlgFileName, ImageFormat.Bmp);
                                break;
                            case 2:
                                bitmap.Save(dlgFileName, ImageFormat.Gif);
                                break;
                            case 3:
                                bitmap.Save(dlgFileName, ImageFormat.Jpeg);
                                break;
                            case 4:
                                bitmap.Save(dlgFileName, ImageFormat.Png);
                                break;
                            case 5:
                                bitmap.Save(dlgFileName, ImageFormat.Tiff);
                                break;
                        }

                        // The image is also placed on the clipboard after saving.
                        Clipboard.SetImage(bitmap);
                    }
                }
            }
        }


        #endregion Events_Handlers_



        /**************************************************************************/
        #region Dispose_
        /**************************************************************************/

        //- DISPOSE (LIMPEZA) ------------------------------------------------------//
        protected override void Dispose(bool disposing)
        {
            // Results are disposed only when disposing is true and components exists, which
            // InitializeComponent ensures.
            if (disposing && (components != null))
            {
                foreach (ComparisonResult result in _comparisonResults.Results)
                {
                    result.Dispose();
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose_


        /// <summary>
        /// Designer layout. Series are added in the order SeriesUnder, SeriesExcluded, SeriesOver,
        /// and legend custom items in the order over, under, probe count. IsTemporal, AddResult and
        /// the constructor rely on these indexes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsComparisonMultiTemp));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem1 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem2 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem3 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbctrlGraphAndActions = new System.Windows.Forms.TabControl();
            this.tpgGraph = new System.Windows.Forms.TabPage();
            this.bSaveChartAs = new System.Windows.Forms.Button();
            this.chartResultsGeneral = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tpgActions = new System.Windows.Forms.TabPage();
            this.gbProjects = new System.Windows.Forms.GroupBox();
            this.bRegisterForCurrentProject = new GEAP.ButtonForPages();
            this.bSaveInNewProject = new GEAP.ButtonForPages();
            this.gbGeneOntology = new System.Windows.Forms.GroupBox();
            this.pbGeneOntology = new System.Windows.Forms.PictureBox();
            this.bGeneOntology = new GEAP.ButtonForPages();
            this.imglsGraphAndActions = new System.Windows.Forms.ImageList(this.components);
            this.dgResultsSummary = new System.Windows.Forms.DataGridView();
            this.colComparisons = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOvers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnders = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbOverview = new System.Windows.Forms.Label();
            this.bStatistics = new System.Windows.Forms.Button();
            this.bFullTable = new System.Windows.Forms.Button();
            this.tbctrlGraphAndActions.SuspendLayout();
            this.tpgGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsGeneral)).BeginInit();
            this.tpgActions.SuspendLayout();
            this.gbProjects.SuspendLayout();
            this.gbGeneOntology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResultsSummary)).BeginInit();
            this.SuspendLayout();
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
            this.tpgGraph.Controls.Add(this.bSaveChartAs);
            this.tpgGraph.Controls.Add(this.chartResultsGeneral);
            resources.ApplyResources(this.tpgGraph, "tpgGraph");
            this.tpgGraph.Name = "tpgGraph";
            this.tpgGraph.UseVisualStyleBackColor = true;
            // 
            // bSaveChartAs
            // 
            this.bSaveChartAs.BackgroundImage = global::GEAP.Properties.Resources.SaveIcon;
            resources.ApplyResources(this.bSaveChartAs, "bSaveChartAs");
            this.SetHelpTextEnglish(this.bSaveChartAs, "Saves this chart");
            this.SetHelpTextPtBR(this.bSaveChartAs, "Salva este gráfico");
            this.bSaveChartAs.Name = "bSaveChartAs";
            this.bSaveChartAs.UseVisualStyleBackColor = true;
            this.bSaveChartAs.Click += new System.EventHandler(this.bSaveChartAs_Click);
            // 
            // chartResultsGeneral
            // 
            chartArea1.AxisX.Crossing = -1.7976931348623157E+308D;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LineWidth = 2;
            chartArea1.AxisY.Crossing = -1.7976931348623157E+308D;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.IsMarginVisible = false;
            chartArea1.AxisY.LabelAutoFitStyle = ((System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles)(((System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont) 
            | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap)));
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisY.MaximumAutoSize = 20F;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.Empty;
            chartArea1.AxisY.MinorTickMark.Enabled = true;
            chartArea1.AxisY.ScaleBreakStyle.Spacing = 0.5D;
            chartArea1.AxisY2.LabelStyle.Enabled = false;
            chartArea1.Name = "ChartAreaResult";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 72F;
            chartArea1.Position.Width = 100F;
            this.chartResultsGeneral.ChartAreas.Add(chartArea1);
            this.SetHelpTextEnglish(this.chartResultsGeneral, "");
            this.SetHelpTextPtBR(this.chartResultsGeneral, "");
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legendItem1.Color = System.Drawing.Color.Red;
            legendItem1.Name = "Overexpressed Values";
            legendItem2.Color = System.Drawing.Color.Blue;
            legendItem2.Name = "Subexpressed Values";
            legendItem3.Name = "Probe count: 10000";
            legendItem3.ShadowOffset = 1;
            legend1.CustomItems.Add(legendItem1);
            legend1.CustomItems.Add(legendItem2);
            legend1.CustomItems.Add(legendItem3);
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Font = new System.Drawing.Font("Verdana", 8F);
            legend1.IsTextAutoFit = false;
            legend1.LegendItemOrder = System.Windows.Forms.DataVisualization.Charting.LegendItemOrder.ReversedSeriesOrder;
            legend1.MaximumAutoSize = 100F;
            legend1.Name = "LegendResults";
            legend1.TextWrapThreshold = 100;
            legend1.Title = "Legend";
            legend1.TitleAlignment = System.Drawing.StringAlignment.Near;
            legend1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold);
            this.chartResultsGeneral.Legends.Add(legend1);
            resources.ApplyResources(this.chartResultsGeneral, "chartResultsGeneral");
            this.chartResultsGeneral.Name = "chartResultsGeneral";
            this.chartResultsGeneral.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.SeaGreen;
            series1.BorderColor = System.Drawing.Color.DarkBlue;
            series1.ChartArea = "ChartAreaResult";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series1.Color = System.Drawing.Color.MediumBlue;
            series1.CustomProperties = "PieLineColor=Black, PointWidth=0.5, PieDrawingStyle=Concave, PieStartAngle=90";
            series1.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            series1.IsValueShownAsLabel = true;
            series1.IsVisibleInLegend = false;
            series1.IsXValueIndexed = true;
            series1.LabelAngle = -90;
            series1.LabelBackColor = System.Drawing.Color.Transparent;
            series1.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            series1.Legend = "LegendResults";
            series1.Name = "SeriesUnder";
            series1.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            series1.SmartLabelStyle.Enabled = false;
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series2.ChartArea = "ChartAreaResult";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series2.Color = System.Drawing.Color.Silver;
            series2.CustomProperties = "PieLineColor=Black, PointWidth=0.5, PieDrawingStyle=Concave, PieStartAngle=90";
            series2.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            series2.IsVisibleInLegend = false;
            series2.IsXValueIndexed = true;
            series2.LabelAngle = -90;
            series2.LabelBackColor = System.Drawing.Color.Transparent;
            series2.Legend = "LegendResults";
            series2.Name = "SeriesExcluded";
            series2.SmartLabelStyle.Enabled = false;
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series3.BorderColor = System.Drawing.Color.Maroon;
            series3.ChartArea = "ChartAreaResult";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            series3.CustomProperties = "PointWidth=0.5";
            series3.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            series3.IsValueShownAsLabel = true;
            series3.IsVisibleInLegend = false;
            series3.IsXValueIndexed = true;
            series3.LabelAngle = -90;
            series3.LabelBackColor = System.Drawing.Color.Transparent;
            series3.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            series3.Legend = "LegendResults";
            series3.Name = "SeriesOver";
            series3.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            series3.SmartLabelStyle.Enabled = false;
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series3.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            this.chartResultsGeneral.Series.Add(series1);
            this.chartResultsGeneral.Series.Add(series2);
            this.chartResultsGeneral.Series.Add(series3);
            // 
            // tpgActions
            // 
            this.tpgActions.Controls.Add(this.gbProjects);
            this.tpgActions.Controls.Add(this.gbGeneOntology);
            resources.ApplyResources(this.tpgActions, "tpgActions");
            this.tpgActions.Name = "tpgActions";
            this.tpgActions.UseVisualStyleBackColor = true;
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
            this.bRegisterForCurrentProject.BackColor = System.Drawing.SystemColors.Control;
            this.bRegisterForCurrentProject.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bRegisterForCurrentProject.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.bRegisterForCurrentProject.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bRegisterForCurrentProject.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bRegisterForCurrentProject.BorderColorNormal = System.Drawing.Color.White;
            this.bRegisterForCurrentProject.BorderColorPushed = System.Drawing.Color.Gray;
            this.bRegisterForCurrentProject.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bRegisterForCurrentProject.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bRegisterForCurrentProject, "bRegisterForCurrentProject");
            this.SetHelpTextEnglish(this.bRegisterForCurrentProject, "");
            this.SetHelpTextPtBR(this.bRegisterForCurrentProject, "");
            this.bRegisterForCurrentProject.Name = "bRegisterForCurrentProject";
            this.bRegisterForCurrentProject.NewPageShortTitle.English = "Pg.";
            this.bRegisterForCurrentProject.NewPageShortTitle.Portuguese = "Pg.";
            this.bRegisterForCurrentProject.NewPageTitle.English = "Page";
            this.bRegisterForCurrentProject.NewPageTitle.Portuguese = "Page";
            this.bRegisterForCurrentProject.PageChangeActive = true;
            this.bRegisterForCurrentProject.PageChangeType = null;
            this.bRegisterForCurrentProject.PagesBefore = 0;
            this.bRegisterForCurrentProject.ShowBordersIfFocused = true;
            this.bRegisterForCurrentProject.Transparency = 0;
            this.bRegisterForCurrentProject.UseVisualStyleBackColor = false;
            this.bRegisterForCurrentProject.Click += new System.EventHandler(this.bRegisterForCurrentProject_Click);
            // 
            // bSaveInNewProject
            // 
            this.bSaveInNewProject.BackColor = System.Drawing.SystemColors.Control;
            this.bSaveInNewProject.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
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
            this.bSaveInNewProject.Name = "bSaveInNewProject";
            this.bSaveInNewProject.NewPageShortTitle.English = "Pg.";
            this.bSaveInNewProject.NewPageShortTitle.Portuguese = "Pg.";
            this.bSaveInNewProject.NewPageTitle.English = "Page";
            this.bSaveInNewProject.NewPageTitle.Portuguese = "Page";
            this.bSaveInNewProject.PageChangeActive = true;
            this.bSaveInNewProject.PageChangeType = null;
            this.bSaveInNewProject.PagesBefore = 0;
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
            resources.ApplyResources(this.pbGeneOntology, "pbGeneOntology");
            this.pbGeneOntology.Name = "pbGeneOntology";
            this.pbGeneOntology.TabStop = false;
            // 
            // bGeneOntology
            // 
            this.bGeneOntology.BackColor = System.Drawing.SystemColors.Control;
            this.bGeneOntology.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bGeneOntology.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(164)))));
            this.bGeneOntology.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bGeneOntology.BorderColorMouseOver = System.Drawing.Color.Yellow;
            this.bGeneOntology.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bGeneOntology.BorderColorPushed = System.Drawing.Color.Gold;
            this.bGeneOntology.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bGeneOntology.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bGeneOntology, "bGeneOntology");
            this.bGeneOntology.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), 0, ((int)(((byte)(64)))));
            this.SetHelpTextEnglish(this.bGeneOntology, "");
            this.SetHelpTextPtBR(this.bGeneOntology, "");
            this.bGeneOntology.Name = "bGeneOntology";
            this.bGeneOntology.NewPageShortTitle.English = "Pg.";
            this.bGeneOntology.NewPageShortTitle.Portuguese = "Pg.";
            this.bGeneOntology.NewPageTitle.English = "Page";
            this.bGeneOntology.NewPageTitle.Portuguese = "Page";
            this.bGeneOntology.PageChangeActive = true;
            this.bGeneOntology.PageChangeType = null;
            this.bGeneOntology.PagesBefore = 0;
            this.bGeneOntology.ShowBordersIfFocused = true;
            this.bGeneOntology.Transparency = 0;
            this.bGeneOntology.UseVisualStyleBackColor = false;
            // 
            // imglsGraphAndActions
            // 
            this.imglsGraphAndActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsGraphAndActions.ImageStream")));
            this.imglsGraphAndActions.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsGraphAndActions.Images.SetKeyName(0, "InfoIcon.png");
            this.imglsGraphAndActions.Images.SetKeyName(1, "Actions.png");
            // 
            // dgResultsSummary
            // 
            this.dgResultsSummary.AllowUserToAddRows = false;
            this.dgResultsSummary.AllowUserToDeleteRows = false;
            this.dgResultsSummary.AllowUserToResizeRows = false;
            this.dgResultsSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResultsSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colComparisons,
            this.colOvers,
            this.colUnders});
            this.SetHelpTextEnglish(this.dgResultsSummary, "");
            this.SetHelpTextPtBR(this.dgResultsSummary, "");
            resources.ApplyResources(this.dgResultsSummary, "dgResultsSummary");
            this.dgResultsSummary.Name = "dgResultsSummary";
            this.dgResultsSummary.ReadOnly = true;
            this.dgResultsSummary.RowHeadersVisible = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Teal;
            this.colComparisons.DefaultCellStyle = dataGridViewCellStyle1;
            this.colComparisons.FillWeight = 50F;
            resources.ApplyResources(this.colComparisons, "colComparisons");
            this.colComparisons.Name = "colComparisons";
            this.colComparisons.ReadOnly = true;
            // 
            // colOvers
            // 
            this.colOvers.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle2.NullValue = "0";
            this.colOvers.DefaultCellStyle = dataGridViewCellStyle2;
            this.colOvers.FillWeight = 50F;
            resources.ApplyResources(this.colOvers, "colOvers");
            this.colOvers.Name = "colOvers";
            this.colOvers.ReadOnly = true;
            // 
            // colUnders
            // 
            this.colUnders.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle3.NullValue = "0";
            this.colUnders.DefaultCellStyle = dataGridViewCellStyle3;
            this.colUnders.FillWeight = 50F;
            resources.ApplyResources(this.colUnders, "colUnders");
            this.colUnders.Name = "colUnders";
            this.colUnders.ReadOnly = true;
            // 
            // lbOverview
            // 
            resources.ApplyResources(this.lbOverview, "lbOverview");
            this.lbOverview.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbOverview, "");
            this.SetHelpTextPtBR(this.lbOverview, "");
            this.lbOverview.Name = "lbOverview";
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
            // ResultsComparisonMultiTemp
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tbctrlGraphAndActions);
            this.Controls.Add(this.bStatistics);
            this.Controls.Add(this.bFullTable);
            this.Controls.Add(this.dgResultsSummary);
            this.Controls.Add(this.lbOverview);
            this.Name = "ResultsComparisonMultiTemp";
            this.tbctrlGraphAndActions.ResumeLayout(false);
            this.tpgGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsGeneral)).EndInit();
            this.tpgActions.ResumeLayout(false);
            this.gbProjects.ResumeLayout(false);
            this.gbGeneOntology.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResultsSummary)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
