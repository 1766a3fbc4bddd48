namespace REnvironment.Objects
{
    /// <summary>
    /// An argument of an R call in generated code.
    /// </summary>
    public interface ICallArgument
    {
        string Name { get; }

        /// <summary>
        /// Whether the argument is written in the call (a hidden one takes the function's default).
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// The argument's value as R code.
        /// </summary>
        string Format();
    }

    public interface ICallArgument<out T> : ICallArgument
    {
        T Value { get; }
    }
}
