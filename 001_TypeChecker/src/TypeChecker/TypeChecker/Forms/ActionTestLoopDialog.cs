/*
 * Lets the user pick one action, test or loop block, view its text and edit its variables through
 * links before confirming. A static factory fills `_blocks` with the blocks of one type and picks
 * a starting block by ID, and `CreateToEditBlock` can swap that entry for the result of
 * `GetCopy()` on an existing block. `OnLoad` binds the block combo and builds a category combo
 * whose first entry covers every block. `_editMode` guards the selection handlers: it is true
 * until `OnLoad` finishes and while a handler changes selections itself. Every change of
 * `CurrentBlock` goes through `refreshTextBox`, which redraws the text and decides whether OK is
 * enabled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TypeCheckerCore;

using GeapSDK.Language;
using TypeChecker.Properties;

namespace TypeChecker
{
    /// <summary>
    /// Class for a Dialog to add a block of
    /// Type defined in the constructor implementation and of behaviour <see cref="AbstractBlockDialog"/>
    /// </summary>
    public partial class ActionTestLoopDialog : AbstractBlockDialog
    {
        protected CheckerBlock this[string id]
        {
            get
            {
                // Returns the first block whose ID matches, or null if no list is set yet or no ID
                // matches.
                return _blocks?.FirstOrDefault(b => b.ID.Equals(id));
            }
        }

        /// <summary>
        /// Pairs a category key with the blocks shown for it in `cmbInput`.
        /// </summary>
        private class BlockGroup
        {
            public BlockGroup(IGrouping<string, CheckerBlock> group)
            {
                Key = group.Key;
                // Copies the grouped blocks into a new list for this category.
                Blocks = new BindingList<CheckerBlock>(group.ToList());
            }

            public BlockGroup(string key, BindingList<CheckerBlock> blocks)
            {
                Key = key;
                // Keeps the given list itself, so the all-categories group shares `_blocks` with
                // the dialog.
                Blocks = blocks;
            }

            public string Key { get; }
            public BindingList<CheckerBlock> Blocks { get; }
        }

        private BindingList<CheckerBlock> _blocks;
        private BindingList<BlockGroup> _categorizedBlocks;

        public CheckerBlock CurrentBlock { get; private set; }

        public string DisplayText => HelperMethods.GetBlockDisplayText(CurrentBlock, true, 20);

        public static ActionTestLoopDialog CreateActionDialog
        {
            get
            {
                // Each read of this property builds a new dialog.
                var toRet = new ActionTestLoopDialog();

                var availableBlocks = AbstractBlockDialog.MainBlocksManager.GetCheckerBlocksByType<ActionBlock>();

                toRet.Text = LanguageManaging.Eng("Determinar Ação", "Define Action");
                toRet._blocks = new BindingList<CheckerBlock>(availableBlocks);

                // The block with this ID is selected first.
                toRet._startingBlockIndex = availableBlocks.FindIndex(b => b.ID.Equals("validatefile"));
                toRet.CurrentBlock = toRet._blocks[toRet._startingBlockIndex];

                toRet.refreshTextBox();

                return toRet;
            }
        }

        public static ActionTestLoopDialog CreateTestDialog
        {
            get
            {
                var toRet = new ActionTestLoopDialog();

                var availableBlocks = AbstractBlockDialog.MainBlocksManager.GetCheckerBlocksByType<TestBlock>();

                toRet.Text = LanguageManaging.Eng("Definir Condição", "Define Condition");
                toRet._blocks = new BindingList<CheckerBlock>(availableBlocks);

                toRet._startingBlockIndex = availableBlocks.FindIndex(b => b.ID.Equals("istrue"));
                toRet.CurrentBlock = toRet._blocks[toRet._startingBlockIndex];

                toRet.refreshTextBox();

                return toRet;
            }
        }

        public static ActionTestLoopDialog CreateLoopDialog
        {
            get
            {
                var toRet = new ActionTestLoopDialog();

                var availableBlocks = AbstractBlockDialog.MainBlocksManager.GetCheckerBlocksByType<LoopBlock>();

                toRet.Text = LanguageManaging.Eng("Definir Fluxo", "Define Loop");
                toRet._blocks = new BindingList<CheckerBlock>(availableBlocks);

                toRet._startingBlockIndex = availableBlocks.FindIndex(b => b.ID.Equals("while"));
                toRet.CurrentBlock = toRet._blocks[toRet._startingBlockIndex];

                toRet.refreshTextBox();

                return toRet;
            }
        }

        private int _startingBlockIndex = -1;
        private bool _editMode = true;

        private ActionTestLoopDialog()
        {
            InitializeComponent();
            // lose focus
            rtbContent.GotFocus += loseFocus;
        }

        private void loseFocus(object sender, EventArgs e)
        {
            cmbInput.Focus();
        }

        public static ActionTestLoopDialog CreateToEditBlock(CheckerBlock input)
        {
            ActionTestLoopDialog toRet;
            // The runtime type of `input` picks the factory, and any other type gives null.
            switch (input)
            {
                case ActionBlock _:
                    toRet = CreateActionDialog;
                    break;
                case TestBlock _:
                    toRet = CreateTestDialog;
                    break;
                case LoopBlock _:
                    toRet = CreateLoopDialog;
                    break;
                default:
                    return null;
            }

            // Matching is by ID.
            var ogBlock = toRet._blocks.FirstOrDefault(b => b.ID.Equals(input.ID));
            if (ogBlock != null)
            {
                toRet._startingBlockIndex = toRet._blocks.IndexOf(ogBlock);
                // The result of `input.GetCopy()` replaces the list entry and becomes
                // `CurrentBlock`, so the combo shows the edited block. If no ID matches, the
                // factory's default block stays selected.
                toRet.CurrentBlock = toRet._blocks[toRet._startingBlockIndex] = (CheckerBlock)input.GetCopy();
            }

            toRet.refreshTextBox();
            return toRet;
        }

        #region UI Events
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Binding raises `SelectedIndexChanged`, which is ignored here because `_editMode` is
            // still true.
            cmbInput.DataSource = _blocks;
            if (_blocks != null && _blocks.Any())
            {
                cmbInput.DisplayMember = "NameWithCategory";
                cmbInput.SelectedIndex = _startingBlockIndex;

                // prepare categorized block list
                _categorizedBlocks = new BindingList<BlockGroup>(_blocks
                    .Where(b => !string.IsNullOrWhiteSpace(b.Category))
                    .GroupBy(b => b.Category.GetDefault).Select(g => new BlockGroup(g)).OrderBy(g => g.Key).ToList());
                // The all-categories entry goes first, after the sorted groups. Blocks with a
                // blank category appear only in that entry.
                _categorizedBlocks.Insert(0, new BlockGroup(_allCategsLabel, _blocks));

                cmbCats.DataSource = _categorizedBlocks;
                cmbCats.DisplayMember = "Key";
                cmbCats.SelectedIndex = 0;
            }

            // Only from here do user selections reach the handlers.
            _editMode = false;
        }

        private void cmbCats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_editMode)
            {
                if (cmbCats.SelectedItem is BlockGroup group)
                {
                    _editMode = true;

                    var current = cmbInput.SelectedItem as CheckerBlock;

                    cmbInput.DataSource = group.Blocks;
                    // Index 0 is the all-categories group, so there each entry also shows its
                    // category.
                    cmbInput.DisplayMember = cmbCats.SelectedIndex == 0 ? "NameWithCategory" : "Name";

                    if (current != null && group.Blocks.Any())
                    {
                        // The assignment sets `_editMode` to whether the group holds the current
                        // block. When it is true, restoring the index does not reach `cmbInput`'s
                        // handler.
                        if (_editMode = group.Blocks.Contains(current))
                        {
                            cmbInput.SelectedIndex = group.Blocks.IndexOf(current);
                        }
                        else
                        {
                            // The previous block is not in this category, so its first block
                            // becomes current.
                            CurrentBlock = group.Blocks[0];
                            refreshTextBox();
                            // `_editMode` is false at this point, so this selection also runs
                            // `cmbInput_SelectedIndexChanged`.
                            cmbInput.SelectedIndex = 0;
                        }
                    }

                    _editMode = false;
                }
            }
        }

        private void cmbInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_editMode)
            {
                if (cmbInput.SelectedItem is CheckerBlock block)
                {
                    _editMode = true;
                    CurrentBlock = block;
                    refreshTextBox();
                    _editMode = false;
                }
            }
        }

        private void refreshTextBox()
        {
            HelperMethods.RefreshTextBox(CurrentBlock, rtbContent);

            // if block doesn't have variables, they are valid by default
            bOK.Enabled = (CurrentBlock?.Data.Count ?? 0) > 0 ? CurrentBlock?.Data?.All(d => d.ReturnValueType != VariableBlock.ValueType.Unknown) == true : true;
        }

        private void rtbContent_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The text is redrawn only when the helper reports that the click changed something.
            if (HelperMethods.LinkClickedEvent(CurrentBlock, e))
                refreshTextBox();
        }
        #endregion
    }
}
