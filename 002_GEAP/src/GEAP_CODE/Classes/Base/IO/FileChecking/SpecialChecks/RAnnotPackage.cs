using static GEAP.StaticMethods.Locals.FileChecking.FileCheck;
using GEAP.Classes.Base.IO.DependencySystem;
using GeapCommon.Extensions;
using GEAP.RMachinery;
using GEAP.StaticMethods.Locals.FileChecking;

namespace GEAP.Classes.Base.IO.SpecialChecks
{
    class RAnnotPackageCheck : FileCheck<RAnnotPackageFile>
    {
        public RAnnotPackageCheck(string id, string name, FileCheck.DataSource dataSource)
            : base(id, name, InfoType.Annotation, dataSource)
        { }

        protected override RAnnotPackageFile CreateInputInstance(string filePath, FileExtension ext, FileCheckPars checkPars)
        {
            return new RAnnotPackageFile(filePath, this, checkPars) { Extension = ext };
        }
    }

    /// <summary>
    /// Used by R Annotation Package Downloads.
    /// </summary>
    class RAnnotPackageFile : InputFile
    {
        public RAnnotPackageFile(string filePath, FileCheck fileCheck, FileCheckPars checkPars)
            : base(filePath, fileCheck, checkPars) { }

        public string PackageName { get; private set; } = "";


        public bool TryLoadPackage(string packageDir, out string packageName)
        {
            // _isLoaded holds the outcome of this attempt, so a failed call leaves it false.
            if (_isLoaded = RCommands.TryLoadPackage(packageDir, out packageName))
            {
                PackageName = packageName;
                //will be unloaded when closed
                Disposed -= disposePkgOnUnload;
                Disposed += disposePkgOnUnload;
            }
            return _isLoaded;
        }

        /// <summary>
        /// Loads the package at <see cref="InputFile.FilePath"/> into R (again, if <paramref name="reload"/>).
        /// </summary>
        public void Load(FileLoadPars loadPars, bool reload)
        {
            // Does nothing when the package is already loaded, unless a reload is requested.
            if (_isLoaded && !reload) return;
            // Any previous package is unloaded first, so at most one package is tracked per file.
            UnloadPackage();
            loadPars.CodeBuildMethodForFileNames(this, "LoadLocalPackage");
            // A failed load throws with a bilingual message instead of returning false.
            if (!TryLoadPackage(FilePath, out _))
                throw new System.IO.InvalidDataException(GeapSDK.Language.LanguageManaging.Eng(
                    "Não foi possível carregar o pacote (" + FilePath + ").",
                    "The package (" + FilePath + ") could not be loaded."));
        }

        public void UnloadPackage()
        {
            if (!_isLoaded) return;

            // Unloads by the PackageName stored at the last successful load.
            RCommands.UnloadLoadedLocalPackage(PackageName);
            _isLoaded = false;
        }

        private void disposePkgOnUnload(object sender, System.EventArgs e)
        {
            UnloadPackage();
        }

        private bool _isLoaded;
    }
}
