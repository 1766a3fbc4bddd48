using System.Drawing;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB.Entries.Library;

namespace GEAP.Controls.Improved
{
    /// <summary>
    /// A node of a <see cref="LibGeoTreeView"/> that stands for one library entry.
    /// </summary>
    public class LibGeoTreeViewNode : TreeNode
    {
        public LibGeoTreeViewNode(LibFile libEntry) : base(libEntry.EntryName)
        {
            LibEntry = libEntry;
            Name = libEntry.EntryName;
            if (libEntry is ArrayEntryFile array)
                ToolTipText = array.Title;
        }

        /// <summary>
        /// The library entry shown by this node.
        /// </summary>
        public LibFile LibEntry { get; }

        /// <summary>
        /// The colour the node's text is drawn with: its own, else the one of the nearest parent that has one,
        /// else the tree view's.
        /// </summary>
        public Color GetEffectiveForeColor()
        {
            for (TreeNode node = this; node != null; node = node.Parent)
            {
                if (!node.ForeColor.IsEmpty)
                    return node.ForeColor;
            }
            return TreeView?.ForeColor ?? SystemColors.WindowText;
        }
    }
}
