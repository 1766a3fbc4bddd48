namespace GeapCommon.Handlers
{
    public delegate void HandledEventHandler<T>(object sender, HandledEventArgs<T> e);

    /// <summary>
    /// Lets handlers handle a request themselves, or change its argument.
    /// </summary>
    public class HandledEventArgs<T> : System.ComponentModel.HandledEventArgs
    {
        public HandledEventArgs(T argument, bool handled) : base(handled)
        {
            Argument = argument;
        }

        public T Argument { get; set; }
    }
}
