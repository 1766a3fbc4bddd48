namespace GEAP.Enums.Limma
{
    using GEAP.StaticMethods.Helpers;

    /// <summary>
    /// Correção de BackGround de bases de dados de dispositivos de microarray duais.
    /// </summary>
    public enum BackgroundCorrection
    {
        /// <summary>
        /// Automático
        /// </summary>
        [EnumOption("auto", "Auto")]
        Auto,

        /// <summary>
        /// normexp background estimation.
        /// </summary>
        [EnumOption("normexp", "NormExp")]
        NormExp,

        /// <summary>
        /// Subtract background match.
        /// </summary>
        [EnumOption("subtract", "Subtract")]
        Subtract,

        /// <summary>
        /// Half background match.
        /// </summary>
        [EnumOption("half", "Half")]
        Half,

        /// <summary>
        /// Minimum background match.
        /// </summary>
        [EnumOption("minimum", "Minimum")]
        Minimum,

        /// <summary>
        /// Moving minimum background smoothing.
        /// </summary>
        [EnumOption("movingmin", "MovingMin")]
        MovingMin,

        /// <summary>
        /// Edward's background smoothing.
        /// </summary>
        [EnumOption("edwards", "Edwards")]
        Edwards,

        /// <summary>
        /// Nenhum BackGround Corretion.
        /// </summary>
        [EnumOption("none", "None")]
        None,
    }

    /// <summary>
    /// Método de normalização loess utilizado pelo Limma.
    /// </summary>
    public enum CyclicLoessMethod
    {
        /// <summary>
        /// Rápido.
        /// </summary>
        [EnumOption("fast", "Fast")]
        Fast,

        /// <summary>
        /// Lóess pela escolha pelo Affy.
        /// </summary>
        [EnumOption("affy", "Affy")]
        Affy,

        /// <summary>
        /// Pares.
        /// </summary>
        [EnumOption("pairs", "Pairs")]
        Pairs
    }

    /// <summary>
    /// Saddle is first (value 0), so an unset field selects it. The keys are the lowercase strings,
    /// and the second arguments are display text.
    /// </summary>
    public enum NormExpMethod
    {
        [EnumOption("saddle", "Saddle")]
        Saddle,

        [EnumOption("mle", "MLE")]
        MLE,

        [EnumOption("rma", "RMA")]
        RMA,

        [EnumOption("rma75", "RMA75")]
        RMA75,
    }

    /// <summary>
    /// Shares its type name with the Normalization enums in GEAP.Enums.Affymetrix and
    /// GEAP.Enums.Illumina; when more than one of those namespaces is imported, qualify the name.
    /// </summary>
    public enum Normalization
    {
        [EnumOption("scale", "Scale")]
        Scale,

        [EnumOption("quantile", "Quantile")]
        Quantile,

        [EnumOption("cyclicloess", "CyclicLoess")]
        CyclicLoess,

        /// <summary>
        /// None has value 3, and the four quantile variants follow it. Do not treat None as the
        /// last member or as the maximum value.
        /// </summary>
        [EnumOption("none", "None")]
        None,

        [EnumOption("aquantile", "Aquantile")]
        Aquantile,

        [EnumOption("gquantile", "Gquantile")]
        Gquantile,

        [EnumOption("rquantile", "Rquantile")]
        Rquantile,

        [EnumOption("tquantile", "Tquantile")]
        Tquantile
    }
}
