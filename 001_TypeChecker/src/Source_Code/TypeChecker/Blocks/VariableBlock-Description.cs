/*
 * Non-generic base for variable blocks: each block is either unresolved, a literal value, a named
 * variable or a reference to another block, and that choice drives its display text and type
 * label. IsSet tracks whether the block has been filled in; it is not serialized, is forced true
 * after deserialization, and is carried into copies along with the other state.
 */
using GeapCommon.Extensions;
using GeapSDK.Language;
using System;
using System.Runtime.Serialization;
using System.Linq;
using System.Drawing;

namespace TypeCheckerCore
{
	[DataContract(Name = "VarCheckerBlock", Namespace = "http://geap/typechecker/v01")]
	public abstract class VariableBlock : AbstractBlock, IDescriptionBlock
	{
		public enum ValueType
		{
			Value,
			Variable,
			Reference,

			Unknown
		}

		[IgnoreDataMember]
		private LanguageText _typeLabel = string.Empty;

		[DataMember]
		public string SelectedKey { get; set; }
		[DataMember]
		public ValueType ReturnValueType { get; set; }
		[DataMember]
		public bool IsVariableOnly { get; set; }

		[IgnoreDataMember]
		public bool IsSet { get; set; }
		[IgnoreDataMember]
		public virtual LanguageText TypeLabel
		{
			get
			{
				// Otherwise a Variable block gets a fixed prefix, to which subclasses join their
				// type name.
				if (!string.IsNullOrEmpty(_typeLabel.GetDefault)) return _typeLabel; //first always the custom type label
				else if (this.ReturnValueType == ValueType.Variable) return new LanguageText("Variável de ", "Variable for ");

				return _typeLabel;
			}
			set => _typeLabel = value;
		}

		public bool AllDataAreSet
		{
			get
			{
				// A block with no Data counts as set.
				if (this.Data.Any()) return this.Data.All(d => d.IsSet);
				else return true;
			}
		}
		public override string Description => DisplayValue;
		public abstract Color DisplayColor { get; }
		public virtual string DisplayValue
		{
			get
			{
				// With SelectedKey "x": Variable shows "@x", Value shows "x", Unknown shows "?".
				if (ReturnValueType == ValueType.Unknown) return "?";

				else if (ReturnValueType == ValueType.Reference) return base.Description;

				else if (ReturnValueType == ValueType.Variable) return "@" + SelectedKey;

				return SelectedKey;
			}
		}

		protected VariableBlock()
		{
			this.ReturnValueType = ValueType.Unknown;
			this.SelectedKey = string.Empty;
		}

		public abstract bool ShowEditDialogBox();

		protected override void OnDeserializing(StreamingContext context)
		{
			base.OnDeserializing(context);

			this.IsSet = true;
		}
		protected override void OnGotCopy(AbstractBlock copy)
		{
			base.OnGotCopy(copy);

			if (copy is VariableBlock _c)
			{
				_c.IsSet = this.IsSet;
				_c.IsVariableOnly = this.IsVariableOnly;
				_c.SelectedKey = this.SelectedKey;
				_c.ReturnValueType = this.ReturnValueType;
				_c._typeLabel = _typeLabel;
			}
		}
	}
}
