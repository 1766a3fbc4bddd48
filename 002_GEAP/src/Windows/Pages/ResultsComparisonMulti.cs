/*
 * Lets the user build named comparison groups, each with an experiment and a control sample set,
 * choose how the groups are crossed, and run a differential-expression analysis whose results go
 * to the next page. renderGeoData fills the shared sample list and one default group from the
 * current session. Picking a group in lsbGroups sets CurrentGroup, which rebinds the experiment
 * and control list boxes to that group's sample collections, so moving samples edits the group
 * directly. The mode index is kept in _comparisonMode and mirrored in bMode.ImageIndex, which
 * MultipleComparisonMode casts to ComparisonMode. When bAnalyze requests the results page,
 * startComparison expands the groups by mode, runs every comparison in a LoadingWindow and either
 * fills the target page or cancels the page change.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZenlaTra;
using Math = ZenlaTra.Math.Math;
using static TrAnSys.Extensions.Graphics.Paint;
using TrAnSys.Extensions.Data;
using TrAnSys.Extensions.Win;
using TrAnSys.NCBI.Geo;
using GEAP.Transcriptome;
using TrAnSys.NCBI;
using TypeChecker;
using GEAP.Dialogs;
using MessageBoxExLib;
using GEAP.Comparisons;
using System.Net.Http.Headers;
using TrAnSys.Extensions.Algorithms;
using GEAP.Charts;
using GeapCore.Ontologies;
using PopupControl;

namespace GEAP {
    public sealed partial class ComparisonMultiple : Page {
        /// <summary>
        /// Equals ComparisonMode.FirstControl; in that mode the control list stays bound to the
        /// first group's control samples while the experiment list follows the selected group.
        /// </summary>
        private const int FIRSTASCTRLMODE = 1;
        /// <summary>
        /// Bound as lsbGroups.DataSource, so adding or removing here updates the list box; it is
        /// created only when renderGeoData finds a session.
        /// </summary>
        private BindingList<Comparison> _groups;
        private AnalysisSession _currentSession;
        private GeoData _currentGeoData;
        private BindingList<Sample> _samplesAvailable;
        /// <summary>
        /// Backing field for CurrentGroup; bRemoveGroup_Click writes it directly, skipping the
        /// setter's rebinding.
        /// </summary>
        private Comparison _currentGroup;
        private ComparisonMultiModes _modesContent;
        /// <summary>
        /// Popup that hosts _modesContent and is shown under bMode to pick a comparison mode.
        /// </summary>
        private Popup _modes;
        /// <summary>
        /// Index from 0 to 4 matching ComparisonMode and the order of images in
        /// imglsComparisonModes; it starts at 0, OnePerGroup.
        /// </summary>
        private int _comparisonMode;
        

        /// <summary>
        /// Expands _groups into the final comparison list by mode. With n groups, Lateral or
        /// Crossed yields n + n(n-1) comparisons and Combinatorial n + 2n(n-1); for groups A, B, C
        /// in Lateral: A, A(E) X B(E), A(C) X B(C), A(E) X C(E), A(C) X C(C), B, B(E) X C(E), B(C)
        /// X C(C), C, nine in total.
        /// </summary>
        private void startComparison(PageChangeEventArgs e) {
            using (LoadingWindow comparingLoading = new LoadingWindow()) {
                ComparisonMode currMode = MultipleComparisonMode;
                List<Comparison> finalGroups = new List<Comparison>();
                List<ComparisonResult> compResults = new List<ComparisonResult>();
                for (int i = 0; i < _groups.Count; i++) {
                    Comparison currGroup = _groups[i];
                    if(currMode == ComparisonMode.OnePerGroup || currMode == ComparisonMode.Lateral || currMode == ComparisonMode.Crossed || currMode == ComparisonMode.Combinatorial) {
                        finalGroups.Add(currGroup);
                    } else if(currMode == ComparisonMode.FirstControl) {
                        // Pairs each group's experiment with group 0's control, so group 0 itself
                        // is compared with its own control.
                        finalGroups.Add(new Comparison(currGroup.Name, currGroup.MatrixObjectName, currGroup.ExperimentGroup, _groups[0].ControlGroup));
                    }
                    if(currMode == ComparisonMode.Lateral || currMode == ComparisonMode.Combinatorial) {
                        // Starting at i + 1 visits each unordered pair of groups once.
                        for (int j = i + 1; j < _groups.Count; j++) {
                            finalGroups.Add(new Comparison(currGroup.Name + "(E) X " + _groups[j].Name + "(E)", currGroup.MatrixObjectName, currGroup.ExperimentGroup, _groups[j].ExperimentGroup));
                            finalGroups.Add(new Comparison(currGroup.Name + "(C) X " + _groups[j].Name + "(C)", currGroup.MatrixObjectName, currGroup.ControlGroup, _groups[j].ControlGroup));
                        }
                    }
                    if (currMode == ComparisonMode.Crossed || currMode == ComparisonMode.Combinatorial) {
                        for (int j = i + 1; j < _groups.Count; j++) {
                            finalGroups.Add(new Comparison(currGroup.Name + "(E) X " + _groups[j].Name + "(C)", currGroup.MatrixObjectName, currGroup.ExperimentGroup, _groups[j].ControlGroup));
                            // Crossed adds both directions of each pair, since E of one group
                            // against C of the other is not the same test as the reverse.
                            finalGroups.Add(new Comparison(_groups[j].Name + "(E) X " + currGroup.Name + "(C)", currGroup.MatrixObjectName, _groups[j].ExperimentGroup, currGroup.ControlGroup));
                        }
                    }
                }
                // Platform columns are appended only if the list is enabled (platform columns
                // exist and the checkbox is ticked), the session has a platform matrix, and at
                // least one column is checked.
                bool probeCols = lsbProbeCols.Enabled && _currentSession.HasPlatformMatrix && lsbProbeCols.CheckedItems.Count > 0;
                List<string> probeColsNames = probeCols ? lsbProbeCols.CheckedItems.Cast<string>().ToList() : null;
                int compCount = finalGroups.Count;
                int currComp = 1;
                // Each work item captures the shared compResults list and currComp counter; every
                // comparison adds one result and advances the counter.
                foreach (Comparison comp in finalGroups)
                    comparingLoading.AddWork((LoadingWindow.ProcessArgs args) => {
                        // currComp starts at 1 and grows after each item, so with 4 comparisons
                        // the reports read 25, 50, 75 and 100 percent.
                        args.ReportWorkProgress(100.0 * currComp / compCount, LanguageManaging.Eng("Comparando","Comparing")+": " + comp.Name);
                        ComparisonResult result = ComparisonResult.GetResultsFrom(comp, _adjustOption);
                        result.CreatePlots(new Rectangle(0, 0, 360, 280), Charts.PlotMethods.PlotDefInnerMargin);
                        compResults.Add(result);
                        currComp++;
                        return DialogResult.OK;
                    }, false, 100.0); 
                if (probeCols)
                    comparingLoading.AddWork(ComparisonMethods.GetPlatformColumnsAppendMethod(compResults, _currentSession, probeColsNames), false, 50.0);
                // Results reach the target page only when the loading dialog ends with OK; any
                // other result sets e.Cancel so the page does not change.
                if (comparingLoading.ShowDialog() == DialogResult.OK) {
                    foreach (ComparisonResult res in compResults)
                        (e.TargetPage as ResultsComparisonMultiTemp).AddResult(res);
                    (e.TargetPage as ResultsComparisonMultiTemp).RenderResults();
                    e.Cancel = false;
                } else
                    e.Cancel = true;
            }
        }

        private Comparison CurrentGroup {
            get {
                return _currentGroup;
            }
            // bRemoveGroup.Enabled doubles as the non-null test for value. In FirstControl mode an
            // already bound control list is left alone, so it keeps showing group 0's controls
            // whichever group is selected; clearing to null likewise keeps it in that mode.
            set {
                lsbExperiment.BeginUpdate();
                lsbControl.BeginUpdate();
                panelExp.Enabled = panelCtrl.Enabled = bRemoveGroup.Enabled = value != null;
                if (bRemoveGroup.Enabled) {
                    lsbExperiment.BindToSource(value.ExperimentGroup.Samples, "DisplayName", "ID");
                    lsbSamples.LeftListBox = lsbExperiment;
                    if (lsbControl.DataSource == null || _comparisonMode != FIRSTASCTRLMODE) {
                        lsbControl.BindToSource(value.ControlGroup.Samples, "DisplayName", "ID");
                        lsbSamples.RightListBox = lsbControl;
                    }
                } else {
                    lsbExperiment.DataSource = null;
                    if (_comparisonMode != FIRSTASCTRLMODE) lsbControl.DataSource = null;
                    lsbSamples.LeftListBox = lsbSamples.RightListBox = null;
                }
                lsbExperiment.EndUpdate();
                lsbControl.EndUpdate();
                _currentGroup = value;
            }
        }

        /// <summary>
        /// True when at least one group exists and every group has experiment samples; controls are
        /// required of every group, except in FirstControl mode, where only group 0's control must
        /// be non-empty.
        /// </summary>
        private bool ReadyToAnalyze {
            get {
                return _groups.Count > 0 && _groups.All(g => g.ExperimentGroup.Count > 0 && (_comparisonMode == FIRSTASCTRLMODE ? _groups[0].ControlGroup.Count > 0 : g.ControlGroup.Count > 0));
            }
        }

        /// <summary>
        /// Depends on the image list order matching the enum: images 0 to 4 are the single,
        /// one-to-all, lateral, crossed and combinatorial icons.
        /// </summary>
        public ComparisonMode MultipleComparisonMode {
            get {
                return (ComparisonMode)bMode.ImageIndex;
            }
        }

        /// <summary>
        /// P-value adjustment name passed to ComparisonResult.GetResultsFrom; starts as "fdr" and
        /// changes only through the options dialog.
        /// </summary>
        private string _adjustOption = "fdr";
        public ComparisonMultiple(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl) {
            InitializeComponent();
            DoubleBuffered = true;
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            // Clicking any radio button in the mode popup sets bMode's text and applies the new
            // mode through modes_Closed with null arguments.
            _modes = new Popup(_modesContent = new ComparisonMultiModes()) {
                AllowTransparency = false
            };
            _modes.Opened += modes_Opened;
            _modes.Opening += modes_Opening;
            _modes.GotFocus += modes_Focused;
            foreach (RadioButton rb in _modesContent.Controls.OfType<RadioButton>())
                rb.Click += (s, e) => {
                    bMode.Text = (s as RadioButton).Text;
                    modes_Closed(s, null);
                };
            // Runs after InitializeComponent because it fills the list boxes created there.
            renderGeoData();
        }
        /// <summary>
        /// Does nothing without a current session. Otherwise it creates one default group, binds
        /// all samples to lsbSamples and lists the platform columns, putting each column that
        /// matches "Gene Symbol" or "gene_symbol" (any case) at the top and checked, and every
        /// other column unchecked at the end.
        /// </summary>
        private void renderGeoData() {
            if (ParentPageControl?.CurrentSession != null) {
                _currentSession = ParentPageControl.CurrentSession;
                _currentGeoData = _currentSession.Data;
                _samplesAvailable = new BindingList<Sample>();
                _groups = new BindingList<Comparison>();
                _groups.Add(new Comparison(LanguageManaging.Eng("Grupo 01","Group 01"), _currentSession.R_SeriesMatrix_Name));
                lsbGroups.BeginUpdate();
                lsbGroups.DataSource = _groups;
                lsbGroups.DisplayMember = "Name";
                lsbGroups.EndUpdate();
                foreach (Sample sample in _currentGeoData.Samples)
                    _samplesAvailable.Add(sample);
                lsbSamples.BeginUpdate();
                lsbSamples.BindToSource(_samplesAvailable, "DisplayName", "ID");
                lsbSamples.EndUpdate();
                // The assignment inside the condition enables both probe-column controls only when
                // the data has platform columns.
                if (chbIncludeProbeCols.Enabled = lsbProbeCols.Enabled = _currentGeoData.PlatformColumns.Count > 0) {
                    foreach (string pc in _currentGeoData.PlatformColumns) {
                        if (Regex.IsMatch(pc, @"(?i)^Gene[\s_]Symbol$")) {
                            lsbProbeCols.Items.Insert(0, pc);
                            lsbProbeCols.SetItemChecked(0, true);
                        } else
                            lsbProbeCols.Items.Add(pc);
                    }
                }
                Comparisons.ComparisonMethods.SamplesInfo_Options_Initialize(_currentSession, _currentGeoData, verComoToolStripMenuItem, new ListBoxWithBinding[] { lsbSamples, lsbExperiment, lsbControl });
            }
        }
        private void sampleSelected(object sender, EventArgs e) => ComparisonMethods.SampleSelectedMethod(dgSamplesInfo, sender as ListBoxWithBinding);
        /// <summary>
        /// Handles transfers in any of the three list boxes, so bAnalyze follows ReadyToAnalyze
        /// after every move.
        /// </summary>
        private void afterTransfer(object sender, ListBoxWithBinding.TransferEventArgs e) {
            bAnalyze.Enabled = ReadyToAnalyze;
        }
        private void bAnalyze_SettingPage(object sender, PageChangeEventArgs e) => startComparison(e);
        private void lsbGroups_SelectedValueChanged(object sender, EventArgs e) {
            CurrentGroup = lsbGroups.SelectedValue as Comparison;
            if (CurrentGroup != null) {
                // The Tag text carries the remove button's description of the selected group.
                bRemoveGroup.Tag = ">Remove o grupo de comparação selecionado (" + CurrentGroup.Name + ")";
            } else {
                bRemoveGroup.Tag = ">";
            }
        }
        /// <summary>
        /// Rejects an empty name or one whose derived group ID matches an existing ID,
        /// case-insensitively. On success it suggests a fresh default name, selects the new group
        /// and disables bAnalyze, since the new group has no samples yet.
        /// </summary>
        private void bAddGroup_Click(object sender, EventArgs e) {
            string newName = txbGroupName.Text;
            if (newName.Length > 0 && !_groups.Any(g => g.ID.Equals(ComparisonMethods.CreateGroupID(newName), StringComparison.OrdinalIgnoreCase))) {
                Comparison newGroup = new Comparison(newName, _currentSession.R_SeriesMatrix_Name);
                _groups.Add(newGroup);
                txbGroupName.Text = TrAnSys.Extensions.Data.Collections.RenameNextIfExists(LanguageManaging.Eng("Grupo 01", "Group 01"), _groups.Select(g => g.Name), 2);
                lsbGroups.SelectedItem = newGroup;
                CurrentGroup = newGroup;
                txbGroupName.Focus();
                bAnalyze.Enabled = false;
            }
        }

        private void txbGroupName_TextChanged(object sender, EventArgs e) {
            // Checks names case-insensitively, while bAddGroup_Click checks the derived group ID.
            if ((bAddGroup.Enabled = txbGroupName.Text.Length > 0 && !_groups.Where(g => g.Name.Equals(txbGroupName.Text, StringComparison.OrdinalIgnoreCase)).Any())) {
                SetHelpText(bAddGroup, "Adiciona grupo de comparação com o nome " + txbGroupName.Text, "Adds a comparison group named " + txbGroupName.Text);
            } else {
                SetHelpText(bAddGroup, "Este nome é inválido ou já existe, portanto não pode adicionar o grupo", "This group name is invalid or already exists");
            }
        }

        /// <summary>
        /// Keeps the selection at the same position: removing index 2 of three groups leaves two,
        /// and Clamp(2, 0, 1) picks index 1, the new last group; with no groups left the current
        /// group becomes null.
        /// </summary>
        private void bRemoveGroup_Click(object sender, EventArgs e) {
            if (_currentGroup != null) {
                int indexOfGroup = _groups.IndexOf(_currentGroup);
                _groups.Remove(_currentGroup);
                _currentGroup = _groups.Any() ? _groups[Math.Clamp(indexOfGroup, 0, _groups.Count - 1)] : null;
            }
            bAnalyze.Enabled = ReadyToAnalyze;
        }

        private void lsbGroups_SelectedIndexChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Enter with no modifier key acts as a click on the add button.
        /// </summary>
        private void txbGroupName_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.Enter && !e.Control && !e.Shift && !e.Alt)
                bAddGroup_Click(this, null);
        }

        private void bMode_Click(object sender, EventArgs e) {
            Button bMode = sender as Button;
            ParentForm.SuspendLayout();
            ParentPageControl.SuspendLayout();
            SuspendLayout();
            // Right-aligns the popup with bMode and places it just below: x = bMode.Width - popup
            // width, y = bMode.Height.
            _modes.Show(bMode, new Point(bMode.Width - _modes.Width, bMode.Height));
            ParentForm.ResumeLayout();
            ParentPageControl.ResumeLayout();
            ResumeLayout();
        }

        private void modes_Opening(object sender, EventArgs e) {
        }
        private void modes_Opened(object sender, EventArgs e) {
        }
        private void modes_Focused(object sender, EventArgs e) {
            ParentForm.Invalidate(true);
        }
        /// <summary>
        /// With more than one group, switching into FirstControl rebinds the control list to group
        /// 0's controls and switching out of it rebinds it to the current group's controls; other
        /// switches keep the binding.
        /// </summary>
        private void modes_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
            int newMode = _modesContent.SelectedMode;
            if (_groups.Count > 1) {
                if(newMode == ComparisonMultiple.FIRSTASCTRLMODE && _comparisonMode != ComparisonMultiple.FIRSTASCTRLMODE) {
                    lsbControl.BindToSource(_groups[0].ControlGroup.Samples, "DisplayName", "ID");
                    lsbSamples.RightListBox = lsbControl;
                } else if(newMode != ComparisonMultiple.FIRSTASCTRLMODE && _comparisonMode == ComparisonMultiple.FIRSTASCTRLMODE) {
                    lsbControl.BindToSource(_currentGroup.ControlGroup.Samples, "DisplayName", "ID");
                    lsbSamples.RightListBox = lsbControl;
                }
            }
            _comparisonMode = newMode;
            // Setting the image index also changes what MultipleComparisonMode returns to
            // startComparison.
            bMode.ImageIndex = _comparisonMode;
            switch (_comparisonMode) {
                case 0:
                    SetHelpText(bMode, "Para cada grupo, compara as amostras de Experimento X Controle", "For each group, compares the samples between Experiment VS Control");
                    break;
                case 1:
                    SetHelpText(bMode, "Para cada grupo, compara o conjunto Experimento com o conjunto Controle do primeiro grupo", "For each group, compares each Experiment group with the Control from the first group");
                    break;
                case 2:
                    SetHelpText(bMode, "Além de Experimento (E) X Controle (C), compara E X E e C X C com os demais grupos", "Besides Experiment (E) VS Control (C) comparisons, compares E X E and C X C between the remaining groups");
                    break;
                case 3:
                    SetHelpText(bMode, "Além de Experimento X Controle, compara Experimento X Controle com os demais grupos", "Besides Experiment VS Control comparisons, compares Experiment VS Control between the remaining groups");
                    break;
                case 4:
                    SetHelpText(bMode, "Realiza todas as possibilidades de comparação, incluindo lateral e cruzada", "Performs all combinations of comparisons, including lateral and crossed");
                    break;
            }
        }

        /// <summary>
        /// Clearing the selection leaves only the check marks visible, since clicking toggles a
        /// check.
        /// </summary>
        private void lsbProbeCols_SelectedIndexChanged(object sender, EventArgs e) {
            lsbProbeCols.ClearSelected();
        }

        /// <summary>
        /// Disabling the list also turns off the probe-column step in startComparison.
        /// </summary>
        private void chbIncludeProbeCols_CheckedChanged(object sender, EventArgs e) {
            lsbProbeCols.Enabled = chbIncludeProbeCols.Checked;
        }
        /// <summary>
        /// The adjustment option changes only when the dialog closes with OK.
        /// </summary>
        private void bOptions_Click(object sender, EventArgs e) {
            using (DiffExpAdvOptions diffOptDialog = new DiffExpAdvOptions()) {
                diffOptDialog.CurrentAdjustOption = _adjustOption;
                if (diffOptDialog.ShowDialog() == DialogResult.OK) {
                    _adjustOption = diffOptDialog.CurrentAdjustOption;
                }
            }
        }
        private void cmsSamples_Opening(object sender, CancelEventArgs e) {
            if (sender is ContextMenuStrip cms && cms.SourceControl is ListBoxWithBinding lbwb) {
                // Both move commands need a selection in the list that opened the menu and a
                // current group to receive the samples.
                moverParaControleToolStripMenuItem.Enabled = moverParaExperimentoToolStripMenuItem.Enabled = lbwb.SelectedItems.Count > 0 && _currentGroup != null;
            }
        }
        /// <summary>
        /// Left moves into lsbExperiment, which is the samples list's LeftListBox.
        /// </summary>
        private void moverParaExperimentoToolStripMenuItem_Click(object sender, EventArgs e) {
            if (lsbSamples.SelectedItems.Count > 0)
                lsbSamples.TransferSelectedItems(LeftRightAlignment.Left);
        }
        /// <summary>
        /// Right moves into lsbControl, which is the samples list's RightListBox.
        /// </summary>
        private void moverParaControleToolStripMenuItem_Click(object sender, EventArgs e) {
            if (lsbSamples.SelectedItems.Count > 0)
                lsbSamples.TransferSelectedItems(LeftRightAlignment.Right);
        }

        private void verComo_Click(object sender, EventArgs e) {
            ComparisonMethods.VerComo_TSMI_Click(sender, _currentSession, _currentGeoData, verComoToolStripMenuItem, new ListBoxWithBinding[] { lsbSamples, lsbControl, lsbExperiment });
        }

        /// <summary>
        /// Values equal bMode.ImageIndex, _modesContent.SelectedMode and the case numbers in
        /// modes_Closed.
        /// </summary>
        public enum ComparisonMode : int {
            OnePerGroup = 0,
            FirstControl = 1,
            Lateral = 2,
            Crossed = 3,
            Combinatorial = 4
        }
    }
}
