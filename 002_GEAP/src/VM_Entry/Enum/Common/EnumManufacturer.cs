/*
 * Supported microarray manufacturers, each serialized under a short token instead of its member
 * name.
 */
namespace GEAP.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Fabricante suportado pelo Geap.
    /// </summary>
    [DataContract(Name = "Manufacturer", Namespace = "http://geap/serial/v03")]
    public enum Manufacturer
    {
        /// <summary>
        /// DataContract writes this token rather than the name, so changing it stops earlier output
        /// from deserializing.
        /// </summary>
        [EnumMember(Value = "affy")]
        Affymetrix,

        [EnumMember(Value = "illum")]
        Illumina,

        [EnumMember(Value = "agil")]
        Agilent,

        [EnumMember(Value = "gpix")]
        GenePix,
    }
}
