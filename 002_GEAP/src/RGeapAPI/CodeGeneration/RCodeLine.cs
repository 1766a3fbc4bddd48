namespace RGeapAPI.CodeGeneration
{
    /// <summary>
    /// A line (statement) of a generated R script.
    /// </summary>
    public abstract class RCodeLine
    {
        /// <summary>
        /// Groups lines that are replaced or removed together.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Empty lines written before this one.
        /// </summary>
        public int BlankLinesBefore { get; set; }

        /// <summary>
        /// The line's R code.
        /// </summary>
        public abstract string Format();

        public override string ToString() => Format();
    }
}
