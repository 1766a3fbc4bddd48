/*
 * Shows differential-expression comparison results as a summary grid and a stacked chart, using
 * area layers for temporal comparisons and bar layers otherwise. Every chart redraw is raised
 * through the RefreshStackedChart event, and InitializeResultsView chooses its handler. The
 * default handler draws all results at once. Temporal results that fall into more than one
 * comparison group get a handler that draws only the group picked in cmbCompGroups. Closing the
 * full-table dialog refills the grid and redraws through the same event.
 */
using GEAP.Classes.Base.Data.Files.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GEAP.Controls.Improved;
using GEAP.Enums.DiffExp;
using GEAP.Forms.Dialog.DiffExp;
using GEAP.Pages.Comparisons;
using GeapCommon.Extensions;
using GeapCommon.Functions;
using GEAP.Controls;
using GEAP.Reporting.Consolidation;
using GEAP.Classes.Base.Transcriptome;
using RGeapAPI.IO;


namespace GEAP.Pages.Results
{
    public sealed class ResultsComparisonMultiTemp : ResultsComparisonBase
    {
        /// <summary>
        /// Starts with an empty handler, so raising the event never needs a null check, even when
        /// nothing else is subscribed.
        /// </summary>
        private event EventHandler RefreshStackedChart = (b, c) => { };

        public GEAP.Enums.DiffExp.ComparisonType CompType
        {
            // The getter falls back to Multiple when no results are set, but the setter requires
            // _comparisonResults to be non-null.
            private get { return _comparisonResults?.ComparisonType ?? Enums.DiffExp.ComparisonType.Multiple; }
            set { _comparisonResults.ComparisonType = value; }
        }
        protected override GeapUI.Charts.DataCharts.DataChartBase OverviewChart => this.chartResultsGeneral;
        protected override DataGridView SummaryDataGrid => this.dgResultsSummary;

        private System.ComponentModel.IContainer components;
        private Button bSaveChartAs;
        private GeapUI.Charts.DataCharts.StackedChart chartResultsGeneral;
        private DataGridView dgResultsSummary;
        private DataGridViewTextBoxColumn colComparisons;
        private DataGridViewTextBoxColumn colOvers;
        private DataGridViewTextBoxColumn colUnders;
        private ComboBox cmbCompGroups;
        private global::GEAP.Classes.Base.Documentation.DocControl docControlRes;

        public ResultsComparisonMultiTemp(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            this.InitializeComponent();
        }
        public override GEAP.Classes.Base.Documentation.DocControl PrimaryDocumentation => this.docControlRes;

        public override IEnumerable<GEAP.Classes.Base.Documentation.DocControl> GetDocumentations()
        {
            // Yields the page-specific documentation first, then the inherited page documentation.
            yield return this.docControlRes;
            yield return this.pageDocCtrl;
        }

        internal void AddResults(IEnumerable<Classes.Base.Transcriptome.ComparisonResult> results)
        {
            // Empty input returns without calling InitializeComparisonResults.
            if (!results.Any()) return;
            foreach (var compRes in results)
            { _comparisonResults.Results[compRes.ID] = compRes; }
            this.InitializeComparisonResults();
        }

        protected override void InitializeResultsView()
        {
            base.InitializeResultsView();
            chartResultsGeneral.StackedLayerType = CompType == GEAP.Enums.DiffExp.ComparisonType.Temporal ?
                typeof(GeapUI.Charts.DataCharts.StackedAreaChartLayer) : typeof(GeapUI.Charts.DataCharts.BarChartLayer);
            // Removing before adding keeps defaultRefreshChart subscribed exactly once across
            // repeated initializations.
            RefreshStackedChart -= defaultRefreshChart;
            RefreshStackedChart += defaultRefreshChart;
            this.cmbCompGroups.Visible = false;
            if (CompType != GEAP.Enums.DiffExp.ComparisonType.Temporal)
            {
                this.RefreshStackedChart(OverviewChart, System.EventArgs.Empty);
                return;
            }
            // Null groups map to "", so ungrouped results form one group. For example, groups A,
            // null, A, B give three entries: A, "" and B.
            BindingList<IGrouping<string, ComparisonResult>> compList =
                new BindingList<IGrouping<string, ComparisonResult>>(_comparisonResults.GroupBy(compRes => compRes.ComparisonGroup ?? "").ToList());

            // With zero or one group there is nothing to choose, so the default handler draws
            // everything and the combo stays hidden.
            if (compList.Count <= 1)
            {
                this.RefreshStackedChart(OverviewChart, System.EventArgs.Empty);
                return;
            }
            RefreshStackedChart -= defaultRefreshChart;
            // The handler captures compList, so the combo's index maps straight to a group. The
            // HasIndex guard skips redraws while SelectedIndex is -1 during rebinding.
            RefreshStackedChart += (s, e) =>
            {
                int selectedIndex = this.cmbCompGroups.SelectedIndex;
                if (!compList.HasIndex(selectedIndex))
                { return; }
                ComparisonMethods.UpdateStackedChart(this.chartResultsGeneral, compList[selectedIndex], CompType, _nonRelVisible);
            };
            this.cmbCompGroups.BeginUpdate();
            this.cmbCompGroups.DataSource = compList;
            this.cmbCompGroups.DisplayMember = "Key";
            this.cmbCompGroups.EndUpdate();
            this.cmbCompGroups.Visible = true;
            // The first group is drawn through SelectedIndexChanged and comboChangedIndex, which
            // is why the handler above is attached before the combo is bound.
            this.cmbCompGroups.SelectedIndex = 0;
        }

        internal void RenderResults()
        {
            InitializeResultsView();
        }

        private protected override void OnFullTableClosed(DiffExpResultsDialog form)
        {
            base.OnFullTableClosed(form);
            // The summary grid shows no-analysis output when the last cell of the first summary
            // row does not parse as an integer, or when the table or row is missing. For example,
            // "12" gives false and "NA" gives true.
            bool noAnalysis = !int.TryParse(_comparisonResults?.SummaryTable?.FirstOrDefault()?.LastOrDefault(), out _);
            FillGrid(dgResultsSummary, noAnalysis);
            RefreshStackedChart(OverviewChart, EventArgs.Empty);
        }

        private protected override void SettingFullTable(DiffExpResultsDialog form)
        {
            base.SettingFullTable(form);
        }

        private void bSaveChartAs_Click(object sender, EventArgs e)
        {
            SaveChartDialog();
        }

        private void comboChangedIndex(object sender, EventArgs e)
        {
            // Raises the event instead of drawing directly, so whichever handler
            // InitializeResultsView installed does the drawing.
            RefreshStackedChart(OverviewChart, e);
        }

        private void defaultRefreshChart(object sender, System.EventArgs e)
        {
            // Draws every stored result together, ignoring comparison groups.
            ComparisonMethods.UpdateStackedChart(this.chartResultsGeneral, _comparisonResults, _nonRelVisible);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns docControlRes, so disposing it releases the documentation control as
            // well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsComparisonMultiTemp));
            global::GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new global::GEAP.Classes.Base.Documentation.DocLegend();
            global::GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new global::GEAP.Classes.Base.Documentation.DocLegend();
            global::GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new global::GEAP.Classes.Base.Documentation.DocLegend();
            global::GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new global::GEAP.Classes.Base.Documentation.DocLegend();
            global::GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new global::GEAP.Classes.Base.Documentation.DocLegend();
            global::GEAP.Classes.Base.Documentation.DocLegend docLegend6 = new global::GEAP.Classes.Base.Documentation.DocLegend();
            this.bSaveChartAs = new System.Windows.Forms.Button();
            this.chartResultsGeneral = new GeapUI.Charts.DataCharts.StackedChart();
            this.dgResultsSummary = new System.Windows.Forms.DataGridView();
            this.colComparisons = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOvers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnders = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmbCompGroups = new System.Windows.Forms.ComboBox();
            this.docControlRes = new global::GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.tbctrlGraphAndActions.SuspendLayout();
            this.tpgGraph.SuspendLayout();
            this.tpgActions.SuspendLayout();
            this.gbGeneOntology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).BeginInit();
            this.gbProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsGeneral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResultsSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlRes)).BeginInit();
            this.SuspendLayout();
            // 
            // tpgGraph
            // 
            this.tpgGraph.Controls.Add(this.cmbCompGroups);
            this.tpgGraph.Controls.Add(this.bSaveChartAs);
            this.tpgGraph.Controls.Add(this.chartResultsGeneral);
            // 
            // imglsGraphAndActions
            // 
            this.imglsGraphAndActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsGraphAndActions.ImageStream")));
            this.imglsGraphAndActions.Images.SetKeyName(0, "InfoIcon.png");
            this.imglsGraphAndActions.Images.SetKeyName(1, "Actions.png");
            // 
            // bGeneOntology
            // 
            this.bGeneOntology.NewPageShortTitle.English = "Pg.";
            this.bGeneOntology.NewPageShortTitle.Portuguese = "Pg.";
            this.bGeneOntology.NewPageTitle.English = "Page";
            this.bGeneOntology.NewPageTitle.Portuguese = "Page";
            // 
            // bSaveInNewProject
            // 
            this.bSaveInNewProject.NewPageShortTitle.English = "Pg.";
            this.bSaveInNewProject.NewPageShortTitle.Portuguese = "Pg.";
            this.bSaveInNewProject.NewPageTitle.English = "Page";
            this.bSaveInNewProject.NewPageTitle.Portuguese = "Page";
            // 
            // bRegisterForCurrentProject
            // 
            this.bRegisterForCurrentProject.NewPageShortTitle.English = "Pg.";
            this.bRegisterForCurrentProject.NewPageShortTitle.Portuguese = "Pg.";
            this.bRegisterForCurrentProject.NewPageTitle.English = "Page";
            this.bRegisterForCurrentProject.NewPageTitle.Portuguese = "Page";
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.DocTitle.English = "Differential Expression - Results";
            this.pageDocCtrl.DocTitle.Portuguese = "Differential Expression - Results";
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
            this.chartResultsGeneral.AxisLinesColor = System.Drawing.Color.Black;
            this.chartResultsGeneral.BackColor = System.Drawing.Color.White;
            this.SetHelpTextEnglish(this.chartResultsGeneral, "");
            this.SetHelpTextPtBR(this.chartResultsGeneral, "");
            this.chartResultsGeneral.LegendFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.chartResultsGeneral, "chartResultsGeneral");
            this.chartResultsGeneral.Name = "chartResultsGeneral";
            this.chartResultsGeneral.StackAxisLabelsFont = new System.Drawing.Font("Segoe UI", 9F);
            this.chartResultsGeneral.StackTextFont = new System.Drawing.Font("Segoe UI", 9F);
            this.chartResultsGeneral.TextShadowsColor = System.Drawing.Color.Black;
            this.chartResultsGeneral.XAxisLabelTrimming = StringTrimming.EllipsisPath;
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
            // 
            // colComparisons
            // 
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
            this.colOvers.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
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
            this.colUnders.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle3.NullValue = "0";
            this.colUnders.DefaultCellStyle = dataGridViewCellStyle3;
            this.colUnders.FillWeight = 50F;
            resources.ApplyResources(this.colUnders, "colUnders");
            this.colUnders.Name = "colUnders";
            this.colUnders.ReadOnly = true;
            // 
            // cmbCompGroups
            // 
            this.cmbCompGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCompGroups, "cmbCompGroups");
            this.cmbCompGroups.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.cmbCompGroups, "");
            this.SetHelpTextPtBR(this.cmbCompGroups, "");
            this.cmbCompGroups.Name = "cmbCompGroups";
            this.cmbCompGroups.SelectedIndexChanged += new System.EventHandler(this.comboChangedIndex);
            // 
            // docControlRes
            // 
            this.docControlRes.ContainerControl = this;
            this.docControlRes.ContainingTabPage = this.tpgGraph;
            this.docControlRes.CustomID = "deresults-multitemp";
            this.docControlRes.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlRes.DocTitle.English = "Differential Expression Results";
            this.docControlRes.DocumentPath = "refguide/diffexp/deresults-multitemp";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "List of differentially expressed genes for each comparison result in this analysi" +
    "s.";
            docLegend1.Height = 332;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Summary table";
            docLegend1.Width = 301;
            docLegend1.X = 7;
            docLegend1.Y = 6;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Displays the full table of DE analysis results in a new window.";
            docLegend2.Height = 42;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Redirect.AppendContents = true;
            docLegend2.Redirect.Target = typeof(GEAP.Forms.Dialog.DiffExp.DiffExpGroupedResultsDialog);
            docLegend2.Title.English = "Full table";
            docLegend2.Width = 301;
            docLegend2.X = 7;
            docLegend2.Y = 344;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = resources.GetString("resource.English");
            docLegend3.Height = 21;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Selected set of comparisons";
            docLegend3.Width = 144;
            docLegend3.X = 446;
            docLegend3.Y = 57;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Chart that summarizes the propotion between over- and under-expressed genes.\r\nThi" +
    "s is represented as a bar char in multiple comparison type, and as a stacked cha" +
    "rt in temporal comparison type.";
            docLegend4.Height = 241;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Summary results plot";
            docLegend4.Width = 357;
            docLegend4.X = 324;
            docLegend4.Y = 79;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Plot legend describing the plot elements.";
            docLegend5.Height = 57;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Plot legend";
            docLegend5.Width = 325;
            docLegend5.X = 324;
            docLegend5.Y = 324;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = "Saves the current chart to an external image.";
            docLegend6.Height = 32;
            docLegend6.LabelBorderColor = System.Drawing.Color.White;
            docLegend6.Name = null;
            docLegend6.Title.English = "Save plot image";
            docLegend6.Width = 32;
            docLegend6.X = 652;
            docLegend6.Y = 349;
            this.docControlRes.Elements.Add(docLegend1);
            this.docControlRes.Elements.Add(docLegend2);
            this.docControlRes.Elements.Add(docLegend3);
            this.docControlRes.Elements.Add(docLegend4);
            this.docControlRes.Elements.Add(docLegend5);
            this.docControlRes.Elements.Add(docLegend6);
            // 
            // ResultsComparisonMultiTemp
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dgResultsSummary);
            this.Name = "ResultsComparisonMultiTemp";
            this.Controls.SetChildIndex(this.dgResultsSummary, 0);
            this.Controls.SetChildIndex(this.lbOverview, 0);
            this.Controls.SetChildIndex(this.bFullTable, 0);
            this.Controls.SetChildIndex(this.bStatistics, 0);
            this.Controls.SetChildIndex(this.tbctrlGraphAndActions, 0);
            this.tbctrlGraphAndActions.ResumeLayout(false);
            this.tpgGraph.ResumeLayout(false);
            this.tpgActions.ResumeLayout(false);
            this.gbGeneOntology.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbGeneOntology)).EndInit();
            this.gbProjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsGeneral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResultsSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlRes)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion
    }
}
