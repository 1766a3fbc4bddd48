/*
 * Lists the p-value adjustment methods offered for R. Each member has a DataContract token, used
 * when serialized, and an EnumOption key with display labels, and the two do not always match.
 */
namespace GEAP.Enums
{
    using System.Runtime.Serialization;
    using GEAP.StaticMethods.Helpers;

    /// <summary>
    /// Métodos suportados pelo P-Value Adjuster do R.
    /// </summary>
    [DataContract(Name = "PValueAdjustMethod", Namespace = "http://geap/serial/v03")]
    public enum PValueAdjustMethod
    {
        /// <summary>
        /// FDR is set to 0, so an unset field of this type reads as FDR.
        /// </summary>
        [EnumOption("fdr", "FDR (Benjamini & Hochberg, 1995)")]
        [EnumMember(Value = "fdr")]
        FDR = 0,

        [EnumMember(Value = "by")]
        [EnumOption("BY", "BY (Benjamini & Yekutieli, 2001)")]
        BY,

        /// <summary>
        /// The serialized token "bonf" and the option key "bonferroni" differ here, as they also do
        /// for BY and Hochberg, so each must be kept in step with its own consumer.
        /// </summary>
        [EnumOption("bonferroni", "Bonferroni", "Bonferroni correction")]
        [EnumMember(Value = "bonf")]
        Bonferroni,

        [EnumMember(Value = "hommel")]
        [EnumOption("hommel", "Hommel (1988)")]
        Hommel,

        [EnumMember(Value = "holm")]
        [EnumOption("holm", "Holm (1979)")]
        Holm,

        [EnumMember(Value = "hoch")]
        [EnumOption("hochberg", "Hochberg (1988)")]
        Hochberg,

        [EnumMember(Value = "none")]
        [EnumOption("none", "Nenhum", "None")]
        None
    }
}
