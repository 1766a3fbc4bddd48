namespace GEAP
{
    sealed partial class CustomTableOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbDecSep;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTabSep;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbTabSep;
        private System.Windows.Forms.CheckBox chbIgnoredPrefixes;
        private System.Windows.Forms.TextBox txbIgnoredPrefixes;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomTableOptions));
            this.cmbDecSep = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTabSep = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txbTabSep = new System.Windows.Forms.TextBox();
            this.chbIgnoredPrefixes = new System.Windows.Forms.CheckBox();
            this.txbIgnoredPrefixes = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            // 
            // bDefaults
            // 
            resources.ApplyResources(this.bDefaults, "bDefaults");
            // 
            // cmbDecSep
            // 
            resources.ApplyResources(this.cmbDecSep, "cmbDecSep");
            this.cmbDecSep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDecSep.FormattingEnabled = true;
            this.cmbDecSep.Items.AddRange(new object[] {
            resources.GetString("cmbDecSep.Items"),
            resources.GetString("cmbDecSep.Items1")});
            this.cmbDecSep.Name = "cmbDecSep";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbTabSep
            // 
            resources.ApplyResources(this.cmbTabSep, "cmbTabSep");
            this.cmbTabSep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTabSep.FormattingEnabled = true;
            this.cmbTabSep.Items.AddRange(new object[] {
            resources.GetString("cmbTabSep.Items"),
            resources.GetString("cmbTabSep.Items1"),
            resources.GetString("cmbTabSep.Items2")});
            this.cmbTabSep.Name = "cmbTabSep";
            this.cmbTabSep.SelectedIndexChanged += new System.EventHandler(this.CmbTabSep_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txbTabSep
            // 
            resources.ApplyResources(this.txbTabSep, "txbTabSep");
            this.txbTabSep.Name = "txbTabSep";
            // 
            // chbIgnoredPrefixes
            // 
            this.chbIgnoredPrefixes.AutoSize = true;
            this.chbIgnoredPrefixes.Location = new System.Drawing.Point(12, 96);
            this.chbIgnoredPrefixes.Name = "chbIgnoredPrefixes";
            this.chbIgnoredPrefixes.CheckedChanged += new System.EventHandler(this.ChbIgnoredPrefixes_CheckedChanged);
            // 
            // txbIgnoredPrefixes
            // 
            this.txbIgnoredPrefixes.Enabled = false;
            this.txbIgnoredPrefixes.Location = new System.Drawing.Point(12, 120);
            this.txbIgnoredPrefixes.Multiline = true;
            this.txbIgnoredPrefixes.Name = "txbIgnoredPrefixes";
            this.txbIgnoredPrefixes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txbIgnoredPrefixes.Size = new System.Drawing.Size(260, 60);
            // 
            // CustomTableOptions
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.txbIgnoredPrefixes);
            this.Controls.Add(this.chbIgnoredPrefixes);
            this.Controls.Add(this.txbTabSep);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbTabSep);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbDecSep);
            this.Name = "CustomTableOptions";
            this.Controls.SetChildIndex(this.bClose, 0);
            this.Controls.SetChildIndex(this.bDefaults, 0);
            this.Controls.SetChildIndex(this.cmbDecSep, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.cmbTabSep, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.txbTabSep, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
