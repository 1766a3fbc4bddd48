using System.Drawing;

namespace GEAP.Classes.Base.Documentation
{
    partial class DocLegend
    {
        /// <summary>Font the user set for the legend's label; null means the parent's default font.</summary>
        private Font _labelFont;
    }
}
