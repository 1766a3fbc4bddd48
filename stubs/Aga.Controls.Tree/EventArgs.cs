// Stand-in for the event argument classes of Aga.Controls.Tree (the TreeViewAdv library is not served), with GEAP's
// DefaultNodeIconEventArgs.
using System;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
    internal class TreePathEventArgs : EventArgs
    {
        public TreePathEventArgs(TreePath path)
        {
            Path = path;
        }

        public TreePath Path { get; }
    }

    /// <summary>Tells that nodes under <see cref="TreePathEventArgs.Path"/> were changed, inserted or removed.</summary>
    internal class TreeModelEventArgs : TreePathEventArgs
    {
        public TreeModelEventArgs(TreePath parent) : base(parent) { }
    }

    /// <summary>A click on a node control of a node; X and Y are in the tree's coordinates.</summary>
    internal class TreeNodeAdvMouseEventArgs : MouseEventArgs
    {
        public TreeNodeAdvMouseEventArgs(MouseEventArgs e, TreeNodeAdv node, NodeControl control)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Node = node;
            Control = control;
        }

        public TreeNodeAdv Node { get; }

        public NodeControl Control { get; }
    }

    /// <summary>Asks for the icon of a node whose <see cref="NodeIcon"/> uses the tree's default icon handler.</summary>
    internal class DefaultNodeIconEventArgs : EventArgs
    {
        public DefaultNodeIconEventArgs(object nodeData)
        {
            NodeData = nodeData;
        }

        /// <summary>The model node (the <see cref="TreeNodeAdv.Tag"/>).</summary>
        public object NodeData { get; }

        public Image Icon { get; set; }
    }
}
