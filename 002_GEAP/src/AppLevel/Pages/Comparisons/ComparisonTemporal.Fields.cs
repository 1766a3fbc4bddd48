using System.Drawing;

namespace GEAP.Pages.Comparisons
{
    partial class ComparisonTemporal
    {
        /// <summary>Font of the sample counts drawn beside the groups.</summary>
        private readonly Font _smallFont;
    }
}
