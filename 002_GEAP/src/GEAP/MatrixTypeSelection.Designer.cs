namespace GEAP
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


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatrixTypeSelection));
            this.bRestore = new GEAP.ButtonForPages();
            this.bCustom = new GEAP.ButtonForPages();
            this.bSamples = new GEAP.ButtonForPages();
            this.bSeries = new GEAP.ButtonForPages();
            this.SuspendLayout();
            // 
            // bRestore
            // 
            this.bRestore.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bRestore.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bRestore.BorderColorInactive = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(240)))), ((int)(((byte)(220)))));
            this.bRestore.BorderColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bRestore.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.bRestore.BorderColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(255)))), ((int)(((byte)(168)))));
            this.bRestore.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bRestore.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bRestore, "bRestore");
            GEAP.ButtonForPages.SetHelpTextEnglish(this.bRestore, "Restores the previous analysis session");
            GEAP.ButtonForPages.SetHelpTextPtBR(this.bRestore, "Restaura a sessão da análise anterior");
            this.bRestore.Image = global::GEAP.Properties.Resources.buttonRestoreUnpressed;
            this.bRestore.MouseOverImage = global::GEAP.Properties.Resources.buttonRestore;
            this.bRestore.Name = "bRestore";
            this.bRestore.NewPageShortTitle.English = "Overview";
            this.bRestore.NewPageShortTitle.Portuguese = "Visão Geral";
            this.bRestore.NewPageTitle.English = "Overview";
            this.bRestore.NewPageTitle.Portuguese = "Visão Geral";
            this.bRestore.PageChangeActive = true;
            this.bRestore.PageChangeType = typeof(GEAP.AnalysisOverview);
            this.bRestore.PagesBefore = 0;
            this.bRestore.ShowBordersIfFocused = true;
            this.bRestore.Transparency = 0;
            this.bRestore.UseVisualStyleBackColor = true;
            this.bRestore.SettingPage += new System.EventHandler<GEAP.PageChangeEventArgs>(this.bRestore_SettingPage);
            // 
            // bCustom
            // 
            this.bCustom.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bCustom.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bCustom.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bCustom.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bCustom.BorderColorNormal = System.Drawing.Color.White;
            this.bCustom.BorderColorPushed = System.Drawing.Color.Gray;
            this.bCustom.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bCustom.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bCustom, "bCustom");
            GEAP.ButtonForPages.SetHelpTextEnglish(this.bCustom, "Creates a table from existing data files");
            GEAP.ButtonForPages.SetHelpTextPtBR(this.bCustom, "Monta uma tabela a partir de um arquivo com os dados");
            this.bCustom.Image = global::GEAP.Properties.Resources.CustomTable_Inactive;
            this.bCustom.MouseOverImage = global::GEAP.Properties.Resources.CustomTable_Active;
            this.bCustom.Name = "bCustom";
            this.bCustom.NewPageShortTitle.English = "Pre-Analysis";
            this.bCustom.NewPageShortTitle.Portuguese = "Pré-Análise";
            this.bCustom.NewPageTitle.English = "Pre-Analysis";
            this.bCustom.NewPageTitle.Portuguese = "Pré-Análise";
            this.bCustom.PageChangeActive = true;
            this.bCustom.PageChangeType = typeof(GEAP.PreAnalysisCustom);
            this.bCustom.PagesBefore = 0;
            this.bCustom.ShowBordersIfFocused = true;
            this.bCustom.Tag = ">Create your own custom table";
            this.bCustom.Transparency = 0;
            this.bCustom.UseVisualStyleBackColor = true;
            // 
            // bSamples
            // 
            this.bSamples.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bSamples.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bSamples.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bSamples.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bSamples.BorderColorNormal = System.Drawing.Color.White;
            this.bSamples.BorderColorPushed = System.Drawing.Color.Gray;
            this.bSamples.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bSamples.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bSamples, "bSamples");
            GEAP.ButtonForPages.SetHelpTextEnglish(this.bSamples, "Load the samples from separated files or GSM codes");
            GEAP.ButtonForPages.SetHelpTextPtBR(this.bSamples, "Carrega amostras a partir de arquivos separados ou códigos GSM");
            this.bSamples.Image = global::GEAP.Properties.Resources.Samples_Inactive;
            this.bSamples.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("bSamples.MouseOverImage")));
            this.bSamples.Name = "bSamples";
            this.bSamples.NewPageShortTitle.English = "Pre-Analysis";
            this.bSamples.NewPageShortTitle.Portuguese = "Pré-Análise";
            this.bSamples.NewPageTitle.English = "Pre-Analysis";
            this.bSamples.NewPageTitle.Portuguese = "Pré-Análise";
            this.bSamples.PageChangeActive = true;
            this.bSamples.PageChangeType = typeof(GEAP.PreAnalysisSamples);
            this.bSamples.PagesBefore = 0;
            this.bSamples.ShowBordersIfFocused = true;
            this.bSamples.Tag = ">Microarray analysis using individual samples";
            this.bSamples.Transparency = 0;
            this.bSamples.UseVisualStyleBackColor = true;
            // 
            // bSeries
            // 
            this.bSeries.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bSeries.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bSeries.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bSeries.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bSeries.BorderColorNormal = System.Drawing.Color.White;
            this.bSeries.BorderColorPushed = System.Drawing.Color.Gray;
            this.bSeries.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bSeries.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bSeries, "bSeries");
            GEAP.ButtonForPages.SetHelpTextEnglish(this.bSeries, "Select a GSE from GEO");
            GEAP.ButtonForPages.SetHelpTextPtBR(this.bSeries, "Selecione um GSE do GEO");
            this.bSeries.Image = global::GEAP.Properties.Resources.Series_Inactive;
            this.bSeries.MouseOverImage = global::GEAP.Properties.Resources.Series_Active;
            this.bSeries.Name = "bSeries";
            this.bSeries.NewPageShortTitle.English = "Pre-Analysis";
            this.bSeries.NewPageShortTitle.Portuguese = "Pré-Análise";
            this.bSeries.NewPageTitle.English = "Pre-Analysis";
            this.bSeries.NewPageTitle.Portuguese = "Pré-Análise";
            this.bSeries.PageChangeActive = true;
            this.bSeries.PageChangeType = typeof(GEAP.PreAnalysisSeries);
            this.bSeries.PagesBefore = 0;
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
            this.ResumeLayout(false);
        }
        #endregion
        private ButtonForPages bSeries;
        private ButtonForPages bSamples;
        private ButtonForPages bCustom;
        private ButtonForPages bRestore;

    }
}
