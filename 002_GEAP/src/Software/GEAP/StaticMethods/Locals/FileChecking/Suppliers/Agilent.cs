/*
 * Registers a check for Agilent raw-scan text files, validates candidate files by reading their
 * tab-separated header, and loads accepted samples through R. Validation reads the TYPE, FEPARAMS,
 * STATS and FEATURES rows, stores the header parameters in the file's AttachedInfo under a shared
 * key, and sets channel type, manufacturer and group name. The dialog step asks for limma
 * treatment options and stores them in FileLoadPars. The load step copies header info into GEO raw
 * info, runs an R reader, and then applies the limma treatment using those stored options, so the
 * dialog must run first for the options to be anything but defaults.
 */
using System;
using GeapSDK.HTML.HTMLProcessing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GEAP.Classes.Base.IO;
using GEAP.Enums;
using REnvironment.Objects;
using System.Collections;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.IO.Transfer;
using GEAP.RMachinery;
using GEAP.Forms.Dialog.RawTreatment;
using static GeapSDK.Language.LanguageManaging;

namespace GEAP.StaticMethods.Locals.FileChecking.Suppliers
{
    static class Agilent
    {
        /// <summary>
        /// Row of the FEPARAMS parameter names; its values are taken from the row right after it,
        /// index 2.
        /// </summary>
        const int FEPARSINDEX = 1;

        public static IEnumerable<FileCheck> GetChecks()
        {
            yield return new FileCheck("agilent_txt", "Agilent Raw Scan Sample", FileCheck.InfoType.Sample, FileCheck.DataSource.Agilent)
            {
                ValidationMethod = agilentTextCheck,
                FileLoadDialog = DialogAgilent,
                FileLoadMethod = LoadAgilentSamples,

                [Lang("Amostra (Agilent)", "Agilent Sample")] = (FileExtension.Instance)("Text", "txt", 60)
            };
        }

        /// <summary>
        /// Key shared by validation and loading; the stored value is newline-joined "name\tvalue"
        /// pairs that LoadAgilentSamples splits back into a dictionary.
        /// </summary>
        const string HEADINFOKEYAGIL = "agilentHeaderInfo";

        static ValidationStatus agilentTextCheck(InputFile inputFile)
        {
            // ReadLines is lazy, so each Take and Skip below re-reads the file from the start.
            var lines = File.ReadLines(inputFile.FilePath);
            // A file of 48 lines or fewer is rejected; one of 49 or more lines passes this test.
            if (lines.Take(50).Count() < 49)
                return ValidationStatus.None;
            var head = lines.Take(10).ToArray();
            string typeLine = head[0];
            // FindIndex gives -1 when no row matches; row 0 is the TYPE row, so the "<= 0" test
            // below rejects both a missing row and one at row 0.
            int feLineIndex = Array.FindIndex(head, l => l.StartsWith("FEATURES\t"));
            int statsLineIndex = Array.FindIndex(head, l => l.StartsWith("STATS\t"));
            // The first row must be TYPE followed by tab-separated column types, and row 1 must
            // hold FEPARAMS.
            if (!Regex.IsMatch(typeLine, @"^TYPE\t((text|integer|float|boolean)\t?)+?$", RegexOptions.IgnoreCase) ||
                !head[FEPARSINDEX].StartsWith("FEPARAMS\t") ||
                statsLineIndex <= 0 || feLineIndex <= 0)
                return ValidationStatus.None;
            string statsLine = head[statsLineIndex];
            string featuresHead = head[feLineIndex];
            var headerParams = extractHeaderParams(head[FEPARSINDEX], head[2]);
            if (headerParams.Any())
            {
                inputFile.AttachedInfo[HEADINFOKEYAGIL] = string.Join("\n", headerParams.Select(kp => kp.Key + "\t" + kp.Value));
            }
            // The genomic build, when present, is tried first as group name, so it wins over the
            // probe-derived name below.
            if (headerParams.TryGetValue("Grid_GenomicBuild", out var gridName))
                candidateGroup(gridName);

            // Each capture is one channel token after STATS, for example "rMean" and "gMean". If
            // the row does not match, the list is empty and the file is marked single-channel.
            var channels = Regex.Match(statsLine, @"^STATS\t(?<channel>\w+\t?)+?$", RegexOptions.IgnoreCase)
                                .Groups["channel"].Captures.Cast<Capture>().Select(c => c.Value).ToArray();
            // Dual channel needs at least one red token starting with "r" and one green token
            // starting with "g".
            if (channels.Any(s => s.StartsWith("r")) && channels.Any(s => s.StartsWith("g")))
                inputFile.MetaInfo.Set(ChannelType.Dual);
            else
                inputFile.MetaInfo.Set(ChannelType.Single);



            // Assigns a group name only while none is set, so the first candidate offered keeps
            // the slot.
            void candidateGroup(string groupName)
            {
                if (!string.IsNullOrEmpty(inputFile.GroupName))
                    return;
                inputFile.GroupName = groupName;
            }

            // Column position of ProbeName, taken from the FEATURES header row and used for every
            // data row below.
            int indexOfProbeName = Array.IndexOf(featuresHead.Split('\t'), "ProbeName");

            List<string> consideredProbeIds = new List<string>();
            // Samples at most 100 feature rows after the FEATURES header. Each probe ID goes both
            // into the file's own list and into the local list used to derive a group name.
            foreach (var l in lines.Skip(feLineIndex + 1).Take(100))
            {
                var probeID = l.Split('\t')[indexOfProbeName];
                inputFile.ProbeIdListIds.Add(probeID);
                consideredProbeIds.Add(probeID);
            }

            if (consideredProbeIds.Any())
                candidateGroup(General.GroupNameFromSummarizedProbes(consideredProbeIds, 8));

            GEO.AddGEODependencies(inputFile);

            // Manufacturer is recorded only on the path that returns Validated.
            inputFile.MetaInfo.Set(Manufacturer.Agilent);
            return ValidationStatus.Validated;
        }

        #region Agilent File header parser

        /// <summary>
        /// Pairs names and values by column, skipping column 0, which holds each row's label. The
        /// shorter row bounds the loop, and a repeated name keeps its last value. Example:
        /// "FEPARAMS\tA\tB" with "X\t1" gives {A: "1"}.
        /// </summary>
        static Dictionary<string, string> extractHeaderParams(string keysLine, string dataLine)
        {
            var keys = keysLine.Split('\t');
            var values = dataLine.Split('\t');
            Dictionary<string, string> result = new Dictionary<string, string>(Math.Min(keys.Length, values.Length));
            for (int i = 1; i < keys.Length && i < values.Length; i++)
            {
                result[keys[i]] = values[i];
            }
            return result;
        }


        #endregion

        #region Limma - Agilent
        /// <summary>
        /// Channel type comes from the first file only; an empty sequence makes First throw.
        /// Returns false on cancel, leaving no treatment options stored.
        /// </summary>
        internal static bool DialogLimma(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            ChannelType type = files.First().MetaInfo.Get<ChannelType>();
            bool isSingleChannel = type == ChannelType.Single;
            // Stored before the dialog opens, so the channel type is kept even if the user
            // cancels.
            loadPars.SetEnumParameter(type);
            string backgroundMethod;
            string normMethod, normExpMethod, cyLoessMethod;
            if (isSingleChannel)
                using (var dialog = new TreatmentLimmaSingle())
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return false;
                    backgroundMethod = dialog.BgCorrection;
                    normMethod = dialog.NormMethod;
                    normExpMethod = dialog.NormExpMethod;
                    cyLoessMethod = dialog.CyLoessMethod;
                }
            else
                using (var dialog = new TreatmentLimmaDual())
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return false;
                    backgroundMethod = dialog.BgCorrection;
                    normMethod = dialog.NormMethod;
                    normExpMethod = dialog.NormExpMethod;
                    cyLoessMethod = dialog.CyLoessMethod;
                    string maPlots = dialog.OptionMA;
                    // The MA option is only set for dual-channel data; otherwise loading falls
                    // back to "M".
                    loadPars.SetTreatmentOption("optionMA", maPlots, true);
                }

            // These option names must match the ones read back in LoadAgilentSamples.
            loadPars.SetTreatmentOption("bgMethod", backgroundMethod, true);
            loadPars.SetTreatmentOption("normMethod", normMethod, true);
            loadPars.SetTreatmentOption("normExpMethod", normExpMethod, true);
            loadPars.SetTreatmentOption("cyclicMethod", cyLoessMethod, true);
            return true;
        }

        /// <summary>
        /// Marks the manufacturer as Agilent only when the user accepted the limma dialog.
        /// </summary>
        internal static bool DialogAgilent(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            var result = DialogLimma(files, loadPars);
            if (result)
                loadPars.SetEnumParameter(Manufacturer.Agilent);
            return result;
        }

        internal static bool LoadAgilentSamples(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            var allFiles = files;
            // Keeps only Sample files, ordered by file name without extension. The query is lazy
            // and re-runs on each enumeration, while allFiles keeps every file for the
            // RawEntryFile test.
            files = files.Where(f => f.InfoType == FileCheck.InfoType.Sample).OrderBy(f => Path.GetFileNameWithoutExtension(f.FilePath));
            //Determine whether we're using GenePix or the traditional Agilent for this one
            var manufacturer = loadPars.GetEnumParameter<Manufacturer>();
            loadPars.SetRawMetaInfo(manufacturer);
            bool GenePix = manufacturer == Manufacturer.GenePix;

            // Rebuilds each file's header dictionary from the AttachedInfo text, keyed by GEO code
            // if one is found, otherwise by display name. Keys are unique because they came from a
            // dictionary, so ToDictionary cannot meet duplicates.
            if (manufacturer == Manufacturer.Agilent)
            {
                foreach (var f in files.Where(f => f.AttachedInfo.ContainsKey(HEADINFOKEYAGIL)))
                {
                    if (!InputFile.TryGetProbableGEOCode(f.FilePath, out var key))
                        key = f.DisplayName;
                    loadPars.GeoData.RawInfo[key] = f.AttachedInfo[HEADINFOKEYAGIL].Split('\n').Select(en => en.Split('\t')).ToDictionary(kp => kp[0], kp => kp[1]);
                }
            }
            else if (GenePix)
            {
                foreach (var f in files.Where(f => f.MetaData.ContainsEntry<int>("headLinesCount")))
                {
                    var name = Path.GetFileNameWithoutExtension(f.FilePath);
                    var linesToSkip = f.MetaData.Get<int>("headLinesCount");
                    // Skips two lines, then reads headLinesCount lines, strips quotes and splits
                    // at the first "=". For example "Scanner=X" becomes key Scanner, value X;
                    // lines without "=" are dropped.
                    var headerLines = File.ReadLines(f.FilePath).Skip(2).Take(linesToSkip)
                        .Select(l => l.Trim('"').Split(new[] { '=' }, 2))
                        .Where(sp => sp.Length >= 2)
                        .Select(l => (key: l[0], value: l[1]));
                    foreach (var (key, value) in headerLines)
                    {
                        loadPars.GeoData.RawInfo[name, key] = value;
                    }
                }
            }

            loadPars.UpdateProgress(50, Eng("Carregando arquivos de amostra...",
                                                   "Loading sample files..."));

            // When any RawEntryFile is present, those entries load themselves and neither R reader
            // runs.
            if (allFiles.OfType<RawEntryFile>().Any())
            {
                foreach (RawEntryFile item in allFiles.OfType<RawEntryFile>())
                    item.LoadContent(loadPars);
            }
            else
            {
                ChannelType type = loadPars.GetEnumParameter<ChannelType>();
                loadPars.SetRawMetaInfo(type);
                bool isSingleChannel = type == ChannelType.Single;
                if (GenePix)
                {
                    foreach (var f in files)
                    {
                        // Only files carrying correctedSkipLines metadata are checked and possibly
                        // rewritten.
                        if (f.MetaData.TryGet("correctedSkipLines", out int skipLines, false))
                        {
                            //Check GenePix file. Suspiciously oftenly, its references to skipped lines is plain wrong.
                            var reader = new TextFileReader(f);
                            reader.ReadLine();
                            // Byte position where the second line, and so the skip-count digits,
                            // begins.
                            var pos = reader.Position;
                            //The next one should be a number indicating the count of skipped lines
                            var actualLinesSkip = reader.ReadLine().Split('\t');
                            // Rewrites only when the first field parses and differs from the
                            // stored count.
                            if (actualLinesSkip.Length >= 2 && int.TryParse(actualLinesSkip[0], out int actualSkipCount) && actualSkipCount != skipLines)
                            {
                                //If so, we need to fix it. Writing the corrected count in place of the old one's digits will do the loop.
                                var bytes = File.ReadAllBytes(f.FilePath);
                                var count = System.Text.Encoding.ASCII.GetBytes(skipLines.ToString());
                                // Splices the new digits over the old ones and shifts the rest of
                                // the file. Example: stored 30 and file text "29" gives "30" in
                                // place of "29".
                                File.WriteAllBytes(f.FilePath, bytes.Take((int)pos).Concat(count).Concat(bytes.Skip((int)pos + actualLinesSkip[0].Length)).ToArray());
                            }
                        }
                    }
                    // The GenePix reader gets "mean" and the Agilent reader below gets "median" as
                    // their third argument.
                    loadPars.CodeBuildMethodForFileNames(files, "ReadGenePixGPR");
                    RCommands.ReadGenePixGPR(loadPars.ProcessArgs,
                                             loadPars.RawRName,
                                             files.Select(f => f.FilePath).ToArray(),
                                             "mean",
                                             isSingleChannel);
                }
                else
                {
                    loadPars.CodeBuildMethodForFileNames(files, "ReadAgilentTXT");
                    RCommands.ReadAgilentTXT(loadPars.ProcessArgs,
                                             loadPars.RawRName,
                                             files.Select(f => f.FilePath).ToArray(),
                                             "median",
                                             isSingleChannel);
                }
            }

            loadPars.UpdateProgress(75, Eng("Tratando amostras...",
                                                   "Treating samples..."));

            // Empty defaults are used when no dialog stored these options.
            string bgMethodIndex = loadPars.GetTreatmentOption("bgMethod", "");
            string normMethodIndex = loadPars.GetTreatmentOption("normMethod", "");
            string normExpMethodIndex = loadPars.GetTreatmentOption("normExpMethod", "");
            string cyclicMethodIndex = loadPars.GetTreatmentOption("cyclicMethod", "");
            string optionMA = loadPars.GetTreatmentOption("optionMA", "M");

            // Both scopes end before the method returns, disposing the temporary R variable and
            // the builder lock.
            using (var rName = RCommands.CreateTempVar("eset"))
            using (var builder = loadPars.CodeBuilder.LockAutoAppend())
            {
                RCommands.TreatLimma(loadPars.ProcessArgs, rName, loadPars.RawRName, bgMethodIndex,
                                                                         normExpMethodIndex,
                                                                         0,
                                                                         normMethodIndex,
                                                                         cyclicMethodIndex,
                                                                         optionMA);
                // Appends the treated result while the temporary variable still exists.
                loadPars.AppendSeriesData(rName);
            }


            return true;
        }
        #endregion
    }
}
