/*
 * Generic variable block that holds a typed value and runs the edit flow. A subclass supplies the
 * dialog, and the dialog receives a copy of this block. On OK the chosen kind of input is applied
 * through one of three overridable handlers, and OnApplyEdits then decides the result.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TypeCheckerCore
{
	[DataContract]
	public abstract class VariableBlock<T> : VariableBlock
	{
		[DataMember(Name = "Value")]
		private T _value;

		[IgnoreDataMember]
		public abstract XAttribute DefaultValueAttribute { set; }
		[IgnoreDataMember]
		public virtual T Value
		{
			get => _value;
			set => _value = value;
		}

		protected VariableBlock() : base()
		{
			_value = default(T);

			this.ReturnValueType = ValueType.Unknown;
			this.SelectedKey = string.Empty;
		}

		public sealed override bool ShowEditDialogBox()
		{
			VariableBlockDialog<T> dialog = this.CreateDialog();
			this.OnCreatedDialog(dialog);

			try
			{
				// Cancel, or a dialog left with no kind chosen, falls through to return false with
				// nothing changed.
				if (dialog.ShowDialog() == DialogResult.OK && dialog.BlockType != ValueType.Unknown)
				{
					this.ReturnValueType = dialog.BlockType;

					switch (dialog.BlockType)
					{
						case ValueType.Value:
							// Blocks marked variable-only reject literal and reference input; the
							// exception is caught below and shown as an error.
							if (this.IsVariableOnly) throw new InvalidOperationException(string.Format("This definition is for variables only, but received a {0} as input.", dialog.BlockType));

							this.OnChangingByValue(dialog);
							break;

						case ValueType.Reference:
							if (this.IsVariableOnly) throw new InvalidOperationException(string.Format("This definition is for variables only, but received a {0} as input.", dialog.BlockType));

							this.OnChangingByReference(dialog);
							break;

						case ValueType.Variable:
							this.OnChangingByVariable(dialog);
							break;
					}

					return this.OnApplyEdits(dialog);
				}
			}
			catch (Exception ex)
			{
				HelperMethods.ShowAsError(ex);
			}

			return false;
		}

		protected abstract VariableBlockDialog<T> CreateDialog();

		protected virtual bool OnApplyEdits(VariableBlockDialog<T> dialog) => true;
		protected virtual void OnChangingByReference(VariableBlockDialog<T> dialog)
		{
			VariableBlock<T> selectedBlock = dialog.SelectedBlock;
			// The referenced block is adopted only when every one of its Data entries is set;
			// otherwise this block keeps its earlier key, name and content.
			if (selectedBlock != null && selectedBlock.AllDataAreSet)
			{
				this.SelectedKey = dialog.SelectedKey;
				this.ID = this.SelectedKey;
				this.Name = dialog.SelectedBlock?.Name;
				this.Text = dialog.SelectedBlock?.Name;

				// Content is replaced only when the referenced block has Data.
				if (selectedBlock.Data.Any())
				{
					this.ClearContent();
					this.AddContent(selectedBlock.Contents);
				}

				this.IsSet = true;
			}
		}
		protected virtual void OnChangingByValue(VariableBlockDialog<T> dialog)
		{
			this.ClearContent();
			this.Value = dialog.CurrentValue;

			this.IsSet = true;
		}
		protected virtual void OnChangingByVariable(VariableBlockDialog<T> dialog)
		{
			this.ClearContent();
			this.SelectedKey = dialog.SelectedKey;

			this.IsSet = true;
		}
		protected virtual void OnCreatedDialog(VariableBlockDialog<T> dialog)
		{
			// The dialog works on a copy, so edits made inside it reach this block only through
			// the handlers above.
			dialog.SelectedBlock = this.GetCopy() as VariableBlock<T>;
		}

		protected override void OnGotCopy(AbstractBlock copy)
		{
			base.OnGotCopy(copy);

			if (copy is VariableBlock<T> _c)
			{
				_c.Value = this.Value;
			}
		}
	}
}
