namespace GEAP.Forms.Dialog.RawTreatment
{
    partial class TreatmentAffymetrix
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreatmentAffymetrix));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocReference docReference1 = new GEAP.Classes.Base.Documentation.DocReference();
            GEAP.Classes.Base.Documentation.DocReference docReference2 = new GEAP.Classes.Base.Documentation.DocReference();
            GEAP.Classes.Base.Documentation.DocLegend docLegend6 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend7 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend8 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend9 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend10 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend11 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend12 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.bStartTreat = new System.Windows.Forms.Button();
            this.bCancelTreat = new System.Windows.Forms.Button();
            this.lbTreatMethods = new System.Windows.Forms.Label();
            this.tbctrlTreatMethods = new System.Windows.Forms.TabControl();
            this.tpgPlier = new System.Windows.Forms.TabPage();
            this.cmbPlierPM = new System.Windows.Forms.ComboBox();
            this.lbPlierPM = new System.Windows.Forms.Label();
            this.chbPlierNormalize = new System.Windows.Forms.CheckBox();
            this.lbPlierPars = new System.Windows.Forms.Label();
            this.pbAlicate = new System.Windows.Forms.PictureBox();
            this.tpgGCRMA = new System.Windows.Forms.TabPage();
            this.chbGCRMANormalize = new System.Windows.Forms.CheckBox();
            this.chbGCRMABgCorrect = new System.Windows.Forms.CheckBox();
            this.lbGCRMAPars = new System.Windows.Forms.Label();
            this.pbGCRMA = new System.Windows.Forms.PictureBox();
            this.tpgOligo = new System.Windows.Forms.TabPage();
            this.cmbOligoSumm = new System.Windows.Forms.ComboBox();
            this.cmbOligoNorm = new System.Windows.Forms.ComboBox();
            this.cmbOligoBgCorrect = new System.Windows.Forms.ComboBox();
            this.lbOligoSumm = new System.Windows.Forms.Label();
            this.lbOligoNorm = new System.Windows.Forms.Label();
            this.lbOligoBgCorrect = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tpgExpresso = new System.Windows.Forms.TabPage();
            this.cmbExpressoValues = new System.Windows.Forms.ComboBox();
            this.cmbExpressoPM = new System.Windows.Forms.ComboBox();
            this.cmbExpressoNorm = new System.Windows.Forms.ComboBox();
            this.cmbExpressoBgCorrect = new System.Windows.Forms.ComboBox();
            this.lbExpressoPars = new System.Windows.Forms.Label();
            this.lbExpressoValues = new System.Windows.Forms.Label();
            this.lbExpressoPM = new System.Windows.Forms.Label();
            this.lbExpressoNorm = new System.Windows.Forms.Label();
            this.lbExpressoBgCorrect = new System.Windows.Forms.Label();
            this.pbExpresso = new System.Windows.Forms.PictureBox();
            this.docControlExpresso = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.docControlGCRMA = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.docControlPlier = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.pbAffyTreat = new System.Windows.Forms.PictureBox();
            this.docControlOligo = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.tbctrlTreatMethods.SuspendLayout();
            this.tpgPlier.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlicate)).BeginInit();
            this.tpgGCRMA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGCRMA)).BeginInit();
            this.tpgOligo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tpgExpresso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbExpresso)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlExpresso)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlGCRMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlPlier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAffyTreat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlOligo)).BeginInit();
            this.SuspendLayout();
            // 
            // bStartTreat
            // 
            this.bStartTreat.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.bStartTreat, "bStartTreat");
            this.bStartTreat.ForeColor = System.Drawing.Color.DarkGreen;
            this.bStartTreat.Name = "bStartTreat";
            this.bStartTreat.UseVisualStyleBackColor = true;
            // 
            // bCancelTreat
            // 
            this.bCancelTreat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.bCancelTreat, "bCancelTreat");
            this.bCancelTreat.Name = "bCancelTreat";
            this.bCancelTreat.UseVisualStyleBackColor = true;
            // 
            // lbTreatMethods
            // 
            resources.ApplyResources(this.lbTreatMethods, "lbTreatMethods");
            this.lbTreatMethods.Name = "lbTreatMethods";
            // 
            // tbctrlTreatMethods
            // 
            this.tbctrlTreatMethods.Controls.Add(this.tpgPlier);
            this.tbctrlTreatMethods.Controls.Add(this.tpgGCRMA);
            this.tbctrlTreatMethods.Controls.Add(this.tpgOligo);
            this.tbctrlTreatMethods.Controls.Add(this.tpgExpresso);
            resources.ApplyResources(this.tbctrlTreatMethods, "tbctrlTreatMethods");
            this.tbctrlTreatMethods.Name = "tbctrlTreatMethods";
            this.tbctrlTreatMethods.SelectedIndex = 0;
            this.tbctrlTreatMethods.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tpgPlier
            // 
            this.tpgPlier.Controls.Add(this.cmbPlierPM);
            this.tpgPlier.Controls.Add(this.lbPlierPM);
            this.tpgPlier.Controls.Add(this.chbPlierNormalize);
            this.tpgPlier.Controls.Add(this.lbPlierPars);
            this.tpgPlier.Controls.Add(this.pbAlicate);
            resources.ApplyResources(this.tpgPlier, "tpgPlier");
            this.tpgPlier.Name = "tpgPlier";
            // 
            // cmbPlierPM
            // 
            this.cmbPlierPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlierPM.FormattingEnabled = true;
            this.cmbPlierPM.Items.AddRange(new object[] {
            resources.GetString("cmbPlierPM.Items"),
            resources.GetString("cmbPlierPM.Items1"),
            resources.GetString("cmbPlierPM.Items2"),
            resources.GetString("cmbPlierPM.Items3")});
            resources.ApplyResources(this.cmbPlierPM, "cmbPlierPM");
            this.cmbPlierPM.Name = "cmbPlierPM";
            // 
            // lbPlierPM
            // 
            resources.ApplyResources(this.lbPlierPM, "lbPlierPM");
            this.lbPlierPM.Name = "lbPlierPM";
            // 
            // chbPlierNormalize
            // 
            resources.ApplyResources(this.chbPlierNormalize, "chbPlierNormalize");
            this.chbPlierNormalize.Checked = true;
            this.chbPlierNormalize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbPlierNormalize.Name = "chbPlierNormalize";
            this.chbPlierNormalize.UseVisualStyleBackColor = true;
            // 
            // lbPlierPars
            // 
            resources.ApplyResources(this.lbPlierPars, "lbPlierPars");
            this.lbPlierPars.Name = "lbPlierPars";
            // 
            // pbAlicate
            // 
            resources.ApplyResources(this.pbAlicate, "pbAlicate");
            this.pbAlicate.Name = "pbAlicate";
            this.pbAlicate.TabStop = false;
            // 
            // tpgGCRMA
            // 
            this.tpgGCRMA.Controls.Add(this.chbGCRMANormalize);
            this.tpgGCRMA.Controls.Add(this.chbGCRMABgCorrect);
            this.tpgGCRMA.Controls.Add(this.lbGCRMAPars);
            this.tpgGCRMA.Controls.Add(this.pbGCRMA);
            resources.ApplyResources(this.tpgGCRMA, "tpgGCRMA");
            this.tpgGCRMA.Name = "tpgGCRMA";
            // 
            // chbGCRMANormalize
            // 
            resources.ApplyResources(this.chbGCRMANormalize, "chbGCRMANormalize");
            this.chbGCRMANormalize.Checked = true;
            this.chbGCRMANormalize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGCRMANormalize.Name = "chbGCRMANormalize";
            this.chbGCRMANormalize.UseVisualStyleBackColor = true;
            // 
            // chbGCRMABgCorrect
            // 
            resources.ApplyResources(this.chbGCRMABgCorrect, "chbGCRMABgCorrect");
            this.chbGCRMABgCorrect.Checked = true;
            this.chbGCRMABgCorrect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGCRMABgCorrect.Name = "chbGCRMABgCorrect";
            this.chbGCRMABgCorrect.UseVisualStyleBackColor = true;
            // 
            // lbGCRMAPars
            // 
            resources.ApplyResources(this.lbGCRMAPars, "lbGCRMAPars");
            this.lbGCRMAPars.Name = "lbGCRMAPars";
            // 
            // pbGCRMA
            // 
            resources.ApplyResources(this.pbGCRMA, "pbGCRMA");
            this.pbGCRMA.Name = "pbGCRMA";
            this.pbGCRMA.TabStop = false;
            // 
            // tpgOligo
            // 
            this.tpgOligo.Controls.Add(this.cmbOligoSumm);
            this.tpgOligo.Controls.Add(this.cmbOligoNorm);
            this.tpgOligo.Controls.Add(this.cmbOligoBgCorrect);
            this.tpgOligo.Controls.Add(this.lbOligoSumm);
            this.tpgOligo.Controls.Add(this.lbOligoNorm);
            this.tpgOligo.Controls.Add(this.lbOligoBgCorrect);
            this.tpgOligo.Controls.Add(this.label1);
            this.tpgOligo.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.tpgOligo, "tpgOligo");
            this.tpgOligo.Name = "tpgOligo";
            this.tpgOligo.UseVisualStyleBackColor = true;
            // 
            // cmbOligoSumm
            // 
            this.cmbOligoSumm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOligoSumm.FormattingEnabled = true;
            this.cmbOligoSumm.Items.AddRange(new object[] {
            resources.GetString("cmbOligoSumm.Items"),
            resources.GetString("cmbOligoSumm.Items1"),
            resources.GetString("cmbOligoSumm.Items2")});
            resources.ApplyResources(this.cmbOligoSumm, "cmbOligoSumm");
            this.cmbOligoSumm.Name = "cmbOligoSumm";
            // 
            // cmbOligoNorm
            // 
            this.cmbOligoNorm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOligoNorm.FormattingEnabled = true;
            this.cmbOligoNorm.Items.AddRange(new object[] {
            resources.GetString("cmbOligoNorm.Items"),
            resources.GetString("cmbOligoNorm.Items1"),
            resources.GetString("cmbOligoNorm.Items2"),
            resources.GetString("cmbOligoNorm.Items3")});
            resources.ApplyResources(this.cmbOligoNorm, "cmbOligoNorm");
            this.cmbOligoNorm.Name = "cmbOligoNorm";
            // 
            // cmbOligoBgCorrect
            // 
            this.cmbOligoBgCorrect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOligoBgCorrect.FormattingEnabled = true;
            this.cmbOligoBgCorrect.Items.AddRange(new object[] {
            resources.GetString("cmbOligoBgCorrect.Items"),
            resources.GetString("cmbOligoBgCorrect.Items1"),
            resources.GetString("cmbOligoBgCorrect.Items2")});
            resources.ApplyResources(this.cmbOligoBgCorrect, "cmbOligoBgCorrect");
            this.cmbOligoBgCorrect.Name = "cmbOligoBgCorrect";
            // 
            // lbOligoSumm
            // 
            resources.ApplyResources(this.lbOligoSumm, "lbOligoSumm");
            this.lbOligoSumm.Name = "lbOligoSumm";
            // 
            // lbOligoNorm
            // 
            resources.ApplyResources(this.lbOligoNorm, "lbOligoNorm");
            this.lbOligoNorm.Name = "lbOligoNorm";
            // 
            // lbOligoBgCorrect
            // 
            resources.ApplyResources(this.lbOligoBgCorrect, "lbOligoBgCorrect");
            this.lbOligoBgCorrect.Name = "lbOligoBgCorrect";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::GEAP.Properties.Resources.pkgAffyOligo;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // tpgExpresso
            // 
            this.tpgExpresso.Controls.Add(this.cmbExpressoValues);
            this.tpgExpresso.Controls.Add(this.cmbExpressoPM);
            this.tpgExpresso.Controls.Add(this.cmbExpressoNorm);
            this.tpgExpresso.Controls.Add(this.cmbExpressoBgCorrect);
            this.tpgExpresso.Controls.Add(this.lbExpressoPars);
            this.tpgExpresso.Controls.Add(this.lbExpressoValues);
            this.tpgExpresso.Controls.Add(this.lbExpressoPM);
            this.tpgExpresso.Controls.Add(this.lbExpressoNorm);
            this.tpgExpresso.Controls.Add(this.lbExpressoBgCorrect);
            this.tpgExpresso.Controls.Add(this.pbExpresso);
            resources.ApplyResources(this.tpgExpresso, "tpgExpresso");
            this.tpgExpresso.Name = "tpgExpresso";
            // 
            // cmbExpressoValues
            // 
            this.cmbExpressoValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressoValues.FormattingEnabled = true;
            this.cmbExpressoValues.Items.AddRange(new object[] {
            resources.GetString("cmbExpressoValues.Items"),
            resources.GetString("cmbExpressoValues.Items1"),
            resources.GetString("cmbExpressoValues.Items2")});
            resources.ApplyResources(this.cmbExpressoValues, "cmbExpressoValues");
            this.cmbExpressoValues.Name = "cmbExpressoValues";
            // 
            // cmbExpressoPM
            // 
            this.cmbExpressoPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressoPM.FormattingEnabled = true;
            this.cmbExpressoPM.Items.AddRange(new object[] {
            resources.GetString("cmbExpressoPM.Items"),
            resources.GetString("cmbExpressoPM.Items1"),
            resources.GetString("cmbExpressoPM.Items2")});
            resources.ApplyResources(this.cmbExpressoPM, "cmbExpressoPM");
            this.cmbExpressoPM.Name = "cmbExpressoPM";
            // 
            // cmbExpressoNorm
            // 
            this.cmbExpressoNorm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressoNorm.FormattingEnabled = true;
            this.cmbExpressoNorm.Items.AddRange(new object[] {
            resources.GetString("cmbExpressoNorm.Items"),
            resources.GetString("cmbExpressoNorm.Items1"),
            resources.GetString("cmbExpressoNorm.Items2"),
            resources.GetString("cmbExpressoNorm.Items3")});
            resources.ApplyResources(this.cmbExpressoNorm, "cmbExpressoNorm");
            this.cmbExpressoNorm.Name = "cmbExpressoNorm";
            // 
            // cmbExpressoBgCorrect
            // 
            this.cmbExpressoBgCorrect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressoBgCorrect.FormattingEnabled = true;
            this.cmbExpressoBgCorrect.Items.AddRange(new object[] {
            resources.GetString("cmbExpressoBgCorrect.Items"),
            resources.GetString("cmbExpressoBgCorrect.Items1"),
            resources.GetString("cmbExpressoBgCorrect.Items2")});
            resources.ApplyResources(this.cmbExpressoBgCorrect, "cmbExpressoBgCorrect");
            this.cmbExpressoBgCorrect.Name = "cmbExpressoBgCorrect";
            this.cmbExpressoBgCorrect.SelectedIndexChanged += new System.EventHandler(this.cmbExpressoBgCorrect_SelectedIndexChanged);
            // 
            // lbExpressoPars
            // 
            resources.ApplyResources(this.lbExpressoPars, "lbExpressoPars");
            this.lbExpressoPars.Name = "lbExpressoPars";
            // 
            // lbExpressoValues
            // 
            resources.ApplyResources(this.lbExpressoValues, "lbExpressoValues");
            this.lbExpressoValues.Name = "lbExpressoValues";
            // 
            // lbExpressoPM
            // 
            resources.ApplyResources(this.lbExpressoPM, "lbExpressoPM");
            this.lbExpressoPM.Name = "lbExpressoPM";
            // 
            // lbExpressoNorm
            // 
            resources.ApplyResources(this.lbExpressoNorm, "lbExpressoNorm");
            this.lbExpressoNorm.Name = "lbExpressoNorm";
            // 
            // lbExpressoBgCorrect
            // 
            resources.ApplyResources(this.lbExpressoBgCorrect, "lbExpressoBgCorrect");
            this.lbExpressoBgCorrect.Name = "lbExpressoBgCorrect";
            // 
            // pbExpresso
            // 
            this.pbExpresso.BackgroundImage = global::GEAP.Properties.Resources.pkgAffyExpresso;
            resources.ApplyResources(this.pbExpresso, "pbExpresso");
            this.pbExpresso.Name = "pbExpresso";
            this.pbExpresso.TabStop = false;
            // 
            // docControlExpresso
            // 
            this.docControlExpresso.ContainerControl = this;
            this.docControlExpresso.ContainingTabPage = this.tpgExpresso;
            this.docControlExpresso.CustomID = "affy-streat-mat";
            this.docControlExpresso.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlExpresso.DocTitle.English = "Affymetrix";
            this.docControlExpresso.DocTitle.Portuguese = "Affymetrix Raw Data Treatment";
            this.docControlExpresso.DocumentPath = "refguide/preanalysis/platform-select";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Options:\r\n<ul>\r\n<li>Affymetrix MicroArray Suite (MAS)</li>\r\n<li>Robust Multiarray Analysis (RMA)</li>\r\n<li>None</li>\r\n</ul>";
            docLegend1.Height = 37;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Background correction";
            docLegend1.Width = 325;
            docLegend1.X = 219;
            docLegend1.Y = 92;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Options:\r\n<ul>\r\n<li>Quantiles</li>\r\n<li>Lowless</li>\r\n<li>Cubic Spline (Qspline)</li>\r\n<li>Invariant set</li>\r\n</ul>";
            docLegend2.Height = 37;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Normalization";
            docLegend2.Width = 325;
            docLegend2.X = 219;
            docLegend2.Y = 132;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Options:\r\n<ul>\r\n<li>Perfect-Match (PM) only [\"pmonly\"]</li>\r\n<li>Subtract with Mismatch (MM) [\"subtractmm\"]</li>\r\n<li>Affymetrix MicroArray Suite (MAS) [\"mas\"]</li>\r\n</ul>";
            docLegend3.Height = 37;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Probe match correction";
            docLegend3.Width = 325;
            docLegend3.X = 219;
            docLegend3.Y = 172;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Options:\r\n<ul>\r\n<li>Average Difference [\"avgdiff\"]</li>\r\n<li>Li & Wong (2001) outlier removal [\"liwong\"]</li>\r\n<li>John Tukey median polishment [\"medianpolish\"]</li>\r\n</ul>";
            docLegend4.Height = 37;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Values presentation";
            docLegend4.Width = 325;
            docLegend4.X = 219;
            docLegend4.Y = 212;
            docLegend5.AreaColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(186)))), ((int)(((byte)(224)))), ((int)(((byte)(186)))));
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Starts the statistical treatment of the raw data with the specified parameters";
            docLegend5.Description.Portuguese = "Inicia o tratamento estatístico dos dados brutos com os parâmetros especificados";
            docLegend5.Height = 38;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Redirect.Target = typeof(GEAP.Pages.Analyses.AnalysisOverview);
            docLegend5.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(35)))), ((int)(((byte)(64)))), ((int)(((byte)(31)))));
            docLegend5.Title.English = "Start Treatment";
            docLegend5.Title.Portuguese = "Iniciar Tratamento";
            docLegend5.Width = 189;
            docLegend5.X = 383;
            docLegend5.Y = 266;
            this.docControlExpresso.Elements.Add(docLegend1);
            this.docControlExpresso.Elements.Add(docLegend2);
            this.docControlExpresso.Elements.Add(docLegend3);
            this.docControlExpresso.Elements.Add(docLegend4);
            this.docControlExpresso.Elements.Add(docLegend5);
            docReference1.Authors = "Alex Sample;Blake Example;Casey Placeholder;Dana M Doe";
            docReference1.Publisher = "Bioinformatics";
            docReference1.ReferenceID = "";
            docReference1.Title = "affy - analysis of Affymetrix GeneChip data at the probe level";
            docReference1.Url = "https://doi.org/10.1093/bioinformatics/btg405";
            docReference1.Year = 2004;
            docReference2.Authors = "Erin Sample;Dana Doe;Frankie Example";
            docReference2.Publisher = "Bioconductor";
            docReference2.ReferenceID = "";
            docReference2.Title = "gcrma: Background Adjustment Using Sequence Information";
            docReference2.Url = "https://www.bioconductor.org/packages/release/bioc/html/gcrma.html";
            docReference2.Year = 2020;
            this.docControlExpresso.References.Add(docReference1);
            this.docControlExpresso.References.Add(docReference2);
            // 
            // docControlGCRMA
            // 
            this.docControlGCRMA.ContainerControl = this;
            this.docControlGCRMA.ContainingTabPage = this.tpgGCRMA;
            this.docControlGCRMA.CustomID = "affy-streat-gcrma";
            this.docControlGCRMA.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlGCRMA.DocumentPath = "refguide/preanalysis/platform-select";
            docLegend6.AssociatedControl = null;
            docLegend6.Height = 20;
            docLegend6.LabelBorderColor = System.Drawing.Color.White;
            docLegend6.Name = null;
            docLegend6.Title.English = "Background correction";
            docLegend6.Width = 266;
            docLegend6.X = 230;
            docLegend6.Y = 91;
            docLegend7.AssociatedControl = null;
            docLegend7.Description.English = "Quantiles method";
            docLegend7.Height = 20;
            docLegend7.LabelBorderColor = System.Drawing.Color.White;
            docLegend7.Name = null;
            docLegend7.Title.English = "Normalize values";
            docLegend7.Width = 266;
            docLegend7.X = 230;
            docLegend7.Y = 117;
            this.docControlGCRMA.Elements.Add(docLegend6);
            this.docControlGCRMA.Elements.Add(docLegend7);
            // 
            // docControlPlier
            // 
            this.docControlPlier.ContainerControl = this;
            this.docControlPlier.ContainingTabPage = this.tpgPlier;
            this.docControlPlier.CustomID = "affy-streat-plier";
            this.docControlPlier.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlPlier.DocumentPath = "refguide/preanalysis/platform-select";
            docLegend8.AssociatedControl = null;
            docLegend8.Description.English = "Quantiles method";
            docLegend8.Height = 20;
            docLegend8.LabelBorderColor = System.Drawing.Color.White;
            docLegend8.Name = null;
            docLegend8.Title.English = "Normalize values";
            docLegend8.Width = 284;
            docLegend8.X = 238;
            docLegend8.Y = 91;
            docLegend9.AssociatedControl = null;
            docLegend9.Description.English = resources.GetString("resource.English");
            docLegend9.Height = 37;
            docLegend9.LabelBorderColor = System.Drawing.Color.White;
            docLegend9.Name = null;
            docLegend9.Title.English = "Probe match correction";
            docLegend9.Width = 283;
            docLegend9.X = 238;
            docLegend9.Y = 118;
            this.docControlPlier.Elements.Add(docLegend8);
            this.docControlPlier.Elements.Add(docLegend9);
            // 
            // pbAffyTreat
            // 
            resources.ApplyResources(this.pbAffyTreat, "pbAffyTreat");
            this.pbAffyTreat.Name = "pbAffyTreat";
            this.pbAffyTreat.TabStop = false;
            // 
            // docControlOligo
            // 
            this.docControlOligo.ContainerControl = this;
            this.docControlOligo.ContainingTabPage = this.tpgOligo;
            this.docControlOligo.CustomID = "affy-streat-oligo";
            this.docControlOligo.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlOligo.DocumentPath = "refguide/preanalysis/platform-select";
            docLegend10.AssociatedControl = null;
            docLegend10.Description.English = "Options:\r\n<ul>\r\n<li>Affymetrix MicroArray Suite (MAS)</li>\r\n<li>Robust Multiarray Analysis (RMA)</li>\r\n<li>LESN</li>\r\n<li>None</li>\r\n</ul>";
            docLegend10.Height = 21;
            docLegend10.LabelBorderColor = System.Drawing.Color.White;
            docLegend10.Name = null;
            docLegend10.Title.English = "Background correction";
            docLegend10.Width = 325;
            docLegend10.X = 219;
            docLegend10.Y = 108;
            docLegend11.AssociatedControl = null;
            docLegend11.Description.English = "Options:\r\n<ul>\r\n<li>Quantiles</li>\r\n<li>Lowless</li>\r\n<li>Cubic Spline (Qspline)</li>\r\n<li>Invariant set</li>\r\n</ul>";
            docLegend11.Height = 21;
            docLegend11.LabelBorderColor = System.Drawing.Color.White;
            docLegend11.Name = null;
            docLegend11.Title.English = "Normalization";
            docLegend11.Width = 325;
            docLegend11.X = 219;
            docLegend11.Y = 148;
            docLegend12.AssociatedControl = null;
            docLegend12.Description.English = "Options:\r\n<ul>\r\n<li>Median Polish</li>\r\n<li>PLM</li>\r\n</ul>";
            docLegend12.Height = 21;
            docLegend12.LabelBorderColor = System.Drawing.Color.White;
            docLegend12.Name = null;
            docLegend12.Title.English = "Summarization";
            docLegend12.Width = 325;
            docLegend12.X = 219;
            docLegend12.Y = 188;
            this.docControlOligo.Elements.Add(docLegend10);
            this.docControlOligo.Elements.Add(docLegend11);
            this.docControlOligo.Elements.Add(docLegend12);
            // 
            // TreatmentAffymetrix
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbTreatMethods);
            this.Controls.Add(this.tbctrlTreatMethods);
            this.Controls.Add(this.bCancelTreat);
            this.Controls.Add(this.bStartTreat);
            this.Controls.Add(this.pbAffyTreat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TreatmentAffymetrix";
            this.Load += new System.EventHandler(this.TreatmentAffymetrix_Load);
            this.tbctrlTreatMethods.ResumeLayout(false);
            this.tpgPlier.ResumeLayout(false);
            this.tpgPlier.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlicate)).EndInit();
            this.tpgGCRMA.ResumeLayout(false);
            this.tpgGCRMA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGCRMA)).EndInit();
            this.tpgOligo.ResumeLayout(false);
            this.tpgOligo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tpgExpresso.ResumeLayout(false);
            this.tpgExpresso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbExpresso)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlExpresso)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlGCRMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlPlier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAffyTreat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlOligo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbAffyTreat;
        private System.Windows.Forms.Button bStartTreat;
        private System.Windows.Forms.Label lbTreatMethods;
        private System.Windows.Forms.PictureBox pbAlicate;
        private System.Windows.Forms.PictureBox pbGCRMA;
        private System.Windows.Forms.PictureBox pbExpresso;
        private System.Windows.Forms.Label lbExpressoBgCorrect;
        private System.Windows.Forms.Label lbExpressoPars;
        private System.Windows.Forms.Label lbExpressoValues;
        private System.Windows.Forms.Label lbExpressoPM;
        private System.Windows.Forms.Label lbExpressoNorm;
        private System.Windows.Forms.CheckBox chbGCRMANormalize;
        private System.Windows.Forms.CheckBox chbGCRMABgCorrect;
        private System.Windows.Forms.Label lbGCRMAPars;
        private System.Windows.Forms.Label lbPlierPars;
        private System.Windows.Forms.Label lbPlierPM;
        private System.Windows.Forms.CheckBox chbPlierNormalize;
        private System.Windows.Forms.ComboBox cmbPlierPM;
        private System.Windows.Forms.ComboBox cmbExpressoBgCorrect;
        private System.Windows.Forms.ComboBox cmbExpressoValues;
        private System.Windows.Forms.ComboBox cmbExpressoPM;
        private System.Windows.Forms.ComboBox cmbExpressoNorm;
        private System.Windows.Forms.TabControl tbctrlTreatMethods;
        private System.Windows.Forms.TabPage tpgExpresso;
        private System.Windows.Forms.TabPage tpgGCRMA;
        private System.Windows.Forms.TabPage tpgPlier;
        private System.Windows.Forms.Button bCancelTreat;
        private GEAP.Classes.Base.Documentation.DocControl docControlExpresso;
        private GEAP.Classes.Base.Documentation.DocControl docControlGCRMA;
        private GEAP.Classes.Base.Documentation.DocControl docControlPlier;
        private System.Windows.Forms.TabPage tpgOligo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbOligoSumm;
        private System.Windows.Forms.ComboBox cmbOligoNorm;
        private System.Windows.Forms.ComboBox cmbOligoBgCorrect;
        private System.Windows.Forms.Label lbOligoSumm;
        private System.Windows.Forms.Label lbOligoNorm;
        private System.Windows.Forms.Label lbOligoBgCorrect;
        private GEAP.Classes.Base.Documentation.DocControl docControlOligo;
    }
}
