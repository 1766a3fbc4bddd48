namespace GEAP.Forms.Dialog.DiffExp
{
    partial class DiffExpGroupedResultsDialog {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ToolStripLabel tslGroup;
        private System.Windows.Forms.ToolStripComboBox tscmbGroups;
        private System.Windows.Forms.ToolStripSeparator tssGroup;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DiffExpGroupedResultsDialog));
            this.tscmbGroups = new System.Windows.Forms.ToolStripComboBox();
            this.tssGroup = new System.Windows.Forms.ToolStripSeparator();
            this.tslGroup = new System.Windows.Forms.ToolStripLabel();
            ((System.ComponentModel.ISupportInitialize)(this.docControlProportion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlScatter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlVolcano)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgOverview.SuspendLayout();
            this.tspResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            // 
            // tpgOverview
            // 
            resources.ApplyResources(this.tpgOverview, "tpgOverview");
            // 
            // labelGeneral
            // 
            resources.ApplyResources(this.labelGeneral, "labelGeneral");
            // 
            // tspResults
            // 
            resources.ApplyResources(this.tspResults, "tspResults");
            this.tspResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslGroup,
            this.tscmbGroups,
            this.tssGroup});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            resources.ApplyResources(this.bExport, "bExport");
            resources.ApplyResources(this.dataFrameView, "dataFrameView");
            resources.ApplyResources(this.splitContainer, "splitContainer");
            resources.ApplyResources(this.bClose, "bClose");
            resources.ApplyResources(this.splitContainer.Panel1, "splitContainer.Panel1");
            resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
            this.docControlDlg.DocTitle.English = "Differential Expression Results - Full Table";
            this.docControlDlg.DocTitle.Portuguese = "Full Table Dialog";
            this.docControlDlg.Remarks.English = resources.GetString("resource.English");
            // 
            // tscmbGroups
            // 
            resources.ApplyResources(this.tscmbGroups, "tscmbGroups");
            this.tscmbGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscmbGroups.Name = "tscmbGroups";
            // 
            // tssGroup
            // 
            resources.ApplyResources(this.tssGroup, "tssGroup");
            this.tssGroup.Name = "tssGroup";
            // 
            // tslGroup
            // 
            resources.ApplyResources(this.tslGroup, "tslGroup");
            this.tslGroup.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.tslGroup.Name = "tslGroup";
            // 
            // DiffExpGroupedResultsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "DiffExpGroupedResultsDialog";
            this.Controls.SetChildIndex(this.tspResults, 0);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.docControlProportion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlScatter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlVolcano)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgOverview.ResumeLayout(false);
            this.tspResults.ResumeLayout(false);
            this.tspResults.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
