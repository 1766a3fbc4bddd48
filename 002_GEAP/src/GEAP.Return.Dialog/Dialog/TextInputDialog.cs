/*
 * Modal prompt with a word-wrapped message label, one text box and an OK button. Message resizes
 * the label and the form to fit its text. The OK button is enabled only while ValidateText accepts
 * the current input, which is re-checked on every text change and once on load. Enter in the box
 * clicks OK, and OK's DialogResult closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog
{
    public class TextInputDialog : DialogFormBase
    {
        #region Public Properties
        /// <summary>
        /// Read by ValidateText; when false, empty input keeps OK disabled.
        /// </summary>
        public bool AllowEmptyText { get; set; } = true;
        #endregion
        public TextInputDialog()
        {
            this.InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Re-runs validation so AllowEmptyText and any Input set before showing are reflected,
            // since changing AllowEmptyText raises no TextChanged.
            this.textBox_TextChanged(this.textBox, e);
        }
        #region Public Methods
        public string Message
        {
            get => this.label.Text;
            set
            {
                this.label.Text = value;
                // Measures the wrapped text within the gap to the left of the OK button, less an
                // 8-pixel margin; a 40-pixel-high result gives a 50-pixel label and a 188-pixel
                // form.
                Size tmsgsize = TextRenderer.MeasureText(value, this.Font, new Size(this.bOK.Left - this.label.Left - 8, 24), TextFormatFlags.WordBreak);
                this.label.Size = new Size(tmsgsize.Width, tmsgsize.Height + 10);
                this.Size = new Size(this.Size.Width, 138 + this.label.Height);
            }
        }
        public string Title
        {
            get => this.Text;
            set => this.Text = value;
        }
        public string Input
        {
            get => this.textBox.Text;
            set => this.textBox.Text = value;
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Override to impose stricter rules. The default rejects only null or empty text, and only
        /// when AllowEmptyText is false.
        /// </summary>
        protected virtual bool ValidateText(string text)
        {
            return AllowEmptyText || !string.IsNullOrEmpty(text);
        }
        #endregion

        #region Events
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            bOK.Enabled = ValidateText(this.textBox.Text);
        }
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Enter and Alt+Enter are left to the text box.
            if (e.KeyCode == Keys.Enter && !e.Shift && !e.Alt)
            {
                bOK.PerformClick();
            }
        }
        #endregion
        #region Windows Designer

        private System.ComponentModel.IContainer components;
        protected Label label;
        protected TextBox textBox;
        protected Button bOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextInputDialog));
            this.label = new System.Windows.Forms.Label();
            this.textBox = new System.Windows.Forms.TextBox();
            this.bOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            // 
            // textBox
            // 
            resources.ApplyResources(this.textBox, "textBox");
            this.textBox.Name = "textBox";
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Name = "bOK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // TextInputDialog
            // 
            this.AcceptButton = this.bOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TextInputDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
