using System;
using System.Windows.Forms;

namespace TypeCheckerCore
{
	public abstract class VariableBlockDialog<T> : VariableBlockDialog
	{
		public abstract T CurrentValue { get; set; }
		public VariableBlock.ValueType BlockType => this.CurrentBlockOption;
		
		/// <summary>
		/// This method is called everytime that a reference block is selected. 
		/// <para>You should override it and assign the correct value for the use of the dialog.</para>
		/// </summary>
		protected virtual void SettingInputBlock(VariableBlock<T> block)
		{
			// Only Variable also sets VariableOnly. Value goes through CurrentValue so the
			// subclass stores it, and any other type leaves the key and value untouched.
			this.CurrentBlockOption = block.ReturnValueType;
			
			switch(block.ReturnValueType)
			{
				case VariableBlock.ValueType.Variable:
					this.VariableOnly = block.IsVariableOnly;
					this.SelectedKey = block.SelectedKey;
					break;
				case VariableBlock.ValueType.Reference:
					this.SelectedKey = block.SelectedKey;
					break;
					
				case VariableBlock.ValueType.Value:
					this.CurrentValue = block.Value;
					break;
			}
		}
		
		protected VariableBlockDialog()
		{
		}
		
		public VariableBlock<T> SelectedBlock
		{ 
			get => this._currentBlock as VariableBlock<T>;
			set
			{
				// A null assignment is ignored and the previous block stays selected.
				if(value != null)
				{
					this._currentBlock = value;
					this.SettingInputBlock(value);
				}
			}
		}
	}
}
