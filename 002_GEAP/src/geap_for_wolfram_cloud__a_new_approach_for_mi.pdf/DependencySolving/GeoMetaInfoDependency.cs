using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.StaticMethods.Locals.Biobase;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapCommon.Extensions;
using System;
using static GEAP.StaticMethods.Locals.FileChecking.FileCheck;

namespace GEAP.Classes.Base.IO.DependencySystem
{
    /// <summary>
    /// Represents a dependency of Geo metadata.
    /// </summary>
    public class GeoMetaInfoDependency : FileDependency
    {
        private StringComparer _comparer = StringComparer.Ordinal;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoMetaInfoDependency"/> class.
        /// </summary>
        /// <param name="infoKey">The metadata key to be compared. Only used for non <see cref="GeoInputFile"/>.</param>
        /// <param name="infoValue">The values to compare with.</param>
        /// <param name="required">A boolean value indicating whether the dependency is required.</param>
        /// <param name="type">The data type of the target file for this dependeny.</param>
        public GeoMetaInfoDependency(string infoKey, string infoValue, bool required, InfoType type)
            : base(required, type)
        {
            InfoKey = infoKey;
            InfoValue = infoValue;
        }

        /// <summary>
        /// Gets the key to be compared to <see cref="InfoValue"/>. Only used for non <see cref="GeoInputFile"/>.
        /// </summary>
        public string InfoKey { get; }

        /// <summary>
        /// Gets the value to be compared with <see cref="InfoKey"/>.
        /// </summary>
        public string InfoValue { get; }

        /// <summary>
        /// Sets a <see cref="StringComparison"/> representing how metadata values should be checked against
        /// other sample names.
        /// </summary>
        public void SetStringComparison(StringComparison comparison)
        {
            _comparer = comparison.ToComparer();
        }

        /// <summary>
        /// GEO files are checked through their own metadata by type, key and value. Other files use
        /// the attached info under InfoKey.
        /// </summary>
        protected override bool OnSolving(InputFile sourceFile, InputFile targetFile)
        {
            if (targetFile is GeoInputFile geoFile)
                return geoFile.HasMatchingMetaInfo(InfoType, InfoKey, InfoValue);

            return hasAttachedInfo(targetFile);
        }

        private bool hasAttachedInfo(InputFile targetFile)
        {
            // The attached value may hold several newline-separated entries, and InfoValue must be
            // one of them.
            return targetFile.AttachedInfo.TryGetValue(InfoKey, out string value) &&
                value.ContainsSplitText(InfoValue, '\n');
        }

        public override string DisplayName => "Geo Metadata (" + InfoKey + " => " + InfoValue + ")";

        /// <summary>
        /// Key and value compare with exact case, so entries that differ only in casing are
        /// distinct dependencies.
        /// </summary>
        protected override bool DependencyEquals(FileDependency other)
        {
            var casted = (GeoMetaInfoDependency)other;
            return base.DependencyEquals(other) &&
                   InfoKey.Equals(casted.InfoKey, StringComparison.Ordinal) &&
                   InfoValue.Equals(casted.InfoValue, StringComparison.Ordinal);
        }
    }
}
