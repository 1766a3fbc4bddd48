namespace Utils.MessageBoxExLib
{
    /// <summary>
    /// Represents event that can be fired after the timeout specified.
    /// </summary>
    internal enum TimeoutResult
    {
        /// <summary>
        /// Default value.
        /// </summary>
        Default,

        /// <summary>
        /// Same as the Cancel return value from messagebox.
        /// </summary>
        Cancel,

        /// <summary>
        /// Indicate timeout event.
        /// </summary>
        Timeout
    }
}
