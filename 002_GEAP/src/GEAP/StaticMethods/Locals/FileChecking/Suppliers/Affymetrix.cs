/*
 * Registers the Affymetrix file checks and supplies their validation and loading routines for CEL
 * sample files, three kinds of installed R annotation package directories, and custom CDF files
 * that are turned into packages. GetChecks yields one check per kind, each wired to a check*
 * validator and a Load* method. Validating a CEL reads its header into AttachedInfo and derives
 * CDF, probe and platform design package dependencies from its Platform value. DialogCEL looks at
 * which of those dependencies are solved and selected, then stores the chosen treatment options in
 * the load parameters, which LoadCEL reads back to pick the affy or oligo read and treatment path
 * in R. The package loaders share loadAnnotPackageCore and set the session's annotation type and
 * raw group name only when the chosen treatment package uses that kind of annotation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.Classes.Entities.Scaffolding.Input;
using GEAP.Classes.Entities.Treatment;
using GEAP.Enums;
using GEAP.Enums.Affymetrix;
using GEAP.Forms.Dialog.RawTreatment;
using GEAP.RMachinery;
using GEAP.StaticMethods.Extensions;
using GeapCommon.Extensions;
using GeapSDK.Language;
using REnvironment;
using REnvironment.Objects;

namespace GEAP.StaticMethods.Locals.FileChecking.Suppliers
{
    /// <summary>
    /// Checks files of Affymetrix CEL and CDF.
    /// </summary>
    internal static partial class Affymetrix
    {
        #region Main Methods

        /// <summary>
        /// Gets the checks.
        /// </summary>
        /// <returns>IEnumerable&lt;FileCheck&gt;.</returns>
        public static IEnumerable<FileCheck> GetChecks()
        {
            // Of the five checks yielded here, only the CEL check is a sample check and only it
            // has a FileLoadDialog, so treatment options are asked for when CEL files are loaded.
            yield return new FileCheck(
                "affy_cel",
                "Cell Intensity File",
                FileCheck.InfoType.Sample,
                FileCheck.DataSource.Affymetrix
            )
            {
                ValidationMethod = checkCEL,
                FileLoadDialog = DialogCEL,
                FileLoadMethod = LoadCEL,
                ["CEL"] = "cel"
            };

            // The three package checks are told apart in probePkgBaseCheck by the package name's
            // affix: a "cdf" suffix here, a "probe" suffix for the next check and a "pd." prefix
            // for the one after.
            yield return new RAnnotPackageCheck(
                "affy_cdf_pkg",
                "Chip Definition File (Package)",
                FileCheck.DataSource.Affymetrix
            )
            {
                ValidationMethod = checkCDFPkg,
                FileLoadMethod = LoadCDFPackage,
                [LanguageManaging.Lang("CDF (Pacote)", "CDF (Package)")] = (FileExtension)(DirectoryExtension)10
            };

            yield return new RAnnotPackageCheck(
                "affy_probes",
                "Probe Sequence Annotation Package",
                FileCheck.DataSource.Affymetrix
            )
            {
                ValidationMethod = checkProbesPkg,
                FileLoadMethod = LoadProbePackage,
                [LanguageManaging.Lang("Sequências de Sonda", "Probe Sequences")] = (FileExtension)(DirectoryExtension)8
            };

            yield return new RAnnotPackageCheck(
                "affy_pd_pkg",
                "Platform Design Info",
                FileCheck.DataSource.Affymetrix
            )
            {
                ValidationMethod = checkPdPkg,
                FileLoadMethod = LoadPdPackage,
                [LanguageManaging.Lang("Design de Plataforma", "Platform Design")] = (FileExtension)(DirectoryExtension)9
            };

            // The custom CDF check accepts a plain file; its loader builds an R package from it
            // before loading.
            yield return new FileCheck(
                "affy_cdf_text",
                "Chip Definition File (Custom)",
                FileCheck.InfoType.Annotation,
                FileCheck.DataSource.Affymetrix
            )
            {
                ValidationMethod = checkCDFTextFile,
                FileLoadMethod = LoadCDFTextFile,
                [LanguageManaging.Lang("CDF (Customizado)", "CDF (Custom)")] = ("CDF", "cdf")
            };
        }

        #endregion

        #region Shared Core Methods

        /// <summary>
        /// Adds the RAW data dependencies, which are the annotation package dependencies.
        /// </summary>
        /// <param name="inputFile">File object.</param>
        /// <param name="platfName">Name of the platform.</param>
        internal static void AddRawCELDependencies(InputFile inputFile, string platfName)
        {
            // The CDF and platform design packages are added as alternatives, so either can
            // satisfy the dependency, and a setting decides whether only one of them is
            // downloaded; the probe package is added as a separate dependency.
            CreateRawCelDependencies(inputFile, platfName, out RPackageNameDependency cdfPkgDep, out RPackageNameDependency probePkgDep, out RPackageNameDependency pdPkgDep);
            inputFile.Dependencies.AddAlternatives(cdfPkgDep, new FileDependency[] { pdPkgDep }).DownloadOneAlternativeOnly = Properties.Settings.Default.AffySkipOligoDownloadIfAffyPresent;
            inputFile.Dependencies.Add(probePkgDep);
        }

        internal static void CreateRawCelDependencies(InputFile inputFile, string platfName, out RPackageNameDependency cdfPkgDep, out RPackageNameDependency probePkgDep, out RPackageNameDependency pdPkgDep)
        {
            // Worked example: platform "HG-U133_Plus_2" becomes "hg-u133_plus_2", giving
            // "hgu133plus2cdf", "hgu133plus2probe" and "pd.hg.u133.plus.2". Deprecated names are
            // redirected before any name is built.
            platfName = platfName.ToLowerInvariant();
            adjustDeprecatedPlatforms(ref platfName);
            var sepRegex = new Regex(@"[_\-]");
            string cdfName = sepRegex.Replace(platfName, "") + "cdf";
            string probeName = sepRegex.Replace(platfName, "") + "probe";
            string pdName = "pd." + sepRegex.Replace(platfName, ".");

            // Downloads happen only when the annotation method is WEB; with no CheckParameters the
            // comparison is false and nothing is downloaded, whatever the per-package settings
            // say.
            bool downloadFromWeb = inputFile.CheckParameters?.GetAnnotationMethod == LoadMethod.WEB;
            bool downloadOligoPkg = downloadFromWeb && Properties.Settings.Default.AffyDownloadOligo;
            bool downloadCdfPkg = downloadFromWeb && Properties.Settings.Default.AffyDownloadCdf;
            bool downloadProbePkg = downloadFromWeb && Properties.Settings.Default.AffyDownloadProbe;

            // Each dependency gets its own download flag from the values computed above.
            cdfPkgDep = RPackageNameDependency.CreateForAnnotPkg(cdfName, true, downloadCdfPkg);
            pdPkgDep = RPackageNameDependency.CreateForAnnotPkg(pdName, true, downloadOligoPkg);
            probePkgDep = RPackageNameDependency.CreateForAnnotPkg(probeName, false, downloadProbePkg);
        }

        internal static bool DialogCEL(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // The local function collects R package dependencies already solved on sample or
            // series files; each of the three calls below enumerates the files again.
            IEnumerable<RPackageNameDependency> rPkgDepSelector(IEnumerable<InputFile> fls) =>
                fls.Where(i => i.InfoType.HasAny(FileCheck.InfoType.Sample, FileCheck.InfoType.Series))
                    .SelectMany(j => j.SolvedDependencies)
                    .OfType<RPackageNameDependency>();

            // Package kinds are recognised by the same naming used in CreateRawCelDependencies
            // (suffix "cdf", suffix "probe", prefix "pd."), and a dependency counts only if it is
            // valid and selected for this load.
            bool hasCdfSample = rPkgDepSelector(files).Any(d => d.PackageName.ContainsString("cdf", StringContainsMethod.EndsWith, StringComparison.OrdinalIgnoreCase) && d.GetIsValidAndSelected(loadPars));
            bool hasProbeSample = rPkgDepSelector(files).Any(d => d.PackageName.ContainsString("probe", StringContainsMethod.EndsWith, StringComparison.OrdinalIgnoreCase) && d.GetIsValidAndSelected(loadPars));
            bool hasPdSample = rPkgDepSelector(files).Any(d => d.PackageName.ContainsString("pd.", StringContainsMethod.StartsWith, StringComparison.OrdinalIgnoreCase) && d.GetIsValidAndSelected(loadPars));

            // The flags tell the dialog which annotation kinds are available, so it can offer only
            // treatments those packages support.
            using (var dialog = new TreatmentAffymetrix
            {
                ContainsProbeAnnot = hasProbeSample,
                ContainsCDFAnnot = hasCdfSample,
                ContainsPlatformDesignAnnot = hasPdSample
            })
            {
                // On OK the five choices are stored under the keys LoadCEL reads back; on cancel
                // nothing is stored and false is returned.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    loadPars.SetTreatmentOption("treatmentPackage", dialog.RawTreatmentPackage, true);
                    loadPars.SetTreatmentOption("bgCorrect", dialog.BackgroundCorrection, true);
                    loadPars.SetTreatmentOption("normMethod", dialog.Normalization, true);
                    loadPars.SetTreatmentOption("pmcorrect", dialog.PMCorrection, true);
                    loadPars.SetTreatmentOption("summary", dialog.SummaryMethod, true);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Each package is loaded through loadAnnotPackageCore, which throws if R cannot load it.
        /// When several packages are given and the treatment uses CDF annotation, the last
        /// package's name ends up as the raw group name.
        /// </summary>
        internal static bool LoadCDFPackage(IEnumerable<RAnnotPackageFile> files, FileLoadPars loadPars)
        {
            foreach (var file in files)
            {
                loadAnnotPackageCore(loadPars, file, file.PackageName, "CDF");

                if (shouldLoadCDF(loadPars))
                {
                    loadPars.Session.AnnotationType = AnnotEntryType.RPackage;
                    loadPars.Session.RawGroupName = file.PackageName;
                }
            }

            return true;
        }

        internal static bool LoadCDFTextFile(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            foreach (var file in files)
            {
                // The organism falls back to "undefined", and the package name to the lower-cased
                // file name when checkCDFTextFile did not store one.
                string org = file.AttachedInfo.GetValueOrDefault("organism", "undefined");
                string pkgName = file.AttachedInfo.GetValueOrDefault("packageName", Path.GetFileNameWithoutExtension(file.FilePath)?.ToLowerInvariant());

                // An empty name can only arise if the file never passed checkCDFTextFile and has
                // no usable file name.
                if (string.IsNullOrEmpty(pkgName))
                {
                    throw new InvalidOperationException("Bug occurred when loading a custom CDF: empty package name. The method was called outside the scope");
                }

                loadPars.UpdateProgress(10, LanguageManaging.Eng("Gerando pacote " + pkgName + " de CDF...", "Generating " + pkgName + " package from CDF..."));
                // R builds the package from the CDF and returns the package path.
                string pkgPath = RCommands.MakeCDFPackage(loadPars.ProcessArgs, file.FilePath, pkgName, org);

                // The file is repointed to the generated package so that loadAnnotPackageCore
                // loads the package, not the raw CDF.
                file.SetPath(pkgPath, false);
                loadAnnotPackageCore(loadPars, file, pkgName, "CDF");

                if (shouldLoadCDF(loadPars))
                {
                    loadPars.Session.AnnotationType = AnnotEntryType.RPackage;
                    loadPars.Session.RawGroupName = pkgName;
                }
            }

            return true;
        }

        internal static bool LoadCEL(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // The treatment package enum comes from the load parameters, while the string options
            // come from the values DialogCEL stored; missing options read as empty strings.
            var treatPkgParam = loadPars.GetEnumParameter<RawTreatmentPackage>();
            string treatPkgPar = loadPars.GetTreatmentOption("treatmentPackage", "");
            string treatmentPackage = treatPkgPar.SemiCapitalize();
            // "eset" remains the merge type only when no plain files are left to read below.
            string esetType = "eset";
            string bgCorrection = loadPars.GetTreatmentOption("bgCorrect", "");
            string normMethod = loadPars.GetTreatmentOption("normMethod", "");
            string pmcorrect = loadPars.GetTreatmentOption("pmcorrect", "");
            string summary = loadPars.GetTreatmentOption("summary", "");

            loadPars.UpdateProgress(20, LanguageManaging.Eng("Carregando anotação em nível de sonda", "Loading probe level annotation"));

            // It is assumed that the platform from this first file is the same for all of the rest
            loadPars.Session.RawGroupName = files.First().GroupName.ToLowerInvariant();
            // The annotation packages are loaded before any CEL file is read, since the R readers
            // need them.
            RPackageNameDependency.LoadRequiredPackages(files, loadPars);

            // RawEntryFile instances are split off and load their own content; the files that
            // remain are read from disk by R below.
            files = files.SeparateSubtype(out IEnumerable<RawEntryFile> separated);

            loadPars.UpdateProgress(50, LanguageManaging.Eng("Carregando amostras...", "Loading samples..."));

            foreach (RawEntryFile file in separated)
            {
                file.LoadContent(loadPars);

                // Example: series ID "GSE1234" gives geoID 1234. The checks short-circuit in
                // order, so the library is loaded only for IDs starting with "GSE", and IDs with
                // non-numeric text after the prefix are skipped.
                if (!string.IsNullOrEmpty(file.SeriesID) && file.SeriesID.StartsWith("GSE") && loadPars.LoadLibraryIfNotExists() && int.TryParse(file.SeriesID.Substring(3), out int geoID))
                {
                    // The library is searched for a series entry with the same GEO number; when
                    // one is found, its attached info overwrites keys of the same name on the
                    // sample.
                    var tmpLibGeo = loadPars.CurrentLibrary.ArrayEntries.Values.OfType<GeoEntryFile>().FirstOrDefault(s => s.InfoType == FileCheck.InfoType.Series && geoID.Equals(s.GeoID));

                    if (tmpLibGeo != null)
                    {
                        tmpLibGeo.PreLoadContent(loadPars);
                        foreach (string key in tmpLibGeo.AttachedInfo.Keys) file.AttachedInfo[key] = tmpLibGeo.AttachedInfo[key];
                    }
                }
            }

            // If every file was a RawEntryFile, no R read is done here.
            if (files.Any())
            {
                string[] fileNames = files.Select(f => f.FilePath).ToArray();
                var argumentsForRead = new List<RArg>();
                switch (treatPkgParam)
                {
                    case RawTreatmentPackage.Oligo:

                        loadPars.CodeBuildMethodForFileNames(files, "OligoReadCelFiles");
                        // The first solved R package dependency of the first file is passed as
                        // "pkgname"; when there is none, the argument is left out.
                        string pkgName = files.First().SolvedDependencies.OfType<RPackageNameDependency>().FirstOrDefault()?.PackageName;
                        if (pkgName.IsNotEmpty()) argumentsForRead.Add(("pkgname", pkgName));

                        RCommands.ReadOligoCELFiles(loadPars.ProcessArgs, loadPars.RawRName, fileNames, argumentsForRead.ToArray());
                        // The merge type follows the reader used: "fset" for oligo, "afbatch" for
                        // affy.
                        esetType = "fset";
                        break;
                    default:

                        loadPars.CodeBuildMethodForFileNames(files, "AffyReadCelFiles");
                        RCommands.ReadAffyCELFiles(loadPars.ProcessArgs, loadPars.RawRName, fileNames);
                        esetType = "afbatch";
                        break;
                }
            }

            loadPars.UpdateProgress(75, LanguageManaging.Eng("Aplicando tratamento estatístico ", "Applying statistical treatment ") + LanguageManaging.Eng("(Método " + treatmentPackage + ")...", "(" + treatmentPackage + " Method)..."));

            // The merge is prepared with the type set above and disposed once treatment finishes.
            using (var mergeEset = loadPars.PrepareESetMerge(esetType, true))
            {
                switch (treatPkgParam)
                {
                    case RawTreatmentPackage.Oligo:
                        loadPars.CodeBuilder.FireOnCallingMethodName("OligoTreatFSet");
                        RCommands.TreatOligoFSet(loadPars.ProcessArgs, mergeEset, loadPars.RawRName, bgCorrection, normMethod, summary);
                        break;

                    default:
                        // The callback trims the generated code's required packages: Expresso
                        // drops "gcrma" and GCRMA drops "plier"; other treatments keep both.
                        loadPars.CodeBuilder.FireOnCallingMethodName("AffyTreatAffyBatch", (s, re) =>
                        {
                            switch (treatPkgParam)
                            {
                                case RawTreatmentPackage.Expresso: re.RequiredPackages.Remove("gcrma"); break;
                                case RawTreatmentPackage.GCRMA: re.RequiredPackages.Remove("plier"); break;
                            }
                        });
                        // The raw option string is passed here, not the capitalised form used for
                        // the progress text.
                        RCommands.TreatAffyBatch(loadPars.ProcessArgs, mergeEset, loadPars.RawRName, treatPkgPar, bgCorrection, normMethod, pmcorrect, summary);
                        break;
                }
            }

            // Only the files read by R are covered here. Their attached info is recorded under
            // each display name; files without one are skipped, and existing entries are kept.
            foreach (var f in files)
            {
                string s = f.DisplayName;
                if (s.IsNullOrEmpty()) continue;
                foreach (var att in f.AttachedInfo) loadPars.GeoData.RawInfo.AddIfNotExists(s, att.Key, att.Value);
            }

            return true;
        }


        /// <summary>
        /// The session switches to this package only when the Oligo treatment was chosen, because
        /// the platform design package is used by the oligo path.
        /// </summary>
        internal static bool LoadPdPackage(IEnumerable<RAnnotPackageFile> files, FileLoadPars loadPars)
        {
            foreach (RAnnotPackageFile inputFile in files)
            {
                loadAnnotPackageCore(loadPars, inputFile, inputFile.PackageName, "Platform Design");

                if (loadPars.MetaInfo.Get<RawTreatmentPackage>() == RawTreatmentPackage.Oligo)
                {
                    loadPars.Session.AnnotationType = AnnotEntryType.RPackage;
                    loadPars.Session.RawGroupName = inputFile.PackageName;
                }
            }

            return true;
        }

        /// <summary>
        /// Probe packages are only loaded; they never change the session's annotation type or group
        /// name.
        /// </summary>
        internal static bool LoadProbePackage(IEnumerable<RAnnotPackageFile> files, FileLoadPars loadPars)
        {
            foreach (RAnnotPackageFile inputFile in files) loadAnnotPackageCore(loadPars, inputFile, inputFile.PackageName, "Probe Sequence");
            return true;
        }

        #endregion

        /// <summary>
        /// Names not in the redirect table are left unchanged.
        /// </summary>
        private static void adjustDeprecatedPlatforms(ref string platfName)
        {
            if (!DeprecatedPlatformRedirects.TryGetValue(platfName, out string updatedPlatformName)) return;
            platfName = updatedPlatformName;
        }

        private static ValidationStatus checkCDFPkg(RAnnotPackageFile inputFile)
        {
            return probePkgBaseCheck(inputFile, "cdf", StringContainsMethod.EndsWith, RCommands.GetCDFProbeNames);
        }

        /// <summary>
        /// A CDF file, text ("[CDF]" header) or binary (XDA, magic number 67), from which a CDF package is made
        /// under makecdfenv's name for it (lower case, no '_', '-' or ' ', suffix "cdf").
        /// </summary>
        private static ValidationStatus checkCDFTextFile(InputFile inputFile)
        {
            // A missing file is reported as not matching (None), not as an error.
            if (!File.Exists(inputFile.FilePath))
                return ValidationStatus.None;

            // Up to five bytes are read: a text CDF needs all five to match its header, while the
            // binary form needs only the first four as an integer.
            var head = new byte[5];
            int read;
            using (var stream = File.OpenRead(inputFile.FilePath))
                read = stream.Read(head, 0, head.Length);

            bool isText = read == head.Length && System.Text.Encoding.ASCII.GetString(head) == "[CDF]";
            bool isXda = read >= 4 && BitConverter.ToInt32(head, 0) == 67;
            if (!isText && !isXda)
                return ValidationStatus.None;

            // Example: "My_Chip-v2.CDF" gives "my_chip-v2", which becomes "mychipv2" and then
            // "mychipv2cdf".
            string pkgName = Regex.Replace(Path.GetFileNameWithoutExtension(inputFile.FilePath).ToLowerInvariant(), "[_\\- ]", "") + "cdf";
            // The name is stored for LoadCDFTextFile and used as the group name.
            inputFile.AttachedInfo["packageName"] = pkgName;
            inputFile.GroupName = pkgName;
            inputFile.MetaInfo.Set(AnnotEntryType.RPackage);
            return ValidationStatus.Validated;
        }

        private static ValidationStatus checkCEL(InputFile inputFile)
        {
            string[] headerData;
            try
            {
                // An R error while reading the header marks the file Corrupt.
                headerData = RCommands.ReadCELHeaders(inputFile.FilePath);
            }
            catch (RException)
            {
                return ValidationStatus.Corrupt;
            }

            // Each header line is split at '='; a missing part becomes an empty string.
            foreach (var token in headerData.Select(h => (key: h.ElementAtSplit('=', 0, ""), value: h.ElementAtSplit('=', 1, ""))))
            {
                inputFile.AttachedInfo.Add(token.key, token.value);
            }

            // A header without a Platform key is Unsupported. An empty platform still validates,
            // but no package dependencies are added.
            if (!inputFile.AttachedInfo.TryGetValue("Platform", out string platfName)) return ValidationStatus.Unsupported;
            if (!string.IsNullOrEmpty(platfName)) AddRawCELDependencies(inputFile, platfName);
            inputFile.GroupName = platfName;
            GEO.AddGEODependencies(inputFile);

            return ValidationStatus.Validated;
        }

        private static ValidationStatus checkPdPkg(RAnnotPackageFile inputFile)
        {
            return probePkgBaseCheck(inputFile, "pd.", StringContainsMethod.StartsWith, RCommands.GetPdProbeNames);
        }

        private static ValidationStatus checkProbesPkg(RAnnotPackageFile inputFile)
        {
            return probePkgBaseCheck(inputFile, "probe", StringContainsMethod.EndsWith, RCommands.GetAnnProbeNames);
        }

        /// <summary>
        /// Throws InvalidDataException when R cannot load the package, which stops the caller's
        /// loop.
        /// </summary>
        private static void loadAnnotPackageCore(FileLoadPars loadPars, InputFile file, string packageName, string pkgTypeName)
        {
            loadPars.UpdateProgress(LanguageManaging.Eng("Carregando pacote " + pkgTypeName + " (" + packageName + ")", "Loading " + pkgTypeName + " package (" + packageName + ")"));
            loadPars.CodeBuildMethodForFileNames(file, "LoadLocalPackage");

            if (!RCommands.TryLoadPackage(file.FilePath, out _))
            {
                throw new InvalidDataException(LanguageManaging.Eng("Não foi possível carregar o pacote " + pkgTypeName + " (" + packageName + "). Verifique se o código-fonte foi compilado corretamente.",
                    "The " + pkgTypeName + " package (" + packageName + ") could not be loaded. Check if the sources were properly compiled."));
            }
        }

        private static ValidationStatus probePkgBaseCheck(RAnnotPackageFile inputFile, string affix, StringContainsMethod affixMethod, GetProbeMethod getProbeMethod)
        {
            string path = inputFile.FilePath;

            // Only directories laid out as an installed R package (data, R, NAMESPACE,
            // DESCRIPTION) are considered.
            if (!Directories.DirectoryHasNames(path, "data", "R", "NAMESPACE", "DESCRIPTION"))
                return ValidationStatus.None;

            // The load attempt also yields the package name, so the name test below runs before
            // the load result is judged.
            bool loaded = inputFile.TryLoadPackage(path, out string packageName);

            // A name without the affix returns None, leaving the directory to another check; only
            // a matching package that failed to load is reported as Corrupt.
            if (!packageName.ContainsString(affix, affixMethod, StringComparison.OrdinalIgnoreCase))
                return ValidationStatus.None;

            if (!loaded)
                return ValidationStatus.Corrupt;

            inputFile.GroupName = packageName;
            inputFile.MetaInfo.Set(AnnotEntryType.RPackage);

            string[] probeNames = getProbeMethod(packageName);

            // A package listing fewer than 10 probe names is treated as Misformatted.
            if (probeNames.Length < 10)
                return ValidationStatus.Misformatted;

            foreach (string name in probeNames)
                inputFile.ProbeIdListNames.Add(name);

            // The probe names gathered above are offered to annotation files through a probe-name
            // dependency.
            inputFile.Dependencies.Add(new ProbesDependency(false, FileCheck.InfoType.Annotation) { ProbeFieldType = ProbeDependencyType.ProbeName });

            inputFile.UnloadPackage();
            return ValidationStatus.Validated;
        }

        /// <summary>
        /// CDF annotation is used by the Expresso, GCRMA and Plier treatments; any other value,
        /// Oligo included, leaves the session untouched.
        /// </summary>
        private static bool shouldLoadCDF(FileLoadPars loadPars) =>
            loadPars.MetaInfo.Get<RawTreatmentPackage>()
                .HasAny(RawTreatmentPackage.Expresso, RawTreatmentPackage.GCRMA, RawTreatmentPackage.Plier);


        #region Methods to be give on library consolidation

        /// <summary>
        /// The limit parameter defaults to -1 when callers omit it.
        /// </summary>
        private delegate string[] GetProbeMethod(string pkgName, int limit = -1);

        #endregion

        /// <summary>
        /// Deprecated Affymetrix Platforms Redirects configuration
        /// Key: Deprecated Platform Name
        /// Value: New/Redirected Platform Name
        /// </summary>
        private static IReadOnlyDictionary<string, string> DeprecatedPlatformRedirects { get; } =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            { 
                {"huex-1_0-st-v1", "huex-1_0-st-v2"}
            };
    }
}
