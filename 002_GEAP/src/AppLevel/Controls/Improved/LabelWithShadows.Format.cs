using System.Drawing;

namespace GEAP.Controls.Improved
{
    partial class LabelWithShadows
    {
        /// <summary>Format of the label's text and of its shadow (centred), made in the constructor.</summary>
        private StringFormat _strFmt;
    }
}
