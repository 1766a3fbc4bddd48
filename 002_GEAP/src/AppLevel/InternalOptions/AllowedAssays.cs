namespace GEAP.InternalOptions
{
    /// <summary>
    /// The kinds of experiment GEAP analyses and the R packages it needs for them.
    /// </summary>
    public static class AllowedAssays
    {
        /// <summary>
        /// GEO series types GEAP accepts (<c>!Series_type</c> values; only microarrays in this release).
        /// </summary>
        public static readonly string[] AllowedExperiments = { "Expression profiling by array" };

        /// <summary>
        /// R packages that must be installed for GEAP's basic work (ExpressionSets, limma comparisons and Affymetrix
        /// reading), checked at start.
        /// </summary>
        public static readonly string[] RequiredRPackages = { "Biobase", "limma", "affy", "affyio" };
    }
}
