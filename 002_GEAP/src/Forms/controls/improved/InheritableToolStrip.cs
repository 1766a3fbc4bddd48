/*
 * A plain ToolStrip subclass; its only change is that the designer handles it with the general
 * ControlDesigner.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Versioning;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;

namespace GEAP.Controls.Improved
{
    [Designer(typeof(System.Windows.Forms.Design.ControlDesigner))]
    public class InheritableToolStrip : ToolStrip
    {
        public InheritableToolStrip() : base()
        {
        }
    }
}
