using GeapSDK.Language;
using System;
using System.Drawing;
using System.Windows.Forms;
using TypeCheckerCore.Managers;

namespace TypeCheckerCore
{
    /// <summary>
    /// Base of the dialogs that define or edit a block: OK and Cancel buttons at the bottom right, and the block definitions.
    /// </summary>
    public class AbstractBlockDialog : Form
    {
        private static BlocksManager _mainBlocksManager;

        protected Button bOK;
        protected Button bCancel;

        /// <summary>
        /// The block definitions the dialogs offer (read once; the enumerations are given to the enumeration blocks).
        /// </summary>
        public static BlocksManager MainBlocksManager
        {
            get
            {
                if (_mainBlocksManager == null)
                {
                    _mainBlocksManager = new BlocksManager();
                    EnumAbstractBlock.AllEnums = _mainBlocksManager.Enums;
                }

                return _mainBlocksManager;
            }
        }

        public AbstractBlockDialog()
        {
            InitializeComponent();

            bCancel.Text = LanguageManaging.Eng("Cancelar", "Cancel");
        }

        protected override void OnLoad(EventArgs e)
        {
            // the buttons go to the bottom right corner of the size the dialog ended with (Mono does not move
            // anchored controls when a derived dialog sets its size in its InitializeComponent)
            bCancel.Location = new Point(ClientSize.Width - bCancel.Width - 11, ClientSize.Height - bCancel.Height - 6);
            bOK.Location = new Point(bCancel.Left - bOK.Width - 5, bCancel.Top);

            base.OnLoad(e);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.bOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(368, 85);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 100;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(448, 85);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 101;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // AbstractBlockDialog
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(534, 114);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AbstractBlockDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
