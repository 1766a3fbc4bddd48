namespace GEAP.StaticMethods.Helpers
{
    /// <summary>
    /// Marks the handlers whose <c>+</c> and <c>-</c> operators append to and remove from a collection
    ///.
    /// </summary>
    internal interface IAppendHandler
    {
    }
}
