namespace MITEZO
{
  partial class TypeCheckTester
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TypeCheckTester));
            this.lsbTypeCheckTypes = new System.Windows.Forms.ListBox();
            this.cmsTypeCheck = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deletarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbFileTypes = new System.Windows.Forms.Label();
            this.bTest = new System.Windows.Forms.Button();
            this.lsbFileCheckTypes = new System.Windows.Forms.ListBox();
            this.lbFileCheck = new System.Windows.Forms.Label();
            this.lbTypeCheck = new System.Windows.Forms.Label();
            this.bUpdate = new System.Windows.Forms.Button();
            this.cmsTypeCheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // lsbTypeCheckTypes
            // 
            resources.ApplyResources(this.lsbTypeCheckTypes, "lsbTypeCheckTypes");
            this.lsbTypeCheckTypes.ContextMenuStrip = this.cmsTypeCheck;
            this.lsbTypeCheckTypes.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbTypeCheckTypes, "");
            this.SetHelpTextPtBR(this.lsbTypeCheckTypes, "");
            this.lsbTypeCheckTypes.Name = "lsbTypeCheckTypes";
            this.lsbTypeCheckTypes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // cmsTypeCheck
            // 
            resources.ApplyResources(this.cmsTypeCheck, "cmsTypeCheck");
            this.SetHelpTextEnglish(this.cmsTypeCheck, "");
            this.SetHelpTextPtBR(this.cmsTypeCheck, "");
            this.cmsTypeCheck.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deletarToolStripMenuItem});
            this.cmsTypeCheck.Name = "cmsTypeCheck";
            this.cmsTypeCheck.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTypeCheck_Opening);
            // 
            // deletarToolStripMenuItem
            // 
            resources.ApplyResources(this.deletarToolStripMenuItem, "deletarToolStripMenuItem");
            this.deletarToolStripMenuItem.Name = "deletarToolStripMenuItem";
            this.deletarToolStripMenuItem.Click += new System.EventHandler(this.deletarToolStripMenuItem_Click);
            // 
            // lbFileTypes
            // 
            resources.ApplyResources(this.lbFileTypes, "lbFileTypes");
            this.SetHelpTextEnglish(this.lbFileTypes, "");
            this.SetHelpTextPtBR(this.lbFileTypes, "");
            this.lbFileTypes.Name = "lbFileTypes";
            // 
            // bTest
            // 
            resources.ApplyResources(this.bTest, "bTest");
            this.bTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bTest, "");
            this.SetHelpTextPtBR(this.bTest, "");
            this.bTest.Name = "bTest";
            this.bTest.UseVisualStyleBackColor = true;
            this.bTest.Click += new System.EventHandler(this.bTest_Click);
            // 
            // lsbFileCheckTypes
            // 
            resources.ApplyResources(this.lsbFileCheckTypes, "lsbFileCheckTypes");
            this.lsbFileCheckTypes.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbFileCheckTypes, "");
            this.SetHelpTextPtBR(this.lsbFileCheckTypes, "");
            this.lsbFileCheckTypes.Name = "lsbFileCheckTypes";
            this.lsbFileCheckTypes.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // lbFileCheck
            // 
            resources.ApplyResources(this.lbFileCheck, "lbFileCheck");
            this.SetHelpTextEnglish(this.lbFileCheck, "");
            this.SetHelpTextPtBR(this.lbFileCheck, "");
            this.lbFileCheck.Name = "lbFileCheck";
            // 
            // lbTypeCheck
            // 
            resources.ApplyResources(this.lbTypeCheck, "lbTypeCheck");
            this.SetHelpTextEnglish(this.lbTypeCheck, "");
            this.SetHelpTextPtBR(this.lbTypeCheck, "");
            this.lbTypeCheck.Name = "lbTypeCheck";
            // 
            // bUpdate
            // 
            resources.ApplyResources(this.bUpdate, "bUpdate");
            this.bUpdate.ForeColor = System.Drawing.Color.DarkBlue;
            this.SetHelpTextEnglish(this.bUpdate, "");
            this.SetHelpTextPtBR(this.bUpdate, "");
            this.bUpdate.Image = global::MITEZO.Properties.Resources.update;
            this.bUpdate.Name = "bUpdate";
            this.bUpdate.UseVisualStyleBackColor = true;
            this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click);
            // 
            // TypeCheckTester
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lbTypeCheck);
            this.Controls.Add(this.lbFileCheck);
            this.Controls.Add(this.bTest);
            this.Controls.Add(this.bUpdate);
            this.Controls.Add(this.lbFileTypes);
            this.Controls.Add(this.lsbFileCheckTypes);
            this.Controls.Add(this.lsbTypeCheckTypes);
            this.Name = "TypeCheckTester";
            this.Load += new System.EventHandler(this.TypeCheckTester_Load);
            this.cmsTypeCheck.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ListBox lsbTypeCheckTypes;
    private System.Windows.Forms.Label lbFileTypes;
    private System.Windows.Forms.Button bUpdate;
    private System.Windows.Forms.Button bTest;
    private System.Windows.Forms.ListBox lsbFileCheckTypes;
    private System.Windows.Forms.Label lbFileCheck;
    private System.Windows.Forms.Label lbTypeCheck;
    private System.Windows.Forms.ContextMenuStrip cmsTypeCheck;
    private System.Windows.Forms.ToolStripMenuItem deletarToolStripMenuItem;
  }
}
