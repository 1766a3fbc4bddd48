/*
 * Describes a dialog card as a data contract. A card has an optional image, an ID and a name, and
 * input and output object names that both default to "df". It also holds an editable list of
 * DialogField entries and a list of ActionRScript entries. Both collections come from one helper,
 * which runs in the constructor and again just before deserialization, because the serializer
 * skips constructors and the lists would otherwise be null. Disposing a card releases only its
 * image.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;

namespace TypeCheckerCore
{
    /// <summary>
    /// Lets the serializer accept a Bitmap where the Image member is declared, as well as the field
    /// and script element types.
    /// </summary>
    [KnownType(typeof(System.Drawing.Image))]
    [KnownType(typeof(System.Drawing.Bitmap))]
    [KnownType(typeof(ActionRScript))]
    [KnownType(typeof(DialogField))]
    [DataContract(Name = "DialogCard", Namespace = "http://geap/typechecker/v01")]
    public class DialogCard : System.IDisposable
    {
        [DataMember]
        public Image Image { get; set; }

        [DataMember]
        public string ID { get; set; } = string.Empty;

        [DataMember]
        public string Name { get; set; } = string.Empty;

        [DataMember]
        public virtual string InputObject { get; set; } = "df";

        [DataMember]
        public virtual string OutputObject { get; set; } = "df";

        [DataMember]
        public BindingList<DialogField> Fields { get; private set; }

        [DataMember]
        public List<ActionRScript> Scripts { get; private set; }

        public DialogCard()
        {
            this.initialize();
        }

        public void Dispose()
        {
            if (this.Image != null) this.Image.Dispose();
        }

        private void initialize()
        {
            this.Fields = new BindingList<DialogField>();
            this.Scripts = new List<ActionRScript>();
        }

        [OnDeserializing]
        private void onDeserialize(StreamingContext context)
        {
            this.initialize();
        }
    }
}
