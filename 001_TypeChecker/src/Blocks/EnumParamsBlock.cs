/*
 * Enumeration block that keeps a list of chosen indexes, one per position, and edits the position
 * named by CurrentBlockIndex, either overwriting that entry or appending a new one.
 */
namespace TypeCheckerCore
{
	using GeapCommon.Extensions;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;

	[DataContract]
	public class EnumParamsBlock : EnumAbstractBlock
	{
		[IgnoreDataMember]
		private int _currentBlockIndex = 0;
		[DataMember(Name = "Indexes")]
		public List<int> BlockIndexes { get; private set; }

		[IgnoreDataMember]
		public int CurrentBlockIndex
		{
			get => _currentBlockIndex;
			// The upper bound is Count rather than Count - 1, so the index can point one past the
			// end, which ShowEditDialogBox treats as an append; e.g. with 3 entries, 7 becomes 3
			// and the next edit adds a fourth.
			set => _currentBlockIndex = value.Clamp(0, this.BlockIndexes.Count);
		}

		public EnumParamsBlock()
		{
			this.initialize();
		}

		public string GetDisplayValueByIndex(int index)
		{
			if (AllEnums?.ContainsKey(this.ID) ?? false)
				return AllEnums[this.ID].Alternatives[index];

			return "???";
		}

		public override bool ShowEditDialogBox()
		{
			EnumBlockDialog dialog = new EnumBlockDialog(this, this.CurrentBlockIndex);

			try
			{
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (_currentBlockIndex.IsBetween(0, this.BlockIndexes.Count - 1)) this.BlockIndexes[_currentBlockIndex] = dialog.SelectedIndex;
					else this.BlockIndexes.Add(dialog.SelectedIndex);

					this.IsSet = true;
					return true;
				}
			}
			catch (Exception ex)
			{
				HelperMethods.ShowAsError(ex);
			}

			return false;
		}
		protected override void OnDeserializing(StreamingContext context)
		{
			base.OnDeserializing(context);

			// DataContract deserialization does not run the constructor, so the list is created
			// here and is never null.
			this.initialize();
		}
		private void initialize()
		{
			this.BlockIndexes = new List<int>();
		}
	}
}
