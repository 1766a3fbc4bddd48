using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TrAnSys.Extensions.Text;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Helpers;
using GEAP.Forms.Dialog;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals;
using GeapCommon.Extensions;
using GeapSDK.Language;
using REnvironment;
using REnvironment.Objects;
using RGeapAPI.CodeGeneration;
using RGeapAPI.RGEAP;

namespace GEAP.RMachinery
{
    /// <summary>
    /// Builds R command text and sends it to the shared console. Values that belong inside R
    /// strings go through EscapeRString or FormatCharacterVector. Object names and expressions are
    /// inserted as R code, unquoted.
    /// </summary>
    public static class RCommands
    {
        internal static RGeapConsole RConsole => MainWindow.RConsole;
        /// <summary>
        /// Prefix of the R variables that hold each package loaded from a folder.
        /// </summary>
        public const string DEFPKGVAR = "loadedPkg";

        /// <summary>
        /// Backslashes are doubled first, so the backslashes added for quotes afterwards are not
        /// doubled again. For example, a\'b becomes a\\\'b. A null value gives null.
        /// </summary>
        static string EscapeRString(string value)
            => value?.Replace("\\", "\\\\")?.Replace("'", "\\'")?.Replace("\"", "\\\"");

        /// <summary>
        /// name.All also tests the first character, so it must be an ASCII letter. The later ones
        /// may be ASCII letters, digits or dots. This keeps DEFPKGVAR + name a plain R identifier.
        /// </summary>
        static bool isValidPkgName(string name)
            => name.Length > 0 && char.IsLetter(name[0]) && name.All(c => (c < 128 && char.IsLetterOrDigit(c)) || c == '.');

        public static void CloseAllConnections()
        {
            RConsole.SendCommand("closeAllConnections()", true);
        }

        public static string BuildBase64Command(string command)
        {
            // Base64 output holds only letters, digits, '+', '/' and '=', so it can sit inside
            // single quotes in R with no escaping. UTF-8 keeps non-ASCII text intact; for example,
            // "ab" is sent as 'YWI='.
            var coded64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(command));
            return $"rgeap::callFromBase64('{coded64}')";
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
            // R indexes from 1, so [2] takes only the second repository of the list.
            RConsole.SendCommand("biocPkgs <- available.packages(sapply(BiocInstaller::biocinstallRepos()[2], contrib.url))", true);
            // This only tests whether the name appears in biocPkgs, which the line above must have
            // set.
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
                // Only the first line of DESCRIPTION is read. "Package: limma" gives "limma". Any
                // other first line, such as "Title: X", keeps its colon and space and then fails
                // isValidPkgName. An empty file gives no line at all.
                pkgName = File.ReadLines(desc).FirstOrDefault().ReplaceStart("Package: ", "", StringComparison.Ordinal)?.Trim();

                if (string.IsNullOrEmpty(pkgName))
                {
                    return false;
                }

                if (!isValidPkgName(pkgName))
                {
                    // The rejected text is cleared so that callers never get a name back together
                    // with false.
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
            // The set is created lazily and ignores case, so "Limma" and "limma" count as one
            // loaded package.
            if (_loadedPkgs == null)
            {
                _loadedPkgs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            }

            if (!tryGetPkgName(DirectoryName, out PackageName))
            {
                return false;
            }

            // A package already in the set returns true without running load_all again.
            if (_loadedPkgs.Contains(PackageName))
            {
                return true;
            }

            // For example, package "limma" is held in the R variable "loadedPkglimma".
            // UnloadLoadedPackage rebuilds the same name.
            var tmpPkgVarName = DEFPKGVAR + PackageName;

            RConsole.RunCommand($"{tmpPkgVarName} <- pkgload::load_all('{EscapeRString(DirectoryName)}', quiet = TRUE)");

            // Success is judged only by whether the variable now exists in R.
            if (RVarExists(tmpPkgVarName))
            {
                _loadedPkgs.Add(PackageName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Attaches R packages, raising <see cref="RGeapAPI.RGeapAPIConsole.RequiredPackageLoaded"/> for each.
        /// </summary>
        public static void LoadRequiredPackages(params string[] packNames)
        {
            foreach (string p in packNames)
            {
                try
                {
                    RConsole.LoadRequiredPackage(p);
                }
                catch (RException)
                {
                    // The first package that fails stops the loop, and the packages after it are
                    // not attempted.
                    throw new FileLoadException(
                        LanguageManaging.Eng(
                            $"Não foi possível carregar o pacote {p} do R.\nTente novamente ou, em último caso, reinstale o programa em sua última versão.",
                            $"Could not load the R package named '{p}'.\nTry again or, ultimately, reinstall the program in its last version."
                        )
                    );
                }
            }
        }

        /// <summary>
        /// varName sits inside double quotes unescaped, so it must be a plain R name.
        /// </summary>
        public static bool RVarExists(string varName) => RConsole.GetConsoleCommandOutput<bool>($"exists(\"{varName}\")");

        public static bool TestBioconductorConnection()
        {
            RConsole.SendCommand($"library(\"Biobase\")", true);
            // bool.Parse accepts only true or false in any letter case; any other output throws a
            // FormatException.
            return bool.Parse(RConsole.GetConsoleCommandOutput($"rgeap::testBioCConnection()"));
        }

        public static void UnloadLoadedPackage(string packageName)
        {
            var tmpPkgVarName = DEFPKGVAR + packageName;
            // The doubled braces produce R braces. The package is unloaded by the name recorded in
            // its environment before the holder variable is removed. If the variable does not
            // exist, R does nothing.
            RConsole.RunCommand($"if (exists('{tmpPkgVarName}')) {{ pkgload::unload({tmpPkgVarName}$env$.packageName) ; remove('{tmpPkgVarName}') }}");
            // The name leaves the C# set even when R had no such variable.
            _loadedPkgs?.Remove(packageName);
        }

        public static string GetObjClass(string obj)
        {
            // Only the first class is returned, even for objects with several classes.
            return RConsole.GetConsoleCommandOutput($"class({obj})[1]");
        }

        public static bool UnTar(string FileName)
        {
            // The ref overload rewrites its argument; this local absorbs that, so the caller's
            // FileName stays as given.
            var f = FileName.Clone() as string;
            return UnTar(ref f);
        }

        public static bool UnTar(ref string FileName)
        {
            var outputDir = Path.GetDirectoryName(FileName);
            var files = RConsole.GetConsoleCommandOutput<string>($"untar(\"{EscapeRString(FileName)}\", list = TRUE)", true);

            // A first element of "null" means no listing came back, and then nothing is extracted.
            if (files [0] == "null") { return false; }

            // Entries in the listing are relative to the archive, and extraction goes into the
            // archive's own folder, so each entry is rooted there.
            files = files.Select(f => Path.Combine(outputDir, f)).ToArray();

            RConsole.GetConsoleCommandOutput($"untar(\"{EscapeRString(FileName)}\", exdir=\"{EscapeRString(outputDir)}\")");

            // Only the last extension is removed: C:\data\pkg.tar becomes C:\data\pkg, while
            // pkg.tar.gz becomes pkg.tar.
            FileName = Path.Combine(outputDir, Path.GetFileNameWithoutExtension(FileName));

            // Tar listings include folder entries, so a directory counts as extracted as well as a
            // file.
            return files.All(f => File.Exists(f) || Directory.Exists(f));
        }

        public static void GarbageCollect()
        {
            RConsole.RunCommand($"gc()");
        }

        public static List<string> TransferMatrixLines(string matrixQuery)
        {
            string tempFile = Directories.ToTempDir($"matTransfer.tmp");
            // A file left by an earlier run is removed first, so a failed write.table can never be
            // read as fresh data.
            Directories.DeleteFileIfAvailable(tempFile);
            Directories.CreateTempDir();

            // With no quotes, row names or column names, each line of the file is one matrix row
            // with tab-separated values.
            RConsole.RunCommand($"write.table({matrixQuery}, '{EscapeRString(tempFile)}', quote=F, sep='\t', row.names=F, col.names=F)");

            var data = File.ReadLines(tempFile).ToList();
            Directories.DeleteFileIfAvailable(tempFile);

            // The temporary folder is removed only when empty, so other temporary files survive.
            if (Directory.GetFiles(Directories.TempDir).Length == 0)
            {
                Directories.DeleteDirectory(Directories.TempDir);
            }
            return data;
        }

        public static void SaveRObject(string objectName, string fileName)
        {
            // Only the base variable is checked. For example, "eset[,1]" tests "eset".
            if (!RVarExists(objectName.Split('[')[0])) // an object or a subset of it (a sample's column)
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
                // The bytes are read inside the using block, while the temporary file still
                // exists.
                return File.ReadAllBytes(tempFile.FileName);
            }
        }

        public static void BytesToRObject(byte[] data, string objectName, GEAP.Classes.Base.Transcriptome.AnalysisSession session)
        {
            using (var tempFile = new TempFile(session.TempFolder + "/tmpObj"))
            {
                // The bytes are written first because LoadRObject requires the file to exist and
                // be readable.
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

            // objectName is the assignment target and goes in unquoted, so it must be valid R on
            // the left of "=".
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
                // Each value is escaped and single-quoted: {"a", "b'c"} gives c('a', 'b\'c'). An
                // empty collection gives c(''), which is one empty string, not an empty vector.
                return $"c('{string.Join("', '", collection.Select(EscapeRString))}')";
            }
            // Values go in as R expressions without quotes. An empty collection gives c(), which
            // is NULL in R.
            return $"c({string.Join(", ", collection)})";
        }

        public static bool CheckMatrixIsValid(string matrixObj)
            => RConsole.GetConsoleCommandOutput<bool>($"exists('{matrixObj}') && rgeap::isIntegral({matrixObj})");

        static string[] _rPackages = null;
        public static string[] GetRPackages(bool async = true)
        {
            // The list is read only once per process and is never refreshed, so packages installed
            // later are not seen.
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

        /// <summary>
        /// Names whose load_all created their holder variable; UnloadLoadedPackage removes them.
        /// </summary>
        static HashSet<string> _loadedPkgs = null;

        /// <summary>
        /// Unloads all loaded packages in the console.
        /// </summary>
        public static void UnloadAllPackages()
        {
            // The set is copied with ToArray because UnloadLoadedPackage removes each name from
            // _loadedPkgs; enumerating the set itself while it shrinks would throw
            // InvalidOperationException.
            if (_loadedPkgs != null)
                foreach (var p in _loadedPkgs.ToArray())
                {
                    UnloadLoadedPackage(p);
                }
        }
    

        #region R code of the calls

        /// <summary>
        /// Runs a code line in R (throwing <see cref="RException"/> on an R error) and offers it to the code
        /// builders as the tracked call <paramref name="callName"/>, with the packages it needs.
        /// </summary>
        static void runTracked(RProcessToken token, string callName, RCodeLine line, params string[] packages)
        {
            // The line runs before it is tracked, so a call that throws an RException is never
            // offered to the code builders.
            RConsole.LongRunCommands(token, line.Format());
            RConsole.TrackCall(line, packages, callName);
        }

        static RCodeLine assign(string target, string function, params RArg[] args)
            => new RCodeArgumentsAssignment(target, function, args);

        static RCodeLine call(string function, params RArg[] args) => new RCodeArgumentsLine(function, args);

        /// <summary>An argument given by position.</summary>
        static RArg arg(string rExpression) => RArg.Call(null, rExpression);

        static RArg strings(string name, IEnumerable<string> values)
            => RArg.Call(name, $"c({string.Join(", ", values.Select(v => StringVector.FormatCharacterVector(v)))})");

        /// <summary>
        /// The "R" format with the invariant culture always writes a dot as the decimal separator,
        /// whatever the user's locale. For example, 0.1 gives "0.1" and never "0,1".
        /// </summary>
        static RArg number(string name, double value) => RArg.Call(name, value.ToString("R", CultureInfo.InvariantCulture));

        /// <summary>
        /// Alpha is dropped: Color.FromArgb(128, 255, 0, 16) gives "#FF0010".
        /// </summary>
        static string htmlColor(Color c) => $"#{c.R:X2}{c.G:X2}{c.B:X2}";

        static string[] getStrings(string rExpression) => RConsole.GetConsoleCommandOutput<string>(rExpression, false);

        #endregion

        #region Variables

        public static void AssignVariable(string target, string rExpression)
            => runTracked(null, nameof(AssignVariable), new RCodeDirectAssign(target, rExpression));

        public static void RemoveRVars(string[] names) => RConsole.RemoveVariables(names);

        /// <summary>A new R variable name starting with <paramref name="prefix"/>, removed from R when disposed.</summary>
        public static RTempVar CreateTempVar(string prefix) => new RTempVar(RConsole, prefix);

        public static RTempVar InitTempVar(string rExpression)
        {
            // The name starts with "tmp". The caller owns the returned variable and disposes it.
            var tempVar = CreateTempVar("tmp");
            RConsole.AssignVariable(tempVar, rExpression);
            return tempVar;
        }

        /// <summary>The R variable <paramref name="name"/> in C# (data frames, matrices, vectors, lists); null when absent.</summary>
        public static T GetRObject<T>(string name) where T : RObject => RConsole.GetRObject<T>(name);

        public static void SetRObject(RObject obj, string name) => RConsole.SetRObject(obj, name);

        public static bool ObjectInheritsClass(string obj, params string[] classes)
            => RConsole.GetConsoleCommandOutput<bool>($"inherits({obj}, {StringVector.FormatCharacterVector(classes)})");

        /// <summary>Builds GEAP's multi-valued factor in R from its index, size and level vectors.</summary>
        public static void MultiFactorRebuild(string target, string indexesVar, string sizesVar, string levelsVar)
            => runTracked(null, nameof(MultiFactorRebuild),
                assign(target, "rgeap::multifactor", arg(indexesVar), arg(sizesVar), arg(levelsVar)));

        #endregion

        #region Names and sizes

        public static int RowCount(string obj) => RConsole.GetConsoleCommandOutput<int>($"NROW({obj})");

        /// <summary>
        /// Unlike ColumnNames, a max of 0 here gives no names at all.
        /// </summary>
        public static string[] RowNames(string obj, int max) => getStrings($"head(rownames({obj}), {max})");

        /// <summary>Column names of a table; all of them when <paramref name="max"/> is 0.</summary>
        public static string[] ColumnNames(string obj, int max)
            => getStrings(max > 0 ? $"head(colnames({obj}), {max})" : $"colnames({obj})");

        public static string[] GetSampleNames(string esetOrMatrix) => getStrings($"rgeap::sample.names({esetOrMatrix})");

        public static string[] GetStringArray(string rExpression, int max) => getStrings($"head(as.character({rExpression}), {max})");

        #endregion

        #region Expression sets

        public static bool ESetHasMatrixData(string obj) => RConsole.GetConsoleCommandOutput<bool>($"rgeap::eset.has.matrix({obj})");

        public static bool EsetHasPlatformData(string eset) => RConsole.GetConsoleCommandOutput<bool>($"rgeap::eset.has.platform({eset})");

        /// <summary>An ExpressionSet of a table: its numeric columns are the expression values, the others the platform data.</summary>
        public static void DataFrameToESet(string target, string table)
            => runTracked(null, nameof(DataFrameToESet), assign(target, "rgeap::df.to.eset", arg(table)), "Biobase");

        public static void MergeExpressionSets(string target, params string[] sources) => MergeExpressionSets(null, target, sources);

        /// <summary>Merges expression sets or tables: the union of their probes, their samples side by side.</summary>
        public static void MergeExpressionSets(RProcessToken token, string target, params string[] sources)
            => runTracked(token, nameof(MergeExpressionSets), assign(target, "rgeap::MergeESets", sources.Select(arg).ToArray()), "Biobase");

        /// <summary>Adds the columns of a platform table to the feature data of an ExpressionSet, matching its probes to <paramref name="idColumn"/> (row names when empty).</summary>
        public static void ESetMergePlatform(string eset, string platform, string idColumn)
            => runTracked(null, nameof(ESetMergePlatform),
                assign(eset, "rgeap::eset.merge.platform", arg(eset), arg(platform), ("idcol", idColumn)), "Biobase");

        /// <summary>An ExpressionSet without samples whose features are the rows of a platform table.</summary>
        public static void ESetCreateFromPlatform(string eset, string platform, string idColumn)
            => runTracked(null, nameof(ESetCreateFromPlatform),
                assign(eset, "rgeap::eset.from.platform", arg(platform), ("idcol", idColumn)), "Biobase");

        /// <summary>The platform table of an ExpressionSet (its feature data), or a table as it is.</summary>
        public static void AssignPlatformData(string platformVar, string esetOrTable)
            => runTracked(null, nameof(AssignPlatformData), assign(platformVar, "rgeap::platform.data", arg(esetOrTable)), "Biobase");

        /// <summary>The ExpressionSet with the platform rows of its probes as feature data.</summary>
        public static void ESetInsertPlatformData(string target, string eset, string platform)
            => runTracked(null, nameof(ESetInsertPlatformData), assign(target, "rgeap::eset.insert.platform", arg(eset), arg(platform)), "Biobase");

        /// <summary>The ExpressionSet without the probes holding missing, not-a-number or infinite values.</summary>
        public static void ESetRemoveInvalidValues(string target, string eset, bool missing, bool notNumber, bool infinite)
            => runTracked(null, nameof(ESetRemoveInvalidValues),
                assign(target, "rgeap::eset.remove.invalid", arg(eset), ("na", missing), ("nan", notNumber), ("inf", infinite)), "Biobase");

        public static void SetExprsMatrix(string matrixVar, string eset)
            => runTracked(null, nameof(SetExprsMatrix), assign(matrixVar, "Biobase::exprs", arg(eset)), "Biobase");

        /// <summary>The expression values as a data frame, preceded by the platform columns when <paramref name="platform"/> is given.</summary>
        public static void ESetToDataFrame(string target, string esetOrMatrix, string platform)
            => runTracked(null, nameof(ESetToDataFrame), string.IsNullOrEmpty(platform)
                ? assign(target, "rgeap::eset.to.data.frame", arg(esetOrMatrix))
                : assign(target, "rgeap::eset.to.data.frame", arg(esetOrMatrix), arg(platform)), "Biobase");

        #endregion

        #region Raw data

        /// <summary>A limma RGList of the arguments R, G, Rb, Gb (tables) and genes.</summary>
        public static void CreateRGList(string target, params RArg[] args)
            => runTracked(null, nameof(CreateRGList), assign(target, "rgeap::create.rglist", args), "limma");

        /// <summary>A limma EListRaw of the arguments E, Eb (tables) and genes.</summary>
        public static void CreateEListRaw(string target, params RArg[] args)
            => runTracked(null, nameof(CreateEListRaw), assign(target, "rgeap::create.elistraw", args), "limma");

        /// <summary>
        /// Treats raw data (RGList, EListRaw, or an ExpressionSet of intensities) into an ExpressionSet with limma:
        /// background correction, then normalisation between arrays; of two-colour arrays, the matrix <paramref name="optionMA"/> ("M" or "A").
        /// </summary>
        public static void TreatLimma(RProcessToken token, string target, string raw, string bgMethod, string normExpMethod,
                                      double offset = 0, string normMethod = "quantile", string cyclicMethod = "fast", string optionMA = "M")
            => runTracked(token, nameof(TreatLimma), assign(target, "rgeap::treat.limma", arg(raw), ("bg", bgMethod),
                ("normexp", normExpMethod), number("offset", offset), ("norm", normMethod), ("cyclic", cyclicMethod), ("ma", optionMA)), "limma", "Biobase");

        /// <summary>Reads tab-separated expression tables (first column: probes) into one ExpressionSet.</summary>
        public static void ReadTXT2ESet(RProcessToken token, string target, IEnumerable<string> files)
            => runTracked(token, nameof(ReadTXT2ESet), assign(target, "rgeap::read.txt.eset", strings("files", files)), "Biobase");

        /// <summary>Reads GenePix files ("mean" or "median" intensities; the green channel only when single channel).</summary>
        public static void ReadGenePixGPR(RProcessToken token, string target, string[] files, string value, bool singleChannel)
            => runTracked(token, nameof(ReadGenePixGPR), assign(target, "rgeap::read.maimages.files", strings("files", files),
                ("source", "genepix"), ("value", value), ("green.only", singleChannel)), "limma");

        /// <summary>Reads Agilent files ("mean" or "median" intensities; the green channel only when single channel).</summary>
        public static void ReadAgilentTXT(RProcessToken token, string target, string[] files, string value, bool singleChannel)
            => runTracked(token, nameof(ReadAgilentTXT), assign(target, "rgeap::read.maimages.files", strings("files", files),
                ("source", "agilent"), ("value", value), ("green.only", singleChannel)), "limma");

        public static void ReadAffyCELFiles(RProcessToken token, string target, string[] files)
            => runTracked(token, "AffyReadCelFiles", assign(target, "rgeap::read.affy.celfiles", strings("files", files)), "affy");

        /// <summary>Reads CEL files with oligo; <paramref name="args"/> may name the platform design package (pkgname).</summary>
        public static void ReadOligoCELFiles(RProcessToken token, string target, string[] files, params RArg[] args)
            => runTracked(token, "OligoReadCelFiles",
                assign(target, "rgeap::read.oligo.celfiles", new[] { strings("files", files) }.Concat(args).ToArray()), "oligo");

        /// <summary>
        /// Treats an AffyBatch into an ExpressionSet: with gcrma or plier, or with affy's expresso and the given
        /// background correction, normalisation, PM correction and summary methods.
        /// </summary>
        public static void TreatAffyBatch(RProcessToken token, string target, string raw, string package, string bgMethod,
                                          string normMethod, string pmCorrect, string summary)
        {
            var packages = new List<string> { "affy" };
            // gcrma and plier are the only methods that add their own package; any other method
            // relies on affy alone.
            if (package == "gcrma" || package == "plier")
            {
                packages.Add(package);
            }
            runTracked(token, "AffyTreatAffyBatch", assign(target, "rgeap::treat.affybatch", arg(raw), ("pkg", package), ("bg", bgMethod),
                ("norm", normMethod), ("pmcorrect", pmCorrect), ("summary", summary)), packages.ToArray());
        }

        /// <summary>Treats an oligo FeatureSet into an ExpressionSet (background correction, normalisation, summary).</summary>
        public static void TreatOligoFSet(RProcessToken token, string target, string raw, string bgMethod, string normMethod, string summary)
            => runTracked(token, "OligoTreatFSet", assign(target, "rgeap::treat.oligo.fset", arg(raw), ("bg", bgMethod),
                ("norm", normMethod), ("summary", summary)), "oligo");

        /// <summary>The header of a CEL file as "key=value" strings ("Platform" is the chip type).</summary>
        /// <exception cref="RException">The file cannot be read as a CEL file.</exception>
        public static string[] ReadCELHeaders(string celFile)
        {
            using (var headers = CreateTempVar("celheaders"))
            {
                RConsole.AssignVariable(headers, $"rgeap::read.cel.headers({StringVector.FormatCharacterVector(celFile)})");
                return getStrings(headers);
            }
        }

        /// <summary>Probe set names of a CDF package (all when <paramref name="limit"/> is negative).</summary>
        public static string[] GetCDFProbeNames(string package, int limit = -1)
            => getStrings($"rgeap::cdf.probe.names({StringVector.FormatCharacterVector(package)}, {limit})");

        /// <summary>Probe set names of a platform design (pd.) package.</summary>
        public static string[] GetPdProbeNames(string package, int limit = -1)
            => getStrings($"rgeap::pd.probe.names({StringVector.FormatCharacterVector(package)}, {limit})");

        /// <summary>Probe set names of a probe sequence package.</summary>
        public static string[] GetAnnProbeNames(string package, int limit = -1)
            => getStrings($"rgeap::probe.probe.names({StringVector.FormatCharacterVector(package)}, {limit})");

        /// <summary>Builds the CDF environment package of a CDF file in the temporary folder; returns the package folder.</summary>
        public static string MakeCDFPackage(RProcessToken token, string cdfFile, string packageName, string organism)
        {
            // The temporary folder must exist before R writes the package into it. The returned
            // path expects a folder named after packageName.
            Directories.CreateTempDir();
            runTracked(token, nameof(MakeCDFPackage), call("rgeap::make.cdf.pkg", ("cdffile", cdfFile), ("pkgname", packageName),
                ("organism", organism), ("outdir", Directories.TempDir)), "makecdfenv");
            return Path.Combine(Directories.TempDir, packageName);
        }

        #endregion

        #region Illumina

        /// <summary>Barcode and the first <paramref name="count"/> array address ids (list elements "barcode" and "arrayids") of an IDAT file.</summary>
        public static RList CheckIlluminaIDAT(string idatFile, int count)
        {
            using (var idat = InitTempVar($"rgeap::check.illumina.idat({StringVector.FormatCharacterVector(idatFile)}, {count})"))
            {
                // The list is copied into C# before the temporary variable is disposed.
                return GetRObject<RList>(idat);
            }
        }

        /// <summary>The probe table of a BGX manifest.</summary>
        public static void ReadIlluminaBGX(string target, string bgxFile)
            => runTracked(null, nameof(ReadIlluminaBGX), assign(target, "rgeap::read.illumina.bgx", ("filename", bgxFile)));

        /// <summary>Reads GenomeStudio (or GEO non-normalised) Illumina tables into an ExpressionSet.</summary>
        public static void ReadIlluminaMatrices(string target, IEnumerable<string> files)
            => runTracked(null, nameof(ReadIlluminaMatrices), assign(target, "rgeap::read.illumina.matrices", strings("files", files)), "Biobase");

        /// <summary>Transforms then normalises an Illumina ExpressionSet.</summary>
        public static void TreatIlluminaESet(string target, string raw, string normMethod, string transformMethod)
            => runTracked(null, nameof(TreatIlluminaESet),
                assign(target, "rgeap::treat.illumina.eset", arg(raw), ("norm", normMethod), ("transf", transformMethod)), "Biobase");

        /// <summary>Reads IDAT files with their BGX manifest into a limma EListRaw.</summary>
        public static void ReadIlluminaIDAT(RProcessToken token, string target, string[] idatFiles, string bgxFile)
            => runTracked(token, nameof(ReadIlluminaIDAT),
                assign(target, "rgeap::read.illumina.idat", strings("files", idatFiles), ("bgx", bgxFile)), "limma");

        #endregion

        #region GEO and text tables

        /// <summary>Reads a GEO series matrix file: its ExpressionSet, or only its matrix.</summary>
        public static void ReadGSEMatrix(string target, string seriesMatrixFile, bool asExpressionSet)
            => runTracked(null, "ReadGEOSeriesMatrix",
                assign(target, "rgeap::read.gse.matrix", ("filename", seriesMatrixFile), ("as.eset", asExpressionSet)), "GEOquery");

        /// <summary>The table of a single sample or platform SOFT file, keyed by its first column.</summary>
        public static void ReadSOFTData(string target, string softFile)
            => runTracked(null, "ReadSOFT", assign(target, "rgeap::read.soft.table", ("filename", softFile)), "GEOquery");

        /// <summary>Reads <paramref name="rowCount"/> rows of the table whose header starts at byte <paramref name="position"/> of a text file.</summary>
        public static void ReadTxtTableAtBytePos(string target, string file, long position, int rowCount)
            => runTracked(null, nameof(ReadTxtTableAtBytePos),
                assign(target, "rgeap::read.table.at", ("filename", file), number("pos", position), number("nrows", rowCount)));

        /// <summary>One row per value of <paramref name="idColumn"/> (numbers averaged; <paramref name="nameRefColumn"/> keeps its distinct values).</summary>
        public static void TableSummarizeRowsByCol(string target, string table, string idColumn, string nameRefColumn)
            => runTracked(null, nameof(TableSummarizeRowsByCol),
                assign(target, "rgeap::summarize.rows.by.col", arg(table), ("idcol", idColumn), ("nameref", nameRefColumn)));

        #endregion

        #region Analyses

        /// <summary>
        /// Compares the experiment samples with the control samples (limma); the result, kept in R as
        /// <paramref name="id"/>, holds the results table and the plot values.
        /// </summary>
        public static void DiffExpCompare(string id, string matrixObj, string[] experiment, string[] control,
                                          Classes.Base.Transcriptome.ComparisonParameters pars)
            => runTracked(null, "DiffExprCompare", new RCodeDirectAssign(id, FormatCommand.DiffExprCompare(matrixObj, experiment, control,
                pars.EBayesMethod.GetValueText(), ("do.log2", pars.DoLog2), ("adjust.method", pars.PAdjustMethod.GetValueText()),
                ("lfc", pars.MinSignificantLogFC))), "limma");

        /// <summary>The results table of a comparison: ID, logFC, AveExpr, t, P.Value, adj.P.Val (and B).</summary>
        public static RDataFrame DiffExpResultsData(string id)
        {
            using (var results = InitTempVar($"{id}$results"))
            {
                // The data frame is read while the temporary variable still holds it.
                return GetRObject<RDataFrame>(results);
            }
        }

        /// <summary>The plot values of a comparison: ctrl, exp, logFC and nlogpval per probe.</summary>
        public static NumericMatrix DiffExpPlotData(string id)
        {
            using (var plot = InitTempVar($"{id}$plot"))
            {
                return GetRObject<NumericMatrix>(plot);
            }
        }

        /// <summary>The columns <paramref name="columns"/> of the platform table for the probes of a comparison result.</summary>
        public static RDataFrame ESetExtractMatchingPlatformCols(string resultId, string platform, string[] columns)
        {
            using (var cols = InitTempVar($"rgeap::platform.cols.for({resultId}, {platform}, {StringVector.FormatCharacterVector(columns)})"))
            {
                return GetRObject<RDataFrame>(cols);
            }
        }

        /// <summary>
        /// Array quality metrics of an expression set or matrix: nine plots written into <paramref name="outDir"/>
        /// and the arrays found as outliers by the distance, boxplot and MA-plot tests.
        /// </summary>
        internal static QualityResults QMetricsAnalyze(RProcessToken token, string expObj, string outDir, bool doLog,
                                                       string[] intGroups, Color nearColor, Color farColor)
        {
            using (var qm = CreateTempVar("qmetrics"))
            {
                runTracked(token, nameof(QMetricsAnalyze), assign(qm, "rgeap::qmetrics.analyze", arg(expObj), ("outdir", outDir),
                    ("do.log", doLog), strings("intgroup", intGroups), ("near.color", htmlColor(nearColor)),
                    ("far.color", htmlColor(farColor))));
                var results = new QualityResults();
                var titles = getStrings($"{qm}$summary$title");
                var outliers = getStrings($"{qm}$summary$outliers");
                // titles and outliers are parallel vectors, one element per test, and i becomes
                // the zero-based row number.
                for (int i = 0; i < titles.Length; i++)
                {
                    // Outliers are comma-separated array numbers: "2,5" gives [2, 5], and an empty
                    // string gives an empty list.
                    var arrays = outliers[i].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                    results.SummaryTable.Add(new QualitySummaryRow(i, titles[i], arrays));
                }
                var images = getStrings($"{qm}$images");
                // Exactly nine image paths are expected, in the order SetMetaFiles takes them.
                results.SetMetaFiles(images[0], images[1], images[2], images[3], images[4], images[5], images[6], images[7], images[8]);
                return results;
            }
        }

        /// <summary>Reads a GO annotation file (GAF) into a list of genes per GO term, genes named by <paramref name="idType"/>.</summary>
        public static void GAF2GeneList(string target, string gafFile, string idType)
            => runTracked(null, nameof(GAF2GeneList), assign(target, "rgeap::gaf2genelist", ("filename", gafFile), ("idtype", idType)));

        #endregion

        #region Sessions and files

        /// <summary>Saves R variables into an .RData file; empty names and names not in R (a session without platform
        /// matrix) are skipped, and no name saves them all.</summary>
        public static void SaveSession(string path, params string[] varNames)
        {
            // Null and empty names are dropped first. If none remain, ls() saves every variable.
            var names = varNames.Where(n => !string.IsNullOrEmpty(n)).ToArray();
            // intersect keeps only names present in R. For example, {"eset", "", "plat"} with plat
            // absent saves only eset.
            var list = names.Length == 0 ? "ls()" : $"intersect({StringVector.FormatCharacterVector(names)}, ls())";
            RConsole.LongRunCommands($"save(list = {list}, file = {StringVector.FormatCharacterVector(path)})");
        }

        /// <summary>Loads the variables of an .RData file.</summary>
        public static void LoadSession(string path)
            => RConsole.LongRunCommands($"load({StringVector.FormatCharacterVector(path)})");

        public static void SaveRObject(string objectName, string fileName, bool overwrite)
        {
            // This overload adds only the existence check. SaveRObject still checks that the R
            // object exists.
            if (!overwrite && File.Exists(fileName))
            {
                throw new IOException(LanguageManaging.Eng("O arquivo já existe", "The file already exists") + ":\n" + fileName);
            }
            SaveRObject(objectName, fileName);
        }

        /// <summary>Writes a table into a file; arguments: format ("csv" or "txt"), quote, row.names, append.</summary>
        public static void WriteMatrix(string path, string objExpression, params RArg[] args)
            => RConsole.LongRunCommands(call("rgeap::write.matrix.file", new RArg[] { arg(objExpression), ("file", path) }.Concat(args).ToArray()).Format());

        #endregion

        #region Packages

        /// <summary>Loads a package from its source folder (pkgload); false when it cannot be loaded.</summary>
        public static bool TryLoadPackage(string directory, out string packageName)
        {
            // LoadPackage also returns true for a package already loaded, so the load is tracked
            // again in that case.
            if (!LoadPackage(directory, out packageName))
            {
                return false;
            }
            RConsole.TrackCall(call("pkgload::load_all", ("path", directory)), new[] { "pkgload" }, "LoadLocalPackage");
            return true;
        }

        public static void UnloadLoadedLocalPackage(string packageName) => UnloadLoadedPackage(packageName);

        public static void UnloadLocalPackages() => UnloadAllPackages();

        public static void UnloadAllLoadedPackages() => UnloadAllPackages();

        public static void LoadRequiredPackages(RProcessToken token, params string[] packNames)
        {
            foreach (var p in packNames)
            {
                // Cancellation is checked only between packages, never during a single load.
                token?.CancelToken.ThrowIfCancellationRequested();
                LoadRequiredPackages(p);
            }
        }

        public static IEnumerable<string> GetAllInstalledPackages() => GetRPackages(false);

        /// <summary>The Bioconductor version ("3.16").</summary>
        public static string GetBiocManagerVersion() => RConsole.GetSingleValue<string>("rgeap::bioc.version()");

        /// <summary>Installed packages that have a newer version in the repositories; empty when none (or offline).</summary>
        internal static IEnumerable<PackageUpdateInfo> GetPackagesPendingUpdates(bool async)
        {
            string output = null;
            void read() => output = RConsole.GetConsoleCommandOutput("old.packages()[, c('Package', 'Installed', 'ReposVer'), drop = FALSE]");
            if (async)
            {
                WaitWindow.DoAsync(read);
            }
            else
            {
                read();
            }
            // NULLRETURN stands for an R NULL, meaning no pending updates, so an empty sequence is
            // returned.
            if (output == null || output == REnvironment.RConsole.NULLRETURN)
            {
                return Enumerable.Empty<PackageUpdateInfo>();
            }
            // Each line holds the three requested columns, tab-separated: Package, Installed and
            // ReposVer.
            return output.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Split('\t'))
                .Select(f => new PackageUpdateInfo(f[0], f[1], f[2]))
                .ToList();
        }

        /// <summary>Installs (or updates) R packages from CRAN or Bioconductor.</summary>
        public static void InstallRPackages(RProcessToken token, string[] packages)
            => RConsole.LongRunCommands(token, $"BiocManager::install({StringVector.FormatCharacterVector(packages)}, update = FALSE, ask = FALSE)");

        #endregion

        public static void CloseAllStreams() => CloseAllConnections();

        /// <summary>Runs R's garbage collector (a full collection when <paramref name="full"/>).</summary>
        public static void GarbageCollect(bool full) => RConsole.RunCommand($"invisible(gc(full = {(full ? "TRUE" : "FALSE")}))");
    }
}
