namespace GEAP.Classes.Helpers
{
    using System;
    using GeapSDK.Language;
    using GEAP.Classes.Base.Documentation;
    using GEAP.Enums;
    using GEAP.Forms;
    using GEAP.GeapIcons;
    using GEAP.StaticMethods.Modifiers;

    /// <summary>
    /// <see cref="Attribute"/> que indica definição de descrição para o texto do LookUp de seleção em uma property grid.
    /// </summary>
    internal interface ILanguageDisplayAttribute
    {
        /// <summary>
        /// Usa a definição de idioma para exibição no modo descrição para versões dotnet do tipo desktop.
        /// </summary>
        LanguageText DisplayLanguageText { get; }
    }
}
