using System.Drawing;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog.Options
{
    partial class SeriesOptions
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

        private void InitializeComponent()
        {
            this.gbAffy = new GroupBox();
            this.chbGetCDF = new CheckBox();
            this.chbGetProbeAnnot = new CheckBox();
            this.chbGetOligo = new CheckBox();
            this.chbSkipOligo = new CheckBox();
            this.gbAffy.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAffy
            // 
            this.gbAffy.Controls.Add(this.chbGetCDF);
            this.gbAffy.Controls.Add(this.chbGetProbeAnnot);
            this.gbAffy.Controls.Add(this.chbGetOligo);
            this.gbAffy.Controls.Add(this.chbSkipOligo);
            this.gbAffy.Location = new Point(12, 12);
            this.gbAffy.Name = "gbAffy";
            this.gbAffy.Size = new Size(260, 115);
            this.gbAffy.TabIndex = 0;
            this.gbAffy.TabStop = false;
            // 
            // chbGetCDF
            // 
            this.chbGetCDF.AutoSize = true;
            this.chbGetCDF.DataBindings.Add(new Binding("Checked", global::GEAP.Properties.Settings.Default, "AffyDownloadCdf", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chbGetCDF.Location = new Point(8, 20);
            this.chbGetCDF.Name = "chbGetCDF";
            this.chbGetCDF.TabIndex = 0;
            this.chbGetCDF.UseVisualStyleBackColor = true;
            // 
            // chbGetProbeAnnot
            // 
            this.chbGetProbeAnnot.AutoSize = true;
            this.chbGetProbeAnnot.DataBindings.Add(new Binding("Checked", global::GEAP.Properties.Settings.Default, "AffyDownloadProbe", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chbGetProbeAnnot.Location = new Point(8, 43);
            this.chbGetProbeAnnot.Name = "chbGetProbeAnnot";
            this.chbGetProbeAnnot.TabIndex = 1;
            this.chbGetProbeAnnot.UseVisualStyleBackColor = true;
            // 
            // chbGetOligo
            // 
            this.chbGetOligo.AutoSize = true;
            this.chbGetOligo.DataBindings.Add(new Binding("Checked", global::GEAP.Properties.Settings.Default, "AffyDownloadOligo", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chbGetOligo.Location = new Point(8, 66);
            this.chbGetOligo.Name = "chbGetOligo";
            this.chbGetOligo.TabIndex = 2;
            this.chbGetOligo.UseVisualStyleBackColor = true;
            // 
            // chbSkipOligo
            // 
            this.chbSkipOligo.AutoSize = true;
            this.chbSkipOligo.DataBindings.Add(new Binding("Checked", global::GEAP.Properties.Settings.Default, "AffySkipOligoDownloadIfAffyPresent", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chbSkipOligo.Location = new Point(8, 89);
            this.chbSkipOligo.Name = "chbSkipOligo";
            this.chbSkipOligo.TabIndex = 3;
            this.chbSkipOligo.UseVisualStyleBackColor = true;
            // 
            // SeriesOptions
            // 
            this.Controls.Add(this.gbAffy);
            this.Name = "SeriesOptions";
            this.ClientSize = new Size(284, 174);
            this.bDefaults.Top = this.bClose.Top = this.gbAffy.Bottom + 12;
            this.gbAffy.ResumeLayout(false);
            this.gbAffy.PerformLayout();
            this.ResumeLayout(false);
        }

        protected GroupBox gbAffy;
        private CheckBox chbGetCDF;
        private CheckBox chbGetProbeAnnot;
        private CheckBox chbGetOligo;
        private CheckBox chbSkipOligo;
    }
}
