namespace GEAP
{
    partial class AnalysisOverview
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisOverview));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imglsTabControl = new System.Windows.Forms.ImageList(this.components);
            this.tbctrlActionsInfos = new System.Windows.Forms.TabControl();
            this.tpgActions = new System.Windows.Forms.TabPage();
            this.sbSaveProj = new ExoticControls.SplitButton();
            this.menuSaveProj = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.projetoAtualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.novoProjetoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bSaveToLib = new System.Windows.Forms.Button();
            this.actionButtons = new System.Windows.Forms.ImageList(this.components);
            this.bExportAll = new System.Windows.Forms.Button();
            this.bSessionProperties = new System.Windows.Forms.Button();
            this.gbQualityMetrics = new System.Windows.Forms.GroupBox();
            this.pbQualityMetrics = new System.Windows.Forms.PictureBox();
            this.bQualityMetrics = new GEAP.ButtonForPages();
            this.gbDiffExp = new System.Windows.Forms.GroupBox();
            this.bDiffExp = new GEAP.ButtonForPages();
            this.pbDiffExp = new System.Windows.Forms.PictureBox();
            this.tpgSeries = new System.Windows.Forms.TabPage();
            this.bExportSeries = new System.Windows.Forms.Button();
            this.bCopySeries = new System.Windows.Forms.Button();
            this.dgSeries = new System.Windows.Forms.DataGridView();
            this.colSeriesKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSeriesName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSeriesValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpgSamples = new System.Windows.Forms.TabPage();
            this.bExportSamples = new System.Windows.Forms.Button();
            this.bCopySamples = new System.Windows.Forms.Button();
            this.dgSamples = new System.Windows.Forms.DataGridView();
            this.colSamplesKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSamplesName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpgPlatform = new System.Windows.Forms.TabPage();
            this.bExportPlatform = new System.Windows.Forms.Button();
            this.bCopyPlatform = new System.Windows.Forms.Button();
            this.dgPlatform = new System.Windows.Forms.DataGridView();
            this.colPlatformKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlatformName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlatformValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpgRaw = new System.Windows.Forms.TabPage();
            this.bExportRaw = new System.Windows.Forms.Button();
            this.bCopyRaw = new System.Windows.Forms.Button();
            this.dgRAW = new System.Windows.Forms.DataGridView();
            this.colRawKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRawName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRawValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbHeader = new GEAP.LabelWithShadows();
            this.lbDetails = new System.Windows.Forms.Label();
            this.lbOverview = new System.Windows.Forms.Label();
            this.gbOverview = new System.Windows.Forms.GroupBox();
            this.gbPlatform = new System.Windows.Forms.GroupBox();
            this.lbPlatform = new System.Windows.Forms.Label();
            this.gbUpdateDate = new System.Windows.Forms.GroupBox();
            this.lbUpdateDate = new System.Windows.Forms.Label();
            this.gbSubmisisonDate = new System.Windows.Forms.GroupBox();
            this.lbSubmissionDate = new System.Windows.Forms.Label();
            this.gbOrganism = new System.Windows.Forms.GroupBox();
            this.lbOrganism = new System.Windows.Forms.Label();
            this.gbSummary = new System.Windows.Forms.GroupBox();
            this.rtxbSummary = new System.Windows.Forms.RichTextBox();
            this.gbTitle = new System.Windows.Forms.GroupBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.tbctrlActionsInfos.SuspendLayout();
            this.tpgActions.SuspendLayout();
            this.menuSaveProj.SuspendLayout();
            this.gbQualityMetrics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQualityMetrics)).BeginInit();
            this.gbDiffExp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDiffExp)).BeginInit();
            this.tpgSeries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSeries)).BeginInit();
            this.tpgSamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSamples)).BeginInit();
            this.tpgPlatform.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPlatform)).BeginInit();
            this.tpgRaw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRAW)).BeginInit();
            this.gbOverview.SuspendLayout();
            this.gbPlatform.SuspendLayout();
            this.gbUpdateDate.SuspendLayout();
            this.gbSubmisisonDate.SuspendLayout();
            this.gbOrganism.SuspendLayout();
            this.gbSummary.SuspendLayout();
            this.gbTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // imglsTabControl
            // 
            this.imglsTabControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsTabControl.ImageStream")));
            this.imglsTabControl.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsTabControl.Images.SetKeyName(0, "Actions.png");
            this.imglsTabControl.Images.SetKeyName(1, "Series.png");
            this.imglsTabControl.Images.SetKeyName(2, "Samples.png");
            this.imglsTabControl.Images.SetKeyName(3, "Platform.png");
            this.imglsTabControl.Images.SetKeyName(4, "RAW.png");
            // 
            // tbctrlActionsInfos
            // 
            resources.ApplyResources(this.tbctrlActionsInfos, "tbctrlActionsInfos");
            this.tbctrlActionsInfos.Controls.Add(this.tpgActions);
            this.tbctrlActionsInfos.Controls.Add(this.tpgSeries);
            this.tbctrlActionsInfos.Controls.Add(this.tpgSamples);
            this.tbctrlActionsInfos.Controls.Add(this.tpgPlatform);
            this.tbctrlActionsInfos.Controls.Add(this.tpgRaw);
            this.tbctrlActionsInfos.ImageList = this.imglsTabControl;
            this.tbctrlActionsInfos.Name = "tbctrlActionsInfos";
            this.tbctrlActionsInfos.SelectedIndex = 0;
            this.tbctrlActionsInfos.ShowToolTips = true;
            // 
            // tpgActions
            // 
            resources.ApplyResources(this.tpgActions, "tpgActions");
            this.tpgActions.Controls.Add(this.sbSaveProj);
            this.tpgActions.Controls.Add(this.bSaveToLib);
            this.tpgActions.Controls.Add(this.bExportAll);
            this.tpgActions.Controls.Add(this.bSessionProperties);
            this.tpgActions.Controls.Add(this.gbQualityMetrics);
            this.tpgActions.Controls.Add(this.gbDiffExp);
            this.tpgActions.Name = "tpgActions";
            this.tpgActions.UseVisualStyleBackColor = true;
            // 
            // sbSaveProj
            // 
            resources.ApplyResources(this.sbSaveProj, "sbSaveProj");
            this.sbSaveProj.ContextMenuStrip = this.menuSaveProj;
            this.SetHelpTextEnglish(this.sbSaveProj, "Save current session as project, allowing it to be further queried");
            this.SetHelpTextPtBR(this.sbSaveProj, "Salva sessão atual como projeto, podendo ser recuperada depois");
            this.sbSaveProj.Name = "sbSaveProj";
            this.sbSaveProj.ShowSplit = true;
            this.sbSaveProj.UseVisualStyleBackColor = true;
            this.sbSaveProj.ButtonClick += new System.EventHandler(this.sbSaveProj_ButtonClick);
            // 
            // menuSaveProj
            // 
            resources.ApplyResources(this.menuSaveProj, "menuSaveProj");
            this.SetHelpTextEnglish(this.menuSaveProj, "");
            this.SetHelpTextPtBR(this.menuSaveProj, "");
            this.menuSaveProj.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projetoAtualToolStripMenuItem,
            this.novoProjetoToolStripMenuItem});
            this.menuSaveProj.Name = "menuSaveProj";
            // 
            // projetoAtualToolStripMenuItem
            // 
            resources.ApplyResources(this.projetoAtualToolStripMenuItem, "projetoAtualToolStripMenuItem");
            this.projetoAtualToolStripMenuItem.Name = "projetoAtualToolStripMenuItem";
            this.projetoAtualToolStripMenuItem.Click += new System.EventHandler(this.projetoAtualToolStripMenuItem_Click);
            // 
            // novoProjetoToolStripMenuItem
            // 
            resources.ApplyResources(this.novoProjetoToolStripMenuItem, "novoProjetoToolStripMenuItem");
            this.novoProjetoToolStripMenuItem.Name = "novoProjetoToolStripMenuItem";
            this.novoProjetoToolStripMenuItem.Click += new System.EventHandler(this.novoProjetoToolStripMenuItem_Click);
            // 
            // bSaveToLib
            // 
            resources.ApplyResources(this.bSaveToLib, "bSaveToLib");
            this.SetHelpTextEnglish(this.bSaveToLib, "");
            this.SetHelpTextPtBR(this.bSaveToLib, "");
            this.bSaveToLib.ImageList = this.actionButtons;
            this.bSaveToLib.Name = "bSaveToLib";
            this.bSaveToLib.UseVisualStyleBackColor = true;
            this.bSaveToLib.Click += new System.EventHandler(this.bSaveToLib_Click);
            // 
            // actionButtons
            // 
            this.actionButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("actionButtons.ImageStream")));
            this.actionButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.actionButtons.Images.SetKeyName(0, "PropertiesMini.png");
            this.actionButtons.Images.SetKeyName(1, "ExportMini.png");
            this.actionButtons.Images.SetKeyName(2, "BibMini.png");
            this.actionButtons.Images.SetKeyName(3, "CopyMini.png");
            // 
            // bExportAll
            // 
            resources.ApplyResources(this.bExportAll, "bExportAll");
            this.SetHelpTextEnglish(this.bExportAll, "Exports the existent tables of arrays");
            this.SetHelpTextPtBR(this.bExportAll, "Exporta tabelas dos arranjos existentes");
            this.bExportAll.ImageList = this.actionButtons;
            this.bExportAll.Name = "bExportAll";
            this.bExportAll.UseVisualStyleBackColor = true;
            this.bExportAll.Click += new System.EventHandler(this.bExportAll_Click);
            // 
            // bSessionProperties
            // 
            resources.ApplyResources(this.bSessionProperties, "bSessionProperties");
            this.SetHelpTextEnglish(this.bSessionProperties, "Displays technical details about the session");
            this.SetHelpTextPtBR(this.bSessionProperties, "Apresenta detalhes técnicos a respeito da sessão");
            this.bSessionProperties.ImageList = this.actionButtons;
            this.bSessionProperties.Name = "bSessionProperties";
            this.bSessionProperties.UseVisualStyleBackColor = true;
            this.bSessionProperties.Click += new System.EventHandler(this.bSessionProperties_Click);
            // 
            // gbQualityMetrics
            // 
            resources.ApplyResources(this.gbQualityMetrics, "gbQualityMetrics");
            this.gbQualityMetrics.Controls.Add(this.pbQualityMetrics);
            this.gbQualityMetrics.Controls.Add(this.bQualityMetrics);
            this.SetHelpTextEnglish(this.gbQualityMetrics, "");
            this.SetHelpTextPtBR(this.gbQualityMetrics, "");
            this.gbQualityMetrics.Name = "gbQualityMetrics";
            this.gbQualityMetrics.TabStop = false;
            // 
            // pbQualityMetrics
            // 
            resources.ApplyResources(this.pbQualityMetrics, "pbQualityMetrics");
            this.SetHelpTextEnglish(this.pbQualityMetrics, "The Array Quality Metrics package from R is used for quality control analysis");
            this.SetHelpTextPtBR(this.pbQualityMetrics, "O pacote Array Quality Metrics do R é utilizado para análises de qualidade");
            this.pbQualityMetrics.Image = global::GEAP.Properties.Resources.ArrayQualityMetrics;
            this.pbQualityMetrics.Name = "pbQualityMetrics";
            this.pbQualityMetrics.TabStop = false;
            // 
            // bQualityMetrics
            // 
            resources.ApplyResources(this.bQualityMetrics, "bQualityMetrics");
            this.bQualityMetrics.BackColor = System.Drawing.Color.White;
            this.bQualityMetrics.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bQualityMetrics.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bQualityMetrics.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bQualityMetrics.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bQualityMetrics.BorderColorNormal = System.Drawing.Color.White;
            this.bQualityMetrics.BorderColorPushed = System.Drawing.Color.Gray;
            this.bQualityMetrics.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bQualityMetrics.FillWithBorderTemplate = true;
            this.bQualityMetrics.ForeColor = System.Drawing.Color.Olive;
            this.SetHelpTextEnglish(this.bQualityMetrics, "Begins an quality control analysis");
            this.SetHelpTextPtBR(this.bQualityMetrics, "Inicia uma análise de qualidade");
            this.bQualityMetrics.Name = "bQualityMetrics";
            this.bQualityMetrics.NewPageShortTitle.English = "Quality Analysis Results";
            this.bQualityMetrics.NewPageShortTitle.Portuguese = "Resultados - Análise de Qualidade";
            this.bQualityMetrics.NewPageTitle.English = "Quality Analysis Results";
            this.bQualityMetrics.NewPageTitle.Portuguese = "Resultados da Análise de Qualidade";
            this.bQualityMetrics.PageChangeActive = true;
            this.bQualityMetrics.PageChangeType = typeof(GEAP.ResultsQualityMetrics);
            this.bQualityMetrics.PagesBefore = 0;
            this.bQualityMetrics.ShowBordersIfFocused = true;
            this.bQualityMetrics.Transparency = 0;
            this.bQualityMetrics.UseVisualStyleBackColor = false;
            this.bQualityMetrics.SettingPage += new System.EventHandler<PageChangeEventArgs>(this.bQualityMetrics_SettingPage);
            // 
            // gbDiffExp
            // 
            resources.ApplyResources(this.gbDiffExp, "gbDiffExp");
            this.gbDiffExp.Controls.Add(this.bDiffExp);
            this.gbDiffExp.Controls.Add(this.pbDiffExp);
            this.SetHelpTextEnglish(this.gbDiffExp, "");
            this.SetHelpTextPtBR(this.gbDiffExp, "");
            this.gbDiffExp.Name = "gbDiffExp";
            this.gbDiffExp.TabStop = false;
            // 
            // bDiffExp
            // 
            resources.ApplyResources(this.bDiffExp, "bDiffExp");
            this.bDiffExp.BackColor = System.Drawing.Color.White;
            this.bDiffExp.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bDiffExp.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bDiffExp.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bDiffExp.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bDiffExp.BorderColorNormal = System.Drawing.Color.White;
            this.bDiffExp.BorderColorPushed = System.Drawing.Color.Gray;
            this.bDiffExp.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bDiffExp.FillWithBorderTemplate = true;
            this.bDiffExp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bDiffExp, "Begins a differential expression analysis");
            this.SetHelpTextPtBR(this.bDiffExp, "Inicia uma análise expressão diferencial");
            this.bDiffExp.Name = "bDiffExp";
            this.bDiffExp.NewPageShortTitle.English = "Diff. Expression";
            this.bDiffExp.NewPageShortTitle.Portuguese = "Exp. Diferencial";
            this.bDiffExp.NewPageTitle.English = "Comparison Types";
            this.bDiffExp.NewPageTitle.Portuguese = "Tipos de Comparação";
            this.bDiffExp.PageChangeActive = true;
            this.bDiffExp.PageChangeType = typeof(GEAP.ComparisonTypes);
            this.bDiffExp.PagesBefore = 0;
            this.bDiffExp.ShowBordersIfFocused = true;
            this.bDiffExp.Transparency = 0;
            this.bDiffExp.UseVisualStyleBackColor = false;
            // 
            // pbDiffExp
            // 
            resources.ApplyResources(this.pbDiffExp, "pbDiffExp");
            this.SetHelpTextEnglish(this.pbDiffExp, "The LIMMA package from R is used for differential expression analysis");
            this.SetHelpTextPtBR(this.pbDiffExp, "O pacote LIMMA do R é utilizado para expressão diferencial");
            this.pbDiffExp.Image = global::GEAP.Properties.Resources.Limma;
            this.pbDiffExp.Name = "pbDiffExp";
            this.pbDiffExp.TabStop = false;
            // 
            // tpgSeries
            // 
            resources.ApplyResources(this.tpgSeries, "tpgSeries");
            this.tpgSeries.Controls.Add(this.bExportSeries);
            this.tpgSeries.Controls.Add(this.bCopySeries);
            this.tpgSeries.Controls.Add(this.dgSeries);
            this.tpgSeries.Name = "tpgSeries";
            this.tpgSeries.UseVisualStyleBackColor = true;
            // 
            // bExportSeries
            // 
            resources.ApplyResources(this.bExportSeries, "bExportSeries");
            this.SetHelpTextEnglish(this.bExportSeries, "");
            this.SetHelpTextPtBR(this.bExportSeries, "");
            this.bExportSeries.ImageList = this.actionButtons;
            this.bExportSeries.Name = "bExportSeries";
            this.bExportSeries.UseVisualStyleBackColor = true;
            this.bExportSeries.Click += new System.EventHandler(this.bExportSeries_Click);
            // 
            // bCopySeries
            // 
            resources.ApplyResources(this.bCopySeries, "bCopySeries");
            this.SetHelpTextEnglish(this.bCopySeries, "");
            this.SetHelpTextPtBR(this.bCopySeries, "");
            this.bCopySeries.ImageList = this.actionButtons;
            this.bCopySeries.Name = "bCopySeries";
            this.bCopySeries.UseVisualStyleBackColor = true;
            this.bCopySeries.Click += new System.EventHandler(this.bCopySeries_Click);
            // 
            // dgSeries
            // 
            resources.ApplyResources(this.dgSeries, "dgSeries");
            this.dgSeries.AllowUserToAddRows = false;
            this.dgSeries.AllowUserToDeleteRows = false;
            this.dgSeries.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dgSeries.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSeries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSeries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSeriesKey,
            this.colSeriesName,
            this.colSeriesValue});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSeries.DefaultCellStyle = dataGridViewCellStyle2;
            this.SetHelpTextEnglish(this.dgSeries, "");
            this.SetHelpTextPtBR(this.dgSeries, "");
            this.dgSeries.Name = "dgSeries";
            this.dgSeries.ReadOnly = true;
            this.dgSeries.RowHeadersVisible = false;
            this.dgSeries.RowTemplate.Height = 23;
            this.dgSeries.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cellFormatting);
            // 
            // colSeriesKey
            // 
            resources.ApplyResources(this.colSeriesKey, "colSeriesKey");
            this.colSeriesKey.Name = "colSeriesKey";
            this.colSeriesKey.ReadOnly = true;
            // 
            // colSeriesName
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Teal;
            this.colSeriesName.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSeriesName.FillWeight = 50F;
            resources.ApplyResources(this.colSeriesName, "colSeriesName");
            this.colSeriesName.Name = "colSeriesName";
            this.colSeriesName.ReadOnly = true;
            // 
            // colSeriesValue
            // 
            this.colSeriesValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colSeriesValue, "colSeriesValue");
            this.colSeriesValue.Name = "colSeriesValue";
            this.colSeriesValue.ReadOnly = true;
            // 
            // tpgSamples
            // 
            resources.ApplyResources(this.tpgSamples, "tpgSamples");
            this.tpgSamples.Controls.Add(this.bExportSamples);
            this.tpgSamples.Controls.Add(this.bCopySamples);
            this.tpgSamples.Controls.Add(this.dgSamples);
            this.tpgSamples.Name = "tpgSamples";
            this.tpgSamples.UseVisualStyleBackColor = true;
            // 
            // bExportSamples
            // 
            resources.ApplyResources(this.bExportSamples, "bExportSamples");
            this.SetHelpTextEnglish(this.bExportSamples, "");
            this.SetHelpTextPtBR(this.bExportSamples, "");
            this.bExportSamples.ImageList = this.actionButtons;
            this.bExportSamples.Name = "bExportSamples";
            this.bExportSamples.UseVisualStyleBackColor = true;
            this.bExportSamples.Click += new System.EventHandler(this.bExportSamples_Click);
            // 
            // bCopySamples
            // 
            resources.ApplyResources(this.bCopySamples, "bCopySamples");
            this.SetHelpTextEnglish(this.bCopySamples, "");
            this.SetHelpTextPtBR(this.bCopySamples, "");
            this.bCopySamples.ImageList = this.actionButtons;
            this.bCopySamples.Name = "bCopySamples";
            this.bCopySamples.UseVisualStyleBackColor = true;
            this.bCopySamples.Click += new System.EventHandler(this.bCopySamples_Click);
            // 
            // dgSamples
            // 
            resources.ApplyResources(this.dgSamples, "dgSamples");
            this.dgSamples.AllowUserToAddRows = false;
            this.dgSamples.AllowUserToDeleteRows = false;
            this.dgSamples.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dgSamples.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgSamples.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSamples.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSamplesKey,
            this.colSamplesName});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSamples.DefaultCellStyle = dataGridViewCellStyle5;
            this.SetHelpTextEnglish(this.dgSamples, "");
            this.SetHelpTextPtBR(this.dgSamples, "");
            this.dgSamples.Name = "dgSamples";
            this.dgSamples.ReadOnly = true;
            this.dgSamples.RowHeadersVisible = false;
            this.dgSamples.RowTemplate.Height = 23;
            this.dgSamples.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cellFormatting);
            // 
            // colSamplesKey
            // 
            resources.ApplyResources(this.colSamplesKey, "colSamplesKey");
            this.colSamplesKey.Name = "colSamplesKey";
            this.colSamplesKey.ReadOnly = true;
            // 
            // colSamplesName
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Teal;
            this.colSamplesName.DefaultCellStyle = dataGridViewCellStyle6;
            this.colSamplesName.FillWeight = 50F;
            resources.ApplyResources(this.colSamplesName, "colSamplesName");
            this.colSamplesName.Name = "colSamplesName";
            this.colSamplesName.ReadOnly = true;
            // 
            // tpgPlatform
            // 
            resources.ApplyResources(this.tpgPlatform, "tpgPlatform");
            this.tpgPlatform.Controls.Add(this.bExportPlatform);
            this.tpgPlatform.Controls.Add(this.bCopyPlatform);
            this.tpgPlatform.Controls.Add(this.dgPlatform);
            this.tpgPlatform.Name = "tpgPlatform";
            this.tpgPlatform.UseVisualStyleBackColor = true;
            // 
            // bExportPlatform
            // 
            resources.ApplyResources(this.bExportPlatform, "bExportPlatform");
            this.SetHelpTextEnglish(this.bExportPlatform, "");
            this.SetHelpTextPtBR(this.bExportPlatform, "");
            this.bExportPlatform.ImageList = this.actionButtons;
            this.bExportPlatform.Name = "bExportPlatform";
            this.bExportPlatform.UseVisualStyleBackColor = true;
            this.bExportPlatform.Click += new System.EventHandler(this.bExportPlatform_Click);
            // 
            // bCopyPlatform
            // 
            resources.ApplyResources(this.bCopyPlatform, "bCopyPlatform");
            this.SetHelpTextEnglish(this.bCopyPlatform, "");
            this.SetHelpTextPtBR(this.bCopyPlatform, "");
            this.bCopyPlatform.ImageList = this.actionButtons;
            this.bCopyPlatform.Name = "bCopyPlatform";
            this.bCopyPlatform.UseVisualStyleBackColor = true;
            this.bCopyPlatform.Click += new System.EventHandler(this.bCopyPlatform_Click);
            // 
            // dgPlatform
            // 
            resources.ApplyResources(this.dgPlatform, "dgPlatform");
            this.dgPlatform.AllowUserToAddRows = false;
            this.dgPlatform.AllowUserToDeleteRows = false;
            this.dgPlatform.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dgPlatform.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgPlatform.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPlatform.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPlatformKey,
            this.colPlatformName,
            this.colPlatformValue});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgPlatform.DefaultCellStyle = dataGridViewCellStyle8;
            this.SetHelpTextEnglish(this.dgPlatform, "");
            this.SetHelpTextPtBR(this.dgPlatform, "");
            this.dgPlatform.Name = "dgPlatform";
            this.dgPlatform.ReadOnly = true;
            this.dgPlatform.RowHeadersVisible = false;
            this.dgPlatform.RowTemplate.Height = 23;
            this.dgPlatform.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cellFormatting);
            // 
            // colPlatformKey
            // 
            resources.ApplyResources(this.colPlatformKey, "colPlatformKey");
            this.colPlatformKey.Name = "colPlatformKey";
            this.colPlatformKey.ReadOnly = true;
            // 
            // colPlatformName
            // 
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.Teal;
            this.colPlatformName.DefaultCellStyle = dataGridViewCellStyle9;
            this.colPlatformName.FillWeight = 50F;
            resources.ApplyResources(this.colPlatformName, "colPlatformName");
            this.colPlatformName.Name = "colPlatformName";
            this.colPlatformName.ReadOnly = true;
            // 
            // colPlatformValue
            // 
            this.colPlatformValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colPlatformValue, "colPlatformValue");
            this.colPlatformValue.Name = "colPlatformValue";
            this.colPlatformValue.ReadOnly = true;
            // 
            // tpgRaw
            // 
            resources.ApplyResources(this.tpgRaw, "tpgRaw");
            this.tpgRaw.Controls.Add(this.bExportRaw);
            this.tpgRaw.Controls.Add(this.bCopyRaw);
            this.tpgRaw.Controls.Add(this.dgRAW);
            this.tpgRaw.Name = "tpgRaw";
            this.tpgRaw.UseVisualStyleBackColor = true;
            // 
            // bExportRaw
            // 
            resources.ApplyResources(this.bExportRaw, "bExportRaw");
            this.SetHelpTextEnglish(this.bExportRaw, "");
            this.SetHelpTextPtBR(this.bExportRaw, "");
            this.bExportRaw.ImageList = this.actionButtons;
            this.bExportRaw.Name = "bExportRaw";
            this.bExportRaw.UseVisualStyleBackColor = true;
            this.bExportRaw.Click += new System.EventHandler(this.bExportRaw_Click);
            // 
            // bCopyRaw
            // 
            resources.ApplyResources(this.bCopyRaw, "bCopyRaw");
            this.SetHelpTextEnglish(this.bCopyRaw, "");
            this.SetHelpTextPtBR(this.bCopyRaw, "");
            this.bCopyRaw.ImageList = this.actionButtons;
            this.bCopyRaw.Name = "bCopyRaw";
            this.bCopyRaw.UseVisualStyleBackColor = true;
            this.bCopyRaw.Click += new System.EventHandler(this.bCopyRaw_Click);
            // 
            // dgRAW
            // 
            resources.ApplyResources(this.dgRAW, "dgRAW");
            this.dgRAW.AllowUserToAddRows = false;
            this.dgRAW.AllowUserToDeleteRows = false;
            this.dgRAW.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dgRAW.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgRAW.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgRAW.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRawKey,
            this.colRawName,
            this.colRawValue});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgRAW.DefaultCellStyle = dataGridViewCellStyle11;
            this.SetHelpTextEnglish(this.dgRAW, "");
            this.SetHelpTextPtBR(this.dgRAW, "");
            this.dgRAW.Name = "dgRAW";
            this.dgRAW.ReadOnly = true;
            this.dgRAW.RowHeadersVisible = false;
            this.dgRAW.RowTemplate.Height = 23;
            this.dgRAW.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cellFormatting);
            // 
            // colRawKey
            // 
            resources.ApplyResources(this.colRawKey, "colRawKey");
            this.colRawKey.Name = "colRawKey";
            this.colRawKey.ReadOnly = true;
            // 
            // colRawName
            // 
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.Teal;
            this.colRawName.DefaultCellStyle = dataGridViewCellStyle12;
            this.colRawName.FillWeight = 50F;
            resources.ApplyResources(this.colRawName, "colRawName");
            this.colRawName.Name = "colRawName";
            this.colRawName.ReadOnly = true;
            // 
            // colRawValue
            // 
            this.colRawValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colRawValue, "colRawValue");
            this.colRawValue.Name = "colRawValue";
            this.colRawValue.ReadOnly = true;
            // 
            // lbHeader
            // 
            resources.ApplyResources(this.lbHeader, "lbHeader");
            this.lbHeader.AutoEllipsis = true;
            this.SetHelpTextEnglish(this.lbHeader, "");
            this.SetHelpTextPtBR(this.lbHeader, "");
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.RenderingMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbHeader.ShadowColor = System.Drawing.Color.Black;
            // 
            // lbDetails
            // 
            resources.ApplyResources(this.lbDetails, "lbDetails");
            this.lbDetails.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbDetails, "");
            this.SetHelpTextPtBR(this.lbDetails, "");
            this.lbDetails.Name = "lbDetails";
            // 
            // lbOverview
            // 
            resources.ApplyResources(this.lbOverview, "lbOverview");
            this.lbOverview.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbOverview, "");
            this.SetHelpTextPtBR(this.lbOverview, "");
            this.lbOverview.Name = "lbOverview";
            // 
            // gbOverview
            // 
            resources.ApplyResources(this.gbOverview, "gbOverview");
            this.gbOverview.Controls.Add(this.gbPlatform);
            this.gbOverview.Controls.Add(this.gbUpdateDate);
            this.gbOverview.Controls.Add(this.gbSubmisisonDate);
            this.gbOverview.Controls.Add(this.gbOrganism);
            this.gbOverview.Controls.Add(this.gbSummary);
            this.gbOverview.Controls.Add(this.gbTitle);
            this.SetHelpTextEnglish(this.gbOverview, "");
            this.SetHelpTextPtBR(this.gbOverview, "");
            this.gbOverview.Name = "gbOverview";
            this.gbOverview.TabStop = false;
            // 
            // gbPlatform
            // 
            resources.ApplyResources(this.gbPlatform, "gbPlatform");
            this.gbPlatform.Controls.Add(this.lbPlatform);
            this.gbPlatform.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.SetHelpTextEnglish(this.gbPlatform, "");
            this.SetHelpTextPtBR(this.gbPlatform, "");
            this.gbPlatform.Name = "gbPlatform";
            this.gbPlatform.TabStop = false;
            // 
            // lbPlatform
            // 
            resources.ApplyResources(this.lbPlatform, "lbPlatform");
            this.lbPlatform.ForeColor = System.Drawing.SystemColors.InfoText;
            this.SetHelpTextEnglish(this.lbPlatform, "");
            this.SetHelpTextPtBR(this.lbPlatform, "");
            this.lbPlatform.Name = "lbPlatform";
            // 
            // gbUpdateDate
            // 
            resources.ApplyResources(this.gbUpdateDate, "gbUpdateDate");
            this.gbUpdateDate.Controls.Add(this.lbUpdateDate);
            this.gbUpdateDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.SetHelpTextEnglish(this.gbUpdateDate, "");
            this.SetHelpTextPtBR(this.gbUpdateDate, "");
            this.gbUpdateDate.Name = "gbUpdateDate";
            this.gbUpdateDate.TabStop = false;
            // 
            // lbUpdateDate
            // 
            resources.ApplyResources(this.lbUpdateDate, "lbUpdateDate");
            this.lbUpdateDate.ForeColor = System.Drawing.SystemColors.InfoText;
            this.SetHelpTextEnglish(this.lbUpdateDate, "");
            this.SetHelpTextPtBR(this.lbUpdateDate, "");
            this.lbUpdateDate.Name = "lbUpdateDate";
            // 
            // gbSubmisisonDate
            // 
            resources.ApplyResources(this.gbSubmisisonDate, "gbSubmisisonDate");
            this.gbSubmisisonDate.Controls.Add(this.lbSubmissionDate);
            this.gbSubmisisonDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.SetHelpTextEnglish(this.gbSubmisisonDate, "");
            this.SetHelpTextPtBR(this.gbSubmisisonDate, "");
            this.gbSubmisisonDate.Name = "gbSubmisisonDate";
            this.gbSubmisisonDate.TabStop = false;
            // 
            // lbSubmissionDate
            // 
            resources.ApplyResources(this.lbSubmissionDate, "lbSubmissionDate");
            this.lbSubmissionDate.ForeColor = System.Drawing.SystemColors.InfoText;
            this.SetHelpTextEnglish(this.lbSubmissionDate, "");
            this.SetHelpTextPtBR(this.lbSubmissionDate, "");
            this.lbSubmissionDate.Name = "lbSubmissionDate";
            // 
            // gbOrganism
            // 
            resources.ApplyResources(this.gbOrganism, "gbOrganism");
            this.gbOrganism.Controls.Add(this.lbOrganism);
            this.gbOrganism.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.SetHelpTextEnglish(this.gbOrganism, "");
            this.SetHelpTextPtBR(this.gbOrganism, "");
            this.gbOrganism.Name = "gbOrganism";
            this.gbOrganism.TabStop = false;
            // 
            // lbOrganism
            // 
            resources.ApplyResources(this.lbOrganism, "lbOrganism");
            this.lbOrganism.AutoEllipsis = true;
            this.lbOrganism.ForeColor = System.Drawing.SystemColors.InfoText;
            this.SetHelpTextEnglish(this.lbOrganism, "");
            this.SetHelpTextPtBR(this.lbOrganism, "");
            this.lbOrganism.Name = "lbOrganism";
            // 
            // gbSummary
            // 
            resources.ApplyResources(this.gbSummary, "gbSummary");
            this.gbSummary.Controls.Add(this.rtxbSummary);
            this.gbSummary.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.SetHelpTextEnglish(this.gbSummary, "");
            this.SetHelpTextPtBR(this.gbSummary, "");
            this.gbSummary.Name = "gbSummary";
            this.gbSummary.TabStop = false;
            // 
            // rtxbSummary
            // 
            resources.ApplyResources(this.rtxbSummary, "rtxbSummary");
            this.rtxbSummary.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rtxbSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxbSummary.ForeColor = System.Drawing.SystemColors.InfoText;
            this.SetHelpTextEnglish(this.rtxbSummary, "");
            this.SetHelpTextPtBR(this.rtxbSummary, "");
            this.rtxbSummary.Name = "rtxbSummary";
            this.rtxbSummary.ReadOnly = true;
            // 
            // gbTitle
            // 
            resources.ApplyResources(this.gbTitle, "gbTitle");
            this.gbTitle.Controls.Add(this.lbTitle);
            this.gbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.SetHelpTextEnglish(this.gbTitle, "");
            this.SetHelpTextPtBR(this.gbTitle, "");
            this.gbTitle.Name = "gbTitle";
            this.gbTitle.TabStop = false;
            // 
            // lbTitle
            // 
            resources.ApplyResources(this.lbTitle, "lbTitle");
            this.lbTitle.AutoEllipsis = true;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.InfoText;
            this.SetHelpTextEnglish(this.lbTitle, "");
            this.SetHelpTextPtBR(this.lbTitle, "");
            this.lbTitle.Name = "lbTitle";
            // 
            // AnalysisOverview
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tbctrlActionsInfos);
            this.Controls.Add(this.lbDetails);
            this.Controls.Add(this.lbOverview);
            this.Controls.Add(this.gbOverview);
            this.Controls.Add(this.lbHeader);
            this.Name = "AnalysisOverview";
            this.Load += new System.EventHandler(this.AnalysisOverview_Load);
            this.tbctrlActionsInfos.ResumeLayout(false);
            this.tpgActions.ResumeLayout(false);
            this.menuSaveProj.ResumeLayout(false);
            this.gbQualityMetrics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbQualityMetrics)).EndInit();
            this.gbDiffExp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDiffExp)).EndInit();
            this.tpgSeries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSeries)).EndInit();
            this.tpgSamples.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSamples)).EndInit();
            this.tpgPlatform.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPlatform)).EndInit();
            this.tpgRaw.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRAW)).EndInit();
            this.gbOverview.ResumeLayout(false);
            this.gbPlatform.ResumeLayout(false);
            this.gbUpdateDate.ResumeLayout(false);
            this.gbSubmisisonDate.ResumeLayout(false);
            this.gbOrganism.ResumeLayout(false);
            this.gbSummary.ResumeLayout(false);
            this.gbTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private LabelWithShadows lbHeader;
        private System.Windows.Forms.GroupBox gbOverview;
        private System.Windows.Forms.Label lbOverview;
        private System.Windows.Forms.TabControl tbctrlActionsInfos;
        private System.Windows.Forms.TabPage tpgActions;
        private System.Windows.Forms.TabPage tpgSeries;
        private System.Windows.Forms.TabPage tpgSamples;
        private System.Windows.Forms.TabPage tpgPlatform;
        private System.Windows.Forms.Label lbDetails;
        private System.Windows.Forms.GroupBox gbPlatform;
        private System.Windows.Forms.GroupBox gbUpdateDate;
        private System.Windows.Forms.GroupBox gbSubmisisonDate;
        private System.Windows.Forms.GroupBox gbOrganism;
        private System.Windows.Forms.GroupBox gbTitle;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbPlatform;
        private System.Windows.Forms.Label lbOrganism;
        private System.Windows.Forms.GroupBox gbSummary;
        private System.Windows.Forms.Label lbUpdateDate;
        private System.Windows.Forms.Label lbSubmissionDate;
        private System.Windows.Forms.RichTextBox rtxbSummary;
        private System.Windows.Forms.GroupBox gbQualityMetrics;
        private System.Windows.Forms.GroupBox gbDiffExp;
        private GEAP.ButtonForPages bDiffExp;
        private GEAP.ButtonForPages bQualityMetrics;
        private System.Windows.Forms.PictureBox pbQualityMetrics;
        private System.Windows.Forms.PictureBox pbDiffExp;
        private System.Windows.Forms.Button bExportSeries;
        private System.Windows.Forms.Button bCopySeries;
        private System.Windows.Forms.Button bExportSamples;
        private System.Windows.Forms.Button bCopySamples;
        private System.Windows.Forms.Button bExportPlatform;
        private System.Windows.Forms.Button bCopyPlatform;
        private System.Windows.Forms.ImageList imglsTabControl;
        private System.Windows.Forms.DataGridView dgSeries;
        private System.Windows.Forms.DataGridView dgSamples;
        private System.Windows.Forms.DataGridView dgPlatform;
        private System.Windows.Forms.TabPage tpgRaw;
        private System.Windows.Forms.DataGridView dgRAW;
        private System.Windows.Forms.Button bExportRaw;
        private System.Windows.Forms.Button bCopyRaw;
        private ExoticControls.SplitButton sbSaveProj;
        private System.Windows.Forms.Button bSaveToLib;
        private System.Windows.Forms.ContextMenuStrip menuSaveProj;
        private System.Windows.Forms.ToolStripMenuItem projetoAtualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem novoProjetoToolStripMenuItem;
        private System.Windows.Forms.Button bExportAll;
        private System.Windows.Forms.Button bSessionProperties;
        private System.Windows.Forms.ImageList actionButtons;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSeriesKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSeriesName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSeriesValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSamplesKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSamplesName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatformKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatformName;
            private System.Windows.Forms.DataGridViewTextBoxColumn colPlatformValue;
            private System.Windows.Forms.DataGridViewTextBoxColumn colRawKey;
            private System.Windows.Forms.DataGridViewTextBoxColumn colRawName;
            private System.Windows.Forms.DataGridViewTextBoxColumn colRawValue;
        }
}
