/*
 * Windows Forms editor for one TypeCheckerData object: loading copies its properties, instruction
 * blocks and treatments into controls, and each control change writes straight back into that same
 * object. The _loading flag makes the change handlers return early while controls are being
 * filled, so filling from data does not echo back into it. The instruction tree is rebuilt from
 * the block collections after every add, edit, move or remove, and node tags point back at blocks
 * or collections, so the selection decides where new blocks go. The static CurrentData follows the
 * last loaded data, so the static Global* lists expose its variables without a form reference.
 */
using GeapCommon.Data;
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TypeChecker;

namespace TypeCheckerCore
{
    /// <summary>
    /// The TypeChecker editor: the properties of a type checker, its instruction tree (blocks added, edited through their
    /// dialogs, ordered and removed), its variables and its treatments.<para/>
    /// In GEAP mode it also offers to test the type checker on files and to compile it (<see cref="TestingChecker"/>, <see cref="Compiling"/>).
    /// </summary>
    public partial class TypeCheckerMainForm : Form
    {
        /// <summary>
        /// Shared by every editor instance: loadData replaces it, and CurrentData creates an empty
        /// one if it is read before any form has loaded data.
        /// </summary>
        private static TypeCheckerData _currentData;

        private TypeCheckerData _data;
        private string _filePath;
        /// <summary>
        /// True while controls are filled from data; change handlers that check it return at once,
        /// so these updates are not written back.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// The card whose values the treatment detail controls currently show, so a selection event
        /// that lands on the same card does not reload them.
        /// </summary>
        private DialogCard _shownTreatment;

        /// <summary>
        /// The type checker being edited (the last one loaded in an editor), whose variables the block dialogs offer.
        /// </summary>
        internal static TypeCheckerData CurrentData => _currentData ?? (_currentData = new TypeCheckerData());

        /// <summary>
        /// Each list is read through CurrentData at call time, so after another loadData these
        /// return the new checker's lists.
        /// </summary>
        public static BindingList<GlobalVar<bool>> GlobalBools => CurrentData.GlobalBools;
        public static BindingList<GlobalVar<int>> GlobalInts => CurrentData.GlobalInts;
        public static BindingList<GlobalVar<float>> GlobalNumerics => CurrentData.GlobalNumerics;
        public static BindingList<GlobalVar<string>> GlobalStrings => CurrentData.GlobalStrings;
        public static BindingList<GlobalVar<Regex>> GlobalRegexes => CurrentData.GlobalRegexes;
        public static BindingList<GlobalVar<List<string>>> GlobalListsText => CurrentData.GlobalListsText;
        public static BindingList<GlobalVar<List<float>>> GlobalListsNumeric => CurrentData.GlobalListsNumeric;

        /// <summary>
        /// Whether the editor runs inside GEAP: then it offers to test and compile the type checker.
        /// </summary>
        public bool GeapMode
        {
            // Setter only: the separator and the test and compile buttons are shown or hidden
            // together.
            set => tssGeap.Visible = tsbTest.Visible = tsbCompile.Visible = value;
        }

        /// <summary>
        /// Raised when the user asks to test the type checker on files.
        /// </summary>
        public event EventHandler<TypeCheckerData> TestingChecker;

        /// <summary>
        /// Raised when the user asks to compile the type checker.
        /// </summary>
        public event EventHandler<TypeCheckerData> Compiling;

        public TypeCheckerMainForm()
        {
            InitializeComponent();

            // Binding the combo data sources can select an item and raise change events before any
            // data is loaded; the flag keeps handlers from writing, and loadData clears it.
            _loading = true;
            cmbInfoType.DataSource = Enum.GetValues(typeof(TypeCheckerData.InfoType));
            cmbDataSource.DataSource = Enum.GetValues(typeof(TypeCheckerData.ArraysSource));

            // the enumeration values show their alternatives
            EnumAbstractBlock.AllEnums = AbstractBlockDialog.MainBlocksManager.Enums;

            // Each form starts on an unsaved empty checker, which also becomes the shared
            // CurrentData.
            loadData(new TypeCheckerData(), null);
        }

        #region Data

        /// <summary>
        /// Makes data both the edited and the shared checker and fills every control from it, then
        /// re-enables the handlers and refreshes the treatment panel and tree. A null filePath
        /// makes the next save ask for a file.
        /// </summary>
        private void loadData(TypeCheckerData data, string filePath)
        {
            _loading = true;

            _currentData = _data = data;
            _filePath = filePath;

            txtName.Text = data.Name;
            refreshID();
            txtExtension.Text = data.FileExtension;
            chkExtensionFiles.Checked = data.IncludeExtensionFiles;
            chkNoExtension.Checked = data.IncludeNonExtensionFiles;
            chkDirectories.Checked = data.IncludeDirectories;
            cmbInfoType.SelectedItem = data.DataType;
            cmbDataSource.SelectedItem = data.DataSource;
            // NumericUpDown throws when given a value outside Minimum..Maximum, so the priority is
            // clamped first: with a maximum of 100, a priority of 500 shows as 100. The data keeps
            // 500 until a control change rewrites it.
            nudPriority.Value = Math.Max(nudPriority.Minimum, Math.Min(nudPriority.Maximum, data.CheckPriority));

            lstTreatments.DataSource = data.Treatments;
            lstTreatments.DisplayMember = nameof(DialogCard.Name);
            // The treatments box reflects whether any treatment exists; its handler does nothing
            // here because _loading is still set.
            chkTreatment.Checked = data.Treatments.Any();

            _loading = false;

            // These run after the flag is cleared and use the values just set.
            pnlTreatment.Enabled = chkTreatment.Checked;
            refreshTreatment();
            refreshTree(null);
        }

        private void refreshID()
        {
            lbID.Text = "ID: " + _data.ID;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (_loading) return;

            // the ID follows the name: lower case letters, digits and '_'
            _data.Name = txtName.Text;
            // Lower-cases the trimmed name, turns each run of characters other than a-z and 0-9
            // into one '_', then strips '_' from both ends. "My Checker v2!" gives
            // "my_checker_v2", and accented letters are replaced as well.
            _data.ID = Regex.Replace(txtName.Text.Trim().ToLowerInvariant(), @"[^a-z0-9]+", "_").Trim('_');
            refreshID();
        }

        /// <summary>
        /// Shared handler for the property controls: it rewrites every property from its control,
        /// not only the one that changed.
        /// </summary>
        private void properties_Changed(object sender, EventArgs e)
        {
            if (_loading) return;

            _data.FileExtension = txtExtension.Text.Trim();
            _data.IncludeExtensionFiles = chkExtensionFiles.Checked;
            _data.IncludeNonExtensionFiles = chkNoExtension.Checked;
            _data.IncludeDirectories = chkDirectories.Checked;
            // The casts rely on the combos holding enum values, which the data sources set in the
            // constructor provide.
            _data.DataType = (TypeCheckerData.InfoType)cmbInfoType.SelectedItem;
            _data.DataSource = (TypeCheckerData.ArraysSource)cmbDataSource.SelectedItem;
            _data.CheckPriority = (int)nudPriority.Value;
        }

        private void bVariables_Click(object sender, EventArgs e)
        {
            HelperMethods.EditVariables();
        }

        private void bDependencies_Click(object sender, EventArgs e)
        {
            // Each element is shown and edited as its own string.
            using (var dialog = new ListDialog<string>(s => s, s => s))
            {
                dialog.Elements = _data.Dependencies;
                dialog.Text = LanguageManaging.Eng("Dependências", "Dependencies");
                dialog.ColumnName = LanguageManaging.Eng("Arquivo", "File");
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Blank entries are dropped. ToList takes the entries before Clear, which
                    // matters if the dialog hands back the list it was given, and refilling in
                    // place keeps the data's Dependencies instance.
                    var dependencies = dialog.Elements.Where(d => !string.IsNullOrWhiteSpace(d)).ToList();
                    _data.Dependencies.Clear();
                    _data.Dependencies.AddRange(dependencies);
                }
            }
        }

        #endregion

        #region Files

        private void tsbNew_Click(object sender, EventArgs e)
        {
            // A new checker also resets the file path, so the next save asks for a location.
            if (confirm(LanguageManaging.Eng("Descartar o verificador atual e começar um novo?", "Discard the current checker and start a new one?")))
                loadData(new TypeCheckerData(), null);
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog { Filter = xmlFilter, RestoreDirectory = true })
            {
                if (ofd.ShowDialog(this) != DialogResult.OK) return;

                try
                {
                    // State changes only if FromFile succeeds; on failure the current checker
                    // stays loaded and the error is shown.
                    loadData(TypeCheckerData.FromFile(ofd.FileName), ofd.FileName);
                }
                catch (Exception ex)
                {
                    HelperMethods.ShowAsError(ex);
                }
            }
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (_filePath == null)
            {
                // Without a known path, suggests a file named after the ID; once chosen, the path
                // is reused by later saves without asking.
                using (var sfd = new SaveFileDialog { Filter = xmlFilter, FileName = _data.ID + ".xml", RestoreDirectory = true })
                {
                    if (sfd.ShowDialog(this) != DialogResult.OK) return;
                    // The path is kept even if SaveTo then fails, so a retry writes to the same
                    // file.
                    _filePath = sfd.FileName;
                }
            }

            try
            {
                _data.SaveTo(_filePath);
            }
            catch (Exception ex)
            {
                HelperMethods.ShowAsError(ex);
            }
        }

        private void tsbTest_Click(object sender, EventArgs e)
        {
            // Handlers receive the edited object itself, so anything they change appears in the
            // editor.
            TestingChecker?.Invoke(this, _data);
        }

        private void tsbCompile_Click(object sender, EventArgs e)
        {
            Compiling?.Invoke(this, _data);
            // The ID label is refreshed after the event, since a Compiling handler may change the
            // data's ID.
            refreshID();
        }

        private static string xmlFilter => LanguageManaging.Eng("Verificadores TypeChecker", "TypeChecker checkers") + " (*.xml)|*.xml";

        private bool confirm(string question)
        {
            return MessageBox.Show(this, question, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #endregion

        #region Instruction tree

        /// <summary>
        /// Null when nothing is selected or when the selected node is a Then, Else or Do collection
        /// node.
        /// </summary>
        private CheckerBlock selectedBlock => treeView.SelectedNode?.Tag as CheckerBlock;

        /// <summary>
        /// Rebuilds every node from the data, so nodes hold no state of their own; selected is
        /// found by reference and may be a block, a collection or null.
        /// </summary>
        private void refreshTree(CheckerBlock selected)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            addNodes(treeView.Nodes, _data.CheckerBlocks);
            treeView.ExpandAll();
            treeView.SelectedNode = findNode(treeView.Nodes, selected);
            treeView.EndUpdate();

            // Called directly so the inspector and toolbar buttons match the new selection,
            // including when nothing is selected.
            treeView_AfterSelect(null, null);
        }

        private void addNodes(TreeNodeCollection nodes, CheckerBlockCollection blocks)
        {
            foreach (var block in blocks)
            {
                // Each block's Text is recomputed on every rebuild, so edits show up in the node
                // captions.
                block.Text = HelperMethods.GetBlockDisplayText(block, true, 20);
                var node = nodes.Add(block.Text);
                node.Tag = block;

                // Test blocks get Then and Else child nodes and loop blocks a Do node; every other
                // block is a leaf.
                switch (block)
                {
                    case TestBlock test:
                        addCollectionNode(node.Nodes, LanguageManaging.Eng("Então", "Then"), test.ThenBlocks);
                        addCollectionNode(node.Nodes, LanguageManaging.Eng("Senão", "Else"), test.ElseBlocks);
                        break;

                    case LoopBlock loop:
                        addCollectionNode(node.Nodes, LanguageManaging.Eng("Faça", "Do"), loop.DoBlocks);
                        break;
                }
            }
        }

        /// <summary>
        /// Collection nodes carry the collection as their tag so additions can target it, are
        /// greyed to mark them as containers, and get their blocks beneath them recursively.
        /// </summary>
        private void addCollectionNode(TreeNodeCollection nodes, string text, CheckerBlockCollection blocks)
        {
            var node = nodes.Add(text);
            node.Tag = blocks;
            node.ForeColor = System.Drawing.Color.Gray;
            addNodes(node.Nodes, blocks);
        }

        /// <summary>
        /// Depth-first search by reference equality on Tag; returns the first match, or null at
        /// once for a null tag.
        /// </summary>
        private static TreeNode findNode(TreeNodeCollection nodes, object tag)
        {
            if (tag == null) return null;

            foreach (TreeNode node in nodes)
            {
                if (node.Tag == tag) return node;
                if (findNode(node.Nodes, tag) is TreeNode found) return found;
            }

            return null;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var block = selectedBlock;

            HelperMethods.RefreshTextBox(block, rtbInspector);
            tsbEdit.Enabled = tsbRemove.Enabled = block != null;
            // Up is enabled unless the block is first in its own collection, Down unless it is
            // last, so moves never leave the block's collection.
            tsbUp.Enabled = block != null && block.ParentCollection.IndexOf(block) > 0;
            tsbDown.Enabled = block != null && block.ParentCollection.IndexOf(block) < block.ParentCollection.Count - 1;
        }

        private void tsbAddAction_Click(object sender, EventArgs e) => addBlock(() => ActionTestLoopDialog.CreateActionDialog);

        private void tsbAddTest_Click(object sender, EventArgs e) => addBlock(() => ActionTestLoopDialog.CreateTestDialog);

        private void tsbAddLoop_Click(object sender, EventArgs e) => addBlock(() => ActionTestLoopDialog.CreateLoopDialog);

        /// <summary>
        /// Adds the block defined in the dialog: at the end of the selected "then", "else" or "do" node,
        /// after the selected block, or at the end of the program.
        /// </summary>
        private void addBlock(Func<ActionTestLoopDialog> createDialog)
        {
            try
            {
                using (var dialog = createDialog())
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;

                    var block = dialog.CurrentBlock;
                    // A collection node appends inside it, a block node inserts right after that
                    // block in its parent collection, and no selection appends to the top-level
                    // program.
                    switch (treeView.SelectedNode?.Tag)
                    {
                        case CheckerBlockCollection blocks:
                            blocks.Add(block);
                            break;

                        case CheckerBlock selected:
                            // A selected block at index 2 puts the new one at index 3.
                            selected.ParentCollection.Insert(selected.ParentCollection.IndexOf(selected) + 1, block);
                            break;

                        default:
                            _data.CheckerBlocks.Add(block);
                            break;
                    }

                    // The new block becomes the selection after the rebuild.
                    refreshTree(block);
                }
            }
            catch (Exception ex)
            {
                HelperMethods.ShowAsError(ex);
            }
        }

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            var block = selectedBlock;
            if (block == null) return;

            try
            {
                using (var dialog = ActionTestLoopDialog.CreateToEditBlock(block))
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;

                    // The dialog's result is applied onto the existing block, so it keeps its
                    // place in its parent collection.
                    block.PerformEdits(dialog.CurrentBlock);
                    refreshTree(block);
                }
            }
            catch (Exception ex)
            {
                HelperMethods.ShowAsError(ex);
            }
        }

        private void tsbRemove_Click(object sender, EventArgs e)
        {
            var block = selectedBlock;
            if (block == null || !confirm(LanguageManaging.Eng("Remover a instrução selecionada (e as que ela contém)?", "Remove the selected instruction (and those it holds)?")))
                return;

            var blocks = block.ParentCollection;
            int index = blocks.IndexOf(block);
            blocks.RemoveAt(index);

            // The block that took the removed one's place is selected, else the one before it,
            // else the collection's Parent. Removing index 1 of three blocks selects the former
            // third block; removing the only block selects the parent.
            refreshTree(index < blocks.Count ? blocks[index] : blocks.Count > 0 ? blocks[index - 1] : blocks.Parent);
        }

        private void tsbUp_Click(object sender, EventArgs e) => moveSelected(-1);

        private void tsbDown_Click(object sender, EventArgs e) => moveSelected(1);

        private void moveSelected(int offset)
        {
            var block = selectedBlock;
            if (block == null) return;

            var blocks = block.ParentCollection;
            // offset is -1 or +1, and the target index is checked before the block is taken out,
            // so a move past either end does nothing.
            int index = blocks.IndexOf(block) + offset;
            if (index < 0 || index >= blocks.Count) return;

            // With [a, b, c], moving b down gives index 2: removing b leaves [a, c], and inserting
            // at 2 gives [a, c, b].
            blocks.Remove(block);
            blocks.Insert(index, block);
            refreshTree(block);
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicking a Then, Else or Do node does nothing; only block nodes open the
            // editor.
            if (e.Node.Tag is CheckerBlock)
                tsbEdit_Click(sender, e);
        }

        private void treeView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete goes through the same confirmed removal as the toolbar button.
            if (e.KeyCode == Keys.Delete)
                tsbRemove_Click(sender, e);
        }

        private void rtbInspector_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            var block = selectedBlock;
            // The tree is rebuilt only when the helper reports that the link click changed
            // something.
            if (HelperMethods.LinkClickedEvent(block, e))
                refreshTree(block);
        }

        #endregion

        #region Treatments

        private DialogCard selectedTreatment => lstTreatments.SelectedItem as DialogCard;

        private void chkTreatment_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading) return;

            // Unchecking with treatments present asks first. On refusal the box is checked again,
            // and the nested CheckedChanged that this raises finds Checked true and only sets the
            // panel.
            if (!chkTreatment.Checked && _data.Treatments.Any())
            {
                if (!confirm(LanguageManaging.Eng("Remover todos os tratamentos?", "Remove all treatments?")))
                {
                    chkTreatment.Checked = true;
                    return;
                }

                _data.Treatments.Clear();
            }

            pnlTreatment.Enabled = chkTreatment.Checked;
        }

        private void bAddTreatment_Click(object sender, EventArgs e)
        {
            // With two treatments, the new card gets ID treatment3 and name "Treatment 3".
            int number = _data.Treatments.Count + 1;
            _data.Treatments.Add(new DialogCard
            {
                ID = "treatment" + number,
                Name = LanguageManaging.Eng("Tratamento ", "Treatment ") + number
            });
            // Selecting the new last item raises the list's selection event, which loads the card
            // into the detail controls.
            lstTreatments.SelectedIndex = _data.Treatments.Count - 1;
        }

        private void bRemoveTreatment_Click(object sender, EventArgs e)
        {
            if (selectedTreatment is DialogCard treatment)
            {
                // The card is removed from the list before it is disposed.
                _data.Treatments.Remove(treatment);
                treatment.Dispose();
            }
        }

        private void lstTreatments_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a change to a different card reloads the detail controls.
            if (selectedTreatment != _shownTreatment)
                refreshTreatment();
        }

        /// <summary>
        /// Shows the selected card, or empty fields with the panel disabled when none is selected;
        /// _loading keeps the text box events from writing these values back.
        /// </summary>
        private void refreshTreatment()
        {
            var treatment = _shownTreatment = selectedTreatment;

            _loading = true;
            txtTreatName.Text = treatment?.Name ?? string.Empty;
            txtTreatID.Text = treatment?.ID ?? string.Empty;
            txtInput.Text = treatment?.InputObject ?? string.Empty;
            txtOutput.Text = treatment?.OutputObject ?? string.Empty;
            // Every script is joined with new lines for display, while treatment_Changed stores
            // the text back as one script, so several scripts become one after the next edit.
            txtScript.Text = treatment == null ? string.Empty : string.Join(Environment.NewLine, treatment.Scripts.Select(s => s.Content));
            _loading = false;

            pnlTreatmentData.Enabled = bRemoveTreatment.Enabled = treatment != null;
        }

        /// <summary>
        /// Any change rewrites the whole card from the controls, and its scripts are replaced by a
        /// single script holding the text box content.
        /// </summary>
        private void treatment_Changed(object sender, EventArgs e)
        {
            var treatment = selectedTreatment;
            if (_loading || treatment == null) return;

            treatment.ID = txtTreatID.Text.Trim();
            treatment.InputObject = txtInput.Text.Trim();
            treatment.OutputObject = txtOutput.Text.Trim();
            treatment.Scripts.Clear();
            treatment.Scripts.Add(new ActionRScript { Content = txtScript.Text });

            // ResetItem tells the bound list that this entry changed, so its caption is redrawn;
            // this is skipped when the name is unchanged.
            if (treatment.Name != txtTreatName.Text)
            {
                treatment.Name = txtTreatName.Text;
                _data.Treatments.ResetItem(_data.Treatments.IndexOf(treatment));
            }
        }

        #endregion
    }
}
