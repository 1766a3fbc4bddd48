// Stand-in for Aga.Controls.Tree's TreeModel (the TreeViewAdv library is not served): a tree of Node objects that
// implements the first commit's ITreeModel and tells a TreeViewAdv about changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Aga.Controls.Tree
{
    internal class TreeModel : ITreeModel
    {
        private readonly Node _root;

        public TreeModel()
        {
            _root = new Node { Model = this };
        }

        /// <summary>The top-level nodes.</summary>
        public Collection<Node> Nodes => _root.Nodes;

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        public event EventHandler<TreeModelEventArgs> NodesInserted;
        public event EventHandler<TreeModelEventArgs> NodesRemoved;
        public event EventHandler<TreePathEventArgs> StructureChanged;

        public IEnumerable GetChildren(TreePath treePath)
        {
            return nodeAt(treePath).Nodes;
        }

        public bool IsLeaf(TreePath treePath)
        {
            return nodeAt(treePath).IsLeaf;
        }

        public object FindChildByIndexPath(TreeIndexPath indexPath)
        {
            Node node = _root;
            foreach (int index in indexPath.Indexes)
                node = node.Nodes[index];
            return node;
        }

        internal void OnNodesChanged(Node node)
        {
            NodesChanged?.Invoke(this, new TreeModelEventArgs(pathOf(node.Parent)));
        }

        internal void OnNodesInserted(Node parent)
        {
            NodesInserted?.Invoke(this, new TreeModelEventArgs(pathOf(parent)));
        }

        internal void OnNodesRemoved(Node parent)
        {
            NodesRemoved?.Invoke(this, new TreeModelEventArgs(pathOf(parent)));
        }

        internal void OnStructureChanged(Node parent)
        {
            StructureChanged?.Invoke(this, new TreePathEventArgs(pathOf(parent)));
        }

        private Node nodeAt(TreePath path)
        {
            return path.IsEmpty() ? _root : (Node)path.LastNode;
        }

        private TreePath pathOf(Node node)
        {
            var nodes = new List<object>();
            for (Node n = node; n != null && n != _root; n = n.Parent)
                nodes.Insert(0, n);
            return new TreePath(nodes.ToArray());
        }
    }
}
