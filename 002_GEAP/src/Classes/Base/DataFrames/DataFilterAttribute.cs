namespace GEAP.Classes.Base.DataFrames
{
    using System.Runtime.Serialization;
    using GEAP.StaticMethods.Modifiers;
    using GEAP.StaticMethods.Util.String;

    /// <summary>
    /// Tipos de comparação para atributo.
    /// </summary>
    [DataContract(Name = "DataFilterAttrType", Namespace = "http://geap/serial/v03")]
    public enum DataFilterAttributeType
    {
        /// <summary>
        /// Igualdade
        /// </summary>
        [EnumMember(Value = "eq")]
        Equals = 0,

        /// <summary>
        /// Diferente
        /// </summary>
        [EnumMember(Value = "nq")]
        NotEquals = 1,

        /// <summary>
        /// Começa com padrão
        /// </summary>
        [EnumMember(Value = "sw")]
        StartsWith = 2,

        /// <summary>
        /// Termina com padrão
        /// </summary>
        [EnumMember(Value = "ew")]
        EndsWith = 3,

        /// <summary>
        /// Contém padrão
        /// </summary>
        [EnumMember(Value = "ct")]
        Contains = 4,

        /// <summary>
        /// Value 5, written as "in". All values in this enum are explicit, so moving lines around
        /// leaves the numbers unchanged. Under the data contract the token is what gets serialized,
        /// so changing "in" stops existing data from reading back. The tokens "eq" and "nq" also
        /// appear in DataFilterValueType, each under its own contract name.
        /// </summary>
        [EnumMember(Value = "in")]
        Inside = 5,
    }

    /// <summary>
    /// Tipos de comparação de valor de tabela.
    /// </summary>
    [DataContract(Name = "DataFilterValType", Namespace = "http://geap/serial/v03")]
    public enum DataFilterValueType
    {
        /// <summary>
        /// Igualdade
        /// </summary>
        [EnumMember(Value = "eq")]
        Equals = 0,

        /// <summary>
        /// Diferente
        /// </summary>
        [EnumMember(Value = "nq")]
        NotEquals,

        /// <summary>
        /// Maior que
        /// </summary>
        [EnumMember(Value = "gt")]
        GreaterThan,

        /// <summary>
        /// Menor que
        /// </summary>
        [EnumMember(Value = "lt")]
        LessThan,

        /// <summary>
        /// Maior que ou igual a
        /// </summary>
        [EnumMember(Value = "ge")]
        GreaterEqualThan,

        /// <summary>
        /// Menor que ou igual a
        /// </summary>
        [EnumMember(Value = "le")]
        LessEqualThan,
    }
}
