/*
 * Lets the user pick one alternative of an enum list from a drop-down and returns the choice as a
 * new EnumBlock. Both public constructors copy the ID and list from a starting block, fill the
 * combo box with the list's alternatives and preselect an index. DataBlock builds a new block from
 * that stored state and the current selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GeapSDK.Language;
using GeapCommon.Extensions;

namespace TypeCheckerCore
{
	public class EnumBlockDialog : AbstractBlockDialog
	{
		private IContainer components;
		public int SelectedIndex => this.comboBox.SelectedIndex;
		private string _currentID = string.Empty;
		private EnumList _currentEnumList = null;
		private System.Windows.Forms.Label lbSelect;
		private System.Windows.Forms.ComboBox comboBox;
		
		/// <summary>
		/// Each read builds a new block. ID, SelectedKey and Text all take the ID stored at
		/// construction, not the chosen item. No selection (-1) is stored as index 0.
		/// </summary>
		public EnumBlock DataBlock => new EnumBlock()
		{
			ReturnValueType = VariableBlock.ValueType.Value,
			ID =  this._currentID,
			Name = this._currentEnumList?.Name,
			SelectedKey = this._currentID,
			Text =  this._currentID,
			SelectedIndex = this.comboBox.SelectedIndex == -1 ? 0 : this.comboBox.SelectedIndex
		};
		
		private EnumBlockDialog()
		{
			this.InitializeComponent();
		}
		
		public EnumBlockDialog(EnumBlock _startingBlock) : this()
		{
			this._currentID = _startingBlock.ID;
			this._currentEnumList = _startingBlock.RespectiveList;
			
			// Without a list the combo box stays empty and DataBlock's Name is null.
			if (this._currentEnumList != null)
			{
				foreach (string item in this._currentEnumList.Alternatives)
					this.comboBox.Items.Add(item);
				
				// The stored index must be -1 or within the alternatives count, because ComboBox
				// throws for any other value.
				this.comboBox.SelectedIndex = _startingBlock.SelectedIndex;
			}
			this.Text = _startingBlock.Name;
		}
		
		public EnumBlockDialog(EnumParamsBlock _startingBlock, int blockIndex) : this()
		{
			this._currentID = _startingBlock.ID;
			this._currentEnumList = _startingBlock.RespectiveList;
			
			if (this._currentEnumList != null)
			{
				foreach (string item in this._currentEnumList.Alternatives)
					this.comboBox.Items.Add(item);
				
				// Uses the entry of BlockIndexes at blockIndex when MathHelper.IsBetween accepts
				// it against 0 and Count - 1. Otherwise it selects the first alternative.
				if (MathHelper.IsBetween(blockIndex, 0, _startingBlock.BlockIndexes.Count - 1))
					this.comboBox.SelectedIndex = _startingBlock.BlockIndexes[blockIndex];
				else
					this.comboBox.SelectedIndex = 0;
			}
			
			this.Text = _startingBlock.Name;
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.lbSelect = new System.Windows.Forms.Label();
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			this.bOK.Location = new System.Drawing.Point(368, 85);
			this.bCancel.Location = new System.Drawing.Point(448, 85);
			this.lbSelect.AutoSize = true;
			this.lbSelect.Location = new System.Drawing.Point(16, 16);
			this.lbSelect.Name = "lbSelect";
			this.lbSelect.Size = new System.Drawing.Size(95, 13);
			this.lbSelect.TabIndex = 1;
			this.lbSelect.Text = LanguageManaging.Eng("Selecionar Opção:", "Select the Option");
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBox.FormattingEnabled = true;
			this.comboBox.Location = new System.Drawing.Point(16, 40);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(504, 21);
			this.comboBox.TabIndex = 2;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new Size(534, 114);
			this.Controls.Add(this.comboBox);
			this.Controls.Add(this.lbSelect);
			this.Name = "EnumBlockDialog";
			this.Controls.SetChildIndex(this.bOK, 0);
			this.Controls.SetChildIndex(this.lbSelect, 0);
			this.Controls.SetChildIndex(this.comboBox, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
