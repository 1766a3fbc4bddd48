/*
 * Registers one check for GenePix result files, along with its validation and load dialog.
 * GetChecks yields a FileCheck wired to genepixCheck for validation, to DialogGenePix before
 * loading, and to Agilent.LoadAgilentSamples for the load itself. genepixCheck finds the column
 * header row that holds an "ID" column. It records probe ids, the channel type and the header line
 * count on the InputFile and adds platform and annotation probe dependencies.
 */
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.Enums;
using GeapCommon.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GEAP.StaticMethods.Locals.Biobase;
using System.Text.RegularExpressions;

namespace GEAP.StaticMethods.Locals.FileChecking.Suppliers
{
    internal static class GenePix
    {
        /// <summary>
        /// Holds the header line count to use instead of the declared one; genepixCheck sets it
        /// only when the "ID" row had to be found by the fallback search.
        /// </summary>
        internal const string CORRECTSKIPLINESKEY = "correctedSkipLines";
        public static IEnumerable<FileCheck> GetChecks()
        {
            // Being an iterator, this builds a new check each time the sequence is enumerated.
            yield return new FileCheck(
                "genepix_gpr",
                "GenePix Results",
                FileCheck.InfoType.Sample,
                FileCheck.DataSource.GenePix)
            {
                ValidationMethod = genepixCheck,
                FileLoadDialog = DialogGenePix,
                FileLoadMethod = Agilent.LoadAgilentSamples,
                ["GPR"] = ("gpr", 10),
            };
        }

        /// <summary>
        /// <para>Checks a file with reported GenePix GPR format.</para>
        /// <para>https://support.moleculardevices.com/s/article/GenePix-Results-GPR-file-format </para>
        /// </summary>
        private static ValidationStatus genepixCheck(InputFile inputFile)
        {
            // Lines are read lazily, so each query below enumerates the file again from its first
            // line.
            IEnumerable<string> lines = File.ReadLines(inputFile.FilePath);
            // A file with fewer than 20 lines, or whose first line does not start with "ATF", is
            // not this format and gets None.
            if (!lines.HasAtLeast(20) || !lines.First().StartsWith("ATF")) return ValidationStatus.None;

            string secondLine = lines.Skip(1).First();
            // The first tab-separated field of the second line is the number of header lines; for
            // "27\t43" that is 27, and a non-numeric field makes the file Corrupt.
            if (!int.TryParse(secondLine.Split('\t')[0], out int headLinesCount)) return ValidationStatus.Corrupt;

            // The column header row follows the first two lines and the header lines, so a count
            // of 27 gives index 29.
            int groupOfAttributesLineNum = headLinesCount + 2;
            string[] headerCells = lines.Skip(groupOfAttributesLineNum).First().Split('\t');
            string[] headerAtts = headerCells.Select(c => c.Trim(new char[] { '"' })).ToArray();

            int idCol = Array.IndexOf(headerAtts, "ID");
            if (idCol == -1)
            {
                string hdr = lines.First();
                // The fallback runs only when the first line has as many tab-separated fields as
                // the header row.
                if (hdr.Count(c => c == '\t') + 1 == headerAtts.Length)
                {
                    var txtStripped = hdr.TrimEnd('\t');
                    // It also needs the first line, once its trailing tabs are stripped, to hold
                    // exactly two fields.
                    if(txtStripped.Count(c=> c == '\t') == 1)
                    {
                        //Look at the first 20 lines after the uncertain header and count how many follow the expected pattern of at most 4 columns.
                        groupOfAttributesLineNum = lines.Take(groupOfAttributesLineNum + 20).TakeWhile(l => l.TrimEnd('\t').Count(c => c == '\t') <= 3).Count();
                        // The count from the line above is the index of the first line with more
                        // than four fields, and that line is taken as the header row.
                        headerAtts = lines.Skip(groupOfAttributesLineNum).First().Split('\t').Select(c => c.Trim(new char[] { '"' })).ToArray();
                        idCol = Array.IndexOf(headerAtts, "ID");
                        // Two is subtracted to match the headLinesCount convention: a header found
                        // at index 31 stores 29.
                        if (idCol != -1) inputFile.MetaData.Set(CORRECTSKIPLINESKEY, groupOfAttributesLineNum - 2);
                    }
                }
            }
            // No "ID" column, even after the fallback, makes the file Misformatted.
            if (idCol == -1) return ValidationStatus.Misformatted;
            //When a property in a header uses a "=" as signal, it means it has a specific item, like the Wavelength, and other this sort of attributes.
            Dictionary<string, string> attrs = lines.Skip(2).Take(headLinesCount)
                .Select(l => l.Trim(new char[] { '"' }).Split(new char[] { '=' }))
                .DistinctBy(lsp => lsp[0])
                .ToDictionary(lsp => lsp.First(), lsp => lsp.Last(), StringComparer.OrdinalIgnoreCase);

            // The attributes come from the header lines, each split at '=' with the first piece as
            // key and the last as value. Repeated keys keep their first occurrence, and lookups
            // ignore case.
            int channelCount = 1;
            if (attrs.TryGetValue("Wavelengths", out string wavs) || attrs.TryGetValue("RatioFormulation", out wavs) || attrs.TryGetValue("RatioFormulations", out wavs))
            {
                // Each run of two or more digits counts as one channel: "635\t532" gives 2. Any
                // count other than 1, including 0, is later recorded as Dual.
                channelCount = Regex.Matches(wavs, "(\\d\\d+)").Count;
            }

            // At most 100 data rows after the header are read, taking the ID column value with its
            // quotes removed.
            foreach (string l in lines.Skip(groupOfAttributesLineNum + 1).Take(100)
                .Select(l => l.Split('\t')[idCol].Trim(new char[] { '"' })))
            {
                inputFile.ProbeIdListNames.Add(l);
            }

            inputFile.Dependencies.Add(new ProbesDependency(false, FileCheck.InfoType.Platform)
            {
                RenameGroupOnSolve = RenameGroupOnSolve.TargetToSelf
            });
            addPlatformSupplDependency(inputFile, ProbeDependencyType.ProbeName);


            inputFile.MetaInfo.Set(Manufacturer.GenePix);
            inputFile.MetaInfo.Set(channelCount==1 ? ChannelType.Single : ChannelType.Dual);
            // This is the declared count from the second line, not the corrected one.
            inputFile.MetaData.Set("headLinesCount", headLinesCount);
            return ValidationStatus.Validated;
        }
        /// <summary>
        /// The annotation dependency resolves its URL only when solved, and it gives an empty
        /// string when GeoWeb finds no supplementary URL for the file path.
        /// </summary>
        private static void addPlatformSupplDependency(InputFile inputFile, ProbeDependencyType probeDepType)
        {
            inputFile.Dependencies.Add(new ProbesDependency(false, FileCheck.InfoType.Annotation)
            {
                WebSolver = new WebDependencySolver(() =>
                {
                    if (!GeoWeb.TryGetPlatformSupplURL(inputFile.FilePath, out string result))
                        return string.Empty;
                    return result;
                }),
                ProbeFieldType = probeDepType,
            });
        }

        /// <summary>
        /// Reuses the Limma dialog, sets the GenePix manufacturer only when that dialog returns
        /// true, and passes its result through unchanged.
        /// </summary>
        internal static bool DialogGenePix(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            bool showDlg = Agilent.DialogLimma(files, loadPars);
            if (showDlg)
            {
                loadPars.SetEnumParameter(Manufacturer.GenePix);
            }
            return showDlg;
        }
    }
}
