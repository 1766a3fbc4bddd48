/*
 * Shows one differential-expression comparison result as a two-slice pie chart of overexpressed
 * and underexpressed counts, plus a short grid of top entries fetched from an R console. Assigning
 * CompResult loads that result into the shared result collection and fills the chart and grid. The
 * buttons then reuse that collection and the grid. They open the full table with its filters, save
 * the chart as an image, or store the session and analysis in the current project or in a new one.
 * Both save paths read the grid's displayed text back as the stored summary table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;

using TrAnSys.Extensions;
using GEAP.Data;
using GEAP.Data.DB.Projects;
using GEAP.Pages.Projects;
using GEAP.Transcriptome;

namespace GEAP
{
    public sealed class ResultsComparisonSingle : Page
    {
        /// <summary>
        /// Shared by the CompResult setter, the full-table dialog and both save handlers. It
        /// carries the value and attribute filters between dialog openings, and its DiffExpID
        /// controls the naming loop in the register handler.
        /// </summary>
        private DiffExpResultCollection _comparisonResults;
        private ComparisonResult _compResult;

        /// <summary>
        /// 1-based index into the save dialog's filter list. The initial 4 selects PNG, and the
        /// user's last choice is kept for the next save.
        /// </summary>
        private int _lastFilterIndex = 4;

        public ResultsComparisonSingle(string Title, string ShortTitle, PageControl ParentControl)
            : base(Title, ShortTitle, ParentControl)
        {
            _compResult = null;
            _comparisonResults = new DiffExpResultCollection();

            InitializeComponent();

            // The actions tab holds only the save buttons, and both of them need a session, so the
            // tab is dropped when there is none.
            if (CurrentSession == null)
                tbctrlGraphAndActions.TabPages.Remove(tpgActions);

            // The assignment inside the condition enables the button only when a project is open.
            // Only in that case is the project title appended to the label.
            if (bRegisterForCurrentProject.Enabled = (ParentPageControl.CurrentProject != null))
                bRegisterForCurrentProject.Text = LanguageManaging.Eng("Registrar dados de comparação", "Register comparison data") + ": " + ParentPageControl.CurrentProject.Title;


            // Overwrites the English legend and tooltip texts set in InitializeComponent. #VAL is
            // a chart keyword that is replaced by each point's value.
            if (LanguageManaging.CurrentLanguage == LanguageManaging.SupportedLanguages.Portuguese)
            {
                chartResultsOverview.Legends[0].Title = "Legenda";
                chartResultsOverview.Series[0].Points[0].LegendText = "Valores Super-Expressos: #VAL";
                chartResultsOverview.Series[0].Points[0].ToolTip = "Super-Expressos";
                chartResultsOverview.Series[0].Points[1].LegendText = "Valores Sub-Expressos: #VAL";
                chartResultsOverview.Series[0].Points[1].ToolTip = "Sub-Expressos";
            }
        }

        /// <summary>
        /// Write-only. A collection assigned here replaces the empty one made in the constructor,
        /// and a later CompResult assignment clears its Results.
        /// </summary>
        internal DiffExpResultCollection ComparisonResults { set { this._comparisonResults = value; } }

        internal ComparisonResult CompResult
        {
            set
            {
                _compResult = value;
                // Assigning null only clears the field and leaves the chart and grid showing the
                // previous values.
                if (_compResult != null)
                {
                    // After this the collection holds exactly this one result, which is what the
                    // save handlers store.
                    _comparisonResults.Results.Clear();
                    _comparisonResults.Results.Add(value);

                    var C = _compResult.CurrentOverexpressedCount;
                    var D = _compResult.CurrentUnderexpressedCount;
                    // Example: C = 7000 and D = 3000 give T = 10000 in the legend. The pie labels
                    // (#PERCENT{P1}) then read 70.0% and 30.0%.
                    var T = C + D;
                    chartResultsOverview.Series[0].Points[0].YValues[0] = C;
                    chartResultsOverview.Series[0].Points[1].YValues[0] = D;
                    chartResultsOverview.Legends[0].CustomItems[0].Name = LanguageManaging.Eng("Nº total de sondas", "Total probe count") + String.Format(": {0}", T);

                    // Rows that fit the grid, minus one for the header row. Example: client height
                    // 230 and row height 22 give 10 by integer division, so 9 rows are shown.
                    int maxResults = dgResultsSummary.ClientSize.Height / dgResultsSummary.RowTemplate.Height - 1;
                    var currentDisplayColumn = _compResult.ResultsData.CurrentDisplayColumn;
                    // A precomputed summary table is added row by row as stored, without the
                    // maxResults cap.
                    if (_comparisonResults.SummaryTable != null)
                        foreach (var result in _comparisonResults.SummaryTable)
                            dgResultsSummary.Rows.Add(result);
                    else
                    {
                        IEnumerable<string> currentValues;
                        // With no display column, the R headTail function is asked for the ID and
                        // logFC columns, limited to maxResults.
                        if (String.IsNullOrEmpty(currentDisplayColumn))
                            currentValues = RCommands.RConsole.GetConsoleResponseLines(
                                String.Format("headTail({0}$results[,c('ID', 'logFC')], 'logFC', {1})", _compResult.ID, maxResults));
                        else
                        {
                            // Passes the platform matrix object with the WithNames suffix, or R's
                            // NULL literal when the session has none.
                            var platformMatrixName = CurrentSession.HasPlatformMatrix
                                ? CurrentSession.R_PlatformMatrix_Name + "WithNames"
                                : "NULL";
                            // Only a whitespace-only name reaches this point, because empty and
                            // null were handled above. It falls back to the ID column.
                            if (String.IsNullOrWhiteSpace(currentDisplayColumn))
                                currentDisplayColumn = "ID";

                            // Backslashes are escaped before quotes so the backslashes added for
                            // quotes are not doubled. Example: O'Brien becomes 'O\'Brien' inside
                            // the R string.
                            var command = String.Format(
                                "summarySingleResults({0}$results, {1}, '{2}', {3})",
                                _compResult.ID, platformMatrixName,
                                currentDisplayColumn.Replace("\\", "\\\\").Replace("'", "\\'"), maxResults);
                            currentValues = RCommands.RConsole.GetConsoleResponseLines(command);
                        }

                        // Each response line must hold at least one tab. The first field fills the
                        // probe column and the second fills the logFC column, which is formatted
                        // N4.
                        foreach (var result in currentValues.Take(maxResults))
                            dgResultsSummary.Rows.Add(
                                new object[] { result.Split('\t')[0], result.Split('\t')[1] });
                    }
                }
            }
        }

        private void bFullTable_Click(object sender, EventArgs e)
        {
            // Filters go into the dialog and the edited lists are copied back after it closes, so
            // the next opening starts from the user's last filters.
            if (_compResult != null)
                using (DiffExpResults diffExpResult = new DiffExpResults(new ComparisonResult[] { _compResult }))
                {
                    diffExpResult.ValueFilters = _comparisonResults.ValueFilters;
                    diffExpResult.AttributeFilters = _comparisonResults.AttributeFilters;
                    diffExpResult.ShowDialog();
                    _comparisonResults.ValueFilters = diffExpResult.ValueFilters.ToList();
                    _comparisonResults.AttributeFilters = diffExpResult.AttributeFilters.ToList();
                }
        }

        private void bRegisterForCurrentProject_Click(object sender, EventArgs e)
        {
            if (ParentPageControl.CurrentProject != null && CurrentSession != null)
            {
                var currentProj = ParentPageControl.CurrentProject;
                var session = this.CurrentSession;

                var dialogMode = ProjectDialogMode.NewAnalysis;
                // Default name comes from the Session base and the project's existing session
                // names.
                var currentNameFound = currentProj.Sessions.Values.Select(s => s.SessionName).ToArray();
                var name = TrAnSys.Extensions.Data.Collections.RenameNextIfExists("Session", currentNameFound);
                var newAnalysisName = "Analysis";

                var nameType = LanguageManaging.Eng("sessão", "session");
                bool saveSession;

                // An unsaved session must be named and saved along with the analysis. When the
                // session is already saved, names are instead checked against the session's
                // analysis titles.
                if (saveSession = !session.IsSaved)
                    dialogMode |= ProjectDialogMode.NewSession;
                else
                {
                    nameType = LanguageManaging.Eng("análise", "analysis");
                    currentNameFound = session.DiffExpResults.Values.Select(r => r.Title).ToArray();
                    name = TrAnSys.Extensions.Data.Collections.RenameNextIfExists("Analysis", currentNameFound);
                }

                // Repeats the dialog while the user declines to overwrite. Dialog cancel or
                // message Cancel aborts, and a new name or Yes ends the loop. If the session is
                // saved and DiffExpID is nonzero, the loop is skipped and the analysis is saved as
                // Analysis.
                while (saveSession || _comparisonResults.DiffExpID == 0L)
                {
                    using (var projOptions = new NewProjectDialog(dialogMode, true))
                    {
                        if (saveSession)
                            projOptions.SessionName = name;
                        else
                            projOptions.AnalysisName = name;

                        if (projOptions.ShowDialog() != DialogResult.OK)
                            return;

                        name = saveSession ? projOptions.SessionName : projOptions.AnalysisName;
                        newAnalysisName = projOptions.AnalysisName;

                        // Ordinal comparison, so names differing only in case count as distinct.
                        if (!currentNameFound.Contains(name, StringComparer.Ordinal))
                            break;

                        var answer = MessageBox.Show(
                            LanguageManaging.Eng(
                                "Já existe uma " + nameType + " com o nome '" + name + "' dentro" +
                                " do projeto atual. \nDeseja sobreescrever o registro da " + nameType + " referente?",

                                "A specific " + nameType + " named '" + name + "' already exists in the current project. " +
                                "\nOverwrite this " + nameType + "?"),
                            LanguageManaging.Eng("Sobreescrever " + nameType, "Overwrite " + nameType), MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                        if (answer == DialogResult.Yes)
                            break;
                        if (answer == DialogResult.Cancel)
                            return;
                    }
                }

                if (saveSession)
                {
                    session.SessionName = name;
                    // Session save runs through WaitWindow.DoAsync before the comparison results
                    // are saved.
                    WaitWindow.DoAsync(() => session.SaveSession(currentProj));
                }

                // Captured on the UI thread before the asynchronous save. Cells are read as
                // formatted text, so logFC values are stored as the grid shows them (four
                // decimals).
                var summaryTable = dgResultsSummary.Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue.ToString()).ToArray())
                    .ToArray();

                WaitWindow.DoAsync(() =>
                    this._comparisonResults.SaveComparisonResults(newAnalysisName, summaryTable, chartResultsOverview, PageControl.CurrentProjects, session));
            }
        }

        private void bSaveInNewProject_Click(object sender, EventArgs e)
        {
            // Proceeds only when projects are loaded or can be loaded, and a session exists.
            if (this.PageControl.LoadProjectsIfNotExists(true))
                if (CurrentSession != null)
                {
                    var projects = this.PageControl.CurrentProjects;
                    var session = this.CurrentSession;
                    using (var projOptions = new NewProjectDialog(
                        ProjectDialogMode.NewProject | ProjectDialogMode.NewSession |
                        ProjectDialogMode.NewAnalysis, true))
                        if (projOptions.ShowDialog() == DialogResult.OK)
                        {
                            // The grid and dialog values are copied into locals before the lambda
                            // runs, because the dialog is disposed when the using block ends.
                            var summaryTable = dgResultsSummary.Rows.Cast<DataGridViewRow>()
                                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue.ToString()).ToArray())
                                .ToArray();
                            var projName = projOptions.ProjectName;
                            var author = projOptions.Authors;
                            var sessionName = projOptions.SessionName;
                            var analysisName = projOptions.AnalysisName;

                            WaitWindow.DoAsync(() =>
                            {
                                // Order inside the lambda: create and save the project, make it
                                // current, prepare and save the session under the new project,
                                // then save the comparison results into it.
                                var newProj = new Project(projects) { Title = projName, Author = author };
                                newProj.SaveProject();
                                this.ParentPageControl.CurrentProject = newProj;

                                // A session without a series matrix is started in full before it
                                // is named and saved.
                                if (!session.HasSeriesMatrix)
                                    session.StartFullSession();

                                session.SessionName = sessionName;
                                session.SaveSession(newProj);

                                _comparisonResults.SaveComparisonResults(
                                    analysisName, summaryTable, chartResultsOverview, projects, session);
                            });
                        }
                }
        }

        private void bSaveChartAs_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Filter = "Bitmap|*.bmp|GIF|*.gif|JPEG|*.jpg|Portable Network Graphics|*.png|TIFF|*.tiff";
                saveFileDialog.FileName = "results";
                // Strips colon and slash characters from the default file name.
                saveFileDialog.FileName = Regex.Replace(saveFileDialog.FileName, "[:/]", "");
                saveFileDialog.FilterIndex = _lastFilterIndex;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    _lastFilterIndex = saveFileDialog.FilterIndex;

                    // The bitmap matches the chart's client area, and DrawToBitmap renders the
                    // chart into it.
                    using (Bitmap viewBitmap = new Bitmap(chartResultsOverview.ClientSize.Width, chartResultsOverview.ClientSize.Height))
                    {
                        chartResultsOverview.DrawToBitmap(viewBitmap, chartResultsOverview.ClientRectangle);
                        string saveFileName = saveFileDialog.FileName;

                        // FilterIndex is 1-based in the order of the Filter string. For example, 3
                        // writes JPEG and 5 writes TIFF.
                        switch (saveFileDialog.FilterIndex)
                        {
                            case 1: viewBitmap.Save(saveFileName, ImageFormat.Bmp); break;
                            case 2: viewBitmap.Save(saveFileName, ImageFormat.Gif); break;
                            case 3: viewBitmap.Save(saveFileName, ImageFormat.Jpeg); break;
                            case 4: viewBitmap.Save(saveFileName, ImageFormat.Png); break;
                            case 5: viewBitmap.Save(saveFileName, ImageFormat.Tiff); break;
                        }

                        // The same image is also placed on the clipboard after the file is
                        // written.
                        Clipboard.SetImage(viewBitmap);
                    }
                }
            }
        }

        #region ------ Components: ------

        /// <summary>
        /// Container for components created in InitializeComponent, such as the tab image list.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbOverview;
        private System.Windows.Forms.Button bStatistics;
        private System.Windows.Forms.Button bFullTable;
        private System.Windows.Forms.DataGridView dgResultsSummary;
        private System.Windows.Forms.TabControl tbctrlGraphAndActions;
        private System.Windows.Forms.TabPage tpgGraph;
        private System.Windows.Forms.TabPage tpgActions;
        private System.Windows.Forms.ImageList imglsGraphAndActions;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartResultsOverview;
        private System.Windows.Forms.Button bSaveChartAs;
        private ButtonForPages bGeneOntology;
        private System.Windows.Forms.GroupBox gbGeneOntology;
        private System.Windows.Forms.PictureBox pbGeneOntology;
        private System.Windows.Forms.GroupBox gbProjects;
        private ButtonForPages bSaveInNewProject;
        private ButtonForPages bRegisterForCurrentProject;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProbes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLogFC;

        protected override void Dispose(bool disposing)
        {
            // The page disposes the comparison result it holds, but only when the component
            // container exists.
            if (disposing && (components != null))
            {
                if (_compResult != null)
                    _compResult.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsComparisonSingle));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem3 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 7000D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 3000D);
            this.lbOverview = new System.Windows.Forms.Label();
            this.dgResultsSummary = new System.Windows.Forms.DataGridView();
            this.colProbes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLogFC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbctrlGraphAndActions = new System.Windows.Forms.TabControl();
            this.tpgGraph = new System.Windows.Forms.TabPage();
            this.bSaveChartAs = new System.Windows.Forms.Button();
            this.chartResultsOverview = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tpgActions = new System.Windows.Forms.TabPage();
            this.gbProjects = new System.Windows.Forms.GroupBox();
            this.bRegisterForCurrentProject = new ButtonForPages();
            this.bSaveInNewProject = new ButtonForPages();
            this.gbGeneOntology = new System.Windows.Forms.GroupBox();
            this.pbGeneOntology = new System.Windows.Forms.PictureBox();
            this.bGeneOntology = new ButtonForPages();
            this.imglsGraphAndActions = new System.Windows.Forms.ImageList(this.components);
            this.bStatistics = new System.Windows.Forms.Button();
            this.bFullTable = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgResultsSummary)).BeginInit();
            this.tbctrlGraphAndActions.SuspendLayout();
            this.tpgGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsOverview)).BeginInit();
            this.tpgActions.SuspendLayout();
            this.gbProjects.SuspendLayout();
            this.gbGeneOntology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).BeginInit();
            this.SuspendLayout();
            // 
            // lbOverview
            // 
            resources.ApplyResources(this.lbOverview, "lbOverview");
            this.lbOverview.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbOverview, resources.GetString("lbOverview.HelpText"));
            this.SetHelpTextPtBR(this.lbOverview, resources.GetString("lbOverview.HelpText1"));
            this.lbOverview.Name = "lbOverview";
            // 
            // dgResultsSummary
            // 
            this.dgResultsSummary.AllowUserToAddRows = false;
            this.dgResultsSummary.AllowUserToDeleteRows = false;
            this.dgResultsSummary.AllowUserToResizeRows = false;
            this.dgResultsSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResultsSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProbes,
            this.colLogFC});
            this.SetHelpTextEnglish(this.dgResultsSummary, resources.GetString("dgResultsSummary.HelpText"));
            this.SetHelpTextPtBR(this.dgResultsSummary, resources.GetString("dgResultsSummary.HelpText1"));
            resources.ApplyResources(this.dgResultsSummary, "dgResultsSummary");
            this.dgResultsSummary.Name = "dgResultsSummary";
            this.dgResultsSummary.ReadOnly = true;
            this.dgResultsSummary.RowHeadersVisible = false;
            // 
            // colProbes
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Teal;
            this.colProbes.DefaultCellStyle = dataGridViewCellStyle2;
            this.colProbes.FillWeight = 50F;
            resources.ApplyResources(this.colProbes, "colProbes");
            this.colProbes.Name = "colProbes";
            this.colProbes.ReadOnly = true;
            // 
            // colLogFC
            // 
            this.colLogFC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Format = "N4";
            dataGridViewCellStyle3.NullValue = "0";
            this.colLogFC.DefaultCellStyle = dataGridViewCellStyle3;
            this.colLogFC.FillWeight = 50F;
            resources.ApplyResources(this.colLogFC, "colLogFC");
            this.colLogFC.Name = "colLogFC";
            this.colLogFC.ReadOnly = true;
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
            this.tpgGraph.Controls.Add(this.chartResultsOverview);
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
            // chartResultsOverview
            // 
            chartArea3.Name = "ChartAreaResult";
            chartArea3.Position.Auto = false;
            chartArea3.Position.Height = 72F;
            chartArea3.Position.Width = 100F;
            this.chartResultsOverview.ChartAreas.Add(chartArea3);
            this.SetHelpTextEnglish(this.chartResultsOverview, resources.GetString("chartResultsOverview.HelpText"));
            this.SetHelpTextPtBR(this.chartResultsOverview, resources.GetString("chartResultsOverview.HelpText1"));
            legend2.Alignment = System.Drawing.StringAlignment.Center;
            legendItem3.Name = "Probe count total: 10000";
            legendItem3.ShadowOffset = 1;
            legend2.CustomItems.Add(legendItem3);
            legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend2.IsTextAutoFit = false;
            legend2.LegendItemOrder = System.Windows.Forms.DataVisualization.Charting.LegendItemOrder.ReversedSeriesOrder;
            legend2.MaximumAutoSize = 100F;
            legend2.Name = "LegendResults";
            legend2.TextWrapThreshold = 100;
            legend2.Title = "Legend";
            legend2.TitleAlignment = System.Drawing.StringAlignment.Near;
            legend2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartResultsOverview.Legends.Add(legend2);
            resources.ApplyResources(this.chartResultsOverview, "chartResultsOverview");
            this.chartResultsOverview.Name = "chartResultsOverview";
            series3.ChartArea = "ChartAreaResult";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series3.CustomProperties = "PieLineColor=Black, LabelsHorizontalLineSize=2, PieStartAngle=90, LabelsRadialLineS" +
                "ize=2";
            series3.IsValueShownAsLabel = true;
            series3.Label = "#PERCENT{P1}";
            series3.Legend = "LegendResults";
            series3.Name = "SeriesResult";
            dataPoint1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataPoint1.BorderWidth = 2;
            dataPoint1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataPoint1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataPoint1.Label = "#PERCENT{P1}";
            dataPoint1.LabelAngle = 0;
            dataPoint1.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            dataPoint1.LegendText = "Overexpressed Values: #VAL";
            dataPoint1.ToolTip = "Overexpressed";
            dataPoint2.BorderColor = System.Drawing.Color.Navy;
            dataPoint2.BorderWidth = 2;
            dataPoint2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            dataPoint2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataPoint2.IsValueShownAsLabel = true;
            dataPoint2.IsVisibleInLegend = true;
            dataPoint2.Label = "#PERCENT{P1}";
            dataPoint2.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            dataPoint2.LegendText = "Underexpressed Values: #VAL";
            dataPoint2.ToolTip = "Underexpressed";
            series3.Points.Add(dataPoint1);
            series3.Points.Add(dataPoint2);
            series3.ShadowOffset = 1;
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series3.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.chartResultsOverview.Series.Add(series3);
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
            this.SetHelpTextEnglish(this.gbProjects, resources.GetString("gbProjects.HelpText"));
            this.SetHelpTextPtBR(this.gbProjects, resources.GetString("gbProjects.HelpText1"));
            this.gbProjects.Name = "gbProjects";
            this.gbProjects.TabStop = false;
            // 
            // bRegisterForCurrentProject
            // 
            this.bRegisterForCurrentProject.AutoEllipsis = true;
            this.bRegisterForCurrentProject.BackColor = System.Drawing.SystemColors.Control;
            this.bRegisterForCurrentProject.BorderColorBlendType = ButtonForPages.BlendType.Darken;
            this.bRegisterForCurrentProject.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.bRegisterForCurrentProject.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bRegisterForCurrentProject.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bRegisterForCurrentProject.BorderColorNormal = System.Drawing.Color.White;
            this.bRegisterForCurrentProject.BorderColorPushed = System.Drawing.Color.Gray;
            this.bRegisterForCurrentProject.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            resources.ApplyResources(this.bRegisterForCurrentProject, "bRegisterForCurrentProject");
            this.bRegisterForCurrentProject.FillWithBorderTemplate = true;
            this.SetHelpTextEnglish(this.bRegisterForCurrentProject, resources.GetString("bRegisterForCurrentProject.HelpText"));
            this.SetHelpTextPtBR(this.bRegisterForCurrentProject, resources.GetString("bRegisterForCurrentProject.HelpText1"));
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
            this.bSaveInNewProject.BorderColorBlendType = ButtonForPages.BlendType.Darken;
            this.bSaveInNewProject.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.bSaveInNewProject.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bSaveInNewProject.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bSaveInNewProject.BorderColorNormal = System.Drawing.Color.White;
            this.bSaveInNewProject.BorderColorPushed = System.Drawing.Color.Gray;
            this.bSaveInNewProject.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bSaveInNewProject.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bSaveInNewProject, "bSaveInNewProject");
            this.SetHelpTextEnglish(this.bSaveInNewProject, resources.GetString("bSaveInNewProject.HelpText"));
            this.SetHelpTextPtBR(this.bSaveInNewProject, resources.GetString("bSaveInNewProject.HelpText1"));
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
            this.SetHelpTextEnglish(this.gbGeneOntology, resources.GetString("gbGeneOntology.HelpText"));
            this.SetHelpTextPtBR(this.gbGeneOntology, resources.GetString("gbGeneOntology.HelpText1"));
            this.gbGeneOntology.Name = "gbGeneOntology";
            this.gbGeneOntology.TabStop = false;
            // 
            // pbGeneOntology
            // 
            this.SetHelpTextEnglish(this.pbGeneOntology, resources.GetString("pbGeneOntology.HelpText"));
            this.SetHelpTextPtBR(this.pbGeneOntology, resources.GetString("pbGeneOntology.HelpText1"));
            resources.ApplyResources(this.pbGeneOntology, "pbGeneOntology");
            this.pbGeneOntology.Name = "pbGeneOntology";
            this.pbGeneOntology.TabStop = false;
            // 
            // bGeneOntology
            // 
            this.bGeneOntology.BackColor = System.Drawing.SystemColors.Control;
            this.bGeneOntology.BorderColorBlendType = ButtonForPages.BlendType.Darken;
            this.bGeneOntology.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(164)))));
            this.bGeneOntology.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bGeneOntology.BorderColorMouseOver = System.Drawing.Color.Yellow;
            this.bGeneOntology.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bGeneOntology.BorderColorPushed = System.Drawing.Color.Gold;
            this.bGeneOntology.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bGeneOntology.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bGeneOntology, "bGeneOntology");
            this.bGeneOntology.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.SetHelpTextEnglish(this.bGeneOntology, resources.GetString("bGeneOntology.HelpText"));
            this.SetHelpTextPtBR(this.bGeneOntology, resources.GetString("bGeneOntology.HelpText1"));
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
            // bStatistics
            // 
            resources.ApplyResources(this.bStatistics, "bStatistics");
            this.SetHelpTextEnglish(this.bStatistics, resources.GetString("bStatistics.HelpText"));
            this.SetHelpTextPtBR(this.bStatistics, resources.GetString("bStatistics.HelpText1"));
            this.bStatistics.Image = global::GEAP.Properties.Resources.StatisticsIcon;
            this.bStatistics.Name = "bStatistics";
            this.bStatistics.UseVisualStyleBackColor = true;
            // 
            // bFullTable
            // 
            resources.ApplyResources(this.bFullTable, "bFullTable");
            this.SetHelpTextEnglish(this.bFullTable, resources.GetString("bFullTable.HelpText"));
            this.SetHelpTextPtBR(this.bFullTable, resources.GetString("bFullTable.HelpText1"));
            this.bFullTable.Image = global::GEAP.Properties.Resources.TableIcon;
            this.bFullTable.Name = "bFullTable";
            this.bFullTable.UseVisualStyleBackColor = true;
            this.bFullTable.Click += new System.EventHandler(this.bFullTable_Click);
            // 
            // ResultsComparisonSingle
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tbctrlGraphAndActions);
            this.Controls.Add(this.bStatistics);
            this.Controls.Add(this.bFullTable);
            this.Controls.Add(this.dgResultsSummary);
            this.Controls.Add(this.lbOverview);
            this.Name = "ResultsComparisonSingle";
            ((System.ComponentModel.ISupportInitialize)(this.dgResultsSummary)).EndInit();
            this.tbctrlGraphAndActions.ResumeLayout(false);
            this.tpgGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsOverview)).EndInit();
            this.tpgActions.ResumeLayout(false);
            this.gbProjects.ResumeLayout(false);
            this.gbGeneOntology.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
