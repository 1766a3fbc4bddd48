/*
 * Boolean variable block: it shows its value in upper case when it holds a literal, labels its
 * type as Logical, opens a BoolBlockDialog for edits, and reads a default from an XML attribute.
 */
namespace TypeCheckerCore
{
	using GeapSDK.Language;
	using System.Drawing;
	using System.Runtime.Serialization;
	using System.Xml.Linq;

	[DataContract]
	public class BoolBlock : VariableBlock<bool>
	{
		public override Color DisplayColor => Properties.Colors.Default.BoolBlocks;
		public override string DisplayValue
		{
			get
			{
				switch (this.ReturnValueType)
				{
					case ValueType.Value:
						return base.Value.ToString().ToUpper();

					default:
						return base.DisplayValue;
				}
			}
		}
		public override LanguageText TypeLabel
		{
			get => LanguageText.Join("", base.TypeLabel, new LanguageText("Lógico", "Logical"));
			set => base.TypeLabel = value;
		}

		protected override VariableBlockDialog<bool> CreateDialog() => new BoolBlockDialog();
		public override XAttribute DefaultValueAttribute
		{
			set
			{
				// A null attribute, or text that bool.TryParse rejects, leaves Value and IsSet
				// unchanged.
				if (value != null && bool.TryParse(value.Value, out bool b))
				{
					this.Value = b;
					this.IsSet = true;
				}
			}
		}
	}
}
