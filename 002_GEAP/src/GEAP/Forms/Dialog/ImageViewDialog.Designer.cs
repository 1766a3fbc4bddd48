namespace GEAP.Forms.Dialog
{
    partial class ImageViewDialog
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto del designer. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEAP.Forms.Dialog.ImageViewDialog));
            this.panel = new System.Windows.Forms.Panel();
            this.metaPicBox = new GEAP.Controls.Improved.MetaPictureBox();
            this.bExit = new System.Windows.Forms.Button();
            this.bRestore = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.metaPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.metaPicBox);
            this.panel.Name = "panel";
            this.panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgMouseDown);
            this.panel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imgMove);
            this.panel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imgMouseUp);
            // 
            // metaPicBox
            // 
            this.metaPicBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.metaPicBox, "metaPicBox");
            this.metaPicBox.Name = "metaPicBox";
            this.metaPicBox.OriginalProportion = new System.Drawing.Size(0, 0);
            this.metaPicBox.PaintOffset = new System.Windows.Forms.Padding(0);
            this.metaPicBox.TabStop = false;
            this.metaPicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgMouseDown);
            this.metaPicBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imgMove);
            this.metaPicBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imgMouseUp);
            // 
            // bExit
            // 
            resources.ApplyResources(this.bExit, "bExit");
            this.bExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bExit.Name = "bExit";
            this.bExit.UseVisualStyleBackColor = true;
            // 
            // bRestore
            // 
            resources.ApplyResources(this.bRestore, "bRestore");
            this.bRestore.Name = "bRestore";
            this.bRestore.UseVisualStyleBackColor = true;
            this.bRestore.Click += new System.EventHandler(this.bRestore_Click);
            // 
            // bSave
            // 
            resources.ApplyResources(this.bSave, "bSave");
            this.bSave.Image = Properties.Resources.SaveIconAltMini;
            this.bSave.Name = "bSave";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // ImageViewDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bExit;
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.bRestore);
            this.Controls.Add(this.bExit);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageViewDialog";
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.metaPicBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public GEAP.Classes.Base.Data.DB.Serializables.SerialImage ImageInput
        {
            set { metaPicBox.AssignMetaFile(value); }
        }

        private System.Windows.Forms.Panel panel;
        private GEAP.Controls.Improved.MetaPictureBox metaPicBox;
        private System.Windows.Forms.Button bExit;
        private System.Windows.Forms.Button bRestore;
        private System.Windows.Forms.Button bSave;


        private const int WM_SETREDRAW = 0x000B;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(System.IntPtr hWnd, int wMsg, bool wParam, int lParam);

        public static void SuspendDrawing(System.Windows.Forms.Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
        }

        public static void ResumeDrawing(System.Windows.Forms.Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
            parent.Refresh();
        }

    }
}
