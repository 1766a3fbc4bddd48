using GEAP.Classes.Base.IO;
using GEAP.Enums;
using System.Collections.Generic;
using System.Linq;

namespace GEAP.StaticMethods.Locals.FileChecking
{
    /// <summary>
    /// Typed layer over FileCheck: validation, dialog and loading only ever see inputs of type T,
    /// and other InputFile instances are filtered out.
    /// </summary>
    public abstract class FileCheck<T> : FileCheck where T : InputFile
    {
        #region Properties

        private FileLoadHandler<T> _fileLoadMethod;
        public FileLoadHandler<T> FileLoadMethod { set { _fileLoadMethod = value; } }
        private FileLoadHandler<T> _fileLoadDialog;
        public FileLoadHandler<T> FileLoadDialog { set { _fileLoadDialog = value; } }

        #endregion Properties

        #region Constructors

        protected FileCheck(string id, string name, InfoType geoInfoType, DataSource dataSource) : base(id, name, geoInfoType, dataSource) { }

        /// <summary>
        /// <para>Validation method for this GeoFormat type.</para>
        /// </summary>
        public FileCheckHandler<T> ValidationMethod
        {
            set { setValidationMethod(value); }
        }

        #endregion Constructors

        #region Implementation

        /// <summary>
        /// Sealed so that every created input always gets the extension derived from its path,
        /// whatever CreateInputInstance sets.
        /// </summary>
        public sealed override InputFile CreateInputFile(string filePath, FileCheckPars checkPars)
        {
            FileExtension ext = GetExtensionFromPath(filePath);
            T inputFile = CreateInputInstance(filePath, ext, checkPars);
            inputFile.Extension = ext;
            return inputFile;
        }
        /// <summary>
        /// Creates and returns an instance of an <see cref="T"/> representing the file located in <see cref="filePath"/>.
        /// </summary>
        /// <param name="filePath">The complete path of the file.</param>
        /// <param name="ext">An enumerator defining the extension category of the file.</param>
        /// <param name="checkPars">Parameters used for the checking method, may be changed according to the file info.</param>
        protected abstract T CreateInputInstance(string filePath, FileExtension ext, FileCheckPars checkPars);

        private void setValidationMethod(FileCheckHandler<T> handler)
        {
            // A null handler leaves any previously set validation method in place.
            if (handler == null) return;
            _validationMethod = file =>
            {
                // Files of another type report None instead of reaching the typed handler.
                if (!(file is T gfFile)) return ValidationStatus.None;
                return handler(gfFile);
            };
        }

        public override bool ShowLoadDialog(IEnumerable<InputFile> inputFiles, FileLoadPars loadPars)
        {
            // With no dialog assigned the dialog counts as confirmed.
            return _fileLoadDialog?.Invoke(inputFiles.OfType<T>().ToList(), loadPars) ?? true;
        }

        public override bool LoadFiles(IEnumerable<InputFile> inputFiles, FileLoadPars loadPars)
        {
            // Already loaded files are skipped; if none remain, neither loading event is raised
            // and the call succeeds.
            List<T> filesToLoad = inputFiles.OfType<T>().Where(f => !f.IsLoaded).ToList();
            if (!filesToLoad.Any()) return true;
            OnLoadingFiles(filesToLoad, loadPars);
            // With no load method assigned the load counts as successful, and OnLoadedFiles still
            // receives that result.
            bool success = _fileLoadMethod?.Invoke(filesToLoad, loadPars) ?? true;
            OnLoadedFiles(filesToLoad, loadPars, success);
            return success;
        }

        #endregion Implementation
    }
}
