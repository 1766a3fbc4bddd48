/*
 * Generates names that match none of a set of existing names, compared case-insensitively. A
 * single name gets a two-digit trailing counter that is raised until the name is free. A batch is
 * resolved in order, so later entries also avoid the names chosen for earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ZenlaTra.Text;

namespace DataTables.DataFrames {
    internal static class Helpers {

        // Regex to parse collisions
        private static Regex _newNameIndexer = new Regex(@"(?<body>\w+?)(?<ind>[\d]+?)$", RegexOptions.Compiled);


        // Creates a unique column name
        public static string CreateUniqueName(string baseName, IEnumerable<string> existingNames) {
            if (existingNames.Any()) {
                // Each pass changes baseName, so "Name" becomes "Name01", then "Name02", until no
                // existing name equals it, ignoring case.
                while (existingNames.Any(n => n.Equals(baseName, StringComparison.OrdinalIgnoreCase))) {
                    if(_newNameIndexer.TryMatch(baseName, out var newNameMatches)) {
                        // The lazy groups split off the trailing digits, so "Col1" gives body
                        // "Col" and ind "1", producing "Col02". Text before the match index is
                        // kept, such as "my " in "my col1".
                        baseName = baseName.Substring(0, newNameMatches.Index) + newNameMatches.Groups["body"].Value + (int.Parse(newNameMatches.Groups["ind"].Value) + 1).ToString("D2");
                    } else { baseName += "01"; }
                }
            }
            return baseName;
        }


        public static string[] CreateUniqueNameSet(string[] baseNames, IEnumerable<string> existingNames) {
            var takenNames = existingNames.ToList();
            var newNames = new string[baseNames.Length];
            // Because each result is added to takenNames, repeated base names still get distinct
            // names: ["A","A"] with no existing names yields "A" and "A01".
            foreach(var (name, i) in baseNames.Select((name, i) => (name, i))) {
                var newName = CreateUniqueName(name, takenNames);
                newNames[i] = newName;
                takenNames.Add(newName);
            }
            return newNames;
        }
    }
}
