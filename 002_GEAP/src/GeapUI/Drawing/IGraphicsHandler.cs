using System.Drawing;

namespace GeapUI.Drawing
{
    /// <summary>
    /// A drawing handler that draws on a GDI+ <see cref="System.Drawing.Graphics"/>.
    /// </summary>
    public interface IGraphicsHandler : IDrawingHandler
    {
        Graphics Graphics { get; }
    }
}
