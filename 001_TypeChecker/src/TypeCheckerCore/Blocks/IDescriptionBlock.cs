namespace TypeCheckerCore
{
    /// <summary>
    /// A piece of the content of a block that is shown to the user as text: a fixed text (<see cref="DescriptionBlock"/>)
    /// or a value to fill (<see cref="VariableBlock"/>).
    /// </summary>
    public interface IDescriptionBlock
    {
        /// <summary>
        /// The text shown to the user for this piece, in the current language.
        /// </summary>
        string Description { get; }
    }
}
