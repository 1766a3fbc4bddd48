using System.Runtime.Serialization;

namespace TypeCheckerCore
{
    /// <summary>
    /// An R script that a dialog card of a type check runs on the loaded files.
    /// </summary>
    [DataContract(Name = "ActionRScript", Namespace = "http://geap/typechecker/v01")]
    public class ActionRScript
    {
        [DataMember]
        public string Content { get; set; } = string.Empty;
    }
}
