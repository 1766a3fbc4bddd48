/*
 * Describes one field of a dialog card as a data contract. A field has an ID and text, a
 * true/false default that starts as true, and an optional link to another field, qualified by two
 * flags and an item index. It also holds a list of alternative strings. That list is created in
 * the constructor and again when deserialization begins, so it is an empty list rather than null
 * when the stored data lacks it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TypeCheckerCore
{
    [DataContract(Name = "DialogField", Namespace = "http://geap/typechecker/v01")]
    public class DialogField
    {
        [DataMember]
        public string ID { get; set; } = string.Empty;

        [DataMember]
        public string Text { get; set; } = string.Empty;

        [DataMember]
        public bool TrueFalseDefault { get; set; } = true;

        [DataMember]
        public DialogField FieldDependency { get; set; }

        [DataMember]
        public bool DependsOnField { get; set; }

        [DataMember]
        public bool InverseDependency { get; set; }

        [DataMember]
        public bool IsAlternativeList { get; set; }

        [DataMember]
        public int DependencyItemIndex { get; set; }

        [DataMember]
        public List<string> AlternativeList { get; set; }

        public DialogField()
        {
            this.initialize();
        }

        private void initialize()
        {
            this.AlternativeList = new List<string>();
        }

        [OnDeserializing]
        private void onDeserialize(StreamingContext context)
        {
            this.initialize();
        }
    }
}
