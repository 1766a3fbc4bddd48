using System.Drawing;
using System.Windows.Forms;

namespace GEAP.Forms
{
    /// <summary>
    /// Base of the program's dialogs.
    /// </summary>
    public class DialogFormBase : Form
    {
        /// <summary>
        /// Pen and brush a dialog may set to draw its own borders and shapes; disposed with the dialog.
        /// </summary>
        protected Pen _pen;

        protected SolidBrush _brush;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _pen?.Dispose();
                _pen = null;
                _brush?.Dispose();
                _brush = null;
            }
            base.Dispose(disposing);
        }
    }
}
