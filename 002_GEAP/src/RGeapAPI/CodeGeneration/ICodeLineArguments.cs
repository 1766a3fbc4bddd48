namespace RGeapAPI.CodeGeneration
{
    /// <summary>
    /// A code line whose call arguments can be shown or hidden.
    /// </summary>
    public interface ICodeLineArguments
    {
        /// <summary>
        /// argName names one argument of the call; false hides it, true shows it.
        /// </summary>
        void SetArgumentVisible(string argName, bool visible);
    }
}
