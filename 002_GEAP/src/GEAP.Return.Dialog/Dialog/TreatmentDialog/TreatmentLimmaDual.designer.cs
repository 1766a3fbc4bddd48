namespace GEAP.Forms.Dialog.RawTreatment
{
    partial class TreatmentLimmaDual
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbUsedMatrix;
        private System.Windows.Forms.ComboBox cmbSelectedMatrix;

        #region Windows Forms Designer Code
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreatmentLimmaDual));
            this.lbUsedMatrix = new System.Windows.Forms.Label();
            this.cmbSelectedMatrix = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbTreatLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbTreatLogo
            // 
            this.pbTreatLogo.BackgroundImage = GEAP.Properties.Resources.pkgLimma;
            resources.ApplyResources(this.pbTreatLogo, "pbTreatLogo");
            // 
            // bCancelTreat
            // 
            resources.ApplyResources(this.bCancelTreat, "bCancelTreat");
            // 
            // bStartTreat
            // 
            resources.ApplyResources(this.bStartTreat, "bStartTreat");
            // 
            // lbUsedMatrix
            // 
            resources.ApplyResources(this.lbUsedMatrix, "lbUsedMatrix");
            this.lbUsedMatrix.Name = "lbUsedMatrix";
            // 
            // cmbSelectedMatrix
            // 
            this.cmbSelectedMatrix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelectedMatrix.FormattingEnabled = true;
            this.cmbSelectedMatrix.Items.AddRange(new object[] {
            resources.GetString("cmbSelectedMatrix.Items"),
            resources.GetString("cmbSelectedMatrix.Items1")});
            resources.ApplyResources(this.cmbSelectedMatrix, "cmbSelectedMatrix");
            this.cmbSelectedMatrix.Name = "cmbSelectedMatrix";
            // 
            // TreatmentLimmaDual
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cmbSelectedMatrix);
            this.Controls.Add(this.lbUsedMatrix);
            this.Name = "TreatmentLimmaDual";
            this.Controls.SetChildIndex(this.bStartTreat, 0);
            this.Controls.SetChildIndex(this.bCancelTreat, 0);
            this.Controls.SetChildIndex(this.pbTreatLogo, 0);
            this.Controls.SetChildIndex(this.lbUsedMatrix, 0);
            this.Controls.SetChildIndex(this.cmbSelectedMatrix, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbTreatLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion
    }
}
