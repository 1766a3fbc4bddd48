// Stand-in for Aga.Controls.Tree.NodeControls.NodeIcon (the TreeViewAdv library is not served): shows a node's icon,
// which GEAP's UseDefaultIconHandler asks of the tree's DefaultNodeIcon event.
using System.Drawing;

namespace Aga.Controls.Tree.NodeControls
{
    internal class NodeIcon : NodeControl
    {
        private const int Padding = 2;

        /// <summary>Get the icon from the tree's DefaultNodeIcon event; without it the node has no icon.</summary>
        public bool UseDefaultIconHandler { get; set; }

        internal override int MeasureWidth(TreeNodeAdv node, DrawContext context)
        {
            Image icon = getIcon(node);
            return icon == null ? 0 : icon.Width + Padding;
        }

        internal override void Draw(TreeNodeAdv node, DrawContext context)
        {
            Image icon = getIcon(node);
            if (icon == null)
                return;

            Rectangle b = context.Bounds;
            context.Graphics.DrawImage(icon, b.X, b.Y + (b.Height - icon.Height) / 2, icon.Width, icon.Height);
        }

        private Image getIcon(TreeNodeAdv node)
        {
            return UseDefaultIconHandler ? Parent?.GetDefaultIcon(node) : null;
        }
    }
}
