/*
 * Shows differential-expression comparison results in the inherited full-table dialog, adding a
 * pie chart for the current comparison, a stacked overview chart across all comparisons, and
 * scatter and volcano plots. Construction registers each comparison's table button and plot
 * buffers, then event handlers keep _currentCompResult, the filter control, the charts and the
 * table in step. Points selected on either plot become selected table rows, and filter changes are
 * written back to the collection before every chart is redrawn. A context menu on the charts
 * exposes legend, unfiltered-value and x-axis label options that act on whichever chart opened it.
 */
using GEAP.Enums.DiffExp;
using GEAP.Classes.Base.Charts;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Helpers;
using GEAP.Controls.Features;
using GEAP.Controls.Features.Generic;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog.Options;
using GEAP.Pages.Comparisons;
using GEAP.Properties;
using GeapCommon.Extensions;
using GeapSDK.Data;
using GeapSDK.Language;
using GeapUI.Charts.DataCharts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using LabelOrientation = GeapUI.Charts.LabelOrientation;

namespace GEAP.Forms.Dialog.DiffExp
{
    internal class DiffExpResultsDialog : FullResultsTable
    {
        /// <summary>
        /// Collection given to the public constructor; the filter handler writes its filter lists
        /// back into it. It stays null after the protected parameterless constructor, which is why
        /// UpdateOverviewChart reads it with a null-conditional.
        /// </summary>
        private readonly DiffExpResultCollection _compResults;
        /// <summary>
        /// Comparison whose table is shown. It is set during initialization, by the CurrentTable
        /// setter and by refreshContents. OnRefreshGraphs, OnRefreshPlots and the filter handler
        /// dereference it without a null check.
        /// </summary>
        private ComparisonResult _currentCompResult;
        /// <summary>
        /// Set while toolTipColChanged copies a column between the two tooltip controls, so a
        /// nested SelectedColumnChanged from the other control returns at once.
        /// </summary>
        private bool _toolTipEditMode;
        /// <summary>
        /// Lets InitializeDiffExpResults run its body at most once per instance.
        /// </summary>
        private bool _initialized;

        private IContainer components = null;
        private TabPage tpgPizza;
        private TabPage tpgScatter;
        private TabPage tpgVolcano;
        private LabelWithShadows labelPizza;
        private Panel panelScatter;
        private LabelWithShadows lbScatter;
        private Panel panelVulcan;
        private LabelWithShadows lbVulcan;
        private PieChart chartResultsOverview;
        private Label lbScatterCoords;
        private Label lbVulcanCoords;
        private StackedChart chartResultsMultiple;
        private ScatterPlot scatterPlot;
        private GEAP.Classes.Base.Charts.VolcanoPlot volcanoPlot;
        private ChartToolTipControl cttcScatter;
        private ChartToolTipControl cttcVolcano;
        private DataFrameFilterControl dataFrameFilterControl;
        private ToolStripButton tsbSplitColumn;
        private ToolStripSeparator tssChartDisplay;
        private ContextMenuStrip cmsMoreSaveOptions;
        private ToolStripSeparator tssPlotDisplayOpts;
        private ToolStripMenuItem viewPlotToolStripMenuItem;
        private ToolStripMenuItem legendsToolStripMenuItem;
        private ToolStripMenuItem limitXAxisLabelsSizeToolStripMenuItem;
        private ToolStripMenuItem xAxisLabelTrimmingToolStripMenuItem;
        private ToolStripMenuItem noneTrimToolStripMenuItem;
        private ToolStripMenuItem byWordTrimToolStripMenuItem;
        private ToolStripMenuItem innerTrimToolStripMenuItem;
        private ToolStripMenuItem byCharTrimToolStripMenuItem;
        private ToolStripMenuItem xAxisWordBreakToolStripMenuItem;
        private ToolStripMenuItem xAxisLabelsOrientationToolStripMenuItem;
        private ToolStripMenuItem autoOrientationToolStripMenuItem;
        private ToolStripMenuItem horizontalOrientationToolStripMenuItem;
        private ToolStripMenuItem verticalOrientationToolStripMenuItem;
        private ToolStripMenuItem includeUnfilteredToolStripMenuItem;

        protected GEAP.Classes.Base.Documentation.DocControl docControlProportion;
        protected GEAP.Classes.Base.Documentation.DocControl docControlScatter;
        protected GEAP.Classes.Base.Documentation.DocControl docControlVolcano;

        /// <summary>
        /// Source list for every table, name and index lookup in this dialog; the base version
        /// returns the collection itself.
        /// </summary>
        protected virtual IReadOnlyList<ComparisonResult> ComparisonResults => _compResults;

        /// <summary>
        /// Mirrors the check state of the include-unfiltered menu item. The setter redraws only the
        /// stacked overview chart, and only when the value actually changes.
        /// </summary>
        internal bool NonRelevantValuesVisible
        {
            get { return includeUnfilteredToolStripMenuItem.Checked; }
            set
            {
                if (includeUnfilteredToolStripMenuItem.Checked != value)
                {
                    includeUnfilteredToolStripMenuItem.Checked = value;
                    UpdateOverviewChart();
                }
            }
        }

        protected override IFormattedTable CurrentTable
        {
            get { return _currentCompResult?.ResultsData;  }
            // Finds the first comparison whose ResultsData equals the given table; a table with no
            // match leaves no current comparison.
            set { _currentCompResult = value == null ? null : ComparisonResults.FirstOrDefault(df => df.ResultsData == value);  }
        }

        protected override string GetCurrentName => _currentCompResult?.Name;

        protected override string GetCurrentID => _currentCompResult?.ID;

        protected override IEnumerable<IFormattedTable> DataTables
        {
            // DataTables and TableNames both follow ComparisonResults order, so position i in
            // either matches index i used by refreshContents.
            get { return ComparisonResults.Select(res => res.ResultsData);  }
        }

        protected override IEnumerable<string> TableNames
        {
            get { return ComparisonResults.Select(res => res.DisplayName); }
        }
        public DiffExpResultsDialog( DiffExpResultCollection compResults)
        {
            // Designer components must exist before InitializeDiffExpResults, which reads the
            // charts, plots and filter control.
            InitializeComponent();
            _compResults = compResults;
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);            
            InitializeDiffExpResults(compResults);
        }
        protected void InitializeDiffExpResults(DiffExpResultCollection compResults)
        {
            if (_initialized)
                return;
            else _initialized = true;
            // Plot selections arrive as raw row indexes. When the table is filtered or custom
            // sorted, they go through DisplayedRowIndexRemap to displayed positions; for example,
            // if raw row 7 is shown at position 2, selecting point 7 selects row 2. The view then
            // scrolls to the smallest selected row.
            void selHander(object s, IEnumerable<int> h)
            {
                if (_currentCompResult != null)
                {
                    if (_currentCompResult.ResultsData.IsFiltered || _currentCompResult.ResultsData.IsCustomSorted)
                        h = h.Select((int rj) => _currentCompResult.ResultsData.DisplayedRowIndexRemap[rj]);
                    dataFrameView.SetSelectedRows(h);
                    if (h.Any())
                        dataFrameView.ScrollToRow(h.Min());
                }
            }
            // The stacked chart is drawn here only for Temporal and Multiple comparisons.
            // UpdateOverviewChart below redraws it for any type.
            if (compResults.Any())
            {
                ComparisonMethods.UpdatePieChart(chartResultsOverview, compResults.First(), false, false);
                switch (compResults.ComparisonType)
                {
                    case ComparisonType.Temporal:
                    case ComparisonType.Multiple:
                        ComparisonMethods.UpdateStackedChart(chartResultsMultiple, compResults, NonRelevantValuesVisible);
                        break;
                }
            }
            // Each comparison gets a table-select button. Its scatter and volcano buffers are
            // registered when present, and OnRefreshGraphs later picks among them by buffer ID.
            foreach (ComparisonResult cr in compResults)
            {
                tspResults.Items.Add(new ToolStripComparisonButton(cr));
                if (cr.ScatterPlotBuffer != null)
                    scatterPlot.AddBuffer(cr.ScatterPlotBuffer);
                if (cr.VolcanoPlotBuffer != null)
                    volcanoPlot.AddBuffer(cr.VolcanoPlotBuffer);
            }
            scatterPlot.PointsSelectionChanged += selHander;
            volcanoPlot.PointsSelectionChanged += selHander;
            SelectedTableChanged += new EventHandler<IFormattedTable>(selComparisonChanged);
            addRemoveIfNot(tpgOverview, (ComparisonResults.Count > 1));
            UpdateOverviewChart();
            // The filter control and the dialog both start on the first comparison, or on null for
            // an empty collection.
            dataFrameFilterControl.CurrentComparisonResult = _currentCompResult = compResults.FirstOrDefault();
            dataFrameFilterControl.ComparisonResults = compResults;
            // The split/join button appears only when the current table is a DataFrame with at
            // least one string column. Its Click handler is attached only in that case.
            tsbSplitColumn.Visible = CurrentTable is DataFrame df && df.Columns.OfType<IDataFrameColumn<string>>().Any();
            if (tsbSplitColumn.Visible)
            {
                tsbSplitColumn.Click += tsbSplitColumn_Click;
            }
            // The display-options handler also runs when the image-save menu opens, so the extra
            // items reflect the chart that menu belongs to.
            cmsImageSave.Opening += cmsMoreSaveOptions_Opening;
        }

        /// <summary>
        /// Rebuilds the table-select buttons at 75% of the small caption font size, for example 12
        /// pt becomes 9 pt. It then clicks the first button so its table becomes current. Nothing
        /// happens when ComparisonResults is null.
        /// </summary>
        internal override void InitializeTables()
        {
            if (ComparisonResults == null) return;
            ClearToolStripItems();
            AddTableToolStripButtons(ComparisonResults.Select(compRes => new ToolStripComparisonButton(compRes) { Font = new Font(SystemFonts.SmallCaptionFont.FontFamily, SystemFonts.SmallCaptionFont.Size * 0.75f) }));
            ClickTableButton(GetTableSelectButtons().FirstOrDefault());
            dataFrameView.UpdateFirstDisplayColumnOrder();
        }

        /// <summary>
        /// Gives known statistic columns a bilingual tooltip, matched by raw name. Non-value
        /// columns and unknown names return before ToolTipText is touched.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            if (!(e.Column is DataFrameViewColumn fdc)) return;
            if (!fdc.IsValueType) return;
            string ttText = null;
            switch (fdc.RawName)
            {
                case "B": ttText = LanguageManaging.Eng("Probabilidade logarítmica de o gene estar diferencialmente expresso", "Log-odds that the gene is differentially expressed"); break;
                case "logFC": ttText = LanguageManaging.Eng("Logaritmo base 2 de Fold-Change correspondente ao efeito de contraste", "Estimate of the log2-fold-change corresponding to the effect or contrast"); break;
                case "AveExpr": ttText = LanguageManaging.Eng("Média da expressão logaritmizada de uma sonda sobre todos os arranjos e canais", "Average log2-expression for the probe over all arrays and channels"); break;
                case "t": ttText = LanguageManaging.Eng("Resultado do teste t moderado", "Moderated t-statistic"); break;
                case "F": ttText = LanguageManaging.Eng("Resultado do teste F moderado", "Moderated F-statistic"); break;
                case "P.Value": ttText = LanguageManaging.Eng("Valor-p bruto", "Raw p-value"); break;
                case "adj.P.Val": ttText = LanguageManaging.Eng("Valor-p ajustado", "Adjusted p-value"); break;
                default: return;
            }
            fdc.ToolTipText = ttText;
        }

        protected override IEnumerable<ToolStripButton> GetTableSelectButtons()
        {
            return tspResults.Items.OfType<ToolStripComparisonButton>();
        }

        /// <summary>
        /// Keeps both plot tooltip controls pointing at the comparison that is now current.
        /// </summary>
        void selComparisonChanged(Object sender, IFormattedTable table)
        {
            cttcScatter.CurrentCompResult = _currentCompResult;
            cttcVolcano.CurrentCompResult = _currentCompResult;
        }

        void tsbSplitColumn_Click(object sender, EventArgs e)
        {
            IFormattedTable t = CurrentTable ?? _currentCompResult?.ResultsData;
            if (t is DataFrame df)
            {
                using (SplitAttributeColumnOptions dlg = new SplitAttributeColumnOptions())
                {
                    dlg.Table = df;
                    // The view is refreshed only when the options dialog is confirmed, so split or
                    // joined columns appear.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        dataFrameView.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Runs only the designer setup. _compResults stays null and InitializeDiffExpResults is
        /// not called here, so a derived class can call it itself.
        /// </summary>
        protected DiffExpResultsDialog() { InitializeComponent(); }

        /// <summary>
        /// Selects, in each plot, the buffer whose ID matches the current comparison's buffer, or
        /// an empty ID when it has none. Only the empty-buffer case is handled, and it passes false
        /// to addRemoveIfNot; a non-empty buffer leaves the tab as it was.
        /// </summary>
        protected override void OnRefreshGraphs()
        {
            base.OnRefreshGraphs();
            updatePieChart();
            scatterPlot.SetCurrentBuffer(_currentCompResult.ScatterPlotBuffer?.ID ?? "");
            volcanoPlot.SetCurrentBuffer(_currentCompResult.VolcanoPlotBuffer?.ID ?? "");
            if (scatterPlot.IsCurrentBufferEmpty)
                addRemoveIfNot(tpgScatter, false);
            if (volcanoPlot.IsCurrentBufferEmpty)
                addRemoveIfNot(tpgVolcano, false);
        }

        protected override void OnRefreshPlots()
        {
            base.OnRefreshPlots();
            scatterPlot.LabelX = _currentCompResult.ControlGroup.Name;
            scatterPlot.LabelY = _currentCompResult.ExperimentGroup.Name;
            // The volcano y-axis names the corrected p-value only when the table has an adj.P.Val
            // column; otherwise it names the raw p-value.
            volcanoPlot.LabelY = LanguageManaging.Eng("-Log₁₀ de ", "-Log₁₀ of ") + (_currentCompResult.ResultsData.ColumnNames.Contains("adj.P.Val") ? LanguageManaging.Eng("Valor-P Corrigido", "Corrected P-Value") : LanguageManaging.Eng("Valor-P", "P-Value"));
            scatterPlot.Invalidate();
            volcanoPlot.Invalidate();
        }

        /// <summary>
        /// Syncs the current comparison with the selected table index before the base refresh runs.
        /// An index outside the list keeps the previous comparison.
        /// </summary>
        protected override void refreshContents()
        {
            if (ComparisonResults.HasIteratedIndex(SelectedTableIndex))
                _currentCompResult = ComparisonResults[SelectedTableIndex];
            base.refreshContents();
        }

        protected void UpdateOverviewChart()
        {
            // The comparison type falls back to Multiple when no collection was supplied.
            ComparisonMethods.UpdateStackedChart(chartResultsMultiple, ComparisonResults, _compResults?.ComparisonType ?? ComparisonType.Multiple, NonRelevantValuesVisible);
        }

        void updatePieChart()
        {
            ComparisonMethods.UpdatePieChart(chartResultsOverview, _currentCompResult, false, NonRelevantValuesVisible);
        }

        /// <summary>
        /// logFC cells are coloured by sign: -1.5 gives dark blue and 2.0 gives dark red. Zero,
        /// NaN, infinity or a non-double value gives dark gray. Base formatting runs afterwards.
        /// </summary>
        protected override void OnTableCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (dataFrameView.GetColumnOriginalName(e.ColumnIndex).Equals("logFC", StringComparison.Ordinal))
            {
                if (e.Value is double d && !d.IsZeroNaNInf())
                {
                    e.CellStyle.ForeColor = d < 0 ? Color.DarkBlue : Color.DarkRed;
                }
                else
                {
                    e.CellStyle.ForeColor = Color.DarkGray;
                }
            }
            base.OnTableCellFormatting(e);
        }

        /// <summary>
        /// Copies the sender's tooltip column to the other plot's control, then makes that column
        /// the display-name column of every comparison's table.
        /// </summary>
        void toolTipColChanged(object sender, string e)
        {
            if (_toolTipEditMode) return;
            _toolTipEditMode = true;
            string s;
            if (sender == cttcScatter)
                s = (cttcVolcano.CurrentColumn = cttcScatter.CurrentColumn);
            else
                s = (cttcScatter.CurrentColumn = cttcVolcano.CurrentColumn);
            foreach (ComparisonResult cr in ComparisonResults)
                cr.ResultsData.SetColumnAsDisplayNames(s);
            _toolTipEditMode = false;
        }

        void toolTipValsRequired(object sender, ChartToolTipFormatHandledArgs e)
        {
            if (_currentCompResult != null)
            {
                // Lists display values for at most scatterPlot.ToolTipMaximumValueCount rows, one
                // per line, and passes the result through Ellipsis(1000). The volcano plot uses
                // the same scatter limit because both plots share this handler.
                e.FormattedString = string.Join(Environment.NewLine, from ind in e.RowIndexes.Take(scatterPlot.ToolTipMaximumValueCount) select _currentCompResult.ResultsData.GetDisplayValue(ind)).Ellipsis(1000);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stores the control's filters in the collection as new lists. It then calls
        /// GetExpressionLevels(true, …) on the current comparison and redraws the pie chart, plots,
        /// table rows and overview chart.
        /// </summary>
        private void dataFrameFilterControl_FiltersChanged(object sender, bool e)
        {
            _compResults.AttributeFilters = dataFrameFilterControl.AttributeFilters.ToList();
            _compResults.ValueFilters = dataFrameFilterControl.ValueFilters.ToList();
            _currentCompResult.GetExpressionLevels(true, out int up, out int down, out int eq);
            updatePieChart();
            refreshPlots();
            dataFrameView.RefreshRows();
            UpdateOverviewChart();
        }

        /// <summary>
        /// Display options show only when the menu's owner control is a DataChartBase, and the
        /// x-axis items only for a StackedChart. Each check mark is reset from the chart's current
        /// settings, so the menu matches the chart it opened on.
        /// </summary>
        private void cmsMoreSaveOptions_Opening(object sender, CancelEventArgs e)
        {
            void setToolStripsVisible(bool visible)
            {
                viewPlotToolStripMenuItem.Visible = viewPlotToolStripMenuItem.Enabled = tssPlotDisplayOpts.Visible = includeUnfilteredToolStripMenuItem.Visible = visible;
            }
            void setStackChartToolStripsVisible(bool visible)
            {
                limitXAxisLabelsSizeToolStripMenuItem.Visible = xAxisLabelTrimmingToolStripMenuItem.Visible = xAxisWordBreakToolStripMenuItem.Visible = xAxisLabelsOrientationToolStripMenuItem.Visible = visible;
            }
            if (getOwnerControl(sender) is DataChartBase chart)
            {
                setToolStripsVisible(true);
                legendsToolStripMenuItem.Checked = chart.DisplayLegends;
                if (chart is StackedChart sChart)
                {
                    setStackChartToolStripsVisible(true);
                    limitXAxisLabelsSizeToolStripMenuItem.Checked = !sChart.AutoSizeAxes;
                    StringTrimming trimming = sChart.XAxisLabelTrimming;
                    noneTrimToolStripMenuItem.Checked = trimming == StringTrimming.None;
                    innerTrimToolStripMenuItem.Checked = trimming == StringTrimming.EllipsisPath;
                    byWordTrimToolStripMenuItem.Checked = trimming == StringTrimming.EllipsisWord;
                    byCharTrimToolStripMenuItem.Checked = trimming == StringTrimming.EllipsisCharacter;
                    xAxisWordBreakToolStripMenuItem.Checked = sChart.XAxisWordBreak;
                    LabelOrientation lbo = sChart.XAxisLabelsOrientation;
                    autoOrientationToolStripMenuItem.Checked = lbo == LabelOrientation.Auto;
                    horizontalOrientationToolStripMenuItem.Checked = lbo == LabelOrientation.Horizontal;
                    verticalOrientationToolStripMenuItem.Checked = lbo == LabelOrientation.Vertical;
                }
                else setStackChartToolStripsVisible(false);             
            }
            else setToolStripsVisible(false);
        }

        private void legendsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With CheckOnClick, the item's Checked value has already toggled when Click fires, so
            // it holds the new state.
            if (getOwnerControl(sender) is DataChartBase chart)
            {
                chart.DisplayLegends = legendsToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// The sender decides the trimming mode; the inner option maps to EllipsisPath. Sibling
        /// check marks are not cleared here, but the next menu opening resets them from the chart.
        /// </summary>
        private void trimOptionItem_Clicked(object sender, EventArgs e)
        {
            if (getOwnerControl(sender) is StackedChart chart)
            {
                if (sender == noneTrimToolStripMenuItem)
                    chart.XAxisLabelTrimming = StringTrimming.None;
                else if (sender == innerTrimToolStripMenuItem)
                    chart.XAxisLabelTrimming = StringTrimming.EllipsisPath;
                else if (sender == byWordTrimToolStripMenuItem)
                    chart.XAxisLabelTrimming = StringTrimming.EllipsisWord;
                else if (sender == byCharTrimToolStripMenuItem)
                    chart.XAxisLabelTrimming = StringTrimming.EllipsisCharacter;
            }
        }

        private void limitXAxisLabelsSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (getOwnerControl(sender) is StackedChart chart)
            {
                // A checked limit option means the axes are not auto-sized, so the chart setting
                // is its inverse.
                chart.AutoSizeAxes = !limitXAxisLabelsSizeToolStripMenuItem.Checked;
            }
        }

        private void xAxisWordBreakToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (getOwnerControl(sender) is StackedChart chart)
            {
                chart.XAxisWordBreak = xAxisWordBreakToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// The sender decides the orientation. As with trimming, the check marks are refreshed from
        /// the chart the next time the menu opens.
        /// </summary>
        private void labelsOrientationCheck_Click(object sender, EventArgs e)
        {
            if (getOwnerControl(sender) is StackedChart chart)
            {
                if (sender == autoOrientationToolStripMenuItem)
                    chart.XAxisLabelsOrientation = LabelOrientation.Auto;
                else if (sender == horizontalOrientationToolStripMenuItem)
                    chart.XAxisLabelsOrientation = LabelOrientation.Horizontal;
                else if (sender == verticalOrientationToolStripMenuItem)
                    chart.XAxisLabelsOrientation = LabelOrientation.Vertical;
            }
        }

        /// <summary>
        /// CheckOnClick has already updated the state that NonRelevantValuesVisible reads, and the
        /// property setter is bypassed, so both charts are redrawn here.
        /// </summary>
        private void includeUnfilteredToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updatePieChart();
            UpdateOverviewChart();
        }
        public override IEnumerable<DocControl> GetDocumentations()
        {
            // Adds the pie, scatter and volcano tab documentation to the base dialog's list.
            return base.GetDocumentations().Include(this.docControlProportion, this.docControlScatter, this.docControlVolcano);
        }
        protected override void Dispose(bool disposing)
        {
            // The components container holds the context menu and the documentation controls
            // created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the extra tabs, plots, context menu and documentation legends, and wires the
        /// filter, tooltip-column, tooltip-value and menu-item events. Both tooltip controls start
        /// on the column "ID".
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiffExpResultsDialog));
            GEAP.Classes.Base.Documentation.DocLegend docLegend11 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend12 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend13 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend14 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend15 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.dataFrameFilterControl = new DataFrameFilterControl();
            this.chartResultsMultiple = new StackedChart();
            this.tpgPizza = new System.Windows.Forms.TabPage();
            this.chartResultsOverview = new PieChart();
            this.labelPizza = new LabelWithShadows();
            this.tpgScatter = new System.Windows.Forms.TabPage();
            this.cttcScatter = new ChartToolTipControl();
            this.lbScatterCoords = new System.Windows.Forms.Label();
            this.panelScatter = new System.Windows.Forms.Panel();
            this.scatterPlot = new ScatterPlot();
            this.lbScatter = new LabelWithShadows();
            this.tpgVolcano = new System.Windows.Forms.TabPage();
            this.cttcVolcano = new ChartToolTipControl();
            this.lbVulcanCoords = new System.Windows.Forms.Label();
            this.panelVulcan = new System.Windows.Forms.Panel();
            this.volcanoPlot = new GEAP.Classes.Base.Charts.VolcanoPlot();
            this.lbVulcan = new LabelWithShadows();
            this.tsbSplitColumn = new System.Windows.Forms.ToolStripButton();
            this.tssChartDisplay = new System.Windows.Forms.ToolStripSeparator();
            this.cmsMoreSaveOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tssPlotDisplayOpts = new System.Windows.Forms.ToolStripSeparator();
            this.viewPlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.legendsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.includeUnfilteredToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.limitXAxisLabelsSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xAxisWordBreakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xAxisLabelsOrientationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoOrientationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalOrientationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalOrientationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xAxisLabelTrimmingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noneTrimToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.innerTrimToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.byWordTrimToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.byCharTrimToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.docControlProportion = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.docControlScatter = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.docControlVolcano = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.tabControl.SuspendLayout();
            this.tpgOverview.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsMultiple)).BeginInit();
            this.tpgPizza.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsOverview)).BeginInit();
            this.tpgScatter.SuspendLayout();
            this.panelScatter.SuspendLayout();
            this.tpgVolcano.SuspendLayout();
            this.panelVulcan.SuspendLayout();
            this.cmsMoreSaveOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControlProportion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlScatter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlVolcano)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgPizza);
            this.tabControl.Controls.Add(this.tpgScatter);
            this.tabControl.Controls.Add(this.tpgVolcano);
            this.tabControl.Controls.SetChildIndex(this.tpgVolcano, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgScatter, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgPizza, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgOverview, 0);
            // 
            // tpgOverview
            // 
            this.tpgOverview.Controls.Add(this.chartResultsMultiple);
            this.tpgOverview.Controls.SetChildIndex(this.labelGeneral, 0);
            this.tpgOverview.Controls.SetChildIndex(this.chartResultsMultiple, 0);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSplitColumn});
            resources.ApplyResources(this.bExport, "bExport");
            resources.ApplyResources(this.dataFrameView, "dataFrameView");
            resources.ApplyResources(this.splitContainer, "splitContainer");
            resources.ApplyResources(this.bClose, "bClose");
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.dataFrameFilterControl);
            // 
            // docControlDlg
            // 
            this.docControlDlg.ContainingTabPage = this.tpgOverview;
            this.docControlDlg.CustomID = "detable";
            this.docControlDlg.DocTitle.English = "Differential Expression Results - Full Table";
            this.docControlDlg.DocTitle.Portuguese = "Full Table Dialog";
            this.docControlDlg.DocumentPath = "refguide/diffexp/detable";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Tables of comparison results, which can be selected by the mouse click.";
            docLegend1.Height = 32;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "List of Comparison Results";
            docLegend1.Width = 880;
            docLegend1.X = 1;
            docLegend1.Y = 0;
            docLegend2.AssociatedControl = null;
            docLegend2.Height = 32;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Pin first column";
            docLegend2.Width = 32;
            docLegend2.X = 12;
            docLegend2.Y = 52;
            docLegend3.AssociatedControl = null;
            docLegend3.Height = 32;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Show/Hide columns";
            docLegend3.Width = 32;
            docLegend3.X = 12;
            docLegend3.Y = 96;
            docLegend4.AssociatedControl = null;
            docLegend4.Height = 32;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Redirect.AppendContents = true;
            docLegend4.Redirect.Target = typeof(GEAP.Forms.Dialog.DiffExp.SortColumnsDialog);
            docLegend4.Title.English = "Order columns";
            docLegend4.Width = 32;
            docLegend4.X = 12;
            docLegend4.Y = 140;
            docLegend5.AssociatedControl = null;
            docLegend5.Height = 32;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Redirect.AppendContents = true;
            docLegend5.Redirect.Target = typeof(GEAP.Forms.Dialog.Options.SplitAttributeColumnOptions);
            docLegend5.Title.English = "Split/Join column entries with composed fields";
            docLegend5.Width = 32;
            docLegend5.X = 12;
            docLegend5.Y = 184;
            docLegend6.AssociatedControl = null;
            docLegend6.Height = 310;
            docLegend6.LabelBorderColor = System.Drawing.Color.White;
            docLegend6.Name = null;
            docLegend6.Title.English = "Current results table";
            docLegend6.Width = 395;
            docLegend6.X = 51;
            docLegend6.Y = 40;
            docLegend7.AssociatedControl = null;
            docLegend7.Height = 56;
            docLegend7.LabelBorderColor = System.Drawing.Color.White;
            docLegend7.Name = null;
            docLegend7.Redirect.AppendContents = true;
            docLegend7.Redirect.Target = typeof(GEAP.Forms.Dialog.DiffExp.FilterColumnsDialog);
            docLegend7.Title.English = "Filter";
            docLegend7.Width = 94;
            docLegend7.X = 56;
            docLegend7.Y = 360;
            docLegend8.AssociatedControl = null;
            docLegend8.Height = 56;
            docLegend8.LabelBorderColor = System.Drawing.Color.White;
            docLegend8.Name = null;
            docLegend8.Redirect.Target = typeof(byte);
            docLegend8.Title.English = "Applied filters";
            docLegend8.Width = 192;
            docLegend8.X = 152;
            docLegend8.Y = 360;
            docLegend9.AssociatedControl = null;
            docLegend9.Height = 56;
            docLegend9.LabelBorderColor = System.Drawing.Color.White;
            docLegend9.Name = null;
            docLegend9.Title.English = "Export table";
            docLegend9.Width = 96;
            docLegend9.X = 352;
            docLegend9.Y = 360;
            docLegend10.AssociatedControl = null;
            docLegend10.Height = 376;
            docLegend10.LabelBorderColor = System.Drawing.Color.White;
            docLegend10.Name = null;
            docLegend10.Title.English = "Overview plot";
            docLegend10.Width = 420;
            docLegend10.X = 453;
            docLegend10.Y = 41;
            this.docControlDlg.Elements.Add(docLegend1);
            this.docControlDlg.Elements.Add(docLegend2);
            this.docControlDlg.Elements.Add(docLegend3);
            this.docControlDlg.Elements.Add(docLegend4);
            this.docControlDlg.Elements.Add(docLegend5);
            this.docControlDlg.Elements.Add(docLegend6);
            this.docControlDlg.Elements.Add(docLegend7);
            this.docControlDlg.Elements.Add(docLegend8);
            this.docControlDlg.Elements.Add(docLegend9);
            this.docControlDlg.Elements.Add(docLegend10);
            this.docControlDlg.Remarks.English = resources.GetString("resource.English");
            // 
            // dataFrameFilterControl
            // 
            resources.ApplyResources(this.dataFrameFilterControl, "dataFrameFilterControl");
            this.dataFrameFilterControl.Name = "dataFrameFilterControl";
            this.dataFrameFilterControl.FiltersChanged += new System.EventHandler<bool>(this.dataFrameFilterControl_FiltersChanged);
            // 
            // chartResultsMultiple
            // 
            resources.ApplyResources(this.chartResultsMultiple, "chartResultsMultiple");
            this.chartResultsMultiple.AxisLinesColor = System.Drawing.Color.Black;
            this.chartResultsMultiple.BackColor = System.Drawing.Color.White;
            this.chartResultsMultiple.ContextMenuStrip = this.cmsImageSave;
            this.chartResultsMultiple.LegendFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartResultsMultiple.Name = "chartResultsMultiple";
            this.chartResultsMultiple.StackAxisLabelsFont = new System.Drawing.Font("Segoe UI", 9F);
            this.chartResultsMultiple.StackTextFont = new System.Drawing.Font("Segoe UI", 9F);
            this.chartResultsMultiple.TextShadowsColor = System.Drawing.Color.Black;
            this.chartResultsMultiple.XAxisLabelTrimming = System.Drawing.StringTrimming.EllipsisPath;
            // 
            // tpgPizza
            // 
            this.tpgPizza.BackColor = System.Drawing.Color.White;
            this.tpgPizza.Controls.Add(this.chartResultsOverview);
            this.tpgPizza.Controls.Add(this.labelPizza);
            resources.ApplyResources(this.tpgPizza, "tpgPizza");
            this.tpgPizza.Name = "tpgPizza";
            // 
            // chartResultsOverview
            // 
            resources.ApplyResources(this.chartResultsOverview, "chartResultsOverview");
            this.chartResultsOverview.BackColor = System.Drawing.Color.White;
            this.chartResultsOverview.ContextMenuStrip = this.cmsImageSave;
            this.chartResultsOverview.DefaultSliceTextColor = System.Drawing.Color.Black;
            this.chartResultsOverview.LegendFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartResultsOverview.LegendItemsOrientation = System.Windows.Forms.Orientation.Horizontal;
            this.chartResultsOverview.Name = "chartResultsOverview";
            this.chartResultsOverview.SliceBorderWidth = 2F;
            this.chartResultsOverview.SliceTextFont = new System.Drawing.Font("Verdana", 14.25F);
            this.chartResultsOverview.StartingAngle = 180F;
            // 
            // labelPizza
            // 
            resources.ApplyResources(this.labelPizza, "labelPizza");
            this.labelPizza.Name = "labelPizza";
            this.labelPizza.RenderingMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.labelPizza.ShadowColor = System.Drawing.Color.Gray;
            // 
            // tpgScatter
            // 
            this.tpgScatter.Controls.Add(this.cttcScatter);
            this.tpgScatter.Controls.Add(this.lbScatterCoords);
            this.tpgScatter.Controls.Add(this.panelScatter);
            this.tpgScatter.Controls.Add(this.lbScatter);
            resources.ApplyResources(this.tpgScatter, "tpgScatter");
            this.tpgScatter.Name = "tpgScatter";
            this.tpgScatter.UseVisualStyleBackColor = true;
            // 
            // cttcScatter
            // 
            resources.ApplyResources(this.cttcScatter, "cttcScatter");
            this.cttcScatter.CurrentColumn = "ID";
            this.cttcScatter.Name = "cttcScatter";
            this.cttcScatter.SelectedColumnChanged += new System.EventHandler<string>(this.toolTipColChanged);
            // 
            // lbScatterCoords
            // 
            resources.ApplyResources(this.lbScatterCoords, "lbScatterCoords");
            this.lbScatterCoords.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbScatterCoords.Name = "lbScatterCoords";
            // 
            // panelScatter
            // 
            resources.ApplyResources(this.panelScatter, "panelScatter");
            this.panelScatter.Controls.Add(this.scatterPlot);
            this.panelScatter.Name = "panelScatter";
            // 
            // scatterPlot
            // 
            resources.ApplyResources(this.scatterPlot, "scatterPlot");
            this.scatterPlot.ContextMenuStrip = this.cmsImageSave;
            this.scatterPlot.InnerMargin = new System.Windows.Forms.Padding(40, 40, 40, 10);
            this.scatterPlot.LabelX = "Experiment";
            this.scatterPlot.LabelY = "Control";
            this.scatterPlot.Name = "scatterPlot";
            this.scatterPlot.ToolTipValuesRequired += new System.EventHandler<GEAP.Classes.Base.Charts.ChartToolTipFormatHandledArgs>(this.toolTipValsRequired);
            // 
            // lbScatter
            // 
            resources.ApplyResources(this.lbScatter, "lbScatter");
            this.lbScatter.Name = "lbScatter";
            this.lbScatter.RenderingMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbScatter.ShadowColor = System.Drawing.Color.Gray;
            // 
            // tpgVolcano
            // 
            this.tpgVolcano.Controls.Add(this.cttcVolcano);
            this.tpgVolcano.Controls.Add(this.lbVulcanCoords);
            this.tpgVolcano.Controls.Add(this.panelVulcan);
            this.tpgVolcano.Controls.Add(this.lbVulcan);
            resources.ApplyResources(this.tpgVolcano, "tpgVolcano");
            this.tpgVolcano.Name = "tpgVolcano";
            this.tpgVolcano.UseVisualStyleBackColor = true;
            // 
            // cttcVolcano
            // 
            resources.ApplyResources(this.cttcVolcano, "cttcVolcano");
            this.cttcVolcano.CurrentColumn = "ID";
            this.cttcVolcano.Name = "cttcVolcano";
            this.cttcVolcano.SelectedColumnChanged += new System.EventHandler<string>(this.toolTipColChanged);
            // 
            // lbVulcanCoords
            // 
            resources.ApplyResources(this.lbVulcanCoords, "lbVulcanCoords");
            this.lbVulcanCoords.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbVulcanCoords.Name = "lbVulcanCoords";
            // 
            // panelVulcan
            // 
            resources.ApplyResources(this.panelVulcan, "panelVulcan");
            this.panelVulcan.Controls.Add(this.volcanoPlot);
            this.panelVulcan.Name = "panelVulcan";
            // 
            // volcanoPlot
            // 
            resources.ApplyResources(this.volcanoPlot, "volcanoPlot");
            this.volcanoPlot.ContextMenuStrip = this.cmsImageSave;
            this.volcanoPlot.InnerMargin = new System.Windows.Forms.Padding(40, 40, 40, 10);
            this.volcanoPlot.LabelX = "Log₂FC";
            this.volcanoPlot.LabelY = "-log₁₀ Corrected P-Value";
            this.volcanoPlot.Name = "volcanoPlot";
            this.volcanoPlot.ToolTipValuesRequired += new System.EventHandler<GEAP.Classes.Base.Charts.ChartToolTipFormatHandledArgs>(this.toolTipValsRequired);
            // 
            // lbVulcan
            // 
            resources.ApplyResources(this.lbVulcan, "lbVulcan");
            this.lbVulcan.Name = "lbVulcan";
            this.lbVulcan.RenderingMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbVulcan.ShadowColor = System.Drawing.Color.Gray;
            // 
            // tsbSplitColumn
            // 
            resources.ApplyResources(this.tsbSplitColumn, "tsbSplitColumn");
            this.tsbSplitColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSplitColumn.Image = GEAP.Properties.Resources.ColumnSplitJoin;
            this.tsbSplitColumn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.tsbSplitColumn.Name = "tsbSplitColumn";
            // 
            // tssChartDisplay
            // 
            this.tssChartDisplay.Name = "tssChartDisplay";
            resources.ApplyResources(this.tssChartDisplay, "tssChartDisplay");
            // 
            // cmsMoreSaveOptions
            // 
            this.cmsMoreSaveOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssPlotDisplayOpts,
            this.viewPlotToolStripMenuItem});
            this.cmsMoreSaveOptions.Name = "cmsMoreSaveOptions";
            this.cmsImageSave.SetParentContextMenu(this.cmsMoreSaveOptions, this.cmsImageSave);
            resources.ApplyResources(this.cmsMoreSaveOptions, "cmsMoreSaveOptions");
            this.cmsMoreSaveOptions.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMoreSaveOptions_Opening);
            // 
            // tssPlotDisplayOpts
            // 
            this.tssPlotDisplayOpts.Name = "tssPlotDisplayOpts";
            resources.ApplyResources(this.tssPlotDisplayOpts, "tssPlotDisplayOpts");
            // 
            // viewPlotToolStripMenuItem
            // 
            this.viewPlotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.legendsToolStripMenuItem,
            this.includeUnfilteredToolStripMenuItem,
            this.limitXAxisLabelsSizeToolStripMenuItem,
            this.xAxisWordBreakToolStripMenuItem,
            this.xAxisLabelsOrientationToolStripMenuItem,
            this.xAxisLabelTrimmingToolStripMenuItem});
            this.viewPlotToolStripMenuItem.Name = "viewPlotToolStripMenuItem";
            resources.ApplyResources(this.viewPlotToolStripMenuItem, "viewPlotToolStripMenuItem");
            // 
            // legendsToolStripMenuItem
            // 
            this.legendsToolStripMenuItem.Checked = true;
            this.legendsToolStripMenuItem.CheckOnClick = true;
            this.legendsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.legendsToolStripMenuItem.Name = "legendsToolStripMenuItem";
            resources.ApplyResources(this.legendsToolStripMenuItem, "legendsToolStripMenuItem");
            this.legendsToolStripMenuItem.Click += new System.EventHandler(this.legendsToolStripMenuItem_Click);
            // 
            // includeUnfilteredToolStripMenuItem
            // 
            this.includeUnfilteredToolStripMenuItem.CheckOnClick = true;
            this.includeUnfilteredToolStripMenuItem.Name = "includeUnfilteredToolStripMenuItem";
            resources.ApplyResources(this.includeUnfilteredToolStripMenuItem, "includeUnfilteredToolStripMenuItem");
            this.includeUnfilteredToolStripMenuItem.Click += new System.EventHandler(this.includeUnfilteredToolStripMenuItem_Click);
            // 
            // limitXAxisLabelsSizeToolStripMenuItem
            // 
            this.limitXAxisLabelsSizeToolStripMenuItem.Checked = true;
            this.limitXAxisLabelsSizeToolStripMenuItem.CheckOnClick = true;
            this.limitXAxisLabelsSizeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.limitXAxisLabelsSizeToolStripMenuItem.Name = "limitXAxisLabelsSizeToolStripMenuItem";
            resources.ApplyResources(this.limitXAxisLabelsSizeToolStripMenuItem, "limitXAxisLabelsSizeToolStripMenuItem");
            this.limitXAxisLabelsSizeToolStripMenuItem.Click += new System.EventHandler(this.limitXAxisLabelsSizeToolStripMenuItem_Click);
            // 
            // xAxisWordBreakToolStripMenuItem
            // 
            this.xAxisWordBreakToolStripMenuItem.Checked = true;
            this.xAxisWordBreakToolStripMenuItem.CheckOnClick = true;
            this.xAxisWordBreakToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.xAxisWordBreakToolStripMenuItem.Name = "xAxisWordBreakToolStripMenuItem";
            resources.ApplyResources(this.xAxisWordBreakToolStripMenuItem, "xAxisWordBreakToolStripMenuItem");
            this.xAxisWordBreakToolStripMenuItem.Click += new System.EventHandler(this.xAxisWordBreakToolStripMenuItem_Click);
            // 
            // xAxisLabelsOrientationToolStripMenuItem
            // 
            this.xAxisLabelsOrientationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoOrientationToolStripMenuItem,
            this.horizontalOrientationToolStripMenuItem,
            this.verticalOrientationToolStripMenuItem});
            this.xAxisLabelsOrientationToolStripMenuItem.Name = "xAxisLabelsOrientationToolStripMenuItem";
            resources.ApplyResources(this.xAxisLabelsOrientationToolStripMenuItem, "xAxisLabelsOrientationToolStripMenuItem");
            // 
            // autoOrientationToolStripMenuItem
            // 
            this.autoOrientationToolStripMenuItem.CheckOnClick = true;
            this.autoOrientationToolStripMenuItem.Name = "autoOrientationToolStripMenuItem";
            resources.ApplyResources(this.autoOrientationToolStripMenuItem, "autoOrientationToolStripMenuItem");
            this.autoOrientationToolStripMenuItem.Click += new System.EventHandler(this.labelsOrientationCheck_Click);
            // 
            // horizontalOrientationToolStripMenuItem
            // 
            this.horizontalOrientationToolStripMenuItem.CheckOnClick = true;
            this.horizontalOrientationToolStripMenuItem.Name = "horizontalOrientationToolStripMenuItem";
            resources.ApplyResources(this.horizontalOrientationToolStripMenuItem, "horizontalOrientationToolStripMenuItem");
            this.horizontalOrientationToolStripMenuItem.Click += new System.EventHandler(this.labelsOrientationCheck_Click);
            // 
            // verticalOrientationToolStripMenuItem
            // 
            this.verticalOrientationToolStripMenuItem.CheckOnClick = true;
            this.verticalOrientationToolStripMenuItem.Name = "verticalOrientationToolStripMenuItem";
            resources.ApplyResources(this.verticalOrientationToolStripMenuItem, "verticalOrientationToolStripMenuItem");
            this.verticalOrientationToolStripMenuItem.Click += new System.EventHandler(this.labelsOrientationCheck_Click);
            // 
            // xAxisLabelTrimmingToolStripMenuItem
            // 
            this.xAxisLabelTrimmingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noneTrimToolStripMenuItem,
            this.innerTrimToolStripMenuItem,
            this.byWordTrimToolStripMenuItem,
            this.byCharTrimToolStripMenuItem});
            this.xAxisLabelTrimmingToolStripMenuItem.Name = "xAxisLabelTrimmingToolStripMenuItem";
            resources.ApplyResources(this.xAxisLabelTrimmingToolStripMenuItem, "xAxisLabelTrimmingToolStripMenuItem");
            // 
            // noneTrimToolStripMenuItem
            // 
            this.noneTrimToolStripMenuItem.CheckOnClick = true;
            this.noneTrimToolStripMenuItem.Name = "noneTrimToolStripMenuItem";
            resources.ApplyResources(this.noneTrimToolStripMenuItem, "noneTrimToolStripMenuItem");
            this.noneTrimToolStripMenuItem.Click += new System.EventHandler(this.trimOptionItem_Clicked);
            // 
            // innerTrimToolStripMenuItem
            // 
            this.innerTrimToolStripMenuItem.CheckOnClick = true;
            this.innerTrimToolStripMenuItem.Name = "innerTrimToolStripMenuItem";
            resources.ApplyResources(this.innerTrimToolStripMenuItem, "innerTrimToolStripMenuItem");
            this.innerTrimToolStripMenuItem.Click += new System.EventHandler(this.trimOptionItem_Clicked);
            // 
            // byWordTrimToolStripMenuItem
            // 
            this.byWordTrimToolStripMenuItem.CheckOnClick = true;
            this.byWordTrimToolStripMenuItem.Name = "byWordTrimToolStripMenuItem";
            resources.ApplyResources(this.byWordTrimToolStripMenuItem, "byWordTrimToolStripMenuItem");
            this.byWordTrimToolStripMenuItem.Click += new System.EventHandler(this.trimOptionItem_Clicked);
            // 
            // byCharTrimToolStripMenuItem
            // 
            this.byCharTrimToolStripMenuItem.CheckOnClick = true;
            this.byCharTrimToolStripMenuItem.Name = "byCharTrimToolStripMenuItem";
            resources.ApplyResources(this.byCharTrimToolStripMenuItem, "byCharTrimToolStripMenuItem");
            this.byCharTrimToolStripMenuItem.Click += new System.EventHandler(this.trimOptionItem_Clicked);
            // 
            // docControlProportion
            // 
            this.docControlProportion.ContainerControl = this;
            this.docControlProportion.ContainingTabPage = this.tpgPizza;
            this.docControlProportion.CustomID = "diffexptable-proportion";
            this.docControlProportion.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlProportion.DocumentPath = "refguide/diffexp/detable";
            docLegend11.AssociatedControl = null;
            docLegend11.Description.English = "Proportion (Pie Chart)";
            docLegend11.Height = 328;
            docLegend11.LabelBorderColor = System.Drawing.Color.White;
            docLegend11.Name = null;
            docLegend11.Width = 392;
            docLegend11.X = 465;
            docLegend11.Y = 77;
            this.docControlProportion.Elements.Add(docLegend11);
            // 
            // docControlScatter
            // 
            this.docControlScatter.ContainerControl = this;
            this.docControlScatter.ContainingTabPage = this.tpgScatter;
            this.docControlScatter.CustomID = "diffexptable-scatter";
            this.docControlScatter.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlScatter.DocumentPath = "refguide/diffexp/detable";
            docLegend12.AssociatedControl = null;
            docLegend12.Height = 318;
            docLegend12.LabelBorderColor = System.Drawing.Color.White;
            docLegend12.Name = null;
            docLegend12.Title.English = "Scatter Plot";
            docLegend12.Width = 366;
            docLegend12.X = 476;
            docLegend12.Y = 73;
            docLegend13.AssociatedControl = null;
            docLegend13.Height = 11;
            docLegend13.LabelAlign = System.Drawing.ContentAlignment.MiddleRight;
            docLegend13.LabelBorderColor = System.Drawing.Color.White;
            docLegend13.Name = null;
            docLegend13.Title.English = "Mouse cursor coordinates";
            docLegend13.Width = 128;
            docLegend13.X = 480;
            docLegend13.Y = 395;
            docLegend14.AssociatedControl = null;
            docLegend14.Height = 17;
            docLegend14.LabelBorderColor = System.Drawing.Color.White;
            docLegend14.Name = null;
            docLegend14.Title.English = "Displayed attribute in Tooltip";
            docLegend14.Width = 152;
            docLegend14.X = 709;
            docLegend14.Y = 392;
            this.docControlScatter.Elements.Add(docLegend12);
            this.docControlScatter.Elements.Add(docLegend13);
            this.docControlScatter.Elements.Add(docLegend14);
            // 
            // docControlVolcano
            // 
            this.docControlVolcano.ContainerControl = this;
            this.docControlVolcano.ContainingTabPage = this.tpgVolcano;
            this.docControlVolcano.CustomID = "diffexptable-volcano";
            this.docControlVolcano.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlVolcano.DocumentPath = "refguide/diffexp/detable";
            docLegend15.AssociatedControl = null;
            docLegend15.Height = 286;
            docLegend15.LabelBorderColor = System.Drawing.Color.White;
            docLegend15.Name = null;
            docLegend15.Title.English = "Volcano plot";
            docLegend15.Width = 366;
            docLegend15.X = 476;
            docLegend15.Y = 105;
            this.docControlVolcano.Elements.Add(docLegend15);
            // 
            // DiffExpResultsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DiffExpResultsDialog";
            this.Controls.SetChildIndex(this.tspResults, 0);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.tabControl.ResumeLayout(false);
            this.tpgOverview.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsMultiple)).EndInit();
            this.tpgPizza.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartResultsOverview)).EndInit();
            this.tpgScatter.ResumeLayout(false);
            this.tpgScatter.PerformLayout();
            this.panelScatter.ResumeLayout(false);
            this.tpgVolcano.ResumeLayout(false);
            this.tpgVolcano.PerformLayout();
            this.panelVulcan.ResumeLayout(false);
            this.cmsMoreSaveOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.docControlProportion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlScatter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlVolcano)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
