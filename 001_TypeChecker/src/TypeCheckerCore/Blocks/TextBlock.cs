/*
 * Text value block: it shows its value in double quotes and takes a default, as is, from an XML
 * attribute.
 */
using GeapSDK.Language;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace TypeCheckerCore
{
    [DataContract]
    public class TextBlock : VariableBlock<string>
    {
        public override Color DisplayColor => Properties.Colors.Default.TextBlocks;
        /// <summary>
        /// A null value shows as two quotes only.
        /// </summary>
        public override string DisplayValue => ReturnValueType == ValueType.Value ? "\"" + Value + "\"" : base.DisplayValue;
        public override LanguageText TypeLabel
        {
            get => LanguageText.Join("", base.TypeLabel, new LanguageText("Texto", "Text"));
            set => base.TypeLabel = value;
        }

        public override XAttribute DefaultValueAttribute
        {
            set
            {
                if (value != null)
                {
                    // The text is taken with no trimming; an empty attribute sets an empty text
                    // and still marks it set.
                    Value = value.Value;
                    IsSet = true;
                }
            }
        }

        protected override VariableBlockDialog<string> CreateDialog() => new TextBlockDialog();
    }
}
