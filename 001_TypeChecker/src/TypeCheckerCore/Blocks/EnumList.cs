using GeapSDK.Language;
using System.Collections.Generic;

namespace TypeCheckerCore
{
    /// <summary>
    /// A named list of alternatives from which an enumeration block (<see cref="EnumAbstractBlock"/>) selects.
    /// </summary>
    public class EnumList
    {
        public LanguageText Name { get; }

        public IReadOnlyList<LanguageText> Alternatives { get; }

        public EnumList(LanguageText name, List<LanguageText> alternatives)
        {
            Name = name;
            Alternatives = alternatives;
        }
    }
}
