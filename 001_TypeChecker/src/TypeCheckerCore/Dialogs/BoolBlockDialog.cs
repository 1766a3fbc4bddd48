/*
 * Edit dialog for a logical value: it puts a True/False drop-down in the value panel, offers the
 * global logical variables as the variable list, and offers the logical block definitions as the
 * block list.
 */
using GeapSDK.Language;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TypeCheckerCore
{
    public class BoolBlockDialog : VariableBlockDialog<bool>
    {
        public override bool CurrentValue
        {
            // Row 0 is True and row 1 is False; no selection also reads as false.
            get => comboBox.SelectedIndex == 0;
            set => comboBox.SelectedIndex = value ? 0 : 1;
        }

        public BoolBlockDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // After the base load, focus goes to the drop-down so the arrow keys change the value
            // at once.
            comboBox.Select();
        }

        protected override string[] OnGetVariableList()
        {
            return TypeCheckerMainForm.GlobalBools.Select(v => v.Key).ToArray();
        }

        protected override void OnCreateList()
        {
            _blocks = new BindingList<VariableBlock>(MainBlocksManager.GetBlocksByType<BoolBlock, VariableBlock>());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.panelValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelValue
            // 
            this.panelValue.Controls.Add(this.comboBox);
            // 
            // comboBox
            // 
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Items.AddRange(new object[] {
            LanguageManaging.Eng("Verdadeiro", "True"),
            LanguageManaging.Eng("Falso", "False")});
            this.comboBox.Location = new System.Drawing.Point(0, 0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(128, 21);
            this.comboBox.TabIndex = 0;
            this.comboBox.SelectedIndex = 0;
            // 
            // BoolBlockDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 261);
            this.Name = "BoolBlockDialog";
            this.Text = LanguageManaging.Eng("Lógico", "Logical");
            this.panelValue.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox comboBox;
        private System.ComponentModel.IContainer components;
    }
}
