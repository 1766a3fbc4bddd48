/*
 * Decimal number value block that can be a percentage: it adds a % sign to its value when it is
 * one, labels its type to match, reads a default from an XML attribute, and passes the percentage
 * flag to its edit dialog and to its copies.
 */
using GeapSDK.Language;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace TypeCheckerCore
{
    [DataContract]
    public class NumericBlock : VariableBlock<float>
    {
        /// <summary>
        /// Whether the value is a percentage (from 0 to 100).
        /// </summary>
        [DataMember]
        public bool IsPercentage { get; set; }

        public override Color DisplayColor => Properties.Colors.Default.NumericBlocks;
        public override string DisplayValue
            => ReturnValueType == ValueType.Value ? Value.ToString(CultureInfo.CurrentCulture) + (IsPercentage ? "%" : "") : base.DisplayValue;
        public override LanguageText TypeLabel
        {
            get => LanguageText.Join("", base.TypeLabel, IsPercentage ? new LanguageText("Porcentagem", "Percentage") : new LanguageText("Número", "Number"));
            set => base.TypeLabel = value;
        }

        public override XAttribute DefaultValueAttribute
        {
            set
            {
                // The attribute is read with the invariant culture: "12.5" sets 12.5, while "12,5"
                // fails to parse and leaves Value and IsSet as they were.
                if (value != null && float.TryParse(value.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
                {
                    Value = f;
                    IsSet = true;
                }
            }
        }

        protected override VariableBlockDialog<float> CreateDialog() => new NumericBlockDialog();

        protected override void OnCreatedDialog(VariableBlockDialog<float> dialog)
        {
            ((NumericBlockDialog)dialog).Percentage = IsPercentage;
            base.OnCreatedDialog(dialog);
        }

        protected override void OnGotCopy(AbstractBlock copy)
        {
            base.OnGotCopy(copy);

            if (copy is NumericBlock _c)
                _c.IsPercentage = IsPercentage;
        }
    }
}
