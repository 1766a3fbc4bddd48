/*
 * Works out which known file format accepts each input path, then loads the accepted files and
 * resolves what they depend on. UpdateFileTypes gathers the built-in checks from each supplier
 * class and the type checks read from .gtcheck files, and organizeChecks indexes them by extension
 * in descending priority. checkCurrentFiles brings paths into the session input folder, unpacks
 * archives, and tries the indexed checks on each file or directory until one accepts it.
 * CheckFiles adds library files to those groups and either groups the result by name or runs
 * solveDependencies. The indices are replaced together by UpdateFileTypes, which the constructor
 * calls before any other member is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.IO.DependencySystem;
using GEAP.StaticMethods.Extensions;
using GeapCommon.Extensions;

namespace GEAP.Classes.Base.IO {
    public class FileTypeManager {
        /// <summary>
        /// Folder searched, top level only, for .gtcheck files by UpdateFileTypes.
        /// </summary>
        private readonly string _directory;
        /// <summary>
        /// Directory-capable checks paired with the priority of their DirectoryExtension, sorted by
        /// descending priority, so every directory path is offered to them in that order.
        /// </summary>
        private List<KeyValuePair<int, GEAP.StaticMethods.Locals.FileChecking.FileCheck>> _dirChecks;
        /// <summary>
        /// Checks indexed by file extension, each list sorted by descending priority; a check that
        /// declares several extensions appears in several lists.
        /// </summary>
        private Dictionary<FileExtension, List<KeyValuePair<int, GEAP.StaticMethods.Locals.FileChecking.FileCheck>>> _fileChecks;
        /// <summary>
        /// Every registered check, built-in ones first and type checks after them; the indexer and
        /// NonTypeCheckTypes read from it.
        /// </summary>
        private List<GEAP.StaticMethods.Locals.FileChecking.FileCheck> _totalChecks;
        /// <summary>
        /// Type checks keyed by ID; the first file loaded with a given ID is kept and later files
        /// with that ID are skipped.
        /// </summary>
        private Dictionary<string, GEAP.TypeChecker.TypeCheck> _typeChecks;
        public FileTypeManager(string directory, Controls.Improved.PageControl pageControl) {
            _directory = directory;
            PageControl = pageControl;
            // A failure is shown rather than thrown, so construction still succeeds; the indices
            // then hold whatever UpdateFileTypes had assigned before it failed, possibly empty.
            try {
                UpdateFileTypes();
            } catch (Exception ex) {
                TypeCheckerCore.HelperMethods.ShowAsError(ex);
            }
        }
        public IEnumerable<GEAP.StaticMethods.Locals.FileChecking.FileCheck> NonTypeCheckTypes {
            get {
                // Filtered lazily on each enumeration, so it reflects the checks present at the
                // time it is read.
                return _totalChecks.Where(fc => !(fc is GEAP.TypeChecker.TypeCheck));
            }
        }
        public Controls.Improved.PageControl PageControl { get; }
        public IReadOnlyDictionary<string, GEAP.TypeChecker.TypeCheck> TypeChecks {
            get {
                return _typeChecks;
            }
        }
        public IEnumerable<GEAP.StaticMethods.Locals.FileChecking.FileCheck> this[string extension] {
            get {
                // Checks are ordered by the priority of their own entry for this extension; for
                // example, if check A lists the extension at priority 5 and check B at priority 2,
                // A comes first.
                return _totalChecks.Where(fc => fc.HasExtension(extension)).OrderByDescending(fc => fc.Extensions.First(fe => fe == extension).Priority);
            }
        }
        /// <summary>
        /// Runs the full checking path on one path, including the session copy and archive
        /// unpacking. It returns true when any check accepted something, and hands back the first
        /// file of the first group, so an archive that expands to several files yields only one of
        /// them.
        /// </summary>
        public bool CheckFile(string filePath, FileCheckPars pars, out InputFile file) {
            file = null;
            var checkedFiles = checkCurrentFiles(new string[] { filePath }, pars);
            if (checkedFiles.Any()) {
                file = checkedFiles.First().Value.FirstOrDefault();
                return true;
            }
            return false;
        }
        /// <summary>
        /// The file type (of the program's file checks and type checks) that accepts the file, or null if none does.
        /// </summary>
        public GEAP.StaticMethods.Locals.FileChecking.FileCheck GetFileCheckTypeBasedOnInput(string filePath) {
            // TestMode is set on the parameters; after the check is read, the created file is
            // disposed, so only its FileCheck reaches the caller.
            var pars = new FileCheckPars(null, null, false) { TestMode = true };
            if (!CheckFile(filePath, pars, out InputFile file) || file == null) {
                return null;
            }
            var check = file.SourceCheck;
            file.Dispose();
            return check;
        }
        /// <summary>
        /// Checks the paths, merges the given library files into the same per-check groups, and
        /// then either solves dependencies or just groups by GroupName, depending on
        /// pars.MustSolveDependencies.
        /// </summary>
        public HashTree<string, InputFile> CheckFiles(IEnumerable<string> filePaths, IEnumerable<LibFile> libFiles, FileCheckPars pars) {
            var groups = checkCurrentFiles(filePaths, pars);
            if (libFiles != null && libFiles.Any()) {
                var loadPars = new FileLoadPars(pars.Session, PageControl);
                foreach (var lfGroup in libFiles.GroupBy(lf => lf.SourceCheck)) {
                    // Only library entries of Series or Sample type have their content preloaded;
                    // other library files are grouped without loading.
                    foreach (var lf in lfGroup.OfType<Data.DB.Entries.Library.GeoEntryFile>().Where(lf => lf.EntryType.HasAny(Data.DB.Entries.Library.ArrayEntryType.Series, Data.DB.Entries.Library.ArrayEntryType.Sample))) {
                        lf.PreLoadContent(loadPars);
                    }
                    // Library files join an existing group when a checked file was already
                    // accepted by the same check, so both sources share one SourceCheck key.
                    if (groups.ContainsKey(lfGroup.Key)) {
                        groups[lfGroup.Key].AddRange(lfGroup.Cast<InputFile>());
                    } else {
                        groups.Add(lfGroup.Key, lfGroup.Cast<InputFile>().ToList());
                    }
                }
            }
            // The dependency path regroups files around their top dependency; the plain path keeps
            // every file under its own GroupName.
            if (pars.MustSolveDependencies) {
                return correctNamedGroupsByDependency(solveDependencies(groups, pars));
            } else {
                return GroupCheckedFiles(groups.SelectMany(g => g.Value));
            }
        }
        /// <summary>
        /// Files with the same GroupName are appended under one key in input order.
        /// </summary>
        public static HashTree<string, InputFile> GroupCheckedFiles(IEnumerable<InputFile> inputFiles) {
            var result = new HashTree<string, InputFile>();
            foreach (var inputFile in inputFiles) {
                result.Append(inputFile.GroupName, inputFile);
            }
            return result;
        }
        public bool ContainsExtension(string path) {
            // Any directory counts as supported as soon as one directory check exists; its
            // contents are not inspected.
            if (StaticMethods.Locals.Directories.IsDirectory(path)) {
                return _dirChecks.Any();
            }
            // The lookup succeeds only when FileExtension equality treats this probe as equal to a
            // registered key.
            FileExtension ext = new FileExtension("f", Path.GetExtension(path), 1);
            return _fileChecks.ContainsKey(ext);
        }
        /// <summary>
        /// Files are batched by the check that accepted them, and each check loads its own batch.
        /// Cancellation is tested before the first batch and after each batch. The first batch
        /// whose LoadFiles returns false stops the loop, and later batches are left unloaded.
        /// </summary>
        public bool DoLoadFiles(IEnumerable<InputFile> files, FileLoadPars loadPars) {
            IEnumerable<IGrouping<GEAP.StaticMethods.Locals.FileChecking.FileCheck, InputFile>> checkedInputs = files.GroupBy(f => f.SourceCheck);
            loadPars.ThrowIfCancel();
            foreach (IGrouping<GEAP.StaticMethods.Locals.FileChecking.FileCheck, InputFile> checkedInput in checkedInputs) {
                try {
                    loadPars.CodeBuilder.ListenLoadingRequiredPackages = true;
                    if (!checkedInput.Key.LoadFiles(checkedInput, loadPars)) {
                        return false;
                    }
                } finally {
                    loadPars.CodeBuilder.ListenLoadingRequiredPackages = false;
                    loadPars.CodeBuilder.FlushHandlers();
                }
                loadPars.ThrowIfCancel();
            }
            return true;
        }
        public IEnumerable<string> GetAllSupportedExtensions() {
            // Suffixes are lowercased, and tar and gz are added because extractFilesIfNeeded
            // unpacks them before any check runs.
            return _fileChecks.Keys.Where(ext => !string.IsNullOrWhiteSpace(ext.Suffix)).Select(ext => ext.Suffix.ToLowerInvariant())
                .Concat(new string[] { "tar", "gz" });
        }
        public string GetExtensionsForDialogsFilter() {
            // Builds a dialog filter of the form label|patterns; with suffixes csv and txt the
            // result would be "All supported files|*.csv;*.txt;*.tar;*.gz".
            return GeapSDK.Language.LanguageManaging.Eng("Todos os arquivos suportados|", "All supported files|") + string.Join(";", GetAllSupportedExtensions().Select(ext => "*." + ext));
        }
        /// <summary>
        /// Shows each accepting check's dialog for its batch of files and stops at the first dialog
        /// that returns false.
        /// </summary>
        public bool ShowLoadFilesDialog(IEnumerable<InputFile> files, FileLoadPars loadPars) {
            IEnumerable<IGrouping<GEAP.StaticMethods.Locals.FileChecking.FileCheck, InputFile>> checkedInputs = files.GroupBy(f => f.SourceCheck);
            foreach (IGrouping<GEAP.StaticMethods.Locals.FileChecking.FileCheck, InputFile> checkedInput in checkedInputs) {
                if (!checkedInput.Key.ShowLoadDialog(checkedInput, loadPars)) {
                    return false;
                }
            }
            return true;
        }
        public void UpdateFileTypes() {
            // All four indices are replaced with new collections, so calling this again discards
            // every earlier registration before rebuilding.
            _typeChecks = new Dictionary<string, GEAP.TypeChecker.TypeCheck>();
            _fileChecks = new Dictionary<FileExtension, List<KeyValuePair<int, GEAP.StaticMethods.Locals.FileChecking.FileCheck>>>();
            _dirChecks = new List<KeyValuePair<int, GEAP.StaticMethods.Locals.FileChecking.FileCheck>>();
            _totalChecks = new List<GEAP.StaticMethods.Locals.FileChecking.FileCheck>();
            // Built-in checks are added in a fixed supplier order; because sorting by priority is
            // stable, this order breaks ties between equal priorities.
            _totalChecks.AddRange(StaticMethods.Locals.FileChecking.Suppliers.Affymetrix.GetChecks());
            _totalChecks.AddRange(StaticMethods.Locals.FileChecking.Suppliers.Agilent.GetChecks());
            _totalChecks.AddRange(StaticMethods.Locals.FileChecking.Suppliers.General.GetChecks());
            _totalChecks.AddRange(StaticMethods.Locals.FileChecking.Suppliers.GenePix.GetChecks());
            _totalChecks.AddRange(StaticMethods.Locals.FileChecking.Suppliers.GEO.GetChecks());
            _totalChecks.AddRange(StaticMethods.Locals.FileChecking.Suppliers.Illumina.GetChecks());
            _totalChecks.AddRange(StaticMethods.Locals.FileChecking.Suppliers.Other.GetChecks());
            // Program-folder files are read before the recursive user-folder files, so on an ID
            // clash the program-folder type check is the one kept.
            List<string> gtcheckPaths = Directory.GetFiles(_directory, "*.gtcheck", SearchOption.TopDirectoryOnly).ToList();
            if (Directory.Exists(GEAP.StaticMethods.Locals.Directories.UserDir)) {
                gtcheckPaths.AddRange(Directory.GetFiles(GEAP.StaticMethods.Locals.Directories.UserDir, "*.gtcheck", SearchOption.AllDirectories));
            }
            foreach (string path in gtcheckPaths) {
                try {
                    GEAP.TypeChecker.TypeCheck typeCheck = GEAP.TypeChecker.TypeCheck.CreateFromFile(path);
                    if (typeCheck != null && !_typeChecks.ContainsKey(typeCheck.ID)) { // null: CreateFromFile showed why it could not read the file
                        _totalChecks.Add(typeCheck);
                        _typeChecks[typeCheck.ID] = typeCheck;
                    }
                } catch (Exception ex) {
                    // A file that throws is reported on the console and skipped, and the remaining
                    // .gtcheck files are still loaded.
                    Console.WriteLine("Error loading Type Check File '" + Path.GetFileName(path) + "': " + ex.GetType().Name);
                    Console.WriteLine(ex.Message);
                }
            }
            // Indexing must come after every check has been added, or checks added later would
            // never be reached by extension or directory lookup.
            organizeChecks();
        }
        /// <summary>
        /// Regroups files around the root of their dependency chain. A file with no top dependency
        /// becomes its own root only if it has full content; otherwise it is dropped. A dependent
        /// file joins its root together with every linked file of its solved dependencies. For
        /// example, samples s1 and s2 whose top dependency is series S end up in S's group.
        /// </summary>
        private static HashTree<string, InputFile> correctNamedGroupsByDependency(HashTree<string, InputFile> namedGroups) {
            HashTree<string, InputFile> result = new HashTree<string, InputFile>();
            HashTree<InputFile, InputFile> depGroups = new HashTree<InputFile, InputFile>();
            foreach (var group in namedGroups) {
                foreach (InputFile file in group.Value) {
                    InputFile topDepFile = file.GetTopDependencyFile();
                    if (topDepFile == null) {
                        if (file.HasFullContent) {
                            depGroups.Append(file, file);
                        }
                    } else {
                        depGroups.Append(topDepFile, file);
                        foreach (InputFile linkedFile in file.SolvedDependencies.Where(dep => dep.HasLinkedFile)
                                                                                .Select(dep => dep.LinkedFile)) {
                            depGroups.Append(topDepFile, linkedFile);
                        }
                    }
                }
            }
            foreach (var depGroup in depGroups) {
                // The group name is the root's GroupName, or else the first non-blank name among
                // its members, or else the empty string.
                string newName = depGroup.Key.GroupName;
                if (string.IsNullOrWhiteSpace(newName)) {
                    newName = depGroup.Value.Select(f => f.GroupName).FirstOrDefaultValue(nm => !string.IsNullOrWhiteSpace(nm), "");
                }
                result.Append(newName, depGroup.Value);
            }
            return result;
        }
        /// <summary>
        /// Processes the list as a work queue, always taking the head, paths[0]. Plain files and
        /// directories move to the output, and archives are replaced by their contents, which are
        /// appended to the end and later examined in turn. This way nested archives are also
        /// unpacked.
        /// </summary>
        private static List<string> extractFilesIfNeeded(IEnumerable<string> filePaths) {
            List<string> files = new List<string>();
            List<string> paths = filePaths.ToList();
            // Only ever called for the current head, because it removes index 0.
            void stackPath(string path) {
                files.Add(path);
                paths.RemoveAt(0);
            }
            while (paths.Count > 0) {
                string path = paths[0];
                // Directories are passed through whole so that directory checks can judge them;
                // their contents are not expanded here.
                if (StaticMethods.Locals.Directories.IsDirectory(path)) {
                    stackPath(path);
                    continue;
                }
                switch (Path.GetExtension(path).ToLowerInvariant()) {
                    case ".gz":
                        if (StaticMethods.Extensions.Compression.IsGZipFile(path)) {
                            // The decompressed path replaces the head and is examined again, so if
                            // it ends in .tar it is then unpacked by the next case.
                            StaticMethods.Extensions.Compression.DecompressGZ(ref path, true);
                            paths[0] = path;
                        } else {
                            // A .gz file that is not gzip data is kept as a plain file.
                            stackPath(path);
                        }
                        break;
                    case ".tar":
                        try {
                            StaticMethods.Extensions.Compression.TarToFiles(path, out var subfiles, out var subdirs, true);
                            paths.AddRange(subfiles);
                            paths.AddRange(subdirs);
                            paths.RemoveAt(0);
                        } catch (TarCs.TarException) {
                            stackPath(path);
                        }
                        break;
                    case ".zip":
                        // No exception is caught here, so a failure from ZipToFiles reaches the
                        // caller of checkCurrentFiles.
                        StaticMethods.Extensions.Compression.ZipToFiles(path, out var subfiles_, out var subdirs_, true);
                        paths.AddRange(subfiles_);
                        paths.AddRange(subdirs_);
                        paths.RemoveAt(0);
                        break;
                    default:
                        stackPath(path);
                        break;
                }
            }
            return files;
        }
        /// <summary>
        /// Collects unsolved dependencies that have web sources and maps each source URL to the web
        /// dependencies it serves. The map is keyed by URL, so several dependencies needing one URL
        /// share a single download. A type is queued only when the load method for it is WEB, and
        /// dependencies of type Other are never queued.
        /// </summary>
        private static HashTree<string, IWebDependency> getWebDependencyList(Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, List<InputFile>> groups, FileCheckPars pars) {
            var dependencies = groups.SelectMany(g => g.Value.SelectMany(f => f.Dependencies))
                                     .Where(d => !d.IsSolved && d.HasWebDependencies);
            var downloadList = new HashTree<string, IWebDependency>();
            bool appendToListIfNotEmpty(FileDependency dependency) {
                bool success = false;
                // Alternatives are tried in order; with DownloadOneAlternativeOnly the loop stops
                // at the first alternative that queued something, otherwise every alternative that
                // can be queued is queued.
                if (dependency is AlternativeDependency aDep) {
                    bool downOne = aDep.DownloadOneAlternativeOnly;
                    foreach (var alt in aDep.Alternatives) {
                        if (appendToListIfNotEmpty(alt)) {
                            success = true;
                            if (downOne) {
                                break;
                            }
                        }
                    }
                    return success;
                }
                foreach (IWebDependency webDep in dependency.GetWebDependencies()) {
                    // A web dependency is queued only if it must download, its content exists
                    // online and its source URL is non-empty.
                    if (webDep.MustDownloadDependencies && webDep.WebContentExists()) {
                        string sourceURL = webDep.GetSourceURL();
                        if (!string.IsNullOrEmpty(sourceURL)) {
                            downloadList.Append(sourceURL, webDep);
                            success = true;
                        }
                    }
                }
                return success;
            }
            if (dependencies.Any()) {
                foreach (var typeGroup in dependencies.GroupBy(d => d.InfoType).ToList()) {
                    // Distinct relies on the dependency types' own equality to drop repeats within
                    // each info type.
                    foreach (var dep in typeGroup.Distinct()) {
                        switch (dep.InfoType) {
                            case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Series:
                            case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Sample:
                                if (pars.GetMainArrayMethod == Enums.LoadMethod.WEB) {
                                    appendToListIfNotEmpty(dep);
                                }
                                break;
                            case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Platform:
                                if (pars.GetPlatformMethod == Enums.LoadMethod.WEB) {
                                    appendToListIfNotEmpty(dep);
                                }
                                break;
                            case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Annotation:
                                if (pars.GetAnnotationMethod == Enums.LoadMethod.WEB) {
                                    appendToListIfNotEmpty(dep);
                                }
                                break;
                        }
                    }
                }
            }
            return downloadList;
        }
        /// <summary>
        /// Matches each unsolved dependency against the checked files that support its info type,
        /// never against the file that owns it. It also appends every file, solved or not, to
        /// namedGroups under its GroupName. The candidate lists are taken once, at entry, so files
        /// added to groups later are seen only on a later call.
        /// </summary>
        private static void solveLocalDependencies(Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, List<InputFile>> groups, HashTree<string, InputFile> namedGroups) {

            var series = getMatchingInputs(GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Series);
            var samples = getMatchingInputs(GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Sample);
            var annots = getMatchingInputs(GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Annotation);
            var platforms = getMatchingInputs(GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Platform);
            var others = getMatchingInputs(GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Other);
            void solveDependency(InputFile inputFile, FileDependency dependency) {
                // The early return lets repeated passes skip work already done.
                if (dependency.IsSolved) {
                    return;
                }
                if (dependency is AlternativeDependency aDep) {
                    // Alternatives are tried in order until one becomes solved; later alternatives
                    // are left untouched.
                    foreach (var alt in aDep.Alternatives) {
                        solveDependency(inputFile, alt);
                        if (alt.IsSolved) {
                            break;
                        }
                    }
                    return;
                }
                IEnumerable<InputFile> targetFiles = getTargetFiles(dependency.InfoType);
                dependency.Solve(inputFile, targetFiles.Exclude(inputFile));
            }
            // Other and any unlisted info type fall back to the Other candidates.
            IEnumerable<InputFile> getTargetFiles(GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType infoType) {
                switch (infoType) {
                    case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Series:
                        return series;
                    case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Sample:
                        return samples;
                    case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Platform:
                        return platforms;
                    case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Annotation:
                        return annots;
                    case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Other:
                    default:
                        return others;
                }
            }
            List<InputFile> getMatchingInputs(GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType tgtType) {
                // A file that supports several info types appears in several candidate lists.
                return groups.SelectMany(i => i.Value).Where(inp => inp.SupportsInfoType(tgtType)).ToList();
            }
            foreach (var group in groups) {
                foreach (InputFile inputFile in group.Value) {
                    if (!inputFile.DependenciesSolved) {
                        foreach (FileDependency dependency in inputFile.Dependencies) {
                            solveDependency(inputFile, dependency);
                        }
                    }
                    namedGroups.Append(inputFile.GroupName, inputFile);
                }
            }
        }
        private void addToGroup(Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, List<InputFile>> currGroups, GEAP.StaticMethods.Locals.FileChecking.FileCheck fcheck, InputFile ifile) {
            // Creates the list for a check on first use, so a key exists only for checks that
            // accepted at least one item.
            if (!currGroups.ContainsKey(fcheck)) {
                currGroups[fcheck] = new List<InputFile>();
            }
            currGroups[fcheck].Add(ifile);
        }
        /// <summary>
        /// Turns raw paths into InputFiles grouped by the check that accepted them. Paths that do
        /// not exist are dropped first, and with a session, the remaining paths are placed in the
        /// session input folder. Archives are then unpacked, and the result is split into
        /// directories and files. Each item goes to the first check in priority order whose
        /// validation gives a status other than None.
        /// </summary>
        private Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, List<InputFile>> checkCurrentFiles(IEnumerable<string> filePaths, FileCheckPars pars) {
            if (pars == null) {
                throw new ArgumentNullException(nameof(pars), GeapSDK.Language.LanguageManaging.Eng("FileCheckPars não pode ser nulo", "FileCheckPars cannot be null"));
            }
            Transcriptome.AnalysisSession session = pars.Session;
            var originalPaths = filePaths.Where(StaticMethods.Locals.Directories.PathExists).Select(p => StaticMethods.Locals.Directories.AdjustPath(p, false)).ToList();
            string tempDir = StaticMethods.Locals.Directories.AdjustPath(pars.TempDirectory, false);
            if (session != null) {
                string localTemp = StaticMethods.Locals.Directories.AdjustPath(StaticMethods.Locals.Directories.TempDir, false);
                for (int i = 0; i < originalPaths.Count; i++) {
                    // Paths already under pars.TempDirectory are left where they are; every other
                    // path is replaced by its location in the session input folder.
                    if (!originalPaths[i].StartsWithIgCase(tempDir)) {
                        string filePath = StaticMethods.Locals.Directories.SafeGetNewFilePath(session.ToInputDir(Path.GetFileName(originalPaths[i])));
                        string parentDir = Path.GetDirectoryName(filePath);
                        if (parentDir != null && !Directory.Exists(parentDir)) {
                            Directory.CreateDirectory(parentDir);
                        }
                        bool isDir = StaticMethods.Locals.Directories.IsDirectory(originalPaths[i]);
                        // Items whose path contains the application temp folder anywhere are moved
                        // rather than copied, so the temporary copy does not remain behind.
                        if (originalPaths[i].IndexOf(localTemp, StringComparison.OrdinalIgnoreCase) != -1) {
                            if (isDir) {
                                Directory.Move(originalPaths[i], filePath);
                            } else {
                                File.Move(originalPaths[i], filePath);
                            }
                        } else if (!filePath.Equals(originalPaths[i], StringComparison.OrdinalIgnoreCase)) {
                            filePath = StaticMethods.Locals.Directories.SafeGetNewFilePath(filePath, session.ToInputDir(""));
                            if (isDir) {
                                StaticMethods.Locals.Directories.CopyDir(originalPaths[i], filePath);
                            } else {
                                File.Copy(originalPaths[i], filePath);
                            }
                        }
                        originalPaths[i] = filePath;
                    }
                }
            }
            originalPaths = extractFilesIfNeeded(originalPaths);
            splitdirfil(originalPaths, out List<string> files, out List<string> dirs);
            Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, List<InputFile>> groups = new Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, List<InputFile>>();
            for (int i = 0; i < dirs.Count; i++) {
                foreach (var kvpair in _dirChecks) {
                    var fcheck = kvpair.Value;
                    // Progress is the share of directories already done; for example, the second
                    // of four directories reports 0.25.
                    double progRatio = (double)i / dirs.Count;
                    InputFile nuInputFile = fcheck.CreateInputFile(dirs[i], pars);
                    if (nuInputFile is GEAP.TypeChecker.CheckedFile chFile) {
                        chFile.Owner = pars.Owner;
                    }
                    // CheckStart and CheckEnd bracket every attempt, including those that are
                    // rejected.
                    pars.CheckStart(nuInputFile, progRatio);
                    nuInputFile.Validate();
                    if (nuInputFile.CheckStatus != GEAP.Enums.ValidationStatus.None) {
                        addToGroup(groups, fcheck, nuInputFile);
                        pars.CheckEnd(nuInputFile, progRatio);
                        // The first directory check that gives a status other than None claims the
                        // directory, and lower-priority checks are not tried.
                        break;
                    }
                    pars.CheckEnd(nuInputFile, progRatio);
                }
            }
            for (int i = 0; i < files.Count; i++) {
                string path = files[i];
                double progRatio = (double)i / files.Count;
                // Validates one candidate and records it under check when its status is not None.
                // It reports start and end either way, and returns whether the file was accepted
                // so the caller can stop trying further checks.
                bool processInputFile(InputFile inputFile, GEAP.StaticMethods.Locals.FileChecking.FileCheck check) {
                    if (inputFile is GEAP.TypeChecker.CheckedFile cInputFile) {
                        // When the owner is a loading window, handlers attached to pars.Checking
                        // and pars.Checked connect the window's cancel request to this file's
                        // DoCancellation while the check runs.
                        if (pars.Owner is Forms.Dialog.LoadingWindow loadingWindow) {
                            void cancelChecking(object s, System.ComponentModel.HandledEventArgs e) {
                                cInputFile.DoCancellation();
                            }
                            pars.Checking += l => {
                                loadingWindow.CancelRequested += cancelChecking;
                            };
                            pars.Checked += l => {
                                loadingWindow.CancelRequested -= cancelChecking;
                            };
                        }
                    }
                    pars.CheckStart(inputFile, progRatio);
                    inputFile.Validate();
                    // Only None means rejection; any other status, valid or not, puts the file
                    // into the group, so its status can be reported later.
                    if (inputFile.CheckStatus != GEAP.Enums.ValidationStatus.None) {
                        addToGroup(groups, check, inputFile);
                        pars.CheckEnd(inputFile, progRatio);
                        return true;
                    } else {
                        pars.CheckEnd(inputFile, progRatio);
                        return false;
                    }
                }
                var extension = new FileExtension("f", Path.GetExtension(path), 1);
                // In type-checker-only mode the single testing type check is applied to every
                // file, whatever its extension.
                if (pars.TypeCheckerOnly) {
                    var nuInputFile = (GEAP.TypeChecker.CheckedFile)pars.TestingTypeCheck.CreateInputFile(path, pars);
                    nuInputFile.Owner = pars.Owner;
                    var check = pars.TestingTypeCheck;
                    processInputFile(nuInputFile, check);
                } else if (_fileChecks.ContainsKey(extension)) {
                    foreach (var check in _fileChecks[extension].Select(c => c.Value)) {
                        InputFile nuInputFile = check.CreateInputFile(path, pars);
                        if (processInputFile(nuInputFile, check)) {
                            break;
                        }
                    }
                }
            }
            return groups;
        }
        /// <summary>
        /// Adds one entry for each extension of each check: directory extensions go to _dirChecks
        /// and all others go to the list for their extension. Each list is then sorted by
        /// descending priority. The sort is stable, so for checks A, B and C with priorities 1, 3
        /// and 3 the order becomes B, C, A.
        /// </summary>
        private void organizeChecks() {
            foreach (var check in _totalChecks) {
                foreach (var extension in check.Extensions) {
                    if (extension is DirectoryExtension) {
                        _dirChecks.Add(new KeyValuePair<int, GEAP.StaticMethods.Locals.FileChecking.FileCheck>(extension.Priority, check));
                    } else {
                        if (!_fileChecks.ContainsKey(extension)) {
                            _fileChecks[extension] = new List<KeyValuePair<int, GEAP.StaticMethods.Locals.FileChecking.FileCheck>>();
                        }
                        _fileChecks[extension].Add(new KeyValuePair<int, GEAP.StaticMethods.Locals.FileChecking.FileCheck>(extension.Priority, check));
                    }
                }
            }
            _dirChecks = _dirChecks.OrderByDescending(p => p.Key).ToList();
            // The keys are copied first because assigning through the indexer while enumerating
            // Keys would invalidate that enumeration.
            foreach (var extension in _fileChecks.Keys.ToArray()) {
                _fileChecks[extension] = _fileChecks[extension].OrderByDescending(p => p.Key).ToList();
            }
        }
        /// <summary>
        /// Solves dependencies in stages, filling one result tree. First comes a local pass. If any
        /// method is LIB and the library is available, the library files are added and a second
        /// local pass runs. If any method is WEB, the sources are downloaded, checked like user
        /// files and merged, and a final local pass runs. The begin and end notifications bracket
        /// all stages.
        /// </summary>
        private HashTree<string, InputFile> solveDependencies(Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, List<InputFile>> groups, FileCheckPars pars) {
            pars.BeginSolvingDependencies(this);
            var result = new HashTree<string, InputFile>();
            solveLocalDependencies(groups, result);
            var loadMethods = new Enums.LoadMethod[] {
                pars.GetMainArrayMethod,
                pars.GetPlatformMethod,
                pars.GetAnnotationMethod
            };
            if (loadMethods.Contains(Enums.LoadMethod.LIB)) {
                // If the library cannot be made available, the library stage and its extra local
                // pass are skipped.
                if (PageControl.LoadLibraryIfNotExists(false)) {
                    solveLibraryDependencies(groups, pars);
                    solveLocalDependencies(groups, result);
                }
            }
            if (loadMethods.Contains(Enums.LoadMethod.WEB)) {
                var dependencies = getWebDependencyList(groups, pars);
                List<string> nuPaths = new List<string>();
                foreach (var dependencySource in dependencies.GetTuples()) {
                    string sourceURL = dependencySource.Item1;
                    IReadOnlyCollection<IWebDependency> webDeps = dependencySource.Item2;
                    // Each URL is downloaded once and handed every web dependency that shares it.
                    pars.DownloadDependencyFile(sourceURL, webDeps, out string downPath);
                    nuPaths.Add(downPath);
                }
                // Downloaded files go through the same copy, unpacking and check path as the
                // user's own files.
                Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, List<InputFile>> nuGroups = checkCurrentFiles(nuPaths, pars);
                foreach (GEAP.StaticMethods.Locals.FileChecking.FileCheck fcheck in nuGroups.Keys) {
                    foreach (InputFile ifile in nuGroups[fcheck]) {
                        addToGroup(groups, fcheck, ifile);
                    }
                }
                solveLocalDependencies(groups, result);
            }
            pars.EndSolvingDependencies(this);

            return result;
        }
        /// <summary>
        /// Looks up each distinct unsolved library-solvable dependency in the current library and
        /// collects, per accepting check, the first matching entry found. Array dependencies are
        /// matched only against entries of the same entry type, while annotation dependencies are
        /// matched against every annotation entry. A type is searched only when its load method is
        /// LIB.
        /// </summary>
        private void solveLibraryDependencies(Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, List<InputFile>> groups, FileCheckPars pars) {
            Data.DB.Library library = PageControl.CurrentLibrary;
            library.RenewChecking();
            var libDependencies = groups.SelectMany(g => g.Value.SelectMany(f => f.Dependencies)).Where(d => d is ILibrarySolvable && !d.IsSolved).ToList();
            Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, HashSet<Data.DB.Entries.Library.LibFile>> newGroups = new Dictionary<GEAP.StaticMethods.Locals.FileChecking.FileCheck, HashSet<Data.DB.Entries.Library.LibFile>>();
            void tryAppendLibFile(Data.DB.Entries.Library.LibFile lf) {
                if (lf == null) {
                    return;
                }
                if (!newGroups.ContainsKey(lf.SourceCheck)) {
                    newGroups[lf.SourceCheck] = new HashSet<Data.DB.Entries.Library.LibFile>();
                }
                // The HashSet keeps a single copy of an entry requested by several dependencies.
                newGroups[lf.SourceCheck].Add(lf);
            }
            if (libDependencies.Any()) {
                foreach (var typeGroup in libDependencies.GroupBy(d => d.InfoType)) {
                    foreach (var libDep in typeGroup.Distinct()) {
                        var dep = (ILibrarySolvable)libDep;
                        switch (libDep.InfoType) {
                            case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Series:
                                if (pars.GetMainArrayMethod == Enums.LoadMethod.LIB) {
                                    tryAppendLibFile(library.ArrayEntries.Values.FirstOrDefault(ae => ae.EntryType == Data.DB.Entries.Library.ArrayEntryType.Series && dep.CanSolveFrom(ae)));
                                }
                                break;
                            case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Sample:
                                if (pars.GetMainArrayMethod == Enums.LoadMethod.LIB) {
                                    tryAppendLibFile(library.ArrayEntries.Values.FirstOrDefault(ae => ae.EntryType == Data.DB.Entries.Library.ArrayEntryType.Sample && dep.CanSolveFrom(ae)));
                                }
                                break;
                            case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Platform:
                                if (pars.GetPlatformMethod == Enums.LoadMethod.LIB) {
                                    tryAppendLibFile(library.ArrayEntries.Values.FirstOrDefault(ae => ae.EntryType == Data.DB.Entries.Library.ArrayEntryType.Platform && dep.CanSolveFrom(ae)));
                                }
                                break;
                            case GEAP.StaticMethods.Locals.FileChecking.FileCheck.InfoType.Annotation:
                                if (pars.GetAnnotationMethod == Enums.LoadMethod.LIB) {
                                    tryAppendLibFile(library.AnnotEntries.Values.FirstOrDefault(ae => dep.CanSolveFrom(ae)));
                                }
                                break;
                        }
                    }
                }
            }
            foreach (var group in newGroups) {
                // The list is assigned rather than appended, so it replaces any list already
                // stored under the same check.
                groups[group.Key] = group.Value.Cast<InputFile>().ToList();
            }
        }
        private bool tryGetCheckList(string filePath, out List<KeyValuePair<int, GEAP.StaticMethods.Locals.FileChecking.FileCheck>> checkList) {
            string extension = Path.GetExtension(filePath);
            // The string is converted to FileExtension by an explicit conversion before the
            // lookup.
            return _fileChecks.TryGetValue((FileExtension)extension, out checkList);
        }
        /// <summary>
        /// Splits paths into files and directories, keeping the input order in each list.
        /// </summary>
        internal static void splitdirfil(List<string> jointPaths, out List<string> pfiles, out List<string> pdirs) {
            pfiles = new List<string>();
            pdirs = new List<string>();
            foreach (string path in jointPaths) {
                if (StaticMethods.Locals.Directories.IsDirectory(path)) {
                    pdirs.Add(path);
                } else {
                    pfiles.Add(path);
                }
            }
        }
    }
}
