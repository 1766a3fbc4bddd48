using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace GeapCommon.Text
{
    /// <summary>
    /// Compares names by the identifiers made from them (<see cref="GetDefaultID"/>), ignoring case: "Grupo 1" and
    /// "grupo_1" are the same name.
    /// </summary>
    public sealed class NameIDComparer : IEqualityComparer<string>
    {
        public static NameIDComparer Default { get; } = new NameIDComparer();

        /// <summary>
        /// Makes an identifier from a name: accents are dropped and every run of characters other than ASCII letters
        /// and digits becomes one "_" ("Célula T (ativada)" → "Celula_T_ativada").
        /// </summary>
        public static string GetDefaultID(string name)
        {
            var id = new StringBuilder();
            foreach (char c in (name ?? "").Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                    continue;

                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                    id.Append(c);
                else if (id.Length > 0 && id[id.Length - 1] != '_')
                    id.Append('_');
            }

            return id.ToString().TrimEnd('_');
        }

        public bool Equals(string x, string y) => string.Equals(GetDefaultID(x), GetDefaultID(y), StringComparison.OrdinalIgnoreCase);

        public int GetHashCode(string name) => StringComparer.OrdinalIgnoreCase.GetHashCode(GetDefaultID(name));
    }
}
