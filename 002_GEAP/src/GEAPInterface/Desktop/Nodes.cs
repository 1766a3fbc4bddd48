/*
 * Tree nodes for a tri-state checkbox view of input files: LeafNode groups files of one info type,
 * and PlatformSelectionItem wraps a single file. Checking a group pushes the new state down to its
 * file items that are validated and have their required dependencies solved. Checking a file item
 * enables or disables its eligible strict dependants, then recomputes its parent group's state
 * from all of that group's children. A per-node _editMode flag stops the recursive setter calls
 * from re-entering a node that is already updating. Changes are announced through
 * CommitModelChanges only after a TreeModel has been assigned to Model.
 */
using Aga.Controls.Tree;
using GEAP.FileChecking;
using GEAP.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GEAP.Dialogs.Checking
{
    internal class PlatformSelectionItem : LeafNode
    {

        /// <summary>
        /// Items whose Enabled flag follows this item's checked state; the set starts empty in the
        /// constructor.
        /// </summary>
        internal HashSet<PlatformSelectionItem> StrictDependants { get; }
        public InputFile File { get; }

        public override string DataType
        {
            get
            {
                return CheckHelpers.Translate(File.InfoType, false);
            }
        }
        public override string Status
        {
            get
            {
                return File.Validated ? "a" : "r";
            }
        }

        public PlatformSelectionItem(InputFile file) : base(file.FilePath, file.InfoType)
        {
            StrictDependants = new HashSet<PlatformSelectionItem>();

            Text = System.IO.Path.GetFileNameWithoutExtension(file.FilePath);
            File = file;
            // The assignment inside the condition means an unvalidated file is disabled and forced
            // unchecked, while a validated one is enabled and keeps its state.
            if (!(Enabled = file.Validated))
            {
                this.IsChecked = false;
            }
        }

        public override CheckState CheckState
        {
            get
            {
                return base.CheckState;
            }

            set
            {
                // Ignores re-entrant calls made while this node is updating, as well as
                // assignments that would not change the state.
                if (!_editMode && base.CheckState != value)
                {
                    _editMode = true;
                    SetBaseCheckState(value);
                    
                    // Dependants are toggled only when this file is itself validated; dependants
                    // that are unvalidated or have unsolved dependencies keep their current
                    // Enabled value.
                    if (File.Validated &&  StrictDependants.Any())
                    {
                        foreach (var i in StrictDependants.Where(d => d.File.Validated && d.File.RequiredDependenciesSolved))
                        {
                            i.Enabled = value == CheckState.Checked;
                        }
                    }

                    // Recomputes the parent group from its children; for example, 2 of 3 children
                    // checked makes the parent Indeterminate.
                    if (Parent != null)
                        if (Parent is LeafNode)
                            LeafNode.RetainCheckByChildren(Parent as LeafNode);

                    _editMode = false;
                }
            }
        }
    }

    internal class LeafNode : Node
    {
        protected bool _editMode;
        
        public FileCheck.InfoType InfoType { get; }
        public virtual string DataType { get
            {
                return "";
            } }
        public virtual string Status { get
            {
                return "";
            } }
        public TreeModel Model { private get; set; }

        public LeafNode(string Text, FileCheck.InfoType infoType) : base(Text)
        {
            InfoType = infoType;
        }

        public override CheckState CheckState
        {
            get
            {
                return base.CheckState;
            }

            set
            {
                if (!_editMode && value != base.CheckState)
                {
                    _editMode = true;
                    SetBaseCheckState(value);

                    // Indeterminate stays on this node only: it is not pushed to children and
                    // raises no commit.
                    if (value != CheckState.Indeterminate)
                    {
                        // Each child's setter calls RetainCheckByChildren on this node, which
                        // returns at once because _editMode is still true here.
                        foreach (var itemToChangeState in Nodes.OfType<PlatformSelectionItem>().Where(it => it.File.Validated && it.File.RequiredDependenciesSolved))
                        {
                            itemToChangeState.CheckState = value;
                        }
                        OnCommitModelChanges();
                    }

                    _editMode = false;
                }
            }
        }

        public event EventHandler<TreeModel> CommitModelChanges = (c, d) => { };

        protected static void RetainCheckByChildren(LeafNode node)
        {
            if (!node._editMode)
            {
                node._editMode = true;

                CheckState value;
                // No checked children (including an empty node) gives Unchecked, some gives
                // Indeterminate, and all gives Checked.
                if (node.Nodes.Any(nd => nd.IsChecked))
                {
                    value = CheckState.Indeterminate;
                    if (node.Nodes.All(nd => nd.IsChecked))
                        value = CheckState.Checked;
                }
                else value = CheckState.Unchecked;

                node.SetBaseCheckState(value);
                node.OnCommitModelChanges();
                node._editMode = false;
            }
        }

        /// <summary>
        /// Writes the Node state directly, bypassing the overridden setters and their propagation.
        /// </summary>
        protected void SetBaseCheckState(CheckState state)
        {
            base.CheckState = state;
        }

        protected void OnCommitModelChanges()
        {
            // While Model is null, the event is not raised at all.
            if (Model != null)
                CommitModelChanges(this, Model);
        }
    }
}
