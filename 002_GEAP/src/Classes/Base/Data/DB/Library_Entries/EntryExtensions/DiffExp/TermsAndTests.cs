namespace GEAP.Enums.DiffExp
{
    using System;
    using System.Runtime.Serialization;
    using GEAP.Classes.Helpers;

    /// <summary>
    /// Classificação do tipo de Modelo utilizado para processamento das estatísticas de expressão diferencial.
    /// </summary>
    [DataContract(Name = "DiffExpComparisonModelFit", Namespace = "http://geap/serial/v03")]
    public enum ComparisonEBayesMethod
    {
        /// <summary>
        /// Empirical Bayes
        /// </summary>
        [EnumMember(Value = "ebayes")]
        [GEAP.StaticMethods.Helpers.EnumOption("ebayes", "eBayes (Padrão)", "eBayes (Default)")]
        EBayes,

        /// <summary>
        /// Quantification Regulation in microarray studies
        /// </summary>
        [EnumMember(Value = "treat")]
        [GEAP.StaticMethods.Helpers.EnumOption("treat", "TREAT", "TREAT")]
        TREAT
    }

    /// <summary>
    /// Classificação de tipo de comparação.
    /// </summary>
    [DataContract(Name = "DiffExpComparisonType", Namespace = "http://geap/serial/v03")]
    public enum ComparisonType
    {
        /// <summary>
        /// Comparação Única.
        /// </summary>
        [EnumMember(Value = "s")]
        [GEAP.StaticMethods.Helpers.EnumOption("s", "Único", "Single")]
        Single,

        /// <summary>
        /// Comparação Múltipla
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("m", "Múltiplo", "Multiple")]
        [EnumMember(Value = "m")]
        Multiple,

        /// <summary>
        /// Comparação por Tempo.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("t", "Temporal", "Temporal")]
        [EnumMember(Value = "t")]
        Temporal,
    }
 }
