namespace GEAP.Classes.Base.Data.DB.Entries.Library
{
    using System.Runtime.Serialization;
    using GEAP.RMachinery;

    /// <summary>
    /// Tipo de objetos do <see cref="RawObject"/>.
    /// </summary>
    [DataContract(Name = "RawRObjDataType", Namespace = "http://geap/serial/v03")]
    public enum RawDataType
    {
        /// <summary>
        /// Não definido.
        /// </summary> 
        [GEAP.StaticMethods.Helpers.EnumOption("none", "Unknown")]
        [EnumMember(Value = "none")]
        [RObjectType("NULL")]
        Unknown = 0,

        /// <summary>
        /// Objeto do tipo <see cref="DataTable"/> e todas suas derivações.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("dtable", "DataTable")]
        [EnumMember(Value = "dtable")]
        [RObjectType("matrix")]
        [RObjectType("data.frame")]
        DataTable,

        /// <summary>
        /// Objeto do pacote AffyBatch.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("afbatch", "AffyBatch")]
        [EnumMember(Value = "afbatch")]
        [RObjectType("AffyBatch")]
        [RequiredRPackages("affy")]
        AffyBatch,

        /// <summary>
        /// Objeto do pacote FeatureSet.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("featset", "FeatureSet")]
        [EnumMember(Value = "featset")]
        [RObjectType("FeatureSet")]
        [RequiredRPackages("oligoClasses", "oligo")]
        FeatureSet,

        /// <summary>
        /// "elistraw" is the token the data contract writes, so it must stay stable even if the
        /// member is renamed. The option key and the R object type are separate strings and can
        /// change independently of it. Attribute order on a member carries no meaning.
        /// </summary>
        [RequiredRPackages("limma")]
        [GEAP.StaticMethods.Helpers.EnumOption("elistraw", "EListRaw")]
        [EnumMember(Value = "elistraw")]
        [RObjectType("EListRaw")]
        EListRaw,

        /// <summary>
        /// Both limma-backed members list a single package. A member may list several, as
        /// FeatureSet does, and may carry several RObjectType attributes, as DataTable does.
        /// </summary>
        [RequiredRPackages("limma")]
        [EnumMember(Value = "rglist")]
        [RObjectType("RGList")]
        [GEAP.StaticMethods.Helpers.EnumOption("rglist", "RGList")]
        RGList,

        /// <summary>
        /// Objeto do pacote ExpressionSetIllumina.
        /// </summary>
        [GEAP.StaticMethods.Helpers.EnumOption("esetillumina", "ExpressionSetIllumina")]
        [RObjectType("ExpressionSetIllumina")]
        [RequiredRPackages("beadarray")]
        [EnumMember(Value = "esetillumina")]
        ExpressionSetIllumina,
    }
}
