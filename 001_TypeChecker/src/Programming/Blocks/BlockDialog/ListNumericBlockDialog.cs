/*
 * Edits a numeric list value held in DataList, which CurrentValue reads and writes. On load it
 * ensures a list exists and shows its item count on a button. Clicking the button opens a
 * ListNumericDialog; an OK result replaces the list and refreshes the count. Variable names and
 * candidate blocks for the base dialog come from the global numeric lists and the blocks manager.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using GeapSDK.Language;

namespace TypeCheckerCore
{
	public class ListNumericBlockDialog : VariableBlockDialog<List<float>>
	{
		private IContainer components;
		private Button bElements;
		
		public override List<float> CurrentValue
		{
			get
			{
				return this.DataList;
			}
			set
			{
				this.DataList = value;
			}
		}
		
		public List<float> DataList {get; set;}
		
		public ListNumericBlockDialog()
		{
			InitializeComponent();
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			// Guarantees a list before Count is read below and before the editor receives it.
			if(DataList == null)
				DataList = new List<float>();
			
			this.bElements.Text = string.Format(LanguageManaging.Eng("Itens: {0}", "Items: {0}"), this.DataList.Count);
			this.bElements.Select();
		}

		private void bElements_Click(object sender, EventArgs e)
		{
			using(ListNumericDialog _dialog = new ListNumericDialog())
			{
				_dialog.Elements = this.DataList;
				_dialog.Text = LanguageManaging.Eng("Editar Lista", "Edit List");
				_dialog.ColumnName = LanguageManaging.Eng("Elemento", "Element");
				// DataList is reassigned and the label refreshed only when the editor closes with
				// OK.
				if(_dialog.ShowDialog() == DialogResult.OK)
				{
					this.DataList = _dialog.Elements;
					this.bElements.Text = string.Format(LanguageManaging.Eng("Itens: {0}", "Items: {0}"), this.DataList.Count);
				}
			}
		}
		
		protected override string[] OnGetVariableList()
		{
			// Offers the keys of the global numeric list collection as the selectable variable
			// names.
			return TypeCheckerMainForm.GlobalListsNumeric.Select(v => v.Key).ToArray();
		}

		protected override void OnCreateList()
		{
			// Fills the base dialog's _blocks with every ListNumericBlock known to
			// MainBlocksManager, typed as VariableBlock.
			this._blocks = new BindingList<VariableBlock>(MainBlocksManager.GetBlocksByType<ListNumericBlock,VariableBlock>());
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		private void InitializeComponent() {
			this.bElements = new System.Windows.Forms.Button();
			
			this.panelValue.SuspendLayout();
			this.SuspendLayout();
			
			this.panelValue.Controls.Add(this.bElements);
			this.bElements.Location = new System.Drawing.Point(0,0);
			this.bElements.Name = "bElements";
			this.bElements.Size = new System.Drawing.Size(128,24);
			this.bElements.TabIndex = 0;
			this.bElements.Text = LanguageManaging.Eng("Itens: 0", "Items: 0");
			this.bElements.UseVisualStyleBackColor = true;
			this.bElements.Click += new System.EventHandler(this.bElements_Click);
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
			this.ClientSize = new Size(534,261);
			this.Name = "ListBlockDialog";
			this.Text = LanguageManaging.Eng("Lista", "List");
		
			this.panelValue.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		#endregion
	}
}
