using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.StaticMethods.Locals.Biobase;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapCommon.Extensions;
using System.Linq;
using static GEAP.StaticMethods.Locals.FileChecking.FileCheck;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Represents a simple check for a <see cref="fileType"/> with <see cref="GeoMetaInfoDependency.InfoKey"/> set to "geo_accession" with <see cref="GeoMetaInfoDependency.InfoValue"/> set to the value of <see cref="GeoID"/>.
    /// </summary>
    public class GeoIdentifierDependency : GeoMetaInfoDependency, IWebDependency, ILibrarySolvable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeoIdentifierDependency"/> class.
        /// </summary>
        /// <param name="geoID">The value to compare with "geo_accession" meta key.</param>
        /// <param name="required">A boolean value indicating whether the dependency is required.</param>
        /// <param name="type">The data type of the target file for this dependeny.</param>
        public GeoIdentifierDependency(string geoID, bool required, InfoType type, bool reqFullContent = false)
            : base(type.PrependInfoKey("geo_accession"), geoID, required, type)
        {
            // Required dependencies are marked for download by default. FromGeoID replaces this
            // flag afterwards.
            MustDownloadDependencies = required;
            // GeoID is kept upper-case, while the InfoValue passed to the base keeps the caller's
            // casing.
            GeoID = geoID.ToUpperInvariant();
            RequiresFullContent = reqFullContent;
        }

        /// <summary>
        /// Gets the GEO ID of this dependency.
        /// </summary>
        public string GeoID { get; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the load process
        /// must download the dependency if needed.
        /// </summary>
        public bool MustDownloadDependencies { get; set; }

        /// <summary>
        /// Gets a boolean value indicating whether this dependency is solved to a file that has its full contents (probes and samples).
        /// </summary>
        public bool RequiresFullContent { get; }

        /// <summary>
        /// Returns a string with the link associated with the current <see cref="GeoID"/>.
        /// </summary>
        public string GetSourceURL()
        {
            return GeoWeb.GetBriefHttpDirectoryLinkFromID(GeoID);
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string DisplayName => "Geo Metadata (" + GeoID + ")";

        /// <summary>
        /// Returns a value indicating whether it is possible to contact
        /// the site that would provide the metadata.
        /// </summary>
        public bool WebContentExists()
        {
            return GeoWeb.CheckURLExists(GetSourceURL());
        }

        protected override bool OnSolving(InputFile sourceFile, InputFile targetFile)
        {
            // Non-GEO files fall back to the base check, which looks up the "geo_accession" key in
            // the attached info.
            if (!(targetFile is GeoInputFile geoFile))
                return base.OnSolving(sourceFile, targetFile);

            // Full content is checked only when this dependency was created with
            // RequiresFullContent.
            return accessionIdMatches(geoFile)
                && (!RequiresFullContent || solveFullContents(geoFile));
        }

        /// <summary>
        /// The file's own accession ID is tried first. After that, any descriptor of the same info
        /// type with this ID matches, ignoring case.
        /// </summary>
        private bool accessionIdMatches(GeoInputFile geoFile)
        {
            if (geoFile.HasAccessionID && GeoID.EqualsIgCase(geoFile.AccessionID))
                return true;

            return geoFile.Descriptors.Any(desc =>
                InfoType == desc.InfoType && GeoID.EqualsIgCase(desc.GeoID));
        }

        /// <summary>
        /// The target type comes from the ID prefix. The download flag follows the load method
        /// chosen in pars for that type, and Series and Sample share the main array method. Without
        /// pars, or for type Other, the flag stays false. The result is never required.
        /// </summary>
        public static GeoIdentifierDependency FromGeoID(string geoID, FileCheckPars pars = null, bool fullContents = false)
        {
            bool mustDownload = false;
            var fileType = geoID.PrefixToType();
            if (pars != null && fileType != InfoType.Other)
            {
                switch (fileType)
                {
                    case InfoType.Platform:
                        mustDownload = pars.GetPlatformMethod == Enums.LoadMethod.WEB;
                        break;
                    case InfoType.Annotation:
                        mustDownload = pars.GetAnnotationMethod == Enums.LoadMethod.WEB;
                        break;
                    case InfoType.Series:
                    case InfoType.Sample:
                        mustDownload = pars.GetMainArrayMethod == Enums.LoadMethod.WEB;
                        break;
                }
            }
            return new GeoIdentifierDependency(geoID, false, fileType, fullContents)
            {
                // while at it, assign the most sensible download behavior according to the
                // last settings defined by the user at flowSetupForm
                MustDownloadDependencies = mustDownload
            };
        }

        /// <summary>
        /// Needs a full-content descriptor of this dependency's own info type; full content on
        /// another type does not count.
        /// </summary>
        private bool solveFullContents(GeoInputFile geoFile)
        {
            return geoFile.Descriptors.Any(desc =>
                desc.HasFullContent && desc.InfoType == InfoType);
        }

        /// <summary>
        /// Only array library entries can solve this dependency, by entry name ignoring case.
        /// </summary>
        public bool CanSolveFrom(LibFile libFile)
        {
            if (libFile is ArrayEntryFile entry)
                return GeoID.EqualsIgCase(entry.EntryName);
            return false;
        }
    }
}
