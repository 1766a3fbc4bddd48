using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapCommon.Extensions;
using System;
using System.Linq;
using static GEAP.StaticMethods.Locals.FileChecking.FileCheck;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Represents geo metainformation for series files.
    /// </summary>
    public class GeoAssociationDependency : FileDependency
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeoAssociationDependency"/> class.
        /// </summary>
        /// <param name="geoID">The Geo ID of the associated file.</param>
        /// <param name="required">A boolean value indicating whether the dependency is required.</param>
        /// <param name="type">The data type of the target file for this dependeny.</param>
        public GeoAssociationDependency(string geoID, bool required, FileCheck.InfoType type)
            : base(required, type)
        {
            // Series and Sample targets get TargetToSelf renaming on solve; other types keep the
            // base default.
            RelatedGeoID = geoID;
            if (type == InfoType.Series || type == InfoType.Sample)
            {
                RenameGroupOnSolve = RenameGroupOnSolve.TargetToSelf;
            }
        }

        /// <summary>
        /// Creates an instance of <see cref="GeoAssociationDependency"/> indicating a relationship to a certaing Geo ID.
        /// </summary>
        /// <param name="geoID">The geo id of the need to search.</param>
        /// <param name="targetType">The type of the target file, must be <see cref="InfoType.Platform"/>, <see cref="InfoType.Series"/> or <see cref="InfoType.Sample"/>.</param>
        public static GeoAssociationDependency FromID(string geoID, InfoType targetType)
        {
            // Created through this factory, the dependency is never required.
            return new GeoAssociationDependency(geoID, false, targetType);
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string DisplayName => "GEO association (" + RelatedGeoID + ")";

        /// <summary>
        /// Returns a value indicating the validity of the current relation 
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="targetFile"></param>
        /// <returns></returns>
        protected override bool OnSolving(InputFile sourceFile, InputFile targetFile)
        {
            return isGEOAssociated(targetFile, RelatedGeoID);
        }

        /// <summary>
        /// Checks for an association between a present <see cref="InputFile"/> and a GEO ID.
        /// This association works independently of the geo types involved (GPL, GSE, GSM).
        /// For example, is valid when a series has a link to a platform (GPL23042) also present no InputFile list. 
        /// </summary>
        /// <param name="targetFile">The target file being validated.</param>
        /// <param name="code">The geo ID value stored to connect to <paramref name="targetFile"/>.</param>
        private static bool isGEOAssociated(InputFile targetFile, string code)
        {
            // The code needs the three-letter prefix plus at least one more character. This also
            // keeps Substring(0, 3) below in range.
            if (code.Length <= 3)
                return false;

            // GEO files match through their relationship list or through a descriptor with
            // metadata that carries the same ID.
            if (targetFile is GeoInputFile geoFile)
            {
                return geoFile.GeoRelationships.Contains(code) ||
                       geoFile.Descriptors.Any(desc => desc.HasMetaData && desc.GeoID.Equals(code));
            }

            // Other files are matched through an attached-info key built from the target type and
            // the code prefix. For example, target type Series with code "GPL23042" gives the key
            // "!Series_platform_id".
            string attachedInfoInfoType;
            switch (targetFile.InfoType)
            {
                case InfoType.Platform:
                    attachedInfoInfoType = "Platform";
                    break;
                case InfoType.Series:
                    attachedInfoInfoType = "Series";
                    break;
                case InfoType.Sample:
                    attachedInfoInfoType = "Sample";
                    break;
                default:
                    return false;
            }

            string infoIDSuffix;
            // Any prefix other than GSE, GPL or GSM never matches.
            switch (code.Substring(0, 3))
            {
                case "GSE": infoIDSuffix = "series_id"; break;
                case "GPL": infoIDSuffix = "platform_id"; break;
                case "GSM": infoIDSuffix = "sample_id"; break;
                default: return false;
            }

            string key = '!' + attachedInfoInfoType + '_' + infoIDSuffix;
            // The stored value can list several IDs separated by newlines, and the code must be
            // one of them.
            return targetFile.AttachedInfo.TryGetValue(key, out string infoValue)
                && infoValue.ContainsSplitText(code, '\n');
        }

        /// <summary>
        /// Gets the geo ID of the associated file.
        /// </summary>
        public string RelatedGeoID { get; }

        /// <summary>
        /// Geo IDs compare ignoring case, so "gse1" and "GSE1" make equal dependencies.
        /// </summary>
        protected override bool DependencyEquals(FileDependency other)
        {
            var casted = (GeoAssociationDependency)other;
            return base.DependencyEquals(other) &&
                   RelatedGeoID.EqualsIgCase(casted.RelatedGeoID);
        }
    }
}
