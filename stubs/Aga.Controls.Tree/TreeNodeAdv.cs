// Stand-in for Aga.Controls.Tree's TreeNodeAdv (the TreeViewAdv library is not served): a node as a TreeViewAdv shows
// it, wrapping a model node (its Tag).
using System.Collections.Generic;

namespace Aga.Controls.Tree
{
    internal class TreeNodeAdv
    {
        internal TreeNodeAdv(TreeNodeAdv parent, object tag, int level)
        {
            Parent = parent;
            Tag = tag;
            Level = level;
        }

        /// <summary>The model node shown.</summary>
        public object Tag { get; }

        /// <summary>The parent node, or null for a top-level node.</summary>
        public TreeNodeAdv Parent { get; }

        public List<TreeNodeAdv> Children { get; } = new List<TreeNodeAdv>();

        /// <summary>0 for a top-level node.</summary>
        public int Level { get; }

        public bool IsExpanded { get; set; }

        public bool IsLeaf { get; internal set; }

        internal bool IsEnabled => !(Tag is Node node) || node.Enabled;
    }
}
