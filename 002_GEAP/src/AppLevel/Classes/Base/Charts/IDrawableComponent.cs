namespace GEAP.Classes.Base.Charts
{
    /// <summary>
    /// A component that can draw itself into an image export (its <c>Draw</c> method takes GeapUI's drawing
    /// handler, which is not written yet, so the interface does not declare it).
    /// </summary>
    internal interface IDrawableComponent
    {
    }
}
