using System.Drawing;
using System.Windows.Forms;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.BaseDialogs
{
    /// <summary>
    /// Base of the option dialogs: a tool window with a Close button and a Defaults button at the bottom right,
    /// under the options its subclass lays out.
    /// </summary>
    public partial class OptionsDialog : Form
    {
        /// <summary>Closes the dialog with <see cref="DialogResult.OK"/>.</summary>
        protected Button bClose;

        /// <summary>Subclasses restore their default options on its Click.</summary>
        protected Button bDefaults;

        public OptionsDialog()
        {
            InitializeComponent();
            bClose.Text = LanguageManaging.Eng("Fechar", "Close");
            bDefaults.Text = LanguageManaging.Eng("Padrões", "Defaults");
        }

        private void InitializeComponent()
        {
            this.bClose = new Button();
            this.bDefaults = new Button();
            this.SuspendLayout();
            // 
            // bClose
            // 
            this.bClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bClose.DialogResult = DialogResult.OK;
            this.bClose.Location = new Point(197, 226);
            this.bClose.Name = "bClose";
            this.bClose.Size = new Size(75, 23);
            this.bClose.TabIndex = 100;
            this.bClose.UseVisualStyleBackColor = true;
            // 
            // bDefaults
            // 
            this.bDefaults.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bDefaults.Location = new Point(116, 226);
            this.bDefaults.Name = "bDefaults";
            this.bDefaults.Size = new Size(75, 23);
            this.bDefaults.TabIndex = 99;
            this.bDefaults.UseVisualStyleBackColor = true;
            // 
            // OptionsDialog
            // 
            this.AcceptButton = this.bClose;
            this.CancelButton = this.bClose;
            this.ClientSize = new Size(284, 261);
            this.Controls.Add(this.bDefaults);
            this.Controls.Add(this.bClose);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
