/*
 * Base for the enumeration blocks: a shared static map, keyed by block ID, supplies each block's
 * EnumList. That list's name is appended to the type label, and the list is null when the map is
 * unset or lacks the ID.
 */
namespace TypeCheckerCore
{
	using GeapSDK.Language;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Runtime.Serialization;

	[DataContract]
	[KnownType(typeof(EnumBlock)), KnownType(typeof(EnumParamsBlock))]
	public abstract class EnumAbstractBlock : VariableBlock
	{
		[IgnoreDataMember]
		public static IReadOnlyDictionary<string, EnumList> AllEnums { get; set; }

		public override Color DisplayColor => Properties.Colors.Default.EnumBlocks;
		public EnumList RespectiveList
		{
			get
			{
				if (AllEnums?.ContainsKey(this.ID) ?? false) return AllEnums[this.ID];

				return null;
			}
		}
		public override LanguageText TypeLabel
		{
			get => LanguageText.Join("", base.TypeLabel, this.RespectiveList?.Name ?? "");
			set => base.TypeLabel = value;
		}
	}
}
