/*
 * Registers a file check for tab-separated numeric matrices in .txt or .tsv files, and supplies
 * its validator, parameter dialog and loader. The validator reads the file, decides whether it can
 * be read at all, and sets its info type to Series, Sample or Other. The dialog must run before
 * the loader: the dialog stores four treatment choices in the shared FileLoadPars, and the loader
 * reads them back by the same keys. The loader reads the files into an R object, runs the limma
 * treatment into a temporary R variable, and appends the result as series data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.Enums;
using GEAP.Forms.Dialog.RawTreatment;
using GEAP.InternalOptions;
using GEAP.RMachinery;
using GeapCommon.Extensions;
using GeapCommon.Text;
using GeapSDK.Classes.Internal;
using GeapSDK.Language;
using REnvironment.Objects;
using REnvironment.Utilities;

namespace GEAP.StaticMethods.Locals.FileChecking.Suppliers {
    internal static class General {
        #region Suppliers

        /// <summary>
        /// Yields a single check; the indexer entries register the accepted extensions under their
        /// display names.
        /// </summary>
        public static IEnumerable<FileCheck> GetChecks() {
            // Generic series matrix
            yield return new GenericMatrixCheck(
                ID: "generic_mat",
                Title: LanguageManaging.Eng("Matriz Genérica", "Generic matrix"),
                BaseInfoType: FileCheck.InfoType.Other,
                DataSource: FileCheck.DataSource.Other) {
                ValidationMethod = checkGenericMatrix,
                FileLoadDialog = dialogGenericMat,
                FileLoadMethod = loadGenericMat,
                // Supported extensions
                ["Text"] = ("Text", "txt", -1),
                ["TSV"] = ("TSV", "tsv")
            };
        }
        #endregion
        #region Handlers

        /// <summary>
        /// The first line sets the expected column count, and the next 50 lines must all have that
        /// same tab count. A file with fewer than 50 data lines gets None even when its shape is
        /// right. File.ReadLines is lazy, so each enumeration below reads the file again from its
        /// start.
        /// </summary>
        private static ValidationStatus checkGenericMatrix(GenericMatrixFile inputFile) {

            IEnumerable<string> lines = File.ReadLines(inputFile.FilePath);
            // Check if the first row is filled with tabbed columns
            int columns = lines.First().Split('\t').Length;

            // Example: a header with 4 columns followed by 50 rows like "p1\t1.2\t-3\t5" is
            // Validated with Series. The same rows with only 2 columns give Sample, and any row
            // with a non-numeric cell gives Other.
            string[] sample = lines.Skip(1).Take(50).ToArray();
            // Assert the code will run
            if (!sample.All(l => l.Split('\t').Length == columns) || sample.Length < 50)
                return ValidationStatus.None;

            // Check if there they provide row names
            inputFile.ResetInfoType(sample.All(l => _probeMatch.IsMatch(l)) ? columns > 2 ? FileCheck.InfoType.Series : FileCheck.InfoType.Sample : FileCheck.InfoType.Other);
            return ValidationStatus.Validated;
        }
        /// <summary>
        /// Matches a line whose first field has no tabs, followed by one or more tab-separated
        /// values. Each value may start with a minus sign and may contain only digits, dots and
        /// commas, so a value such as 1e-5 or NA makes the line fail.
        /// </summary>
        private static readonly Regex _probeMatch = new Regex(@"^(?<probe>[^\t\r\n]+?)(?:\t\-?[\d.,]+?)+?$", RegexOptions.Compiled);

        /// <summary>
        /// Each group holds finalSize consecutive bytes, and each sum becomes one character in
        /// 0-9A-Z through sum % 36. Example: a group summing to 400 gives 400 % 36 = 4, which is
        /// '4'. The number of characters equals the number of groups.
        /// </summary>
        internal static string GroupNameFromSummarizedProbes(IEnumerable<string> probes, int finalSize = 8) {
            string hashed = StringCrypt.HashSummarize<System.Security.Cryptography.SHA1Managed>(probes, true).Replace("-", "");
            byte[] byte_r = Encoding.UTF8.GetBytes(hashed);
            // Distribute the elements in the collection in the most appropriate size of iterations
            return new string(byte_r.RepeatSequence(finalSize / byte_r.Length)
                // Divide the total collection into parts, summing up the last elements 
                .GroupBy((b, i) => i / finalSize)
                .Select(g => g.Sum(b => b))
                .Select(i => "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"[i % "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length]).ToArray());
        }



        /// <summary>
        /// Rewinds the stream, rejects streams shorter than 8 bytes, and then requires the TIFF
        /// byte-order mark "II" (0x49) or "MM" (0x4D) followed by the 16-bit value 42. The stream
        /// is left two bytes past the mark.
        /// </summary>
        private static bool isTiff(Stream stm) {
            ushort readShort(Stream stream, bool isThisIntel) {
                byte[] b = new byte[2];
                stream.Read(b, 0, b.Length);
                return toShort(isThisIntel, b[0], b[1]);
            }
            // Intel order is little-endian, so b1 is the high byte. Both 0x2A,0x00 with
            // isThisIntel and 0x00,0x2A without it give 42.
            ushort toShort(bool isThisIntel, byte b0, byte b1) {
                if (isThisIntel)
                    return (ushort) ((b1 << 8) | b0);
                return (ushort) ((b0 << 8) + b1);
            }
            stm.Seek(0, SeekOrigin.Begin);
            if (stm.Length < 8)
                return false;
            byte[] b = new byte[2];
            stm.Read(b, 0, b.Length);
            if (b[0] != b[1] || (b[0] != 0x49 && b[0] != 0x4d))
                return false;
            bool isIntel = b[0] == 0x49;
            if (readShort(stm, isIntel) != 42)
                return false;
            return true;
        }

        /// <summary>
        /// Returns false without storing anything when the dialog is not confirmed with OK.
        /// </summary>
        private static bool dialogGenericMat(IEnumerable<InputFile> files, FileLoadPars loadPars) {
            using (var tD = TreatmentLimmaSingle.CreateDialogForMatrix()) {
                if (tD.ShowDialog() == DialogResult.OK) {
                    string
                        bgMethod = tD.BgCorrection,
                        normMethod = tD.NormMethod,
                        normExpMethod = tD.NormExpMethod,
                        cyclicMethod = tD.CyLoessMethod;

                    // Save parameters
                    loadPars.Append("bgMethod", bgMethod);
                    loadPars.Append("normMethod", normMethod);
                    loadPars.Append("normExpMethod", normExpMethod);
                    loadPars.Append("cyclicMethod", cyclicMethod);

                    return true;
                }
            }
            return false;
        }
        private static bool loadGenericMat(IEnumerable<InputFile> files, FileLoadPars loadPars) {
            loadPars.UpdateProgress(5, LanguageManaging.Eng("Carregando módulos...", "Loading modules..."));
            loadPars.TransferParsToR();

            loadPars.UpdateProgress(50, LanguageManaging.Eng("Carregando matriz de série...", "Loading the series matrix..."));
            loadPars.CodeBuildMethodForFileNames(files, "ReadTXT2ESet");
            RCommands.ReadTXT2ESet(loadPars.ProcessArgs, loadPars.RawRName, files.Select(f => f.FilePath));
            loadPars.UpdateProgress(75, LanguageManaging.Eng("Tratando amostras...", "Treating the samples..."));

            // Retrieve the parameters saved at LoadDialogMethod
            string bgMethod = loadPars.GetFirst("bgMethod"),
                normMethod = loadPars.GetFirst("normMethod"),
                normExpMethod = loadPars.GetFirst("normExpMethod"),
                cyclicMethod = loadPars.GetFirst("cyclicMethod");

            // The temporary variable and the auto-append lock last only through the treatment and
            // the append of its result.
            using (RTempVar treated = RCommands.CreateTempVar("treatedESet"))
            using (loadPars.CodeBuilder.LockAutoAppend()) {

                RCommands.TreatLimma(loadPars.ProcessArgs, treated, loadPars.RawRName, bgMethod, normExpMethod, 0d, normMethod, cyclicMethod);
                loadPars.AppendSeriesData(treated, false);
            }
            loadPars.CleanRPars();
            return true;
        }
        #endregion
    }
}
