/*
 * Carries the image passed in, the parent control and its DocControl, plus two options, both on by
 * default, for drawing schematic borders and the control's contents.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GEAP.Classes.Base.Documentation
{
    public partial class PrintScreenEventArgs : EventArgs
    {
        public PrintScreenEventArgs(Bitmap image, Control parentControl, DocControl docControl)
        {
            Image = image;
            ParentControl = parentControl;
            DocControl = docControl;
        }

        public Control ParentControl { get; }
        public DocControl DocControl { get; }

        public bool RenderSchematicBorders { get; set; } = true;
        public bool DrawControlContents { get; set; } = true;
    }
}
