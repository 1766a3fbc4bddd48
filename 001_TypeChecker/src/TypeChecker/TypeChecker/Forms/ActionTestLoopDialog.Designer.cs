using System.Windows.Forms;

namespace TypeChecker
{
    partial class ActionTestLoopDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionTestLoopDialog));
            this.rtbContent = new TypeChecker.RichTextBoxEx();
            this.cmbInput = new System.Windows.Forms.ComboBox();
            this.cmbCats = new System.Windows.Forms.ComboBox();
            this.lbCategories = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rtbContent
            // 
            resources.ApplyResources(this.rtbContent, "rtbContent");
            this.rtbContent.BackColor = System.Drawing.SystemColors.Control;
            this.rtbContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbContent.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbContent.Name = "rtbContent";
            this.rtbContent.ReadOnly = true;
            this.rtbContent.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbContent_LinkClicked);
            // 
            // cmbInput
            // 
            resources.ApplyResources(this.cmbInput, "cmbInput");
            this.cmbInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInput.FormattingEnabled = true;
            this.cmbInput.Items.AddRange(new object[] {
            resources.GetString("cmbInput.Items")});
            this.cmbInput.Name = "cmbInput";
            this.cmbInput.SelectedIndexChanged += new System.EventHandler(this.cmbInput_SelectedIndexChanged);
            // 
            // cmbCats
            // 
            resources.ApplyResources(this.cmbCats, "cmbCats");
            this.cmbCats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCats.FormattingEnabled = true;
            this.cmbCats.Items.AddRange(new object[] {
            resources.GetString("cmbCats.Items")});
            this.cmbCats.Name = "cmbCats";
            this.cmbCats.SelectedIndexChanged += new System.EventHandler(this.cmbCats_SelectedIndexChanged);
            // 
            // lbCategories
            // 
            resources.ApplyResources(this.lbCategories, "lbCategories");
            this.lbCategories.Name = "lbCategories";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ActionTestLoopDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbCategories);
            this.Controls.Add(this.rtbContent);
            this.Controls.Add(this.cmbInput);
            this.Controls.Add(this.cmbCats);
            this.Name = "ActionTestLoopDialog";
            this.Controls.SetChildIndex(this.bCancel, 0);
            this.Controls.SetChildIndex(this.bOK, 0);
            this.Controls.SetChildIndex(this.cmbCats, 0);
            this.Controls.SetChildIndex(this.cmbInput, 0);
            this.Controls.SetChildIndex(this.rtbContent, 0);
            this.Controls.SetChildIndex(this.lbCategories, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private RichTextBoxEx rtbContent;
        private ComboBox cmbInput;
        private ComboBox cmbCats;
        private Label lbCategories;
        private Label label1;
    }
}
