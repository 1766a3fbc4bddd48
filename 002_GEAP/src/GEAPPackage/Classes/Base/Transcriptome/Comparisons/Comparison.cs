/*
 * Pairs an experiment sample group with a control sample group over a named R matrix object, and
 * derives the comparison ID from the name plus an optional comparison group. A static helper picks
 * the column that most likely holds gene symbols from a set of column names. The class is
 * serialized through DataContract under the short member names shown.
 */
namespace GEAP.Classes.Base.Transcriptome
{
    using GEAP.Pages.Comparisons;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using GEAP.Classes.Base.DataFrames;
    using REnvironment.Objects;
    using GEAP.Classes.Base.Charts;
    using RGeapAPI.CodeGeneration;
    using RGeapAPI.RGEAP;
    using GEAP.Enums.DiffExp;
    using GeapCommon.Extensions;


    [DataContract(Name = "difexpcomp", Namespace = "http://geap/serial/v03")]
    internal class Comparison
    {
        [DataMember(Name = "compid")]
        public string ID { get; private set; }
        [DataMember(Name = "compname")]
        public string Name { get; private set; }
        [DataMember(Name = "groupctrl")]
        internal SampleGroup ControlGroup { get; private set; }
        [DataMember(Name = "groupexp")]
        internal SampleGroup ExperimentGroup { get; private set; }
        [DataMember(Name = "compgroup")]
        internal string ComparisonGroup { get; set; }
        /// <summary>
        /// Serialized as a field, not through a property, and exposed read-only by
        /// MatrixObjectName.
        /// </summary>
        [DataMember(Name = "matobjname")]
        protected String _matrixRObj;

        internal String MatrixObjectName { get { return _matrixRObj; }  }
        public Comparison(String name, string matrixRObj)
        {
            _matrixRObj = matrixRObj;
            Name = name;
            // ComparisonGroup is still null here, so the ID never carries a group suffix at
            // construction; setting ComparisonGroup later needs UpdateID to take effect.
            ID = createID(name);
            // Both group IDs derive from the comparison ID, e.g. an ID "c1" gives "c1Exp" and
            // "c1Ctrl", with display names suffixed " (E)" and " (C)".
            ExperimentGroup = new SampleGroup(ID + "Exp", name + " (E)");
            ControlGroup = new SampleGroup(ID + "Ctrl", name + " (C)");
        }

        public Comparison(String name, string matrixRObj, SampleGroup experimentGroup, SampleGroup controlGroup)
        {
            _matrixRObj = matrixRObj;
            Name = name;
            ExperimentGroup = experimentGroup;
            ControlGroup = controlGroup;
            // Same rule as the other constructor: no group suffix, because ComparisonGroup is
            // unset.
            ID = createID(name);
        }

        #region Symbols column analysis
        /// <summary>
        /// Matches an entire name of "gene", one whitespace, dot or underscore, then "symbol", in
        /// any case, e.g. "Gene.Symbol" or "GENE_SYMBOL" but not "genesymbol".
        /// </summary>
        const string GENESYMBOLSCOLUMNREGEXPATTERN = @"(?i)^(?<name>gene[\s\._]symbol)$";

        private static Regex GeneSymbolPattern { get; } = new Regex(GENESYMBOLSCOLUMNREGEXPATTERN, RegexOptions.IgnoreCase);
        
        /// <summary>
        /// Based on the column names in the argument, finds the column name that is likely to
        /// cantain the symbol names.
        /// </summary>
        /// <param name="names">Column names.</param>
        /// <returns>A column name to be used for showing symbol names in place of IDs.</returns>
        public static string GetCandidateNameForSymbolsColumn(IEnumerable<string> names)
        {
            // Null or empty input yields null rather than an empty string.
            if (names == null || !names.Any()) { return null; }
            // Is it composed in the "abc.def" format?
            var symCol = names.FirstOrDefault(nm => GeneSymbolPattern.IsMatch(nm));
            if (string.IsNullOrEmpty(symCol))
            {
                // Tried in this priority order, each as an exact case-insensitive match, so for
                // columns ["GeneName", "Symbol"] the result is "Symbol".
                var possibleSymColumnNames = new[]
                {
                    "symbol", "genename", "entrez_gene_id"
                };

                foreach(var possNm in possibleSymColumnNames)
                {
                    symCol = names.FirstOrDefault(nm => nm.Equals(possNm, StringComparison.OrdinalIgnoreCase));
                    if (!string.IsNullOrEmpty(symCol)) { break; }
                }
            }
            // Null when neither the pattern nor any fallback name matches.
            return symCol;
        } 
        #endregion  

        /// <summary>
        /// Call after Name or ComparisonGroup changes; the sample group IDs are not recomputed.
        /// </summary>
        internal void UpdateID()
        {
            ID = createID(Name);
        }

        private string createID(string name)
        {
            var id = ComparisonMethods.CreateComparisonID(name);
            // A blank group, or a group whose ID comes back blank, leaves the bare comparison ID;
            // otherwise both are joined with "_", e.g. "c1" and "g1" give "c1_g1".
            if (string.IsNullOrWhiteSpace(ComparisonGroup)) { return id; }
            var gID = ComparisonMethods.CreateGroupID(ComparisonGroup);
            if (string.IsNullOrWhiteSpace(gID)) { return id; }
            return id + "_" + gID;
        }
    }
}
