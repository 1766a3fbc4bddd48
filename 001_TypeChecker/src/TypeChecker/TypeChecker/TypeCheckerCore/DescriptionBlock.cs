namespace TypeCheckerCore
{
    /// <summary>
    /// Represents a visual block for the design of a TypeChecker program input.<para/>
    /// This visual block is a DescriptionBlock: representing text that is shown directly to the user.
    /// </summary>
    public class DescriptionBlock : IDescriptionBlock
    {
        /// <summary>
        /// The Text of this CheckerBlock, in the current user displaying language. Every descendant must overrun this getter to modify it what to display to the Users.
        /// </summary>
        public GeapSDK.Language.LanguageText Text { get; set; } = (GeapSDK.Language.LanguageText)"";

        public bool IsNote { get; set; }

        /// <summary>
        /// Read on every call, so it follows a change of the current language. Text is initialised,
        /// so a new block gives a description without Text being set first.
        /// </summary>
        public string Description => Text.InCurrentLanguage;
    }
}
