/*
 * Edits a regular expression as its pattern text. The CurrentValue getter builds a new Regex from
 * the text box on every read, and the setter shows the pattern, or an empty box for null. When the
 * dialog closes with OK and the block type is Value, the pattern is parsed once; a parse error is
 * shown and the close is cancelled. Variable names come from GlobalRegexes, and blocks are the
 * RegexBlock blocks.
 */
using GeapSDK.Language;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TypeCheckerCore
{
    public class RegexBlockDialog : VariableBlockDialog<Regex>
    {
        public override Regex CurrentValue
        {
            // Throws ArgumentException when the pattern does not parse, and OnFormClosing depends
            // on that.
            get => new Regex(textBox.Text);
            set => textBox.Text = value?.ToString() ?? string.Empty;
        }

        public RegexBlockDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            textBox.Select();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // a pattern that does not parse keeps the dialog open
            if (DialogResult == DialogResult.OK && BlockType == VariableBlock.ValueType.Value)
            {
                try
                {
                    // The call only forces the getter to run and parse the pattern; its result is
                    // discarded.
                    CurrentValue.GetHashCode();
                }
                catch (ArgumentException ex)
                {
                    HelperMethods.ShowAsError(ex);
                    e.Cancel = true;
                }
            }
        }

        protected override string[] OnGetVariableList()
        {
            return TypeCheckerMainForm.GlobalRegexes.Select(v => v.Key).ToArray();
        }

        protected override void OnCreateList()
        {
            _blocks = new BindingList<VariableBlock>(MainBlocksManager.GetBlocksByType<RegexBlock, VariableBlock>());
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
            this.textBox = new System.Windows.Forms.TextBox();
            this.panelValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelValue
            // 
            this.panelValue.Controls.Add(this.textBox);
            // 
            // textBox
            // 
            this.textBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(416, 20);
            this.textBox.TabIndex = 0;
            // 
            // RegexBlockDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 261);
            this.Name = "RegexBlockDialog";
            this.Text = LanguageManaging.Eng("Expressão Regular", "Regular Expression");
            this.panelValue.ResumeLayout(false);
            this.panelValue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBox;
        private System.ComponentModel.IContainer components;
    }
}
