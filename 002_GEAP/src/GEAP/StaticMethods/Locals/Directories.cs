/*
 * Defines the application's folder layout and its file-system helpers. Paths hang off the working
 * directory captured on first use and are normalized by AdjustPath to forward slashes. The R
 * location lives in _rDir and RDirExe, which the RDir setter updates together. The other methods
 * copy, move, delete and probe files and folders. The copy and move helpers choose target names by
 * comparing extension-less names through RenameNextIfExists, and most deletion and availability
 * checks turn IO and access errors into return values or retries.
 */
using GEAP.Properties;
using GeapCommon.Extensions;
using GeapSDK.Language;
using GeapSDK.Runtime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace GEAP.StaticMethods.Locals
{
    public static class Directories
    {
        public const string LIBEXT = "geaplb";

        public const string PROJEXT = "geappj";

        private static string _mainDir = null;
        /// <summary>
        /// Set during type initialization. That reads DataDir, which fixes MainDir from the current
        /// directory at that moment. The value always ends with a slash.
        /// </summary>
        private static string _rDir = DataDir + "platform/";

        public static string DataDir => MainDir + "/Data/";

        public static string DefaultLibPath => UserDir + "lib." + LIBEXT;

        public static string DefaultProjsPath => UserDir + "projs." + PROJEXT;

        public static string FunctionsDir { get; } = DataDir + "functions/";

        public static string DocsDir { get; } = DataDir + "docs";

        /// <summary>
        /// Cached on first read. The working directory is shortened on Windows, normalized to
        /// forward slashes and stripped of its trailing slash, so later changes of the current
        /// directory are ignored.
        /// </summary>
        public static string MainDir => _mainDir ?? (_mainDir = AdjustPath(GetShortPathName(Directory.GetCurrentDirectory()), FinalBackSlash: false));

        public static string QMetricsResDir => TempDir + "qMetricsResults/";

        /// <summary>
        /// Setting normalizes the value with a trailing slash and recomputes RDirExe, so the two
        /// stay consistent only when changed through this setter.
        /// </summary>
        public static string RDir
        {
            get => _rDir;
            set
            {
                _rDir = AdjustPath(value, true);
                RDirExe = getRBinPath();
            }
        }

        public static string RDirExe { get; private set; } = getRBinPath();

        public static string RDefinesDir => Compatibility.IsWindows ? DataDir + "rdefines/" : _rDir + "rdefines/";

        /// <summary>
        /// On Windows this yields "&lt;rdir&gt;bin/&lt;ArchitectureTerm&gt;/Rterm.exe", using the
        /// architecture term from GeapRuntime. Elsewhere it points to R under the bin folder.
        /// </summary>
        private static string getRBinPath() => $"{_rDir}bin/" + ( Compatibility.IsWindows ? GeapRuntime.ArchitectureTerm + "/Rterm.exe" : "/R" );

        /// <summary>
        /// Computed once per run with a 17-character random suffix, so each run uses a new folder
        /// name. The folder is not created until CreateTempDir is called.
        /// </summary>
        public static string TempDir { get; } = AdjustPath(GetShortPathName(
            Path.GetTempPath() + @"TRANSYS" + StringEdition.GenerateRandomString(17)), FinalBackSlash: true);

        public static string UserDir => MainDir + "/User/";
        public static string UserPluginsDir => UserDir + "plugins";
        public static string UserRLibraryDir => UserDir + "rlib";
        public static string UserTypeCheckerDir => UserDir + "typecheck";

        public static string LibraryDir = "";
        public static string ProjectsDir = "";

        /// <summary>
        /// Collapses every run of slashes or backslashes into one '/', removes trailing slashes and
        /// optionally adds exactly one. Example: @"C:\a\\b\" gives "C:/a/b", or "C:/a/b/" with
        /// FinalBackSlash, and a leading "\\server" becomes "/server".
        /// </summary>
        public static string AdjustPath(this string Path, bool FinalBackSlash = false)
        {
            string Adjusted = Regex.Replace(Path, @"[\\/]+", @"/").TrimEnd('/');
            if (FinalBackSlash)
                Adjusted += @"/";
            return Adjusted;
        }

        /// <summary>
        /// Copies recursively through the Visual Basic file-system helper, which also creates the
        /// target folder.
        /// </summary>
        public static void CopyDir( string srcDir, string tgtDir )
        {
            new Microsoft.VisualBasic.Devices.Computer().FileSystem.CopyDirectory(srcDir, tgtDir);
        }

        public static void CreateTempDir()
        {
            if ( !Directory.Exists(TempDir) )
                Directory.CreateDirectory(TempDir);
        }

        /// <summary>
        /// The path is made absolute first, so relative names resolve against the current
        /// directory. A root path has no parent, which raises ArgumentException.
        /// </summary>
        public static string GetOrCreateDirectoryForFile(string filePath)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(filePath)) ?? throw new ArgumentException("This path is not possible", nameof(filePath));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A missing path does nothing and a plain file is deleted quietly. An IOException that
        /// escapes the work is shown to the user through ShowGenericError instead of propagating.
        /// </summary>
        public static void DeleteDirectory( string target_dir )
        {
            // Works depth first, so children are removed before their parent.
            void recursiveDeleteDir(string dirpath)
            {
                if ( !Directory.Exists(dirpath) )
                    return;

                string[] dirs = Directory.GetDirectories(dirpath);
                foreach ( string d in dirs )
                    recursiveDeleteDir(d);

                // Makes up to five attempts, pausing 10 ms after IO or access errors, for files
                // briefly held elsewhere. A folder that is already gone ends the loop, and after
                // the fifth failure the folder is left in place without notice.
                for ( int i = 0; i < 5; i++ )
                {
                    try
                    {
                        // Files are deleted one by one first, skipping locked ones, so the
                        // recursive Delete only has to deal with what failed.
                        deleteDirFiles(dirpath);
                        Directory.Delete(dirpath, true);
                        break;
                    }
                    catch ( DirectoryNotFoundException ) { break; }
                    catch ( IOException )
                    {
                        System.Threading.Thread.Sleep(10);
                        continue;
                    }
                    catch ( UnauthorizedAccessException )
                    {
                        System.Threading.Thread.Sleep(10);
                        continue;
                    }
                }
            }
            void deleteDirFiles(string dirpath)
            {
                string[] files = Directory.GetFiles(dirpath);
                foreach ( string file in files )
                    attemptDeleteFile(file);
            }
            void attemptDeleteFile(string filePath)
            {
                try
                {
                    File.Delete(filePath);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }

            try
            {
                if ( PathExists(target_dir, out FileAttributes attr) )
                {
                    if ( IsDirectory(attr) )
                        recursiveDeleteDir(target_dir);
                    else
                        attemptDeleteFile(target_dir);
                }
            }
            catch ( IOException ex )
            {
                LocalMethods.ShowGenericError(ex);
            }
        }

        /// <summary>
        /// Returns true only when the file exists and can be opened exclusively for read and write,
        /// and in that case deletes it. A missing or locked file returns false.
        /// </summary>
        public static bool DeleteFileIfAvailable(string filePath)
        {
            bool wasDeleted = false;
            if ( File.Exists(filePath) )
            {
                wasDeleted = IsFileAvailable(filePath, FileAccess.ReadWrite);
                if ( wasDeleted ) 
                    File.Delete(filePath);
            }
            return wasDeleted;
        }

        /// <summary>
        /// Looks only at direct children, files and folders alike, and ignores case. Every
        /// requested name must be present, so an empty name list returns true.
        /// </summary>
        public static bool DirectoryHasNames( string directory, params string[] names )
        {
            var files = Directory.EnumerateFiles(directory);
            var dirs = Directory.EnumerateDirectories(directory);

            var allNames = new HashSet<string>(files
                .Union(dirs)
                .Select(Path.GetFileName), StringComparer.OrdinalIgnoreCase);

            return names.All(nm => allNames.Contains(nm));
        }

        /// <summary>
        /// Off Windows no query is made: it reports a fixed 50,000,000,000 bytes and true, even for
        /// an empty name. On Windows the name is first reduced to its drive root, for example
        /// "C:/data/x" becomes "C:\".
        /// </summary>
        public static bool GetDriveFreeBytes(string folderName, out ulong freespace )
        {
            if ( !Compatibility.IsWindows )
            {
                freespace = 50_000_000_000;
                return true;
            }
            freespace = 0;
            if ( string.IsNullOrWhiteSpace(folderName) )
            {
                throw new ArgumentNullException("Nome da pasta em questão está vazio".Eng("Folder name is empty"));
            }

            folderName = Path.GetPathRoot(folderName).TrimEnd(new char[] { '\\', '/' }) + "\\";
            // freespace receives the first value reported by GetDiskFreeSpaceEx. When the call
            // fails, false is returned and freespace stays 0.
            if ( NativeMethods.GetDiskFreeSpaceEx(folderName, out ulong totalFreeSpace, out _, out _) )
            {
                freespace = totalFreeSpace;
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string GetFullPathWithoutExtension(string filePath)
            => GetFullPathWithoutExtension(filePath, "_new");

        /// <summary>
        /// Example: "dir/report.csv" gives "dir/report", joined with the platform separator.
        /// "dir/report" has no extension and becomes "dir/report_new" with the default suffix.
        /// </summary>
        public static string GetFullPathWithoutExtension(string filePath, string ifNoExtension)
        {
            string ret = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));
            if (string.IsNullOrEmpty(Path.GetExtension(filePath)))
                ret += ifNoExtension;
            return ret;
        }

        /// <summary>
        /// Counts lines as ReadLine sees them, so a final line break adds no empty line. Sharing
        /// ReadWrite lets it read files that are still open for writing elsewhere.
        /// </summary>
        public static int GetLinesCount( string FilePath )
        {
            int lines = 0;
            using ( FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite) )
            using ( StreamReader sr = new StreamReader(fs) )
            {
                while ( !sr.EndOfStream )
                {
                    if (sr.ReadLine() != null)
                        lines++;
                }
            }
            return lines;
        }

        /// <summary>
        /// Reads from the 64-bit registry view of HKEY_LOCAL_MACHINE. A missing key, a missing
        /// value or a non-string value all yield defValue.
        /// </summary>
        public static string GetLocalMachineRegValue( string subPath, string valueName, string defValue )
        {
            using ( Microsoft.Win32.RegistryKey HKLM = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64) )
            using ( Microsoft.Win32.RegistryKey subKey = HKLM.OpenSubKey(subPath, false) )
            {
                return (subKey == null) ? defValue : subKey.GetValue(valueName, defValue) as string ?? defValue;
            }
        }

        /// <summary>
        /// On non-Windows systems, and whenever the API returns 0, the input is returned unchanged.
        /// </summary>
        public static string GetShortPathName( string longPath )
        {
            if (!Compatibility.IsWindows)
                return longPath;

            System.Text.StringBuilder shortName = new System.Text.StringBuilder(longPath.Length + 1);
            if ( NativeMethods.GetShortPathName(longPath, shortName, shortName.Capacity) == 0 )
                return longPath;
            else
                return shortName.ToString();
        }

        /// <summary>
        /// File.GetAttributes throws for a missing path, so check existence first, as
        /// DeleteDirectory does through PathExists.
        /// </summary>
        public static bool IsDirectory( string path )
            => IsDirectory(File.GetAttributes(path));

        private static bool IsDirectory(FileAttributes fileAttrs)
            => fileAttrs.HasFlag(FileAttributes.Directory);

        /// <summary>
        /// Reads one character at a time and stops as soon as MinimumChars have been read. Example
        /// with the default 5: a 4-character file returns true and a 5-character file returns
        /// false. Any error, such as a missing file, also counts as empty.
        /// </summary>
        public static bool IsEmptyFile( string FilePath, int MinimumChars = 5 )
        {
            try
            {
                int iter = 0;
                using ( FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite) )
                using ( StreamReader sr = new StreamReader(fs) )
                {
                    while ( !sr.EndOfStream )
                    {
                        sr.Read();
                        iter++;
                        if ( iter == MinimumChars )
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch
            {
                return true;
            }
        }

        #region File disk availability

        /// <summary>
        /// Succeeds only if the file opens with FileShare.None, so any other open handle makes it
        /// false. A missing file raises FileNotFoundException, which is an IOException, so it also
        /// gives false.
        /// </summary>
        public static bool IsFileAvailable( string filePath, FileAccess access = FileAccess.Read )
        {
            try
            {
                using ( FileStream fs = File.Open(filePath, FileMode.Open, access, FileShare.None) ) { }
                return true;
            }
            catch ( IOException )
            {
                return false;
            }
            catch ( UnauthorizedAccessException )
            {
                return false;
            }
        }

        #endregion

        #region Path existence

        public static bool PathExists( string path )
            => PathExists(path, out _);

        /// <summary>
        /// When false is returned, attributes holds NotContentIndexed and should be ignored. Only
        /// not-found errors map to false; others, such as access denial, propagate. Blank paths
        /// return false without touching the disk.
        /// </summary>
        public static bool PathExists( string path, out FileAttributes attributes )
        {
            attributes = FileAttributes.NotContentIndexed;
            if ( string.IsNullOrWhiteSpace(path) ) return false;
            try
            {
                attributes = File.GetAttributes(path);
                return true;
            }
            catch ( Exception ex )
                when (ex is FileNotFoundException || ex is DirectoryNotFoundException)
            { 
                return false;
            }
        }

        #endregion

        #region Safe operations

        /// <summary>
        /// The ref parameter is rewritten to the name actually used, so the caller learns where the
        /// copy went. File.Copy still throws if that path exists.
        /// </summary>
        public static void SafeCopyFile( string FilePath, ref string TargetFilePath)
        {
            TargetFilePath = SafeGetNewFilePath(TargetFilePath);
            File.Copy(FilePath, TargetFilePath);
        }

        public static void SafeCopyFilesAndSubDirs( string dirSrc, string dirTgt, out string[] files, out string[] dirs )
        {
            safeTransferFilesAndSubDirs(true, dirSrc, dirTgt, out files, out dirs);
        }

        public static string SafeFileNameWithoutAnyExtensions(string fileName)
            => SafeFileNameWithoutAnyExtensions(fileName, out _);

        /// <summary>
        /// Obtains a file's name without any extensions, and gives those removed extensions as output.
        /// </summary>
        /// <param name="fileName">A file's name, generally complete.</param>
        /// <param name="removedExtension">The result of removing all extensions from the name.</param>
        /// <returns>The file's name without any extensions.</returns>
        public static string SafeFileNameWithoutAnyExtensions( string fileName, out string removedExtension )
        {
            // Strips extensions repeatedly, prepending each one to removedExtension, and also
            // drops the directory part. Example: "dir/data.tar.gz" first gives ".gz" and
            // "data.tar", then ".tar.gz" and "data".
            removedExtension = "";
            do
            {
                removedExtension = Path.GetExtension(fileName) + removedExtension;
                fileName = Path.GetFileNameWithoutExtension(fileName);
            }
            while ( !string.IsNullOrEmpty(Path.GetExtension(fileName)) );

            return fileName;
        }

        public static string SafeGetNewFilePath(string targetFilePath)
            => SafeGetNewFilePath(targetFilePath, Path.GetDirectoryName(targetFilePath));

        /// <summary>
        /// If targetDir does not exist, the old file name is kept. Otherwise existing names are
        /// compared without extensions, so "a.csv" in the folder counts against "a.txt".
        /// RenameNextIfExists picks the name, and the full extension chain is appended back before
        /// slashes are normalized.
        /// </summary>
        public static string SafeGetNewFilePath( string oldPath, string targetDir )
        {
            if ( !Directory.Exists(targetDir) )
                return Path.Combine(targetDir, Path.GetFileName(oldPath));
            string[] targetFiles = Directory.GetFiles(targetDir)
                .Select(SafeFileNameWithoutAnyExtensions).ToArray();
            string name = SafeFileNameWithoutAnyExtensions(oldPath, out string extension);
            string newName = name.RenameNextIfExists(targetFiles);
            return (Path.Combine(targetDir, newName + extension)).AdjustPath();
        }

        public static void SafeMoveFilesAndSubDirs( string dirSrc, string dirTgt, out string[] files, out string[] dirs )
        {
            safeTransferFilesAndSubDirs(false, dirSrc, dirTgt, out files, out dirs);
        }

        /// <summary>
        /// Builds the path only, without a trailing slash; the folder itself comes from
        /// CreateTempDir.
        /// </summary>
        public static string ToTempDir( string fileName )
        {
            return AdjustPath(TempDir + fileName);
        }

        #endregion

        #region Advanced methods

        /// <summary>
        /// Picks the unit from the base-1024 logarithm, rounds to one decimal and prints two.
        /// Example: 1536 bytes gives i = 1 and 1536 / 1024 = 1.5, shown as "1.50 KB". An empty file
        /// returns "0 KB" and a missing one returns null.
        /// </summary>
        public static string GetHumanReadableFileSize( string filePath, int decimalPlaces = 2 )
        {
            if ( !File.Exists(filePath) ) return null;
            long fileSizeByte = new FileInfo(filePath).Length;
            string[] units = new string[] { "B", "KB", "MB", "GB", "TB", "PB", "EB" };
            if ( fileSizeByte == 0 ) return "0 KB";
            long bytes = Math.Abs(fileSizeByte);
            int i = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double number = Math.Round(bytes / Math.Pow(1024, i), 1);
            return string.Format("{0:N2} {1}", Math.Sign(fileSizeByte) * number, units[i]);
        }

        #endregion

        #region Private stuffs

        /// <summary>
        /// Deletes one file and ignores IO and access errors, so a locked or protected file is left
        /// in place without notice.
        /// </summary>
        internal static void adc( string filePath )
        {
            try
            {
                File.Delete(filePath);
            }
            catch ( IOException ) { }
            catch ( UnauthorizedAccessException ) { }
        }


        /// <summary>
        /// Transfers the direct children of dirSrc into dirTgt, copying when justCopies is true and
        /// moving otherwise. The out arrays hold the target paths actually written.
        /// </summary>
        private static void safeTransferFilesAndSubDirs(
            bool justCopies,
            string dirSrc,
            string dirTgt,
            out string[] files,
            out string[] dirs )
        {
            // Target names are listed once, before the loops, so items transferred here are not
            // considered when naming the ones that follow.
            string[] targetFileNames = Directory.GetFiles(dirTgt)
                .Select(SafeFileNameWithoutAnyExtensions).ToArray();
            string[] targetDirectories = Directory.GetDirectories(dirTgt)
                .Select(Path.GetFileName).ToArray();

            string[] sourceFilePaths = Directory.GetFiles(dirSrc).Distinct().ToArray();
            string[] sourceDirs = Directory.GetDirectories(dirSrc).Distinct().ToArray();

            List<string> allFiles = new List<string>(), allDirs = new List<string>();

            foreach ( string fileSrc in sourceFilePaths )
            {
                string name = SafeFileNameWithoutAnyExtensions(fileSrc, out string ext);
                string newName = name.RenameNextIfExists(targetFileNames);
                string fileTgt = Path.Combine(dirTgt, newName + ext);
                FileInfo fi = new FileInfo(fileSrc);
                // A file whose chosen target already exists, or whose source has vanished, is
                // skipped and left out of files.
                if ( fi.Exists && !File.Exists(fileTgt) )
                {
                    if ( justCopies )
                        fi.CopyTo(fileTgt);
                    else
                        fi.MoveTo(fileTgt);
                    allFiles.Add(fileTgt);
                }
            }

            foreach ( string dirSrc1 in sourceDirs )
            {
                // Folder names keep their dots, unlike file names, and only the source's existence
                // is checked before copying or moving.
                string newName = Path.GetFileName(dirSrc1).RenameNextIfExists(targetDirectories);
                string dirTgt1 = Path.Combine(dirTgt, newName);
                if ( Directory.Exists(dirSrc1) )
                {
                    if ( justCopies )
                        CopyDir(dirSrc1, dirTgt1);
                    else
                        Directory.Move(dirSrc1, dirTgt1);
                    allDirs.Add(dirTgt1);
                }
            }

            files = allFiles.ToArray();
            dirs = allDirs.ToArray();
        }

        #endregion
    }
}
