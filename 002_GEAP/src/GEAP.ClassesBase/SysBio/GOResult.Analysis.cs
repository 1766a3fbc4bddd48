using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB.Serializables;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Enums.GO;
using GEAP.Forms.Dialog;
using GEAP.RMachinery;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals;
using GEAP.StaticMethods.Locals.Biobase;
using REnvironment.Objects;

namespace GEAP.Classes.Base.SysBio
{
    // The half of GOResult and GOResultsCollection that runs the enrichment in R (rgeap::go.enrichment) and
    // that loads the organism's annotation package.
    partial class GOResult
    {
        /// <summary>
        /// Tests the enrichment of <paramref name="genes"/> in the GO terms of the annotation held in R under
        /// <paramref name="go2genels"/> (the organism package's, when null) and adds the terms under the p-value
        /// cut-off to <paramref name="gores"/> as a result named <paramref name="resTitle"/>.
        /// </summary>
        internal static void GetResults(GOResultsCollection gores, GOParameters pars, LoadingWindow.ProcessArgs args,
            string go2genels, string resTitle, IEnumerable<string> genes)
        {
            using (RTempVar res = RCommands.CreateTempVar("gores"))
            {
                string universe = pars.IdReferenceSet == IdentifierRefSet.SelectedGenesOnly
                    ? GOResultsCollection.ReferenceGenes(pars, resTitle).Distinct().AsRVector() : "NULL";
                pars.CurrentSession?.CodeBuilder.FireOnCallingMethodName(nameof(RCommands.AssignVariable), codeBuildHandler);
                RCommands.AssignVariable(res, $"rgeap::go.enrichment({genes.AsRVector()}, {go2genels ?? GOResultsCollection.ORGLSOBJ}, " +
                    $"universe = {universe}, " +
                    $"ontology = \"{pars.OntologySubset.GetValueText()}\", algorithm = \"{pars.AlgorithmType.GetValueText()}\", " +
                    $"test = \"{pars.TestType.GetValueText()}\", min.size = {pars.MinReqGenesPerGOTerm}, " +
                    $"adjust.method = \"{pars.PValAdjustMethod.GetValueText()}\")");
                RCommands.AssignVariable(res, $"{res}[{res}$pvalue <= {pars.PValCutoff.ToString(CultureInfo.InvariantCulture)}, , drop = FALSE]");
                if (RCommands.RowCount(res) == 0)
                    return;
                var result = new GOResult
                {
                    Name = resTitle,
                    ResultsTable = DataFrame.FromRDataFrame(RCommands.GetRObject<RDataFrame>(res))
                };
                if (pars.GenerateResultsPlot)
                {
                    string plotOutFile = Path.Combine(Directories.TempDir, $"{res}.png");
                    RCommands.AssignVariable(res, $"rgeap::go.graph({res}, \"{plotOutFile.Replace('\\', '/')}\", " +
                        $"ontology = \"{pars.OntologySubset.GetValueText()}\")");
                    result.Image = SerialImage.FromFile(plotOutFile);
                }
                gores.Results.Add(result);
            }
        }
    }

    partial class GOResultsCollection
    {
        internal const string ORGLSOBJ = "go2genels.org";

        /// <summary>The genes of all the rows of the comparison result titled <paramref name="resTitle"/>.</summary>
        internal static IEnumerable<string> ReferenceGenes(GOParameters pars, string resTitle)
        {
            DataFrame data = pars.Results.First(r => r.DisplayName == resTitle).ResultsData;
            return data.ColumnNames.Contains(pars.IDColumn)
                ? getFilteredGenes(Enumerable.Range(0, data.RowCount), data[pars.IDColumn])
                : data.RowNames;
        }

        /// <summary>
        /// Reads the GO annotation of the organism package into R, downloading and loading the package from
        /// Bioconductor when R doesn't have it.
        /// </summary>
        private static DialogResult downloadAnnotation(LoadingWindow.WebProcessArgs args, GOParameters pars, AnalysisSession session)
        {
            string orgDb = pars.OrganismDb;
            if (!RCommands.GetRPackages(false).Contains(orgDb))
            {
                string dbFileName = Path.Combine(Directories.TempDir, Path.GetFileName(GeoWeb.GetBiocPackageLink(orgDb, BiocPackageType.Annotation)));
                GeoWeb.GetBiocPackageLink(orgDb, BiocPackageType.Annotation).DownloadFileSync(dbFileName, args);
                extractAnnotationDatabase(orgDb, ref dbFileName);
                if (!RCommands.LoadPackage(dbFileName))
                    return DialogResult.Abort;
            }
            args.ReportWorkProgress(100, GeapSDK.Language.LanguageManaging.Eng("Lendo anotação", "Reading annotation"));
            RCommands.AssignVariable(ORGLSOBJ, $"rgeap::orgdb2genelist(\"{orgDb}\", \"{pars.IdentifierType.GetValueText()}\")");
            return DialogResult.OK;
        }
    }
}
