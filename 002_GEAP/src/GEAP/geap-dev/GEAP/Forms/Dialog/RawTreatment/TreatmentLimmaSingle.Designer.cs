namespace GEAP.Forms.Dialog.RawTreatment
{
    partial class TreatmentLimmaSingle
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreatmentLimmaSingle));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.bCancelTreat = new System.Windows.Forms.Button();
            this.bStartTreat = new System.Windows.Forms.Button();
            this.cmbNorm = new System.Windows.Forms.ComboBox();
            this.cmbBgCorrect = new System.Windows.Forms.ComboBox();
            this.lbExpressoPars = new System.Windows.Forms.Label();
            this.lbNorm = new System.Windows.Forms.Label();
            this.lbBgCorrect = new System.Windows.Forms.Label();
            this.lbNormExp = new System.Windows.Forms.Label();
            this.cmbNormExp = new System.Windows.Forms.ComboBox();
            this.lbCyclic = new System.Windows.Forms.Label();
            this.cmbCyclic = new System.Windows.Forms.ComboBox();
            this.pbTreatLogo = new System.Windows.Forms.PictureBox();
            this.docControlDlg = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbTreatLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).BeginInit();
            this.SuspendLayout();
            // 
            // bCancelTreat
            // 
            resources.ApplyResources(this.bCancelTreat, "bCancelTreat");
            this.bCancelTreat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelTreat.Name = "bCancelTreat";
            this.bCancelTreat.UseVisualStyleBackColor = true;
            // 
            // bStartTreat
            // 
            resources.ApplyResources(this.bStartTreat, "bStartTreat");
            this.bStartTreat.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bStartTreat.ForeColor = System.Drawing.Color.DarkGreen;
            this.bStartTreat.Name = "bStartTreat";
            this.bStartTreat.UseVisualStyleBackColor = true;
            // 
            // cmbNorm
            // 
            this.cmbNorm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNorm.FormattingEnabled = true;
            this.cmbNorm.Items.AddRange(new object[] {
            resources.GetString("cmbNorm.Items"),
            resources.GetString("cmbNorm.Items1"),
            resources.GetString("cmbNorm.Items2"),
            resources.GetString("cmbNorm.Items3"),
            resources.GetString("cmbNorm.Items4")});
            resources.ApplyResources(this.cmbNorm, "cmbNorm");
            this.cmbNorm.Name = "cmbNorm";
            this.cmbNorm.SelectedIndexChanged += new System.EventHandler(this.cmbExpressoNorm_SelectedIndexChanged);
            // 
            // cmbBgCorrect
            // 
            this.cmbBgCorrect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBgCorrect.FormattingEnabled = true;
            this.cmbBgCorrect.Items.AddRange(new object[] {
            resources.GetString("cmbBgCorrect.Items"),
            resources.GetString("cmbBgCorrect.Items1"),
            resources.GetString("cmbBgCorrect.Items2"),
            resources.GetString("cmbBgCorrect.Items3"),
            resources.GetString("cmbBgCorrect.Items4"),
            resources.GetString("cmbBgCorrect.Items5"),
            resources.GetString("cmbBgCorrect.Items6"),
            resources.GetString("cmbBgCorrect.Items7")});
            resources.ApplyResources(this.cmbBgCorrect, "cmbBgCorrect");
            this.cmbBgCorrect.Name = "cmbBgCorrect";
            this.cmbBgCorrect.SelectedIndexChanged += new System.EventHandler(this.cmbExpressoBgCorrect_SelectedIndexChanged);
            // 
            // lbExpressoPars
            // 
            resources.ApplyResources(this.lbExpressoPars, "lbExpressoPars");
            this.lbExpressoPars.Name = "lbExpressoPars";
            // 
            // lbNorm
            // 
            resources.ApplyResources(this.lbNorm, "lbNorm");
            this.lbNorm.Name = "lbNorm";
            // 
            // lbBgCorrect
            // 
            resources.ApplyResources(this.lbBgCorrect, "lbBgCorrect");
            this.lbBgCorrect.Name = "lbBgCorrect";
            // 
            // lbNormExp
            // 
            resources.ApplyResources(this.lbNormExp, "lbNormExp");
            this.lbNormExp.Name = "lbNormExp";
            // 
            // cmbNormExp
            // 
            this.cmbNormExp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNormExp.FormattingEnabled = true;
            this.cmbNormExp.Items.AddRange(new object[] {
            resources.GetString("cmbNormExp.Items"),
            resources.GetString("cmbNormExp.Items1"),
            resources.GetString("cmbNormExp.Items2"),
            resources.GetString("cmbNormExp.Items3")});
            resources.ApplyResources(this.cmbNormExp, "cmbNormExp");
            this.cmbNormExp.Name = "cmbNormExp";
            // 
            // lbCyclic
            // 
            resources.ApplyResources(this.lbCyclic, "lbCyclic");
            this.lbCyclic.Name = "lbCyclic";
            // 
            // cmbCyclic
            // 
            this.cmbCyclic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCyclic.FormattingEnabled = true;
            this.cmbCyclic.Items.AddRange(new object[] {
            resources.GetString("cmbCyclic.Items"),
            resources.GetString("cmbCyclic.Items1"),
            resources.GetString("cmbCyclic.Items2")});
            resources.ApplyResources(this.cmbCyclic, "cmbCyclic");
            this.cmbCyclic.Name = "cmbCyclic";
            // 
            // pbTreatLogo
            // 
            resources.ApplyResources(this.pbTreatLogo, "pbTreatLogo");
            this.pbTreatLogo.BackgroundImage = global::GEAP.Properties.Resources.pkgLimma;
            this.pbTreatLogo.Name = "pbTreatLogo";
            this.pbTreatLogo.TabStop = false;
            // 
            // docControlDlg
            // 
            this.docControlDlg.ContainerControl = this;
            this.docControlDlg.CustomID = "limma-streat-mat";
            this.docControlDlg.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlDlg.DocTitle.English = "Limma Raw Data Treatment (Single Channel)";
            this.docControlDlg.DocTitle.Portuguese = "Limma Raw Data Treatment (Single Channel)";
            this.docControlDlg.DocumentPath = "refguide/preanalysis/platform-select";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = resources.GetString("resource.English");
            docLegend1.Height = 37;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Background correction";
            docLegend1.Width = 325;
            docLegend1.X = 9;
            docLegend1.Y = 40;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Options:\r\n<ul>\r\n<li>Scale</li>\r\n<li>Quantiles</li>\r\n<li>Cyclic Lowless</li>\r\n<li>None</li>\r\n</ul>";
            docLegend2.Height = 37;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Normalization";
            docLegend2.Width = 325;
            docLegend2.X = 9;
            docLegend2.Y = 88;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Options:\r\n<ul>\r\n<li>Saddle</li>\r\n<li>MLE</li>\r\n<li>RMA</li>\r\n<li>RMA75</li>\r\n</ul>";
            docLegend3.Height = 37;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "NormExp method";
            docLegend3.Width = 133;
            docLegend3.X = 339;
            docLegend3.Y = 40;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Options:\r\n<ul>\r\n<li>Fast</li>\r\n<li>Affymetrix</li>\r\n<li>Pairs</li>\r\n</ul>";
            docLegend4.Height = 37;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Cyclic lowless method";
            docLegend4.Width = 133;
            docLegend4.X = 339;
            docLegend4.Y = 88;
            docLegend5.AreaColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(186)))), ((int)(((byte)(224)))), ((int)(((byte)(186)))));
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Starts the statistical treatment of the raw data with the specified parameters";
            docLegend5.Description.Portuguese = "Inicia o tratamento estatístico dos dados brutos com os parâmetros especificados";
            docLegend5.Height = 45;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Redirect.Target = typeof(GEAP.Pages.Analyses.AnalysisOverview);
            docLegend5.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(35)))), ((int)(((byte)(64)))), ((int)(((byte)(31)))));
            docLegend5.Title.English = "Start treatment";
            docLegend5.Title.Portuguese = "Iniciar tratamento";
            docLegend5.Width = 189;
            docLegend5.X = 288;
            docLegend5.Y = 171;
            this.docControlDlg.Elements.Add(docLegend1);
            this.docControlDlg.Elements.Add(docLegend2);
            this.docControlDlg.Elements.Add(docLegend3);
            this.docControlDlg.Elements.Add(docLegend4);
            this.docControlDlg.Elements.Add(docLegend5);
            // 
            // TreatmentLimmaSingle
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbCyclic);
            this.Controls.Add(this.cmbNorm);
            this.Controls.Add(this.cmbNormExp);
            this.Controls.Add(this.cmbBgCorrect);
            this.Controls.Add(this.lbExpressoPars);
            this.Controls.Add(this.lbCyclic);
            this.Controls.Add(this.lbNorm);
            this.Controls.Add(this.lbNormExp);
            this.Controls.Add(this.lbBgCorrect);
            this.Controls.Add(this.bCancelTreat);
            this.Controls.Add(this.bStartTreat);
            this.Controls.Add(this.pbTreatLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "TreatmentLimmaSingle";
            ((System.ComponentModel.ISupportInitialize)(this.pbTreatLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbExpressoPars;
        private System.Windows.Forms.Label lbNorm;
        private System.Windows.Forms.Label lbBgCorrect;
        private System.Windows.Forms.Label lbNormExp;
        private System.Windows.Forms.ComboBox cmbNormExp;
        private System.Windows.Forms.Label lbCyclic;
        private System.Windows.Forms.ComboBox cmbCyclic;
        private System.Windows.Forms.ComboBox cmbNorm;
        private System.Windows.Forms.ComboBox cmbBgCorrect;
        protected System.Windows.Forms.PictureBox pbTreatLogo;
        protected System.Windows.Forms.Button bCancelTreat;
        protected System.Windows.Forms.Button bStartTreat;
        private GEAP.Classes.Base.Documentation.DocControl docControlDlg;
    }
}
