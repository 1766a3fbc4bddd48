using System.Drawing;

namespace GEAP.Controls.Improved
{
    partial class MetaPictureBox
    {
        /// <summary>The caption drawn once and reused on each paint; cleared when the caption changes.</summary>
        private Bitmap _captionBuffer;
    }
}
