using System.Collections.Generic;
using System.Linq;
using GeapSDK.Language;

namespace TypeCheckerCore
{
    /// <summary>
    /// A named list of options an enum block chooses from (one &lt;select&gt; of EnumList.xml).
    /// </summary>
    public class EnumList
    {
        public EnumList(LanguageText name, IEnumerable<LanguageText> alternatives)
        {
            Name = name;
            Alternatives = alternatives.ToList().AsReadOnly();
        }

        public LanguageText Name { get; }

        /// <summary>The options, in the order of their indexes.</summary>
        public IReadOnlyList<LanguageText> Alternatives { get; }
    }
}
