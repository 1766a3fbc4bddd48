/*
 * Text list value block: it shows its elements in braces, reads a default list from an XML
 * attribute, and gives each copy its own list.
 */
using GeapSDK.Language;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace TypeCheckerCore
{
    [DataContract]
    public class ListTextBlock : VariableBlock<List<string>>
    {
        public override Color DisplayColor => Properties.Colors.Default.ListTextBlocks;
        public override string DisplayValue
            => ReturnValueType == ValueType.Value ? "{" + string.Join("; ", Value ?? new List<string>()) + "}" : base.DisplayValue;
        public override LanguageText TypeLabel
        {
            get => LanguageText.Join("", base.TypeLabel, new LanguageText("Lista de Textos", "Text List"));
            set => base.TypeLabel = value;
        }

        /// <summary>
        /// The default list: its elements separated by ';'.
        /// </summary>
        public override XAttribute DefaultValueAttribute
        {
            set
            {
                if (value != null)
                {
                    // Empty parts are dropped but spaces are kept, so "a; b;;c" gives ["a", " b",
                    // "c"]; an empty attribute gives an empty list that still counts as set.
                    Value = value.Value.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
                    IsSet = true;
                }
            }
        }

        protected override VariableBlockDialog<List<string>> CreateDialog() => new ListTextBlockDialog();

        protected override void OnGotCopy(AbstractBlock copy)
        {
            base.OnGotCopy(copy);

            if (copy is ListTextBlock _c)
                _c.Value = Value?.ToList();
        }
    }
}
