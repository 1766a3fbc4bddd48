// Stand-in for PopupControl.Popup (not served): shows a control as a drop-down, as a ToolStripDropDown that hosts it.
using System.Windows.Forms;

namespace PopupControl
{
    public class Popup : ToolStripDropDown
    {
        public Popup(Control content)
        {
            Padding = Padding.Empty;
            Items.Add(new ToolStripControlHost(content) { AutoSize = false, Size = content.Size, Margin = Padding.Empty, Padding = Padding.Empty });
            AutoSize = false;
            Size = content.Size; // known before the first Show, so that callers can place the drop-down by its Width
        }
    }
}
