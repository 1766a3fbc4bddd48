using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GEAP.Forms
{
    /// <summary>
    /// Debug window (F3 then F9 over a control): shows the chosen control's place in the window (its parents) and its
    /// properties, which may be changed to try a layout.
    /// </summary>
    public class UIDebugModeForm : Form
    {
        private readonly TextBox txbPath;
        private readonly PropertyGrid pgObject;

        public UIDebugModeForm()
        {
            txbPath = new TextBox { Name = "txbPath", Dock = DockStyle.Top, ReadOnly = true, Multiline = true, Height = 60, ScrollBars = ScrollBars.Vertical };
            pgObject = new PropertyGrid { Name = "pgObject", Dock = DockStyle.Fill };
            Controls.Add(pgObject);
            Controls.Add(txbPath);
            ClientSize = new Size(420, 560);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - Width, Screen.PrimaryScreen.WorkingArea.Top);
            ShowInTaskbar = false;
            Name = "UIDebugModeForm";
            Text = "UI Debug";
        }

        /// <summary>Shows the given control: its parents chain and its properties.</summary>
        public void SelectObject(Control ctrl)
        {
            var chain = new System.Collections.Generic.List<string>();
            for (var c = ctrl; c != null; c = c.Parent)
                chain.Add($"{c.Name} ({c.GetType().Name}) {c.Bounds}");
            txbPath.Text = string.Join(" \u2190 ", chain);
            pgObject.SelectedObject = ctrl;
            Text = $"UI Debug - {ctrl.Name} ({ctrl.GetType().FullName})";
        }
    }
}
