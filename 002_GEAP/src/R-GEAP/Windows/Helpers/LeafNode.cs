using Aga.Controls.Tree;
using GEAP.Classes.Base.IO;
using GEAP.StaticMethods.Locals.FileChecking;
using System;
using System.Linq;
using System.Windows.Forms;

namespace GEAP.Classes.Helpers
{
    /// <summary>
    /// Defines an end node that commits its checking status to any parents in containing the
    /// same type (see <seealso cref="LeafNode"/>).
    /// </summary>
    internal class LeafNode : Node
    {
        /// <summary>
        /// Reentrancy guard used by the CheckState setters and RetainCheckByChildren. While it is
        /// set, changes coming back from children or parents are ignored.
        /// </summary>
        protected bool _editMode;

        /// <summary>Represents an event that triggers when this node is changed.</summary>
        public event EventHandler<TreeModel> CommitModelChanges = (b, c) => { };

        /// <summary>Indicates the type of information contained in this file check.</summary>
        public FileCheck.InfoType InfoType { get; }

        /// <summary>Gets the display name of the data type for this node (empty by default).</summary>
        public virtual string DataType { get => ""; }

        /// <summary>Gets the validation status text for this node (empty by default).</summary>
        public virtual string Status { get => ""; }

        /// <summary>Creates a new instance of <see cref="LeafNode"/>.</summary>
        public LeafNode(string Text, FileCheck.InfoType infoType) : base(Text) { InfoType = infoType; }

        /// <summary>Gets or sets the checked state of this item.</summary>
        public override CheckState CheckState
        {
            get => base.CheckState;

            set
            {
                // Skips same-value sets. It also skips calls arriving while this node is already
                // pushing state down, which keeps a child from recomputing this node mid-loop.
                if (!_editMode && value != base.CheckState)
                {
                    _editMode = true; // Must occur before updating _check
                    SetBaseCheckState(value);

                    // Indeterminate is never pushed down. Checked or Unchecked is copied only to
                    // validated items with solved dependencies, and other children keep their
                    // state.
                    if (value != CheckState.Indeterminate)
                    {
                        foreach (var ch in Nodes.OfType<PlatformSelectionItem>().Where(it => it.File.Validated && it.File.RequiredDependenciesSolved))
                            ch.CheckState = value;

                        // Raised once, after every eligible child has been updated.
                        OnCommitModelChanges(); // Atualiza o status de check de todas as categorias.
                    }

                    _editMode = false;
                }
            }
        }

        /// <summary>
        /// -Set the node checked if all of its children are checked;
        /// -None of them are checked: uncheck it;
        /// -Set the node in a intermediate state if one of its child is checked.
        /// </summary>
        protected static void RetainCheckByChildren(LeafNode node)
        {
            // Skipped while the node is pushing its own state to its children, so it is never
            // recomputed from a half-updated child list.
            if (!node._editMode)
            {
                node._editMode = true;
                CheckState state;

                // With no children, Any is false and the node becomes Unchecked. Example: 2 of 3
                // children checked gives Indeterminate, and 3 of 3 gives Checked.
                if (node.Nodes.Any(nd => nd.IsChecked))
                {
                    state = CheckState.Indeterminate;
                    if (node.Nodes.All(nd => nd.IsChecked))
                        state = CheckState.Checked;
                }
                else
                    state = CheckState.Unchecked;

                // Uses the base setter so the computed state is not pushed back down to the
                // children.
                node.SetBaseCheckState(state);
                node.OnCommitModelChanges();

                node._editMode = false;
            }
        }

        /// <summary>
        /// Sets the check state in the base class <see cref="Node"/>
        /// without automated updates or committed changes.
        /// Does not fire the <see cref="CommitModelChanges"/> event.
        /// </summary>
        protected void SetBaseCheckState(CheckState state)
            => base.CheckState = state; // Shorthand for possibility of confusion

        /// <summary>
        /// Initializes <see cref="CommitModelChanges"/> so that any models bounded to nodes with
        /// a common parent will be updated.
        /// </summary>
        protected void OnCommitModelChanges()
        {
            // The event starts with an empty handler, so invoking it never meets a null delegate.
            // Without a Model nothing is raised.
            if (Model != null) CommitModelChanges(this, Model);
        }
    }
}
