/*
 * Runs a page for a differential-expression comparison where samples are moved between binding
 * list boxes, with lsbSamples as the source list and lsbControl to its right. After the page
 * loads, renderGeoData reads the current session, builds the comparison parameters, fills
 * _samplesAvailable and the probe-column list, and hooks every BindingListBox to the transfer
 * filter, focus tracking and Ctrl+A. When the dual-channel option is checked, samples with a
 * constrained partner are split, so the partner moves to the opposite side of each transfer. The
 * shared context menu works on FocusedSamplesListBox, and the Shift and Ctrl keys turn each
 * selection command into a union, difference or intersection. The virtual members are the points a
 * derived page fills in: creating parameters, whether analysis can start, group names, grouping,
 * and starting the comparison.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using GeapCommon.Extensions;
using GeapCommon.Text;

using GeapSDK.Error;
using GeapSDK.Language;
using GeapSDK.Localization;

using GeapUI.Controls;

using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.Options;
using GEAP.Pages.Analyses;
using GEAP.Pages.Results;
using GEAP.Properties;
using GEAP.StaticMethods.Extensions;

namespace GEAP.Pages.Comparisons
{
    public partial class ComparisonBase : Controls.Improved.Page
    {
        /// <summary>
        /// Created by CreatingParameters during renderGeoData; while null, the options dialog does
        /// nothing and starting the analysis shows an error.
        /// </summary>
        protected Classes.Base.Transcriptome.ComparisonParameters _compPars;
        protected ExperimentData _currentGeoData;
        protected Classes.Base.Transcriptome.AnalysisSession _currentSession;
        /// <summary>
        /// Holds every session sample in channel order; it stays null if no session existed at
        /// load, which the group-by-name handler checks for.
        /// </summary>
        protected BindingList<Classes.Base.Transcriptome.Sample> _samplesAvailable;

        /// <summary>
        /// The brush and pen are built before InitializeComponent and reused by every owner-drawn
        /// item, so drawing allocates nothing; they are released in dispose.
        /// </summary>
        public ComparisonBase(String Title, String ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            _brush = new SolidBrush(Color.White);
            _pen = new Pen(Color.Black);
            this.Disposed += dispose;

            InitializeComponent();
            // In the designer the early return skips the event wiring below, because the designer
            // has no session or real menus.
            if (DesignMode || ControlsUsage.IsDesignMode(this)) return;

            FocusedSamplesListBox = lsbSamples;

            // KeyDown and KeyUp both refresh the Select caption, so the suffix follows the
            // modifier keys while the menu is open, both when a key is pressed and when it is
            // released.
            cmsSamples.KeyDown += new KeyEventHandler(cmsSamples_KeyUp);
            cmsSamples.KeyUp += new KeyEventHandler(cmsSamples_KeyUp);
            selectToolStripMenuItem.DropDown.KeyDown += new KeyEventHandler(cmsSamples_KeyUp);
            selectToolStripMenuItem.DropDown.KeyUp += new KeyEventHandler(cmsSamples_KeyUp);
            selectToolStripMenuItem.DropDown.Opened += new EventHandler(this.selectToolStripMenuItem_DropDown_Opened);
            // Closing the drop-down reuses the Opened handler, which again shows the caption for
            // the current modifier keys.
            selectToolStripMenuItem.DropDown.Closed += new ToolStripDropDownClosedEventHandler(this.selectToolStripMenuItem_DropDown_Opened);
        }
        /// <summary>
        /// Parameterless constructor for the designer; it passes null title, short title and
        /// parent.
        /// </summary>
        private ComparisonBase() : this(null, null, null)
        {
        }
        //==============================================================================


        #region PROPERTIES

        public override string DefaultPageCaption { get { return "Diff. Expression"; } }
        /// <summary>
        /// These defaults name the page and set AnalysisOverview as the page to go back to.
        /// </summary>
        public override string DefaultPageName { get { return "Differential Expression Analysis"; } }
        public override Type DefaultPreviousPageType { get { return typeof(AnalysisOverview); } }
        public BindingListBox SamplesListBox { get { return lsbSamples; } }
        /// <summary>
        /// Reads the menu check, which the designer sets from the saved
        /// AutoDistribDualChannelSamples setting; clicking the item toggles it for this page.
        /// </summary>
        protected bool ConstraintDualChannelSamples { get { return autodistributeDualChannelsToolStripMenuItem.Checked; } }
        /// <summary>
        /// The list that every Select and channel command acts on; it is set in the constructor, on
        /// GotFocus of an enabled list, and when the context menu opens.
        /// </summary>
        protected BindingListBox FocusedSamplesListBox { get; private set; }
        /// <summary>
        /// Passed to the pattern-grouping dialog as EnableSubPatterns.
        /// </summary>
        protected virtual bool IsExperimentalVsControl { get { return true; } }

        #endregion


        //==============================================================================
        protected void ClearCodeBuilder()
        {
            // Removes only the session's code-builder entries tagged "diffexp"; with no session it
            // does nothing.
            CurrentSession?.CodeBuilder.RemoveAllByTag("diffexp");
        }

        /// <summary>
        /// Called by renderGeoData before any sample is loaded, so an override can replace the
        /// default parameter object.
        /// </summary>
        protected virtual void CreatingParameters()
        {
            _compPars = new Classes.Base.Transcriptome.ComparisonParameters();
        }

        /// <summary>
        /// The base page reports false, so bAnalyze stays disabled after transfers unless an
        /// override decides otherwise.
        /// </summary>
        protected virtual bool GetCanStartAnalysis()
        {
            return false;
        }

        /// <summary>
        /// The lists that ordering and the view-as options apply to; by default the source and
        /// control lists.
        /// </summary>
        protected virtual Control[] GetListBoxControls()
        {
            return new Control[] { lsbSamples, lsbControl };
        }

        /// <summary>
        /// Names that already exist, given to the pattern-grouping dialog as PreviousGroupNames.
        /// </summary>
        protected virtual IEnumerable<String> GetSampleGroupNames()
        {
            return new String[0];
        }

        /// <summary>
        /// Receives groups keyed by name, each a list of (sample index, flag) pairs; the flag and
        /// experimentAsTrue come from the grouping dialogs. The base version does nothing.
        /// </summary>
        private protected virtual void GroupSamplesByIndexes(IReadOnlyDictionary<String, List<(int smpCol, bool)>> groups, bool experimentAsTrue)
        {
        }

        /// <summary>
        /// Shows the hovered item's text in the parent status bar and clears it when the index is
        /// not in the list.
        /// </summary>
        protected void listBox_HoverIndexChanged_base(object sender, int currIndex)
        {
            if (ParentPageControl != null && sender is BindingListBox listBox)
                ParentPageControl.StatusInfo = listBox.IndexExists(currIndex) ? listBox.GetItemText(listBox.ItemAt(currIndex)) : "";
        }

        protected void lsbSamples_FilterTransferringItems_base(object sender, BindingListBox.TransferringEventArgs e)
        {
            // The filter changes this index list in place, so the list box transfers only what is
            // left after it.
            var transItems = e.TransferringIndexes;

            // Filtering applies only when dual-channel distribution is on and the list has
            // neighbours on both sides, because the dropped partners are sent to the other side
            // afterwards.
            if (!ConstraintDualChannelSamples || e.ListBox.LeftListBox == null || e.ListBox.RightListBox == null)
                return;

            List<Sample> transSamples = transItems.Select(e.ListBox.ItemAt).OfType<Sample>().ToList();
            // With no constrained sample in the batch nothing is filtered.
            if (transSamples.Count == 0 || !transSamples.Any(smp => smp.IsConstrained))
                return;

            HashSet<int> toRemoveIndexes = new HashSet<int>();
            HashSet<Sample> samplesTransferred = new HashSet<Sample>();
            // i walks alongside transSamples to pair each sample with its own index in transItems.
            int i = 0;
            foreach (Sample trSample in transSamples)
            {
                // If a sample's partner is already kept in this batch, the sample is dropped so
                // the pair is not moved the same way. For example, indexes [3, 4] where items 3
                // and 4 are partners keeps 3 and removes 4; OnDualChannelSamplesTransferred then
                // moves item 4 the other way.
                if (trSample.ConstrainedSample is Sample constrainedSample)
                {
                    int transferringSmpIndex = transItems[i];
                    if (samplesTransferred.Contains(constrainedSample))
                        toRemoveIndexes.Add(transferringSmpIndex);
                    else
                        samplesTransferred.Add(trSample);
                }
                i++;
            }

            if (toRemoveIndexes.Count == 0)
                return;

            // Removes every dropped index from the list at once, after the loop has finished
            // reading it.
            transItems.RemoveAll(toRemoveIndexes.Contains);
        }

        protected void lsbSamples_ItemsTransferred_base(object sender, BindingListBox.TransferredEventArgs e)
        {
            // Partners are moved only when distribution is on and at least one transferred sample
            // is constrained.
            if (ConstraintDualChannelSamples)
            {
                var dualChannelSamples = e.TransferredItems.OfType<Sample>().Where(s => s.IsConstrained);
                if (dualChannelSamples.Any() && sender is BindingListBox listBox)
                {
                    OnDualChannelSamplesTransferred(listBox, dualChannelSamples, e);
                }
            }

            // Every transfer re-evaluates whether analysis can start; the property is set only
            // when its value changes.
            var canStartAnalysis = GetCanStartAnalysis();
            if (canStartAnalysis != bAnalyze.Enabled)
                bAnalyze.Enabled = canStartAnalysis;
        }

        /// <summary>
        /// Sends each partner of the transferred dual-channel samples the other way.
        /// </summary>
        protected virtual void OnDualChannelSamplesTransferred(BindingListBox listBox, IEnumerable<Sample> dualChannelSamples, BindingListBox.TransferredEventArgs e)
        {
            if (listBox != lsbSamples)  // Se ela for filha de lsbSamples...
            {
                if (listBox == lsbSamples.LeftListBox && lsbSamples.RightListBox != null)
                    TransferBackOppositeDualChannelSamples(dualChannelSamples, listBox, lsbSamples.RightListBox);

                else if (listBox == lsbSamples.RightListBox && lsbSamples.LeftListBox != null)
                    TransferBackOppositeDualChannelSamples(dualChannelSamples, listBox, lsbSamples.LeftListBox);

                return;
            }

            // For the source list, a transfer to the left sends partners still in lsbSamples to
            // the right and the reverse; the last false argument is passed the same way as in
            // TransferBackOppositeDualChannelSamples.
            if (e.Direction == LeftRightAlignment.Left && listBox.RightListBox != null)
            {
                var indexesToTransfer = listBox.GetIndexes(dualChannelSamples.Select(s => s.ConstrainedSample), false);
                listBox.TransferItemsByIndexes(indexesToTransfer, LeftRightAlignment.Right, false);
            }
            else if (e.Direction == LeftRightAlignment.Right && listBox.LeftListBox != null)
            {
                var indexesToTransfer = listBox.GetIndexes(dualChannelSamples.Select(s => s.ConstrainedSample), false);
                listBox.TransferItemsByIndexes(indexesToTransfer, LeftRightAlignment.Left, false);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The local function reads this page's FocusedSamplesListBox; delegates made from it
            // for the same page are equal, so the -= below removes the one added by an earlier
            // load.
            void focusLsbEvent(object s, EventArgs e2)
            {
                if (s is BindingListBox listBox && listBox.Enabled)
                    FocusedSamplesListBox = listBox;
            }

            // Samples are rendered only after base.OnLoad and outside the designer.
            base.OnLoad(e);
            if (DesignMode || ControlsUsage.IsDesignMode(this)) return;

            renderGeoData();
            // Points the start-analysis help legend at the page that bAnalyze opens, so its help
            // follows the same target.
            if (pageDocCtrl.GetElementByCustomID("start-analysis-btn") is DocLegend startAnalysisLgd)
                startAnalysisLgd.Redirect.Target = bAnalyze.PageChangeType;

            // Each handler is removed before it is added, so loading the page more than once
            // leaves one subscription per list; Distinct drops repeated controls.
            foreach (var lsb in this.GetAllControls<BindingListBox>().Distinct())
            {
                lsb.FilterTransferringIndexes -= lsbSamples_FilterTransferringItems_base;
                lsb.FilterTransferringIndexes += lsbSamples_FilterTransferringItems_base;

                lsb.GotFocus -= focusLsbEvent;
                lsb.GotFocus += focusLsbEvent;

                lsb.KeyDown -= keyShortCut_KeyDown;
                lsb.KeyDown += keyShortCut_KeyDown;
            }
        }

        protected virtual void OnRenderExperimentData(Classes.Base.Transcriptome.AnalysisSession session)
        {
            // OrderBy is stable, so channel-1 samples come first and samples keep their session
            // order within a channel.
            foreach (var smp in session.Samples.OrderBy(s => s.Channel))
            {
                _samplesAvailable.Add(smp);
            }

            lsbSamples.BeginUpdate();
            // Items show DisplayName and use ColumnID as their value; BeginUpdate and EndUpdate
            // wrap the bind so the list redraws once.
            lsbSamples.BindToSource<Sample>(_samplesAvailable, "DisplayName", nameof(Sample.ColumnID));
            lsbSamples.EndUpdate();
        }

        /// <summary>
        /// Called by bAnalyze_SettingPage only when _compPars exists; the base version does
        /// nothing.
        /// </summary>
        protected virtual void OnStartingComparison(GeapUI.Paging.PageChangeEventArgs e)
        {
        }

        protected void samples_DrawItemHandling_base(object sender, GeapUI.Controls.DrawableListBox.DrawItemHandledEventArgs e)
        {
            // The 10-pixel indent leaves room for the 6-pixel dye marker drawn at 2 pixels from
            // the left edge.
            e.TextIndentation = 10;
            e.StringFormat.Trimming = StringTrimming.EllipsisPath;
            e.DefaultDrawItem();

            if (e.Item is Sample smp)
            {
                // Draw dye color
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                Rectangle box = new Rectangle(e.Bounds.X, e.Bounds.Y, 6, 6);
                // Centres the marker vertically: for a 16-pixel row the offset is 16/2 - 6/2 = 5,
                // so the circle spans rows 5 to 11 of the item.
                box.Offset(2, e.Bounds.Height / 2 - box.Height / 2);

                // The shared brush and pen are recoloured for each item instead of being created
                // for each one.
                SolidBrush brush = _brush;
                Pen pen = _pen;
                Color colorAdd, colorPen;
                smp.GetDyeColors(out colorAdd, out colorPen);

                brush.Color = colorAdd;
                pen.Color = colorPen;

                e.Graphics.FillEllipse(brush, box);
                e.Graphics.DrawEllipse(pen, box);
            }

            // Handled is set for every item, including ones that are not samples, after the
            // default drawing.
            e.Handled = true;
        }

        protected void sampleSelected_base(object sender, EventArgs e)
        {
            // Fills the sample information grid from the list that raised the event.
            ComparisonMethods.SampleSelectedMethod(dgSamplesInfo, (sender as BindingListBox));
        }

        protected void TransferBackOppositeDualChannelSamples(IEnumerable<Sample> samples, BindingListBox currLsb, BindingListBox oppLsb)
        {
            // The direction is the one that sends items from oppLsb into the list both lists
            // share: if currLsb's left neighbour is oppLsb's right neighbour, partners go right,
            // and in the mirror case they go left. With no shared neighbour nothing moves.
            LeftRightAlignment oppTransferDir;
            if (oppLsb.RightListBox != null && currLsb.LeftListBox == oppLsb.RightListBox)
                oppTransferDir = LeftRightAlignment.Right;
            else if (oppLsb.LeftListBox != null && currLsb.RightListBox == oppLsb.LeftListBox)
                oppTransferDir = LeftRightAlignment.Left;
            else return;

            // Only constrained samples have partners to look up, so the rest are filtered out
            // first.
            samples = samples.Where(s => s.IsConstrained);
            if (!samples.Any()) return;

            var indexesToTransfer = oppLsb.GetIndexes(samples.Select(s => s.ConstrainedSample), false);
            oppLsb.TransferItemsByIndexes(indexesToTransfer, oppTransferDir, false);
        }


        //==============================================================================
        private static string getModKeysAppendText(Keys keys)
        {
            String textAdd = "";
            // Only the exact combinations count: Ctrl gives " (Exclude)", Shift " (Include)",
            // Shift+Ctrl " (Intersect)"; any other key state, such as Alt added, gives an empty
            // suffix.
            switch (keys)
            {
                case Keys.Control: textAdd = LanguageManaging.Eng("Omitir", "Exclude"); break;
                case Keys.Shift: textAdd = LanguageManaging.Eng("Incluir", "Include"); break;
                case Keys.Shift | Keys.Control: textAdd = LanguageManaging.Eng("Interseção", "Intersect"); break;
            }

            if (!textAdd.IsNullOrEmpty()) textAdd = $" ({textAdd})";
            return textAdd;
        }

        /// <summary>
        /// Used as a Select projection so each sample keeps its position next to its channel.
        /// </summary>
        private static (int index, int chan) getSampleChannel(Sample smp, int index)
        {
            return (index, smp.Channel);
        }

        /// <summary>
        /// Ctrl+A selects every item, but only in the list box that has focus.
        /// </summary>
        private static void keyShortCut_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is BindingListBox lsbSamples) || !lsbSamples.Focused) return;
            if (e.Control && e.KeyCode == Keys.A)
            {
                lsbSamples.SelectItemsByIndex(Enumerable.Range(0, lsbSamples.Items.Count));
            }
        }

        private void allToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects every index from 0 to Count-1, then applies the modifier keys.
            var smpIndexes = Enumerable.Range(0, FocusedSamplesListBox.Items.Count);
            smpIndexes = includeIfShiftOrexcludeIfCtrl(smpIndexes);
            FocusedSamplesListBox.SelectItemsByIndex(smpIndexes);
        }

        private void alternateEvenToolStripMenuItem_Click(object sender, EventArgs e)
        {   // even
            // Takes indexes 1, 3, 5, which are the second, fourth and sixth items counting from
            // one.
            var smpIndexes = Enumerable.Range(0, FocusedSamplesListBox.Items.Count).Where(i => i % 2 == 1);
            smpIndexes = includeIfShiftOrexcludeIfCtrl(smpIndexes);
            FocusedSamplesListBox.SelectItemsByIndex(smpIndexes);
        }

        private void alternateOddToolStripMenuItem_Click(object sender, EventArgs e)
        {   // odd
            // Takes indexes 0, 2, 4, which are the first, third and fifth items counting from one.
            var smpIndexes = Enumerable.Range(0, FocusedSamplesListBox.Items.Count).Where(i => i % 2 == 0);
            smpIndexes = includeIfShiftOrexcludeIfCtrl(smpIndexes);
            FocusedSamplesListBox.SelectItemsByIndex(smpIndexes);
        }

        private void bAnalyze_SettingPage(object sender, GeapUI.Paging.PageChangeEventArgs e)
        {
            // Without parameters the handler shows an error and returns before
            // OnStartingComparison.
            if (_compPars == null)
            {
                MessageBox.Show("Comparison parameters must be set!\nIf you're an user, please report to us since this is likely a BUG. If this is a plug-in, please contact the plugin developer first.", "No comparison parameters", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            OnStartingComparison(e);
        }

        private void bOptions_Click(object sender, EventArgs e)
        {
            if (_compPars == null) return;
            // The dialog receives the current parameter object and is disposed when it closes.
            using (DiffExpAdvOptions dea = new DiffExpAdvOptions())
            {
                dea.SetComparisonParameters(_compPars);
                dea.ShowDialog();
            }
        }

        private void chbIncludeProbeCols_CheckedChanged(object sender, EventArgs e)
        {
            // The probe-column list can be used only while the include checkbox is ticked.
            lsbProbeCols.Enabled = chbIncludeProbeCols.Checked;
        }

        private void cmsSamples_KeyUp(object s, KeyEventArgs e)
        {
            updateSelectCmsText(e.Modifiers);
        }

        private void cmsSamples_Opening(object sender, CancelEventArgs e)
        {
            // Only a menu opened on a BindingListBox is handled; that list becomes the target of
            // the Select commands.
            if (!(sender is ContextMenuStrip cms && cms.SourceControl is BindingListBox currlsb)) return;
            FocusedSamplesListBox = currlsb;

            // Moving to a side requires a neighbour on that side and at least one selected item.
            moverParaControleToolStripMenuItem.Enabled = currlsb.RightListBox != null && currlsb.SelectedItems.Count != 0;
            moverParaExperimentoToolStripMenuItem.Enabled = currlsb.LeftListBox != null && currlsb.SelectedItems.Count != 0;

            // Both channel commands are offered only when the list holds a channel-2 sample,
            // meaning dual-channel data is present.
            selectChannel1ToolStripMenuItem.Enabled = selectChannel2ToolStripMenuItem.Enabled =
                currlsb.Items.OfType<Sample>().Any(smp => smp.Channel == 2);

            // Grouping is allowed only on lsbSamples; patternGroupBy checks this Enabled flag
            // again.
            if (groupByToolStripMenuItem.Visible)
                groupByDisplayNameToolStripMenuItem.Enabled = patternGroupByToolStripMenuItem.Enabled = groupByToolStripMenuItem.Enabled = currlsb == lsbSamples;
        }

        private void cmsSamples_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        private void dispose(object sender, EventArgs e)
        {
            // Unsubscribes itself and releases the shared drawing brush and pen.
            this.Disposed -= dispose;
            _brush?.Dispose();
            _pen?.Dispose();
        }

        private void docControlCms_PrintingScreen(object sender, GEAP.Classes.Base.Documentation.PrintScreenEventArgs e)
        {
            // Opens the context menu at the page's top-left corner on screen so it appears while
            // the help screen is captured.
            cmsSamples.Show(PointToScreen(Point.Empty));
        }

        private String getItemTextByIndex(int index)
        {
            // Gives the text the focused list shows for the item at that index, which is what the
            // pattern dialogs match against.
            return FocusedSamplesListBox.GetItemText(FocusedSamplesListBox.ItemAt(index));
        }

        private IEnumerable<int> getSamplesByChannel(int channel)
        {
            // Positions are counted among the Sample items of the focused list; only those with
            // the requested channel are returned.
            return FocusedSamplesListBox.Items.OfType<Sample>().Select(getSampleChannel).Where(smp => smp.chan == channel).Select(smp => smp.index);
        }

        private void groupByDisplayNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_samplesAvailable.IsNullOrEmpty()) return;

            ICollection<Sample> samples = _samplesAvailable;
            // Grouping is refused when every name is distinct, as in A, B, C, or when there is at
            // most one name; a single sample hits the first case because 1 equals the count.
            int distinctNames = samples.DistinctBy(smp => smp.DisplayName).Count();
            if (distinctNames == samples.Count)
            {
                MessageBox.Show(LanguageManaging.Eng("Todos os nomes de amostra são diferentes.\nNenhum grupo foi criado.", "All sample names are unique.\nNo group was created."),
                    "Invalid grouping", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else if (distinctNames <= 1)
            {
                MessageBox.Show(LanguageManaging.Eng("Todos os nomes de amostra são iguais ou semelhantes.\nNenhum grupo foi criado.", "All sample names are unique or similar.\nNo group was created."),
                    "Invalid grouping", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Group replicates
            OrderedDictionary<String, List<(int, bool)>> groups = new OrderedDictionary<string, List<(int, bool)>>(NameIDComparer.Default);
            // Indexes follow the order of _samplesAvailable. For names A, A, B, B, C, C the result
            // is A→[0,1], B→[2,3], C→[4,5], with every flag true.
            int smpIndex = -1;
            foreach (Sample smp in samples)
            {
                smpIndex++;
                // NameIDComparer decides which display names share a group.
                if (!groups.TryGetValue(smp.DisplayName, out List<(int, bool)> group))
                {
                    group = new List<(int, bool)>();
                    groups[smp.DisplayName] = group;
                }
                group.Add((smpIndex, true));
            }

            GroupSamplesByIndexes(groups, true);
        }

        private IEnumerable<int> includeIfShiftOrexcludeIfCtrl(IEnumerable<int> smpIndexes, Keys modKeys)
        {
            // Materialising first stops a lazy query from being evaluated again once the selection
            // changes.
            smpIndexes = smpIndexes.ToList();
            // With selected {0,1,2} and new {2,3}: Shift gives {0,1,2,2,3}, Shift+Ctrl gives {2},
            // Ctrl gives {0,1}, and any other key state returns {2,3}, which replaces the
            // selection.
            switch (modKeys)
            {
                case Keys.Shift:
                    smpIndexes = FocusedSamplesListBox.SelectedIndices.Cast<int>().Concat(smpIndexes).ToList();
                    break;
                case Keys.Shift | Keys.Control:
                    smpIndexes = FocusedSamplesListBox.SelectedIndices.Cast<int>().Intersect(smpIndexes).ToList();
                    break;
                case Keys.Control:
                    smpIndexes = FocusedSamplesListBox.SelectedIndices.Cast<int>().Except(smpIndexes).ToList();
                    break;
            }
            return smpIndexes;
        }

        private IEnumerable<int> includeIfShiftOrexcludeIfCtrl(IEnumerable<int> smpIndexes)
        {
            // Uses the modifier keys held at the moment of the call.
            return includeIfShiftOrexcludeIfCtrl(smpIndexes, ModifierKeys);
        }

        private void lsbProbeCols_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the selection highlight so only the check marks show; CheckOnClick still
            // toggles the item.
            lsbProbeCols.ClearSelected();
        }

        private void moverParaControleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Moves lsbSamples' selection whichever list opened the menu; the true flag is passed
            // as given.
            if (lsbSamples.RightListBox != null && lsbSamples.SelectedItems.Count != 0)
                lsbSamples.TransferSelectedItems(LeftRightAlignment.Right, true);
        }

        private void moverParaExperimentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lsbSamples.LeftListBox != null && lsbSamples.SelectedItems.Count != 0)
                lsbSamples.TransferSelectedItems(LeftRightAlignment.Left, true);
        }

        private void orderByDisplayNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A right-button click sorts in descending order; any other activation, including the
            // keyboard, sorts in ascending order.
            bool descending = e is MouseEventArgs mouse && mouse.Button == MouseButtons.Right;
            orderSamplesBase(descending, smp => smp.DisplayName);
        }

        private void orderByIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool descending = e is MouseEventArgs mouse && mouse.Button == MouseButtons.Right;
            // Sorts by accession ID, or by column ID when the accession ID is empty.
            orderSamplesBase(descending, smp => smp.AccessionID.OrIfEmpty(smp.ColumnID));
        }

        private void orderSamplesBase(bool descending, Func<Sample, String> selector)
        {
            // Sorts each BindingListBox from GetListBoxControls, so source and control lists share
            // one order.
            foreach (BindingListBox listBox in GetListBoxControls().OfType<BindingListBox>())
            {
                listBox.BeginUpdate();
                listBox.SortItems(selector, descending);
                listBox.EndUpdate();
            }
        }

        private void patternGroupByToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked again because the menu enables grouping only when it opens on lsbSamples.
            if (!groupByToolStripMenuItem.Enabled) return;

            using (SampleGroupPatternForm sgf = new SampleGroupPatternForm(Enumerable.Range(0, FocusedSamplesListBox.Items.Count).Select(getItemTextByIndex)))
            {
                // Existing group names are compared with NameIDComparer, the same comparer used
                // when grouping by name.
                sgf.PreviousGroupNames = new HashSet<string>(this.GetSampleGroupNames(), NameIDComparer.Default);
                sgf.EnableSubPatterns = IsExperimentalVsControl;

                if (sgf.ShowDialog() != DialogResult.OK) return;

                GroupSamplesByIndexes(sgf.Groups, sgf.ExperimentGroupAsTrue);
                // Grouping can change which samples are in each list, so whether analysis can
                // start is checked again.
                bAnalyze.Enabled = GetCanStartAnalysis();
            }
        }

        private void renderGeoData()
        {
            // With no session the page stays empty and _samplesAvailable stays null.
            if (this.ParentPageControl?.CurrentSession == null) return;

            _currentSession = ParentPageControl.CurrentSession;
            _currentGeoData = _currentSession.Data;
            // Parameters are created before samples are rendered so an OnRenderExperimentData
            // override can use them.
            CreatingParameters();

            _samplesAvailable = new BindingList<Classes.Base.Transcriptome.Sample>();
            OnRenderExperimentData(_currentSession);

            bool hasPlatformColumns;
            // The checkbox and probe list are enabled only when the platform has columns.
            chbIncludeProbeCols.Enabled = hasPlatformColumns = lsbProbeCols.Enabled = _currentGeoData.PlatformColumns.Any();
            if (hasPlatformColumns)
            {
                String candidateSymbolsColName = Classes.Base.Transcriptome.Comparison.GetCandidateNameForSymbolsColumn(_currentGeoData.PlatformColumns);
                bool hasGenSymbolColCandidate = !String.IsNullOrEmpty(candidateSymbolsColName);

                foreach (var probeColName in _currentGeoData.PlatformColumns)
                {
                    // The symbol column is moved to the top and checked; others keep their order.
                    // For columns ID, Gene Symbol, Desc with Gene Symbol as the candidate, the
                    // list is Gene Symbol (checked), ID, Desc.
                    if (hasGenSymbolColCandidate && probeColName.Equals(candidateSymbolsColName))
                    {
                        lsbProbeCols.Items.Insert(0, probeColName);
                        lsbProbeCols.SetItemChecked(0, true);
                        continue;
                    }
                    lsbProbeCols.Items.Add(probeColName);
                }
            }

            // Sets up the sample information and the view-as items for every list from
            // GetListBoxControls.
            ComparisonMethods.SamplesInfo_Options_Initialize(_currentSession, _currentGeoData, verComoToolStripMenuItem, GetListBoxControls());
        }

        private void selectChannel1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var smpIndexes = getSamplesByChannel(1);
            smpIndexes = includeIfShiftOrexcludeIfCtrl(smpIndexes);
            FocusedSamplesListBox.SelectItemsByIndex(smpIndexes);
        }

        private void selectChannel2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var smpIndexes = getSamplesByChannel(2);
            smpIndexes = includeIfShiftOrexcludeIfCtrl(smpIndexes);
            FocusedSamplesListBox.SelectItemsByIndex(smpIndexes);
        }

        private void selectInverseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selected indexes are copied before selecting, because the list's SelectedIndices
            // would otherwise be read while the selection changes.
            IEnumerable<int> selIndexes = FocusedSamplesListBox.SelectedIndices.Cast<int>().ToList();
            FocusedSamplesListBox.SelectItemsByIndex(Enumerable.Range(0, FocusedSamplesListBox.Items.Count).Except(selIndexes));
        }

        private void selectPatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modifier keys are read before the modal dialog opens, so the result follows the keys
            // held when the command was chosen, and the dialog title shows that choice.
            var modKeys = ModifierKeys;

            using (SampleSelectPatternForm sspForm = new SampleSelectPatternForm(Enumerable.Range(0, FocusedSamplesListBox.Items.Count).Select(getItemTextByIndex)))
            {
                sspForm.Text += getModKeysAppendText(modKeys);
                if (sspForm.ShowDialog() == DialogResult.OK)
                {
                    var smpIndexes = includeIfShiftOrexcludeIfCtrl(sspForm.SelectedIndexes, modKeys);
                    FocusedSamplesListBox.SelectItemsByIndex(smpIndexes);
                }
            }
        }

        private void selectToolStripMenuItem_DropDown_Opened(object s, EventArgs e)
        {
            // Shared by the menu's Opened event and the drop-down's Opened and Closed events to
            // refresh the Select caption.
            updateSelectCmsText(ModifierKeys);
        }

        private void updateSelectCmsText(Keys keys)
        {
            String textAdd = getModKeysAppendText(keys);
            // The caption is the localized word "Select" plus the modifier suffix, for example
            // "Select (Intersect)" with Shift and Ctrl held.
            selectToolStripMenuItem.Text = LanguageManaging.Eng("Selecionar", "Select") + textAdd;
        }

        private void verComo_Click(object sender, EventArgs e)
        {
            // verID and verTitle are check items tagged "ID" and "Title"; the click is handled by
            // ComparisonMethods, which is given the current session, data and lists.
            ComparisonMethods.VerComo_TSMI_Click(sender, _currentSession, _currentGeoData, verComoToolStripMenuItem, GetListBoxControls());
        }
    }
}
