namespace GEAP.Enums.Illumina
{
    using GEAP.StaticMethods.Helpers;

    /// <summary>
    /// Tipos de normalização Illumina.
    /// </summary>
    public enum Normalization
    {
        /// <summary>
        /// Quantile normalisation.
        /// </summary>
        [EnumOption("quantile", "Quantile")]
        Quantile,

        /// <summary>
        /// Quantile normalisation coupled with an invariant set definition.
        /// </summary>
        [EnumOption("qspline", "QSpline")]
        QSpline,

        /// <summary>
        /// Variance stabilization and normalization.
        /// </summary>
        [EnumOption("vsn", "VSN")]
        VSN,

        /// <summary>
        /// Robust spline normalization, based on rank ordering of control probes.
        /// </summary>
        [EnumOption("rankinvariant", "RankInvariant")]
        RankInvariant,

        /// <summary>
        /// Robust spline normalization.
        /// </summary>
        [EnumOption("rsn", "RSN")]
        RSN,

        /// <summary>
        /// Median normalisation.
        /// </summary>
        [EnumOption("median", "Median")]
        Median,

        /// <summary>
        /// Nothing after loading.
        /// </summary>
        [EnumOption("none", "None")]
        None,
    }

    /// <summary>
    /// Transformação.
    /// </summary>
    public enum Transform
    {
        /// <summary>
        /// None
        /// </summary>
        [EnumOption("none", "None")]
        None,

        /// <summary>
        /// log2 transform
        /// </summary>
        [EnumOption("log2", "Log2")]
        Log2,

        /// <summary>
        /// neqc transform.
        /// </summary>  
        [EnumOption("neqc", "NeqC")]
        NeqC,

        /// <summary>
        /// VST transform
        /// </summary>
        [EnumOption("vst", "VST")]
        VST
    }
}
