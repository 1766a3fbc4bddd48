using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.RMachinery;
using GEAP.StaticMethods.Locals.Biobase;
using GEAP.StaticMethods.Locals.FileChecking;
using System;
using System.Collections.Generic;
using System.Linq;
using static GEAP.Classes.Base.IO.DependencySystem.RenameGroupOnSolve;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    using InfoType = FileCheck.InfoType;

    /// <summary>
    /// Represents a dependency on an <see cref="InputFile.GroupName"/>.
    /// The target file must have an <see cref="InputFile.AttachedInfo"/> called
    /// "packageName" with a value set to <see cref="PackageName"/>.
    /// </summary>
    public class RPackageNameDependency : GroupNameDependency, IWebDependency, ILibrarySolvable
    {
        /// <summary>
        /// The status stays Undefined until a preview finds an installed package or a solve links a
        /// file.
        /// </summary>
        private enum PackageDependencyStatus { Undefined, TempInputFile, InstalledPackage }

        public const string PKGNAMEMETAKEY = "packageName";

        /// <summary>
        /// Initializes a new instance of the <see cref="RPackageNameDependency"/> class.
        /// </summary>
        /// <param name="pkgName">The name of the target package.</param>
        /// <param name="pkgType">The type of the target package.</param>
        /// <param name="required">A boolean value indicating whether the dependency is required.</param>
        public RPackageNameDependency(string pkgName, BiocPackageType pkgType, bool required)
            : this(pkgName, pkgType, required, InfoType.Annotation)
        {
            // This constructor sets TargetToSelf. CreateForAnnotPkg replaces it with SelfToTarget
            // through its initializer.
            RenameGroupOnSolve = TargetToSelf;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RPackageNameDependency"/> class.
        /// </summary>
        /// <param name="pkgName">The name of the target package.</param>
        /// <param name="pkgType">The type of the target package.</param>
        /// <param name="required">A boolean value indicating whether the dependency is required.</param>
        /// <param name="type">The data type of the target file for this dependeny.</param>
        public RPackageNameDependency(string pkgName, BiocPackageType pkgType, bool required, InfoType type)
            : base(pkgName, required, type)
        {
            // The package name is also passed to the base as the group name, so the
            // case-insensitive group check applies too.
            PackageName = pkgName;
            PackageType = pkgType;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has been solved.
        /// </summary>
        public override bool IsSolved
        {
            get
            {
                // An installed package counts as solved without any linked file. A temporary input
                // file defers to the base state. Undefined is never solved.
                switch (PackageStatus)
                {
                    case PackageDependencyStatus.TempInputFile: return base.IsSolved;
                    case PackageDependencyStatus.InstalledPackage: return true;
                    default: return false;
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the load process
        /// must download the dependency if needed.
        /// </summary>
        public bool MustDownloadDependencies { get; set; }

        /// <summary>
        /// Gets the name of the target R annotation package.
        /// </summary>
        public string PackageName { get; }

        /// <summary>
        /// Gets the type of the target package.
        /// </summary>
        public BiocPackageType PackageType { get; }

        private PackageDependencyStatus PackageStatus { get; set; }


        /// <summary>
        /// Creates an instance of <see cref="RPackageNameDependency"/>, and defines default parameters suited for an R annotation package file.
        /// </summary>
        /// <param name="annotPkgName">the name of the annotation package.</param>
        /// <param name="required">A boolean value indicating whether the dependency is required.</param>
        /// <param name="mustDownload">A boolean value indicating whether the dependency must be downloaded if it cannot be found locally; if not,
        /// a copy of the dependency will be searched.</param>
        public static RPackageNameDependency CreateForAnnotPkg(string annotPkgName, bool required, bool mustDownload = false)
        {
            // The object initializer runs after the constructor, so SelfToTarget here replaces the
            // TargetToSelf set there.
            return new RPackageNameDependency(annotPkgName, BiocPackageType.Annotation, required)
            {
                MustDownloadDependencies = mustDownload,
                RenameGroupOnSolve = SelfToTarget
            };
        }

        public bool CanSolveFrom(LibFile libFile)
        {
            // Matches the annotation name ignoring case, or any name in the entry's association
            // list.
            if (libFile is AnnotEntryFile entry)
                return PackageName.Equals(entry.AnnotationName, StringComparison.OrdinalIgnoreCase) ||
                       entry.Associations.Contains(PackageName);
            return false;
        }

        public string GetSourceURL()
        {
            return GeoWeb.GetBiocPackageLink(PackageName, PackageType);
        }

        private string pkgTypeName()
        {
            switch (PackageType)
            {
                case BiocPackageType.Annotation: return " Annotation";
                case BiocPackageType.Software: return " Software";
                default: return "";
            }
        }

        public override string DisplayName => "R" + pkgTypeName() + " Package (" + PackageName + ")";

        public void LoadPackage(FileLoadPars loadPars)
        {
            // Unsolved dependencies load nothing and report no progress.
            if (!IsSolved)
                return;
            loadPars.UpdateProgress(GeapSDK.Language.LanguageManaging.Eng(
                "Carregando anotação em nível de sonda (" + PackageName + ")",
                "Loading probe level annotation (" + PackageName + ")"));

            switch (PackageStatus)
            {
                // A linked package file loads itself. Any other linked file is loaded by R from
                // its path.
                case PackageDependencyStatus.TempInputFile:
                    if (LinkedFile is RAnnotPackageFile pkgFile)
                        pkgFile.Load(loadPars, false);
                    else
                        RCommands.LoadPackage(LinkedFile.FilePath);
                    break;
                // An installed package is added to the code builder's required packages and is
                // also loaded right away.
                case PackageDependencyStatus.InstalledPackage:
                    loadPars.CodeBuilder.RequiredPackages.Add(PackageName);
                    RCommands.LoadRequiredPackages(PackageName);
                    break;
            }
        }

        /// <summary>
        /// A temporary input file only counts when it is linked and among the selected input files.
        /// An installed package always counts.
        /// </summary>
        public bool GetIsValidAndSelected(FileLoadPars loadPars)
        {
            if (!IsSolved)
                return false;

            switch (PackageStatus)
            {
                case PackageDependencyStatus.TempInputFile:
                    return HasLinkedFile && loadPars.SelectedInputFiles.Contains(LinkedFile);
                case PackageDependencyStatus.InstalledPackage:
                    return true;
                default:
                    return false;
            }
        }

        public static IEnumerable<RPackageNameDependency> GetValidAndSelectedDependencies(
            IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // Several files can share the same package dependency. Distinct drops the repeats
            // before selection.
            return files
                .SelectMany(f => f.SolvedDependencies.OfType<RPackageNameDependency>())
                .Distinct()
                .Where(dep => dep.GetIsValidAndSelected(loadPars));
        }

        public static void LoadRequiredPackages(IEnumerable<InputFile> files, FileLoadPars loadPars)
        {
            // The selection is materialized before any package loads, so loading does not run
            // during enumeration of the query.
            foreach (var packageFile in GetValidAndSelectedDependencies(files, loadPars).ToList())
                packageFile.LoadPackage(loadPars);
        }

        private bool? _webContentExists;

        /// <summary>
        /// The result is cached after the first call, including failures. A missing key, a web
        /// error or a blank link all count as absent, and none of them is retried.
        /// </summary>
        public bool WebContentExists()
        {
            if (_webContentExists.HasValue)
                return _webContentExists.Value;

            try
            {
                var link = GeoWeb.GetBiocPackageLink(PackageName, PackageType);
                _webContentExists = !string.IsNullOrWhiteSpace(link);
                return _webContentExists.Value;
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                _webContentExists = false;
                return false;
            }
            catch (System.Net.WebException)
            {
                _webContentExists = false;
                return false;
            }
        }

        /// <summary>
        /// The base preview runs first. If the check parameters report the package as installed,
        /// the file search is skipped by marking the status and setting Handled.
        /// </summary>
        protected override void OnPreviewSolving(PreviewSolvingArgs args)
        {
            base.OnPreviewSolving(args);
            if (!args.CheckParameters.IsPackageInstalled(PackageName))
                return;
            PackageStatus = PackageDependencyStatus.InstalledPackage;
            args.Handled = true;
        }

        protected override bool OnSolving(InputFile sourceFile, InputFile targetFile)
        {
            // The target must carry the RPackage annotation type in its metadata. A missing entry
            // defaults to Unknown and is rejected.
            if (targetFile.MetaInfo
                          .Get<AnnotEntryType>(AnnotEntryType.Unknown) !=
                AnnotEntryType.RPackage)
                return false;

            // Package files compare by package name with exact case.
            if (targetFile is RAnnotPackageFile castedFile)
                return PackageName.Equals(castedFile.PackageName, StringComparison.Ordinal);

            // Other files match on group name, then the "packageName" attached value (both exact
            // case), and finally the base group check, which ignores case.
            return PackageName.Equals(targetFile.GroupName)
                || (targetFile.AttachedInfo.TryGetValue(PKGNAMEMETAKEY, out var pkg) && PackageName.Equals(pkg))
                || base.OnSolving(sourceFile, targetFile);
        }

        protected override void OnSolved(InputFile sourceFile, InputFile targetFile)
        {
            // The status is set before the base handler runs, so IsSolved already reflects a
            // linked file during OnSolved.
            PackageStatus = PackageDependencyStatus.TempInputFile;
            base.OnSolved(sourceFile, targetFile);
        }

    }
}
