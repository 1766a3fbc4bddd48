using System.Windows.Forms;

namespace GEAP.Controls.Improved
{
    /// <summary>
    /// A flow panel that shows its controls as a vertical list, each one as wide as the panel.
    /// </summary>
    public class ListFlowPanel : FlowLayoutPanel
    {
        public ListFlowPanel()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int width = ClientSize.Width - Padding.Horizontal;
            foreach (Control ctrl in Controls)
                ctrl.Width = width - ctrl.Margin.Horizontal;
            base.OnLayout(levent);
        }
    }
}
