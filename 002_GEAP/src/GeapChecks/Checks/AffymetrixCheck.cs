/*
 * Registers three file checks for CEL sample files and two kinds of annotation package
 * directories, one chip definition and one probe sequence. The CEL check asks R for the file's
 * annotation name, stores it as the group name, and adds dependencies on that package, on its
 * probe counterpart and, when one is found, on a GEO platform. The package checks load the
 * directory as an R package, unload it when the input file is disposed, and collect up to 100
 * probe set names. At load time DialogCEL puts the chosen treatment options into loadPars, and
 * LoadCEL uses them to load annotations, read samples and run treatAffy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GEAP.Data.DB.LibEntries;
using GEAP.IO;
using TrAnSys.Extensions.Text;

namespace GEAP.FileChecking.Types
{
    static class Affymetrix
    {
        /// <summary>
        /// Yields the checks lazily, one per enumeration step; only the CEL check sets a dialog and
        /// load method, so the two package checks only validate.
        /// </summary>
        public static IEnumerable<FileCheck> GetChecks()
        {
			yield return new FileCheck(
				"affy_cel",
				"Cell Intensity File",
				FileCheck.InfoType.Amostra,
				FileCheck.DataSource.Affymetrix)
			{
				ValidationMethod = checkCEL,
				Extensions = FileExtension.Create("CEL", "cel", 1),
				FileLoadDialog = DialogCEL,
				FileLoadMethod = LoadCEL
			};
			
			yield return new FileCheck(
				"affy_cdf",
				"Chip Definition File Package",
				FileCheck.InfoType.Anotação,
				FileCheck.DataSource.Affymetrix)
			{
				ValidationMethod = checkCDFPkg,
				Extensions = FileExtension.CreateDir(10)
			};
			
			yield return new FileCheck(
				"affy_probes",
				"Probe Sequence Annotation Package",
				FileCheck.InfoType.Anotação,
				FileCheck.DataSource.Affymetrix)
			{
				ValidationMethod = checkProbesPkg,
				Extensions = FileExtension.CreateDir(10)
			};
		}

		
		private static ValidationStatus checkCEL(InputFile inputFile)
		{
            string code;

            string celHeader = RCommands.GetAffyCELAnnotName(inputFile.FilePath);
            // Names of four characters or fewer are rejected as Corrupt before anything is stored
            // on the input file.
            if (celHeader.Length <= 4)
            {
                return ValidationStatus.Corrupt;
            }

            inputFile.GroupName = celHeader;
            // The probe package name is the annotation name with its trailing cdf swapped for
            // probe; checkProbesPkg swaps it back, so the two names pair up.
            string probePkg = celHeader.ReplaceEnd("cdf", "probe", StringComparison.Ordinal);

            // adiciona pacote de anotação à lista
            inputFile.Dependencies.Add(new FileDependency(celHeader, true, FileCheck.InfoType.Anotação) { DependencyType = DependencyType.GroupName });
            // Last() is the dependency added just above, so the Add must come first; the link
            // lambda is attached only when the setting is on, and the URL is fetched only when the
            // lambda runs.
            if (Properties.Settings.Default.AffyDownloadCdf)
            {
                inputFile.Dependencies.Last().SourceURLGetMethod = () => GeoWeb.GetBiocAnnotPackageLink(celHeader);
            }

            // adiciona pacote de sequência de probes à lista
            inputFile.Dependencies.Add(new FileDependency(probePkg, false, FileCheck.InfoType.Anotação) { DependencyType = DependencyType.GroupName });
            if (Properties.Settings.Default.AffyDownloadProbe)
            {
                inputFile.Dependencies.Last().SourceURLGetMethod = () => GeoWeb.GetBiocAnnotPackageLink(probePkg);
            }

            // adiciona dependências GEO opcionais
            if (InputFile.TryGetProbableGEOCode(inputFile.FilePath, out code))
            {
                // The GEO platform dependency is added only when a code can be derived from the
                // file path; the lambda captures that code for a later URL lookup.
                inputFile.Dependencies.Add(new FileDependency(code, false, FileCheck.InfoType.Plataforma) { DependencyType = DependencyType.GeoAssociation, SourceURLGetMethod = () => GeoWeb.GetHttpLinkFromID(code, true) });
            }

            return ValidationStatus.Validated;
		}

        private static ValidationStatus checkCDFPkg(InputFile inputFile)
        {
            bool loaded;
            string PackageName;
            string dirPath = inputFile.FilePath;

            // A directory without these entries is answered with None, not an error status.
            if (!Directories.DirectoryHasNames(dirPath, "data", "R", "DESCRIPTION"))
            {
                return ValidationStatus.None;
            }

            // The unload handler is registered only when loading succeeded, so the package stays
            // loaded in R for as long as the input file lives.
            loaded = RCommands.LoadPackage(dirPath, out PackageName);
            if (loaded)
            {
                inputFile.Disposed += (s, e) =>
                {
                    RCommands.UnloadLoadedPackage(PackageName);
                };
            }

            // The name test runs before the load test, so a package of another kind gets None even
            // if loading failed; only a cdf-named package that failed to load is Corrupt.
            if (!PackageName.EndsWith("cdf"))
            {
                return ValidationStatus.None;
            }

            if (!loaded)
            {
                return ValidationStatus.Corrupt;
            }

            // R object whose env member holds the loaded package's environment, as the R
            // expressions below expect.
            string name = "loadedPkg" + PackageName;
            inputFile.GroupName = PackageName;

            // Lists the names inside the package's main object and keeps the first 100; fewer than
            // 10 returned entries marks the package Misformatted.
            string[] list = RCommands.RConsole.GetConsoleCommandOutput<string>($"ls(get({name}$env$.packageName, envir = {name}$env))[1:100]", true);
            if (list.Length < 10)
            {
                return ValidationStatus.Misformatted;
            }
            foreach (string el in list)
            {
                inputFile.ProbeIdListNames.Add(el);
            }
            // The package depends on a platform entry under its own name, matched by probe names.
            inputFile.Dependencies.Add(new FileDependency(PackageName, false, FileCheck.InfoType.Plataforma) { DependencyType = DependencyType.ProbeNames });

            return ValidationStatus.Validated;
        }

        private static ValidationStatus checkProbesPkg(InputFile inputFile)
        {
            bool loaded;
            string PackageName;
            string dirPath = inputFile.FilePath;

            // Unlike the cdf check, a NAMESPACE entry is also required here.
            if (!Directories.DirectoryHasNames(dirPath, "data", "R", "NAMESPACE", "DESCRIPTION"))
            {
                return ValidationStatus.None;
            }

            loaded = RCommands.LoadPackage(dirPath, out PackageName);
            if (loaded)
            {
                inputFile.Disposed += (s, e) =>
                {
                    RCommands.UnloadLoadedPackage(PackageName);
                };
            }

            // As in checkCDFPkg, a name that does not end in probe gives None before the load
            // result is considered.
            if (!PackageName.EndsWith("probe"))
            {
                return ValidationStatus.None;
            }

            if (!loaded)
            {
                return ValidationStatus.Corrupt;
            }

            string name = "loadedPkg" + PackageName;
            inputFile.GroupName = PackageName;

            // Takes the distinct Probe.Set.Name values of the package's data object, up to 100;
            // fewer than 10 gives Misformatted.
            string[] list = RCommands.RConsole.GetConsoleCommandOutput<string>($"unique({name}$env${PackageName}$Probe.Set.Name)[1:100]", true);
            if (list.Length < 10)
            {
                return ValidationStatus.Misformatted;
            }
            foreach (string el in list)
            {
                inputFile.ProbeIdListNames.Add(el);
            }
            // The platform dependency is named after the matching cdf package, not this probe
            // package.
            inputFile.Dependencies.Add(new FileDependency(PackageName.ReplaceEnd("probe", "cdf", StringComparison.Ordinal), false, FileCheck.InfoType.Plataforma) { DependencyType = DependencyType.ProbeNames });

            return ValidationStatus.Validated;
        }

        internal static bool DialogCEL(IEnumerable<InputFile> files, FileLoadPars loadPars)
		{
            // Builds the expected probe package name from the first sample's group name, which
            // assumes at least one sample; case is irrelevant because the comparison below ignores
            // it.
            string probePkg = ((string)(from f in files where f.InfoType == FileCheck.InfoType.Amostra select f).First().GroupName).ToLowerInvariant().ReplaceEnd("cdf", "probe", StringComparison.OrdinalIgnoreCase).ToUpperInvariant();
			// True only if every sample has a solved dependency with that probe package name; the
			// result is handed to the form.
			bool ContainsProbeAnnot = (from f in files where f.InfoType == FileCheck.InfoType.Amostra select f).All(f => f.SolvedDependencies.Any(d => d.GroupName.Equals(probePkg, StringComparison.OrdinalIgnoreCase)));
			using (TreatmentAffymetrix AffyForm = new TreatmentAffymetrix { ContainsProbeAnnot = ContainsProbeAnnot })
			{
				// Options are stored as lower-case strings; a cancelled form returns false and
				// appends nothing.
				if (AffyForm.ShowDialog() == DialogResult.OK)
				{
					loadPars.Append("treatmentPackage", AffyForm.RawTreatmentPackage.ToString().ToLowerInvariant());
					loadPars.Append("bgCorrect", AffyForm.BackgroundCorrection.ToString().ToLowerInvariant());
					loadPars.Append("normMethod", AffyForm.Normalization.ToString().ToLowerInvariant());
					loadPars.Append("pmcorrect", AffyForm.PMCorrection.ToString().ToLowerInvariant());
					loadPars.Append("summary", AffyForm.SummaryMethod.ToString().ToLowerInvariant());
					return true;
				}
			}
			return false;
		}

		internal static bool LoadCEL(IEnumerable<InputFile> files, FileLoadPars loadPars)
		{
			// Only the first treatmentPackage value is used, and only for the progress message;
			// gcrma is shown as GC-RMA.
			string preprocessMethod = loadPars["treatmentPackage"].First().SemiCapitalize();
			if (preprocessMethod.Equals("gcrma", StringComparison.OrdinalIgnoreCase))
			{
				preprocessMethod = "GC-RMA";
			}

			loadPars.UpdateProgress(10, LanguageManaging.Eng("Carregando módulos...", "Loading modules..."));
            // The R function script runs before the parameters are moved to R, and treatAffy below
            // reads treatmentPackage, bgCorrect and the rest by those bare names.
            RCommands.RConsole.ExecuteFunctionScript(RMethods.None);
            loadPars.TransferParsToR();

			loadPars.UpdateProgress(20, LanguageManaging.Eng("Carregando anotação...", "Loading annotation"));
			// Starts from the first file's group name; a cdf annotation found below overwrites it.
			loadPars.Session.RawGroupName = files.First().GroupName.ToLowerInvariant();
			// Only the first file's solved dependencies are loaded, so all files are assumed to
			// share one annotation.
			foreach (InputFile annotFile in (from d in files.First().SolvedDependencies select d.LinkedFile))
			{
				if (annotFile is AnnotEntryFile annot)
				{
					annot.LoadContent(loadPars);
				}
				// Every linked file is loaded as an R package; library entries load their content
				// first.
				RCommands.LoadPackage(annotFile.FilePath);
				if (annotFile.GroupName.EndsWith("cdf", StringComparison.OrdinalIgnoreCase))
				{
					loadPars.Session.AnnotationType = AnnotEntryType.CDF;
					loadPars.Session.CDFAnnotFilePath = annotFile.FilePath;
					loadPars.Session.RawGroupName = annotFile.GroupName.ToLowerInvariant();
				}
			}

			loadPars.UpdateProgress(50, LanguageManaging.Eng("Carregando amostras...", "Loading samples..."));
			// Only the first file decides the path: a library raw entry loads itself, otherwise R
			// reads every CEL path into RawRName.
			if (files.First() is RawEntryFile raw)
			{
				raw.LoadContent(loadPars);
				// For a series such as GSE1234 the number 1234 is parsed and matched against
				// platform entries in the library, which must load first.
				if (!string.IsNullOrEmpty(raw.SeriesID) && raw.SeriesID.StartsWith("GSE") && PageControl.LoadLibraryIfNotExists(true) && int.TryParse(raw.SeriesID.Substring(3), out int geoID))
				{
					if ((from s in PageControl.CurrentLibrary.ArrayEntries.Values.OfType<GeoEntryFile>() where s.InfoType == FileCheck.InfoType.Plataforma && geoID.Equals(s.GeoID) select s).FirstOrDefault() is GeoEntryFile geoEntry)
					{
                        geoEntry.PreLoadContent(loadPars);
						foreach (string key in geoEntry.AttachedInfo.Keys)
						{
							// Platform info is copied onto the raw entry and replaces values under
							// the same keys.
							raw.AttachedInfo[key] = geoEntry.AttachedInfo[key];
						}
					}
				}
			}
			else // .CEL
			{
				RCommands.RConsole.LongRunCommands(new[] { $"{loadPars.RawRName} = readAffyFiles({RCommands.AsRVector(from f in files select f.FilePath)})" });
			}

			loadPars.UpdateProgress(75, LanguageManaging.Eng("Aplicando tratamento estatístico ", "Applying statistical treatment ") + LanguageManaging.Eng("(Método " + preprocessMethod + ")...", "(" + preprocessMethod + " Method)..."));
			// ProcessArgs are passed along with the treatment command, whose result is set or
			// merged into ESetRName; CleanRPars then clears the R parameters.
			RCommands.RConsole.LongRunCommands(loadPars.ProcessArgs, new[] { $"setOrMergeESets('{loadPars.ESetRName}', treatAffy({loadPars.RawRName}, treatmentPackage, bgCorrect, normMethod, pmcorrect, summary))" });
			loadPars.CleanRPars();
            
			return true;
		}
    }
}
