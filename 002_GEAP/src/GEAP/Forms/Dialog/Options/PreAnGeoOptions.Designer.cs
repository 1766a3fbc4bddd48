namespace GEAP.Forms.Dialog.Options
{
    partial class PreAnGeoOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEAP.Forms.Dialog.Options.PreAnGeoOptions));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.gbAffy = new System.Windows.Forms.GroupBox();
            this.lbGetProbeAnnot = new System.Windows.Forms.Label();
            this.lbGetCDF = new System.Windows.Forms.Label();
            this.chbGetProbeAnnot = new System.Windows.Forms.CheckBox();
            this.chbGetCDF = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.docControlOpts)).BeginInit();
            this.gbAffy.SuspendLayout();
            this.SuspendLayout();
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            // 
            // bDefaults
            // 
            resources.ApplyResources(this.bDefaults, "bDefaults");
            this.bDefaults.Click += new System.EventHandler(this.bDefaults_Click);
            // 
            // docControlOpts
            // 
            this.docControlOpts.CustomID = "prean-opts";
            this.docControlOpts.DocumentPath = "refguide/preanalysis/opts";
            docLegend1.AreaColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            docLegend1.Description.English = resources.GetString("resource.English");
            docLegend1.Height = 33;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            docLegend1.Title.English = "Allow CDF Package Download";
            docLegend1.Width = 196;
            docLegend1.X = 16;
            docLegend1.Y = 32;
            docLegend2.AreaColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            docLegend2.Description.English = resources.GetString("resource.English1");
            docLegend2.Height = 33;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            docLegend2.Title.English = "Allow Probe Sequences Download";
            docLegend2.Width = 196;
            docLegend2.X = 16;
            docLegend2.Y = 72;
            this.docControlOpts.Elements.Add(docLegend1);
            this.docControlOpts.Elements.Add(docLegend2);
            // 
            // gbAffy
            // 
            this.gbAffy.Controls.Add(this.lbGetProbeAnnot);
            this.gbAffy.Controls.Add(this.lbGetCDF);
            this.gbAffy.Controls.Add(this.chbGetProbeAnnot);
            this.gbAffy.Controls.Add(this.chbGetCDF);
            resources.ApplyResources(this.gbAffy, "gbAffy");
            this.gbAffy.Name = "gbAffy";
            this.gbAffy.TabStop = false;
            // 
            // lbGetProbeAnnot
            // 
            resources.ApplyResources(this.lbGetProbeAnnot, "lbGetProbeAnnot");
            this.lbGetProbeAnnot.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbGetProbeAnnot.Name = "lbGetProbeAnnot";
            // 
            // lbGetCDF
            // 
            resources.ApplyResources(this.lbGetCDF, "lbGetCDF");
            this.lbGetCDF.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbGetCDF.Name = "lbGetCDF";
            // 
            // chbGetProbeAnnot
            // 
            resources.ApplyResources(this.chbGetProbeAnnot, "chbGetProbeAnnot");
            this.chbGetProbeAnnot.Checked = global::GEAP.Properties.Settings.Default.AffyDownloadProbe;
            this.chbGetProbeAnnot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGetProbeAnnot.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::GEAP.Properties.Settings.Default, "AffyDownloadProbe", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbGetProbeAnnot.Name = "chbGetProbeAnnot";
            this.chbGetProbeAnnot.UseVisualStyleBackColor = true;
            // 
            // chbGetCDF
            // 
            resources.ApplyResources(this.chbGetCDF, "chbGetCDF");
            this.chbGetCDF.Checked = global::GEAP.Properties.Settings.Default.AffyDownloadCdf;
            this.chbGetCDF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGetCDF.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::GEAP.Properties.Settings.Default, "AffyDownloadCdf", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbGetCDF.Name = "chbGetCDF";
            this.chbGetCDF.UseVisualStyleBackColor = true;
            // 
            // PreAnGeoOptions
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbAffy);
            this.Name = "PreAnGeoOptions";
            this.Controls.SetChildIndex(this.bClose, 0);
            this.Controls.SetChildIndex(this.bDefaults, 0);
            this.Controls.SetChildIndex(this.gbAffy, 0);
            ((System.ComponentModel.ISupportInitialize)(this.docControlOpts)).EndInit();
            this.gbAffy.ResumeLayout(false);
            this.gbAffy.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.GroupBox gbAffy;
        private System.Windows.Forms.Label lbGetProbeAnnot;
        private System.Windows.Forms.Label lbGetCDF;
        private System.Windows.Forms.CheckBox chbGetProbeAnnot;
        private System.Windows.Forms.CheckBox chbGetCDF;
    }
}
