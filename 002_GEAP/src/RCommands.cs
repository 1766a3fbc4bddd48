using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TrAnSys.Extensions.Text;
using GEAP.Forms.Dialog;
using GEAP.StaticMethods.Locals;
using GeapSDK.Language;

namespace GEAP.RMachinery
{
    public static class RCommands
    {
        internal static RConsole RConsole => MainWindow.RConsole;
        public const string DEFPKGVAR = "loadedPkg";

        static string EscapeRString(string value)
            => value?.Replace("\\", "\\\\")?.Replace("'", "\\'")?.Replace("\"", "\\\"");

        static bool isValidPkgName(string name)
            => name.Length > 0 && char.IsLetter(name[0]) && name.All(c => (c < 128 && char.IsLetterOrDigit(c)) || c == '.');

        public static void CloseAllConnections()
        {
            RConsole.SendCommand("closeAllConnections()", true);
        }

        public static string BuildBase64Command(string command)
        {
            var coded64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(command));
            return $"callFromBase64('{coded64}')";
        }

        public static string GetAffyCELAnnotName(string FilePath)
        {
            LoadRequiredPackages("affy", "affyio");

            return RConsole.GetConsoleCommandOutput($"cleancdfname(read.celfile.header(\"{EscapeRString(Directories.AdjustPath(FilePath, false))}\", \"basic\")$cdfName)");
        }

        public static string[] GetRows(string query)
        {
            return RConsole.GetConsoleCommandOutput($"do.call(\"paste\", c({query}, sep=\"\t\", collapse=\"|||\"))").Split(new string[] { "|||" }, StringSplitOptions.None);
        }

        public static bool InstallBiocAnnotationPackage(string PackageName)
        {
            RConsole.SendCommand("biocPkgs <- available.packages(sapply(BiocInstaller::biocinstallRepos()[2], contrib.url))", true);
            return RConsole.GetConsoleCommandOutput<bool>($"\"{EscapeRString(PackageName)}\" %in% biocPkgs[, \"Package\"]");
        }

        static bool tryGetPkgName(string dirName, out string pkgName)
        {
            pkgName = string.Empty;

            var desc = Path.Combine(dirName, "DESCRIPTION");

            if (!File.Exists(desc))
            {
                return false;
            }

            try
            {
                pkgName = File.ReadLines(desc).FirstOrDefault().ReplaceStart("Package: ", "", StringComparison.Ordinal)?.Trim();

                if (string.IsNullOrEmpty(pkgName))
                {
                    return false;
                }

                if (!isValidPkgName(pkgName))
                {
                    pkgName = string.Empty;
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool LoadPackage(string DirectoryName)
            => LoadPackage(DirectoryName, out _);

        public static bool LoadPackage(string DirectoryName, out string PackageName)
        {
            if (_loadedPkgs == null)
            {
                _loadedPkgs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            }

            if (!tryGetPkgName(DirectoryName, out PackageName))
            {
                return false;
            }

            if (_loadedPkgs.Contains(PackageName))
            {
                return true;
            }

            RConsole.GetConsoleCommandOutput("library('devtools')");

            var tmpPkgVarName = DEFPKGVAR + PackageName;

            RConsole.RunCommand($"{tmpPkgVarName} <- load_all('{EscapeRString(DirectoryName)}')");

            if (RVarExists(tmpPkgVarName))
            {
                _loadedPkgs.Add(PackageName);
                return true;
            }

            return false;
        }

        public static void LoadRequiredPackages(params string[] packNames)
        {
            foreach (string p in packNames)
            {
                if (!RConsole.RunCommand("library('" + p + "')"))
                {
                    throw new FileLoadException(
                        LanguageManaging.Eng(
                            $"Não foi possível carregar o pacote {p} do R.\nTente novamente ou, em último caso, reinstale o programa em sua última versão.",
                            $"Could not load the R package named '{p}'.\nTry again or, ultimately, reinstall the program in its last version."
                        )
                    );
                }
            }
        }

        public static bool RVarExists(this string varName) => RConsole.GetConsoleCommandOutput<bool>($"exists(\"{varName}\")");

        public static bool TestBioconductorConnection()
        {
            RConsole.SendCommand($"library(\"Biobase\")", true);
            return bool.Parse(RConsole.GetConsoleCommandOutput($"testBioCConnection()"));
        }

        public static void UnloadLoadedPackage(string packageName)
        {
            var tmpPkgVarName = DEFPKGVAR + packageName;
            RConsole.RunCommand($"if (exists('{tmpPkgVarName}')) {{ unload({tmpPkgVarName}$env$.packageName) ; remove('{tmpPkgVarName}') }}");
            _loadedPkgs?.Remove(packageName);
        }

        public static string GetObjClass(string obj)
        {
            return RConsole.GetConsoleCommandOutput($"class({obj})[1]");
        }

        public static bool UnTar(string FileName)
        {
            var f = FileName.Clone() as string;
            return UnTar(ref f);
        }

        public static bool UnTar(ref string FileName)
        {
            var outputDir = Path.GetDirectoryName(FileName);
            var files = RConsole.GetConsoleCommandOutput<string>($"untar(\"{EscapeRString(FileName)}\", list = TRUE)", true);

            if (files [0] == "null") { return false; }

            files = files.Select(f => Path.Combine(outputDir, f)).ToArray();

            RConsole.GetConsoleCommandOutput($"untar(\"{EscapeRString(FileName)}\", exdir=\"{EscapeRString(outputDir)}\")");

            FileName = Path.Combine(outputDir, Path.GetFileNameWithoutExtension(FileName));

            return files.All(f => File.Exists(f) || Directory.Exists(f));
        }

        public static void GarbageCollect()
        {
            RConsole.RunCommand($"gc()");
        }

        public static List<string> TransferMatrixLines(string matrixQuery)
        {
            string tempFile = Directories.ToTempDir($"matTransfer.tmp");
            Directories.DeleteFileIfAvailable(tempFile);
            Directories.CreateTempDir();

            RConsole.RunCommand($"write.table({matrixQuery}, '{EscapeRString(tempFile)}', quote=F, sep='\t', row.names=F, col.names=F)");

            var data = File.ReadLines(tempFile).ToList();
            Directories.DeleteFileIfAvailable(tempFile);

            if (Directory.GetFiles(Directories.TempDir).Length == 0)
            {
                Directories.DeleteDirectory(Directories.TempDir);
            }
            return data;
        }

        public static void SaveRObject(string objectName, string fileName)
        {
            if (!RVarExists(objectName))
            {
                throw new KeyNotFoundException(LanguageManaging.Eng($"Não foi possível encontrar o objeto '{objectName}' no R", $"Could not find the R object named '{objectName}'"));
            }

            RConsole.LongRunCommands($"saveRDS({objectName}, file = '{EscapeRString(fileName)}', compress = 'bzip2')");
        }

        public static byte[] RObjectToBytes(string objectName, GEAP.Classes.Base.Transcriptome.AnalysisSession session)
        {
            using (var tempFile = new TempFile(session.TempFolder + "/tmpObj"))
            {
                SaveRObject(objectName, tempFile.FileName);
                return File.ReadAllBytes(tempFile.FileName);
            }
        }

        public static void BytesToRObject(byte[] data, string objectName, GEAP.Classes.Base.Transcriptome.AnalysisSession session)
        {
            using (var tempFile = new TempFile(session.TempFolder + "/tmpObj"))
            {
                File.WriteAllBytes(tempFile.FileName, data);
                LoadRObject(objectName, tempFile.FileName);
            }
        }

        public static void LoadRObject(string objectName, string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(LanguageManaging.Eng("Arquivo não encontrado", "File not found") + ":\n" + fileName);
            }

            if (!Directories.IsFileAvailable(fileName, FileAccess.Read))
            {
                throw new IOException(LanguageManaging.Eng("Arquivo não disponível", "File unavailable") + ":\n" + fileName);
            }

            if (!RConsole.TryCommand($"{objectName} = readRDS(file = '{EscapeRString(fileName)}')", out var outputError))
            {
                throw new IOException(LanguageManaging.Eng("Erro no R", "R Error") + ":\n" + outputError);
            }
        }

        public static string AsRVector(this IEnumerable<string> collection) => AsRVector(collection, true);

        public static string AsRVector(this IEnumerable<string> collection, bool asString)
        {
            if (asString)
            {
                return $"c('{string.Join("', '", collection)}')";
            }
            return $"c({string.Join(", ", collection)})";
        }

        public static bool CheckMatrixIsValid(string matrixObj)
            => RConsole.GetConsoleCommandOutput<bool>($"exists('{matrixObj}') && isIntegral({matrixObj})");

        static string[] _rPackages = null;
        public static string[] GetRPackages(bool async = true)
        {
            if (_rPackages == null)
            {
                if (async)
                {
                    WaitWindow.DoAsync(() =>
                       _rPackages = RConsole.GetConsoleCommandOutput<string>("as.vector(installed.packages(fields = 'Package')[,'Package'])", true));
                }
                else
                {
                    _rPackages = RConsole.GetConsoleCommandOutput<string>("as.vector(installed.packages(fields = 'Package')[,'Package'])", true);
                }
            }

            return _rPackages;
        }

        static HashSet<string> _loadedPkgs = null;

        /// <summary>
        /// Unloads all loaded packages in the console.
        /// </summary>
        public static void UnloadAllPackages()
        {
            if (_loadedPkgs != null)
                foreach (var p in _loadedPkgs.ToArray())
                {
                    UnloadLoadedPackage(p);
                }
        }
    }
}
