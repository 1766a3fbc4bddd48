using GeapUI.Drawing;

namespace GeapUI.Imaging
{
    /// <summary>
    /// Something that draws itself on any drawing handler, so it can be saved in any format.
    /// </summary>
    public interface IDrawableComponent
    {
        /// <summary>
        /// Draws in <see cref="IDrawingHandler.Bounds"/> of <paramref name="handler"/>.
        /// </summary>
        void Draw(IDrawingHandler handler);
    }
}
