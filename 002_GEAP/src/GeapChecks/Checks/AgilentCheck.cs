/*
 * Recognises tab-delimited raw sample text files by their TYPE, FEPARAMS, STATS and FEATURES
 * header lines, records whether they hold one or two channels and up to 100 probe IDs, and adds a
 * GEO platform dependency. At load time DialogAgilent shows a single- or dual-channel treatment
 * form, chosen by the first file's channel type, and appends its options to loadPars.
 * LoadAgilentSamples copies header parameters of genepix-tagged files into GeoData, loads the
 * limma R functions, reads the samples, then treats them and merges the result into the session
 * expression set.
 */
using GEAP.Data.DB.LibEntries;
using GEAP.Dialogs.RAW;
using GEAP.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TrAnSys.Extensions;

namespace GEAP.FileChecking.Types
{
	static class Agilent
    {
        public static IEnumerable<FileCheck> GetChecks()
        {
			yield return new FileCheck(
				"agilent_txt",
				"Agilent Raw Sample",
				FileCheck.InfoType.Amostra,
				FileCheck.DataSource.Agilent)
			{
				ValidationMethod = agilentTextCheck,
				Extensions = FileExtension.Create("Text", "txt", 60),
				FileLoadDialog = DialogAgilent,
				FileLoadMethod = LoadAgilentSamples
			};
		}

        private static ValidationStatus agilentTextCheck(InputFile inputFile)
        {
            // ReadLines is lazy, so each Take below reopens the file and reads only the lines it
            // needs.
            IEnumerable<string> content = File.ReadLines(inputFile.FilePath);
            const int luck = 100;
            // The first 100 lines must hold at least 99 lines; a 98-line file returns None.
            if (content.Take(luck).Count() >= luck - 1)
            {
                const string expLine = "FEATURES";
                string[] head = content.Take(10).ToArray();
                string typeLine = head[0];

                int indexOfExp = Array.FindIndex(head, l => l.StartsWith(expLine + "\t"));
                int indexOfInfo = Array.FindIndex(head, l => l.StartsWith("STATS\t"));

                if (Regex.IsMatch(typeLine, "^TYPE\\t((text|integer|float|boolean)\\t?)+?$", RegexOptions.IgnoreCase) && head[1].StartsWith("FEPARAMS\t") && indexOfInfo > 0 && indexOfExp > 0)
                {
                    string path = head[indexOfInfo];
                    string colNameList = head[indexOfExp];
                    // Each word after STATS is captured as a channel name; the file counts as dual
                    // only if some name starts with r and some with g, compared case-sensitively.
                    string[] channelNames = Regex.Match(path, "^STATS\\t(?<channel>\\w+\\t?)+?$", RegexOptions.IgnoreCase).Groups["channel"].Captures.Cast<Capture>().Select(c => c.Value).ToArray();
                    if (channelNames.Where(s => s.StartsWith("r")).Any() && channelNames.Where(s => s.StartsWith("g")).Any())
                    {
                        inputFile.AttachedInfo["channelType"] = "dual";
                    }
                    else
                    {
                        inputFile.AttachedInfo["channelType"] = "single";
                    }
                    // Position of the ProbeName column in the FEATURES header; the next 100 lines
                    // give the probe IDs.
                    int col = Array.IndexOf(colNameList.Split('\t'), "ProbeName");
                    foreach (string line in content.Skip(indexOfExp + 1).Take(luck))
                    {
                        inputFile.ProbeIdListIds.Add(line.Split('\t')[col]);
                    }

                    // The dependency is added whether or not a code was found; the supplementary
                    // URL is looked up from the file path only when the lambda runs.
                    _ = InputFile.TryGetProbableGEOCode(inputFile.FilePath, out string geoCode);
                    inputFile.Dependencies.Add(
                        new FileDependency(geoCode, false, FileCheck.InfoType.Plataforma)
                        {
                            DependencyType = DependencyType.ProbeArrayIDs,
                            SourceURLGetMethod = () =>
                            {
                                _ = GeoWeb.TryGetPlatformSupplURL(inputFile.FilePath, out string result);
                                return result;
                            }
                        });
                    inputFile.AttachedInfo["manufacturer"] = "agilent";
                    return ValidationStatus.Validated;
                }
            }
            return ValidationStatus.None;
        }

		internal static bool DialogAgilent(IEnumerable<InputFile> files, FileLoadPars loadPars)
		{
			// The single-channel form is used only when channelType is present and equals single;
			// a missing key leads to the dual form.
			bool single = files.First().AttachedInfo.ContainsKey("channelType") && files.First().AttachedInfo["channelType"].Equals("single");
			// Stored as TRUE or FALSE, which the R read call uses as green.only.
			loadPars.Append("singleChannel", single.ToString().ToUpper());
			// OptionMA keeps its default A on the single-channel path, since only the dual form
			// sets it.
			string BgCorrection, NormMethod, NormExpMethod, CyLoessMethod, OptionMA = "A";
			if (single)
			{
				using (TreatmentLimmaSingle maSSForm = new TreatmentLimmaSingle())
				{
					if (maSSForm.ShowDialog() == DialogResult.OK)
					{
						BgCorrection = maSSForm.BgCorrection;
						NormMethod = maSSForm.NormMethod;
						NormExpMethod = maSSForm.NormExpMethod;
						CyLoessMethod = maSSForm.CyLoessMethod;
					}
					else
					{
						return false;
					}
				}
			}
			else
			{
				using (TreatmentLimmaDual maTCForm = new TreatmentLimmaDual())
				{
					if (maTCForm.ShowDialog() == DialogResult.OK)
					{
						BgCorrection = maTCForm.BgCorrection;
						NormMethod = maTCForm.NormMethod;
						NormExpMethod = maTCForm.NormExpMethod;
						CyLoessMethod = maTCForm.CyLoessMethod;
						OptionMA = maTCForm.OptionMA;
					}
					else
					{
						return false;
					}
				}
			}
			loadPars.Append("bgMethod", BgCorrection);
			loadPars.Append("normMethod", NormMethod);
			loadPars.Append("normExpMethod", NormExpMethod);
			loadPars.Append("cyclicMethod", CyLoessMethod);
			loadPars.Append("optionMA", OptionMA);
			if (files.Any((f) => f.AttachedInfo.ContainsKey("manufacturer")))
			{
				// Appends each distinct manufacturer value found on the files.
				loadPars.Append("manufacturer", (from f in files where f.AttachedInfo.ContainsKey("manufacturer") select f.AttachedInfo["manufacturer"]).Distinct());
			}
			return true;
		}

		internal static bool LoadAgilentSamples(IEnumerable<InputFile> files, FileLoadPars loadPars)
		{
			string source = "agilent";
			// Samples are sorted by file name without extension, and R reads them in that order.
			var sampleFiles = (from f in files where f.InfoType == FileCheck.InfoType.Amostra orderby Path.GetFileNameWithoutExtension(f.FilePath) select f);
			
			if (loadPars.KeyExists("manufacturer"))
			{
				// The first manufacturer value replaces the default source passed to R.
				source = loadPars["manufacturer"].First();
			}

			// Only genepix-tagged files that carry headLinesCount are scanned here.
			foreach (InputFile fileInfoTXT in from f in sampleFiles where f.AttachedInfo.ContainsKey("manufacturer") && f.AttachedInfo.ContainsKey("headLinesCount") && f.AttachedInfo["manufacturer"].Equals("genepix") select f)
			{
				string sampleName = Path.GetFileNameWithoutExtension(fileInfoTXT.FilePath);
				int headerLines = int.Parse(fileInfoTXT.AttachedInfo["headLinesCount"]);
				// Skips two lines, takes headLinesCount lines, strips quotes and splits at the
				// first equals sign, so "Key=a=b" gives Key and a=b.
				foreach (var header in File.ReadLines(fileInfoTXT.FilePath).Skip(2).Take(headerLines).Select(l => l.Trim('"').Split(new[] { '=' }, 2)).Select(l => new { ParamName = l[0], ParamValue = l[1] }))
				{
					loadPars.GeoData.RawInfo[sampleName, header.ParamName] = header.ParamValue;
				}
			}

			loadPars.UpdateProgress(5, LanguageManaging.Eng("Carregando módulos...", "Loading modules..."));
			// The limma functions are loaded before the parameters are moved to R, since both
			// calls below use them.
			RCommands.RConsole.ExecuteFunctionScript(RMethods.LimmaFunctions);
			loadPars.TransferParsToR();
			
			loadPars.UpdateProgress(50, LanguageManaging.Eng("Carregando arquivos de amostra...", "Loading sample files..."));
			// Library entries load themselves; otherwise R reads all sorted sample paths at once
			// into RawRName.
			if (files.OfType<RawEntryFile>().Any())
			{
				foreach (RawEntryFile textEntryFile in files.OfType<RawEntryFile>())
				{
					textEntryFile.LoadContent(loadPars);
				}
			}
			else
			{
				RCommands.RConsole.LongRunCommands(new[] { $"{loadPars.RawRName} = read.maimagesTrAnSys({RCommands.AsRVector(from f in sampleFiles select f.FilePath)}, source = '{source}', green.only = singleChannel)" });
			}

			loadPars.UpdateProgress(75, LanguageManaging.Eng("Tratando amostras...", "Treating samples..."));
			// Treats the raw data with the options stored in R, sets or merges the result into
			// ESetRName, then records the platform under PlatfRName if the session has none.
			RCommands.RConsole.LongRunCommands(new[]
			{
				$"setOrMergeESets('{loadPars.ESetRName}', treatLimma({loadPars.RawRName}, bgMethod, normExpMethod, normMethod, cyclicMethod, optionMA))",
				$"setGPLInSessionIfNotExists({loadPars.ESetRName}, '{loadPars.PlatfRName}')"
			});
			// R parameters are cleared only after both commands have run.
			loadPars.CleanRPars();

			return true;
		}
	}
}
