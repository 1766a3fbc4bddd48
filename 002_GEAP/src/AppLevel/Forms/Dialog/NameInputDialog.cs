/*
 * Asks for a single name and checks it on each text change. The trimmed text must be non-empty and
 * absent from the set given to SetUnallowedNames. Otherwise a red error line says why and OK is
 * disabled. Input returns the trimmed text, so leading and trailing spaces never reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog
{
    /// <summary>
    /// Asks for a name, refusing empty names and the names set by <see cref="SetUnallowedNames"/>.
    /// </summary>
    public class NameInputDialog : DialogFormBase
    {
        private Label lbMessage;
        private TextBox txbInput;
        private Label lbError;
        private Button bOK;
        private Button bCancel;
        private HashSet<string> _unallowedNames = new HashSet<string>();

        public NameInputDialog()
        {
            InitializeComponent();
            bCancel.Text = LanguageManaging.Eng("Cancelar", "Cancel");
            // Run once here so that the empty box starts with the empty-name error and OK
            // disabled.
            checkInput();
        }

        /// <summary>The name typed.</summary>
        public string Input
        {
            get => txbInput.Text.Trim();
            set => txbInput.Text = value;
        }

        /// <summary>Text shown above the input box.</summary>
        public string Message
        {
            get => lbMessage.Text;
            set => lbMessage.Text = value;
        }

        /// <summary>Names that can't be accepted, compared by <paramref name="comparer"/>.</summary>
        public void SetUnallowedNames(IEnumerable<string> names, IEqualityComparer<string> comparer)
        {
            // The comparer decides matching; for example, with a case-insensitive comparer,
            // "Sample" is refused when "sample" is listed.
            _unallowedNames = new HashSet<string>(names, comparer);
            // Rechecks at once, since the text already typed may now be a refused name.
            checkInput();
        }

        private void checkInput()
        {
            string input = Input;
            string error = input.Length == 0 ? LanguageManaging.Eng("O nome não pode ser vazio.", "The name can't be empty.")
                : _unallowedNames.Contains(input) ? LanguageManaging.Eng("Este nome já existe.", "This name already exists.")
                : "";
            lbError.Text = error;
            // OK follows the error text, so it is enabled only when no message is shown.
            bOK.Enabled = error.Length == 0;
        }

        private void txbInput_TextChanged(object sender, EventArgs e) => checkInput();

        private void InitializeComponent()
        {
            this.lbMessage = new Label();
            this.txbInput = new TextBox();
            this.lbError = new Label();
            this.bOK = new Button();
            this.bCancel = new Button();
            this.SuspendLayout();
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new Point(12, 12);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.TabIndex = 0;
            // 
            // txbInput
            // 
            this.txbInput.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txbInput.Location = new Point(12, 30);
            this.txbInput.Name = "txbInput";
            this.txbInput.Size = new Size(260, 20);
            this.txbInput.TabIndex = 1;
            this.txbInput.TextChanged += new EventHandler(this.txbInput_TextChanged);
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.ForeColor = Color.Firebrick;
            this.lbError.Location = new Point(12, 56);
            this.lbError.Name = "lbError";
            this.lbError.TabIndex = 2;
            // 
            // bOK
            // 
            this.bOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bOK.DialogResult = DialogResult.OK;
            this.bOK.Location = new Point(116, 80);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(197, 80);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 4;
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // NameInputDialog
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(284, 115);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.txbInput);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NameInputDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
