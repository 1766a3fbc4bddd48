// Stand-in for Aga.Controls.Tree.NodeControls.NodeControl and BindableControl (the TreeViewAdv library is not served):
// a part of a TreeViewAdv row (text, icon, check box), placed in the column given by Column.
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
    internal abstract class NodeControl
    {
        private int _column;

        internal TreeViewAdv Parent { get; set; }

        /// <summary>The index of the TreeViewAdv column that holds this control (with UseColumns).</summary>
        public int Column
        {
            get => _column;
            set
            {
                _column = value;
                Parent?.Invalidate();
            }
        }

        public IToolTipProvider ToolTipProvider { get; set; }

        internal abstract int MeasureWidth(TreeNodeAdv node, DrawContext context);

        internal abstract void Draw(TreeNodeAdv node, DrawContext context);

        /// <summary>Called when the left mouse button goes down on this control of <paramref name="node"/>.</summary>
        internal virtual void MouseDown(TreeNodeAdv node) { }

        internal virtual string GetToolTip(TreeNodeAdv node)
        {
            return ToolTipProvider?.GetToolTip(node);
        }
    }

    /// <summary>A node control that shows the model node's property named <see cref="DataPropertyName"/>.</summary>
    internal abstract class BindableControl : NodeControl
    {
        public string DataPropertyName { get; set; }

        protected object GetValue(TreeNodeAdv node)
        {
            return node.Tag?.GetType().GetProperty(DataPropertyName)?.GetValue(node.Tag);
        }

        protected void SetValue(TreeNodeAdv node, object value)
        {
            node.Tag.GetType().GetProperty(DataPropertyName).SetValue(node.Tag, value);
        }
    }
}
