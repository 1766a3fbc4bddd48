using System.Drawing;

namespace GEAP.Classes.Base.Documentation
{
    partial class PrintScreenEventArgs
    {
        /// <summary>The bitmap the print screen of <c>ParentControl</c> is drawn into.</summary>
        public Bitmap Image { get; }
    }
}
