namespace GEAP.Pages.PreAnalysis
{
    partial class MatrixTypeSelection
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatrixTypeSelection));
            this.bRestore = new GEAP.Controls.Improved.ButtonForPages();
            this.bCustom = new GEAP.Controls.Improved.ButtonForPages();
            this.bSamples = new GEAP.Controls.Improved.ButtonForPages();
            this.bSeries = new GEAP.Controls.Improved.ButtonForPages();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.CustomID = "datasrcsel";
            this.pageDocCtrl.DocTitle.English = "Select pre-analysis type";
            this.pageDocCtrl.DocTitle.Portuguese = "Selecionar tipo de pré-análise";
            this.pageDocCtrl.DocumentPath = "refguide/preanalysis/datasrcsel";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "The input data will be loaded from a single dataset represented by a GSE or GDS" +
    ".";
            docLegend1.Height = 192;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Redirect.Target = typeof(GEAP.Pages.PreAnalysis.PreAnalysisSeries);
            docLegend1.Title.English = "Series (GSE)";
            docLegend1.Width = 150;
            docLegend1.X = 70;
            docLegend1.Y = 96;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "The experiment samples will be loaded separately. This is also applicable for lo" +
    "ading multiple files from multiple sources.";
            docLegend2.Height = 192;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Redirect.Target = typeof(GEAP.Pages.PreAnalysis.PreAnalysisSamples);
            docLegend2.Title.English = "Samples (GSM)";
            docLegend2.Width = 150;
            docLegend2.X = 269;
            docLegend2.Y = 96;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Builds a custom table to be processed as an array of expression profiles.";
            docLegend3.Height = 192;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Redirect.Target = typeof(GEAP.Pages.PreAnalysis.PreAnalysisCustom);
            docLegend3.Title.English = "Custom Tables";
            docLegend3.Width = 150;
            docLegend3.X = 465;
            docLegend3.Y = 96;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Restores the last session from the current run-time, if any present.";
            docLegend4.Height = 80;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Redirect.Target = typeof(GEAP.Pages.Analyses.AnalysisOverview);
            docLegend4.Title.English = "Restore Previous Session";
            docLegend4.Width = 150;
            docLegend4.X = 269;
            docLegend4.Y = 312;
            this.pageDocCtrl.Elements.Add(docLegend1);
            this.pageDocCtrl.Elements.Add(docLegend2);
            this.pageDocCtrl.Elements.Add(docLegend3);
            this.pageDocCtrl.Elements.Add(docLegend4);
            // 
            // bRestore
            // 
            this.bRestore.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bRestore.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bRestore.BorderColorInactive = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(240)))), ((int)(((byte)(220)))));
            this.bRestore.BorderColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bRestore.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.bRestore.BorderColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(255)))), ((int)(((byte)(168)))));
            this.bRestore.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bRestore.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bRestore, "bRestore");
            this.SetHelpTextEnglish(this.bRestore, "Restores the previous analysis session");
            this.SetHelpTextPtBR(this.bRestore, "Restaura a sessão da análise anterior");
            this.bRestore.Image = global::GEAP.Properties.Resources.buttonRestoreUnpressed;
            this.bRestore.MouseOverImage = global::GEAP.Properties.Resources.buttonRestore;
            this.bRestore.MousePressed = false;
            this.bRestore.Name = "bRestore";
            this.bRestore.NewPageShortTitle.English = "Overview";
            this.bRestore.NewPageShortTitle.Portuguese = "Visão Geral";
            this.bRestore.NewPageTitle.English = "Overview";
            this.bRestore.NewPageTitle.Portuguese = "Visão Geral";
            this.bRestore.PageChangeActive = true;
            this.bRestore.PageChangeType = typeof(GEAP.Pages.Analyses.AnalysisOverview);
            this.bRestore.ShowBordersIfFocused = true;
            this.bRestore.Transparency = 0;
            this.bRestore.UseVisualStyleBackColor = true;
            this.bRestore.SettingPage += new System.EventHandler<GeapUI.Paging.PageChangeEventArgs>(this.bRestore_SettingPage);
            // 
            // bCustom
            // 
            this.bCustom.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bCustom.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bCustom.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bCustom.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bCustom.BorderColorNormal = System.Drawing.Color.White;
            this.bCustom.BorderColorPushed = System.Drawing.Color.Gray;
            this.bCustom.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bCustom.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bCustom, "bCustom");
            this.SetHelpTextEnglish(this.bCustom, "Creates a table from existing data files");
            this.SetHelpTextPtBR(this.bCustom, "Monta uma tabela a partir de um arquivo com os dados");
            this.bCustom.Image = global::GEAP.Properties.Resources.CustomTable_Inactive;
            this.bCustom.MouseOverImage = global::GEAP.Properties.Resources.CustomTable_Active;
            this.bCustom.MousePressed = false;
            this.bCustom.Name = "bCustom";
            this.bCustom.NewPageShortTitle.English = "Pre-Analysis";
            this.bCustom.NewPageShortTitle.Portuguese = "Pré-Análise";
            this.bCustom.NewPageTitle.English = "Pre-Analysis";
            this.bCustom.NewPageTitle.Portuguese = "Pré-Análise";
            this.bCustom.PageChangeActive = true;
            this.bCustom.PageChangeType = typeof(GEAP.Pages.PreAnalysis.PreAnalysisCustom);
            this.bCustom.ShowBordersIfFocused = true;
            this.bCustom.Tag = ">Create your own custom table";
            this.bCustom.Transparency = 0;
            this.bCustom.UseVisualStyleBackColor = true;
            // 
            // bSamples
            // 
            this.bSamples.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bSamples.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bSamples.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bSamples.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bSamples.BorderColorNormal = System.Drawing.Color.White;
            this.bSamples.BorderColorPushed = System.Drawing.Color.Gray;
            this.bSamples.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bSamples.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bSamples, "bSamples");
            this.SetHelpTextEnglish(this.bSamples, "Load the samples from separated files or GSM codes");
            this.SetHelpTextPtBR(this.bSamples, "Carrega amostras a partir de arquivos separados ou códigos GSM");
            this.bSamples.Image = global::GEAP.Properties.Resources.Samples_Inactive;
            this.bSamples.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("bSamples.MouseOverImage")));
            this.bSamples.MousePressed = false;
            this.bSamples.Name = "bSamples";
            this.bSamples.NewPageShortTitle.English = "Pre-Analysis";
            this.bSamples.NewPageShortTitle.Portuguese = "Pré-Análise";
            this.bSamples.NewPageTitle.English = "Pre-Analysis";
            this.bSamples.NewPageTitle.Portuguese = "Pré-Análise";
            this.bSamples.PageChangeActive = true;
            this.bSamples.PageChangeType = typeof(GEAP.Pages.PreAnalysis.PreAnalysisSamples);
            this.bSamples.ShowBordersIfFocused = true;
            this.bSamples.Tag = ">Microarray analysis using individual samples";
            this.bSamples.Transparency = 0;
            this.bSamples.UseVisualStyleBackColor = true;
            // 
            // bSeries
            // 
            this.bSeries.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bSeries.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bSeries.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bSeries.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bSeries.BorderColorNormal = System.Drawing.Color.White;
            this.bSeries.BorderColorPushed = System.Drawing.Color.Gray;
            this.bSeries.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bSeries.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bSeries, "bSeries");
            this.SetHelpTextEnglish(this.bSeries, "Select a GSE from GEO");
            this.SetHelpTextPtBR(this.bSeries, "Selecione um GSE do GEO");
            this.bSeries.Image = global::GEAP.Properties.Resources.Series_Inactive;
            this.bSeries.MouseOverImage = global::GEAP.Properties.Resources.Series_Active;
            this.bSeries.MousePressed = false;
            this.bSeries.Name = "bSeries";
            this.bSeries.NewPageShortTitle.English = "Pre-Analysis";
            this.bSeries.NewPageShortTitle.Portuguese = "Pré-Análise";
            this.bSeries.NewPageTitle.English = "Pre-Analysis";
            this.bSeries.NewPageTitle.Portuguese = "Pré-Análise";
            this.bSeries.PageChangeActive = true;
            this.bSeries.PageChangeType = typeof(GEAP.Pages.PreAnalysis.PreAnalysisSeries);
            this.bSeries.ShowBordersIfFocused = true;
            this.bSeries.Tag = ">Select a GSE from GEO";
            this.bSeries.Transparency = 0;
            this.bSeries.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.bRestore);
            this.Controls.Add(this.bCustom);
            this.Controls.Add(this.bSamples);
            this.Controls.Add(this.bSeries);
            this.Name = "MatrixTypeSelection";
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Controls.Improved.ButtonForPages bSeries;
        private Controls.Improved.ButtonForPages bSamples;
        private Controls.Improved.ButtonForPages bCustom;
        private Controls.Improved.ButtonForPages bRestore;
    }
}
