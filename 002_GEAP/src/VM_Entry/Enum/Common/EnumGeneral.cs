namespace GEAP.Enums
{
    using System.Runtime.Serialization;
    using GEAP.Classes.Helpers;

    /// <summary>
    /// Modos de carregamento de arquivos
    /// </summary>
    [DataContract(Name = "LoadMethod", Namespace = "http://geap/serial/v03")]
    public enum LoadMethod
    {
        /// <summary>
        /// Indefinido.
        /// </summary>
        [SessionDescription("Indefinido", "Undefined")]
        [EnumMember(Value = "none")]
        None = 0,

        /// <summary>
        /// Carregado da web.
        /// </summary>
        [EnumMember(Value = "web")]
        [SessionDescription("Web", "Web")]
        WEB,

        /// <summary>
        /// Carregado de PC
        /// </summary>
        [EnumMember(Value = "pc")]
        [SessionDescription("Disco Local", "Local Disk")]
        PC,

        /// <summary>
        /// Carregado da biblioteca
        /// </summary>
        [SessionDescription("Biblioteca", "Library")]
        [EnumMember(Value = "lib")]
        LIB,
    }

    /// <summary>
    /// <para>
    /// Tipos de pré-análise.
    /// </para>
    /// </summary>
    /// <remarks>
    /// Formata string quando há possível alteração na informação retornada.
    /// </remarks>
    [DataContract(Name = "PreAnalysisType", Namespace = "http://geap/serial/v03")]
    public enum PreAnalysisType
    {
        /// <summary>
        /// Indefinido.
        /// </summary>
        [SessionDescription("Indefinido", "Undefined")]
        [EnumMember(Value = "undef")]
        Undefined = 0,

        /// <summary>
        /// Pré-análise padrão por série.
        /// </summary>
        [EnumMember(Value = "byseries")]
        [SessionDescription("Por Série", "By Series")]
        BySeries,

        /// <summary>
        /// Não utilizado.
        /// </summary>
        [EnumMember(Value = "bysamples")]
        [SessionDescription("Por Amostras", "By Samples")]
        BySamples,

        /// <summary>
        /// Pré-análise By Custom Table.
        /// </summary>
        [EnumMember(Value = "customtable")]
        [SessionDescription("Tabela Customizada", "Custom Table")]
        CustomTable,
    }

    /// <summary>
    /// Status de qualidade sobre análise de pré-processamento ou ainda do arquivo em posse na biblioteca.
    /// </summary>
    public enum Quality
    {
        /// <summary>
        /// Qualidade desconhecida.
        /// </summary>
        Unknown,

        /// <summary>
        /// Qualidade OK.
        /// </summary>
        OK,

        /// <summary>
        /// Qualidade considerada duvidosa.
        /// </summary>
        Outlier
    }

    /// <summary>
    /// Configuração de status de validação dos arquivos dos objetos de entrada da biblioteca.
    /// Falta de uma propriedade indicando que o arquivo foi verificado.
    /// </summary>
    [DataContract(Name = "ValidationStatus", Namespace = "http://geap/serial/v03")]
    public enum ValidationStatus
    {
        /// <summary>
        /// Sem validação.
        /// </summary>
        [EnumMember(Value = "none")]
        None,

        /// <summary>
        /// Arquivo validado.
        /// </summary>
        [EnumMember(Value = "valid")]
        Validated,

        /// <summary>
        /// These are the remaining outcomes a FileCheckHandler can return. Each is serialized by
        /// its token, so the tokens must stay stable in stored data. None is 0, the value of an
        /// unset field, and it is distinct from Validated.
        /// </summary>
        [EnumMember(Value = "misformat")]
        Misformatted,

        [EnumMember(Value = "corrupt")] 
        Corrupt,

        [EnumMember(Value = "unsupported")]
        Unsupported,

        /// <summary>
        /// Last member. Appending after it keeps existing numeric values, while inserting earlier
        /// shifts them.
        /// </summary>
        [EnumMember(Value = "unhandled")]
        Unhandled
    }

    /// <summary>
    /// Conjuntos de métodos R utilizados pelo Geap.
    /// </summary>
    public enum RMethods
    {
        #region Métodos Gerais do Pacote:

        /// <summary>
        /// The regions only group members visually. Numbering runs straight through all of them, so
        /// inserting a member in any region shifts the value of every later member in the enum.
        /// </summary>
        AffyFunctions,

        ControlPanel,

        UtilityTools,
        #endregion

        #region Métodos de Pré-análise
        /// <summary>
        /// Serve para pacotes pescados da internet a partir de um arquivo definido por um autor. 
        /// Significa que eu não posso garantir que ela tem conteúdo desejado que eu aguardo.
        /// Mas posso garantir que o autor usou o nome que eu aguardo do pacote e posso garantir
        /// os métodos de interface.
        /// </summary>
        PreAnalysisAuthor,

        PreAnalysisRaw,

        PreAnalysisSamples,

        PreAnalysisCustom,

        PreAnalysisAgilentGenepix,

        PreAnalysisIlluminaIdat,

        PreAnalysisIlluminaMatrix,

        #endregion

        #region Métodos de Pacotes Internos

        IlluminaFunctions,

        LimmaFunctions,

        #endregion

        #region Métodos Wrappers de Pacotes Validados

        GeoQueryFunctions,

        GetAnnotationPackage,

        GetPlatform,

        RawTreatmentAffy,

        RawTreatmentLumi,

        RawTreatmentAgilp,

        AffyGeoFunctions,

        LumaGeoFunctions,

        QualityMetrics,

        DiffExpr,

        DiffExprMulti,

        DiffExprTemp,

        ReadSoft,

        /// <summary>
        /// Executa o pacote de importação do GEO Value
        /// </summary>
        TreatLimma,

        #endregion
    }
}
