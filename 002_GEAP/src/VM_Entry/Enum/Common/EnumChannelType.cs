namespace GEAP.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Número de canais do dispositivo de microarray.
    /// </summary>
    [DataContract(Name = "ChannelType", Namespace = "http://geap/serial/v03")]
    public enum ChannelType
    {
        /// <summary>
        /// Canal único.
        /// </summary>
        [EnumMember(Value = "single")]
        Single = 0,

        /// <summary>
        /// Canal duplo.
        /// </summary>
        [EnumMember(Value = "dual")]
        Dual = 1,
    }
}
