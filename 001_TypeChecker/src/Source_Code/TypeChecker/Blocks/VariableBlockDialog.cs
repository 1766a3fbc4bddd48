/*
 * Base form for editing a variable block through three radio options: pick a variable name, enter
 * a literal in a panel that subclasses fill, or reference an existing block whose content is shown
 * read-only in a rich text box. Subclasses supply the referable blocks and the variable names.
 * Radio and combo handlers keep the OK button enabled only when the current choice is complete.
 * The _editMode flag stops the combo handlers from re-entering while they change radios or
 * selections.
 */
using GeapCommon.Extensions;
using GeapSDK.Language;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TypeChecker;

namespace TypeCheckerCore
{
	public abstract class VariableBlockDialog : AbstractBlockDialog
	{
		protected bool _editMode = false;
		protected bool _variableOnly;
		protected BindingList<VariableBlock> _blocks;
		protected VariableBlock _currentBlock;

		/// <summary>
		/// With neither the variable nor the value radio checked, the option reads as Reference.
		/// </summary>
		protected VariableBlock.ValueType CurrentBlockOption
		{
			get
			{
				if (rbVar.Checked) return VariableBlock.ValueType.Variable;
				else if (rbValue.Checked) return VariableBlock.ValueType.Value;
				else return VariableBlock.ValueType.Reference;
			}
			set
			{
				switch (value)
				{
					case VariableBlock.ValueType.Variable:
						rbVar.Checked = true;
						break;

					case VariableBlock.ValueType.Value:
						rbValue.Checked = true;
						break;

					case VariableBlock.ValueType.Reference:
						rbRef.Checked = true;
						break;
				}
			}
		}
		public string SelectedKey
		{
			get
			{
				switch (CurrentBlockOption)
				{
					case VariableBlock.ValueType.Variable:
						return cmbVar.GetItemText(cmbVar.SelectedItem);

					case VariableBlock.ValueType.Value:
						// A literal has no key, so the fixed text "value" is returned.
						return "value";

					case VariableBlock.ValueType.Reference:
						return (cmbRefs.SelectedItem as VariableBlock)?.ID;

					default:
						return string.Empty;
				}
			}
			protected set
			{
				// The setter acts on whichever option is checked now, so CurrentBlockOption must
				// be set before SelectedKey.
				var bt = CurrentBlockOption;
				switch (bt)
				{
					case VariableBlock.ValueType.Variable:
						cmbVar.SelectedItem = value;
						break;

					case VariableBlock.ValueType.Reference:
						// For a reference, the block with that ID is found, given _currentBlock's
						// data through ReplaceAllData, selected, and shown; an unknown ID changes
						// nothing.
						int index = HelperMethods.IndexOfFirst(_blocks, b => b.ID.Equals(value));
						if (index != -1)
						{
							_blocks[index].ReplaceAllData(_currentBlock);
							cmbRefs.SelectedIndex = index;
							refreshTextBox();
						}
						break;

					default:
						break;
				}
			}
		}
		public bool VariableOnly
		{
			set
			{
				_variableOnly = value;
				// Setting true disables the value panel, the reference combo and the value and
				// reference radios, and checks the variable radio.
				panelValue.Enabled = cmbRefs.Enabled = rbRef.Enabled = rbValue.Enabled = !value;
				if (!panelValue.Enabled) rbVar.Checked = true;
			}
		}
		public bool ValueOnly
		{
			set
			{
				rbRef.Enabled = rbVar.Enabled = !value;

				if (!rbRef.Enabled) rbValue.Checked = true;
			}
		}

		public VariableBlockDialog()
		{
			InitializeComponent();

			rtbContent.GotFocus += rtbContent_SelectionChanged;

			if (!DesignMode)
			{
				bCancel.Text = LanguageManaging.Eng("Cancelar", "Cancel");

				// OnCreateList runs from the base constructor, before any derived constructor
				// body, and must assign _blocks, which the next line reads.
				this.OnCreateList();

				// The reference option is enabled only when there are blocks to pick, and the
				// first one is then selected.
				if (rbRef.Enabled = _blocks.Count > 0 && !_variableOnly)
				{
					cmbRefs.DataSource = _blocks;
					cmbRefs.DisplayMember = "NameWithCategory";
					cmbRefs.SelectedIndex = 0;
				}

				refreshVarList();
			}
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		private void rbVar_CheckedChanged(object sender, EventArgs e)
		{
			bool b = cmbVar.Enabled = ((sender as RadioButton)?.Checked ?? false);

			if (b) bOK.Enabled = cmbVar.Items.Count > 0 && cmbVar.SelectedIndex >= 0;
		}
		private void rbValue_CheckedChanged(object sender, EventArgs e)
		{
			bool b = panelValue.Enabled = ((sender as RadioButton)?.Checked ?? false);

			if (b) bOK.Enabled = true;
		}
		private void rbRef_CheckedChanged(object sender, EventArgs e)
		{
			bool c = cmbRefs.Enabled = ((sender as RadioButton)?.Checked ?? false), b = rtbContent.Enabled = c;

			// With no current block, or one without Data, OK is enabled; otherwise every Data
			// entry must have a known value type.
			if (b) bOK.Enabled = _currentBlock?.Data.Count > 0 ? (_currentBlock?.Data.All(d => d.ReturnValueType != VariableBlock.ValueType.Unknown) ?? false) : true;
		}

		private void cmbRefs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_editMode)
			{
				_editMode = true;

				if (rbRef.Enabled) { if (cmbRefs.SelectedItem is VariableBlock selected) _currentBlock = selected; }

				refreshTextBox();

				_editMode = false;
			}
		}

		private void refreshVarList()
		{
			var variables = this.OnGetVariableList();
			cmbVar.Items.Clear();
			// An empty list disables the variable option; a non-empty one runs the variable combo
			// handler, which checks the variable radio.
			if (rbVar.Enabled = cmbVar.Enabled = variables.Length > 0)
			{
				cmbVar.Items.AddRange(variables);
				this.cmbVar_SelectedIndexChanged(null, null);
			}
			else if (rbVar.Checked) bOK.Enabled = false;
		}
		private void refreshTextBox()
		{
			HelperMethods.RefreshTextBox(_currentBlock, rtbContent);

			bOK.Enabled = _currentBlock.AllDataAreSet;
		}

		private void bEditVars_Click(object sender, EventArgs e)
		{
			if (HelperMethods.EditVariables() == DialogResult.OK)
			{
				refreshVarList();
			}
		}

		private void cmbVar_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_editMode)
			{
				_editMode = true;
				rbVar.Checked = true;
				// OK needs a selected variable with non-empty text.
				bOK.Enabled = !string.IsNullOrEmpty(this.cmbVar.SelectedItem?.ToString());
				_editMode = false;
			}
		}

		private void rtbContent_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			if (HelperMethods.LinkClickedEvent(_currentBlock, e))
			{
				refreshTextBox();
			}
		}

		private void VariableBlockDialog_MouseClick(object sender, MouseEventArgs e)
		{
			// A click in the box spanning a radio and the control beside it selects that radio,
			// e.g. anywhere from rbVar's top-left to cmbVar's bottom-right.
			if (rbVar.Enabled && !rbVar.Checked && new System.Drawing.Rectangle(rbVar.Left, rbVar.Top, cmbVar.Right - rbVar.Left, cmbVar.Bottom - rbVar.Top).Contains(e.Location))
			{
				rbVar.Checked = true;
				return;
			}

			if (rbValue.Enabled && !rbValue.Checked && new System.Drawing.Rectangle(rbValue.Left, rbValue.Top, panelValue.Right - rbValue.Left, panelValue.Bottom - rbValue.Top).Contains(e.Location))
			{
				rbValue.Checked = true;
				return;
			}

			if (rbRef.Enabled && !rbRef.Checked && new System.Drawing.Rectangle(rbRef.Left, rbRef.Top, rtbContent.Right - rtbContent.Left, rtbContent.Bottom - rbRef.Top).Contains(e.Location))
			{
				rbRef.Checked = true;
				// Loads the selected reference into the text box, since checking the radio alone
				// does not.
				this.cmbRefs_SelectedIndexChanged(null, null);
				return;
			}
		}

		private void rtbContent_SelectionChanged(object sender, EventArgs e)
		{
			if (!_editMode)
			{
				// Focus is moved off the read-only text box to the first enabled input, falling
				// back to Cancel.
				if (cmbRefs.Enabled) cmbRefs.Focus();
				else if (cmbVar.Enabled) cmbVar.Focus();
				else if (panelValue.Enabled) panelValue.Focus();
				else bCancel.Focus();
			}
		}

		protected event StringFilterHandler FilterLinkText
		{
			add => rtbContent.FilterLinkText += value;
			remove => rtbContent.FilterLinkText -= value;
		}
		protected abstract void OnCreateList();
		protected abstract string[] OnGetVariableList();

		#region ===== Windows Forms Designer generated code =====
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		/// <summary>
		/// The value radio starts checked, and cmbRefs holds one resource item until the
		/// constructor may bind it to _blocks.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableBlockDialog));
			this.rbVar = new System.Windows.Forms.RadioButton();
			this.rbValue = new System.Windows.Forms.RadioButton();
			this.cmbVar = new System.Windows.Forms.ComboBox();
			this.panelValue = new System.Windows.Forms.Panel();
			this.bEditVars = new System.Windows.Forms.Button();
			this.rbRef = new System.Windows.Forms.RadioButton();
			this.cmbRefs = new System.Windows.Forms.ComboBox();
			this.rtbContent = new RichTextBoxEx();
			this.SuspendLayout();
			// 
			// bOK
			// 
			resources.ApplyResources(this.bOK, "bOK");
			// 
			// bCancel
			// 
			resources.ApplyResources(this.bCancel, "bCancel");
			// 
			// rbVar
			// 
			resources.ApplyResources(this.rbVar, "rbVar");
			this.rbVar.Name = "rbVar";
			this.rbVar.UseVisualStyleBackColor = true;
			this.rbVar.CheckedChanged += new System.EventHandler(this.rbVar_CheckedChanged);
			// 
			// rbValue
			// 
			resources.ApplyResources(this.rbValue, "rbValue");
			this.rbValue.Checked = true;
			this.rbValue.Name = "rbValue";
			this.rbValue.TabStop = true;
			this.rbValue.UseVisualStyleBackColor = true;
			this.rbValue.CheckedChanged += new System.EventHandler(this.rbValue_CheckedChanged);
			// 
			// cmbVar
			// 
			resources.ApplyResources(this.cmbVar, "cmbVar");
			this.cmbVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVar.FormattingEnabled = true;
			this.cmbVar.Name = "cmbVar";
			this.cmbVar.SelectedIndexChanged += new System.EventHandler(this.cmbVar_SelectedIndexChanged);
			// 
			// panelValue
			// 
			resources.ApplyResources(this.panelValue, "panelValue");
			this.panelValue.Name = "panelValue";
			// 
			// bEditVars
			// 
			resources.ApplyResources(this.bEditVars, "bEditVars");
			this.bEditVars.Name = "bEditVars";
			this.bEditVars.UseVisualStyleBackColor = true;
			this.bEditVars.Click += new System.EventHandler(this.bEditVars_Click);
			// 
			// rbRef
			// 
			resources.ApplyResources(this.rbRef, "rbRef");
			this.rbRef.Name = "rbRef";
			this.rbRef.UseVisualStyleBackColor = true;
			this.rbRef.CheckedChanged += new System.EventHandler(this.rbRef_CheckedChanged);
			// 
			// cmbRefs
			// 
			resources.ApplyResources(this.cmbRefs, "cmbRefs");
			this.cmbRefs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRefs.FormattingEnabled = true;
			this.cmbRefs.Items.AddRange(new object[] {
            resources.GetString("cmbRefs.Items")});
			this.cmbRefs.Name = "cmbRefs";
			this.cmbRefs.SelectedIndexChanged += new System.EventHandler(this.cmbRefs_SelectedIndexChanged);
			// 
			// rtbContent
			// 
			resources.ApplyResources(this.rtbContent, "rtbContent");
			this.rtbContent.BackColor = System.Drawing.SystemColors.Control;
			this.rtbContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rtbContent.Cursor = System.Windows.Forms.Cursors.Default;
			this.rtbContent.Name = "rtbContent";
			this.rtbContent.ReadOnly = true;
			this.rtbContent.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbContent_LinkClicked);
			this.rtbContent.SelectionChanged += new System.EventHandler(this.rtbContent_SelectionChanged);
			// 
			// VariableBlockDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.rtbContent);
			this.Controls.Add(this.bEditVars);
			this.Controls.Add(this.panelValue);
			this.Controls.Add(this.cmbRefs);
			this.Controls.Add(this.cmbVar);
			this.Controls.Add(this.rbRef);
			this.Controls.Add(this.rbValue);
			this.Controls.Add(this.rbVar);
			this.Name = "VariableBlockDialog";
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.VariableBlockDialog_MouseClick);
			this.Controls.SetChildIndex(this.bCancel, 0);
			this.Controls.SetChildIndex(this.bOK, 0);
			this.Controls.SetChildIndex(this.rbVar, 0);
			this.Controls.SetChildIndex(this.rbValue, 0);
			this.Controls.SetChildIndex(this.rbRef, 0);
			this.Controls.SetChildIndex(this.cmbVar, 0);
			this.Controls.SetChildIndex(this.cmbRefs, 0);
			this.Controls.SetChildIndex(this.panelValue, 0);
			this.Controls.SetChildIndex(this.bEditVars, 0);
			this.Controls.SetChildIndex(this.rtbContent, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private RadioButton rbVar;
		private RadioButton rbValue;
		private ComboBox cmbVar;
		private Button bEditVars;
		private RadioButton rbRef;
		private ComboBox cmbRefs;
		private RichTextBoxEx rtbContent;
		protected Panel panelValue;
		#endregion
	}
}
