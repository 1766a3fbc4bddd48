/*
 * Runs Gene Ontology enrichment through internal types reached by reflection. enrich reads a GAF
 * into the R variable go2genels and builds an empty DiffExpResultCollection, a GOParameters
 * holding the optional session, and a results collection. It then invokes the private static
 * GetResults and returns the single result that lands in that collection. The tests read its
 * ResultsTable by GO ID, its Image, and the R code recorded in a session's code builder. All tests
 * share one R console through the class fixture.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Transcriptome;
using GEAP.RMachinery;
using GEAP.StaticMethods.Locals;
using RGeapAPI.CodeGeneration;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// Gene Ontology enrichment with a custom annotation, as GOResultsCollection.Analyze runs it: the GAF
    /// read by RCommands.GAF2GeneList, then GOResult.GetResults on the genes of a comparison.
    /// </summary>
    public class GeneOntologyTests : IClassFixture<RCommandsConsole>
    {
        /// <summary>
        /// Every internal type is looked up by full name in the assembly that holds RCommands. If a
        /// name no longer matches, GetType returns null and the later calls fail.
        /// </summary>
        private static readonly Assembly _geap = typeof(RCommands).Assembly;
        private static readonly Type _collection = _geap.GetType("GEAP.Classes.Base.SysBio.GOResultsCollection");

        // GSE90010's ten p53 targets, up in the treated samples; the GAF plants GO:0072331 on them (and on TP53, ATF3).
        private static readonly string[] _p53Targets =
            { "CDKN1A", "MDM2", "BAX", "GADD45A", "FAS", "TNFRSF10B", "BBC3", "PMAIP1", "SESN1", "RRM2B" };

        /// <summary>
        /// The fixture is never used here; asking for it makes xUnit start the shared R console
        /// before any test runs.
        /// </summary>
        public GeneOntologyTests(RCommandsConsole r) { }

        /// <summary>
        /// CallerFilePath supplies this source file's path at compile time, so the data folder is
        /// found next to it whatever the working directory is.
        /// </summary>
        private static string dataFile(string name, [CallerFilePath] string source = "")
            => Path.Combine(Path.GetDirectoryName(source), "data", "go", name);

        private static object enrich(string[] genes, AnalysisSession session = null)
        {
            Directories.CreateTempDir();
            // The GAF is loaded into the R variable go2genels, keyed by gene symbol; GetResults is
            // given that same variable name.
            RCommands.GAF2GeneList("go2genels", dataFile("p53_standin.gaf"), "symbol");
            object results = Activator.CreateInstance(_geap.GetType("GEAP.Classes.Base.Data.DB.Entries.Projects.DiffExpResultCollection"));
            object pars = Activator.CreateInstance(_geap.GetType("GEAP.Classes.Base.SysBio.GOParameters"), session, results);
            object gores = Activator.CreateInstance(_collection, true);
            // The arguments are, in order: the collection to fill, the parameters, null, the R
            // gene-list name, the comparison title and the genes to test.
            _geap.GetType("GEAP.Classes.Base.SysBio.GOResult").GetMethod("GetResults", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new[] { gores, pars, null, "go2genels", "treated vs vehicle", genes });
            // Results is a non-public list. Single() fails the test if the enrichment produced no
            // result or more than one.
            return ((IList)_collection.GetProperty("Results", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gores))
                .Cast<object>().Single();
        }

        private static DataFrame tableOf(object result) => (DataFrame)result.GetType().GetProperty("ResultsTable").GetValue(result);

        /// <summary>
        /// Returns the first row whose GO.ID equals goId, or -1 through DefaultIfEmpty, so a
        /// missing term is asserted as -1.
        /// </summary>
        private static int rowOf(DataFrame table, string goId)
            => Enumerable.Range(0, table.RowCount).Where(i => (string)table["GO.ID"].DefaultGetElement(i) == goId).DefaultIfEmpty(-1).First();

        [Fact]
        public void PlantedTermComesOutEnrichedWithItsGraph()
        {
            object result = enrich(_p53Targets);
            DataFrame table = tableOf(result);

            int row = rowOf(table, "GO:0072331");
            Assert.NotEqual(-1, row);
            Assert.Equal("signal transduction by p53 class mediator", table["Term"].DefaultGetElement(row));
            // All ten input genes must count as significant for the term, with a p-value below
            // 1e-6.
            Assert.Equal(10, Convert.ToInt32(table["Significant"].DefaultGetElement(row)));
            Assert.True(Convert.ToDouble(table["pvalue"].DefaultGetElement(row)) < 1e-6);
            Assert.Equal(-1, rowOf(table, "GO:0007049"));
            // A non-null Image shows the GO graph was drawn for the result.
            Assert.NotNull(result.GetType().GetProperty("Image").GetValue(result));
        }

        [Fact]
        public void NotQualifiedAnnotationsDoNotCount()
        {
            // The GAF says the five pro-apoptotic p53 targets are NOT in GO:0006915; five other genes are.
            DataFrame table = tableOf(enrich(_p53Targets));

            // Once the NOT-qualified lines are ignored, none of the input genes carries this term,
            // so it gets no row.
            Assert.Equal(-1, rowOf(table, "GO:0006915"));
        }

        [Fact]
        public void TheEnrichmentGoesIntoTheSessionsRCode()
        {
            // The builder records only what is fired for: GetResults fires GOResult's handler for the enrichment.
            var session = new AnalysisSession(false);
            enrich(_p53Targets, session);
            // CodeBuilder is non-public, so it is read by reflection and then cast to
            // RCodeBuilder.
            object builder = typeof(AnalysisSession).GetProperty("CodeBuilder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(session);

            // The line tagged goanalysis must open the go.enrichment call with the genes in input
            // order, starting with CDKN1A and MDM2.
            Assert.Contains(((RCodeBuilder)builder).CodeLines,
                l => l.Tag == "goanalysis" && l.ToString().Contains("rgeap::go.enrichment(c('CDKN1A', 'MDM2'"));
        }
    }
}
