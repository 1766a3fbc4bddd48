/*
 * Defines the save entries listed by MultiSaveDialog and how each one writes itself into an output
 * folder. SaveEntry.Save asks a subclass for a source path through GetSourcePath, builds the
 * target from the output folder and BaseName, then copies one file or every file under a
 * directory. SourceSavePath holds a fixed path, while PromiseSaveSource asks a delegate for it
 * only when saving. The two SaveAsFilePromise types override Save to hand the output path to an
 * export delegate, so their GetSourcePath is never reached.
 */
using GeapCommon.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GEAP.Classes.Base.IO;

namespace GEAP.Forms.Dialog
{
    partial class MultiSaveDialog
    {
        #region Classes

        private class PromiseSaveSource : SaveEntry
        {
            #region Fields

            /// <summary>
            /// Called on the first save, and again only once the cached path no longer exists.
            /// </summary>
            private readonly Func<string> _getPathHandler;

            // Sometimes GetPathHandler may return a list of paths of a collection so, if it stores the
            // last path, it is possible to skip the delegate action.
            private string _lastPath;

            #endregion Fields

            #region Constructors

            public PromiseSaveSource(string name, Func<string> getPathHandler) : base(name) =>
                _getPathHandler = getPathHandler ?? throw new ArgumentNullException(nameof(getPathHandler));

            #endregion Constructors

            #region Methods

            protected override string GetSourcePath()
            {
                // The cached path is reused only while it still exists as the same kind of item
                // recorded in IsDirectory.
                if (!string.IsNullOrEmpty(_lastPath) && checkExists(_lastPath))
                    return _lastPath;

                var currentPath = _getPathHandler();

                // File.GetAttributes throws if the returned path does not exist, so a missing
                // source fails here before anything is cached.
                IsDirectory = CheckIsDir(currentPath);

                _lastPath = currentPath;

                return currentPath;
            }

            private bool checkExists(string path)
            {
                // IsDirectory was set together with _lastPath, so this checks for the same kind of
                // item that was cached.
                if (!IsDirectory)
                    return File.Exists(path);

                return Directory.Exists(path);
            }

            #endregion Methods
        }

        private class SaveAsFilePromiseWithArg<T> : SaveEntry
        {
            #region Fields

            private readonly Action<string, T> _saveHandler;
            private readonly T _arg;

            #endregion Fields

            #region Constructors

            public SaveAsFilePromiseWithArg(string name, string baseName, T arg, Action<string, T> saveHandler) : base(name)
            {
                BaseName = baseName;
                _saveHandler = saveHandler ?? throw new ArgumentNullException(nameof(saveHandler));
                IsDirectory = false;
                _arg = arg;
            }

            #endregion Constructors

            #region Methods

            public override void Save(string outParentDir)
            {
                // GetOutPath returns BaseName alone when the folder is blank or fails
                // HasInvalidPathChars; otherwise it strips invalid file name characters and
                // combines the two.
                var outPath = GetOutPath(this, outParentDir);

                _saveHandler(outPath, _arg);
            }

            /// <summary>
            /// Unreachable in normal use because Save is overridden and never asks for a source
            /// path.
            /// </summary>
            protected override string GetSourcePath() => throw new InvalidOperationException();

            #endregion Methods
        }

        private class SaveAsFilePromise : SaveEntry
        {
            #region Fields

            private readonly Action<string> _saveHandler;

            #endregion Fields

            #region Constructors

            public SaveAsFilePromise(string name, string baseName, Action<string> saveHandler) : base(name)
            {
                BaseName = baseName;
                _saveHandler = saveHandler ?? throw new ArgumentNullException(nameof(saveHandler));
                IsDirectory = false;
            }

            #endregion Constructors

            #region Methods

            public override void Save(string outParentDir)
            {
                var outPath = GetOutPath(this, outParentDir);

                _saveHandler(outPath);
            }

            protected override string GetSourcePath() => throw new InvalidOperationException();

            #endregion Methods
        }

        /// <summary>Represents an entry to be saved in MultiSaveDialog.</summary>
        private abstract partial class SaveEntry : ISaveEntry
        {
            #region Fields

            private string _baseName;
            private bool? _isDir;

            #endregion Fields

            #region Constructors

            protected SaveEntry(string name)
            {
                Name = name;
                // Every subclass constructor runs this first; those that receive an explicit base
                // name overwrite it right after.
                BaseName = GeapCommon.Text.NameIDComparer.GetDefaultID(name);
            }

            #endregion Constructors

            #region Properties

            /// <summary>
            /// Computed once per process and shared by all entries.
            /// </summary>
            private static IEnumerable<char> InvalidFileNameChars { get; } = Path.GetInvalidFileNameChars();
            private static IEnumerable<char> InvalidPathChars { get; } = Path.GetInvalidPathChars();

            #endregion Properties

            #region Methods

            protected abstract string GetSourcePath();

            public static string CleanBaseFileName(string baseFileName)
            {
                if (HasInvalidFileChars(baseFileName))
                {
                    // Drops each invalid character rather than replacing it; on Windows
                    // "re|port.txt" becomes "report.txt".
                    return new string(
                        baseFileName
                        .Where(c => !InvalidFileNameChars.Contains(c))
                        .ToArray());
                }

                return baseFileName;
            }

            public static void DefaultSave(string srcPath, string outPath, bool? isDirectory = null)
            {
                // An explicit flag skips detection, which would otherwise throw when the source
                // path does not exist.
                if (isDirectory ?? CheckIsDir(srcPath))
                {
                    if (!Directory.Exists(srcPath))
                        throw new DirectoryNotFoundException("Invalid directory for source path");

                    recusiveSaveDirectory(srcPath, outPath);
                    return;
                }

                saveFileToPath(srcPath, outPath);
            }

            public virtual void Save(string outParentDir)
            {
                var srcPath = GetSourcePath();
                // The target is normalized to a full path without trailing separators, so it can
                // be compared with the normalized source.
                var fullPath = adjustPath(Path.Combine(outParentDir, BaseName));

                // Uses the raw field rather than IsDirectory, so an entry whose kind was never set
                // is detected from the file system instead of being treated as a file.
                if (_isDir ?? CheckIsDir(srcPath))
                {
                    if (!Directory.Exists(srcPath))
                        throw new DirectoryNotFoundException("Invalid directory for " + Name);

                    recusiveSaveDirectory(srcPath, fullPath);
                    return;
                }

                saveFileToPath(srcPath, fullPath);
            }

            protected static bool CheckIsDir(string path) =>
                File.GetAttributes(path).HasFlag(FileAttributes.Directory);

            /// <summary>
            /// Yields the files of srcDir first, then the files of each subdirectory depth first.
            /// </summary>
            private static IEnumerable<string> recursiveGetFilePaths(string srcDir)
            {
                Queue<string> files = new();
                Queue<string> subDirs = new();

                // C# forbids yield return inside a try that has a catch, so listings are buffered
                // into queues before anything is yielded.
                try
                {
                    foreach (var filePath in Directory.EnumerateFiles(srcDir))
                        files.Enqueue(filePath);

                    foreach (var subDir in Directory.EnumerateDirectories(srcDir))
                        subDirs.Enqueue(subDir);
                }
                #region Catches
                catch (IOException) { }
                catch (System.Security.SecurityException) { }
                catch (UnauthorizedAccessException) { }
                #endregion
                while (files.Count > 0)
                    yield return files.Dequeue();

                while (subDirs.Count > 0)
                {
                    var subDir = subDirs.Dequeue();

                    foreach (var filePath in recursiveGetFilePaths(subDir))
                        yield return filePath;
                }
            }

            /// <summary>
            /// Only files are copied, so a subdirectory with no files is not created at the target.
            /// </summary>
            private static void recusiveSaveDirectory(string srcDir, string outDir)
            {
                srcDir = adjustPath(srcDir);
                outDir = adjustPath(outDir);

                // Copying a directory onto itself is skipped; the comparison is ordinal on the
                // normalized paths.
                if (srcDir.Equals(outDir))
                    return;

                foreach (var srcFilePath in recursiveGetFilePaths(srcDir))
                {
                    // Keeps each file's path relative to the source; with source C:\a, file
                    // C:\a\sub\x.txt and output D:\b this gives D:\b\sub\x.txt.
                    var outFilePath = outDir + srcFilePath.Substring(srcDir.Length);

                    saveFileToPath(srcFilePath, outFilePath);
                }
            }

            private static void saveFileToPath(string srcPath, string outPath)
            {
                srcPath = adjustPath(srcPath);
                outPath = adjustPath(outPath);

                if (srcPath.Equals(outPath))
                    return;

                // Path.GetDirectoryName returns null for a root path, which is turned into an
                // IOException.
                var outDir = Path.GetDirectoryName(outPath)
                    ?? throw new IOException("Empty directory indicated to output path");

                if (!Directory.Exists(outDir))
                    Directory.CreateDirectory(outDir);

                // An existing target file is overwritten without asking; any prompting happens in
                // the dialog before saving.
                File.Copy(srcPath, outPath, true);
            }

            #endregion Methods

            #region  ISaveEntry

            public string Description { get; set; } = "";
            /// <summary>
            /// New entries start selected, so every entry is saved unless its check box is cleared.
            /// </summary>
            public bool MustSave { get; set; } = true;

            #endregion

            #region IListEntry

            /// <summary>Gets the name.</summary>
            /// <value>The name.</value>
            public string Name { get; }

            #endregion IListEntry

            #region ISaveAsEntry

            public string BaseName
            {
                get => _baseName;
                set
                {
                    // Trimming happens before validation, so null, empty or whitespace-only names
                    // all raise FormatException and leave the previous value in place.
                    value = value?.Trim();

                    if (string.IsNullOrEmpty(value))
                        throw new FormatException(Name + ": Path must not be empty.");

                    if (HasInvalidFileChars(value))
                        throw new FormatException(Name + ": Invalid chars in file name.");

                    _baseName = value;
                }
            }

            public bool IsDirectory
            {
                // An unset kind reads as false here, but Save still distinguishes it through the
                // field.
                get => _isDir ?? false;
                protected set => _isDir = value;
            }
            #endregion ISaveAsEntry
        }

        private class SourceSavePath : SaveEntry
        {
            #region Fields

            private readonly string _path;

            #endregion Fields

            #region Constructors

            public SourceSavePath(string name, string path, bool isDir) : base(name)
            {
                // Path.GetFileName returns an empty string for a path ending in a separator, which
                // makes the BaseName setter throw.
                BaseName = Path.GetFileName(path);
                IsDirectory = isDir;
                _path = path;
            }

            /// <summary>
            /// Detects the kind from file attributes, so the path must already exist when the entry
            /// is created.
            /// </summary>
            public SourceSavePath(string name, string path) : this(name, path, CheckIsDir(path))
            {
            }

            /// <summary>
            /// The display name drops the extension but BaseName keeps it: for C:\x\report.csv,
            /// Name is "report" and BaseName is "report.csv".
            /// </summary>
            public SourceSavePath(string path) : this(Path.GetFileNameWithoutExtension(path), path)
            {
            }

            #endregion Constructors

            #region Methods

            protected override string GetSourcePath() => _path;

            #endregion Methods
        }

        #endregion Classes
    }
}
