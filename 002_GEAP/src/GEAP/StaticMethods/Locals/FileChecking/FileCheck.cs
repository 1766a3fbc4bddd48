/*
 * Describes one kind of input file: its ID, name, GEO information type, data source, accepted
 * extensions and optional delegates for validating, confirming and loading files. CreateInputFile
 * matches a path to one of the extensions and wraps it in an InputFile. ValidateInput,
 * ShowLoadDialog and LoadFiles then pass those files to the configured delegates; when a delegate
 * is missing, validation gives no status and the other two report success. Subclasses can hook
 * into loading through OnLoadingFiles and OnLoadedFiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeapSDK.Language;
using GEAP.Classes.Base.IO;
using GEAP.Enums;
using GEAP.StaticMethods.Helpers;
using GeapCommon.Extensions;

namespace GEAP.StaticMethods.Locals.FileChecking
{
    public class FileCheck
    {
        public enum InfoType
            { [EnumOption("GSE", "Série", "Series")] Series,
            [EnumOption("GSM", "Amostra", "Sample")] Sample,
            [EnumOption("ANNOT", "Anotação", "Annotation")] Annotation,
            [EnumOption("GPL", "Plataforma", "Platform")] Platform,
            [EnumOption("MISC", "Outros", "Other")] Other }

        public enum DataSource { GEO, Affymetrix, Agilent, Illumina, GenePix, Other }

        public FileCheck( string id, string name, InfoType geoInfoType, DataSource dataSource )
        {
            ID = id;
            Name = name;
            GeoInfoType = geoInfoType;
            Source = dataSource;
            _extensions = new HashSet<FileExtension>();
            _validationMethod = null;
            _fileLoadMethod = null;
            _fileLoadDialog = null;
        }

        /// <summary>
        /// Write-only. A null value is ignored and a null name becomes an empty text. The value's
        /// extension is added as it stands only when the name is non-empty and exactly equals its
        /// display name; otherwise whatever ResetAndGetDisplayName returns for that name is added.
        /// </summary>
        internal FileExtension.Instance this[LanguageText extDisplayName]
        {
            set
            {
                if ( value != null )
                {
                    if ( extDisplayName == null )
                        extDisplayName = "";
                    _extensions.Add(extDisplayName.GetDefault.IsNotEmpty() && value.Extension.DisplayName.Equals(extDisplayName, StringComparison.Ordinal) ?
                         value.Extension :
                         value.ResetAndGetDisplayName(extDisplayName));
                }
            }
        }

        public string ID { get; }

        public string Name { get; }

        public InfoType GeoInfoType { get; }

        public DataSource Source { get; }

        /// <summary>
        /// Assigning adds to the current set rather than replacing it, and duplicates collapse
        /// under the set's equality.
        /// </summary>
        public IEnumerable<FileExtension> Extensions
        {
            get => _extensions;
            set
            {
                foreach ( var item in value )
                {
                    _extensions.Add(item);
                }
            }
        }

        public FileCheckHandler ValidationMethod { set => _validationMethod = value; }

        public FileLoadHandler FileLoadMethod { set => _fileLoadMethod = value; }

        public FileLoadHandler FileLoadDialog { set => _fileLoadDialog = value; }

        public bool HasExtension( string ext ) => _extensions.Any(fe => fe == ext);

        public virtual InputFile CreateInputFile( string filePath, FileCheckPars checkPars )
        {
            FileExtension extension = GetExtensionFromPath(filePath);
            return new InputFile(filePath, this, checkPars)
            {
                Extension = extension
            };
        }

        /// <summary>
        /// Throws if no extension is registered. The path must exist, since IsDirectory reads its
        /// attributes. A directory takes the first DirectoryExtension and throws if there is none.
        /// A file compares its extension without the dot, for example "x.soft" against "soft", and
        /// otherwise falls back to the first extension the set enumerates.
        /// </summary>
        protected FileExtension GetExtensionFromPath( string filePath )
        {
            AssertHasExtension();
            FileExtension extension;
            if ( Directories.IsDirectory(filePath) )
                extension = _extensions.First(e => e is DirectoryExtension);
            else
            {
                string curr_ext = System.IO.Path.GetExtension(filePath)?.TrimStart( '.' );
                extension = _extensions.FirstOrDefault(ex => ex == curr_ext)
                    ?? _extensions.First();
            }
            return extension;
        }

        /// <summary>
        /// Without a validation delegate, every file gets ValidationStatus.None.
        /// </summary>
        internal ValidationStatus ValidateInput( InputFile inputFile )
            => _validationMethod?.Invoke(inputFile) ?? ValidationStatus.None;

        private void AssertHasExtension()
        {
            if ( !_extensions.Any() )
                throw new InvalidOperationException(
                    ("Tipo de arquivo '" + Name + "' não possui extensão.").Eng(
                    "File type '" + Name + "' has no extension."));
        }

        /// <summary>
        /// Without a dialog delegate the result is true.
        /// </summary>
        public virtual bool ShowLoadDialog( IEnumerable<InputFile> inputFiles, FileLoadPars loadPars )
        {
            return _fileLoadDialog?.Invoke(inputFiles.ToList(), loadPars) ?? true;
        }

        /// <summary>
        /// Only files not yet marked as loaded are passed on. If none remain, neither the hooks nor
        /// the delegate run and true is returned. A missing load delegate counts as success.
        /// </summary>
        public virtual bool LoadFiles( IEnumerable<InputFile> inputFiles, FileLoadPars loadPars )
        {
            var filesToLoad = inputFiles.Where(f => !f.IsLoaded).ToList();
            if ( !filesToLoad.Any() )
                return true;
            OnLoadingFiles(filesToLoad, loadPars);
            bool loaded = _fileLoadMethod?.Invoke(filesToLoad, loadPars) ?? true;
            OnLoadedFiles(filesToLoad, loadPars, loaded);
            return loaded;
        }

        protected virtual void OnLoadingFiles( IEnumerable<InputFile> inputFiles, FileLoadPars loadPars )
        { }

        /// <summary>
        /// Overrides must call this method or SetFilesLoaded; otherwise successfully loaded files
        /// stay unmarked and are passed on again by later LoadFiles calls.
        /// </summary>
        protected virtual void OnLoadedFiles( IEnumerable<InputFile> inputFiles, FileLoadPars loadPars, bool loaded )
        {
            if ( loaded )
                SetFilesLoaded(inputFiles, true);
        }

        protected void SetFilesLoaded( IEnumerable<InputFile> inputFiles, bool loaded )
        {
            foreach ( var f in inputFiles.ToList() )
            {
                f.IsLoaded = loaded;
            }
        }

        protected HashSet<FileExtension> _extensions;
        protected FileCheckHandler _validationMethod;
        private FileLoadHandler _fileLoadMethod;
        private FileLoadHandler _fileLoadDialog;
    }
}
