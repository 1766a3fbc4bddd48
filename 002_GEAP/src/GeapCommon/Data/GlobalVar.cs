using System.Runtime.Serialization;

namespace GeapCommon.Data
{
    /// <summary>
    /// A named global variable of a type checker.
    /// </summary>
    [DataContract]
    public class GlobalVar<T>
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public T Value { get; set; }
    }
}
