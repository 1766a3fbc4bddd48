/*
 * Builds a temporal comparison page: the user keeps an ordered list of sample groups (steps) and
 * fills each one by moving samples from the available list into the group's list. Selecting a
 * group in lsbGroups sets CurrentGroup, which rebinds lsbControl to that group's samples.
 * Transfers and group removal recompute whether analysis is allowed. When bAnalyze prepares the
 * results page, startComparison queues one comparison per consecutive pair of groups, plus an
 * optional platform-column step, in a LoadingWindow, then passes the results to a
 * ResultsComparisonMultiTemp page or cancels the page change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GEAP.Charts;
using GEAP.Comparisons;
using GEAP.Properties;
using GEAP.Transcriptome;
using GEAP.Dialogs;
using ZenlaTra.Math;
using TrAnSys.Extensions.Data;


namespace GEAP
{
    public sealed partial class ComparisonTemporal : Page
    {
        GeoData _currentGeoData;
        AnalysisSession _currentSession;
        const int FIRSTASCTRLMODE = 1;

        BindingList<Sample> _availableSamples;

        /// <summary>
        /// P-value adjustment method passed to ComparisonResult.GetResultsFrom; it changes only
        /// when the options dialog in bOptions_Click returns OK.
        /// </summary>
        string _adjustOption = "fdr";
        BindingList<SampleGroup> _groups;
        SampleGroup _currentGroup = null;

        void startComparison(PageChangeEventArgs e)
        {
            using (var loadDlg = new LoadingWindow())
            {
                var comparisons = new List<Comparison>();
                var compResults = new List<ComparisonResult>();

                // Pairs each group with the next one, with the later group passed first. Three
                // groups A, B, C give two comparisons, "A => B" and "B => C". A single group gives
                // none.
                for (int i = 0; i < _groups.Count - 1; i++)
                {
                    comparisons.Add(new Comparison(_groups[i].Name + " => " + _groups[i + 1].Name, _currentSession.R_SeriesMatrix_Name, _groups[i + 1], _groups[i]));
                }

                // Platform columns are appended only when the list is enabled (chbIncludeProbeCols
                // toggles it), the session has a platform matrix and at least one column is
                // checked.
                var includeProbeCols = lsbProbeCols.Enabled && _currentSession.HasPlatformMatrix && lsbProbeCols.CheckedItems.Count > 0;
                var platformCols = includeProbeCols ? lsbProbeCols.CheckedItems.Cast<string>().ToList() : null;

                // Both values are captured by every work item, and each item raises currComp after
                // it finishes. With compCount 2, the reports read 50 and then 100.
                int compCount = comparisons.Count;
                int currComp = 1;

                foreach (var comp in comparisons)
                {
                    //Create a task for each comparison. Each task is added to a list of tasks and the load dialog starts all of them
                    loadDlg.AddWork(args =>
                    {
                        args.ReportWorkProgress(100 * ((double)currComp / compCount), LanguageManaging.Eng("Comparando", "Comparing") + ": " + comp.Name);
                        var result = ComparisonResult.GetResultsFrom(comp, _adjustOption);
                        result.CreatePlots(new Rectangle(0, 0, 360, 280), PlotMethods.PlotDefInnerMargin);
                        // Results go into a list shared by all the work items, and the
                        // platform-column work receives that same list instance.
                        compResults.Add(result);
                        currComp++;
                        return DialogResult.OK;
                    }, false, 100);
                }

                if (includeProbeCols)
                {
                    loadDlg.AddWork(ComparisonMethods.GetPlatformColumnsAppendMethod(compResults, _currentSession, platformCols), false, 50);
                }

                // The target page receives results only when the dialog ends with OK; any other
                // outcome cancels the page change.
                if (loadDlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (var item in compResults)
                    {
                        ((e.TargetPage as ResultsComparisonMultiTemp).AddResult(item));
                    }
                    (e.TargetPage as ResultsComparisonMultiTemp).IsTemporal = true;
                    (e.TargetPage as ResultsComparisonMultiTemp).RenderResults();
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// True only when at least one group exists and every group holds at least one sample; an
        /// empty group list gives false.
        /// </summary>
        bool ReadyToAnalyze
        {
            get
            {
                if (_groups.Count > 0)
                {
                    return _groups.All(g => g.Samples.Count > 0);
                }
                return false;
            }
        }

        SampleGroup CurrentGroup
        {
            get => _currentGroup;
            // Updates to lsbControl are suspended while it is rebound. A null group disables the
            // remove button and the transfer panel and detaches lsbSamples from a right-hand
            // target, so samples cannot be moved anywhere. The backing field is set last.
            set
            {
                lsbControl.BeginUpdate();
                bRemoveGroup.Enabled = panelComparison.Enabled = (value != null);
                if (value != null)
                {
                    lsbControl.BindToSource(value.Samples, "DisplayName", "ID");
                    lsbSamples.RightListBox = lsbControl;
                }
                else
                {
                    lsbControl.DataSource = null;
                    lsbSamples.RightListBox = null;
                }
                lsbControl.EndUpdate();
                _currentGroup = value;
            }
        }

        /// <summary>
        /// renderGeoData runs after InitializeComponent because it fills the designer's controls.
        /// The group list is created afterwards with one default localized step.
        /// </summary>
        public ComparisonTemporal(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
            renderGeoData();

            _groups = new BindingList<SampleGroup>();
            _groups.Add(new SampleGroup(LanguageManaging.Eng("etapa01", "step01"), LanguageManaging.Eng("Etapa 01", "Step 01")));

            lsbGroups.BeginUpdate();
            lsbGroups.DataSource = _groups;
            lsbGroups.DisplayMember = "Name";
            lsbGroups.EndUpdate();
        }

        void renderGeoData()
        {
            // Without a session on the parent control, nothing is loaded and the sample lists stay
            // unbound.
            if(ParentPageControl?.CurrentSession != null)
            {
                _currentSession = ParentPageControl.CurrentSession;
                _currentGeoData = _currentSession.Data;
                // Copies the session's samples into a separate BindingList, which then serves as
                // the source list for transfers.
                _availableSamples = new BindingList<Sample>();
                foreach (var sample in _currentGeoData.Samples)
                {
                    _availableSamples.Add(sample);
                }
                lsbSamples.BeginUpdate();
                lsbSamples.DataSource = _availableSamples;
                lsbSamples.DisplayMember = "DisplayName";
                lsbSamples.EndUpdate();

                chbIncludeProbeCols.Enabled = lsbProbeCols.Enabled = _currentGeoData.PlatformColumns.Count > 0;
                if(chbIncludeProbeCols.Enabled)
                {
                    foreach(var col in _currentGeoData.PlatformColumns)
                    {
                        // A column named like "Gene Symbol" or "GENE_SYMBOL" (case-insensitive,
                        // one space or underscore) is moved to the top and pre-checked. Every
                        // other column is appended unchecked.
                        if(Regex.IsMatch(col, @"(?i)^Gene[\s_]Symbol$"))
                        {
                            lsbProbeCols.Items.Insert(0, col);
                            lsbProbeCols.SetItemChecked(0, true);
                        }
                        else
                        {
                            lsbProbeCols.Items.Add(col);
                        }
                    }
                }

                ComparisonMethods.SamplesInfo_Options_Initialize(_currentSession, _currentGeoData, verComoToolStripMenuItem, lsbSamples, lsbControl);
            }
        }

        void sampleSelected(object sender, EventArgs e)
        {
            ComparisonMethods.SampleSelectedMethod(dgSamplesInfo, sender as ListBoxWithBinding);
        }

        void lsbGroups_SelectedValueChanged(object sender, EventArgs e)
        {
            // A selection that is not a SampleGroup, or no selection, yields null and clears the
            // group label.
            CurrentGroup = lsbGroups.SelectedValue as SampleGroup;
            lbControl.Text = CurrentGroup?.Name ?? "";
        }

        void bAnalyze_SettingPage(object sender, PageChangeEventArgs e)
        {
            startComparison(e);
        }

        void bAddGroup_Click(object sender, EventArgs e)
        {
            var name = txbGroupName.Text;
            // Duplicates are rejected by derived ID, ignoring case, whereas
            // txbGroupName_TextChanged checks the name. An empty name adds nothing.
            var newID = ComparisonMethods.CreateGroupID(name);
            if (name.Length > 0 && !_groups.Any(g => g.ID.Equals(newID, StringComparison.OrdinalIgnoreCase)))
            {
                var newSG = new SampleGroup(newID, name);
                _groups.Add(newSG);
                // Proposes the next free step name from the current group names, starting the
                // suffix at 2.
                txbGroupName.Text = Collections.RenameNextIfExists(LanguageManaging.Eng("Etapa 01", "Step 01"), _groups.Select(g => g.Name), 2);
                lsbGroups.SelectedItem = newSG;
                CurrentGroup = newSG;
                txbGroupName.Focus();
                // A freshly added group is empty, so analysis cannot be ready.
                bAnalyze.Enabled = false;
            }
        }

        void txbGroupName_TextChanged(object sender, EventArgs e)
        {
            bAddGroup.Enabled = (txbGroupName.Text.Length > 0 && !_groups.Where(g => g.Name.Equals(txbGroupName.Text, StringComparison.OrdinalIgnoreCase)).Any());
        }

        void txbGroupName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter without modifiers runs the same path as clicking Add, with a null EventArgs.
            if (e.KeyCode == Keys.Enter && !e.Control && !e.Shift && !e.Alt)
            {
                bAddGroup_Click(this, null);
            }
        }

        private void bRemoveGroup_Click(object sender, EventArgs e)
        {
            if (_currentGroup != null)
            {
                int idx = _groups.IndexOf(_currentGroup);
                _groups.Remove(_currentGroup);
                // Picks the group at the removed position, or the last one if that position is
                // past the end. Removing index 2 of 3 leaves 2 groups, and clamp(2, 0, 1) gives 1.
                // This sets the field rather than the property, so the setter's rebinding does not
                // run here.
                _currentGroup = _groups.Any() ? _groups[idx.Clamp(0, _groups.Count - 1)] : null;
            }
            bAnalyze.Enabled = ReadyToAnalyze;
        }

        void lsbSamples_ItemsTransferred(object sender, ListBoxWithBinding.TransferEventArgs e)
        {
            // Shared by both transfer lists, so moves in either direction refresh readiness.
            bAnalyze.Enabled = ReadyToAnalyze;
        }

        void lsbProbeCols_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the highlighted selection after each click, so only the check marks show
            // which columns are chosen.
            lsbProbeCols.ClearSelected();
        }

        void chbIncludeProbeCols_CheckedChanged(object sender, EventArgs e)
        {
            lsbProbeCols.Enabled = chbIncludeProbeCols.Checked;
        }

        void bOptions_Click(object sender, EventArgs e)
        {
            using (var ana_options = new DiffExpAdvOptions())
            {
                ana_options.CurrentAdjustOption = _adjustOption;
                if (ana_options.ShowDialog() == DialogResult.OK)
                {
                    _adjustOption = ana_options.CurrentAdjustOption;
                }
            }
        }

        void cmsSamples_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sender is ContextMenuStrip csm)
            {
                if (csm.SourceControl is ListBoxWithBinding lsb)
                {
                    // Enabled is assigned and tested in one expression. It requires selected items
                    // in the list that opened the menu and a current group, which the menu text
                    // then names.
                    if(moverParaExperimentoToolStripMenuItem.Enabled = (lsb.SelectedItems.Count > 0 && _currentGroup != null))
                    {
                        moverParaExperimentoToolStripMenuItem.Text = LanguageManaging.Eng("Adicionar a " + _currentGroup.Name, "Add to " + _currentGroup.Name);
                    }
                    else
                    {
                        moverParaExperimentoToolStripMenuItem.Text = LanguageManaging.Eng("Adicionar", "Add");
                    }
                }
            }
        }

        void moverParaExperimentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Always moves samples from lsbSamples to the right-hand list, the one bound to the
            // current group.
            if(lsbSamples.SelectedItems.Count > 0)
            {
                lsbSamples.TransferSelectedItems(LeftRightAlignment.Right);
            }
        }

        void verComo_Click(object sender, EventArgs e)
        {
            // Switching how samples are displayed is handled by ComparisonMethods, which receives
            // both lists so they stay consistent.
            ComparisonMethods.VerComo_TSMI_Click(sender, _currentSession, _currentGeoData, verComoToolStripMenuItem, lsbSamples, lsbControl);
        }
    }
}
