/*
 * Works out which file formats a set of input paths belong to and collects the recognised files
 * into named groups ready for loading. UpdateFileTypes builds a registry of FileCheck objects from
 * the built-in providers and from .gtcheck definition files, and organizeChecks indexes that
 * registry by extension and priority. CheckFiles and CheckFile send paths through
 * checkCurrentFiles. That method places the paths in the session input directory, unpacks archives
 * and tries each candidate check until one validates the file. solveDependencies then links files
 * to each other through local files, Library entries and downloaded files, and returns them keyed
 * by group name; DoLoadFiles and ShowLoadFilesDialog then give each batch back to the check that
 * recognised it.
 */
using GEAP.Data;
using GEAP.Data.DB;
using GEAP.Data.DB.LibEntries;
using GEAP.FileChecking;
using GEAP.FileChecking.Types;
using GEAP.Transcriptome;
using GEAP.TypeChecker;
using GEAP.TypeChecker.Parsing;
using GEAP.TypeChecker.Parsing.Tokens;
using GEAP.Web.Path;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TrAnSys.Extensions.Data;

namespace GEAP.IO
{
    /// <summary>
    /// Keeps the check registry in four views that UpdateFileTypes rebuilds together; every lookup
    /// needs them built first, so the constructor builds them at once.
    /// </summary>
    public class FileTypeManager
    {
        /// <summary>
        /// Folder searched, top level only, for .gtcheck definition files, in addition to the
        /// recursive search of the user directory.
        /// </summary>
        private readonly string _directory;

        /// <summary>
        /// Directory checks paired with the priority of their DirectoryExtension, sorted highest
        /// first by organizeChecks.
        /// </summary>
        private List<KeyValuePair<int, FileCheck>> _dirChecks;

        /// <summary>
        /// For each file extension, the checks that accept it, paired with that extension's
        /// priority and sorted highest first; a check with several extensions appears in several
        /// lists.
        /// </summary>
        private Dictionary<FileExtension, List<KeyValuePair<int, FileCheck>>> _fileChecks;

        /// <summary>
        /// Every registered check in load order: the built-in providers first, then the .gtcheck
        /// files.
        /// </summary>
        private List<FileCheck> _totalChecks;

        /// <summary>
        /// Checks loaded from .gtcheck files, keyed by ID; the first file read with a given ID is
        /// kept and later files with that ID are dropped.
        /// </summary>
        private Dictionary<string, TypeCheck> _typeChecks;

        public FileTypeManager(string directory)
        {
            _directory = directory;
            // A failure while building the registry is shown to the user as an error dialog, and
            // construction still completes.
            try
            {
                UpdateFileTypes();
            }
            catch (Exception eintrr)
            {
                ZenlaTra.UI.Dialogs.ShowAsError(eintrr);
            }
        }

        /// <summary>
        /// All registered checks except TypeCheck instances, in load order.
        /// </summary>
        public IEnumerable<FileCheck> NonTypeCheckTypes => _totalChecks.Where(fc => !(fc is TypeCheck));

        public IReadOnlyDictionary<string, TypeCheck> TypeChecks => _typeChecks;

        /// <summary>
        /// Checks that accept the extension, ordered by the priority that extension has within each
        /// check, highest first, so the first item is the preferred check.
        /// </summary>
        public IEnumerable<FileCheck> this[string extension] =>
            _totalChecks.Where(fc => fc.HasExtension(extension))
            .OrderByDescending(fc => fc.Extensions.First(fe => fe == extension).Priority);

        /*****************************
         * FILE CHECKING AND LOADING *
         *****************************/
        #region checkloadfile

        /// <summary>
        ///     Elabora <paramref name="filePath"/> de acordo com os objetos que implementam <see cref="FileCheck"/>.
        /// Retorna <code>True</code> caso tenha sucesso.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="pars"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool CheckFile(string filePath, FileCheckPars pars, out InputFile file)
        {
            // Runs a single path through the same pipeline as CheckFiles, but with no library
            // files and no dependency solving.
            file = null;
            Dictionary<FileCheck, List<InputFile>> groups = checkCurrentFiles(new[] { filePath }, pars);
            // True means at least one file was recognised; if the path expanded into several
            // recognised files, as an archive can, only the first file of the first group is
            // returned.
            if (groups.Any())
            {
                file = groups.First().Value.FirstOrDefault();
                return true;
            }
            return false;
        }

        /// <summary>
        ///     Elabora os caminhos de arquivos em <paramref name="filePaths"/> de acordo com os objetos que
        /// implementam <see cref="FileCheck"/>.
        /// </summary>
        /// <param name="filePaths">Caminho de arquivos e diretórios</param>
        /// <param name="libFiles"></param>
        /// <param name="pars"></param>
        /// <param name="solveFileDependencies">Se arquivos que nescesitam de outros devem ser resolvidos</param>
        /// <returns></returns>
        public HashTree<string, InputFile> CheckFiles(
            IEnumerable<string> filePaths, IEnumerable<LibFile> libFiles, FileCheckPars pars, 
            bool solveFileDependencies)
        {
            // Groups are keyed by the check that recognised each file; library files are merged
            // into the same dictionary so dependency solving treats them like local files.
            var groups = checkCurrentFiles(filePaths, pars);
            if (libFiles != null && libFiles.Any())
            {
                // These load parameters carry only the session and are used just to preload
                // library entries.
                var loadPars = new FileLoadPars(pars.Session);
                foreach (var lfGroup in libFiles.GroupBy(lf => lf.SourceCheck))
                {
                    // Only GEO entry files marked as series or sample get their content preloaded;
                    // every library file is then grouped under its own SourceCheck.
                    foreach (var lf in lfGroup.OfType<GeoEntryFile>().Where(
                        lf => lf.EntryType.HasAny(
                            ArrayEntryType.Série, ArrayEntryType.Amostra)))
                    {
                        lf.PreLoadContent(loadPars);
                    }
                    foreach (var lfFile in lfGroup) addToGroup(groups, lfGroup.Key, lfFile);
                }
            }

            if (solveFileDependencies)
            {
                return solveDependencies(groups, pars);
            }
            else
            {
                // Without solving, each file is filed under its current GroupName.
                var result = new HashTree<string, InputFile>();
                foreach (var file in groups.SelectMany(g => g.Value))
                {
                    result.Append(file.GroupName, file);
                }
                return result;
            }

        }

        /// <summary>
        ///     Retorna se a extensão do <paramref name="path"/> está registrada em algum
        /// <see cref="FileCheck"/> na lista de formatos aceitos.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool ContainsExtension(string path)
        {
            // A directory counts as supported whenever at least one directory check is registered,
            // whatever the directory contains.
            if (Directories.IsDirectory(path))
            {
                return _dirChecks.Any();
            }
            // The lookup key is built from the path's extension in the same form checkCurrentFiles
            // uses, so both agree on which files have candidate checks.
            FileExtension ext = new FileExtension("f", Path.GetExtension(path));
            return _fileChecks.ContainsKey(ext);
        }

        public bool DoLoadFiles(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // Each check loads only the files it recognised, as one batch.
            var checkGroups = files.GroupBy(f => f.SourceCheck);
            // Cancellation is checked before the first batch and after each batch.
            loadPars.ThrowIfCancel();
            foreach (var checkGroup in checkGroups)
            {
                // Stops at the first check that reports failure, and later batches are not loaded.
                if (!checkGroup.Key.LoadFiles(checkGroup, loadPars)) return false;
                loadPars.ThrowIfCancel();
            }
            return true;
        }

        public IEnumerable<string> GetAllSupportedExtensions()
        {
            // Blank suffixes are skipped and the rest are lowercased.
            IEnumerable<string> ext1 = _fileChecks.Keys
                .Where(ext => !string.IsNullOrWhiteSpace(ext.Suffix))
                .Select(ext => ext.Suffix.ToLowerInvariant());
            // tar and gz are added because checkCurrentFiles unpacks these archives before
            // checking what they contain.
            var ext2 = new[] { @"tar", @"gz" };
            return ext1.Concat(ext2);
        }

        public string GetExtensionsForDialogsFilter()
        {
            // Builds a file dialog filter made of a localized label, a pipe, then
            // semicolon-separated patterns; if the only registered suffix were txt, the pattern
            // part would read *.txt;*.tar;*.gz.
            return LanguageManaging.Eng("Todos os arquivos suportados|", "All supported files|") + 
                string.Join(";", GetAllSupportedExtensions().Select(ext => "*." + ext));
        }

        /// <summary>
        ///     Exibe as opções do tipo de arquivo para cada <see cref="InputFile"/> em <paramref name="files"/>.
        /// </summary>
        /// <param name="files"></param>
        /// <param name="loadPars"></param>
        /// <returns></returns>
        public bool ShowLoadFilesDialog(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // Each check shows its options once for all of its files; the method returns false as
            // soon as one dialog returns false and skips the remaining checks.
            var fileGroups = files.GroupBy(f => f.SourceCheck);
            foreach (var fileGroup in fileGroups)
            {
                if (!fileGroup.Key.ShowLoadDialog(fileGroup, loadPars)) return false;
            }
            return true;
        }
        #endregion

        public void UpdateFileTypes()
        {
            // All four registry views are replaced with new instances, so a rebuild discards every
            // earlier registration.
            _typeChecks = new Dictionary<string, TypeCheck>();
            _fileChecks = new Dictionary<FileExtension, List<KeyValuePair<int, FileCheck>>>();
            _dirChecks = new List<KeyValuePair<int, FileCheck>>();
            _totalChecks = new List<FileCheck>();

            // Built-in checks are added first; their order here becomes the tie-break among equal
            // priorities, because organizeChecks sorts with a stable sort.
            _totalChecks.AddRange(Affymetrix.GetChecks());

            _totalChecks.AddRange(Agilent.GetChecks());
            
            _totalChecks.AddRange(General.GetChecks());

            _totalChecks.AddRange(GenePix.GetChecks());

            _totalChecks.AddRange(GEO.GetChecks());

            _totalChecks.AddRange(Illumina.GetChecks());

            _totalChecks.AddRange(Other.GetChecks());

            // Buscando os checks na pasta
            foreach (var filePath in Directory.GetFiles(_directory, @"*.gtcheck")
                .Union(Directory.GetFiles(Directories.UserDir, @"*.gtcheck", SearchOption.AllDirectories))
                .ToArray())
            {
                // Paths from _directory (top level) and from the user directory (recursive) are
                // merged with Union, so an identical path is read only once.
                try
                {
                    var check = TypeCheck.CreateFromFile(filePath);
                    // A duplicate ID keeps the definition loaded first, and files from _directory
                    // are enumerated before files from the user directory.
                    if (!_typeChecks.ContainsKey(check.ID))
                    {
                        _totalChecks.Add(check);
                        _typeChecks[check.ID] = check;
                    }
                }
                catch (Exception eintrr)
                {
                    // A broken definition file is reported on the console and skipped, so the
                    // remaining checks still load.
                    Console.WriteLine(@"Error loading Type Check File '" + Path.GetFileName(filePath) + @"': " + eintrr.GetType().Name);
                    Console.WriteLine(eintrr.Message);
                    // Ignora erros na declaração do tipo.
                }
            }
            // Indexing runs only after every check has been collected.
            organizeChecks();
        }

        /// <summary>
        /// Appends ifile to the list for fcheck and creates that list on first use; duplicate files
        /// are not filtered out.
        /// </summary>
        private void addToGroup(Dictionary<FileCheck, List<InputFile>> currGroups, FileCheck fcheck, InputFile ifile)
        {
            if (!currGroups.ContainsKey(fcheck))
            {
                currGroups[fcheck] = new List<InputFile>();
            }
            currGroups[fcheck].Add(ifile);
        }

        /// <summary>
        ///     Cria todos os <see cref="InputFile"/> correspondentes a cada arquivo em <paramref name="filePaths"/>,
        /// retornando um dicionário de colunas de formatos correspondentes à cada um.
        /// </summary>
        /// <param name="filePaths"></param>
        /// <param name="pars"></param>
        /// <returns></returns>
        private Dictionary<FileCheck, List<InputFile>> checkCurrentFiles(
            IEnumerable<string> filePaths, FileCheckPars pars)
        {
            // pars is required, because it supplies the progress callbacks, the owner and the
            // check mode used below.
            if (pars == null)
            {
                throw new NullReferenceException(LanguageManaging.Eng("FileCheckPars não pode ser nulo", 
                    "FileCheckPars cannot be null"));
            }

            // The active session decides where inputs are placed; with no session, paths are used
            // where they are.
            AnalysisSession session = MainWindow.CurrentSession;
            // Paths that do not exist are dropped here without notice.
            var jointPaths = filePaths.Where(Directories.PathExists).ToList();
            string inputDir = session?.ToInputDir("");

            // Normaliza arquivos fora do diretório de análise para ele, caso não sejam o diretório temporærio.
            if (session != null)
            {
                for (var i = 0; i < jointPaths.Count; i++)
                {
                    // A path counts as already inside the input directory when it contains
                    // inputDir anywhere as a substring.
                    if (jointPaths[i].IndexOf(inputDir) == -1)
                    {
                        // The target is the item's file name inside the session input directory,
                        // passed through SafeGetNewFilePath.
                        string newPath = Directories.SafeGetNewFilePath(session.ToInputDir(Path.GetFileName(jointPaths[i])));
                        bool isDir = Directories.IsDirectory(jointPaths[i]);
                        // Items under the temporary directory are moved, so the temporary copy is
                        // gone afterwards; any other item is copied and its original is left in
                        // place.
                        if (jointPaths[i].IndexOf(Directories.TempDir) != -1)
                        {
                            if (isDir)
                                Directory.Move(jointPaths[i], newPath);
                            else
                                File.Move(jointPaths[i], newPath);
                        }
                        else if (!newPath.Equals(jointPaths[i], StringComparison.OrdinalIgnoreCase))
                        {
                            // For copies, the target path is resolved again against the input
                            // directory before copying.
                            newPath = Directories.SafeGetNewFilePath(newPath, session.ToInputDir(""));
                            if (isDir)
                                Directories.CopyDir(jointPaths[i], newPath);
                            else
                                File.Copy(jointPaths[i], newPath);
                        }
                        // The list entry becomes the target path even when nothing was copied
                        // because the two paths matched ignoring case.
                        jointPaths[i] = newPath;
                    }
                }
            }

            // Desembrulhando arquivos e atualizando input
            jointPaths = extractFilesIfNeeded(jointPaths);
            // Archives are expanded before paths are split into directories and files, so
            // directories extracted from archives still get directory checks.
            List<string> files, dirs;
            FileTypeManager.SplitPaths(jointPaths, out files, out dirs);


            // Checando os diretórios.
            Dictionary<FileCheck, List<InputFile>> groups = new Dictionary<FileCheck, List<InputFile>>();
            // i2 counts processed directories for the progress ratio: with 4 directories, the
            // third one reports 2 / 4 = 0.5.
            int i2 = 0;
            foreach (var dir in dirs)
            {
                // Directory checks are tried highest priority first; the first whose input ends
                // with a CheckStatus other than None claims the directory and the rest are
                // skipped.
                foreach (FileCheck check in _dirChecks.Select(c => c.Value))
                {
                    double progRatio = i2 / (double) dirs.Count;
                    var input = check.CreateInputFile(dir);

                    // Only CheckedFile inputs have an owner to set.
                    var checkedFile = input as CheckedFile;
                    if (checkedFile != null)
                    {
                        checkedFile.Owner = pars.Owner;
                    }

                    // Every attempt, whether it succeeds or not, is bracketed by CheckStart and
                    // CheckEnd so progress listeners see each try.
                    pars.CheckStart(input, progRatio);
                    input.Validate();
                    if (input.CheckStatus != TypeCheckResult.None)
                    {
                        addToGroup(groups, check, input);
                        pars.CheckEnd(input, progRatio);
                        break;
                    }
                    else
                    {
                        pars.CheckEnd(input, progRatio);
                    }
                }
                i2++;
            }

            // Checando os arquivos
            i2 = 0;
            foreach (var file in files)
            {
                double progRatio = i2 / (double) files.Count;
                // Validates one candidate, records it in groups on success, and returns whether
                // the caller should stop trying further checks for this file.
                bool processInputFile(InputFile inputFile, FileCheck check)
                {
                    CheckedFile cf = inputFile as CheckedFile;
                    if (cf != null)
                    {
                        // When the owner is a LoadingWindow, a cancel request on that window is
                        // forwarded to this CheckedFile: the handler is attached when pars raises
                        // Checking and detached when pars raises Checked.
                        LoadingWindow lw = pars.Owner as LoadingWindow;
                        if (lw != null)
                        {
                            HandledEventHandler cancelHandler = (s, args) => cf.DoCancellation();
                            FileCheckingHandler handleCheckingEvent =
                                e => lw.CancelRequested += cancelHandler;
                            pars.Checking += handleCheckingEvent;
                            pars.Checked += e => lw.CancelRequested -= cancelHandler;
                        }
                    }

                    pars.CheckStart(inputFile, progRatio);
                    inputFile.Validate();
                    if (inputFile.CheckStatus != TypeCheckResult.None)
                    {
                        addToGroup(groups, check, inputFile);
                        pars.CheckEnd(inputFile, progRatio);
                        return true;
                    }
                    else
                    {
                        pars.CheckEnd(inputFile, progRatio);
                        return false;
                    }
                }

                // Files whose extension has no registered check are never tried and are left out
                // of the result.
                FileExtension fext = new FileExtension("f", Path.GetExtension(file));
                // In type-checker-only mode only the check under test is tried; it must produce a
                // CheckedFile, otherwise the cast throws.
                if (pars.TypeCheckerOnly)
                {
                    CheckedFile cf = (CheckedFile) pars.TestingTypeCheck.CreateInputFile(file);
                    cf.Owner = pars.Owner;
                    processInputFile(cf, pars.TestingTypeCheck);
                }
                else
                {
                    if (_fileChecks.ContainsKey(fext))
                    {
                        // Candidates come from _fileChecks already sorted by priority, so the
                        // first check that validates the file wins.
                        foreach (var check in _fileChecks[fext].Select(c => c.Value))
                        {
                            InputFile input = check.CreateInputFile(file);
                            if (processInputFile(input, check))
                            {
                                break;
                            }
                        }
                    }
                }
                i2++;
            }
            // The dictionary holds only checks that recognised at least one path.
            return groups;
        }

        /// <summary>
        /// Works as a queue on paths[0]: each pass either moves the head into files, replaces it in
        /// place, or removes it and appends its extracted contents at the end, so archives nested
        /// inside archives are expanded too.
        /// </summary>
        private List<string> extractFilesIfNeeded(IEnumerable<string> filePaths)
        {
            var files = new List<string>();
            var paths = filePaths.ToList();
            while (paths.Count > 0)
            {
                string path = paths[0];
                // Directories pass through unchanged, and their contents are left to the directory
                // checks.
                if (Directories.IsDirectory(path))
                {
                    stackPath(path);
                    continue;
                }
                switch (Path.GetExtension(path).ToLowerInvariant())
                {
                    // GZip apenas simples
                    case ".gz": // Se for GZip, apenas descompacta e atualiza o caminho
                        // The decompressed path replaces the head and is examined again, so a
                        // result ending in .tar is then unpacked by the tar case; a .gz file that
                        // is not really GZip is kept as a plain file.
                        if (Compression.IsGZipFile(path))
                        {
                            Compression.DecompressGZ(ref path, true);
                            paths[0] = path;
                            continue;
                        }
                        break;

                    case ".tar":
                        try
                        {
                            string[] dupedDir, dupedFile;
                            // Extracted directories and files are queued behind the remaining
                            // input paths, and the archive itself is taken off the list.
                            Compression.TarToFiles(path, out dupedDir, out dupedFile, true);
                            paths.AddRange(dupedDir);
                            paths.AddRange(dupedFile);
                            paths.RemoveAt(0);
                        }
                        catch (TarCs.TarException)
                        { // Lançado quando arquivo não é Tar
                            // A file named .tar that is not a tar archive is kept as an ordinary
                            // file.
                            stackPath(path);
                        }
                        continue;

                    case ".zip":
                        string[] dupedDirZ, dupedFileZ;
                        // Zip contents are queued in the same way, but errors here are not caught
                        // and propagate out of this method.
                        Compression.ZipToFiles(path, out dupedDirZ, out dupedFileZ, true);
                        paths.AddRange(dupedDirZ);
                        paths.AddRange(dupedFileZ);
                        paths.RemoveAt(0);
                        continue;
                }
                // Any other extension is accepted as a plain file.
                stackPath(path);
            }
            return files;

            // Moves the head of the queue into the result list.
            void stackPath(string path)
            {
                files.Add(path);
                paths.RemoveAt(0);
            }
        }

        /// <summary>
        /// Builds the download list of unsolved dependencies from all groups, keyed by source URL.
        /// </summary>
        private HashTree<string, FileDependency> getWebDependencyList(
            Dictionary<FileCheck, List<InputFile>> groups, FileCheckPars pars)
        {
            var localWebDependencies =
                groups.SelectMany(g => g.Value.SelectMany(f => f.Dependencies)).Where(d => !d.Solved);
            // Baixar as dependências da WEB
            var downloadList = new HashTree<string, FileDependency>();
            if (localWebDependencies.Any())
            {
                // Separando as dependencias web por infotypo
                foreach (var localInfoTypeDep in localWebDependencies.GroupBy(d => d.InfoType))
                {
                    // Within one info type, dependencies are deduplicated by group name ignoring
                    // case, so only the first dependency naming a given group is considered.
                    foreach (var distinctDependency in localInfoTypeDep.DistinctBy(d => d.GroupName.ToLowerInvariant()))
                    {
                        void appendToListIfNotEmpty(FileDependency dependency)
                        {
                            // Dependencies with no URL cannot be downloaded and are skipped.
                            string url = dependency.SourceURL;
                            if (!string.IsNullOrEmpty(url))
                            {
                                downloadList.Append(url, dependency);
                            }
                        }

                        // A dependency is queued only if the user chose WEB for its kind: series
                        // and samples follow the main array method, platforms and annotations
                        // follow their own methods, and any other type is never downloaded.
                        switch (distinctDependency.InfoType)
                        {
                            case FileCheck.InfoType.Série:
                            case FileCheck.InfoType.Amostra:
                                if (pars.GetMainArrayMethod == LoadMethod.WEB)
                                {
                                    appendToListIfNotEmpty(distinctDependency);
                                }
                                break;
                            case FileCheck.InfoType.Plataforma:
                                if (pars.GetPlatformMethod == LoadMethod.WEB)
                                {
                                    appendToListIfNotEmpty(distinctDependency);
                                }
                                break;
                            case FileCheck.InfoType.Anotação:
                                if (pars.GetAnnotationMethod == LoadMethod.WEB)
                                {
                                    appendToListIfNotEmpty(distinctDependency);
                                }
                                break;
                        }
                    }
                }
            }
            return downloadList;
        }

        /// <summary>
        /// Splits each check's extensions between the directory table and the file table, so a
        /// check can appear in both.
        /// </summary>
        private void organizeChecks()
        {
            foreach (FileCheck check in _totalChecks)
            {
                foreach (FileExtension ext in check.Extensions)
                {
                    var dirExt = ext as DirectoryExtension;
                    if (dirExt != null)
                    {
                        _dirChecks.Add(new KeyValuePair<int, FileCheck>(dirExt.Priority, check));
                        continue;
                    }
                    if (!_fileChecks.ContainsKey(ext))
                    {
                        _fileChecks[ext] = new List<KeyValuePair<int, FileCheck>>();
                    }
                    _fileChecks[ext].Add(new KeyValuePair<int, FileCheck>(ext.Priority, check));
                }
            }

            // Ordena por prioridade, da maior para a menor
            _dirChecks = _dirChecks.OrderByDescending(p => p.Key).ToList();
            // Each list is sorted highest priority first, like the directory list above;
            // OrderByDescending is stable, so equal priorities keep their load order.
            foreach (FileExtension ext in _fileChecks.Keys.ToArray())
            {
                _fileChecks[ext] = _fileChecks[ext].OrderByDescending(p => p.Key).ToList();
            }
        }
        /// <summary>
        ///     Resolve um conjunto de arquivos, procurando por arquivos que podem ser dependências.
        /// Se <paramref name="pars"/> estiver habilitado com baixar na WEB, se comunica pela WEB para isso.
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="pars"></param>
        /// <returns>
        ///     <see cref="HashTree{F, T}"/>, onde F é o nome do grupo, e T é InputFile.
        /// </returns>
        private HashTree<string, InputFile> solveDependencies(
            Dictionary<FileCheck, List<InputFile>> groups, 
            FileCheckPars pars)
        {
            // Runs up to three rounds: local files, then Library entries, then downloaded files. A
            // local pass follows each addition so new files can both satisfy and be satisfied by
            // the existing ones.
            pars.SolveDependenciesStart();

            var namedGroups = new HashTree<string, InputFile>();
            // Resolvendo todas as dependências locais
            solveLocalDependencies(groups, namedGroups);

            // Buscando e resolvendo dependências presentes na Library, estas podem trazer dependências web
            var depMethods = new[]
            {
                pars.GetMainArrayMethod, pars.GetPlatformMethod, pars.GetAnnotationMethod
            };
#pragma warning disable 618
            // The Library round runs only if some method is LIB and the Library is loaded or can
            // be loaded; warning 618, for obsolete members, is suppressed across this span.
            if (depMethods.Contains(LoadMethod.LIB) && PageControl.LoadLibraryIfNotExists(false))
            {
                solveLibraryDependencies(groups, pars);
                // The local pass runs again so the Library entries just added can be linked to the
                // remaining dependencies.
                solveLocalDependencies(groups, namedGroups);
            }

            if (depMethods.Contains(LoadMethod.WEB))
            {
                // Each distinct URL is downloaded once, into a temporary file.
                var downloadList = getWebDependencyList(groups, pars);
                var paths = new List<string>();
                foreach (string url in downloadList.Keys)
                {
                    string tempFilePath;
                    pars.DownloadDependencyFile(url, out tempFilePath);
                    paths.Add(tempFilePath);
                }

                // Downloaded files go through the full checking pipeline, so they are placed,
                // unpacked and recognised just like paths supplied by the user.
                var newGroups = checkCurrentFiles(paths, pars);

                foreach (var check in newGroups.Keys)
                {
                    foreach (var file in newGroups[check])
                    {
                        addToGroup(groups, check, file);
                    }
                }
                solveLocalDependencies(groups, namedGroups);
            }


            pars.SolveDependenciesEnd();
#pragma warning restore
            return namedGroups;
        }

        /// <summary>
        /// Adds Library entries that match unsolved dependencies to groups; entries are kept in one
        /// set per SourceCheck, so an entry that matches several dependencies is added only once.
        /// </summary>
        private void solveLibraryDependencies(
            Dictionary<FileCheck, List<InputFile>> groups, FileCheckPars pars)
        {
            // Library deverá estar pré-carregada.
            Library library = PageControl.CurrentLibrary;
            library.RenewChecking();
            // Only unsolved dependencies are considered, and they are copied into an array before
            // groups is modified.
            var allDependencies = groups.SelectMany(g => g.Value.SelectMany(f => f.Dependencies))
                .Where(d => !d.Solved).ToArray();
            var newGroups = new Dictionary<FileCheck, HashSet<LibFile>>();
            
            // Uma série só pode resolver outra série, da mesma maneira para amostras e plataformas
            // Separando as dependencias locais por infotipo
            if (allDependencies.Any())
            {
                foreach (var localInfoTypeDep in allDependencies.GroupBy(d => d.InfoType))
                {
                    foreach (var distinctDependency in localInfoTypeDep.DistinctBy(d => d.GroupName.ToLowerInvariant()))
                    {
                        bool tryAdd(LibFile lf)
                        {
                            // With no match the dependency stays unsolved for later rounds.
                            if (lf == null) return false;
                            
                            if (!newGroups.ContainsKey(lf.SourceCheck))
                            {
                                newGroups[lf.SourceCheck] = new HashSet<LibFile>();
                            }
                            newGroups[lf.SourceCheck].Add(lf);
                            return true;
                        }

                        void buscarSeriesAmostras(ArrayEntryType type)
                        {
                            // Quando for nome de grupo de uma amostra ou série
                            ArrayEntryType entryType;
                            int entryCode;
                            // Series, samples and platforms are matched by decoding a GEO code
                            // from the group name; a Library array entry must have both the entry
                            // type and the numeric code decoded from it.
                            if (InputFile.TryGetProbableGEOCode(distinctDependency.GroupName, out string possibleGeoCode) &&
                                ArrayEntryFile.TestEntryCode(possibleGeoCode, out entryType, out entryCode))
                            {
                                tryAdd(library.ArrayEntries.Values.FirstOrDefault(lf =>
                                    lf.EntryType == entryType && lf.GeoID.Equals(entryCode)));
                            }
                        }
                        switch (distinctDependency.InfoType)
                        {
                            case FileCheck.InfoType.Série:
                                if (pars.GetMainArrayMethod == LoadMethod.LIB)
                                {
                                    buscarSeriesAmostras(ArrayEntryType.Série);
                                }
                                break;
                            case FileCheck.InfoType.Amostra:
                                if (pars.GetMainArrayMethod == LoadMethod.LIB)
                                {
                                    buscarSeriesAmostras(ArrayEntryType.Amostra);
                                }
                                break;
                            case FileCheck.InfoType.Plataforma:
                                if (pars.GetPlatformMethod == LoadMethod.LIB)
                                {
                                    buscarSeriesAmostras(ArrayEntryType.Plataforma);
                                }
                                break;
                            case FileCheck.InfoType.Anotação:
                                if (pars.GetAnnotationMethod == LoadMethod.LIB)
                                {
                                    // Annotations match on the group name or on any association
                                    // name, both ignoring case.
                                    tryAdd(library.AnnotEntries.Values.FirstOrDefault(
                                        ae => ae.GroupName.Equals(distinctDependency.GroupName, 
                                                  StringComparison.OrdinalIgnoreCase) ||
                                              (ae.Associations.Contains(distinctDependency.GroupName, 
                                                  StringComparer.OrdinalIgnoreCase))));
                                }
                                break;
                        }
                    }
                }
            }

            foreach (var fileGroup in newGroups)
            {
                foreach (var libFile in fileGroup.Value) addToGroup(groups, fileGroup.Key, libFile);
            }
        }

        /// <summary>
        /// Links each unsolved dependency to a file already in groups, then records every file in
        /// namedGroups under its group name as it stands after any renaming.
        /// </summary>
        private void solveLocalDependencies(
            Dictionary<FileCheck, List<InputFile>> groups, HashTree<string, InputFile> namedGroups)
        {
            // Uma série só pode resolver outra série, da mesma maneira para amostras e plataformas
            var series = getMatchingInputs(FileCheck.InfoType.Série);
            var samples = getMatchingInputs(FileCheck.InfoType.Amostra);
            var annots = getMatchingInputs(FileCheck.InfoType.Anotação);
            var platforms = getMatchingInputs(FileCheck.InfoType.Plataforma);
            var others = getMatchingInputs(FileCheck.InfoType.Outros);

            // Candidates come from checks whose info type includes the target or Outros, and only
            // files whose own InfoType equals the target are kept; the lists are built once per
            // call.
            List<InputFile> getMatchingInputs(FileCheck.InfoType tgtType)
            {
                return groups.Where(l => l.Key.GeoInfoType.HasAny(tgtType, FileCheck.InfoType.Outros))
                    .SelectMany(m => m.Value).Where(inp => inp.InfoType == tgtType)
                    .ToList();
            }

            // Alternatives are tried in order, and the first one that links a file ends the
            // search.
            void solveAlternativeDependencies(InputFile inputFile, AlternativeDependency dependencies)
            {
                foreach (var dependency in dependencies.AllAlternatives)
                {
                    solveDependency(inputFile, dependency);    // A função já verifica se está solved ou não
                    if (dependency.LinkedFile != null)
                    {
                        return;
                    }
                }
            }

            void solveDependency(InputFile inputFile, FileDependency dependency)
            {
                // A dependency that is already solved is left as it is.
                if (dependency.Solved) return;
                List<InputFile> targetFiles;
                // Info types with no list of their own fall back to the Outros list.
                switch (dependency.InfoType)
                {
                    case FileCheck.InfoType.Série:
                        targetFiles = series;
                        break;
                    case FileCheck.InfoType.Amostra:
                        targetFiles = samples;
                        break;
                    case FileCheck.InfoType.Plataforma:
                        targetFiles = platforms;
                        break;
                    case FileCheck.InfoType.Anotação:
                        targetFiles = annots;
                        break;
                    case FileCheck.InfoType.Outros:
                    default:
                        targetFiles = others;
                        break;
                }

                switch (dependency.DependencyType)
                {
                    case DependencyType.GroupName:
                        // The group name match here is exact and case sensitive.
                        dependency.LinkedFile = targetFiles.FirstOrDefault(f => dependency.GroupName.Equals(f.GroupName));
                        break;
                    case DependencyType.ProbeNames:
                        // Probe-based matches take the first candidate whose probe list passes
                        // TestIntersectCount against this file's list with a value of 10.
                        dependency.LinkedFile =
                            targetFiles.FirstOrDefault(
                                f => inputFile.ProbeIdListNames.TestIntersectCount(f.ProbeIdListNames, 10u));
                        break;
                    case DependencyType.ProbeArrayIDs:
                        dependency.LinkedFile =
                            targetFiles.FirstOrDefault(
                                f => inputFile.ProbeIdListIds.TestIntersectCount(f.ProbeIdListIds, 10u));
                        break;
                    case DependencyType.GeoHeaderInfo:
                        // The GEO header key depends on the info type: a series looks for
                        // !Series_geo_accession, a sample for !Sample_geo_accession and every
                        // other type for !Platform_geo_accession; the value stored under that key
                        // must equal the dependency's group name.
                        string prefix = (dependency.InfoType == FileCheck.InfoType.Série)
                            ? @"!Series_"
                            : (dependency.InfoType == FileCheck.InfoType.Amostra ? @"!Sample_" : "!Platform_");
                        dependency.LinkedFile =
                            targetFiles.FirstOrDefault(
                                f =>
                                    f.AttachedInfo.ContainsKey(prefix + @"geo_accession") &&
                                    f.AttachedInfo[prefix + @"geo_accession"].Equals(dependency.GroupName));
                        break;
                    case DependencyType.GeoAssociation:
                        dependency.LinkedFile = targetFiles.FirstOrDefault(f => f.IsGEOAssociated(dependency.GroupName));
                        break;
                }

                // On success the group name may be copied: TargetToSelf puts this file into the
                // linked file's group, and SelfToTarget puts the linked file into this file's
                // group, which changes where files land in namedGroups.
                if (dependency.LinkedFile != null && dependency.RenameGroupOnSolve != RenameGroupOnSolve.None)
                {
                    if (dependency.RenameGroupOnSolve == RenameGroupOnSolve.TargetToSelf)
                    {
                        inputFile.GroupName = dependency.LinkedFile.GroupName;
                    }
                    else if (dependency.RenameGroupOnSolve == RenameGroupOnSolve.SelfToTarget)
                    {
                        dependency.LinkedFile.GroupName = inputFile.GroupName;
                    }
                }
            }

            foreach (var group in groups)
            {
                foreach (var file in group.Value)
                {
                    // Files whose dependencies are all solved are not linked again, but they are
                    // still added to namedGroups.
                    if (!file.DependenciesSolved)
                    {
                        // Resolve as dependencias.
                        foreach (var depNd in file.Dependencies)
                        {
                            var alt = depNd as AlternativeDependency;
                            if (alt != null)
                            {
                                solveAlternativeDependencies(file, alt);
                            }
                            else
                            {
                                solveDependency(file, depNd);
                            }
                        }
                    }
                    namedGroups.Append(file.GroupName, file);
                }
            }
        }

        /// <summary>
        ///     Divide os caminhos contidos em <paramref name="jointPaths"/> em entre diretórios <paramref name="pdirs"/>
        /// e arquivos <paramref name="pfiles"/>.
        /// </summary>
        /// <param name="jointPaths"></param>
        /// <param name="pfiles"></param>
        /// <param name="pdirs"></param>
        internal static void SplitPaths(List<string> jointPaths, out List<string> pfiles, out List<string> pdirs)
        {
            // Any path that is not a directory, including one that no longer exists, is counted as
            // a file.
            pfiles = new List<string>();
            pdirs = new List<string>();
            foreach (string path in jointPaths)
            {
                if (Directories.IsDirectory(path))
                {
                    pdirs.Add(path);
                }
                else
                {
                    pfiles.Add(path);
                }
            }
        }
    }
}
