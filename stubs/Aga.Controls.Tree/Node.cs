// Stand-in for Aga.Controls.Tree's Node (the TreeViewAdv library is not served): a model node with text, children,
// a check state and GEAP's IsChecked and Enabled; changes are told to the TreeModel it belongs to.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    internal class Node
    {
        private string _text;
        private CheckState _checkState;
        private bool _enabled = true;
        private TreeModel _model;

        public Node() : this(string.Empty) { }

        public Node(string text)
        {
            _text = text;
            Nodes = new NodeCollection(this);
        }

        public Collection<Node> Nodes { get; }

        public Node Parent { get; private set; }

        /// <summary>The model this node belongs to: the one set here, or else its parent's.</summary>
        public TreeModel Model
        {
            get => _model ?? Parent?.Model;
            set => _model = value;
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                notifyChanged();
            }
        }

        public virtual CheckState CheckState
        {
            get => _checkState;
            set
            {
                _checkState = value;
                notifyChanged();
            }
        }

        /// <summary>Whether the node is checked (an indeterminate node counts as checked).</summary>
        public bool IsChecked
        {
            get => CheckState != CheckState.Unchecked;
            set => CheckState = value ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>A disabled node is drawn grayed and its check box can't be clicked.</summary>
        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                notifyChanged();
            }
        }

        public virtual bool IsLeaf => Nodes.Count == 0;

        private void notifyChanged()
        {
            Model?.OnNodesChanged(this);
        }

        private class NodeCollection : Collection<Node>
        {
            private readonly Node _owner;

            public NodeCollection(Node owner)
            {
                _owner = owner;
            }

            protected override void InsertItem(int index, Node item)
            {
                item.Parent = _owner;
                base.InsertItem(index, item);
                _owner.Model?.OnNodesInserted(_owner);
            }

            protected override void RemoveItem(int index)
            {
                this[index].Parent = null;
                base.RemoveItem(index);
                _owner.Model?.OnNodesRemoved(_owner);
            }

            protected override void ClearItems()
            {
                foreach (Node node in this)
                    node.Parent = null;
                base.ClearItems();
                _owner.Model?.OnStructureChanged(_owner);
            }
        }
    }
}
