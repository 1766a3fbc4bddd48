/*
 * Edit dialog for an integer value: a number box spans the int range and can be limited to 0 and
 * up, with the global integer variables and the integer block definitions as its lists.
 */
using GeapCommon.Extensions;
using GeapSDK.Language;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TypeCheckerCore
{
    public class IntegerBlockDialog : VariableBlockDialog<int>
    {
        public override int CurrentValue
        {
            // The box's range never goes past int's bounds, so the value fits the cast back to
            // int.
            get => (int)numericUpDown.Value;
            // The value is clamped first because NumericUpDown throws ArgumentOutOfRangeException
            // outside Minimum..Maximum: with Natural set, -5 becomes 0.
            set => numericUpDown.Value = ((decimal)value).Clamp(numericUpDown.Minimum, numericUpDown.Maximum);
        }

        /// <summary>
        /// Whether only values from 0 up are allowed.
        /// </summary>
        public bool Natural
        {
            // Turning it off restores the full int range; turning it on makes NumericUpDown itself
            // raise a current value below 0 to 0.
            set => numericUpDown.Minimum = value ? 0 : int.MinValue;
        }

        public IntegerBlockDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            numericUpDown.Select();
        }

        protected override string[] OnGetVariableList()
        {
            return TypeCheckerMainForm.GlobalInts.Select(v => v.Key).ToArray();
        }

        protected override void OnCreateList()
        {
            _blocks = new BindingList<VariableBlock>(MainBlocksManager.GetBlocksByType<IntegerBlock, VariableBlock>());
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
            this.numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.panelValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // panelValue
            // 
            this.panelValue.Controls.Add(this.numericUpDown);
            // 
            // numericUpDown
            // 
            this.numericUpDown.Location = new System.Drawing.Point(0, 0);
            this.numericUpDown.Maximum = int.MaxValue;
            this.numericUpDown.Minimum = int.MinValue;
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(128, 20);
            this.numericUpDown.TabIndex = 0;
            this.numericUpDown.ThousandsSeparator = true;
            // 
            // IntegerBlockDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 261);
            this.Name = "IntegerBlockDialog";
            this.Text = LanguageManaging.Eng("Inteiro", "Integer");
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            this.panelValue.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.NumericUpDown numericUpDown;
        private System.ComponentModel.IContainer components;
    }
}
