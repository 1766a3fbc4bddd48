// Stand-in for Aga.Controls.Tree.NodeControls.NodeTextBox (the TreeViewAdv library is not served): shows a property of
// the model node as text (read only).
using System.Drawing;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
    internal class NodeTextBox : BindableControl
    {
        private const int Padding = 4;

        public HorizontalAlignment TextAlign { get; set; }

        public StringTrimming Trimming { get; set; }

        /// <summary>Whether a selected row highlights this control (when the tree does not select full rows).</summary>
        public bool SelectionVisible { get; set; } = true;

        internal override int MeasureWidth(TreeNodeAdv node, DrawContext context)
        {
            return TextRenderer.MeasureText(getText(node), context.Font).Width + Padding;
        }

        internal override void Draw(TreeNodeAdv node, DrawContext context)
        {
            bool ownSelection = SelectionVisible && (context.DrawSelection == DrawSelectionMode.Active || context.DrawSelection == DrawSelectionMode.Inactive);
            if (ownSelection)
            {
                using (var back = new SolidBrush(Parent.SelectionBackColor(context.DrawSelection)))
                    context.Graphics.FillRectangle(back, context.Bounds);
            }

            var format = new StringFormat(StringFormatFlags.NoWrap)
            {
                Trimming = Trimming,
                LineAlignment = StringAlignment.Center,
                Alignment = TextAlign == HorizontalAlignment.Center ? StringAlignment.Center
                          : TextAlign == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near
            };
            DrawSelectionMode textSelection = ownSelection || context.DrawSelection == DrawSelectionMode.FullRowSelect ? context.DrawSelection : DrawSelectionMode.None;
            using (format)
            using (var fore = new SolidBrush(Parent.TextColor(context.Enabled, textSelection)))
                context.Graphics.DrawString(getText(node), context.Font, fore, context.Bounds, format);
        }

        /// <summary>The tool tip provider's text, or else the whole text (which the column may cut).</summary>
        internal override string GetToolTip(TreeNodeAdv node)
        {
            return base.GetToolTip(node) ?? getText(node);
        }

        private string getText(TreeNodeAdv node)
        {
            return GetValue(node)?.ToString() ?? string.Empty;
        }
    }
}
