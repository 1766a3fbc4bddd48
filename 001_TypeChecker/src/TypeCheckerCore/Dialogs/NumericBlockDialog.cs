/*
 * Edits a numeric value with a NumericUpDown of four decimal places. CurrentValue converts between
 * float and decimal and clamps incoming values to the control's range instead of rejecting them.
 * Percentage narrows that range to 0..100 and otherwise sets it to ±LIMIT. Variable names come
 * from GlobalNumerics, and the block list holds the NumericBlock blocks.
 */
using GeapCommon.Extensions;
using GeapSDK.Language;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TypeCheckerCore
{
    public class NumericBlockDialog : VariableBlockDialog<float>
    {
        /// <summary>
        /// Bound for both ends of the range when the value is not a percentage; InitializeComponent
        /// also starts the control with it.
        /// </summary>
        private const decimal LIMIT = 1000000000000000m;

        public override float CurrentValue
        {
            get => (float)numericUpDown.Value;
            // Passing through Clamp with Minimum and Maximum matters because NumericUpDown.Value
            // throws ArgumentOutOfRangeException for a value outside them.
            set => numericUpDown.Value = ((decimal)value).Clamp(numericUpDown.Minimum, numericUpDown.Maximum);
        }

        /// <summary>
        /// Whether the value is a percentage (from 0 to 100).
        /// </summary>
        public bool Percentage
        {
            set
            {
                // Changing Minimum or Maximum makes NumericUpDown move its current Value into the
                // new range, so switching to percentage turns a shown 250 into 100.
                numericUpDown.Minimum = value ? 0 : -LIMIT;
                numericUpDown.Maximum = value ? 100 : LIMIT;
            }
        }

        public NumericBlockDialog()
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
            return TypeCheckerMainForm.GlobalNumerics.Select(v => v.Key).ToArray();
        }

        protected override void OnCreateList()
        {
            _blocks = new BindingList<VariableBlock>(MainBlocksManager.GetBlocksByType<NumericBlock, VariableBlock>());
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
            this.numericUpDown.DecimalPlaces = 4;
            this.numericUpDown.Location = new System.Drawing.Point(0, 0);
            this.numericUpDown.Maximum = LIMIT;
            this.numericUpDown.Minimum = -LIMIT;
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(128, 20);
            this.numericUpDown.TabIndex = 0;
            // 
            // NumericBlockDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 261);
            this.Name = "NumericBlockDialog";
            this.Text = LanguageManaging.Eng("Número", "Number");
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
