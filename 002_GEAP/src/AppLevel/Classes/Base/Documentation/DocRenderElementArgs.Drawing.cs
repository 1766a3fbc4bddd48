using System.Drawing;

namespace GEAP.Classes.Base.Documentation
{
    partial class DocRenderElementArgs
    {
        /// <summary>The brush of the parent <see cref="DocControl"/>; elements change and reset it while they render.</summary>
        public SolidBrush Brush { get; }

        /// <summary>The pen of the parent <see cref="DocControl"/>.</summary>
        public Pen Pen { get; }

        /// <summary>The string format of the parent <see cref="DocControl"/>.</summary>
        public StringFormat StringFormat { get; }
    }
}
