using System.Drawing;
using System.Windows.Forms;

namespace GEAP.Controls.Tabs
{
    /// <summary>
    /// Tab control whose tabs are drawn flat: the selected tab in the window colour with bold text, the others in
    /// the control colour.
    /// </summary>
    public class STabControl : TabControl
    {
        public STabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= TabPages.Count)
                return;

            bool selected = e.Index == SelectedIndex;
            var bounds = GetTabRect(e.Index);
            using (var back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                e.Graphics.FillRectangle(back, bounds);

            var font = selected ? new Font(Font, FontStyle.Bold) : Font;
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, font, bounds, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (selected)
                font.Dispose();

            base.OnDrawItem(e);
        }
    }

    /// <summary>Page of a <see cref="STabControl"/>, painted in the window colour.</summary>
    public class STabPage : TabPage
    {
        public STabPage()
        {
            BackColor = SystemColors.Window;
            UseVisualStyleBackColor = false;
        }
    }
}
