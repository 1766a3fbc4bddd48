/*
 * Enumeration block that stores one chosen alternative by index, shows that alternative's text,
 * lets the user pick it through EnumBlockDialog, and carries the index into copies.
 */
namespace TypeCheckerCore
{
	using GeapCommon.Extensions;
	using System;
	using System.Runtime.Serialization;

	[DataContract]
	public class EnumBlock : EnumAbstractBlock
	{
		[DataMember(Name = "SelectedOption")]
		private int _selectedIndex = 0;
		public override string DisplayValue
		{
			get
			{
				// Shows "???" when the shared enum map is missing or has no entry for this ID.
				if (AllEnums?.ContainsKey(this.ID) ?? false)
					return AllEnums[this.ID].Alternatives[this.SelectedIndex];

				return "???";
			}
		}

		[IgnoreDataMember]
		public int SelectedIndex
		{
			get => _selectedIndex;
			set
			{
				// With a list of four alternatives, setting 9 stores 3 and setting -2 stores 0;
				// without a list the value is stored as given.
				if (this.RespectiveList != null) _selectedIndex = value.Clamp(0, this.RespectiveList.Alternatives.Count - 1);
				else _selectedIndex = value;
			}
		}

		public override bool ShowEditDialogBox()
		{
			EnumBlockDialog dialog = new EnumBlockDialog(this);

			try
			{
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					this.SelectedIndex = dialog.SelectedIndex;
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

		protected override void OnGotCopy(AbstractBlock copy)
		{
			base.OnGotCopy(copy);

			if (copy is EnumBlock _c)
			{
				_c.SelectedIndex = this.SelectedIndex;
			}
		}
	}
}
