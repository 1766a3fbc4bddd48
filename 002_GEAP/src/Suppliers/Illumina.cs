/*
 * Registers four Illumina file checks (bead-level text, raw or normalized matrix text, IDAT, BGX
 * manifest) and supplies the validation, option-dialog and load delegates they use. Validators
 * read only the start of a file, fill the InputFile's probe name or ID lists and attached info,
 * and add GEO and platform-annotation dependencies. Dialogs store treatment choices in
 * FileLoadPars under keys such as "normMethod" and "bgMethod", which the load methods later read
 * back with GetFirst. Loaders run RCommands into temporary R variables, merge or read into
 * loadPars.RawRName, then treat the data and append it as series data.
 */
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.Enums;
using REnvironment.Objects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GeapCommon.Extensions;
using GEAP.RMachinery;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GeapSDK.Language;

namespace GEAP.StaticMethods.Locals.FileChecking.Suppliers
{
    internal static class Illumina
    {
        public static IEnumerable<FileCheck> GetChecks()
        {
            // This check has a validator but no load method; a match yields Unsupported, so
            // bead-level files are recognised but not loaded.
            yield return new FileCheck("illumina_beadlevel_txt", "Bead Level Data", FileCheck.InfoType.Sample, FileCheck.DataSource.Illumina)
            {
                ValidationMethod = checkIlluminaBeadLevel,
                [LanguageManaging.Lang("Texto", "Text")] = ("txt", 30)
            };
            // Registered as Series; checkIlluminaSeries may reset a file to Sample when its header
            // holds only one AVG_Signal column.
            yield return new IlluminaNormalizedCheck("illumina_series_table", "Illumina Raw or Normalized Matrix", FileCheck.InfoType.Series)
            {
                ValidationMethod = checkIlluminaSeries,
                [LanguageManaging.Lang("Texto", "Text")] = ("txt", 80),
                FileLoadDialog = DialogIlluminaMatrix,
                FileLoadMethod = LoadIlluminaMatrices
            };
            yield return new FileCheck("illumina_idat", "Intensity Data Sample", FileCheck.InfoType.Sample, FileCheck.DataSource.Illumina)
            {
                ValidationMethod = checkIlluminaIDAT,
                ["IDAT"] = "idat",
                FileLoadDialog = dialogIdat,
                FileLoadMethod = loadIlluminaIDAT
            };
            // The same validator serves both the txt and bgx extensions, because it checks content
            // rather than extension.
            yield return new FileCheck("illumina_bgx", "BGX Manifest File", FileCheck.InfoType.Annotation, FileCheck.DataSource.Illumina)
            {
                ValidationMethod = checkIlluminaBGX,
                [LanguageManaging.Lang("Texto", "Text")] = (text: "txt", 70),
                ["BGX"] = "bgx",
                FileLoadMethod = LoadBGXTable
            };
        }

        /// <summary>
        /// Only the first line is read; a bead-level header starts with "Code" followed by two
        /// channel columns, each Grn, Red or GrnX.
        /// </summary>
        private static ValidationStatus checkIlluminaBeadLevel(InputFile inputFile)
        {
            var fline = File.ReadLines(inputFile.FilePath).Take(1).FirstOrDefault();
            if (Regex.IsMatch(fline, @"^Code\t(Grn|Red|GrnX)\t(Grn|Red|GrnX).*?$"))
                return ValidationStatus.Unsupported;
            else
                return ValidationStatus.None;
        }

        /// <summary>
        /// Works in two phases over a lazy line stream: first it looks for the column header, then
        /// it collects probe names from data rows. A header must qualify on every test below, or
        /// the scan stops and the file is not claimed. For example,
        /// "ProbeID\tA.AVG_Signal\tA.BEAD_STDERR\tA.Avg_NBEADS\tA.Detection Pval" on the fourth
        /// line gives idCol "ProbeID", skipLines 3, and Sample type because it has one AVG_Signal.
        /// </summary>
        private static ValidationStatus checkIlluminaSeries(IlluminaNormalizedFile inputFile)
        {
            var lines = File.ReadLines(inputFile.FilePath);
            bool idDef = false;
            int skipLines = 0;
            // The first tab field is the ID column and must contain "ID"; AVG_Signal may appear
            // anywhere after it. IgnoreCase applies here, but the Contains checks below are
            // case-sensitive.
            var rxIdCol = new Regex(@"^(?<idCol>[^\t\r\n]*?ID[^\t\r\n]*?)\t[^\r\n]*?AVG_Signal[^\r\n]*?$", RegexOptions.IgnoreCase);
            // A data row is a non-empty first field followed by one or more tab fields of digits,
            // dots or commas only. Rows holding NA or text do not match and are skipped without
            // being counted.
            var rxProb = new Regex(@"^(?<probe>[^\t\r\n]+?)(?:\t[\d.,]+?)+?$", RegexOptions.Compiled);
            foreach (var line in lines)
            {
                Match m;
                if (idDef)
                {
                    if ((m = rxProb.Match(line)).Success)
                    {
                        inputFile.ProbeIdListNames.Add(m.Groups["probe"].Value);
                        // Reading stops at 500 names, so the list holds only the first probes of
                        // the file, not the full set.
                        if (inputFile.ProbeIdListNames.Count >= 500) break;
                    }
                }
                else
                {
                    if ((m = rxIdCol.Match(line)).Success)
                    {
                        // break ends the whole loop with idDef still false, so a header lacking
                        // these columns makes the method return None.
                        if (!line.Contains("BEAD_STDERR") || !line.Contains("Avg_NBEADS")) break;
                        if (!Regex.IsMatch(line, @"Detection[.\ _]Pval")) break;
                        idDef = true;
                        inputFile.AttachedInfo.Add("idCol", m.Groups["idCol"].Value);
                        // A single AVG_Signal column means one sample, so the file is reclassified
                        // and LoadIlluminaMatrices reads it in its Sample group.
                        if (Regex.Matches(line, "AVG_Signal").Count == 1) inputFile.ResetInfoType(FileCheck.InfoType.Sample);
                    }
                    else
                    {
                        // Up to 100 non-header lines are tolerated before the header; skipLines
                        // ends as the count of lines that come before it.
                        if (skipLines >= 100) break;
                        skipLines++;
                    }
                }
            }
            if (!idDef) return ValidationStatus.None;

            inputFile.MetaData.Set("skipLines", skipLines);
            GEO.AddGEODependencies(inputFile);
            // Matrix rows carry probe names, so the annotation dependency matches on ProbeName.
            AddPlatformSupplDependency(inputFile, ProbeDependencyType.ProbeName);
            return ValidationStatus.Validated;
        }

        /// <summary>
        /// Checks a fixed two-line preamble, reads the heading key/value lines into AttachedInfo,
        /// then reads the [Probes] table up to the declared probe count.
        /// </summary>
        private static ValidationStatus checkIlluminaBGX(InputFile inputFile)
        {
            var lines = File.ReadLines(inputFile.FilePath);
            //spot checking
            if (!lines.Take(2).ToList().SequenceEqual(new[] { "? Illumina, Inc.", "[Heading]" }))
                return ValidationStatus.None;

            // Starts in the heading section because the two preamble lines are skipped by the
            // loop.
            bool headingRead = true;
            bool probesHeadingRead = false;
            int probeIdColumn = 0;
            int arrayAddressIdColumn = 0;
            int colsCount = 1;
            int probesRead = 0;
            // The count is the last tab field of a "Number of Probes" line within the first 50
            // lines; if it is missing or not an integer, the file is Misformatted.
            if (!int.TryParse(lines.Take(50).FirstOrDefault(l => l.StartsWith("Number of Probes\t"))?.Split('\t').Last() ?? "", out var probesTotal))
                return ValidationStatus.Misformatted;
            foreach (var line in lines.Skip(2))
            {
                if (string.IsNullOrWhiteSpace(line)) continue;

                if (headingRead)
                {
                    if (line.Equals("[Probes]", StringComparison.InvariantCultureIgnoreCase))
                    {
                        headingRead = false;
                        probesHeadingRead = true;
                        continue;
                    }
                    // Key is the first tab field and value the last; a line without a tab maps to
                    // itself, and a repeated key keeps its last value.
                    inputFile.AttachedInfo[line.Split('\t').First()] = line.Split('\t').Last();
                }
                else
                {
                    if(probesHeadingRead)
                    {
                        var probesColNames = line.Split('\t');
                        // Column positions come from the first non-blank line after [Probes],
                        // matched without regard to case.
                        probeIdColumn = Array.FindIndex(probesColNames, col => col.Equals("Probe_Id", StringComparison.InvariantCultureIgnoreCase));
                        arrayAddressIdColumn = Array.FindIndex(probesColNames, col => col.Equals("Array_Address_Id", StringComparison.InvariantCultureIgnoreCase));
                        colsCount = probesColNames.Length;
                        probesHeadingRead = false;
                        continue;
                    }

                    var spl = line.Split('\t');
                    // Rows whose field count differs from the header are not added, but they still
                    // count toward probesRead.
                    if (spl.Length == colsCount)
                    {
                        inputFile.ProbeIdListNames.Add(spl[probeIdColumn]);
                        // Leading zeros are removed, e.g. "0010" becomes "10".
                        inputFile.ProbeIdListIds.Add(spl[arrayAddressIdColumn].TrimStart('0'));
                    }
                    probesRead++;    
                    // Stops once rows read reach the declared total, so text after the probe
                    // section is not read into the lists.
                    if (probesRead >= probesTotal) break;
                }
            }
            // A table with one probe name or none counts as misformatted.
            if (inputFile.ProbeIdListNames.Count <= 1)
                return ValidationStatus.Misformatted;

            // The BGX flag is what loadIlluminaIDAT filters on when it picks its platform file.
            inputFile.MetaInfo.Set(AnnotEntryType.BGX);
            GEO.AddGEODependencies(inputFile);
            return ValidationStatus.Validated;
        }

        /// <summary>
        /// The first four bytes must read "IDAT" in ASCII; the file is then parsed by an R routine,
        /// which must return both a barcode and more than one array ID.
        /// </summary>
        private static ValidationStatus checkIlluminaIDAT(InputFile inputFile)
        {
            using (Stream stream = File.OpenRead(inputFile.FilePath))
            {
                byte[] m = new byte[4];
                stream.Read(m, 0, 4);
                var matC = Encoding.ASCII.GetString(m);
                if (!matC.Equals("IDAT")) return ValidationStatus.Misformatted;

                var vars = RCommands.CheckIlluminaIDAT(inputFile.FilePath, 1000);
                if (!vars.Names.Contains("barcode") || !vars.Names.Contains("arrayids")) return ValidationStatus.Corrupt;
                // Only the first barcode element is used, and it becomes the file's GroupName.
                inputFile.GroupName = vars["barcode"].Coerce<StringVector>()[0];
                var arrayIDs = vars["arrayids"].Coerce<StringVector>().Values;
                if (arrayIDs.Length <= 1) return ValidationStatus.Corrupt;

                for (int i = 0; i < arrayIDs.Length; i++)
                    inputFile.ProbeIdListIds.Add(arrayIDs[i]);

                GEO.AddGEODependencies(inputFile);
                // IDAT files carry array addresses rather than probe names, so the dependency
                // matches on ProbeArrayID.
                AddPlatformSupplDependency(inputFile, ProbeDependencyType.ProbeArrayID);
                return ValidationStatus.Validated;
            }
        }

        /// <summary>
        /// Adds an annotation dependency whose web solver looks up the platform supplementary URL
        /// from the file path when run, giving an empty string if none is found. Downloading is
        /// required only when the annotation load method is WEB; null CheckParameters counts as
        /// None.
        /// </summary>
        internal static void AddPlatformSupplDependency(InputFile inputFile, ProbeDependencyType probeDepType)
        {
            bool mustDownDeps = (inputFile.CheckParameters?.GetAnnotationMethod ?? Enums.LoadMethod.None) == Enums.LoadMethod.WEB;
            inputFile.Dependencies.Add(new ProbesDependency(true, FileCheck.InfoType.Annotation)
            {
                WebSolver = new WebDependencySolver(() =>
                    StaticMethods.Locals.Biobase.GeoWeb.TryGetPlatformSupplURL(inputFile.FilePath, out string url) ? url : string.Empty)
                {
                    MustDownloadDependencies = mustDownDeps
                },
                ProbeFieldType = probeDepType
            });
        }

        /// <summary>
        /// Stores the chosen normalization and transformation as treatment options; cancelling
        /// returns false and stores nothing.
        /// </summary>
        internal static bool DialogIlluminaMatrix(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            using (var f = new GEAP.Forms.Dialog.RawTreatment.TreatmentIlluminaMatrix())
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    loadPars.SetTreatmentOption("normMethod", f.NormMethod);
                    loadPars.SetTreatmentOption("transfMethod", f.TransfMethod);
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// Values are copied out before the form is disposed, then appended under the keys
        /// loadIlluminaIDAT reads back with GetFirst.
        /// </summary>
        private static bool dialogIdat(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            string bgCorrection, normMethod, normExpMethod, cyclicMethod;
            using (var f = new GEAP.Forms.Dialog.RawTreatment.TreatmentLimmaSingle())
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    bgCorrection = f.BgCorrection;
                    normMethod = f.NormMethod;
                    normExpMethod = f.NormExpMethod;
                    cyclicMethod = f.CyLoessMethod;
                }
                else return false;
            }
           
            loadPars.Append("bgMethod", bgCorrection);
            loadPars.Append("normMethod", normMethod);
            loadPars.Append("normExpMethod", normExpMethod);
            loadPars.Append("cyclicMethod", cyclicMethod);
            return true;
        }

        /// <summary>
        /// Reads each BGX file that still needs loading into a temporary R variable and appends it
        /// as platform data. The raw meta info is set to BGX after the loop, even when no file
        /// needed loading.
        /// </summary>
        internal static bool LoadBGXTable(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            foreach(var file in files)
            {
                if (!loadPars.IsLoadRequired(file)) continue;
                using (var bgxdf = RCommands.CreateTempVar("bgxdf"))
                using(loadPars.CodeBuilder.LockAutoAppend())
                {
                    loadPars.CodeBuildMethodForFileNames(file, nameof(RCommands.ReadIlluminaBGX));
                    RCommands.ReadIlluminaBGX(bgxdf, file.FilePath);
                    loadPars.AppendPlatformData(bgxdf);
                }
            }
            loadPars.SetRawMetaInfo(AnnotEntryType.BGX);
            return true;
        }

        /// <summary>
        /// A RawEntryFile in first place loads its own content; otherwise Sample and Series files
        /// are read in two separate R calls, each merged into RawRName. The merged set is then
        /// treated with the options stored by DialogIlluminaMatrix and appended as series data.
        /// </summary>
        internal static bool LoadIlluminaMatrices(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            loadPars.UpdateProgress(10, LanguageManaging.Eng("Carregando módulos...", "Loading modules..."));
            if (files.First() is RawEntryFile re)
            {//Raw removido
                re.LoadContent(loadPars);
            }
            else
            {
                var samples = files.Where(f => f.InfoType == FileCheck.InfoType.Sample);
                if (samples.Any())
                {
                    using (var tmpVar = RCommands.CreateTempVar("tempRawIllumina"))
                    using (loadPars.CodeBuilder.LockAutoAppend())
                    {
                        loadPars.UpdateProgress(50, LanguageManaging.Eng("Carregando amostras...", "Loading samples..."));
                        loadPars.CodeBuildMethodForFileNames(samples, nameof(RCommands.ReadIlluminaMatrices));
                        RCommands.ReadIlluminaMatrices(tmpVar, samples.Select(f => f.FilePath));
                        loadPars.MergeESets(loadPars.RawRName, tmpVar);
                    }
                }

                var series = files.Where(f => f.InfoType == FileCheck.InfoType.Series);
                if (series.Any())
                {
                    using (var tmpVar = RCommands.CreateTempVar("tempRawIllumina"))
                    using (loadPars.CodeBuilder.LockAutoAppend())
                    {
                        loadPars.UpdateProgress(60, LanguageManaging.Eng("Carregando séries...", "Loading series..."));
                        loadPars.CodeBuildMethodForFileNames(series, nameof(RCommands.ReadIlluminaMatrices));
                        RCommands.ReadIlluminaMatrices(tmpVar, series.Select(f => f.FilePath));
                        loadPars.MergeESets(loadPars.RawRName, tmpVar);
                    }
                }
            }

            loadPars.UpdateProgress(75, LanguageManaging.Eng("Normalizando...", "Normalizing..."));
            var normMethod = loadPars.GetFirst("normMethod");
            var transfMethod = loadPars.GetFirst("transfMethod");
            using (var tmpVar = RCommands.CreateTempVar("eset"))
            using (loadPars.CodeBuilder.LockAutoAppend())
            {
                RCommands.TreatIlluminaESet(tmpVar, loadPars.RawRName, normMethod, transfMethod);
                loadPars.AppendSeriesData(tmpVar, false);
            }

            return true;
        }

        /// <summary>
        /// Needs at least one file with a selected annotation dependency whose linked file is
        /// flagged BGX; First throws if there is none.
        /// </summary>
        static bool loadIlluminaIDAT(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            loadPars.UpdateProgress(5, LanguageManaging.Eng("Carregando módulos...", "Loading modules..."));
            //Metodo de normalizacao baseado em probes depende de ids mapeados por arquivo de anotacao
            var platform = files.SelectMany(f => f.FindSelectedDependencies(loadPars,
                FileCheck.InfoType.Annotation,
                dep => dep.LinkedFile.MetaInfo.IsSet(AnnotEntryType.BGX))).First().LinkedFile;

            loadPars.UpdateProgress(50, LanguageManaging.Eng("Carregando e tratando amostras...", "Loading and treating samples..."));
            var bgMethod = loadPars.GetFirst("bgMethod");
            var normMethod = loadPars.GetFirst("normMethod");
            var normExpMethod = loadPars.GetFirst("normExpMethod");
            var cyclicMethod = loadPars.GetFirst("cyclicMethod");

            // The platform file is added to the recorded file names because the R read call takes
            // its path too.
            loadPars.CodeBuildMethodForFileNames(files.Include(platform), nameof(RCommands.ReadIlluminaIDAT));
            // All IDAT paths are read together with the BGX path into RawRName, which TreatLimma
            // then uses as input.
            RCommands.ReadIlluminaIDAT(loadPars.ProcessArgs, loadPars.RawRName, files.Select(f => f.FilePath).ToArray(),
                platform.FilePath);
            using(var tmpVar = RCommands.CreateTempVar("lumESet"))
            using (loadPars.CodeBuilder.LockAutoAppend())
            {
                RCommands.TreatLimma(loadPars.ProcessArgs, tmpVar, loadPars.RawRName,
                    bgMethod, normExpMethod, normMethod: normMethod, cyclicMethod: cyclicMethod);
                loadPars.AppendSeriesData(tmpVar, false);
            }
            // Marks the session's annotation as BGX to match the platform file used for reading.
            loadPars.Session.AnnotationType = AnnotEntryType.BGX;

            return true;
        }
    }
}
