/*
 * Runs a Gene Ontology analysis over selected differential-expression comparison results inside
 * one loading window. Two works are queued in order. The first prepares the annotation, either by
 * turning a custom annotation file into an R list object or by a web download. The second collects
 * gene identifiers from each included result's displayed rows and hands them, with the collection,
 * to GOResult.GetResults. GOParameters carries the options, the organism choice and one inclusion
 * flag per result. Disposing the collection disposes each GOResult's image.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeapCommon.Extensions;
using GeapSDK.Work;
using GeapSDK.IO;
using GeapSDK.Data;
using GeapSDK.Language;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Classes.Base.IO;
using GEAP.Enums.GO;
using GEAP.StaticMethods.Extensions;
using RGeapAPI.CodeGeneration;
using GEAP.Classes.Base.Data.DB.Serializables;
using GEAP.RMachinery;
using GEAP.Classes.Base.Data.DB.Entries.Projects;

namespace GEAP.Classes.Base.SysBio
{

    partial class GOResult : IDisposable
    {
        /// <summary>
        /// Tag value that codeBuildHandler writes onto each code line it handles.
        /// </summary>
        private const string GOCODETAG = "goanalysis";
        

        /// <summary>
        /// Private, so only GOResult's own members can create instances.
        /// </summary>
        private GOResult() { }

        public DataFrame ResultsTable { get; private set; }

        public string Name { get; private set; }
        public SerialImage Image { get; internal set; }

        /// <summary>
        /// Adjusts each generated R code line. When the line exposes arguments, its plotOutFile
        /// argument is hidden; the GO analysis comment is then added and the line is tagged with
        /// GOCODETAG.
        /// </summary>
        private static void codeBuildHandler(object sender, RCodeLineAppendEventArgs e)
        {
            if (e.CodeLine is ICodeLineArguments codeLine)
                codeLine.SetArgumentVisible("plotOutFile", false);
            e.AddComments("Gene Ontology (GO) Analysis");
            e.Tag = GOCODETAG;
        }

        public void Dispose()
        {
            // Image may be null, and only the image is released.
            Image?.Dispose();
        }

    }
    partial class GOResultsCollection : IDisposable
    {
        /// <summary>
        /// Name of the R object that receives the GO-to-gene list; getGO2GeneMapObj returns this
        /// name so later steps refer to the object by it.
        /// </summary>
        private const string LSOBJ = "go2genels";
        internal List<GOResult> Results { get; }
        /// <summary>
        /// Set by Analyze from the loading window's final dialog result.
        /// </summary>
        public bool Success { get; private set; }



        private GOResultsCollection()
        {
            Results = new List<GOResult>();
        }

        #region Factory
        /// <summary>
        /// Queues the annotation work and then the analysis work in one loading window and runs
        /// them through ShowDialog. The collection is returned even when the dialog is cancelled or
        /// yields nothing, so callers should check Success before using Results.
        /// </summary>
        public static GOResultsCollection Analyze(GOParameters pars, AnalysisSession session)
        {
            // Assigned by the custom-annotation work, which is queued before the analysis work
            // that reads it.
            string go2genels = null;
            GOResultsCollection gores = new GOResultsCollection();
            using (Forms.Dialog.LoadingWindow ldwnd = new Forms.Dialog.LoadingWindow())
            {
                if (pars.IsCustomAnnotation)
                    ldwnd.AddWork(args =>
                    {
                        args.ReportWorkProgress(0, LanguageManaging.Eng("Lendo anotação", "Reading annotation"));
                        // Announces the R method name to the session's code builder before the R
                        // call is made.
                        session.CodeBuilder.FireOnCallingMethodName(nameof(RCommands.GAF2GeneList));
                        go2genels = getGO2GeneMapObj(pars);
                        return System.Windows.Forms.DialogResult.OK;
                    }, false, 50);
                else
                    ldwnd.AddWebWork(args => downloadAnnotation(args, pars, session), 50);
                ldwnd.AddWork(args =>
                {
                    // IncludedResults is indexed in step with pars.Results, so the i-th flag
                    // decides whether the i-th result is analysed.
                    ComparisonResult[] included = pars.Results.Where((r, i) => pars.IncludedResults[i]).ToArray();
                    int done = 0;
                    foreach (ComparisonResult result in included)
                    {
                        string resTitle = result.Title.OrIfEmpty(result.Name, result.ID);
                        string idColumn = pars.IDColumn;
                        // Progress counts the results finished so far; with 4 included and 1 done
                        // it reports 25.
                        args.ReportWorkProgress(100d * done / included.Length,
                            LanguageManaging.Eng("Analisando ontologias (" + resTitle + ")", "Analyzing ontologies (" + resTitle + ")"));
                        // A result with no displayed rows is skipped without calling GetResults.
                        if (result.ResultsData.DisplayedRowIndexes.Any())
                        {
                            IEnumerable<string> genes;
                            // Uses the configured ID column when present and otherwise the
                            // displayed row names; only the column path stops early on an empty
                            // gene set.
                            if (result.ResultsData.ColumnNames.Contains(idColumn))
                            {
                                genes = getFilteredGenes(result.ResultsData.DisplayedRowIndexes, result.ResultsData[idColumn]);
                                if (!genes.Any())
                                    continue;
                            }
                            else
                                genes = result.ResultsData.DisplayedRowIndexes.Select(ind => result.ResultsData.RowNames[ind]);
                            // Drops repeated and blank identifiers before the list reaches
                            // GetResults, since string columns and row names can contain both.
                            genes = genes.Distinct().Where(g => !string.IsNullOrWhiteSpace(g));
                            GOResult.GetResults(gores, pars, args, go2genels, resTitle, genes);
                        }
                        done++;
                    }
                    // When no comparison produced results, a warning is shown and Cancel is
                    // returned, which leaves Success false.
                    if (!gores.Results.Any())
                    {
                        args.Dialog(LanguageManaging.Eng("Nenhum resultado foi encontrado para os genes selecionados", "No result was found for the selected genes"),
                            LanguageManaging.Eng("Sem resultados", "No results"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        return System.Windows.Forms.DialogResult.Cancel;
                    }
                    return System.Windows.Forms.DialogResult.OK;
                }, false, 100);
                // Success is true only when the whole dialog ends with OK.
                gores.Success = ldwnd.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
            return gores;
        }
        #endregion

        /// <summary>
        /// Runs the R command that turns the custom annotation file into the list object named by
        /// LSOBJ, and returns that name. Any other case throws NotSupportedException, and a missing
        /// file throws FileNotFoundException naming the file without its extension.
        /// </summary>
        private static string getGO2GeneMapObj(GOParameters pars)
        {
            if (pars.IsCustomAnnotation)
            {
                var fPath = pars.CustomAnnotFilePath;

                if (!System.IO.File.Exists(fPath))
                    throw new System.IO.FileNotFoundException("File " + System.IO.Path.GetFileNameWithoutExtension(fPath) + " not found");

                RCommands.GAF2GeneList(LSOBJ, fPath, pars.IdentifierType.GetValueText());
                return LSOBJ;
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Maps displayed row indexes to gene names according to the column kind. Any other column
        /// kind yields an empty sequence, and Analyze then skips that result.
        /// </summary>
        private static IEnumerable<string> getFilteredGenes(IEnumerable<int> filter, IDataFrameColumn column)
        {
            switch (column)
            {
                case MultiFactorColumn multiFactor:
                    // Each multi-factor row holds several level indexes, which are flattened,
                    // deduplicated and turned into level names. Rows holding levels {2,5} and {5}
                    // yield the names of levels 2 and 5.
                    return filter.SelectMany(ind => multiFactor.Indexes[ind].Indexes)
                        .Distinct()
                        .Select(ind => multiFactor.Levels[ind]);
                case FactorColumn factor:
                    // Keeps the first row for each factor level and reads that row's value. Rows
                    // 0, 3 and 5 with levels 2, 2 and 7 yield the values of rows 0 and 5.
                    return filter.Select(ind => (ind, factor.Indexes[ind]))
                        .DistinctBy(ii => ii.Item2)
                        .Select(ii => factor[ii.Item1]);
                case IDataFrameColumn<string> strColumn:
                    // Plain strings are returned as they are; the caller removes duplicates and
                    // blanks.
                    return filter.Select(ind => strColumn[ind]);
                default:
                    return Enumerable.Empty<string>();
            }
        }
        public void ShowResultsDialog()
        {
            // The window is given this collection, its tables are initialized, and it is then
            // shown modally and disposed when closed.
            using (Forms.Dialog.GO.ResultsGOAnalysis resWnd = new Forms.Dialog.GO.ResultsGOAnalysis())
            {
                resWnd.GOResults = this;
                resWnd.InitializeTables();
                resWnd.ShowDialog();
            }
        }

        /// <summary>
        /// Unpacks an organism database in place, updating dbFileName through ref at each step. A
        /// .gz name is decompressed first. If the resulting name ends in .tar, the archive is
        /// extracted and the orgDb folder inside it is moved next to the extracted folder. The
        /// extracted folder is then removed, and dbFileName ends up pointing to the moved folder.
        /// </summary>
        private static void extractAnnotationDatabase(string orgDb, ref string dbFileName)
        {
            if (dbFileName.EndsWith(".gz", StringComparison.OrdinalIgnoreCase))
                Compression.DecompressGZ(ref dbFileName, true);
            if (dbFileName.EndsWith(".tar", StringComparison.OrdinalIgnoreCase))
            {
                Compression.DecompressTar(ref dbFileName, true);
                string orgDbDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(dbFileName), orgDb);
                System.IO.Directory.Move(System.IO.Path.Combine(dbFileName, orgDb), orgDbDir);
                // Directory.Delete without recursion succeeds only on an empty directory, so the
                // extracted folder must hold nothing besides orgDb.
                System.IO.Directory.Delete(dbFileName);
                dbFileName = orgDbDir;
            }
        }

        /// <summary>
        /// Disposes and removes results from the front until the list is empty, so a second call
        /// finds nothing left to dispose.
        /// </summary>
        public void Dispose()
        {
            while (Results.Any())
            {
                Results[0].Dispose();
                Results.RemoveAt(0);
            }
        }
    }
    class GOParameters
    {
        /// <summary>
        /// The default organism is human; InitializeDefaults may replace both fields from the
        /// session's metadata.
        /// </summary>
        private string _organismDb = "org.Hs.eg.db";
        private string _organismName = "Homo sapiens (Human)";

        public GOParameters(AnalysisSession session, DiffExpResultCollection results)
        {
            CurrentSession = session;
            Results = results;
            // One flag per result, all true, so every result is analysed unless its flag is
            // cleared.
            IncludedResults = Enumerable.Repeat(true, results.Count).ToArray();
        }

        public AnalysisSession CurrentSession { get; }
        /// <summary>
        /// Obtém e define se devem ser gerados os plots dos dados resultantes de cada grupo.<para/>
        /// Padrão: <c>true</c>
        /// </summary>
        public bool GenerateResultsPlot { get; private set; } = true;
        public GEAP.Enums.GO.AlgorithmTypes AlgorithmType { get; private set; }
        public string CustomAnnotFilePath { get; set; } = string.Empty;
        public string IDColumn { get; set; } = "ID";
        public IdentifierRefSet IdReferenceSet { get; private set; }

        public IdentifierType IdentifierType { get; private set; } = IdentifierType.Symbol;

        public bool[] IncludedResults { get; }
        /// <summary>
        /// Defaults to true, which makes Analyze read a custom annotation file instead of taking
        /// the download path.
        /// </summary>
        public bool IsCustomAnnotation { get; private set; } = true;
        public int MinReqGenesPerGOTerm { get; private set; } = 5;
        public OntologySubset OntologySubset { get; private set; }
        /// <summary>
        /// Setting a key found in AvailableOrganisms also updates the display name, while an
        /// unknown key keeps the previous name. For example, setting org.Mm.eg.db and then my.db
        /// keeps Mus musculus (Mouse).
        /// </summary>
        public string OrganismDb
        {
            get => _organismDb;
            set
            {
                _organismDb = value;
                if (AvailableOrganisms.ContainsKey(_organismDb))
                    _organismName = AvailableOrganisms[_organismDb];
            }
        }
        /// <summary>
        /// Falls back to the database key when the stored name is empty.
        /// </summary>
        public string OrganismName => _organismName.OrIfEmpty(_organismDb);
        /// <summary>
        /// Obtém ou define o método de ajuste do p-Valor.
        /// </summary>
        /// <seealso cref="PValueAdjustMethod"/>
        public Enums.PValueAdjustMethod PValAdjustMethod { get; private set; }
        /// <summary>
        /// Obtém ou define o valor limiar para o P-Valor.<para/>
        /// Valor default: 0.05
        /// </summary>
        public double PValCutoff { get; private set; } = 0.05;
        public DiffExpResultCollection Results { get; }
        public TestTypes TestType { get; private set; }
        /// <summary>
        /// Maps each package key to a display name in the listed order, and InitializeDefaults
        /// searches the names in that order.
        /// </summary>
        public static IReadOnlyDictionary<string, string> AvailableOrganisms { get; } = new Classes.Base.Data.OrderedDictionary<string, string>
        {
            { "org.Ag.eg.db", "Anopheles gambiae (Mosquito)" },
            { "org.At.tair.db", "Arabidopsis thaliana (Thale cress)" },
            { "org.Bt.eg.db", "Bos taurus (Bovine)" },
            { "org.Ce.eg.db", "Caenorhabditis elegans (Worm)" },
            { "org.Cf.eg.db", "Canis familiaris (Canine)" },
            { "org.Dm.eg.db", "Drosophila melanogaster (Fly)" },
            { "org.Dr.eg.db", "Danio rerio (Zebrafish)" },
            { "org.EcK12.eg.db", "E. coli strain K12" },
            { "org.EcSakai.eg.db", "E. coli strain Sakai" },
            { "org.Gg.eg.db", "Gallus gallus (Chicken)" },
            { "org.Hs.eg.db", "Homo sapiens (Human)" },
            { "org.Mm.eg.db", "Mus musculus (Mouse)" },
            { "org.Mmu.eg.db", "Macaca mulatta (Rhesus monkey)" },
            { "org.Mxanthus.db", "Myxococcus xanthus DK 1622" },
            { "org.Pf.plasmo.db", "Plasmodium falciparum (Malaria)" },
            { "org.Pt.eg.db", "Pan troglodytes (Chimp)" },
            { "org.Rn.eg.db", "Rattus norvegicus (Rat)" },
            { "org.Sc.sgd.db", "Saccharomyces cerevisiae (Yeast)" },
            { "org.Ss.eg.db", "Sus scrofa (Pig)" },
            { "org.Xl.eg.db", "Xenopus laevis (Frog)" }
        };
        /// <summary>
        /// Keyed by display label, with the file extension as the value.
        /// </summary>
        public static IReadOnlyDictionary<string, string> CustomAnnotExtensions { get; } = new Classes.Base.Data.OrderedDictionary<string, string>
        {
            { "Gene Ontology Consortium (GAF)", "gaf" },
            { "Arabidopsis (TAIR)", "tair" },
            { "Flybase (FB)", "fb" },
            { "Mouse Genome Informatics (MGI)", "mgi" },
            { "Rat Genome Database (RGD)", "rgd" },
            { "Wormbase (WB)", "wb" },
            { "Zebrafish Information Network (ZFIN)", "zfin" }
        };

        /// <summary>
        /// Guesses the organism from session metadata, trying the series, platform and sample
        /// organism fields in turn and stopping at the first non-empty value. The first organism
        /// whose name passes StartsWithIgCase with that value sets both fields directly, bypassing
        /// the OrganismDb setter; Homo sapiens selects org.Hs.eg.db. No session data, no value or
        /// no match leaves the defaults unchanged.
        /// </summary>
        public void InitializeDefaults()
        {
            var s = CurrentSession;
            if (s?.Data == null)
                return;

            // Buscar pelo nome da organismo
            string orgName = string.Empty;
            if (!s.Data.SeriesInfo.IsEmpty)
                orgName = s.Data.SeriesInfo.SearchInfo("!Series_platform_organism");
            if (orgName.IsNullOrEmpty() && !s.Data.PlatformInfo.IsEmpty)
                orgName = s.Data.PlatformInfo.SearchInfo("!Platform_organism");
            if (orgName.IsNullOrEmpty() && !s.Data.SamplesInfo.IsEmpty)
                orgName = s.Data.PlatformInfo.SearchInfo("!Sample_organism_ch1");

            // Because the dictionary is ordered, a short value such as E. coli matches E. coli
            // strain K12 before Sakai.
            if (orgName.IsNullOrEmpty() 
                || !AvailableOrganisms.Where(kv => kv.Value.StartsWithIgCase(orgName)).TryGetFirst(out KeyValuePair<string, string> kvp))
                return;
            _organismDb = kvp.Key;
            _organismName = kvp.Value;
        }
    }
}
