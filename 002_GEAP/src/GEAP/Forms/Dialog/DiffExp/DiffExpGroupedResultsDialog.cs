/*
 * Shows differential-expression results one comparison group at a time. The constructor buckets
 * the results by group name into a case-insensitive map and fills a toolbar combo with the keys,
 * adding an all-results entry for non-temporal comparisons. Picking an entry runs
 * selectComparisonGroup, which sets CurrentComparisonGroupKey. The setter swaps the subset that
 * ComparisonResults returns and calls InitializeTables, which rebuilds the base tables, redraws
 * the overview chart and checks the first table button again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GeapCommon.Extensions;
using GeapSDK.Language;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Enums.DiffExp;

namespace GEAP.Forms.Dialog.DiffExp
{
    internal partial class DiffExpGroupedResultsDialog : DiffExpResultsDialog {
        
        private IReadOnlyList<ComparisonResult> _currCompGroup = null;
        private readonly Dictionary<string, List<ComparisonResult>> _compGroups = null;
        private string _currCompGroupKey = "";

        /// <summary>
        /// Before any group is chosen, _currCompGroup is null, so the full base collection is what
        /// the base dialog sees.
        /// </summary>
        protected override IReadOnlyList<ComparisonResult> ComparisonResults => _currCompGroup ?? base.ComparisonResults;
        
        #region Construtores
        /// <summary>
        /// Leaves the group map empty, so any key given to CurrentComparisonGroupKey falls back to
        /// the base results.
        /// </summary>
        protected DiffExpGroupedResultsDialog() {
            _compGroups = new Dictionary<string, List<ComparisonResult>>();
            InitializeComponent();
        }
        public DiffExpGroupedResultsDialog(DiffExpResultCollection compResults) : base (compResults) {
            InitializeComponent();
            
            // Results with a null group share the "" key, and names that differ only by case, such
            // as "Day1" and "day1", merge into one bucket.
            _compGroups = compResults.GroupBy(res => res.ComparisonGroup ?? "", StringComparer.OrdinalIgnoreCase)
                                     .ToDictionary(
                                           res => res.Key,
                                           res => res.ToList(),
                                           StringComparer.OrdinalIgnoreCase
                                       );
            tscmbGroups.BeginUpdate();
            
            //adicionar as opções para seleção dos grupos de comparação
            bool temporal = (compResults.ComparisonType == ComparisonType.Temporal);
            IEnumerable<string> grpKeys = _compGroups.Keys;
            if(!temporal) {
                grpKeys = grpKeys.Include(LanguageManaging.Eng("<Todos>", "<All>"));
            }

            foreach(var key in grpKeys) {
                tscmbGroups.Items.Add(key);
            }
            tscmbGroups.EndUpdate();
            // The handler is attached after the items are filled but before SelectedIndex is set,
            // so the initial selection goes through the setter and loads the first subset.
            tscmbGroups.SelectedIndexChanged += selectComparisonGroup;

            if (tscmbGroups.Items.Count > 0) {
                tscmbGroups.SelectedIndex = temporal ? 0 : (tscmbGroups.Items.Count - 1);
                

                if(GetTableSelectButtons().Any())
					GetTableSelectButtons().First().Checked = true;
			}

				
        }
        #endregion constructor

        protected string CurrentComparisonGroupKey {
            get {
                return _currCompGroupKey;
            }
            set {
                value = value ?? "";
                // Choosing the key that is already current does not rebuild the tables.
                if(_currCompGroupKey.Equals(value, StringComparison.OrdinalIgnoreCase)) return;

                if(!string.IsNullOrEmpty(value) && _compGroups.TryGetValue(value, out List<ComparisonResult> subsetResults)) {
                    _currCompGroup = subsetResults;
                }
                else {
                    // Empty or unknown keys, such as the all-results label when no group has that
                    // name, store "" and expose the full collection.
                    value = "";
                    _currCompGroup = base.ComparisonResults;
                }
                _currCompGroupKey = value;

                InitializeTables();
            }
        }
        
        private void selectComparisonGroup(object sender, EventArgs e) {
            if ((sender is ToolStripComboBox comboBox)) {
                if (comboBox.SelectedItem is string selGroup) {
                    CurrentComparisonGroupKey = selGroup;
                }
            }
        }
        
        /// <summary>
        /// This runs on every group change. The base call rebuilds the tables from
        /// ComparisonResults before the chart is updated and the first select button is checked.
        /// </summary>
        internal override void InitializeTables() {
            //reinicializa tabelas e botões da primeira aba ao trocar o grupo de comparação
            base.InitializeTables();
            //reinicializa o gráfico de overview ao trocar o grupo de comparação
            UpdateOverviewChart();
            //resets the 'selected' button to be the first after the table is initialized
            if (GetTableSelectButtons().Any()) {
                GetTableSelectButtons().First().Checked = true;
            }

        }

    }
}
