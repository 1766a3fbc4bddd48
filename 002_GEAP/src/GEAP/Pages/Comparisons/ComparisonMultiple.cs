/*
 * Lets the user build several named comparison groups, each with an experiment and a control
 * sample set, choose how groups are combined, and run all the resulting differential-expression
 * comparisons. Groups live in one binding list shown in the groups list box. Selecting a group
 * rebinds the experiment and control list boxes to that group's own sample collections, so
 * transferring samples edits the group directly. The mode picked in a popup is stored both in a
 * field and in the mode button's image index. At start, prepareComparisons expands the groups into
 * the final comparison list, and startComparison runs them in a loading window before handing the
 * results to the results page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Charts;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.Improved;
using GEAP.Enums.DiffExp;
using GEAP.Forms.Dialog;
using GEAP.Pages.Results;
using GeapCommon.Extensions;
using GeapSDK.Data;
using GeapSDK.Language;
using GeapUI.Controls;
using GeapUI.Drawing;
using GeapUI.Paging;
using PopupControl;

namespace GEAP.Pages.Comparisons
{
    public sealed class ComparisonMultiple : ComparisonBase
    {
        /// <summary>
        /// The numeric values matter: MultipleComparisonMode casts bMode.ImageIndex to this enum
        /// and modes_Closed writes the cast value back, so each value must match the image order
        /// set in InitializeComponent (0 to 4).
        /// </summary>
        public enum ComparisonMode { OnePerGroup = 0, FirstControl = 1, Lateral = 2, Crossed = 3, Combinatorial = 4 }

        /// <summary>
        /// Ordered list of comparison groups. Index 0 is the group whose control set every group
        /// shares in FirstControl mode. It becomes lsbGroups' DataSource in OnRenderExperimentData,
        /// so adds, removes and moves appear in the list box.
        /// </summary>
        private readonly BindingList<Comparison> _groups;
        
        private readonly Popup _modes;
        private readonly ComparisonMultiModes _modesContent;
        /// <summary>
        /// Mode last applied by modes_Closed. CurrentGroup, ReadyToAnalyze and modes_Closed read
        /// this field, while prepareComparisons reads the button's image index; modes_Closed sets
        /// both together.
        /// </summary>
        private ComparisonMode                _comparisonMode;
        /// <summary>
        /// Backing field for CurrentGroup. Changing it through the property is what rebinds the
        /// sample list boxes.
        /// </summary>
        private Comparison                    _currentGroup;

        private IContainer            components;
        private BindingListBoxButton  bFullLeft;
        private BindingListBox        lsbExperiment;
        private BindingListBoxButton  bFullLeftBack;
        private BindingListBoxButton  bLeftBack;
        private BindingListBoxButton  bLeft;
        private Label                 lbExperiment;
        private Label                 lbTip;
        private ListBox               lsbGroups;
        private Label                 lbGroups;
        private TextBox               txbGroupName;
        private Label                 lbGroupName;
        private Button                bAddGroup;
        private Button                bRemoveGroup;
        private GroupBox              gbNewGroup;
        private Button                bMode;
        private Label                 lbMode;
        private ImageList             imglsComparisonModes;
        private Panel                 panelComparison;
        private ToolTip               ttComparisonMode;
        private Panel                 panelCtrl;
        private Panel                 panelExp;
        private Panel                 panel1;
        private ContextMenuStrip      cmsGroups;
        private ToolStripMenuItem     moveUpToolStripMenuItem;
        private ToolStripMenuItem     moveDownToolStripMenuItem;
        private ToolStripSeparator    tssGroups;
        private ToolStripMenuItem     removeGroupToolStripMenuItem;
        private DocControl            docControlSmps;

        /// <summary>
        /// Work items run only when ShowDialog is called. The page change goes ahead (e.Cancel
        /// false) only when the dialog returns OK; any other result cancels it and the results are
        /// discarded.
        /// </summary>
        private void startComparison(PageChangeEventArgs e)
        {
            using (var wd = new LoadingWindow())
            {
                var completedComps     = prepareComparisons(_groups);
                var compResults        = new List<ComparisonResult>();
                // Probe columns are appended only if the list is enabled, the session has a
                // platform matrix and at least one column is checked.
                var useProbeCols       = lsbProbeCols.Enabled && _currentSession.HasPlatformMatrix && lsbProbeCols.CheckedItems.Count > 0;
                var selectedProbeCols  = useProbeCols
                                             ? lsbProbeCols.CheckedItems.Cast<string>()
                                                           .ToList()
                                             : null;
                var compCount      = completedComps.Count;
                // A single counter is shared by every queued lambda and advanced after each one.
                // With 4 comparisons, the work items report 25%, 50%, 75% and 100% as each starts.
                var currComp       = 1;

                ClearCodeBuilder();
                foreach (var comp in completedComps)
                {
                    // Since C# 5 each foreach iteration gets a fresh comp, so each work item
                    // captures its own comparison.
                    wd.AddWork(args =>
                               {
                                   args.ReportWorkProgress(100.0 * currComp / compCount, LanguageManaging.Eng("Comparando", "Comparing") + ": " + comp.Name);
                                   var result = ComparisonResult.GetResultsFrom(comp, _compPars, CurrentSession);
                                   // Plots are built inside the work item at a fixed 364 by 284
                                   // rectangle, so each result reaches the results page with its
                                   // plots already made.
                                   result.CreatePlots(new Rectangle(0, 0, 364, 284), PlotMethods.PlotDefInnerMargin);
                                   compResults.Add(result);
                                   ++currComp;
                                   return DialogResult.OK;
                               }, false, 100);
                }

                // Queued after every comparison item. The checked column names were copied to a
                // list before any work runs.
                if (useProbeCols)
                {
                    wd.AddWork(ComparisonMethods.GetPlatformColumnsAppendMethod(compResults, _currentSession, selectedProbeCols), false, 50);
                }
                
                if (wd.ShowDialog() == DialogResult.OK)
                {
                    // Results are pushed only when the target page is a
                    // ResultsComparisonMultiTemp. On any other target the page change still
                    // proceeds uncancelled.
                    if (e.TargetPage is ResultsComparisonMultiTemp rcm)
                    {
                        rcm.AddResults(compResults);
                        rcm.CompType             = ComparisonType.Multiple;
                        rcm.ComparisonParameters = _compPars;
                        rcm.RenderResults();
                    }

                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Expands groups by mode. For groups A, B and C in Lateral mode, the output is A, A(E) X
        /// B(E), A(C) X B(C), A(E) X C(E), A(C) X C(C), B, B(E) X C(E), B(C) X C(C), C, which is 9
        /// comparisons (n + n(n-1)). Combinatorial adds two crossed comparisons per pair, giving 15
        /// for three groups.
        /// </summary>
        private List<Comparison> prepareComparisons(IReadOnlyList<Comparison> compGroups)
        {
            var compMode   = MultipleComparisonMode;
            var completeComparisons = new List<Comparison>();
            
            for (int i = 0; i < compGroups.Count; ++i)
            {
                var comp = compGroups[i];
                if (compMode == ComparisonMode.OnePerGroup || compMode == ComparisonMode.Lateral || compMode == ComparisonMode.Crossed || compMode == ComparisonMode.Combinatorial)
                {
                    // For these modes the original group objects are added and tagged "Main" in
                    // place, not copied.
                    comp.ComparisonGroup = "Main";
                    completeComparisons.Add(comp);
                }
                else if (compMode == ComparisonMode.FirstControl)
                {
                    // Every group, including the first, gets a new comparison pairing its own
                    // experiment with the first group's control set.
                    completeComparisons.Add(new Comparison(comp.Name, comp.MatrixObjectName, comp.ExperimentGroup, compGroups[0].ControlGroup));
                }

                if (compMode == ComparisonMode.Lateral || compMode == ComparisonMode.Combinatorial)
                {
                    // Only pairs with j > i are visited, so each unordered pair of groups is
                    // handled once.
                    for (int j = i + 1; j < compGroups.Count; j++)
                    {
                        // The experiment-vs-experiment and control-vs-control comparisons take
                        // their matrix name from group i.
                        completeComparisons.Add(new Comparison(comp.Name + "(E) X " + compGroups[j].Name + "(E)", comp.MatrixObjectName, comp.ExperimentGroup, compGroups[j].ExperimentGroup) { ComparisonGroup = "Lateral" });
                        completeComparisons.Add(new Comparison(comp.Name + "(C) X " + compGroups[j].Name + "(C)", comp.MatrixObjectName, comp.ControlGroup, compGroups[j].ControlGroup)         { ComparisonGroup = "Lateral" });
                    }
                }
                if (compMode == ComparisonMode.Crossed || compMode == ComparisonMode.Combinatorial)
                {
                    for (int j = i + 1; j < compGroups.Count; j++)
                    {
                        completeComparisons.Add(new Comparison(comp.Name + "(E) X " + compGroups[j].Name + "(C)", comp.MatrixObjectName, comp.ExperimentGroup, compGroups[j].ControlGroup) { ComparisonGroup = "Crossed" });
                        // Crossed runs both ways for the pair: i's experiment against j's control,
                        // and j's experiment against i's control.
                        completeComparisons.Add(new Comparison(compGroups[j].Name + "(E) X " + comp.Name + "(C)", comp.MatrixObjectName, compGroups[j].ExperimentGroup, comp.ControlGroup) { ComparisonGroup = "Crossed" });
                    }
                }
            }
            // IDs are refreshed on every output comparison once names and groups are final.
            completeComparisons.ForEach(comp => comp.UpdateID());
            
            return completeComparisons;
        }

        public ComparisonMultiple(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            // Must exist before the group name text is set below, because the TextChanged handler
            // wired in InitializeComponent queries _groups.
            _groups = new BindingList<Comparison>();

            InitializeComponent();

            // Clicking a radio button in the popup copies its text to bMode and calls modes_Closed
            // directly, which is where the mode is applied.
            _modes = new Popup(_modesContent = new ComparisonMultiModes()) {AllowTransparency = false};
            _modes.Opened  += modes_Opened;
            _modes.Opening += modes_Opening;
            _modes.GotFocus += modes_Focused;
            foreach (var mode in _modesContent.Controls.OfType<RadioButton>())
            {
                mode.Click += (s, e) =>
                              {
                                  bMode.Text = (s as RadioButton)?.Text ?? "";
                                  modes_Closed(s, null);
                              };
            }

            lsbExperiment.ContextMenuStrip =  cmsSamples;

            txbGroupName.Text = LanguageManaging.Eng("Grupo 01", "Group 01");
            txbGroupName.Focus();
            txbGroupName.SelectAll();

            CurrentGroup = null;
        }

        /// <summary>
        /// Derived from the button image, which modes_Closed keeps equal to _comparisonMode.
        /// </summary>
        public ComparisonMode MultipleComparisonMode => (ComparisonMode)bMode.ImageIndex;

        public override DocControl PrimaryDocumentation => docControlSmps;

        /// <summary>
        /// The setter rebinds the experiment list to the group's experiment samples and the control
        /// list to that group's control samples, or to the first group's in FirstControl mode. It
        /// then reconnects both to the central sample list for transfers. Setting the same
        /// reference is a no-op. Null disables both panels and unbinds, but in FirstControl mode
        /// the shared control stays bound.
        /// </summary>
        private Comparison CurrentGroup
        {
            get => _currentGroup;
            set
            {
                if(ReferenceEquals(value, _currentGroup)) return;

                lsbExperiment.BeginUpdate();
                lsbControl.BeginUpdate();
                bool hasGroup;
                bRemoveGroup.Enabled = hasGroup = panelExp.Enabled = panelCtrl.Enabled = value != null;
                if (hasGroup)
                {
                    lsbExperiment.BindToSource(value.ExperimentGroup.Samples, "DisplayName", "ColumnID");
                    lsbSamples.LeftListBox = lsbExperiment;
                    // Take(1).DefaultIfEmpty(value).First() yields the first group when any exist,
                    // or else the selected group itself.
                    var ctrlSmp = _comparisonMode == ComparisonMode.FirstControl
                                      ? _groups.Take(1).DefaultIfEmpty(value).First().ControlGroup.Samples
                                      : value.ControlGroup.Samples;
                    // Skips rebinding when the list already shows this collection, for example
                    // when switching groups in FirstControl mode while the first group's control
                    // stays on screen.
                    if (!ReferenceEquals(lsbControl.DataSource, ctrlSmp))
                    {
                        lsbControl.BindToSource(ctrlSmp, "DisplayName", "ColumnID");
                        lsbSamples.RightListBox = lsbControl;
                    }
                }
                else
                {
                    lsbExperiment.DataSource = null;
                    if(_comparisonMode != ComparisonMode.FirstControl)
                        lsbControl.DataSource = null;
                    lsbSamples.LeftListBox = null;
                    lsbSamples.RightListBox = null;
                }
                lsbExperiment.EndUpdate();
                lsbControl.EndUpdate();

                _currentGroup = value;
            }
        }
        /// <summary>
        /// True when there is at least one group and each group has a non-empty experiment set plus
        /// a non-empty control set. The control set is the group's own, or the first group's in
        /// FirstControl mode. For example, in FirstControl mode a second group with an empty
        /// control still passes if group 0's control has samples.
        /// </summary>
        private bool ReadyToAnalyze => _groups.Count > 0 && _groups.All(g => g.ExperimentGroup.Count > 0 && (_comparisonMode == ComparisonMode.FirstControl ? _groups[0].ControlGroup.Count > 0 : g.ControlGroup.Count > 0));

        public override IEnumerable<DocControl> GetDocumentations()
        {
            yield return docControlSmps;
            yield return pageDocCtrl;
            yield return docControlCms;
        }

        protected override void CreatingParameters()
        {
            _compPars = new ComparisonParameters();
        }

        protected override bool GetCanStartAnalysis()
        {
            return ReadyToAnalyze;
        }

        protected override Control[] GetListBoxControls()
        {
            return new Control[] { lsbSamples, lsbExperiment, lsbControl};
        }

        protected override IEnumerable<string> GetSampleGroupNames() => _groups.Select(g => g.Name);

        /// <summary>
        /// Places samples by index into groups keyed by name, creating missing groups. Each entry's
        /// bool selects experiment when true. experimentAsTrue false swaps the two targets, so true
        /// entries land in the control set.
        /// </summary>
        private protected override void GroupSamplesByIndexes(IReadOnlyDictionary<string, List<(int smpCol, bool)>> groups, bool experimentAsTrue)
        {
            base.GroupSamplesByIndexes(groups, experimentAsTrue);

            var (experimentFunc, controlFunc) = experimentAsTrue
                                                    ? ((Func<Comparison, SampleGroup>)(comp => comp.ExperimentGroup),
                                                       (Func<Comparison, SampleGroup>)(comp => comp.ControlGroup))
                                                    : ((Func<Comparison, SampleGroup>)(comp => comp.ControlGroup),
                                                       (Func<Comparison, SampleGroup>)(comp => comp.ExperimentGroup));
            // Paired handling applies only when dual-channel constraint is on and at least one
            // available sample is constrained.
            var moveConstrainedSamples = ConstraintDualChannelSamples && _samplesAvailable.Any(smp => smp.IsConstrained);
            
            lsbGroups.BeginUpdate();
            lsbControl.BeginUpdate();
            lsbExperiment.BeginUpdate();
            foreach (var (groupKey, comparison) in groups.Keys.Select(k => (k, getOrCreateGroup(k))))
            {
                IEnumerable<(int index, bool isExpGroup)> groupSamples = groups[groupKey];
                if (moveConstrainedSamples)
                {
                    // OrderBy is stable, so experiment-flagged entries come first and keep their
                    // relative order.
                    groupSamples = groupSamples.OrderBy(g => g.isExpGroup ? 0 : 1);
                }
                foreach (var (sampleIndex, isExpGroup) in groupSamples)
                {
                    // Indexes outside the available samples are ignored.
                    if (_samplesAvailable.HasIndex(sampleIndex))
                    {
                        var sampleGroup = isExpGroup ? experimentFunc(comparison) : controlFunc(comparison);
                        var sample = _samplesAvailable[sampleIndex];
                        // For a sample with a constrained partner, the pair is added only from an
                        // experiment-flagged entry, with the partner going to the opposite set.
                        // Control-flagged entries, and pairs already present on either side, are
                        // skipped.
                        if (moveConstrainedSamples && sample.ConstrainedSample is { } consSmp)
                        {
                            var consSampleGroup = !isExpGroup ? experimentFunc(comparison) : controlFunc(comparison);
                            if (sampleGroup.Contains(consSmp) || consSampleGroup.Contains(sample) || !isExpGroup)
                                continue;
                            consSampleGroup.Samples.Add(consSmp);
                        }
                        sampleGroup.Samples.Add(sample);
                    }
                }
            }
            lsbGroups.EndUpdate();
            lsbControl.EndUpdate();
            lsbExperiment.EndUpdate();
            // Selecting the last group fires SelectedIndexChanged, which updates CurrentGroup.
            // With no groups the index becomes -1.
            lsbGroups.SelectedIndex = lsbGroups.Items.Count - 1;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ParentPageControl?.Refresh();
        }

        protected override void OnRenderExperimentData(AnalysisSession session)
        {
            base.OnRenderExperimentData(session);

            lsbGroups.BeginUpdate();
            lsbGroups.DataSource = _groups;
            lsbGroups.DisplayMember = "Name";
            lsbGroups.EndUpdate();

            txbGroupName.Focus();
            txbGroupName.SelectAll();
        }

        protected override void OnStartingComparison(PageChangeEventArgs e)
        {
            base.OnStartingComparison(e);
            startComparison(e);
        }

        #region Implementation of event handlers

        /// <summary>
        /// Experiment-list transfers change group contents, so the analyze button is re-evaluated
        /// before the shared handling.
        /// </summary>
        private void afterTransfer(object sender, BindingListBox.TransferredEventArgs e)
        {
            bAnalyze.Enabled = ReadyToAnalyze;
            lsbSamples_ItemsTransferred_base(sender, e);
        }

        /// <summary>
        /// createNewGroup returns null for an empty name or a duplicate ID, and then nothing
        /// changes.
        /// </summary>
        private void bAddGroup_Click(object sender, EventArgs e)
        {
            var name = txbGroupName.Text;
            var newGroup = createNewGroup(name);
            if(newGroup is null) return;
            
            _groups.Add(newGroup);
            // Suggests the next default name, checked against the names now in the list.
            txbGroupName.Text = LanguageManaging.Eng("Grupo 01", "Group 01").RenameNextIfExists(_groups.Select(g => g.Name), 2);
            lsbGroups.SelectedItem = newGroup;

            CurrentGroup = newGroup;

            txbGroupName.Focus();
            txbGroupName.SelectAll();
            // A just-added group has no samples, so analysis cannot be ready.
            bAnalyze.Enabled = false;
        }

        private void bMode_Click(object sender, EventArgs e)
        {
            if (sender is Button b)
            {
                ParentPageControl.SuspendDrawing();
                // X = button width minus popup width right-aligns the popup's edge with the
                // button, just below it.
                _modes.Show(b, new Point(b.Width - _modes.Width, b.Height));
                ParentPageControl.ResumeDrawing();
            }
        }

        /// <summary>
        /// After removal, the same index is kept, clamped to the new range. Removing index 2 of 3
        /// groups selects index 1; removing the only group sets null.
        /// </summary>
        private void bRemoveGroup_Click(object sender, EventArgs e)
        {
            if (_currentGroup != null)
            {
                lsbGroups.BeginUpdate();
                var oldInd = _groups.IndexOf(_currentGroup);
                _groups.Remove(_currentGroup);
                CurrentGroup = _groups.Any() ? _groups[oldInd.Clamp(0, _groups.Count - 1)] : null;
                lsbGroups.EndUpdate();
            }
            bAnalyze.Enabled = ReadyToAnalyze;
        }

        private void cmsGroups_Opening(object sender, CancelEventArgs e)
        {
            var selInd = lsbGroups.SelectedIndex;
            var modInd = _groups.Count;
            // The menu opens only when a valid row is selected and a current group exists. Move Up
            // is disabled on the first row and Move Down on the last.
            if (!(removeGroupToolStripMenuItem.Enabled = selInd >= 0 && selInd < lsbGroups.Items.Count && modInd != 0 && _currentGroup != null))
            {
                e.Cancel = true;
            }
            else
            {
                moveUpToolStripMenuItem.Enabled = selInd != 0;
                moveDownToolStripMenuItem.Enabled = !(selInd == modInd - 1);
            }
        }

        /// <summary>
        /// Uniqueness is checked on the ID from CreateGroupID, ignoring case, so different names
        /// that map to the same ID are rejected.
        /// </summary>
        private Comparison createNewGroup(string newName)
        {
            if(newName.Length <= 0 || _groups.Any(g => g.ID.Equals(ComparisonMethods.CreateGroupID(newName), StringComparison.OrdinalIgnoreCase)))
                return null;
            
            return new Comparison(newName, _currentSession.R_ESet_Name);
        }

        /// <summary>
        /// An empty name gets a generated default. Lookup is by ID ignoring case, and a missing
        /// group is appended to _groups.
        /// </summary>
        private Comparison getOrCreateGroup(string groupName)
        {
            if (groupName.IsNullOrEmpty())
            {
                groupName = LanguageManaging.Eng("Grupo 01", "Group 01")
                                            .RenameNextIfExists(_groups.Select(g => g.Name), 2);
            }
            var groupId = ComparisonMethods.CreateGroupID(groupName);
            var group = _groups.FirstOrDefault(g => g.ID.EqualsIgCase(groupId));
            if (group != null)
                return group;
            group = new Comparison(groupName, _currentSession.R_ESet_Name);
            _groups.Add(group);
            return group;
        }

        private void listBox_HoverIndexChanged(object sender, int currIndex)
        {
            listBox_HoverIndexChanged_base(sender, currIndex);
        }

        /// <summary>
        /// Delete goes through the menu handler, which acts only if the remove item is enabled.
        /// cmsGroups_Opening last set that flag.
        /// </summary>
        private void lsbGroups_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                removeGroupToolStripMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// Keeps CurrentGroup, the remove button's help tag and the move items in step with the
        /// list selection.
        /// </summary>
        private void lsbGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentGroup = lsbGroups.SelectedItem as Comparison;
            bRemoveGroup.Tag = CurrentGroup != null ? LanguageManaging.Eng($">Remove o grupo de comparação selecionado ({CurrentGroup.Name})", $">Removes the comparison group ({CurrentGroup.Name})") : ">";
            var selInd = lsbGroups.SelectedIndex;
            moveUpToolStripMenuItem.Enabled = selInd > 0;
            moveDownToolStripMenuItem.Enabled = selInd < lsbGroups.Items.Count - 1;
        }

        private void lsbSamples_ItemsTransferred(object sender, BindingListBox.TransferredEventArgs e)
        {
            lsbSamples_ItemsTransferred_base(sender, e);
        }

        /// <summary>
        /// Rebinding the control list is needed only with more than one group, since with one group
        /// the first group is the current group.
        /// </summary>
        private void modes_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            var newMode = (ComparisonMode)_modesContent.SelectedMode;
            if (_groups.Count > 1)
            {
                if (newMode == ComparisonMode.FirstControl && _comparisonMode != ComparisonMode.FirstControl)
                {
                    lsbControl.BindToSource(_groups[0].ControlGroup.Samples, "DisplayName", "ColumnID");
                    lsbSamples.RightListBox = lsbControl;
                }
                else if (newMode != ComparisonMode.FirstControl && _comparisonMode == ComparisonMode.FirstControl && _currentGroup != null)
                {
                    lsbControl.BindToSource(_currentGroup.ControlGroup.Samples, "DisplayName", "ColumnID");
                    lsbSamples.RightListBox = lsbControl;
                }
            }
            _comparisonMode = newMode;
            // Evaluated after _comparisonMode is updated, because ReadyToAnalyze reads it.
            bAnalyze.Enabled = GetCanStartAnalysis();
            // Written back so MultipleComparisonMode, used by prepareComparisons, matches the
            // field.
            bMode.ImageIndex = (int)_comparisonMode;
            switch (_comparisonMode)
            {
                case ComparisonMode.OnePerGroup:
                    SetHelpText(bMode, "Para cada grupo, compara as amostras de Experimento X Controle", "For each group, compares the samples between Experiment VS Control");
                    break;
                case ComparisonMode.FirstControl:
                    SetHelpText(bMode, "Para cada grupo, compara o conjunto Experimento com o conjunto Controle do primeiro grupo", "For each group, compares each Experiment group with the Control from the first group");
                    break;
                case ComparisonMode.Lateral:
                    SetHelpText(bMode, "Além de Experimento (E) X Controle (C), compara E X E e C X C com os demais grupos", "Besides Experiment (E) VS Control (C) comparisons, compares E X E and C X C between the remaining groups");
                    break;
                case ComparisonMode.Crossed:
                    SetHelpText(bMode, "Além de Experimento X Controle, compara Experimento X Controle com os demais grupos", "Besides Experiment VS Control comparisons, compares Experiment VS Control between the remaining groups");
                    break;
                case ComparisonMode.Combinatorial:
                    SetHelpText(bMode, "Realiza todas as possibilidades de comparação, incluindo lateral e cruzada", "Performs all combinations of comparisons, including lateral and crossed");
                    break;
            }
        }

        private void modes_Focused(object sender, EventArgs e)
        {
        }

        private void modes_Opened(object sender, EventArgs e)
        {
        }

        private void modes_Opening(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Repeats the bounds check so a stale enabled state cannot move the last group past the
        /// end.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selInd = lsbGroups.SelectedIndex;
            var modInd = _groups.Count;
            if (!moveDownToolStripMenuItem.Enabled || selInd < 0 || selInd >= modInd - 1)
                return;

            moveGroup(selInd, selInd + 1);
            lsbGroups.SelectedIndex = selInd + 1;
            bAnalyze.Enabled = ReadyToAnalyze;
        }

        /// <summary>
        /// Remove then insert at the new index. Moving a group into index 0 changes whose control
        /// FirstControl mode uses.
        /// </summary>
        private void moveGroup(int currInd, int newInd)
        {
            lsbGroups.BeginUpdate();
            var group = _groups[currInd];
            _groups.RemoveAt(currInd);
            _groups.Insert(newInd, group);
            lsbGroups.EndUpdate();
        }

        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selInd = lsbGroups.SelectedIndex;
            var modInd = _groups.Count;
            // Index 0 cannot move up, and indexes beyond the list are rejected.
            if (!moveUpToolStripMenuItem.Enabled || selInd <= 0 || selInd >= modInd)
                return;

            moveGroup(selInd, selInd - 1);
            lsbGroups.SelectedIndex = selInd - 1;
            bAnalyze.Enabled = ReadyToAnalyze;
        }

        private void removeGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (removeGroupToolStripMenuItem.Enabled)
                bRemoveGroup_Click(sender, e);
        }

        private void samples_DrawItemHandling(object sender, DrawableListBox.DrawItemHandledEventArgs e)
        {
            samples_DrawItemHandling_base(sender, e);
        }

        private void sampleSelected(object sender, EventArgs e)
        {
            sampleSelected_base(sender, e);
        }

        /// <summary>
        /// Plain Enter adds the group; Enter with Ctrl, Shift or Alt is ignored.
        /// </summary>
        private void txbGroupName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !e.Control && !e.Shift && !e.Alt)
            {
                bAddGroup_Click(this, null);
            }
        }

        /// <summary>
        /// Enables Add when the text is non-empty and matches no existing name ignoring case. The
        /// add itself is decided by createNewGroup's ID check.
        /// </summary>
        private void txbGroupName_TextChanged(object sender, EventArgs e)
        {
            if (bAddGroup.Enabled = txbGroupName.Text.Length > 0 && !_groups.Any(g => g.Name.Equals(txbGroupName.Text, StringComparison.OrdinalIgnoreCase)))
                SetHelpText(bAddGroup, "Adiciona grupo de comparação com o nome " + txbGroupName.Text, "Adds a comparison group named " + txbGroupName.Text);
            else
                SetHelpText(bAddGroup, "Este nome é inválido ou já existe, portanto não pode adicionar o grupo", "This group name is invalid or already exists");
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes designer components held in the container before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates the page's own controls, applies resources to inherited base
        /// controls and wires the handlers above, including the remove menu item straight to
        /// bRemoveGroup_Click. It also sets lsbSamples.CopyTransferredItems so a sample can sit in
        /// several groups, and fills the documentation legends.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ComparisonMultiple));
            var docLegend1 = new DocLegend();
            var docLegend2 = new DocLegend();
            var docLegend3 = new DocLegend();
            var docLegend4 = new DocLegend();
            var docLegend5 = new DocLegend();
            var docLegend6 = new DocLegend();
            var docLegend7 = new DocLegend();
            var docLegend8 = new DocLegend();
            imglsComparisonModes = new ImageList(components);
            ttComparisonMode = new ToolTip(components);
            bMode = new Button();
            gbNewGroup = new GroupBox();
            lbGroupName = new Label();
            bRemoveGroup = new Button();
            txbGroupName = new TextBox();
            bAddGroup = new Button();
            lsbGroups = new ListBox();
            cmsGroups = new ContextMenuStrip(components);
            moveUpToolStripMenuItem = new ToolStripMenuItem();
            moveDownToolStripMenuItem = new ToolStripMenuItem();
            tssGroups = new ToolStripSeparator();
            removeGroupToolStripMenuItem = new ToolStripMenuItem();
            lbMode = new Label();
            lbGroups = new Label();
            lbTip = new Label();
            panelComparison = new Panel();
            panelCtrl = new Panel();
            panelExp = new Panel();
            lbExperiment = new Label();
            bLeft = new BindingListBoxButton();
            bFullLeftBack = new BindingListBoxButton();
            lsbExperiment = new BindingListBox();
            bLeftBack = new BindingListBoxButton();
            bFullLeft = new BindingListBoxButton();
            panel1 = new Panel();
            docControlSmps = new DocControl(components);
            ((ISupportInitialize)docControlCms).BeginInit();
            ((ISupportInitialize)pageDocCtrl).BeginInit();
            gbNewGroup.SuspendLayout();
            cmsGroups.SuspendLayout();
            panelComparison.SuspendLayout();
            panelCtrl.SuspendLayout();
            panelExp.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)docControlSmps).BeginInit();
            SuspendLayout();
            // 
            // lbSamples
            // 
            resources.ApplyResources(lbSamples, "lbSamples");
            // 
            // lbControl
            // 
            resources.ApplyResources(lbControl, "lbControl");
            // 
            // bRight
            // 
            resources.ApplyResources(bRight, "bRight");
            // 
            // bFullRight
            // 
            resources.ApplyResources(bFullRight, "bFullRight");
            // 
            // bRightBack
            // 
            resources.ApplyResources(bRightBack, "bRightBack");
            // 
            // bFullRightBack
            // 
            resources.ApplyResources(bFullRightBack, "bFullRightBack");
            // 
            // bAnalyze
            // 
            bAnalyze.NewPageShortTitle.English = "Results";
            bAnalyze.NewPageShortTitle.Portuguese = "Resultados";
            bAnalyze.NewPageTitle.English = "Differential Expression - Results";
            bAnalyze.NewPageTitle.Portuguese = "Expressão Diferencial - Resultados";
            bAnalyze.PageChangeType = typeof(ResultsComparisonMultiTemp);
            // 
            // docControlCms
            // 
            docControlCms.CustomID = "diffexp-cms-multi";
            docControlCms.DocTitle.English = "Right-click menu in sample groups";
            docControlCms.DocumentPath = "refguide/diffexp/comp-multi";
            docControlCms.RenderBorderStyle = RenderWindowBordersStyle.Dark;
            docControlCms.WindowBordersOffset = new Point(0, 32);
            docControlCms.WindowBordersPadding = new Padding(6, 30, 4, 8);
            // 
            // lsbSamples
            // 
            lsbSamples.CopyTransferredItems = true;
            lsbSamples.LeftFullTransferButton = bFullLeft;
            lsbSamples.LeftListBox = lsbExperiment;
            lsbSamples.LeftTransferButton = bLeft;
            resources.ApplyResources(lsbSamples, "lsbSamples");
            // 
            // lsbControl
            // 
            resources.ApplyResources(lsbControl, "lsbControl");
            lsbControl.ItemsTransferred += lsbSamples_ItemsTransferred;
            lsbControl.SelectedIndexChanged += sampleSelected;
            // 
            // pageDocCtrl
            // 
            pageDocCtrl.DocTitle.English = "Sample information";
            pageDocCtrl.DocTitle.Portuguese = "Pagina";
            pageDocCtrl.DocumentPath = "refguide/diffexp/comp-multi";
            pageDocCtrl.ParentDocControl = docControlSmps;
            // 
            // imglsComparisonModes
            // 
            imglsComparisonModes.ImageStream = (ImageListStreamer)resources.GetObject("imglsComparisonModes.ImageStream");
            imglsComparisonModes.TransparentColor = Color.Magenta;
            imglsComparisonModes.Images.SetKeyName(0, "ComparisonSingle.png");
            imglsComparisonModes.Images.SetKeyName(1, "ComparisonMultOneToAll.png");
            imglsComparisonModes.Images.SetKeyName(2, "ComparisonMultLateral.png");
            imglsComparisonModes.Images.SetKeyName(3, "ComparisonMultCrossed.png");
            imglsComparisonModes.Images.SetKeyName(4, "ComparisonMultCombinatorial.png");
            // 
            // ttComparisonMode
            // 
            ttComparisonMode.ToolTipTitle = "Comparison Mode";
            // 
            // bMode
            // 
            resources.ApplyResources(bMode, "bMode");
            SetHelpTextEnglish(bMode, "");
            SetHelpTextPtBR(bMode, "");
            bMode.ImageList = imglsComparisonModes;
            bMode.Name = "bMode";
            bMode.Tag = ">For each group, samples are compared by Experiment VS Control";
            ttComparisonMode.SetToolTip(bMode, resources.GetString("bMode.ToolTip"));
            bMode.UseVisualStyleBackColor = true;
            bMode.Click += bMode_Click;
            // 
            // gbNewGroup
            // 
            gbNewGroup.Controls.Add(lbGroupName);
            gbNewGroup.Controls.Add(bRemoveGroup);
            gbNewGroup.Controls.Add(txbGroupName);
            gbNewGroup.Controls.Add(bAddGroup);
            SetHelpTextEnglish(gbNewGroup, "");
            SetHelpTextPtBR(gbNewGroup, "");
            resources.ApplyResources(gbNewGroup, "gbNewGroup");
            gbNewGroup.Name = "gbNewGroup";
            gbNewGroup.TabStop = false;
            // 
            // lbGroupName
            // 
            resources.ApplyResources(lbGroupName, "lbGroupName");
            SetHelpTextEnglish(lbGroupName, "");
            SetHelpTextPtBR(lbGroupName, "");
            lbGroupName.Name = "lbGroupName";
            // 
            // bRemoveGroup
            // 
            resources.ApplyResources(bRemoveGroup, "bRemoveGroup");
            SetHelpTextEnglish(bRemoveGroup, "");
            SetHelpTextPtBR(bRemoveGroup, "");
            bRemoveGroup.Name = "bRemoveGroup";
            bRemoveGroup.Tag = ">";
            bRemoveGroup.UseVisualStyleBackColor = true;
            bRemoveGroup.Click += bRemoveGroup_Click;
            // 
            // txbGroupName
            // 
            resources.ApplyResources(txbGroupName, "txbGroupName");
            SetHelpTextEnglish(txbGroupName, "");
            SetHelpTextPtBR(txbGroupName, "");
            txbGroupName.Name = "txbGroupName";
            txbGroupName.TextChanged += txbGroupName_TextChanged;
            txbGroupName.KeyDown += txbGroupName_KeyDown;
            // 
            // bAddGroup
            // 
            bAddGroup.ForeColor = Color.FromArgb(0, 64, 0);
            SetHelpTextEnglish(bAddGroup, "");
            SetHelpTextPtBR(bAddGroup, "");
            resources.ApplyResources(bAddGroup, "bAddGroup");
            bAddGroup.Name = "bAddGroup";
            bAddGroup.Tag = ">Adiciona um grupo de comparação";
            bAddGroup.UseVisualStyleBackColor = true;
            bAddGroup.Click += bAddGroup_Click;
            // 
            // lsbGroups
            // 
            lsbGroups.ContextMenuStrip = cmsGroups;
            resources.ApplyResources(lsbGroups, "lsbGroups");
            lsbGroups.FormattingEnabled = true;
            SetHelpTextEnglish(lsbGroups, "");
            SetHelpTextPtBR(lsbGroups, "");
            lsbGroups.Name = "lsbGroups";
            lsbGroups.SelectedIndexChanged += lsbGroups_SelectedIndexChanged;
            lsbGroups.KeyDown += lsbGroups_KeyDown;
            // 
            // cmsGroups
            // 
            SetHelpTextEnglish(cmsGroups, "");
            SetHelpTextPtBR(cmsGroups, "");
            cmsGroups.Items.AddRange(new ToolStripItem[] { moveUpToolStripMenuItem, moveDownToolStripMenuItem, tssGroups, removeGroupToolStripMenuItem });
            cmsGroups.Name = "cmsGroups";
            resources.ApplyResources(cmsGroups, "cmsGroups");
            cmsGroups.Opening += cmsGroups_Opening;
            // 
            // moveUpToolStripMenuItem
            // 
            moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            resources.ApplyResources(moveUpToolStripMenuItem, "moveUpToolStripMenuItem");
            moveUpToolStripMenuItem.Click += moveUpToolStripMenuItem_Click;
            // 
            // moveDownToolStripMenuItem
            // 
            moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            resources.ApplyResources(moveDownToolStripMenuItem, "moveDownToolStripMenuItem");
            moveDownToolStripMenuItem.Click += moveDownToolStripMenuItem_Click;
            // 
            // tssGroups
            // 
            tssGroups.Name = "tssGroups";
            resources.ApplyResources(tssGroups, "tssGroups");
            // 
            // removeGroupToolStripMenuItem
            // 
            removeGroupToolStripMenuItem.Name = "removeGroupToolStripMenuItem";
            resources.ApplyResources(removeGroupToolStripMenuItem, "removeGroupToolStripMenuItem");
            removeGroupToolStripMenuItem.Click += bRemoveGroup_Click;
            // 
            // lbMode
            // 
            lbMode.BackColor = SystemColors.ControlLight;
            lbMode.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(lbMode, "lbMode");
            SetHelpTextEnglish(lbMode, "");
            SetHelpTextPtBR(lbMode, "");
            lbMode.Name = "lbMode";
            // 
            // lbGroups
            // 
            lbGroups.BackColor = SystemColors.ControlLight;
            lbGroups.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(lbGroups, "lbGroups");
            SetHelpTextEnglish(lbGroups, "");
            SetHelpTextPtBR(lbGroups, "");
            lbGroups.Name = "lbGroups";
            // 
            // lbTip
            // 
            lbTip.ForeColor = SystemColors.ControlDarkDark;
            SetHelpTextEnglish(lbTip, "");
            SetHelpTextPtBR(lbTip, "");
            resources.ApplyResources(lbTip, "lbTip");
            lbTip.Name = "lbTip";
            // 
            // panelComparison
            // 
            panelComparison.Controls.Add(panelCtrl);
            panelComparison.Controls.Add(lbSamples);
            panelComparison.Controls.Add(lsbSamples);
            panelComparison.Controls.Add(panelExp);
            resources.ApplyResources(panelComparison, "panelComparison");
            panelComparison.Name = "panelComparison";
            panelComparison.Controls.SetChildIndex(panelExp, 0);
            panelComparison.Controls.SetChildIndex(lsbSamples, 0);
            panelComparison.Controls.SetChildIndex(lbSamples, 0);
            panelComparison.Controls.SetChildIndex(panelCtrl, 0);
            // 
            // panelCtrl
            // 
            panelCtrl.Controls.Add(lbControl);
            panelCtrl.Controls.Add(lsbControl);
            panelCtrl.Controls.Add(bRight);
            panelCtrl.Controls.Add(bFullRight);
            panelCtrl.Controls.Add(bFullRightBack);
            panelCtrl.Controls.Add(bRightBack);
            resources.ApplyResources(panelCtrl, "panelCtrl");
            panelCtrl.Name = "panelCtrl";
            // 
            // panelExp
            // 
            panelExp.Controls.Add(lbExperiment);
            panelExp.Controls.Add(bLeft);
            panelExp.Controls.Add(bFullLeftBack);
            panelExp.Controls.Add(lsbExperiment);
            panelExp.Controls.Add(bFullLeft);
            panelExp.Controls.Add(bLeftBack);
            resources.ApplyResources(panelExp, "panelExp");
            panelExp.Name = "panelExp";
            // 
            // lbExperiment
            // 
            lbExperiment.BackColor = SystemColors.ControlLight;
            lbExperiment.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(lbExperiment, "lbExperiment");
            lbExperiment.ForeColor = Color.Maroon;
            SetHelpTextEnglish(lbExperiment, "");
            SetHelpTextPtBR(lbExperiment, "");
            lbExperiment.Name = "lbExperiment";
            // 
            // bLeft
            // 
            resources.ApplyResources(bLeft, "bLeft");
            bLeft.ForeColor = Color.FromArgb(192, 0, 0);
            SetHelpTextEnglish(bLeft, "");
            SetHelpTextPtBR(bLeft, "");
            bLeft.Name = "bLeft";
            bLeft.NotifyingListBox = lsbSamples;
            bLeft.UseVisualStyleBackColor = true;
            // 
            // bFullLeftBack
            // 
            resources.ApplyResources(bFullLeftBack, "bFullLeftBack");
            bFullLeftBack.FullTransfer = true;
            SetHelpTextEnglish(bFullLeftBack, "");
            SetHelpTextPtBR(bFullLeftBack, "");
            bFullLeftBack.Name = "bFullLeftBack";
            bFullLeftBack.NotifyingListBox = lsbExperiment;
            bFullLeftBack.TransferDirection = LeftRightAlignment.Right;
            bFullLeftBack.UseVisualStyleBackColor = true;
            // 
            // lsbExperiment
            // 
            lsbExperiment.DrawMode = DrawMode.OwnerDrawFixed;
            lsbExperiment.ForeColor = Color.FromArgb(64, 0, 0);
            lsbExperiment.FormattingEnabled = true;
            SetHelpTextEnglish(lsbExperiment, "");
            SetHelpTextPtBR(lsbExperiment, "");
            lsbExperiment.HighlightBackColor = SystemColors.Highlight;
            lsbExperiment.InterleavedRowsColor = SystemColors.Control;
            resources.ApplyResources(lsbExperiment, "lsbExperiment");
            lsbExperiment.Name = "lsbExperiment";
            lsbExperiment.RightFullTransferButton = bFullLeftBack;
            lsbExperiment.RightListBox = lsbSamples;
            lsbExperiment.RightTransferButton = bLeftBack;
            lsbExperiment.SelectionMode = SelectionMode.MultiExtended;
            lsbExperiment.ItemsTransferred += afterTransfer;
            lsbExperiment.DrawItemHandling += samples_DrawItemHandling;
            lsbExperiment.HoveringIndexChanged += listBox_HoverIndexChanged;
            lsbExperiment.SelectedIndexChanged += sampleSelected;
            // 
            // bLeftBack
            // 
            resources.ApplyResources(bLeftBack, "bLeftBack");
            SetHelpTextEnglish(bLeftBack, "");
            SetHelpTextPtBR(bLeftBack, "");
            bLeftBack.Name = "bLeftBack";
            bLeftBack.NotifyingListBox = lsbExperiment;
            bLeftBack.TransferDirection = LeftRightAlignment.Right;
            bLeftBack.UseVisualStyleBackColor = true;
            // 
            // bFullLeft
            // 
            resources.ApplyResources(bFullLeft, "bFullLeft");
            bFullLeft.ForeColor = Color.DarkRed;
            bFullLeft.FullTransfer = true;
            SetHelpTextEnglish(bFullLeft, "");
            SetHelpTextPtBR(bFullLeft, "");
            bFullLeft.Name = "bFullLeft";
            bFullLeft.NotifyingListBox = lsbSamples;
            bFullLeft.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(bMode);
            panel1.Controls.Add(lbMode);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // docControlSmps
            // 
            docControlSmps.ContainerControl = this;
            docControlSmps.CustomID = "comp-multi";
            docControlSmps.DefocusMargin = new Padding(3);
            docControlSmps.DocTitle.English = "Multiple Comparisons";
            docControlSmps.DocTitle.Portuguese = "Múltiplas Comparações";
            docControlSmps.DocumentPath = "refguide/diffexp/comp-multi";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Adds a comparison group. The name must be unique.";
            docLegend1.Height = 107;
            docLegend1.LabelBorderColor = Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "New group";
            docLegend1.Width = 164;
            docLegend1.X = 11;
            docLegend1.Y = 59;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "List of added comparison groups.";
            docLegend2.Height = 103;
            docLegend2.LabelBorderColor = Color.White;
            docLegend2.Name = null;
            resources.ApplyResources(docLegend2, "docLegend2");
            docLegend2.Title.English = "Groups";
            docLegend2.Width = 132;
            docLegend2.X = 181;
            docLegend2.Y = 60;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Defines the possible combinations of comparison between each group. See more information in the Remarks section.";
            docLegend3.Height = 112;
            docLegend3.LabelBorderColor = Color.White;
            docLegend3.Name = null;
            resources.ApplyResources(docLegend3, "docLegend3");
            docLegend3.Title.English = "Comparison modes";
            docLegend3.Width = 144;
            docLegend3.X = 344;
            docLegend3.Y = 56;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "The experimental sample group from the selected comparison group.";
            docLegend4.Height = 196;
            docLegend4.LabelBorderColor = Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Experiment group";
            docLegend4.Width = 132;
            docLegend4.X = 9;
            docLegend4.Y = 175;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Available samples to be distributed to the sample groups. In this comparison type, samples can be included in multiple sample groups.";
            docLegend5.Height = 196;
            docLegend5.LabelBorderColor = Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Available samples";
            docLegend5.Width = 132;
            docLegend5.X = 181;
            docLegend5.Y = 175;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = "The control sample group from the selected comparison group. If the \"Control First\" option is checked, this sample group will always represent the control group from the first comparison group.";
            docLegend6.Height = 196;
            docLegend6.LabelBorderColor = Color.White;
            docLegend6.Name = null;
            docLegend6.Title.English = "Control group";
            docLegend6.Width = 132;
            docLegend6.X = 351;
            docLegend6.Y = 175;
            docLegend7.AssociatedControl = null;
            docLegend7.Description.English = "Distributes the samples to or from the experimental group.\r\nSingle arrows will transfer the selected samples.\r\nDouble arrows will transfer all samples to the target group.";
            docLegend7.Height = 136;
            docLegend7.LabelBorderColor = Color.White;
            docLegend7.Name = null;
            docLegend7.Title.English = "Arrows from/to experimental group";
            docLegend7.Width = 32;
            docLegend7.X = 144;
            docLegend7.Y = 227;
            docLegend8.AssociatedControl = null;
            docLegend8.Description.English = "Distributes the samples to or from the control group.\r\nSingle arrows will transfer the selected samples.\r\nDouble arrows will transfer all samples to the target group.";
            docLegend8.Height = 136;
            docLegend8.LabelBorderColor = Color.White;
            docLegend8.Name = null;
            docLegend8.Title.English = "Arrows from/to control group";
            docLegend8.Width = 32;
            docLegend8.X = 316;
            docLegend8.Y = 232;
            docControlSmps.Elements.Add(docLegend1);
            docControlSmps.Elements.Add(docLegend2);
            docControlSmps.Elements.Add(docLegend3);
            docControlSmps.Elements.Add(docLegend4);
            docControlSmps.Elements.Add(docLegend5);
            docControlSmps.Elements.Add(docLegend6);
            docControlSmps.Elements.Add(docLegend7);
            docControlSmps.Elements.Add(docLegend8);
            docControlSmps.Remarks.English = resources.GetString("resource.English");
            // 
            // ComparisonMultiple
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(panel1);
            Controls.Add(gbNewGroup);
            Controls.Add(lsbGroups);
            Controls.Add(lbGroups);
            Controls.Add(lbTip);
            Controls.Add(panelComparison);
            Name = "ComparisonMultiple";
            Controls.SetChildIndex(panelComparison, 0);
            Controls.SetChildIndex(lbTip, 0);
            Controls.SetChildIndex(lbGroups, 0);
            Controls.SetChildIndex(lsbGroups, 0);
            Controls.SetChildIndex(gbNewGroup, 0);
            Controls.SetChildIndex(panel1, 0);
            Controls.SetChildIndex(lbSampleInfo, 0);
            Controls.SetChildIndex(bAnalyze, 0);
            Controls.SetChildIndex(bOptions, 0);
            Controls.SetChildIndex(chbIncludeProbeCols, 0);
            Controls.SetChildIndex(lsbProbeCols, 0);
            ((ISupportInitialize)docControlCms).EndInit();
            ((ISupportInitialize)pageDocCtrl).EndInit();
            gbNewGroup.ResumeLayout(false);
            gbNewGroup.PerformLayout();
            cmsGroups.ResumeLayout(false);
            panelComparison.ResumeLayout(false);
            panelCtrl.ResumeLayout(false);
            panelExp.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((ISupportInitialize)docControlSmps).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
