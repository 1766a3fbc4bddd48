/*
 * A variable-block dialog specialised for text. The edited value is the content of the text box,
 * the offered variable names are the keys of TypeCheckerMainForm.GlobalStrings, and the block list
 * holds the TextBlock entries that MainBlocksManager returns as VariableBlock. The base dialog
 * decides when these overrides run and supplies panelValue, into which InitializeComponent places
 * the text box.
 */
using GeapSDK.Language;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TypeCheckerCore
{
    public class TextBlockDialog : VariableBlockDialog<string>
    {		
        public override string CurrentValue
        {
            get 
            {
                return textBox.Text;
            }
            set
            {
                textBox.Text = value;
            }
        }

        public TextBlockDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Focuses the text box after the base load has run, so typing goes straight into the
            // value.
            textBox.Select();
        }

        protected override string[] OnGetVariableList()
        {
            // Only the names are offered here; the stored string values are not read.
            return TypeCheckerMainForm.GlobalStrings.Select(v => v.Key).ToArray();
        }

        protected override void OnCreateList()
        {
            // Replaces _blocks with a new list built from the current text blocks on every call,
            // so earlier lists are not reused.
            _blocks = new BindingList<VariableBlock>(MainBlocksManager.GetBlocksByType<TextBlock, VariableBlock>());
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(416, 20);
            this.textBox.TabIndex = 0;
            // 
            // TextBlockDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 261);
            this.Name = "TextBlockDialog";
            this.Text = LanguageManaging.Eng("Texto", "Text");
            this.panelValue.ResumeLayout(false);
            this.panelValue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The only editor behind CurrentValue. It is anchored left and right, so it widens along
        /// with panelValue.
        /// </summary>
        private System.Windows.Forms.TextBox textBox;
        private System.ComponentModel.IContainer components;
    }
}
