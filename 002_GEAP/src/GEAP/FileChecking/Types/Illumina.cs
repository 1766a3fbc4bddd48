/*
 * Recognises Illumina inputs and loads them into R. GetChecks yields four checks: bead-level text,
 * which is only recognised, raw or normalised matrices, IDAT samples and BGX manifests. Each check
 * reads the file's content to fill probe lists, AttachedInfo and dependencies on the InputFile.
 * Matrix and IDAT checks also pair a dialog, which appends options to FileLoadPars, with a loader
 * that runs R commands using them. The IDAT loader relies on the required annotation dependency
 * that checkIlluminaIDAT adds, since it reads the BGX path from that dependency's linked file.
 */
using GEAP.Dialogs.RAW;
using GEAP.IO;
using ZenlaTra;
using PopupControl;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GEAP.FileChecking.Types
{
    internal static class Illumina
    {
        #region Dependency checks

        public static IEnumerable<FileCheck> GetChecks()
        {
            yield return new FileCheck("illumina_beadlevel_txt", "Bead Level Data", FileCheck.InfoType.Amostra, FileCheck.DataSource.Illumina)
            {
                ValidationMethod = checkIlluminaBeadLevel,
                Extensions = FileExtension.Create("Texto", "txt", 30)
            };

            yield return new FileCheck("illumina_series_txt", "Illumina Raw or Normalized Matrix", FileCheck.InfoType.Série, FileCheck.DataSource.Illumina)
            {
                ValidationMethod = checkIlluminaSeries,
                Extensions = FileExtension.Create("Texto", "txt", 80),
                FileLoadDialog = DialogIlluminaMatrix,
                FileLoadMethod = LoadIlluminaMatrices
            };

            yield return new FileCheck("illumina_idat", "Intensity Data Sample", FileCheck.InfoType.Amostra, FileCheck.DataSource.Illumina)
            {
                ValidationMethod = checkIlluminaIDAT,
                Extensions = FileExtension.Create("IDAT", "idat"),
                FileLoadDialog = dialogIdat,
                FileLoadMethod = loadIlluminaIDAT
            };

            yield return new FileCheck("illumina_bgx", "BGX Manifest File", FileCheck.InfoType.Anotação, FileCheck.DataSource.Illumina)
            {
                ValidationMethod = checkIlluminaBGX,
                Extensions = FileExtension.Create(("Texto", "txt", 70), ("BGX", "bgx", 1))
            };
        }

        /// <summary>
        /// Only the first line is read. A header such as "Code\tGrn\tRed" marks the file as
        /// bead-level data and returns Unsupported rather than None.
        /// </summary>
        private static ValidationStatus checkIlluminaBeadLevel(InputFile inputFile)
        {
            if (Regex.IsMatch(File.ReadLines(inputFile.FilePath).Take(1).FirstOrDefault(),
                              @"^Code\t(Grn|Red|GrnX)\t(Grn|Red|GrnX).*?$"))
            {
                return ValidationStatus.Unsupported;
            }

            return ValidationStatus.None;
        }

        /// <summary>
        /// Scans in two phases. Before the header it tolerates up to 100 non-matching lines. After
        /// the header it collects probe labels from value rows until 500 are gathered or the file
        /// ends. The file validates only if an acceptable header was found.
        /// </summary>
        private static ValidationStatus checkIlluminaSeries(InputFile inputFile)
        {
            IEnumerable<string> lines = File.ReadLines(inputFile.FilePath);

            bool readingValues = false;
            int skipLines = 0;
            // The first field must contain ID (case-insensitive), and the line must mention
            // AVG_Signal. For "PROBE_ID\tS1.AVG_Signal\t...", idCol is "PROBE_ID".
            Regex idColHeadMatcher = new Regex(@"^(?<idCol>[^\t\r\n]*?ID[^\t\r\n]*?)\t[^\r\n]*?AVG_Signal[^\r\n]*?$",
                                               RegexOptions.IgnoreCase);
            Regex valuesMatcher = new Regex(@"^(?<probe>[^\t\r\n]+?)(?:\t[\d.,]+?)+?$",
                                                   RegexOptions.Compiled);

            foreach (string line in lines)
            {
                if (readingValues)
                {
                    Match valueMatch;
                    // Rows that do not match, such as ones with non-numeric values, are skipped
                    // without counting towards the 500.
                    if ((valueMatch = valuesMatcher.Match(line)).Success)
                    {
                        inputFile.ProbeIdListNames.Add(valueMatch.Groups["probe"].Value);

                        if (inputFile.ProbeIdListNames.Count >= 500)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    Match headMatch;
                    if ((headMatch = idColHeadMatcher.Match(line)).Success)
                    {
                        // A header lacking either BEAD_STDERR or Avg_NBEADS (case-sensitive) ends
                        // the scan, leaving readingValues false, so the result is None.
                        if (!(line.Contains("BEAD_STDERR") && line.Contains("Avg_NBEADS")))
                        {
                            break;
                        }
                        else if (!Regex.IsMatch(line, @"Detection[.\ _]Pval"))
                        {
                            break;
                        }

                        readingValues = true;
                        inputFile.AttachedInfo.Add("idCol", headMatch.Groups["idCol"].Value);
                        // A single AVG_Signal column means one sample, so the file is reclassified
                        // as Amostra. Otherwise the InfoType is left unchanged.
                        if (Regex.Matches(line, "AVG_Signal").Count == 1)
                        {
                            inputFile.InfoType = FileCheck.InfoType.Amostra;
                        }
                    }
                    else
                    {
                        // The 101st line before any header stops the scan. skipLines therefore
                        // ends as the number of lines preceding the header, at most 100.
                        if (skipLines >= 100)
                        {
                            break;
                        }

                        skipLines++;
                    }
                }
            }

            if (readingValues)
            {
                inputFile.AttachedInfo["skipLines"] = skipLines.ToString();

                if (InputFile.TryGetProbableGEOCode(inputFile.FilePath, out string accessionId))
                {
                    inputFile.Dependencies.Add(new FileDependency(accessionId, false, inputFile.InfoType)
                    {
                        DependencyType = DependencyType.GeoHeaderInfo,
                        SourceURL = GeoWeb.GetHttpLinkFromID(accessionId)
                    });
                }

                // The URL is supplied lazily through SourceURLGetMethod, so the platform lookup
                // runs only when SourceURL is first read.
                inputFile.Dependencies.Add(new FileDependency(accessionId, false, FileCheck.InfoType.Anotação)
                {
                    DependencyType = DependencyType.ProbeNames,
                    SourceURLGetMethod = () =>
                    {
                        GeoWeb.TryGetPlatformSupplURL(inputFile.FilePath, out string platfSupplUrl);
                        return platfSupplUrl;
                    }
                });

                return ValidationStatus.Validated;
            }

            return ValidationStatus.None;
        }

        /// <summary>
        /// Requires the two fixed header lines, then reads the declared probe count from the first
        /// 50 lines. It records metadata key/value pairs until "[Probes]". The next non-blank line
        /// is the column header, and data rows follow it. The file validates only with more than
        /// one probe name.
        /// </summary>
        private static ValidationStatus checkIlluminaBGX(InputFile inputFile)
        {
            IEnumerable<string> fileContent = File.ReadLines(inputFile.FilePath);
            string[] headerLines = fileContent.Take(2).ToArray();
            // Both header lines must equal these literals exactly, ignoring case. Anything else
            // returns None rather than Misformatted.
            if (headerLines.FirstOrDefault().Trim(new[] { '\r', '\n' })
                           .Equals("? Illumina, Inc.", StringComparison.OrdinalIgnoreCase) &&
                headerLines.LastOrDefault().Trim(new[] { '\r', '\n' })
                           .Equals("[Heading]", StringComparison.OrdinalIgnoreCase))
            {
                bool metadata = true;
                bool columnInfo = false;
                int gpl = 0;
                int matches = 0;
                int cols = 1;
                int readLines = 0;

                // Takes the last tab field of the "Number of Probes" line. A missing line gives
                // "", which fails parsing and returns Misformatted.
                string probesNumberStr = fileContent.Take(50).FirstOrDefault(l => l.StartsWith("Number of Probes\t"))?.Split('\t').Last() ?? "";
                if (!int.TryParse(probesNumberStr, out int probesNumber))
                {
                    return ValidationStatus.Misformatted;
                }

                // Blank lines are skipped in every section, so a blank line between "[Probes]" and
                // the column header is harmless.
                foreach (string line in fileContent.Skip(2))
                {
                    if (string.IsNullOrWhiteSpace(line))
                    {
                        continue;
                    }
                    else if (metadata)
                    {
                        if (line.Equals("[Probes]", StringComparison.OrdinalIgnoreCase))
                        {
                            metadata = false;
                            columnInfo = true;
                        }
                        else
                        {
                            // Stores the first field as key and the last as value. Repeated keys
                            // overwrite, and a line without tabs maps to itself.
                            inputFile.AttachedInfo[line.Split('\t').First()] = line.Split('\t').Last();
                        }
                    }
                    else if (columnInfo)
                    {
                        // A missing Probe_Id or Array_Address_Id column yields -1 from FindIndex,
                        // which is clamped to column 0.
                        gpl = Math.Max(Array.FindIndex(line.Split('\t'), col => col.Equals("Probe_Id", StringComparison.OrdinalIgnoreCase)), 0);
                        matches = Math.Max(Array.FindIndex(line.Split('\t'), col => col.Equals("Array_Address_Id", StringComparison.OrdinalIgnoreCase)), 0);
                        cols = line.Split('\t').Length;
                        columnInfo = false;
                    }
                    else
                    {
                        string[] spLine = line.Split('\t');
                        // Rows with a different field count are not recorded but still count
                        // towards readLines. The loop therefore stops after probesNumber rows
                        // after the header, e.g. 3 rows when the count is 3.
                        if (spLine.Length == cols)
                        {
                            inputFile.ProbeIdListNames.Add(spLine[gpl]);
                            // Leading zeros are stripped, so "0012345" is stored as "12345".
                            inputFile.ProbeIdListIds.Add(spLine[matches].TrimStart('0'));
                        }

                        readLines++;
                        if (readLines >= probesNumber) { break; }
                    }
                }
            }
            else
            {
                return ValidationStatus.None;
            }

            if (inputFile.ProbeIdListNames.Count > 1)
            {
                if (InputFile.TryGetProbableGEOCode(inputFile.FilePath, out string accessionId))
                {
                    inputFile.Dependencies.Add(new FileDependency(accessionId, false, FileCheck.InfoType.Plataforma)
                    {
                        DependencyType = DependencyType.GeoHeaderInfo,
                        SourceURLGetMethod = () => GeoWeb.GetBriefHttpDirectoryLinkFromID(accessionId)
                    });
                }

                return ValidationStatus.Validated;
            }

            return ValidationStatus.Misformatted;
        }

        /// <summary>
        /// First checks the four-byte magic, then lets illuminaio parse the file in R. Records the
        /// barcode as GroupName and up to 1000 IllumicodeBinData values as probe ids.
        /// </summary>
        private static ValidationStatus checkIlluminaIDAT(InputFile inputFile)
        {
            using (Stream idatFileStream = File.OpenRead(inputFile.FilePath))
            {
                /* check file beginning */
                byte[] fileInit = new byte[4];
                idatFileStream.Read(fileInit, 0, 4);

                // A file that does not start with the ASCII bytes "IDAT" is Misformatted. A file
                // that has them but fails readIDAT is Corrupt.
                if (!Encoding.ASCII.GetString(fileInit).Equals("IDAT"))
                {
                    return ValidationStatus.Misformatted;
                }

                RCommands.LoadRequiredPackages("illuminaio");

                /* try loading sample with illuminaio */
                if (!RCommands.RConsole.RunCommand($"currIdat <- readIDAT({asRString(inputFile.FilePath)})"))
                {
                    return ValidationStatus.Corrupt;
                }

                /* check group and probe names */
                inputFile.GroupName = RCommands.RConsole.GetConsoleCommandOutput("currIdat$Barcode");
                // GroupName must be set before the dependency below is built, because
                // FileDependency copies and uppercases the name in its constructor.
                string[] probeIds = RCommands.RConsole.GetConsoleCommandOutput<string>("head(currIdat$Quants[, 'IllumicodeBinData'], n = 1000)", true);

                // currIdat is removed before the probe count is checked, so the R workspace loses
                // it on both the Corrupt and the Validated path.
                RCommands.RConsole.RunCommand("remove('currIdat')");

                if (probeIds.Length <= 1)
                {
                    return ValidationStatus.Corrupt;
                }

                for (int nsp = 0; nsp < probeIds.Length; nsp++)
                {
                    inputFile.ProbeIdListIds.Add(probeIds[nsp]);
                }

                // Marked required. loadIlluminaIDAT takes the BGX path from the first required
                // dependency's linked file.
                inputFile.Dependencies.Add(new FileDependency(inputFile.GroupName, true, FileCheck.InfoType.Anotação)
                {
                    DependencyType = DependencyType.ProbeArrayIDs,
                    SourceURLGetMethod = () =>
                    {
                        GeoWeb.TryGetPlatformSupplURL(inputFile.FilePath, out string platfSupplUrl);
                        return platfSupplUrl;
                    }
                });

                return ValidationStatus.Validated;
            }
        }
        #endregion

        #region Loading

        /// <summary>
        /// The normMethod and transfMethod keys match the bare R arguments in LoadIlluminaMatrices'
        /// normaliseIllumina call.
        /// </summary>
        internal static bool DialogIlluminaMatrix(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            using (var dlgFilt = new TreatmentIlluminaMatrix())
            {
                if (dlgFilt.ShowDialog() == DialogResult.OK)
                {
                    loadPars.Append("normMethod", dlgFilt.NormMethod);
                    loadPars.Append("transfMethod", dlgFilt.TransfMethod);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Uses the same four keys as the generic matrix dialog; readGEAPIDAT in loadIlluminaIDAT
        /// references them.
        /// </summary>
        private static bool dialogIdat(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            using (var filtDialog = new TreatmentLimmaSingle())
            {
                if (filtDialog.ShowDialog() == DialogResult.OK)
                {
                    string bgCorr = filtDialog.BgCorrection,
                           normMethod = filtDialog.NormMethod,
                           normExpMethod = filtDialog.NormExpMethod,
                           cyMethod = filtDialog.CyLoessMethod;

                    loadPars.Append("bgMethod", bgCorr);
                    loadPars.Append("normMethod", normMethod);
                    loadPars.Append("normExpMethod", normExpMethod);
                    loadPars.Append("cyclicMethod", cyMethod);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A RawEntryFile as first file loads its own content. Otherwise Amostra and Série files
        /// are read in separate R calls, both passed with the name of RawRName. The data is then
        /// copied, normalised and optionally annotated.
        /// </summary>
        internal static bool LoadIlluminaMatrices(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            loadPars.UpdateProgress(10, LanguageManaging.Eng("Carregando módulos...", "Loading modules..."));

            RCommands.RConsole
                     .ExecuteFunctionScript(RMethods.GeoQueryFunctions,
                                            RMethods.IlluminaFunctions,
                                            RMethods.LimmaFunctions);

            loadPars.TransferParsToR();

            if (files.First() is Data.DB.LibEntries.RawEntryFile entryFile)
            {
                entryFile.LoadContent(loadPars);
            }
            else
            {
                // loads generics
                IEnumerable<InputFile> samples = files.Where(f => f.InfoType == FileCheck.InfoType.Amostra);
                if (samples.Any())
                {
                    loadPars.UpdateProgress(50, LanguageManaging.Eng("Carregando amostras...", "Loading samples..."));
                    // RawRName is quoted, so setOrMergeESets receives the variable's name as a
                    // string rather than its value.
                    RCommands.RConsole.LongRunCommands($"setOrMergeESets('{loadPars.RawRName}', readIlluminaTextSamplesGEAP({RCommands.AsRVector(samples.Select(f => f.FilePath))}))");
                }
                IEnumerable<InputFile> series = files.Where(f => f.InfoType == FileCheck.InfoType.Série);
                if (series.Any())
                {
                    loadPars.UpdateProgress(60, LanguageManaging.Eng("Carregando séries...", "Loading series..."));
                    RCommands.RConsole.LongRunCommands($"setOrMergeESets('{loadPars.RawRName}', readIlluminaMatrices({RCommands.AsRVector(series.Select(f => f.FilePath))}))");
                }
            }

            loadPars.UpdateProgress(75, LanguageManaging.Eng("Normalizando...", "Normalizing..."));
            // Normalisation works on a copy in ESetRName, leaving RawRName as read.
            RCommands.RConsole.LongRunCommands($"{loadPars.ESetRName} = copyExpressionSet({loadPars.RawRName})");
            RCommands.RConsole.LongRunCommands($"{loadPars.ESetRName} = normaliseIllumina({loadPars.ESetRName}, method = normMethod, transform = transfMethod)",
                                               $"{loadPars.SeriesRName} = exprs({loadPars.ESetRName})");

            // Only the first file's dependencies are consulted, and only the first solved Anotação
            // one is used.
            if (files.First().Dependencies.Any(d => d.InfoType == FileCheck.InfoType.Anotação && d.Solved))
            {
                InputFile annotFile = files.First()
                                           .Dependencies.First(d =>
                                                d.InfoType == FileCheck.InfoType.Anotação && d.Solved)
                                           .LinkedFile;

                loadPars.UpdateProgress(90, LanguageManaging.Eng("Carregando anotação...", "Loading annotation..."));

                // A database entry loads its own R object, which is then assigned. Otherwise the
                // BGX file is read from disk.
                if (annotFile is Data.DB.LibEntries.AnnotEntryFile annotDB)
                {
                    annotDB.LoadContent(loadPars);
                    RCommands.RConsole.LongRunCommands($"{loadPars.PlatfRName} = {annotDB.RObjectName}");
                }
                else
                {
                    RCommands.RConsole.LongRunCommands($"{loadPars.PlatfRName} = readIlluminaBGX({asRString(annotFile.FilePath)})");
                }

                RCommands.RConsole.LongRunCommands($"{loadPars.AnnotRName} = {loadPars.PlatfRName}");
                loadPars.Session.AnnotationType = Data.DB.LibEntries.AnnotEntryType.BGX;
                RCommands.RConsole.LongRunCommands($"{loadPars.ESetRName} = insertGPL({loadPars.PlatfRName}, {loadPars.ESetRName})");
            }

            loadPars.CleanRPars();

            return true;
        }

        private static bool loadIlluminaIDAT(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            loadPars.UpdateProgress(5, LanguageManaging.Eng("Carregando módulos...", "Loading modules..."));

            RCommands.RConsole
                     .ExecuteFunctionScript(RMethods.GeoQueryFunctions,
                                            RMethods.IlluminaFunctions,
                                            RMethods.LimmaFunctions);

            loadPars.TransferParsToR();

            // Only the first file's required dependency supplies the manifest, and it is used for
            // every file in the vector.
            string bgxPath = files.First().Dependencies.First(d => d.Required).LinkedFile.FilePath;

            loadPars.UpdateProgress(50, LanguageManaging.Eng("Carregando e tratando amostras...", "Loading and treating samples..."));

            // All selected files go into one readGEAPIDAT call. SeriesRName receives the feature
            // data frame.
            RCommands.RConsole.LongRunCommands($"{loadPars.ESetRName} = readGEAPIDAT({RCommands.AsRVector(files.Select(f => f.FilePath))}, {asRString(bgxPath)}, bgMethod, normExpMethod, normMethod, cyclicMethod)",
                                               $"{loadPars.SeriesRName} = {loadPars.ESetRName}@featureData@data");

            loadPars.Session.AnnotationType = Data.DB.LibEntries.AnnotEntryType.BGX;

            loadPars.CleanRPars();

            return true;
        }

        /// <summary>
        /// Same quoting as the generic loader: 'C:/d/o\'k.txt' for C:\d\o'k.txt.
        /// </summary>
        private static string asRString(string value)
        {
            return "'" + value.Replace('\\', '/').Replace("'", "\\'") + "'";
        }

        #endregion
    }
}
