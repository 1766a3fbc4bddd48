/*
 * Declares the brush and pen fields of the partial ComparisonBase class.
 */
using System.Drawing;

namespace GEAP.Pages.Comparisons
{
    partial class ComparisonBase
    {
        private SolidBrush _brush;
        private Pen _pen;
    }
}
