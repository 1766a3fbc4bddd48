namespace GEAP.Enums.Affymetrix
{
    /// <summary>
    /// Tipos de correção de background ativável pela função do geolookup.
    /// </summary>
    public enum BackgroundCorrection
    {
        /// <summary>
        /// Affymetrix MicroArray Suite (MAS).
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("mas", "Affymetrix MicroArray Suite (MAS)", "Affymetrix MicroArray Suite (MAS)")]
        MAS,

        /// <summary>
        /// Análise Robusta de Múltiplos Arranjos (MAR).
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("rma", "Análise Robusta de Múltiplos Arranjos (RMA)", "Robust Multiarray Analysis (RMA)")]
        RMA,

        /// <summary>
        /// Nível mínimo do sinal como ruído (Low End Signal is Noise).
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("LESN", "Menor Sinal como Ruído (LESN)", "Low End Signal is Noise (LESN)")]
        LESN,

        /// <summary>
        /// Nenhum.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("none", "Nenhum", "None")]
        None
    }

    /// <summary>
    /// Tipos de normalização ativáveis pela função do geo lookup.
    /// </summary>
    public enum Normalization
    {
        /// <summary>
        /// Quantis.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("quantiles", "Quantis (Quantiles)", "Quantiles")]
        Quantiles,

        /// <summary>
        /// Quantis Robusta.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("quantiles.robust", "Quantis Robusto", "Quantiles (Robust)")]
        QuantilesRobust,

        /// <summary>
        /// Loess.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("loess", "Loess")]
        Loess,

        /// <summary>
        /// Spline cúbico.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("qspline", "Spline cúbico (Qspline)", "Cubic Spline (Qspline)")]
        QSpline,

        /// <summary>
        /// Conjunto invariante.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("invariantset", "Conjunto invariante (Invariant set)", "Invariant set")]
        InvariantSet,

        /// <summary>
        /// Nenhum.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("none", "Nenhum", "None")]
        None
    }

    /// <summary>
    /// Tipos de método de correção de match ativáveis pela função do geolookup.
    /// </summary>
    public enum PMCorrection
    {
        /// <summary>
        /// PM-only.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("pmonly", "Somente Pareamentos Perfeitos <\"pmonly\">", "Perfect-Match (PM) only <\"pmonly\">")]
        PMOnly,

        /// <summary>
        /// SubtractMM.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("subtractmm", "Subtrair pelos sinais Mismatch (MM) <\"subtractmm\">", "Subtract with Mismatch (MM) <\"subtractmm\">")]
        SubtractMM,

        /// <summary>
        /// Affymetrix MicroArray Suite (MAS).
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("mas", "Affymetrix MicroArray Suite (MAS) <\"mas\">", "Affymetrix MicroArray Suite (MAS) <\"mas\">")]
        MAS,

        /// <summary>
        /// MM-only.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("mmonly", "Somente Mismatchs <\"mmonly\">", "Mismatch (MM) only <\"mmonly\">")]
        MMOnly,

        /// <summary>
        /// Together.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("together", "União de Pareamento Perfeito e Mismatch <\"together\">", "Perfect-Match (PM) with Mismatch (MM) <\"together\">")]
        Together,

        /// <summary>
        /// Separate.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("separate", "Separação entre Pareamento Perfeito e Mismatch <\"separate\">", "Perfect-Match (PM) separated from Mismatch (MM) <\"separate\">")]
        Separate,
    }

    /// <summary>
    /// Tipos de pacotes de correção de dados RAW da Affymetrix
    /// suportados pelo Bioconductor até novembro de 2019.
    /// </summary>
    public enum RawTreatmentPackage
    {
        /// <summary>
        /// PLIER
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("plier", "Plier")]
        Plier,

        /// <summary>
        /// GCRMA is value 1, after Plier at 0. This enum has no explicit values and no
        /// data-contract tokens, so the EnumOption key is the only stable text for each member, and
        /// the numbers follow declaration order. The key drops the hyphen shown in the "GC-RMA"
        /// label.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("gcrma", "GC-RMA")]
        GCRMA,

        /// <summary>
        /// Keyed "expresso". Inserting a member above this line shifts this value and Oligo's, so
        /// add new packages at the end wherever the numeric values are kept.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("expresso", "Expresso")]
        Expresso,

        /// <summary>
        /// Last member, value 3. Its key "oligo" is the same text as one of the packages
        /// RawDataType.FeatureSet lists in RequiredRPackages. The two are separate literals, so
        /// changing one does not change the other.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("oligo", "Oligo")]
        Oligo,
    }

    /// <summary>
    /// Tipos de método de sumarização ativáveis pela função do geolookup.
    /// </summary>
    public enum SummaryMethod
    {
        /// <summary>
        /// Diferença média de expressão da base de dados.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("avgdiff", "Diferença média de expressão <\"avgdiff\">", "Average Difference <\"avgdiff\">")]
        AvgDiff,

        /// <summary>
        /// Li &amp; Wong (2001) outlier removal.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("liwong", "Remover outliers pelo algoritmo de Li e Wong (2001) <\"liwong\">", "Li & Wong (2001) outlier removal <\"liwong\">")]
        LiWong,

        /// <summary>
        /// John Tukey median polishment.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("medianpolish", "Polimento de medianas de John Tukey <\"medianpolish\">", "John Tukey median polishment <\"medianpolish\">")]
        MedianPolish,

        /// <summary>
        /// Probe Level Models.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("plm", "Modelos em nível de sonda <\"plm\">", "Probe Level Models <\"plm\">")]
        PLM,
    }
}
