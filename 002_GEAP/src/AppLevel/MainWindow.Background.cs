using System.Drawing;

namespace GEAP
{
    partial class MainWindow
    {
        /// <summary>The window's background picture (its rounded frame), painted in <c>OnPaintBackground</c>.</summary>
        private Image _backImage;
    }
}
