/*
 * Lets the user build ordered sequences of sample groups ("steps"), fill each step with samples,
 * and turn every sequence into comparisons between consecutive non-empty steps. `_sequences` is
 * bound to `lsbSequences`, the selected sequence (`_currentSequence`) is bound to `lsbGroups`, and
 * the selected step's `Samples` are bound to `lsbControl`. Samples move from `lsbSamples` into the
 * selected step only while a step is selected, because `lsbSamples.RightListBox` is attached only
 * then. Analysis is allowed once `ReadyToAnalyze` holds. `startComparison` then runs every
 * comparison inside a `LoadingWindow` and passes the results to the `ResultsComparisonMultiTemp`
 * target page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Classes.Base.Documentation;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Design;
using Svg;
using GEAP.Forms.Dialog;
using GEAP.Controls.Improved;
using GeapUI.Paging;
using GeapUI.Controls;
using GEAP.Pages.Results;
using GeapSDK.Language;
using GeapSDK.Data;
using GeapCommon.Extensions;
using GEAP.Enums.DiffExp;
using GEAP.Classes.Base.Charts;
using GeapUI.Drawing;
using System.Drawing;

namespace GEAP.Pages.Comparisons
{
	public sealed partial class ComparisonTemporal : ComparisonBase
	{
		/// <summary>
		/// All sequences, in display order; the constructor seeds one "Default" sequence.
		/// `startComparison` concatenates the comparisons of every sequence, not just the selected
		/// one.
		/// </summary>
		private readonly BindingList<ComparisonSequence> _sequences;

		/// <summary>
		/// Step whose samples are listed in `lsbControl`; the `CurrentGroup` setter also rebinds
		/// that list and the transfer target.
		/// </summary>
		private SampleGroup _currentGroup;
		/// <summary>
		/// Sequence whose steps are listed in `lsbGroups`; null after the last sequence is removed.
		/// </summary>
		private ComparisonSequence _currentSequence;

		private const int FIRSTASCTRLMODE = 1;

		/// <summary>
		/// `InitializeComponent` must run first because every control used below is created there.
		/// </summary>
		public ComparisonTemporal(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
		{
			InitializeComponent();
			// Transfers change a step's sample count, so both list boxes trigger a repaint of that
			// step's count badge.
			lsbSamples.ItemsTransferred += updateGroupFromTransferredItems;
			lsbControl.ItemsTransferred += updateGroupFromTransferredItems;
			var sequences = new BindingList<ComparisonSequence> {
				new ComparisonSequence("Default")
			};
			_sequences = sequences;

			lsbSequences.BeginUpdate();
			lsbSequences.DataSource = _sequences;
			lsbSequences.DisplayMember = nameof(ComparisonSequence.Name);
			lsbSequences.EndUpdate();

			// Makes the seeded sequence the selected one so the step panel works on it.
			lsbSequences.SelectedIndex = 0;

			// Proposes a default step name and selects it, so typing replaces it and Enter adds
			// the step.
			txbGroupName.Text = LanguageManaging.Eng("Etapa 01", "Step 01");
			txbGroupName.Focus();
			txbGroupName.SelectAll();
			// Small font for the sample-count badges drawn in `lsbGroups_DrawItem`; it is disposed
			// together with the page.
			_smallFont = new Font(SystemFonts.SmallCaptionFont.FontFamily, 5f, FontStyle.Regular);
			Disposed += (s, e) => _smallFont.Dispose();
			// Starts with no step selected, which disables `bRemoveGroup` and detaches
			// `lsbControl` as a transfer target.
			CurrentGroup = null;
		}

		/// <summary>
		/// Setting a step binds `lsbControl` to its `Samples` (shown by `DisplayName`, valued by
		/// `ColumnID`) and makes `lsbControl` the target of `lsbSamples` transfers. Setting null
		/// clears both, so no sample can be moved without a step. The assignment inside the `if`
		/// also toggles `bRemoveGroup`.
		/// </summary>
		private SampleGroup CurrentGroup
		{
			get => _currentGroup;
			set
			{
				lsbControl.BeginUpdate();
				if (bRemoveGroup.Enabled = value != null)
				{
					lsbControl.BindToSource(value.Samples, "DisplayName", "ColumnID");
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
		/// `panelSteps` is enabled only while a sequence is set. With null, `lsbGroups` keeps its
		/// old source but is disabled through its panel, and `lsbGroups_DrawItem` then blanks its
		/// rows.
		/// </summary>
		private ComparisonSequence CurrentSequence
		{
			get => _currentSequence;
			set
			{
				_currentSequence = value;
				if (panelSteps.Enabled = HasActiveCurrentSeq)
				{
					lsbGroups.BeginUpdate();
					lsbGroups.DataSource = _currentSequence;
					lsbGroups.DisplayMember = nameof(SampleGroup.Name);
					lsbGroups.EndUpdate();
				}
			}
		}
		private bool HasActiveCurrentSeq => _currentSequence != null;
		/// <summary>
		/// Each sequence needs at least two steps, two of them non-empty, because comparisons pair
		/// consecutive non-empty steps. For example, steps A(3), B(0), C(2) pass and yield one
		/// comparison, A =&gt; C. An empty sequence list fails.
		/// </summary>
		private bool ReadyToAnalyze => _sequences.Any() && _sequences.All(seq => seq.Count > 1 && seq.Count(g => g.Count != 0) > 1);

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

		/// <summary>
		/// Reports only the steps of the selected sequence, or nothing when no sequence is
		/// selected.
		/// </summary>
		protected override IEnumerable<string> GetSampleGroupNames()
		{
			return _currentSequence != null ? _currentSequence.Select(g => g.Name) : (IEnumerable<string>)Array.Empty<string>();
		}

		/// <summary>
		/// Distributes samples, grouped by step name, into the steps of the selected sequence,
		/// creating missing steps. When dual-channel constraint applies, experiment samples are
		/// handled first. A constrained sample goes into its step while its partner goes into the
		/// preceding step. If the partner is already in this step, or the sample is already in the
		/// preceding step, the sample is skipped.
		/// </summary>
		private protected override void GroupSamplesByIndexes(IReadOnlyDictionary<string, List<(int smpCol, bool)>> groups, bool experimentAsTrue)
		{
			base.GroupSamplesByIndexes(groups, experimentAsTrue);
			bool dualChannelPriority = ConstraintDualChannelSamples && _samplesAvailable.Any(smp => smp.IsConstrained);

			// Falls back to the first sequence, creating one if the list is empty.
			if (_currentSequence == null)
			{
				if (_sequences.Count == 0)
					_sequences.Add(new("Sequence"));
				_currentSequence = _sequences[0];
			}

			lsbGroups.BeginUpdate();
			lsbControl.BeginUpdate();
			foreach (var groupKey in groups.Keys)
			{
				var (currGroup, num) = getOrCreateGroup(groupKey);
				IEnumerable<(int ind, bool experiment)> targetItems = groups[groupKey];
				if (dualChannelPriority)
					targetItems = targetItems.OrderBy(g => g.experiment ? 0 : 1);

				foreach (var (targetIndex, expVsCont) in targetItems)
				{
					var targetSample = _samplesAvailable[targetIndex];

					// `num` is the step's 0-based index, so `num - 1` is the preceding step. Step
					// 0 has none, and its samples are added directly.
					if (dualChannelPriority && targetSample.ConstrainedSample is Sample constrained && _currentSequence.HasIndex(num - 1))
					{
						var lastGroup = _currentSequence[num - 1];

						if (!currGroup.Contains(constrained) && !lastGroup.Contains(targetSample))
							lastGroup.Samples.Add(constrained);
						else
							continue;
					}

					currGroup.Samples.Add(targetSample);
				}
			}
			lsbGroups.EndUpdate();
			lsbControl.EndUpdate();

			// Selects the last step, which through `lsbGroups_SelectedValueChanged` makes it the
			// current group.
			lsbGroups.SelectedIndex = lsbGroups.Items.Count - 1;
		}
		/// <summary>
		/// Returns the step together with its index in the selected sequence.
		/// </summary>
		private (SampleGroup gp, int num) getOrCreateGroup(string groupName)
		{
			var group = _currentSequence.GetOrCreateGroup(groupName, out int num);
			return (group, num);
		}

		protected override void OnRenderExperimentData(AnalysisSession session)
		{
			base.OnRenderExperimentData(session);
			txbGroupName.Focus();
		}

		protected override void OnStartingComparison(PageChangeEventArgs e)
		{
			base.OnStartingComparison(e);
			startComparison(e);
		}

		/// <summary>
		/// Queues one work item per comparison in the loading window. Each item computes the
		/// result, renders its plots at 364×284 and appends it to `compResults`. `currComp` is
		/// captured by every item and incremented after each one. With 4 comparisons, progress
		/// reads 25, 50, 75, then 100. Returning anything but OK from the dialog cancels the page
		/// change.
		/// </summary>
		private void startComparison(PageChangeEventArgs e)
		{
			using var ld = new LoadingWindow();

			// `ToList` evaluates the lazy `GetComparisons` once, so `compCount` matches the work
			// items that are queued.
			var comps =
				_sequences
				.SelectMany(seq => seq.GetComparisons(_currentSession))
				.ToList();

			var compResults = new List<ComparisonResult>();

			// Probe columns are appended only when the list is enabled, the session has a platform
			// matrix and at least one column is checked. That work is queued after all comparisons
			// because it reads `compResults`.
			bool useProbeCols = lsbProbeCols.Enabled && _currentSession.HasPlatformMatrix && lsbProbeCols.CheckedItems.Count > 0;
			var probeCols = useProbeCols ? lsbProbeCols.CheckedItems.Cast<string>().ToList() : null;
			int compCount = comps.Count;
			int currComp = 1;

			ClearCodeBuilder();
			foreach (var comp in comps)
				ld.AddWork(args =>
				{
					args.ReportWorkProgress(100.0 * currComp / compCount, LanguageManaging.Eng("Comparando", "Comparing") + ": " + comp.Name);
					var compResult = ComparisonResult.GetResultsFrom(comp, _compPars, CurrentSession);
					compResult.CreatePlots(new Rectangle(0, 0, 364, 284), PlotMethods.PlotDefInnerMargin);
					compResults.Add(compResult);
					currComp++;
					return DialogResult.OK;
				}, false, 100.0);

			if (useProbeCols)
				ld.AddWork(ComparisonMethods.GetPlatformColumnsAppendMethod(compResults, _currentSession, probeCols), false, 50.0);

			if (ld.ShowDialog() == DialogResult.OK)
			{
				if (e.TargetPage is ResultsComparisonMultiTemp target)
				{
					target.AddResults(compResults);
					target.CompType = ComparisonType.Temporal;
					target.ComparisonParameters = _compPars;
					target.RenderResults();
				}
				e.Cancel = false;
			}
			else
				e.Cancel = true;
		}

		/// <summary>
		/// An ordered list of steps. `Key` is recomputed from `Name` by `NameIDComparer` on every
		/// assignment, including in the constructor.
		/// </summary>
		private class ComparisonSequence : BindingList<SampleGroup>
		{
			private string _name;
			public string Key { get; private set; }
			public string Name
			{
				get => _name;
				set
				{
					_name = value;
					Key = GeapCommon.Text.NameIDComparer.GetDefaultID(_name);
				}
			}
			public ComparisonSequence(string name)
			{
				Name = name;
			}
			/// <summary>
			/// Lazily pairs each non-empty step with the previous non-empty step, skipping empty
			/// ones. For steps T0, T1(empty), T2, T3 it yields "T0 =&gt; T2" and "T2 =&gt; T3". The
			/// later step is passed before the earlier one, and each comparison is tagged with the
			/// sequence name.
			/// </summary>
			public IEnumerable<Comparison> GetComparisons(AnalysisSession session)
			{
				string matName = session.R_ESet_Name;
				SampleGroup lastGrp = null;
				var groups = this.Where(g => g.Any());

				foreach (var currGroup in groups)
				{
					if (lastGrp != null)
					{
						var comp = new Comparison(lastGrp.Name + " => " + currGroup.Name, matName, currGroup, lastGrp)
						{
							ComparisonGroup = Name
						};
						comp.UpdateID();
						yield return comp;
					}
					lastGrp = currGroup;
				}
			}
			/// <summary>
			/// Blank IDs are never available; otherwise the ID must differ, ignoring case, from
			/// every existing step ID.
			/// </summary>
			public bool IsIDAvailable(string id)
			{
				if (string.IsNullOrWhiteSpace(id))
					return false;
				return !this.Any(it => id.Equals(it.ID, StringComparison.OrdinalIgnoreCase));
			}
			/// <summary>
			/// `id` is produced even when the name is taken, so callers can still use it.
			/// </summary>
			public bool IsNameAvailable(string name, out string id)
			{
				id = ComparisonMethods.CreateGroupID(name);
				return IsIDAvailable(id);
			}
			/// <summary>
			/// An empty name is replaced by the next free default step name. Lookup compares IDs
			/// ignoring case. A new step is appended, so its index equals `Count` before the `Add`.
			/// </summary>
			public SampleGroup GetOrCreateGroup(string groupName, out int groupIndex)
			{
				if (groupName.IsNullOrEmpty())
					groupName = GeapCommon.Extensions.Collections.RenameNextIfExists(LanguageManaging.Eng("Etapa 01", "Step 01"), this.Select(g => g.Name), 2);
				string groupId = ComparisonMethods.CreateGroupID(groupName);
				groupIndex = this.FirstIndexOf(g => g.ID.EqualsIgCase(groupId));
				if (groupIndex != -1)
					return this[groupIndex];

				var newGroup = new SampleGroup(groupId, groupName);
				groupIndex = Count;
				Add(newGroup);
				return newGroup;
			}
		}
		public override DocControl PrimaryDocumentation => docControlSmps;
		protected override bool IsExperimentalVsControl => false;
		/// <summary>
		/// Adds a step only if its ID is free; otherwise it does nothing. On success it proposes
		/// the next default name and selects the new step. Analysis is disabled here without
		/// rechecking.
		/// </summary>
		private void bAddGroup_Click(object sender, EventArgs e)
		{
			if (!HasActiveCurrentSeq)
				return;
			var curSeq = _currentSequence;

			var name = txbGroupName.Text;
			var groupID = ComparisonMethods.CreateGroupID(name);
			if (curSeq.IsIDAvailable(groupID))
			{
				var newGroup = new SampleGroup(groupID, name);
				curSeq.Add(newGroup);
				txbGroupName.Text = GeapCommon.Extensions.Collections.RenameNextIfExists(LanguageManaging.Eng("Etapa 01", "Step 01"), curSeq.Select(g => g.Name), 2);
				lsbGroups.SelectedItem = newGroup;
				CurrentGroup = newGroup;
				txbGroupName.Focus();
				txbGroupName.SelectAll();
				bAnalyze.Enabled = false;
			}
		}

		/// <summary>
		/// After removal the selection moves to the neighbour at the same index, clamped to the
		/// range. Removing index 2 of 3 leaves `Count` 2, and index 2 clamps to 1. The button state
		/// is recomputed even when nothing was removed.
		/// </summary>
		private void bRemoveGroup_Click(object sender, EventArgs e)
		{
			if (HasActiveCurrentSeq && _currentGroup != null)
			{
				lsbGroups.BeginUpdate();
				var curSeq = _currentSequence;
				int ind = curSeq.IndexOf(_currentGroup);
				curSeq.Remove(_currentGroup);
				_currentGroup = curSeq.Any() ? curSeq[ind.Clamp(0, curSeq.Count - 1)] : null;
				lsbGroups.EndUpdate();
			}
			bAnalyze.Enabled = ReadyToAnalyze;
		}

		/// <summary>
		/// Moves a step by removal and reinsertion; callers check the bounds before calling.
		/// </summary>
		private void moveGroup(int currInd, int newInd)
		{
			if (!HasActiveCurrentSeq)
				return;
			var curSeq = (Collection<SampleGroup>)_currentSequence;

			lsbGroups.BeginUpdate();
			var tmp = curSeq[currInd];
			curSeq.RemoveAt(currInd);
			curSeq.Insert(newInd, tmp);
			lsbGroups.EndUpdate();
		}

		/// <summary>
		/// Both indexes must exist, so moving past either end does nothing. The selection follows
		/// the moved sequence.
		/// </summary>
		private void moveSequence(int currInd, int newInd)
		{
			if (!_sequences.HasIndex(currInd) || !_sequences.HasIndex(newInd))
				return;
			var tmp = _sequences[currInd];

			lsbSequences.BeginUpdate();
			_sequences.RemoveAt(currInd);
			_sequences.Insert(newInd, tmp);
			lsbSequences.SelectedIndex = newInd;
			lsbSequences.EndUpdate();
		}

		private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!HasActiveCurrentSeq)
				return;
			var curSeq = _currentSequence;

			int currInd = lsbGroups.SelectedIndex;
			var maxInd = curSeq.Count;
			// Rejects no selection and the last step, which has nothing below it.
			if (!moveDownToolStripMenuItem.Enabled || currInd < 0 || currInd >= maxInd - 1)
				return;
			moveGroup(currInd, currInd + 1);
			lsbGroups.SelectedIndex = currInd + 1;

			bAnalyze.Enabled = ReadyToAnalyze;
		}
		private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!HasActiveCurrentSeq)
				return;
			var curSeq = _currentSequence;

			int currInd = lsbGroups.SelectedIndex;
			var maxInd = curSeq.Count;
			// Rejects no selection and the first step, which has nothing above it.
			if (!moveUpToolStripMenuItem.Enabled || currInd <= 0 || currInd >= maxInd)
				return;
			moveGroup(currInd, currInd - 1);
			lsbGroups.SelectedIndex = currInd - 1;
			bAnalyze.Enabled = ReadyToAnalyze;
		}

		/// <summary>
		/// Goes through the menu item so its `Enabled` state, set when the menu opens, also gates
		/// the Delete key.
		/// </summary>
		private void removeGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (removeGroupToolStripMenuItem.Enabled)
				bRemoveGroup_Click(sender, e);
		}

		/// <summary>
		/// Cancels the menu when no valid step is selected. Otherwise it enables moving up except
		/// for the first step, and moving down except for the last.
		/// </summary>
		private void cmsGroups_Opening(object sender, CancelEventArgs e)
		{
			if (!HasActiveCurrentSeq)
				return;
			var curSeq = _currentSequence;

			int currInd = lsbGroups.SelectedIndex;
			int count = curSeq.Count;
			if (!(removeGroupToolStripMenuItem.Enabled = lsbGroups.Items.HasIndex(currInd) && count != 0 && _currentGroup != null))
			{
				e.Cancel = true;
				return;
			}

			moveUpToolStripMenuItem.Enabled = currInd != 0;
			moveDownToolStripMenuItem.Enabled = currInd != count - 1;
		}

		/// <summary>
		/// Rename and remove require a selected sequence, and each move requires a neighbour in
		/// that direction. Adding stays available.
		/// </summary>
		private void cmsSequences_Opening(object sender, CancelEventArgs e)
		{
			int ind = lsbSequences.SelectedIndex;
			bool hasItem = _sequences.HasIndex(ind);

			sequenceRemoveToolStripMenuItem.Enabled = sequenceRenameToolStripMenuItem.Enabled = hasItem;

			if (!hasItem)
				return;

			sequenceMoveUpwardToolStripMenuItem.Enabled = _sequences.HasIndex(ind - 1);
			sequenceMoveDownwardToolStripMenuItem.Enabled = _sequences.HasIndex(ind + 1);
		}

		/// <summary>
		/// Draws the step name and, in a right-aligned badge inset 2 pixels, its sample count. Rows
		/// are blanked while the list is disabled.
		/// </summary>
		private void lsbGroups_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (!lsbGroups.Items.HasIndex(e.Index))
				return;

			if (!lsbGroups.Enabled)
			{
				e.Graphics.Clear(e.BackColor);
				return;
			}
			e.DrawBackground();

			var str = lsbGroups.GetItemText(lsbGroups.Items[e.Index]);
			TextRenderer.DrawText(e.Graphics, str, e.Font, e.Bounds.Location, e.ForeColor);

			if (_currentSequence == null)
				return;

			var sizeStr = _currentSequence[e.Index].Count.ToString();
			var smallFont = _smallFont;
			var size = TextRenderer.MeasureText(sizeStr, smallFont);
			var sizeRect = DrawingForms.AlignInsideBounds(new Rectangle(e.Bounds.Right - size.Width, e.Bounds.Top, size.Width, size.Height), ContentAlignment.MiddleRight, e.Bounds)
										.MoveOffset(-2, 0);
			e.Graphics.FillRectangle(Brushes.LightGray, sizeRect);
			e.Graphics.DrawRectangle(Pens.Gray, sizeRect);
			TextRenderer.DrawText(e.Graphics, sizeStr, smallFont, sizeRect.Location, Color.FromArgb(64, 64, 64));
		}

		private void lsbGroups_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				removeGroupToolStripMenuItem_Click(sender, e);
		}
		/// <summary>
		/// Rebinds `lsbControl` to the newly selected step, or clears it, and shows the step name
		/// above that list.
		/// </summary>
		private void lsbGroups_SelectedValueChanged(object sender, EventArgs e)
		{
			CurrentGroup = lsbGroups.SelectedItem as SampleGroup;
			lbControl.Text = CurrentGroup?.Name ?? "";

			int sIndex = lsbGroups.SelectedIndex;
			moveUpToolStripMenuItem.Enabled = sIndex > 0;
			moveDownToolStripMenuItem.Enabled = sIndex < lsbGroups.Items.Count - 1;
		}

		/// <summary>
		/// Selected sequences draw as Hot buttons, hovered ones as Default, others as Normal.
		/// </summary>
		private void lsbSequences_DrawItemHandling(object sender, DrawableListBox.DrawItemHandledEventArgs e)
		{
			var state = e.Index == lsbSequences.SelectedIndex ? System.Windows.Forms.VisualStyles.PushButtonState.Hot :
						e.IsMouseOver ? System.Windows.Forms.VisualStyles.PushButtonState.Default :
						System.Windows.Forms.VisualStyles.PushButtonState.Normal;
			ButtonRenderer.DrawButton(e.Graphics, e.Bounds, lsbSequences.GetItemText(lsbSequences.Items[e.Index]), lsbSequences.Font, false, state);
			e.Handled = true;
		}

		private void lsbSequences_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && !e.Alt && !e.Control && !e.Shift)
				sequenceRemoveToolStripMenuItem_Click(sender, e);
		}

		private void lsbSequences_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lsbSequences.SelectedItem is ComparisonSequence sequence)
			{
				CurrentSequence = sequence;
				int ind = lsbSequences.SelectedIndex;
				sequenceMoveDownwardToolStripMenuItem.Enabled = ind < _sequences.Count - 1;
				sequenceMoveUpwardToolStripMenuItem.Enabled = ind > 0;
			}
		}

		/// <summary>
		/// The dialog rejects names that `NameIDComparer.Default` matches with existing sequences,
		/// and proposes a free "Cond01"-based name. With the reuse option (checked by default), the
		/// new sequence copies the current sequence's step IDs and names but none of their samples.
		/// Selecting the new sequence makes it current.
		/// </summary>
		private void sequenceAddToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using var nid = new NameInputDialog();
			nid.SetUnallowedNames(_sequences.Select(seq => seq.Name), GeapCommon.Text.NameIDComparer.Default);
			nid.Input = GeapCommon.Extensions.Collections.RenameNextIfExists("Cond01", _sequences.Select(seq => seq.Name), 2);
			nid.Text = LanguageManaging.Eng("Adicionar Sequência", "Add Sequence");
			nid.Message = LanguageManaging.Eng("Nome da nova sequência:", "Name for the new sequence:");

			if (nid.ShowDialog() == DialogResult.OK)
			{
				var newSeq = new ComparisonSequence(nid.Input);
				if (sequenceReuseStepsToolStripMenuItem.Checked)
				{
					if (_currentSequence is { } curSeq)
					{
						foreach (var group in curSeq)
						{
							newSeq.Add(new(group.ID, group.Name));
						}
					}
				}
				_sequences.Add(newSeq);
				lsbSequences.SelectedItem = newSeq;
			}
		}
		private void sequenceMoveUpwardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int ind = lsbSequences.SelectedIndex;
			moveSequence(ind, ind - 1);
		}

		private void sequenceMoveDownwardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int ind = lsbSequences.SelectedIndex;
			moveSequence(ind, ind + 1);
		}

		/// <summary>
		/// Selects the neighbour at the same index, clamped: removing index 2 of 3 selects index 1.
		/// Removing the last sequence clears `CurrentSequence`, which disables the step panel.
		/// </summary>
		private void sequenceRemoveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int ind = lsbSequences.SelectedIndex;
			if (!_sequences.HasIndex(ind))
				return;

			_sequences.RemoveAt(ind);
			if (_sequences.Count == 0)
				CurrentSequence = null;
			else
				lsbSequences.SelectedIndex = Math.Min(ind, _sequences.Count - 1);
		}

		/// <summary>
		/// The current sequence's own name is allowed, so keeping it is accepted. Assigning `Name`
		/// also updates `Key`, and `Refresh` repaints the list with the new text.
		/// </summary>
		private void sequenceRenameToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_currentSequence is not { } curSeq)
				return;

			using var nid = new NameInputDialog();
			nid.Text = LanguageManaging.Eng("Renomear Sequência", "Rename Sequence");
			nid.Message = LanguageManaging.Eng("Novo nome da sequência:", "New name for the sequence:");
			nid.SetUnallowedNames(_sequences.Except(new[] { curSeq }).Select(seq => seq.Name), GeapCommon.Text.NameIDComparer.Default);
			nid.Input = curSeq.Name;

			if (nid.ShowDialog() == DialogResult.OK)
			{
				curSeq.Name = nid.Input;
				lsbSequences.Refresh();
			}
		}

		/// <summary>
		/// Enter without modifiers adds a step, passing null event args.
		/// </summary>
		private void txbGroupName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && !e.Control && !e.Shift && !e.Alt)
				bAddGroup_Click(this, null);
		}
		/// <summary>
		/// Enables the add button only when the typed name yields a non-blank ID unused in the
		/// selected sequence.
		/// </summary>
		private void txbGroupName_TextChanged(object sender, EventArgs e)
		{
			if (!HasActiveCurrentSeq)
				return;
			var curSeq = _currentSequence;

			bAddGroup.Enabled = curSeq.IsNameAvailable(txbGroupName.Text, out _);
		}

		/// <summary>
		/// Repaints only the current step's row so its count badge matches the samples just
		/// transferred.
		/// </summary>
		private void updateGroupFromTransferredItems(object sender, BindingListBox.TransferredEventArgs e)
		{
			if (_currentGroup == null)
				return;
			int currIndex = lsbGroups.Items.IndexOf(_currentGroup);

			if (currIndex == -1)
				return;
			lsbGroups.Invalidate(lsbGroups.GetItemRectangle(currIndex));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Designer Code

		private IContainer components = null;
		private GroupBox gbNewGroup;
		private Label lbGroupName;
		private Button bRemoveGroup;
		private TextBox txbGroupName;
		private Button bAddGroup;
		private ListBox lsbGroups;
		private Label lbGroups;
		private Label lbTip;
		private Panel panelComparison;
		private ImageList imglsComparisonModes;
		private ToolTip ttComparisonMode;
		private ContextMenuStrip cmsGroups;
		private ToolStripMenuItem moveUpToolStripMenuItem;
		private ToolStripMenuItem moveDownToolStripMenuItem;
		private ToolStripSeparator tssGroups;
		private ToolStripMenuItem removeGroupToolStripMenuItem;
		private Panel panelSteps;
		private DrawableListBox lsbSequences;
		private Label lbSequences;
		private ContextMenuStrip cmsSequences;
		private ToolStripMenuItem sequenceMoveUpwardToolStripMenuItem;
		private ToolStripMenuItem sequenceMoveDownwardToolStripMenuItem;
		private ToolStripMenuItem sequenceAddToolStripMenuItem;
		private ToolStripMenuItem sequenceRemoveToolStripMenuItem;
		private ToolStripMenuItem sequenceRenameToolStripMenuItem;
		private ToolStripSeparator toolStripSeparatorSeq1;
		private ToolStripMenuItem sequenceOptionsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparatorSeq2;
		private ToolStripMenuItem sequenceReuseStepsToolStripMenuItem;
		private DocControl docControlSmps;




		/// <summary>
		/// Designer setup. `lsbSamples.CopyTransferredItems` is set true, which matches the
		/// legend's note that a sample may sit in several groups. `lsbGroups.SelectedIndexChanged`
		/// is wired to `lsbGroups_SelectedValueChanged`, and the step-reuse option starts checked.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ComparisonTemporal));
			DocLegend docLegend1 = new DocLegend();
			DocLegend docLegend2 = new DocLegend();
			DocLegend docLegend3 = new DocLegend();
			DocLegend docLegend4 = new DocLegend();
			DocLegend docLegend5 = new DocLegend();
			imglsComparisonModes = new ImageList(components);
			ttComparisonMode = new ToolTip(components);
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
			lbGroups = new Label();
			lbTip = new Label();
			panelComparison = new Panel();
			panelSteps = new Panel();
			lbSequences = new Label();
			lsbSequences = new DrawableListBox();
			cmsSequences = new ContextMenuStrip(components);
			sequenceAddToolStripMenuItem = new ToolStripMenuItem();
			sequenceRenameToolStripMenuItem = new ToolStripMenuItem();
			sequenceRemoveToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparatorSeq1 = new ToolStripSeparator();
			sequenceMoveUpwardToolStripMenuItem = new ToolStripMenuItem();
			sequenceMoveDownwardToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparatorSeq2 = new ToolStripSeparator();
			sequenceOptionsToolStripMenuItem = new ToolStripMenuItem();
			sequenceReuseStepsToolStripMenuItem = new ToolStripMenuItem();
			docControlSmps = new DocControl(components);
			((ISupportInitialize)(docControlCms)).BeginInit();
			((ISupportInitialize)(pageDocCtrl)).BeginInit();
			gbNewGroup.SuspendLayout();
			cmsGroups.SuspendLayout();
			panelComparison.SuspendLayout();
			panelSteps.SuspendLayout();
			cmsSequences.SuspendLayout();
			((ISupportInitialize)(docControlSmps)).BeginInit();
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
			docControlCms.CustomID = "diffexp-cms-temp";
			docControlCms.DocTitle.English = "Right-click menu in sample groups";
			docControlCms.DocumentPath = "refguide/diffexp/comp-temp";
			docControlCms.RenderBorderStyle = RenderWindowBordersStyle.Dark;
			docControlCms.WindowBordersOffset = new Point(0, 32);
			docControlCms.WindowBordersPadding = new Padding(6, 30, 4, 8);
			// 
			// lsbSamples
			// 
			lsbSamples.CopyTransferredItems = true;
			resources.ApplyResources(lsbSamples, "lsbSamples");
			// 
			// lsbControl
			// 
			resources.ApplyResources(lsbControl, "lsbControl");
			// 
			// pageDocCtrl
			// 
			pageDocCtrl.DocTitle.English = "Sample information";
			pageDocCtrl.DocTitle.Portuguese = "Pagina";
			pageDocCtrl.DocumentPath = "refguide/diffexp/comp-temp";
			pageDocCtrl.ParentDocControl = docControlSmps;
			// 
			// imglsComparisonModes
			// 
			imglsComparisonModes.ImageStream = (ImageListStreamer)resources.GetObject("imglsComparisonModes.ImageStream");
			imglsComparisonModes.TransparentColor = Color.Transparent;
			imglsComparisonModes.Images.SetKeyName(0, "ComparisonTempSequential.png");
			imglsComparisonModes.Images.SetKeyName(1, "ComparisonTempOneToAll.png");
			// 
			// ttComparisonMode
			// 
			ttComparisonMode.ToolTipTitle = "Modo de Comparação";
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
			SetHelpTextEnglish(bRemoveGroup, "");
			SetHelpTextPtBR(bRemoveGroup, "");
			resources.ApplyResources(bRemoveGroup, "bRemoveGroup");
			bRemoveGroup.Name = "bRemoveGroup";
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
			bAddGroup.UseVisualStyleBackColor = true;
			bAddGroup.Click += bAddGroup_Click;
			// 
			// lsbGroups
			// 
			resources.ApplyResources(lsbGroups, "lsbGroups");
			lsbGroups.ContextMenuStrip = cmsGroups;
			lsbGroups.DrawMode = DrawMode.OwnerDrawFixed;
			lsbGroups.FormattingEnabled = true;
			SetHelpTextEnglish(lsbGroups, "");
			SetHelpTextPtBR(lsbGroups, "");
			lsbGroups.Name = "lsbGroups";
			lsbGroups.DrawItem += lsbGroups_DrawItem;
			lsbGroups.SelectedIndexChanged += lsbGroups_SelectedValueChanged;
			lsbGroups.KeyDown += lsbGroups_KeyDown;
			// 
			// cmsGroups
			// 
			SetHelpTextEnglish(cmsGroups, "");
			SetHelpTextPtBR(cmsGroups, "");
			cmsGroups.Items.AddRange(new ToolStripItem[] {
            moveUpToolStripMenuItem,
            moveDownToolStripMenuItem,
            tssGroups,
            removeGroupToolStripMenuItem});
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
			removeGroupToolStripMenuItem.Click += removeGroupToolStripMenuItem_Click;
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
			panelComparison.Controls.Add(lbSamples);
			panelComparison.Controls.Add(lbControl);
			panelComparison.Controls.Add(lsbSamples);
			panelComparison.Controls.Add(lsbControl);
			panelComparison.Controls.Add(bRight);
			panelComparison.Controls.Add(bFullRight);
			panelComparison.Controls.Add(bRightBack);
			panelComparison.Controls.Add(bFullRightBack);
			resources.ApplyResources(panelComparison, "panelComparison");
			panelComparison.Name = "panelComparison";
			// 
			// panelSteps
			// 
			panelSteps.Controls.Add(gbNewGroup);
			panelSteps.Controls.Add(lbGroups);
			panelSteps.Controls.Add(lsbGroups);
			resources.ApplyResources(panelSteps, "panelSteps");
			panelSteps.Name = "panelSteps";
			// 
			// lbSequences
			// 
			lbSequences.BackColor = SystemColors.ControlLight;
			lbSequences.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(lbSequences, "lbSequences");
			lbSequences.ForeColor = Color.FromArgb(48, 48, 48);
			SetHelpTextEnglish(lbSequences, "");
			SetHelpTextPtBR(lbSequences, "");
			lbSequences.Name = "lbSequences";
			// 
			// lsbSequences
			// 
			lsbSequences.BackColor = SystemColors.ControlLight;
			lsbSequences.ContextMenuStrip = cmsSequences;
			lsbSequences.DrawMode = DrawMode.OwnerDrawFixed;
			resources.ApplyResources(lsbSequences, "lsbSequences");
			lsbSequences.FormattingEnabled = true;
			SetHelpTextEnglish(lsbSequences, "");
			SetHelpTextPtBR(lsbSequences, "");
			lsbSequences.HighlightBackColor = SystemColors.Highlight;
			lsbSequences.InterleavedRowsColor = SystemColors.Control;
			lsbSequences.Name = "lsbSequences";
			lsbSequences.DrawItemHandling += lsbSequences_DrawItemHandling;
			lsbSequences.SelectedIndexChanged += lsbSequences_SelectedIndexChanged;
			lsbSequences.KeyDown += lsbSequences_KeyDown;
			// 
			// cmsSequences
			// 
			SetHelpTextEnglish(cmsSequences, "");
			SetHelpTextPtBR(cmsSequences, "");
			cmsSequences.Items.AddRange(new ToolStripItem[] {
            sequenceAddToolStripMenuItem,
            sequenceRenameToolStripMenuItem,
            sequenceRemoveToolStripMenuItem,
            toolStripSeparatorSeq1,
            sequenceMoveUpwardToolStripMenuItem,
            sequenceMoveDownwardToolStripMenuItem,
            toolStripSeparatorSeq2,
            sequenceOptionsToolStripMenuItem});
			cmsSequences.Name = "cmsSequences";
			resources.ApplyResources(cmsSequences, "cmsSequences");
			cmsSequences.Opening += cmsSequences_Opening;
			// 
			// sequenceAddToolStripMenuItem
			// 
			sequenceAddToolStripMenuItem.Name = "sequenceAddToolStripMenuItem";
			resources.ApplyResources(sequenceAddToolStripMenuItem, "sequenceAddToolStripMenuItem");
			sequenceAddToolStripMenuItem.Click += sequenceAddToolStripMenuItem_Click;
			// 
			// sequenceRenameToolStripMenuItem
			// 
			sequenceRenameToolStripMenuItem.Name = "sequenceRenameToolStripMenuItem";
			resources.ApplyResources(sequenceRenameToolStripMenuItem, "sequenceRenameToolStripMenuItem");
			sequenceRenameToolStripMenuItem.Click += sequenceRenameToolStripMenuItem_Click;
			// 
			// sequenceRemoveToolStripMenuItem
			// 
			sequenceRemoveToolStripMenuItem.Name = "sequenceRemoveToolStripMenuItem";
			resources.ApplyResources(sequenceRemoveToolStripMenuItem, "sequenceRemoveToolStripMenuItem");
			sequenceRemoveToolStripMenuItem.Click += sequenceRemoveToolStripMenuItem_Click;
			// 
			// toolStripSeparatorSeq1
			// 
			toolStripSeparatorSeq1.Name = "toolStripSeparatorSeq1";
			resources.ApplyResources(toolStripSeparatorSeq1, "toolStripSeparatorSeq1");
			// 
			// sequenceMoveUpwardToolStripMenuItem
			// 
			sequenceMoveUpwardToolStripMenuItem.Name = "sequenceMoveUpwardToolStripMenuItem";
			resources.ApplyResources(sequenceMoveUpwardToolStripMenuItem, "sequenceMoveUpwardToolStripMenuItem");
			sequenceMoveUpwardToolStripMenuItem.Click += sequenceMoveUpwardToolStripMenuItem_Click;
			// 
			// sequenceMoveDownwardToolStripMenuItem
			// 
			sequenceMoveDownwardToolStripMenuItem.Name = "sequenceMoveDownwardToolStripMenuItem";
			resources.ApplyResources(sequenceMoveDownwardToolStripMenuItem, "sequenceMoveDownwardToolStripMenuItem");
			sequenceMoveDownwardToolStripMenuItem.Click += sequenceMoveDownwardToolStripMenuItem_Click;
			// 
			// toolStripSeparatorSeq2
			// 
			toolStripSeparatorSeq2.Name = "toolStripSeparatorSeq2";
			resources.ApplyResources(toolStripSeparatorSeq2, "toolStripSeparatorSeq2");
			// 
			// sequenceOptionsToolStripMenuItem
			// 
			sequenceOptionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            sequenceReuseStepsToolStripMenuItem
			});
			sequenceOptionsToolStripMenuItem.Name = "sequenceOptionsToolStripMenuItem";
			resources.ApplyResources(sequenceOptionsToolStripMenuItem, "sequenceOptionsToolStripMenuItem");
			// 
			// sequenceReuseStepsToolStripMenuItem
			// 
			sequenceReuseStepsToolStripMenuItem.Checked = true;
			sequenceReuseStepsToolStripMenuItem.CheckOnClick = true;
			sequenceReuseStepsToolStripMenuItem.CheckState = CheckState.Checked;
			sequenceReuseStepsToolStripMenuItem.Name = "sequenceReuseStepsToolStripMenuItem";
			resources.ApplyResources(sequenceReuseStepsToolStripMenuItem, "sequenceReuseStepsToolStripMenuItem");
			// 
			// docControlSmps
			// 
			docControlSmps.ContainerControl = this;
			docControlSmps.CustomID = "comp-temp";
			docControlSmps.DefocusMargin = new Padding(3);
			docControlSmps.DocTitle.English = "Sequential Comparisons";
			docControlSmps.DocTitle.Portuguese = "Comparações Temporais";
			docControlSmps.DocumentPath = "refguide/diffexp/comp-temp";
			docLegend1.AssociatedControl = null;
			docLegend1.Description.English = "Layers of temporal comparisons. Each layer contains multiple steps, which in turn contains the samples to be compared with the following steps.";
			docLegend1.Height = 112;
			docLegend1.LabelBorderColor = Color.White;
			docLegend1.Name = null;
			docLegend1.Title.English = "Sequences";
			docLegend1.Width = 164;
			docLegend1.X = 11;
			docLegend1.Y = 8;
			docLegend2.AssociatedControl = null;
			docLegend2.Description.English = "Steps associated to this analysis timeline.";
			docLegend2.Height = 272;
			docLegend2.LabelBorderColor = Color.White;
			docLegend2.Name = null;
			docLegend2.Title.English = "Steps";
			docLegend2.Width = 169;
			docLegend2.X = 8;
			docLegend2.Y = 120;
			docLegend3.AssociatedControl = null;
			docLegend3.Description.English = "Available samples to be distributed to the sample groups. In this comparison type, samples can be included in multiple sample groups.";
			docLegend3.Height = 328;
			docLegend3.LabelBorderColor = Color.White;
			docLegend3.Name = null;
			docLegend3.Title.English = "Available samples";
			docLegend3.Width = 132;
			docLegend3.X = 180;
			docLegend3.Y = 59;
			docLegend4.AssociatedControl = null;
			docLegend4.Description.English = "List of samples to be used in this sample group for this comparison step and sequence.";
			docLegend4.Height = 329;
			docLegend4.LabelBorderColor = Color.White;
			docLegend4.Name = null;
			docLegend4.Title.English = "Selected sample group";
			docLegend4.Width = 132;
			docLegend4.X = 351;
			docLegend4.Y = 58;
			docLegend5.AssociatedControl = null;
			docLegend5.Description.English = "Distributes the samples to or from the curret step's sample group.\r\nSingle arrows will assign the selected samples.\r\nDouble arrows will assign all samples to the target group.";
			docLegend5.Height = 136;
			docLegend5.LabelBorderColor = Color.White;
			docLegend5.Name = null;
			docLegend5.Title.English = "Arrows to/from sample group";
			docLegend5.Width = 32;
			docLegend5.X = 316;
			docLegend5.Y = 158;
			docControlSmps.Elements.Add(docLegend1);
			docControlSmps.Elements.Add(docLegend2);
			docControlSmps.Elements.Add(docLegend3);
			docControlSmps.Elements.Add(docLegend4);
			docControlSmps.Elements.Add(docLegend5);
			// 
			// ComparisonTemporal
			// 
			resources.ApplyResources(this, "$this");
			Controls.Add(lsbSequences);
			Controls.Add(panelSteps);
			Controls.Add(lbSequences);
			Controls.Add(panelComparison);
			Controls.Add(lbTip);
			Name = "ComparisonTemporal";
			Controls.SetChildIndex(lbTip, 0);
			Controls.SetChildIndex(panelComparison, 0);
			Controls.SetChildIndex(lbSampleInfo, 0);
			Controls.SetChildIndex(bAnalyze, 0);
			Controls.SetChildIndex(bOptions, 0);
			Controls.SetChildIndex(chbIncludeProbeCols, 0);
			Controls.SetChildIndex(lsbProbeCols, 0);
			Controls.SetChildIndex(lbSequences, 0);
			Controls.SetChildIndex(panelSteps, 0);
			Controls.SetChildIndex(lsbSequences, 0);
			((ISupportInitialize)(docControlCms)).EndInit();
			((ISupportInitialize)(pageDocCtrl)).EndInit();
			gbNewGroup.ResumeLayout(false);
			gbNewGroup.PerformLayout();
			cmsGroups.ResumeLayout(false);
			panelComparison.ResumeLayout(false);
			panelSteps.ResumeLayout(false);
			cmsSequences.ResumeLayout(false);
			((ISupportInitialize)(docControlSmps)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
