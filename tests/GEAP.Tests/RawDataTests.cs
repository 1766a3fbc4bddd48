using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Enums;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.RawTreatment;
using GEAP.RMachinery;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapUI.Paging;
using Xunit;
using Affy = GEAP.Enums.Affymetrix;

namespace GEAP.Tests
{
    /// <summary>
    /// The ways into an analysis from files: a custom table, and raw files loaded as local files. Each runs in
    /// a started GEAP as its page runs it: a new session, the input files checked in a LoadingWindow, the options the
    /// treatment dialog hands on, then the session's own loading (FileTypeManager and the supplier, then R).
    /// </summary>
    public class RawDataTests : IClassFixture<StartedGeap>
    {
        private static readonly string _data = Path.Combine(StartedGeap.RepoDir, "tests/GEAP.Tests/data/raw");

        private readonly StartedGeap _geap;

        public RawDataTests(StartedGeap geap) => _geap = geap;

        [Fact]
        public void ACustomTableBecomesAnExpressionSetTreatedWithLimma()
        {
            // As PreAnalysisCustom reads its value and attribute files ("#" lines ignored) and loads them (single channel, no background, scale normalisation).
            var table = new DataFrame();
            table.AppendData(File.ReadLines(Path.Combine(_data, "custom_values.txt")), new[] { "\t" }, false, true, true, false);
            table.AppendData(File.ReadLines(Path.Combine(_data, "custom_attributes.txt")).Where(l => !l.StartsWith("#")),
                             new[] { "\t" }, true, true, true, false);
            var session = newSession();
            RCommands.SetRObject(table.ToRDataFrame(), session.R_ESet_Name);
            RCommands.DataFrameToESet(session.R_ESet_Name, session.R_ESet_Name);
            RCommands.AssignPlatformData(session.R_PlatformMatrix_Name, session.R_ESet_Name);
            using (var dialog = TreatmentLimmaSingle.CreateDialogForMatrix("none", "scale", "saddle", "fast"))
                runLoading(args => RCommands.TreatLimma(args, session.R_ESet_Name, session.R_ESet_Name, dialog.BgCorrection,
                                                        dialog.NormExpMethod, 0, dialog.NormMethod, dialog.CyLoessMethod));

            Assert.Equal(new[] { "ctrl1", "ctrl2", "trt1", "trt2" }, RCommands.GetSampleNames(session.R_ESet_Name));
            Assert.Equal("GENE1", RCommands.GetStringArray($"Biobase::fData({session.R_ESet_Name})['P01', 'Symbol']", 1).Single());
            // P01-P03 are 4 times higher in trt: 2 on the log2 scale; P04 does not change.
            Assert.InRange(change(session, "P01", "ctrl1", "ctrl2", "trt1", "trt2"), 1.7, 2.3);
            Assert.InRange(change(session, "P04", "ctrl1", "ctrl2", "trt1", "trt2"), -0.4, 0.4);
        }

        [Fact]
        public void CelFilesWithTheirCdfAreTreatedWithAffyRma()
        {
            var session = loadFiles(new[] { "ctrl1.CEL", "ctrl2.CEL", "trt1.CEL", "trt2.CEL", "tiny.cdf" }, (pars, files) =>
            {
                // As Affymetrix.DialogCEL hands on the Expresso tab set to RMA.
                pars.SetTreatmentOption("treatmentPackage", Affy.RawTreatmentPackage.Expresso, true);
                pars.SetTreatmentOption("bgCorrect", Affy.BackgroundCorrection.RMA, true);
                pars.SetTreatmentOption("normMethod", Affy.Normalization.Quantiles, true);
                pars.SetTreatmentOption("pmcorrect", Affy.PMCorrection.PMOnly, true);
                pars.SetTreatmentOption("summary", Affy.SummaryMethod.MedianPolish, true);
            });

            Assert.Equal(10, RCommands.RowNames(session.R_ESet_Name, 100).Length);
            // PS1_at-PS3_at are 8 times higher in the treated chips; PS4_at is lower.
            Assert.InRange(change(session, "PS1_at", "ctrl1.CEL", "ctrl2.CEL", "trt1.CEL", "trt2.CEL"), 3, 5);
            Assert.True(change(session, "PS4_at", "ctrl1.CEL", "ctrl2.CEL", "trt1.CEL", "trt2.CEL") < 0);
        }

        [Fact]
        public void ACdfPackageFolderIsCheckedAsTheAnnotationItIs()
        {
            string cdf = Path.Combine(_data, "tiny.cdf").Replace('\\', '/'), outDir = Path.Combine(Path.GetTempPath(), "cdf_folder");
            Directory.CreateDirectory(outDir);
            RCommands.GetStringArray($"rgeap::make.cdf.pkg('{cdf}', 'tinyfoldercdf', outdir = '{outDir}')", 1);
            string folder = Path.Combine(outDir, "tinyfoldercdf");

            // As a folder is checked (into the current session's input folder).
            Assert.True(MainWindow.FileTypeManager.CheckFile(folder, new FileCheckPars(null), out var file));
            Assert.Equal(("TINYFOLDERCDF", FileCheck.InfoType.Annotation), (file.GroupName, file.SourceCheck.GeoInfoType));
            Assert.True(file.Validated);
        }

        [Fact]
        public void AgilentFilesAreTreatedWithLimmaAsSingleChannel()
        {
            var session = loadFiles(new[] { "agilent_ctrl1.txt", "agilent_ctrl2.txt", "agilent_trt1.txt", "agilent_trt2.txt" },
                                    limmaDialog(dialog => { }));

            Assert.Equal(new[] { "agilent_ctrl1", "agilent_ctrl2", "agilent_trt1", "agilent_trt2" }, RCommands.GetSampleNames(session.R_ESet_Name));
            // A_01-A_04 are 6 times higher in trt: 2.6 on the log2 scale (a little less after the dialog's quantile normalisation).
            Assert.InRange(change(session, "A_01", "agilent_ctrl1", "agilent_ctrl2", "agilent_trt1", "agilent_trt2"), 1.9, 3);
            Assert.InRange(change(session, "A_20", "agilent_ctrl1", "agilent_ctrl2", "agilent_trt1", "agilent_trt2"), -0.4, 0.4);
        }

        [Fact]
        public void GenePixFilesAreTreatedWithLimmaAsTwoColourArraysIntoTheMatrixChosen()
        {
            var session = loadFiles(new[] { "genepix_array1.gpr", "genepix_array2.gpr" },
                                    limmaDialog(dialog => ((TreatmentLimmaDual)dialog).OptionMA = "A"));

            // Red (635) is 5 times green (532) for G_01-G_03 (log-ratio M near log2(5) = 2.3): A, the mean of the
            // channels' log2 intensities (about 2300 and 400), near 9.9.
            Assert.InRange(value($"mean(Biobase::exprs({session.R_ESet_Name})['G_01', ])"), 9, 11);
        }

        [Fact]
        public void AGenePixFileWhoseHeaderCountIsWrongIsCorrectedAndLoaded()
        {
            // As a spreadsheet saves a GPR file: every line padded with tabs, and a header count (10) that is not the 8 lines it has.
            var lines = File.ReadAllLines(Path.Combine(_data, "genepix_array1.gpr"));
            int columns = lines[10].Split('\t').Length;
            lines[1] = "10\t17";
            string file = Path.Combine(Path.GetTempPath(), "genepix_padded.gpr");
            File.WriteAllLines(file, lines.Select(l => l + new string('\t', columns - l.Split('\t').Length)));

            var session = loadFiles(new[] { file }, limmaDialog(dialog => ((TreatmentLimmaDual)dialog).OptionMA = "A"));

            Assert.InRange(value($"mean(Biobase::exprs({session.R_ESet_Name})['G_01', ])"), 9, 11);
        }

        [Fact]
        public void AnIlluminaMatrixWithItsManifestIsNormalisedAndLogTransformed()
        {
            var session = loadFiles(new[] { "illumina_matrix.txt", "illumina_manifest.txt" }, (pars, files) =>
            {
                // As Illumina.DialogIlluminaMatrix hands on the choices its dialog opens with (quantile, log2).
                pars.Append("normMethod", "quantile");
                pars.Append("transfMethod", "log2");
            });

            Assert.Equal(new[] { "C1", "C2", "T1", "T2" }, RCommands.GetSampleNames(session.R_ESet_Name));
            // ILMN_1000001 is 4 times higher in T1, T2: 2 on the log2 scale.
            Assert.InRange(change(session, "ILMN_1000001", "C1", "C2", "T1", "T2"), 1.6, 2.4);
            // The manifest's annotation goes with it.
            Assert.Equal("GENE1", RCommands.GetStringArray($"with({session.R_PlatformMatrix_Name}, Symbol[Probe_Id == 'ILMN_1000001'])", 1).Single());
        }

        /// <summary>
        /// The limma treatment dialog that the files' check shows (Agilent.DialogLimma), answered with Start after
        /// <paramref name="choose"/>.
        /// </summary>
        private static Action<FileLoadPars, List<InputFile>> limmaDialog(Action<TreatmentLimmaSingle> choose) => (pars, files) =>
        {
            void answer(object sender, EventArgs e)
            {
                foreach (var dialog in Application.OpenForms.OfType<TreatmentLimmaSingle>().Where(d => d.Visible).ToList())
                {
                    choose(dialog);
                    ((Button)StartedGeap.Get(dialog, "bStartTreat")).PerformClick();
                }
            }
            StartedGeap.WhileIdle(answer, () => Assert.True(MainWindow.FileTypeManager.ShowLoadFilesDialog(files, pars)));
        };

        private AnalysisSession newSession()
        {
            _geap.PageControl.CreateNewSession();
            return _geap.PageControl.CurrentSession;
        }

        /// <summary>
        /// As PreAnalysisSamples loads local files: checked in a LoadingWindow, then (after the treatment dialog,
        /// which <paramref name="treatment"/> answers or whose options it sets) loaded by the session in the order it gives them.
        /// </summary>
        private AnalysisSession loadFiles(IEnumerable<string> files, Action<FileLoadPars, List<InputFile>> treatment)
        {
            var session = newSession();
            session.PreAnalysisType = PreAnalysisType.BySamples;
            session.ArrayLoadMethod = LoadMethod.PC;
            session.PlatformLoadMethod = LoadMethod.None;
            session.AnnotLoadMethod = LoadMethod.None;
            foreach (var file in files)
                session.InputFiles.Add(Path.Combine(_data, file));

            HashTree<string, InputFile> groups = null;
            using (var lw = new LoadingWindow())
            {
                lw.AddWork(args =>
                {
                    groups = session.CheckInputFiles(args, lw);
                    return DialogResult.OK;
                }, false, 50);
                Assert.Equal(DialogResult.OK, lw.ShowDialog());
            }
            var inputFiles = groups.Values.Single().ToList();
            Assert.All(inputFiles, f => Assert.True(f.Validated && f.RequiredDependenciesSolved, f.FilePath));

            var pars = new FileLoadPars(session, _geap.PageControl);
            treatment(pars, inputFiles);
            var e = new PageChangeEventArgs(null, false);
            typeof(AnalysisSession).GetMethod("loadInputFiles", BindingFlags.Instance | BindingFlags.NonPublic)
                                   .Invoke(session, new object[] { inputFiles, e, pars });
            Assert.False(e.Cancel);
            return session;
        }

        private static void runLoading(Action<LoadingWindow.ProcessArgs> work)
        {
            using (var lw = new LoadingWindow())
            {
                lw.AddWork(args =>
                {
                    work(args);
                    return DialogResult.OK;
                }, false, 100);
                Assert.Equal(DialogResult.OK, lw.ShowDialog());
            }
        }

        /// <summary>Mean of the treated minus mean of the control samples of a probe, from R.</summary>
        private static double change(AnalysisSession session, string probe, string c1, string c2, string t1, string t2)
            => value($"local({{ x <- Biobase::exprs({session.R_ESet_Name})['{probe}', ]; mean(x[c('{t1}', '{t2}')]) - mean(x[c('{c1}', '{c2}')]) }})");

        private static double value(string expression)
            => double.Parse(RCommands.GetStringArray(expression, 1).Single(), CultureInfo.InvariantCulture);
    }
}
