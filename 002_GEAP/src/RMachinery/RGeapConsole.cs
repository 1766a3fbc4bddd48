namespace GEAP.RMachinery
{
    using GEAP.Classes.Base.CodeGeneration;

    /// <summary>
    /// R console with implemented required methods.
    /// </summary>
    internal class RGeapConsole : RGeapAPI.RGeapAPIConsole
    {
        /// <summary>
        /// Creates or gets an instance of GeapCodeBuilder.
        /// </summary>
        public GeapCodeBuilder CreateCodeBuilder() => new GeapCodeBuilder(this);
    }
}
