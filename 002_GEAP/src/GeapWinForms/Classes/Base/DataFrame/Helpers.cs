/*
 * Produces names that do not clash, ignoring case, with existing ones by bumping or appending a
 * two-digit numeric suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GeapCommon.Extensions;

namespace GEAP.Classes.Base.DataFrames
{
    static class Helpers
    {
        static Regex _newNameIndexer = new Regex(@"(?<body>\w+?)(?<ind>[\d]+?)$", RegexOptions.Compiled);

        public static string CreateUniqueName(string baseName, IEnumerable<string> existingNames)
        {
            if (existingNames.Any())
            {
                while (existingNames.Any(n => n.Equals(baseName, StringComparison.OrdinalIgnoreCase)))
                {
                    // The regex takes the shortest word body before a trailing digit run, so
                    // "x-y1" becomes "x-y02" and "col09" becomes "col10"; a name without trailing
                    // digits gets "01" appended, as "name" becomes "name01".
                    if (_newNameIndexer.TryMatch(baseName, out var match))
                    {
                        var body = match.Groups["body"].Value;
                        var ind = int.Parse(match.Groups["ind"].Value) + 1;
                        baseName = baseName.Substring(0, match.Index) + body + ind.ToString("D2");
                    }
                    else
                    {
                        baseName = baseName + "01";
                    }
                }
            }
            return baseName;
        }

        public static string[] CreateUniqueNameSet(string[] baseNames, IEnumerable<string> existingNames)
        {
            var existingNamesList = existingNames.ToList();
            var newNames = new string[baseNames.Length];

            foreach (var (name, i) in baseNames.Select((name, i) => (name, i)))
            {
                var uniqueName = CreateUniqueName(name, existingNamesList);
                newNames[i] = uniqueName;
                // Each new name joins the list, so repeated base names in one call also differ:
                // {"a","a"} with no existing names gives "a" and "a01".
                existingNamesList.Add(uniqueName);
            }
            return newNames;
        }

    }
}
