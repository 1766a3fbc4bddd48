/*
 * Recognises a tab-separated numeric text matrix as a generic source and loads it through R.
 * GetChecks wires checkGenericMatrix as the content check, dialogGenericMat to collect
 * preprocessing options into a FileLoadPars, and loadGenericMat to run the R import. The dialog
 * must run before the loader, because the loader's R command refers to the option names the dialog
 * appends.
 */
using GEAP.IO;
using PopupControl;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GEAP.FileChecking.Types
{
    internal static class General
    {
        #region Dependency checks

        public static IEnumerable<FileCheck> GetChecks()
        {
            yield return new FileCheck("generic_mat", LanguageManaging.Eng("Matriz Genérica", "Generic matrix"), FileCheck.InfoType.Outros, FileCheck.DataSource.Other)
            {
                ValidationMethod = checkGenericMatrix,
                Extensions = FileExtension.Create("Texto", "txt", 10),
                FileLoadDialog = dialogGenericMat,
                FileLoadMethod = loadGenericMat
            };
        }

        /// <summary>
        /// Validates only when the 50 rows after the header all have the header's field count, so a
        /// file with fewer than 51 lines returns None. A failed shape check still returns
        /// Validated, with InfoType set to Outros.
        /// </summary>
        private static ValidationStatus checkGenericMatrix(InputFile inputFile)
        {
            // File.ReadLines is lazy and reopens the file for each enumeration, so First and Skip
            // below each read from the start.
            IEnumerable<string> lines = File.ReadLines(inputFile.FilePath);
            int columns = lines.First().Split('\t').Length;
            string[] valLines = lines.Skip(1).Take(50).ToArray();

            if (valLines.All(l => l.Split('\t').Length == columns) && valLines.Length >= 50)
            {
                // A row matches when a non-empty label is followed by fields made only of digits,
                // dots and commas: "p1\t5.2\t7,1" matches, but "p1\tNA" does not.
                Regex probeMatch = new Regex(@"^(?<probe>[^\t\r\n]+?)(?:\t[\d.,]+?)+?$",
                                             RegexOptions.Compiled);

                // Header "ID\tS1\tS2" gives columns = 3, so numeric rows make the file Amostra;
                // "ID\tS1" makes it Série.
                inputFile.InfoType = valLines.All(l => probeMatch.IsMatch(l)) ?
                        columns > 2 ? FileCheck.InfoType.Amostra : FileCheck.InfoType.Série
                        : FileCheck.InfoType.Outros;

                return ValidationStatus.Validated;
            }

            return ValidationStatus.None;
        }

        private static bool isTiff(Stream stm)
        {
            ushort readShort(Stream stream, bool isThisIntel)
            {
                byte[] buffer = new byte[2];
                stream.Read(buffer, 0, buffer.Length);
                return toShort(isThisIntel, buffer[0], buffer[1]);
            }

            ushort toShort(bool isThisIntel, byte b0, byte b1)
            {
                if (isThisIntel)
                {
                    return (ushort)((b1 << 8) | b0);
                }
                else
                {
                    return (ushort)((b0 << 8) | b1);
                }
            }

            stm.Seek(0, SeekOrigin.Begin);

            if (stm.Length < 8)
            {
                return false;
            }

            byte[] byteOrder = new byte[2];

            stm.Read(byteOrder, 0, byteOrder.Length);

            if ((byteOrder[0] != byteOrder[1]) ||
                ((byteOrder[0] != 0x49) && (byteOrder[0] != 0x4D)))
            {
                return false;
            }

            bool isThisIntel = (byteOrder[0] == 0x49);

            if (readShort(stm, isThisIntel) != 42)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region File loading

        /// <summary>
        /// On OK, appends the four choices under keys that match the bare identifiers passed to
        /// treatLimma in loadGenericMat. Cancelling returns false and leaves loadPars untouched.
        /// </summary>
        private static bool dialogGenericMat(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            using (var filtDialog = Dialogs.RAW.TreatmentLimmaSingle.CreateDialogForMatrix())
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
        /// Reads only the first file. The scripts run first and the options are transferred before
        /// treatLimma references them.
        /// </summary>
        private static bool loadGenericMat(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // open read functions
            loadPars.UpdateProgress(5, LanguageManaging.Eng("Carregando módulos...", "Loading modules..."));
            RCommands.RConsole.ExecuteFunctionScript("geoQueryFunctions.R");
            RCommands.RConsole.ExecuteFunctionScript("limmaFunctions.R");

            loadPars.TransferParsToR();

            loadPars.UpdateProgress(50, LanguageManaging.Eng("Carregando matriz de série...", "Loading series matrix..."));
            RCommands.RConsole.LongRunCommands($"{loadPars.RawRName} = txtToExpressionSet({asRString(files.First().FilePath)})");

            loadPars.UpdateProgress(75, LanguageManaging.Eng("Tratando amostras...", "Treating samples..."));
            RCommands.RConsole.LongRunCommands($"{loadPars.ESetRName} = treatLimma({loadPars.RawRName}, " +
                                               $"bgMethod, normExpMethod, normMethod, cyclicMethod)");

            loadPars.CleanRPars();

            return true;
        }

        /// <summary>
        /// Backslashes become slashes before quotes are escaped, so the escape backslash survives:
        /// C:\d\o'k.txt becomes 'C:/d/o\'k.txt'.
        /// </summary>
        private static string asRString(string value)
        {
            return "'" + value.Replace('\\', '/').Replace("'", "\\'") + "'";
        }

        #endregion
    }
}
