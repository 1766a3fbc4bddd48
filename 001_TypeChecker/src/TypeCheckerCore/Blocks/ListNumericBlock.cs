/*
 * Number list value block: it shows its numbers in braces, reads a default list from an XML
 * attribute, and gives each copy its own list.
 */
using GeapSDK.Language;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace TypeCheckerCore
{
    [DataContract]
    public class ListNumericBlock : VariableBlock<List<float>>
    {
        public override Color DisplayColor => Properties.Colors.Default.ListNumericBlocks;
        public override string DisplayValue
            => ReturnValueType == ValueType.Value ? "{" + string.Join("; ", Value ?? new List<float>()) + "}" : base.DisplayValue;
        public override LanguageText TypeLabel
        {
            get => LanguageText.Join("", base.TypeLabel, new LanguageText("Lista de Números", "Number List"));
            set => base.TypeLabel = value;
        }

        /// <summary>
        /// The default list: its numbers separated by ';'.
        /// </summary>
        public override XAttribute DefaultValueAttribute
        {
            set
            {
                if (value != null)
                {
                    // Empty parts are dropped and each part is parsed with the invariant culture:
                    // "1.5;;2" gives [1.5, 2], while a part like "x" throws FormatException before
                    // IsSet is reached.
                    Value = value.Value.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture)).ToList();
                    IsSet = true;
                }
            }
        }

        protected override VariableBlockDialog<List<float>> CreateDialog() => new ListNumericBlockDialog();

        protected override void OnGotCopy(AbstractBlock copy)
        {
            base.OnGotCopy(copy);

            if (copy is ListNumericBlock _c)
                _c.Value = Value?.ToList();
        }
    }
}
