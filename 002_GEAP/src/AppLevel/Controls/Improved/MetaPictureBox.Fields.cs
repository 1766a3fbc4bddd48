using System.Drawing;

namespace GEAP.Controls.Improved
{
    partial class MetaPictureBox
    {
        /// <summary>Caption painted once and reused until the control is resized or its caption changes.</summary>
        private Bitmap _captionBuffer;
    }
}
