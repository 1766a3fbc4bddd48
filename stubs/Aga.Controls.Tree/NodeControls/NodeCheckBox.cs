// Stand-in for Aga.Controls.Tree.NodeControls.NodeCheckBox (the TreeViewAdv library is not served): shows and toggles
// the model node's CheckState property named by DataPropertyName; with the tree's ParentChildCheck, a change goes down
// to the enabled children and up to the parents.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
    internal class NodeCheckBox : BindableControl
    {
        private const int Size = 13;
        private const int Padding = 3;

        internal override int MeasureWidth(TreeNodeAdv node, DrawContext context)
        {
            return Size + Padding;
        }

        internal override void Draw(TreeNodeAdv node, DrawContext context)
        {
            Rectangle b = context.Bounds;
            var box = new Rectangle(b.X + 1, b.Y + (b.Height - Size) / 2, Size, Size);
            CheckState state = getState(node);
            ButtonState look = (state == CheckState.Unchecked ? ButtonState.Normal : ButtonState.Checked)
                             | (context.Enabled ? ButtonState.Flat : ButtonState.Inactive);

            if (state == CheckState.Indeterminate)
                ControlPaint.DrawMixedCheckBox(context.Graphics, box, look);
            else
                ControlPaint.DrawCheckBox(context.Graphics, box, look);
        }

        internal override void MouseDown(TreeNodeAdv node)
        {
            if (!node.IsEnabled)
                return;

            CheckState state = getState(node) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            SetValue(node, state);

            if (Parent.ParentChildCheck)
            {
                checkChildren(node, state);
                for (TreeNodeAdv parent = node.Parent; parent != null; parent = parent.Parent)
                    SetValue(parent, stateFromChildren(parent));
            }
            Parent.Invalidate();
        }

        private void checkChildren(TreeNodeAdv node, CheckState state)
        {
            foreach (TreeNodeAdv child in node.Children.Where(c => c.IsEnabled))
            {
                SetValue(child, state);
                checkChildren(child, state);
            }
        }

        private CheckState stateFromChildren(TreeNodeAdv node)
        {
            var states = node.Children.Select(getState).ToList();
            if (states.All(s => s == CheckState.Checked))
                return CheckState.Checked;
            return states.All(s => s == CheckState.Unchecked) ? CheckState.Unchecked : CheckState.Indeterminate;
        }

        private CheckState getState(TreeNodeAdv node)
        {
            return GetValue(node) is CheckState state ? state : CheckState.Unchecked;
        }
    }
}
