/*
 * Recognises GEO-style text files (SOFT files, series matrices and FTP file listings) and
 * generates R code that loads them. GetChecks yields one file check per format, each pairing a
 * validation method with an optional load method. Validation scans the text with regexes and fills
 * SoftDescriptor objects with header info, table start positions and row counts. It also collects
 * a bounded sample of probe names and ids, then finishGeoCheck demands some descriptor content
 * before generating dependencies. The load methods later walk the validated files, transfer their
 * metadata and emit R calls that read each table into a temporary variable and append it as series
 * or platform data.
 */
using GEAP.Classes.Base;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.Classes.Local.Base.IO.SpecialChecks;
using GEAP.Enums;
using GeapCommon.Properties;
using REnvironment.Objects;
using RGeapAPI.CodeGeneration;
using RGeapAPI.RGEAP;
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GEAP.StaticMethods;
using GEAP.RMachinery;
using GEAP.Statics;
using GEAP.Classes.Base.CodeGeneration;
using GeapCommon.Extensions;
using static GEAP.RMachinery.RCommands;

namespace GEAP.StaticMethods.Locals.FileChecking.Suppliers
{
    static class GEO
    {
        #region constants
        /// <summary>
        /// Metadata keys written by findProbeCols for Agilent SOFT files and read back in
        /// loadSingleSoft to pick the id and name-reference columns passed to
        /// TableSummarizeRowsByCol.
        /// </summary>
        internal const string SOFTIDCOLKEY = "idCol";
        internal const string SOFTNAMEREFCOLKEY = "nameRefCol";

        const string GEOIDKEY = "GEOID";

        /// <summary>
        /// Caps how many probe ids and names validation stores per file; it is also the base for
        /// the third tuple value of two formats in GetChecks (70 for the matrix, 100 for the file
        /// list).
        /// </summary>
        const int MAXSTOREPROBES = 100;

        const string SMPIDSKEY = "SMPIDS";
        #endregion constants

        /// <summary>
        /// Works only when the file path yields a probable GEO code. Samples need either a platform
        /// or a series association, and series need their platform. Annotation and platform files
        /// add no association. Every accepted type then gets an identifier dependency built from
        /// the code and the check parameters.
        /// </summary>
        public static void AddGEODependencies(InputFile inputFile)
        {
            if (InputFile.TryGetProbableGEOCode(inputFile.FilePath, out var geoCode))
            {
                switch (inputFile.InfoType)
                {
                    case FileCheck.InfoType.Sample:
                        {
                            inputFile.Dependencies.AddAlternatives(GeoAssociationDependency.FromID(geoCode, FileCheck.InfoType.Platform),
                                GeoAssociationDependency.FromID(geoCode, FileCheck.InfoType.Series));
                        }
                        break;
                    case FileCheck.InfoType.Series:
                        {
                            inputFile.Dependencies.Add(GeoAssociationDependency.FromID(geoCode, FileCheck.InfoType.Platform));
                        }
                        break;
                    case FileCheck.InfoType.Annotation:
                    case FileCheck.InfoType.Platform:
                        break;
                    // Unlike the breaks above, return skips the identifier dependency too, so
                    // unlisted info types get no dependencies at all.
                    default:
                        return;
                }

                inputFile.Dependencies.Add(GeoIdentifierDependency.FromGeoID(geoCode, inputFile.CheckParameters));
            }
        }

        /// <summary>
        /// Returns the checks for GEO.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<FileCheck> GetChecks()
        {
            #region SimpleOmnibusFormatText
            // Declared as InfoType.Other because one SOFT file can hold several record kinds;
            // loading uses each descriptor's own InfoType instead.
            yield return new GeoFileCheck("geo_soft", "Simple Omnibus Format in Text", FileCheck.InfoType.Other)
            {
                ValidationMethod = checkSOFT,
                FileLoadMethod = loadSoft,
                ["SOFT"] = "soft",
                ["SOFT (Anotação)".Lang("SOFT (Annotation)")] = ("Annotation", "annot"),
                ["SOFT"] = ("Text", "txt", 80),
            };
            #endregion SimpleOmnibusFormatText

            #region GEOSeriesMatrix
            yield return new GeoFileCheck("geo_gse_matrix", "Matriz de Série GEO".Eng("GEO series matrix"), FileCheck.InfoType.Series)
            {
                ValidationMethod = checkGSEMatrix,
                FileLoadMethod = loadGSEMatrix,
                ["Matriz GSE".Eng("GSE Matrix")] = ("Text", "txt", MAXSTOREPROBES - 30)
            };
            #endregion GEOSeriesMatrix

            #region FileListTxt
            // Has no FileLoadMethod, so a file listing is only recognised, never loaded.
            yield return new FileCheck("filelist_txt", "FTP File List", FileCheck.InfoType.Other, FileCheck.DataSource.GEO)
            {
                ValidationMethod = checkFileList,
                ["Lista de Arquivos".Lang("File Listing")] = ("Text", "txt", MAXSTOREPROBES),
            };
            #endregion
        }

        static ValidationStatus checkFileList(InputFile inputFile)
        {
            // Both conditions must hold: the base name is filelist.txt in any case, and the first
            // line starts with the archive header. An empty file compares against "" and is
            // rejected.
            if (!inputFile.BaseFileName.Equals("filelist.txt", StringComparison.OrdinalIgnoreCase) || !File.ReadLines(inputFile.FilePath).FirstOrDefaultValue("").StartsWith("#Archive/File\tName", StringComparison.OrdinalIgnoreCase))
                return ValidationStatus.None;
            return ValidationStatus.Validated;
        }

        /// <summary>
        /// Reads the series header block, then the optional sample block, then the data table.
        /// Every line must come in that order, because each ReadWhileMatch stops at the first
        /// non-matching line.
        /// </summary>
        static ValidationStatus checkGSEMatrix(GeoInputFile inputFile)
        {
            if (inputFile.CheckIsBinary()) return ValidationStatus.None;

            if (!hasMinimumLineCount(inputFile)) return ValidationStatus.None;

            var reader = new TextFileReader(inputFile);

            // Series lines carry one quoted value, e.g. `!Series_title<TAB>"Some title"`, and the
            // quotes are excluded from the value group.
            var matchSeriesInfo = new Regex(@"^(?<key>!Series_.+?)\t\""(?<value>.*?)\""$");

            var firstMatch = reader.PeekLines(1).First();
            // Returning None rather than Misformatted lets other checks claim files that do not
            // start with a series title line.
            if (firstMatch is null || !matchSeriesInfo.IsMatch(firstMatch) || !firstMatch.StartsWithIgCase("!Series_title"))
                return ValidationStatus.None;

            // Repeated keys, such as several summary lines, are grouped into one list per key,
            // compared case-insensitively.
            var seriesInfo = reader.ReadWhileMatch(matchSeriesInfo)
                .Select(m => new { InfoKey = m.Groups["key"].Value, InfoValue = m.Groups["value"].Value })
                .ToList()
                .ToKeyListDictionary(inf => inf.InfoKey, StringComparer.OrdinalIgnoreCase);

            // A file that looks like a matrix but has no series accession is reported as
            // Misformatted.
            if (!seriesInfo.TryGetValue(CheckHelpers.PrependInfoKey(FileCheck.InfoType.Series, "geo_accession"), out var seriesGeoAccInfos))
                return ValidationStatus.Misformatted;

            // When the accession key repeats, only its first value is used.
            string seriesGeoAcc = seriesGeoAccInfos.First().InfoValue;

            var seriesDesc = new GeoInputFile.SoftDescriptor(inputFile, seriesGeoAcc);

            var infoValue = seriesInfo.SelectMany(kv => kv.Value);
            foreach (var inf in infoValue)
                seriesDesc.AppendInfo(inf.InfoKey, inf.InfoValue);
            seriesDesc.Update();

            // The value group spans from the first quote to the last, so it holds every
            // tab-separated quoted column, one per sample.
            var matchSampleInfo = new Regex(@"^(?<key>!Sample_.+?)\t(?<value>\"".*?\"")$");

            var sampleInfo = reader.ReadWhileMatch(matchSampleInfo)
                .Select(m => new { InfoKey = m.Groups["key"].Value, InfoValues = m.Groups["value"].Value.Split('\t') })
                .ToList()
                .ToKeyListDictionary(inf => inf.InfoKey, StringComparer.OrdinalIgnoreCase);

            // Sample descriptors are built only if every sample row has the same column count, so
            // indexing by column position below cannot run past a row. For example, an accession
            // row `"GSM1"<TAB>"GSM2"` creates two descriptors, and each receives column 0 or
            // column 1 of every other sample row.
            if (sampleInfo.Values.SelectMany(infLs => infLs)
                .AllEqual(inf => inf.InfoValues.Length) && sampleInfo.TryGetValue(CheckHelpers.PrependInfoKey(FileCheck.InfoType.Sample, "geo_accession"), out var sampleGeoAccInfos))
            {
                var sampleDesc = sampleGeoAccInfos.First().InfoValues
                    .Select(inf => new GeoInputFile.SoftDescriptor(inputFile, inf.Trim('\"')))
                    .ToArray();

                foreach (var inf in sampleInfo.Values.SelectMany(infLs => infLs))
                {
                    for (int index = 0; index < sampleDesc.Length; index++)
                        sampleDesc[index].AppendInfo(inf.InfoKey, inf.InfoValues[index].Trim('\"'));
                }

                foreach (var desc in sampleDesc) desc.Update();
            }

            // The sample block must be followed directly by the table begin marker.
            if (!reader.ReadLine().Equals("!series_matrix_table_begin", StringComparison.OrdinalIgnoreCase)) return ValidationStatus.Misformatted;

            // The position is taken before the header row is read, so reading from TableStartPos
            // starts at the column headers.
            seriesDesc.TableStartPos = reader.Position;
            seriesDesc.SetColumnHeadersRow(reader.ReadLine());

            var toAddProbes = true;
            // DataRowCount counts every table row, but probe names stop being stored once
            // MAXSTOREPROBES (100) are held. The first column of each row is the probe id, with
            // its quotes stripped.
            foreach (var line in reader.ReadUntilEquals("!series_matrix_table_end"))
            {
                if (toAddProbes && line.TryGetElementAtSplit('\t', 0, out var probeIdName))
                {
                    inputFile.ProbeIdListNames.Add(probeIdName.Trim('\"'));
                    if (inputFile.ProbeIdListNames.Count >= MAXSTOREPROBES)
                        toAddProbes = false;
                }
                seriesDesc.DataRowCount++;
            }

            return finishGeoCheck(inputFile);
        }

        /// <summary>
        /// Processes a sequence of records, each made of a `^TYPE = accession` header, `!` info
        /// lines, `#` column descriptions and an optional table. One descriptor is filled per
        /// record until no further header is found.
        /// </summary>
        static ValidationStatus checkSOFT(GeoInputFile inputFile)
        {
            if (inputFile.CheckIsBinary()) return ValidationStatus.None;

            if (!hasMinimumLineCount(inputFile)) return ValidationStatus.None;

            // Matches record headers such as `^SAMPLE = GSM1`.
            var objSoftType = new Regex(@"^\^(?<type>SERIES|SAMPLE|PLATFORM|DATABASE|Annotation) = (?<geo_accession>\w+?)$");

            var reader = new TextFileReader(inputFile);
            // When several header lines follow one another, the last one starts the record; a file
            // that does not begin with a header is not SOFT.
            var firstMatch = reader.ReadWhileMatch(objSoftType).LastOrDefault();
            if (firstMatch is null) return ValidationStatus.None;

            // Info lines look like `!Sample_title = value`: an uppercase letter, a part without
            // underscores, an underscore, then a key part without spaces.
            var infoRegex = new Regex(@"^(?<key>\![A-Z][^_]+?_[^ ]+?) = (?<value>.*?)$", RegexOptions.Compiled);

            var toAddProbes = true;
            while (reader.HasLines)
            {
                var objType = firstMatch.Groups["type"].Value.SemiCapitalize();
                var softDesc = new GeoInputFile.SoftDescriptor(inputFile, firstMatch.Groups["geo_accession"].Value);

                #region Info
                foreach (Match l in reader.ReadWhileMatch(infoRegex))
                    softDesc.AppendInfo(l.Groups["key"].Value, l.Groups["value"].Value);

                //Reading column information
                foreach (Match colInfo in reader.ReadWhileMatch(new Regex(@"^(?<key>#.+?) = (?<value>.*?)$")))
                    softDesc.ColumnsInfo[colInfo.Groups["key"].Value.Substring(1)] = colInfo.Groups["value"].Value;

                #endregion Info

                // Table markers are built from the lowercased record type, e.g.
                // `!platform_table_begin`; a record without the marker has no table.
                if (reader.ReadWhileEquals($"!{objType.ToLowerInvariant()}_table_begin").Any())
                {
                    softDesc.TableStartPos = reader.Position;
                    int? probeColNamesInd = null; int? probeColIdsInd = null;

                    // The header row is the first line containing a tab; without one, no headers
                    // are set and both probe column indexes stay null.
                    var colHeaders = reader.ReadWhileContainsString("\t").FirstOrDefault();
                    if (colHeaders != null)
                    {
                        softDesc.SetColumnHeadersRow(colHeaders);
                        if (toAddProbes)
                            findProbeCols(softDesc, out probeColNamesInd, out probeColIdsInd);
                    }

                    foreach (var line in reader.ReadUntilEquals($"!{objType.ToLowerInvariant()}_table_end"))
                    {
                        if (toAddProbes)
                        {
                            if (line.TryGetElementAtSplit('\t', probeColNamesInd, out var probeIdName))
                                inputFile.ProbeIdListNames.Add(probeIdName);
                            if (line.TryGetElementAtSplit('\t', probeColIdsInd, out var probeId))
                                inputFile.ProbeIdListIds.Add(probeId);

                            if (inputFile.ProbeIdListIds.Count > MAXSTOREPROBES || inputFile.ProbeIdListNames.Count > MAXSTOREPROBES)
                                toAddProbes = false;
                        }
                        softDesc.DataRowCount++;
                    }
                    reader.SkipLines(1); //Separator line (the table's end; records without a table are not followed by one)
                }

                softDesc.Update();

                // A missing next header means the end of the file or unrecognised content, and the
                // loop ends.
                var nextMatchNull = reader.ReadWhileMatch(objSoftType).LastOrDefault();
                if (nextMatchNull is null) break;
                // Once a record with full content has been read and at least one probe stored,
                // later records add no probes. In a family file, the probes therefore come from
                // its first full table.
                if (toAddProbes && softDesc.HasFullContent && addingProbesFinished())
                    toAddProbes = false;
                firstMatch = nextMatchNull;
            }

            return finishGeoCheck(inputFile);

            // When the ID column is described as Agilent, the source becomes Agilent, and with all
            // five expected columns ids come from SPOT_ID and names from GB_ACC. Metadata keys are
            // set only for indexes above 0, and without those columns nothing is collected.
            // Non-Agilent tables take names from column 0 and no ids.
            void findProbeCols(GeoInputFile.SoftDescriptor descriptor, out int? probeColNamesInd, out int? probeColIdsInd)
            {
                probeColIdsInd = null;
                if (descriptor.ColumnsInfo.TryGetValue("ID", out var idAttrInfo) && idAttrInfo.StartsWithIgCase("Agilent "))
                {
                    inputFile.Source = FileCheck.DataSource.Agilent;
                    if (descriptor.ColumnNames.ContainsAll("ID", "COL", "ROW", "SPOT_ID", "GB_ACC"))
                    {
                        probeColIdsInd = descriptor.ColumnNames.FirstIndexOf("SPOT_ID");
                        probeColNamesInd = descriptor.ColumnNames.FirstIndexOf("GB_ACC");

                        if (probeColIdsInd > 0)
                            inputFile.MetaData.Set(SOFTIDCOLKEY, "SPOT_ID");

                        if (probeColNamesInd > 0)
                            inputFile.MetaData.Set(SOFTNAMEREFCOLKEY, "GB_ACC");
                    }
                    else
                        probeColNamesInd = null;
                }
                else
                    probeColNamesInd = 0;
            }

            // True as soon as any probe id or name has been stored.
            bool addingProbesFinished() => (inputFile.ProbeIdListIds.Count + inputFile.ProbeIdListNames.Count) > 0;
        }

        /// <summary>
        /// Misformatted unless some descriptor has metadata or full content. In test mode the
        /// header info of the first descriptor of each info type is copied to AttachedInfo, and
        /// later types overwrite shared keys.
        /// </summary>
        static ValidationStatus finishGeoCheck(GeoInputFile inputFile)
        {
            if (!inputFile.Descriptors.Any(desc => desc.HasMetaData || desc.HasFullContent)) return ValidationStatus.Misformatted;

            inputFile.GenerateDependencies();

            if (inputFile.CheckParameters.TestMode)
            {
                foreach (var softDesc in inputFile.Descriptors.DistinctBy(d => d.InfoType))
                    foreach (var inf in softDesc.HeaderInfo)
                        inputFile.AttachedInfo[inf.Key] = inf.Value;
            }

            return ValidationStatus.Validated;
        }

        /// <summary>
        /// Files with fewer than five lines are rejected by both the matrix and SOFT checks.
        /// </summary>
        static bool hasMinimumLineCount(InputFile inputFile)
        {
            return takeFirstLines(inputFile).HasAtLeast(5);
        }

        static bool loadGSEMatrix(IEnumerable<GeoInputFile> files, FileLoadPars loadPars)
        {
            // Progress is a percentage: file i reports i / (n / 100). For 4 files that gives 0,
            // 25, 50 and 75.
            double countUnit = files.Count() / 100d;
            int currProg = 0;

            foreach (var file in files)
            {
                var fileName = file.AccessionID.OrIfEmpty(file.DisplayName);
                loadPars.UpdateProgress(currProg / countUnit, $"Carregando matriz de série ({fileName})".Eng($"Loading series matrix ({fileName})"));
                file.TransferMetadata(loadPars.GeoData);
                // Metadata is transferred for every file, but only files with full content are
                // read into a temporary eset and appended as series data.
                if (file.HasFullContent)
                    using (var tempEset = CreateTempVar("eset"))
                    {
                        loadPars.CodeBuildMethodForFileNames(file, "ReadGEOSeriesMatrix");
                        ReadGSEMatrix(tempEset, file.FilePath, true);
                        using (loadPars.CodeBuilder.LockAutoAppend())
                            loadPars.AppendSeriesData(tempEset, false);
                    }
                currProg++;
            }

            return true;
        }

        /// <summary>
        /// For each file, metadata is transferred first. The data is loaded only when the file has
        /// full content and a non-empty target R object name, using the multi-record path when it
        /// holds several SOFT contents.
        /// </summary>
        static bool loadSoft(IEnumerable<GeoInputFile> files, FileLoadPars loadPars)
        {
            double countUnit = files.Count() / 100d;
            int currProg = 0;

            foreach (var file in files)
            {
                void loadMetaData(GeoInputFile file)
                {
                    file.TransferMetadata(loadPars.GeoData);
                }

                void loadSingleSoft(GeoInputFile file, string targetObj)
                {
                    using var tempSoftObj = CreateTempVar($"mat.soft");
                    loadPars.CodeBuildMethodForFileNames(file, "ReadSOFT");
                    ReadSOFTData(tempSoftObj, Directories.AdjustPath(file.FilePath, false));
                    using (loadPars.CodeBuilder.LockAutoAppend())
                    {
                        // The id column key is present only when findProbeCols found SPOT_ID at an
                        // index above 0.
                        if (file.Source == FileCheck.DataSource.Agilent && file.MetaData.TryGet(SOFTIDCOLKEY, out string idCol, false))
                        {
                            //Filling colID
                            if (!loadPars.GetSelectedFilesDependingOn<GeoInputFile>(file).TryGetFirst(l => l.InfoType == FileCheck.InfoType.Series, out var seriesFile) || file.FullSampleCount != seriesFile.FullSampleCount)
                            {
                                string nameRefCol = file.MetaData.Get(SOFTNAMEREFCOLKEY, default(string));
                                TableSummarizeRowsByCol(tempSoftObj, tempSoftObj, idCol, nameRefCol);
                            }
                        }

                        assignSoftData(file, tempSoftObj, targetObj, file.AccessionID);
                    }
                }

                void loadMultiSoft(GeoInputFile file, string targetObj)
                {
                    // Numbering the variable by the progress counter gives each file a distinct
                    // temporary name.
                    using var tempSoftObj = CreateTempVar($"dt.soft{currProg + 1}");
                    // If the eset variable already exists in R, the multi-SOFT file is read into
                    // the temporary variable and merged into it; otherwise it is read straight
                    // into the eset name.
                    bool esetExists = RVarExists(loadPars.ESetRName);
                    string esetName = esetExists ? tempSoftObj.Name : loadPars.ESetRName;
                    loadPars.CodeBuilder.AppendCodeLine(new RCodeArgumentsAssignment(esetName, "read.multisoft.file", new AppendFilesArgument("filename", file)));
                    if (esetExists)
                        loadPars.CodeBuilder.AppendCodeLine(new RCodeDirectAssign(loadPars.ESetRName, FormatCommand.MergeESets(loadPars.ESetRName, esetName)));

                    // Each full-content record's table is read from its recorded start position
                    // for exactly its counted rows, then assigned by that record's own GEO ID.
                    foreach (var softDesc in file.Descriptors.Where(desc => desc.HasFullContent))
                    {
                        ReadTxtTableAtBytePos(tempSoftObj, Directories.AdjustPath(file.FilePath), softDesc.TableStartPos, softDesc.DataRowCount);

                        assignSoftData(file, tempSoftObj, targetObj, softDesc.GeoID);
                    }
                }

                void assignSoftData(GeoInputFile file, string varSoft, string targetObj, string geoID)
                {
                    // Types other than those listed are not appended.
                    switch (file.Descriptors.FirstOrDefault(d => d.GeoID == geoID)?.InfoType ?? file.InfoType) // a family SOFT holds platform and sample tables
                    {
                        case FileCheck.InfoType.Series:
                            loadPars.AppendSeriesData(varSoft, false);
                            break;
                        case FileCheck.InfoType.Sample:
                            // Keeps only the first column, renamed to the GEO ID, and preserves
                            // the row names.
                            AssignVariable(varSoft, $"data.frame({geoID}=" + varSoft + "[,1L], " + "row.names=rownames(" + varSoft + ")) ");
                            loadPars.AppendSeriesData(varSoft, false);
                            break;
                        case FileCheck.InfoType.Annotation:
                        case FileCheck.InfoType.Platform:
                            loadPars.AppendPlatformData(varSoft);
                            break;
                    }
                }

                loadPars.UpdateProgress(currProg / countUnit, $"Carregando arquivo SOFT ({file.DisplayName})".Eng($"Loading SOFT file ({file.DisplayName})"));

                loadMetaData(file);
                if (file.HasFullContent && file.GetTargetRObjectName() is string targetObj && !string.IsNullOrEmpty(targetObj))
                {
                    if (file.HasMultipleSOFTContents)
                        loadMultiSoft(file, targetObj);
                    else
                        loadSingleSoft(file, targetObj);
                }
                currProg++;
            }

            return true;
        }

        static IEnumerable<string> takeFirstLines(InputFile inputFile)
        {
            return File.ReadLines(inputFile.FilePath).Take(5);
        }
    }

}
