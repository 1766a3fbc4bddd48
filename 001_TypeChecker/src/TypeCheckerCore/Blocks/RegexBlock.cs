/*
 * Regular expression value block: it shows its pattern between slashes and builds a Regex from a
 * default XML attribute.
 */
using GeapSDK.Language;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace TypeCheckerCore
{
    [DataContract]
    public class RegexBlock : VariableBlock<Regex>
    {
        public override Color DisplayColor => Properties.Colors.Default.RegexBlocks;
        /// <summary>
        /// Regex.ToString gives the pattern, so \d+ shows as /\d+/.
        /// </summary>
        public override string DisplayValue => ReturnValueType == ValueType.Value ? "/" + Value + "/" : base.DisplayValue;
        public override LanguageText TypeLabel
        {
            get => LanguageText.Join("", base.TypeLabel, new LanguageText("Expressão Regular", "Regular Expression"));
            set => base.TypeLabel = value;
        }

        public override XAttribute DefaultValueAttribute
        {
            set
            {
                if (value != null)
                {
                    // An invalid pattern makes the Regex constructor throw ArgumentException, so
                    // IsSet is not reached.
                    Value = new Regex(value.Value);
                    IsSet = true;
                }
            }
        }

        protected override VariableBlockDialog<Regex> CreateDialog() => new RegexBlockDialog();
    }
}
