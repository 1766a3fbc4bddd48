using GeapSDK.Language;

namespace TypeChecker
{
    partial class ActionTestLoopDialog
    {
        /// <summary>
        /// The first entry of the category list, which lists all blocks.
        /// </summary>
        private readonly string _allCategsLabel = LanguageManaging.Eng("(Todas as categorias)", "(All categories)");
    }
}
