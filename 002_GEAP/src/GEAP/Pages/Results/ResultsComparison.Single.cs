/*
 * Shows one comparison's differential expression results as a summary grid and a pie chart, and
 * the chart can be saved as an image. Setting ComparisonResults or CompResult reruns
 * InitializeComparisonResults and then InitializeResultsView. InitializeResultsView settles on a
 * single result, redraws the chart from it, runs the base view setup and relabels the probe
 * column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.Improved;
using GEAP.Enums.DiffExp;
using GEAP.Forms.Dialog.DiffExp;
using GEAP.Pages.Comparisons;
using GeapUI.Charts.DataCharts;

namespace GEAP.Pages.Results {
    public sealed partial class ResultsComparisonSingle : ResultsComparisonBase {
        #region Fields and Properties

        ComparisonResult _compResult;

        #endregion

        #region Constructor and UI Changes

        public ResultsComparisonSingle(string Title, string ShortTitle, PageControl ParentControl)
        : base(Title, ShortTitle, ParentControl) {
            InitializeComponent();

            // The designer also builds this page, so the comparison type is set only at run time
            // and only when the base supplied a collection.
            if (!DesignMode && _comparisonResults != null)
                _comparisonResults.ComparisonType = ComparisonType.Single;
        }

        public override DocControl PrimaryDocumentation
            => docControlRes;

        public override IEnumerable<DocControl> GetDocumentations() {
            yield return docControlRes;
            yield return pageDocCtrl;
        }

        protected override void InitializeResultsView() {
            // If no result was chosen, the first in the collection is used; an empty collection
            // leaves the view as it was.
            if (_compResult == null) {
                if (_comparisonResults.Count == 0)
                    return;

                _compResult = _comparisonResults.First();
            }

            ComparisonMethods.UpdatePieChart(chartResultsOverview, _compResult, true, false);
            
            base.InitializeResultsView();
            // The header is renamed only when the result reports a symbols column; otherwise the
            // designer's header stays.
            if (_compResult.TryGetSymbolsColumnName(out string colName)) {
                colProbes.HeaderText = colName;
            }
        }

        internal override DiffExpResultCollection ComparisonResults {
            set {
                base.ComparisonResults = value;
                InitializeComparisonResults();
                InitializeResultsView();
            }
        }

        internal ComparisonResult CompResult {
            set {
                _compResult = value;
                // A null value clears the chosen result but leaves the collection alone, so the
                // next view setup falls back to its first entry.
                if (_compResult != null) {
                    // Clearing first leaves the collection holding exactly this one result, keyed
                    // by its ID.
                    _comparisonResults.Results.Clear();
                    _comparisonResults.Results[value.ID] = value;

                    InitializeComparisonResults();
                    InitializeResultsView();
                }
            }
        }

        #endregion


        #region  Protected abstract implementations and Overrides

        protected override DataGridView SummaryDataGrid
            => dgResultsSummary;

        protected override DataChartBase OverviewChart
            => chartResultsOverview;

        private protected override void OnFullTableClosed(DiffExpResultsDialog form) {
            base.OnFullTableClosed(form);

            // The chart is redrawn with the current _nonRelVisible value, whereas
            // InitializeResultsView always passes false.
            ComparisonMethods.UpdatePieChart(chartResultsOverview, _compResult, true, _nonRelVisible);
        }
        #endregion


        #region "Save buttons" BUTTONS DEFINITIONS
        private void bSaveChartAs_Click(object sender, EventArgs e) {
            SaveChartDialog();
        }
        #endregion

    }
}
