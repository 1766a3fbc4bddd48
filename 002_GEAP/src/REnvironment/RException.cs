using System;

namespace REnvironment
{
    /// <summary>
    /// An error raised by R while running a command; the message is R's.
    /// </summary>
    public class RException : Exception
    {
        /// <summary>
        /// The message is R's own error text, passed to Exception unchanged as Message.
        /// </summary>
        public RException(string message) : base(message)
        {
        }
    }
}
