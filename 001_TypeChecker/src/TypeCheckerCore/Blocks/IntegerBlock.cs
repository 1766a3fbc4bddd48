/*
 * Integer value block: it labels its type as natural or integer, reads a default from an XML
 * attribute, and passes its natural flag to its edit dialog and to its copies.
 */
using GeapSDK.Language;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace TypeCheckerCore
{
    [DataContract]
    public class IntegerBlock : VariableBlock<int>
    {
        /// <summary>
        /// Whether the value can't be negative.
        /// </summary>
        [DataMember]
        public bool IsNatural { get; set; }

        public override Color DisplayColor => Properties.Colors.Default.IntegerBlocks;
        public override string DisplayValue => ReturnValueType == ValueType.Value ? Value.ToString() : base.DisplayValue;
        public override LanguageText TypeLabel
        {
            get => LanguageText.Join("", base.TypeLabel, IsNatural ? new LanguageText("Natural", "Natural") : new LanguageText("Inteiro", "Integer"));
            set => base.TypeLabel = value;
        }

        public override XAttribute DefaultValueAttribute
        {
            set
            {
                // The attribute is read with the invariant culture: "42" sets 42 and marks the
                // value set, while "4.5", "abc" or a missing attribute leave both unchanged.
                if (value != null && int.TryParse(value.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                {
                    Value = i;
                    IsSet = true;
                }
            }
        }

        protected override VariableBlockDialog<int> CreateDialog() => new IntegerBlockDialog();

        /// <summary>
        /// The flag goes to the dialog before the base call, so any value set later through the
        /// dialog's CurrentValue is clamped to 0 or more for a natural block.
        /// </summary>
        protected override void OnCreatedDialog(VariableBlockDialog<int> dialog)
        {
            ((IntegerBlockDialog)dialog).Natural = IsNatural;
            base.OnCreatedDialog(dialog);
        }

        protected override void OnGotCopy(AbstractBlock copy)
        {
            base.OnGotCopy(copy);

            if (copy is IntegerBlock _c)
                _c.IsNatural = IsNatural;
        }
    }
}
