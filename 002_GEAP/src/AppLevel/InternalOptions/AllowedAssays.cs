namespace GEAP.InternalOptions
{
    /// <summary>What this GEAP version can read: the GEO series types it accepts and the R packages it needs.</summary>
    public static class AllowedAssays
    {
        /// <summary>GEO '!Series_type' values of microarray expression experiments.</summary>
        public static string[] AllowedExperiments { get; } =
        {
            "Expression profiling by array",
            "Non-coding RNA profiling by array"
        };

        /// <summary>R packages GEAP needs to read and treat microarray data.</summary>
        public static string[] RequiredRPackages { get; } = { "Biobase", "limma", "affy" };
    }
}
