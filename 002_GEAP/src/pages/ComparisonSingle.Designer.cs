namespace GEAP
{
    partial class ComparisonSingle
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonSingle));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbTip = new System.Windows.Forms.Label();
            this.lsbExperiment = new DradelorImprovedControls.ListBoxWithBinding();
            this.bFullLeftBack = new GEAP.ButtonForListBox();
            this.lsbSamples = new DradelorImprovedControls.ListBoxWithBinding();
            this.cmsSamples = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moverParaExperimentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moverParaControleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verID = new System.Windows.Forms.ToolStripMenuItem();
            this.verTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.bFullLeft = new GEAP.ButtonForListBox();
            this.bLeft = new GEAP.ButtonForListBox();
            this.bFullRight = new GEAP.ButtonForListBox();
            this.lsbControl = new DradelorImprovedControls.ListBoxWithBinding();
            this.bFullRightBack = new GEAP.ButtonForListBox();
            this.bRightBack = new GEAP.ButtonForListBox();
            this.bRight = new GEAP.ButtonForListBox();
            this.bLeftBack = new GEAP.ButtonForListBox();
            this.lbSamples = new System.Windows.Forms.Label();
            this.lbExperiment = new System.Windows.Forms.Label();
            this.lbControl = new System.Windows.Forms.Label();
            this.dgSamplesInfo = new System.Windows.Forms.DataGridView();
            this.colSampleInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbSampleInfo = new System.Windows.Forms.Label();
            this.chbIncludeProbeCols = new System.Windows.Forms.CheckBox();
            this.lsbProbeCols = new System.Windows.Forms.CheckedListBox();
            this.bOptions = new System.Windows.Forms.Button();
            this.bAnalyze = new GEAP.ButtonForPages();
            this.cmsSamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSamplesInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTip
            // 
            resources.ApplyResources(this.lbTip, "lbTip");
            this.lbTip.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbTip, "");
            this.SetHelpTextPtBR(this.lbTip, "");
            this.lbTip.Name = "lbTip";
            // 
            // lsbExperiment
            // 
            this.lsbExperiment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lsbExperiment.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lsbExperiment.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbExperiment, "");
            this.SetHelpTextPtBR(this.lsbExperiment, "");
            this.lsbExperiment.InterleavedRowsColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.lsbExperiment, "lsbExperiment");
            this.lsbExperiment.Name = "lsbExperiment";
            this.lsbExperiment.RightFullTransferButton = this.bFullLeftBack;
            this.lsbExperiment.RightListBox = this.lsbSamples;
            this.lsbExperiment.RightTransferButton = this.bLeftBack;
            this.lsbExperiment.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lsbExperiment.ItemsTransferred += new System.EventHandler<DradelorImprovedControls.ListBoxWithBinding.TransferEventArgs>(this.lsbSamples_ItemsTransferred);
            this.lsbExperiment.SelectedIndexChanged += new System.EventHandler(this.sampleSelected);
            // 
            // bFullLeftBack
            // 
            resources.ApplyResources(this.bFullLeftBack, "bFullLeftBack");
            this.bFullLeftBack.FullTransfer = true;
            this.SetHelpTextEnglish(this.bFullLeftBack, "");
            this.SetHelpTextPtBR(this.bFullLeftBack, "");
            this.bFullLeftBack.Name = "bFullLeftBack";
            this.bFullLeftBack.NotifyingListBox = this.lsbExperiment;
            this.bFullLeftBack.TransferDirection = System.Windows.Forms.LeftRightAlignment.Right;
            this.bFullLeftBack.UseVisualStyleBackColor = true;
            // 
            // lsbSamples
            // 
            this.lsbSamples.ContextMenuStrip = this.cmsSamples;
            this.lsbSamples.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lsbSamples.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbSamples, "");
            this.SetHelpTextPtBR(this.lsbSamples, "");
            this.lsbSamples.InterleavedRowsColor = System.Drawing.SystemColors.Control;
            this.lsbSamples.LeftFullTransferButton = this.bFullLeft;
            this.lsbSamples.LeftListBox = this.lsbExperiment;
            this.lsbSamples.LeftTransferButton = this.bLeft;
            resources.ApplyResources(this.lsbSamples, "lsbSamples");
            this.lsbSamples.Name = "lsbSamples";
            this.lsbSamples.RightFullTransferButton = this.bFullRight;
            this.lsbSamples.RightListBox = this.lsbControl;
            this.lsbSamples.RightTransferButton = this.bRight;
            this.lsbSamples.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lsbSamples.ItemsTransferred += new System.EventHandler<DradelorImprovedControls.ListBoxWithBinding.TransferEventArgs>(this.lsbSamples_ItemsTransferred);
            this.lsbSamples.SelectedIndexChanged += new System.EventHandler(this.sampleSelected);
            // 
            // cmsSamples
            // 
            this.SetHelpTextEnglish(this.cmsSamples, "");
            this.SetHelpTextPtBR(this.cmsSamples, "");
            this.cmsSamples.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moverParaExperimentoToolStripMenuItem,
            this.moverParaControleToolStripMenuItem,
            this.verComoToolStripMenuItem});
            this.cmsSamples.Name = "cmsSamples";
            resources.ApplyResources(this.cmsSamples, "cmsSamples");
            this.cmsSamples.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSamples_Opening);
            // 
            // moverParaExperimentoToolStripMenuItem
            // 
            this.moverParaExperimentoToolStripMenuItem.Name = "moverParaExperimentoToolStripMenuItem";
            resources.ApplyResources(this.moverParaExperimentoToolStripMenuItem, "moverParaExperimentoToolStripMenuItem");
            this.moverParaExperimentoToolStripMenuItem.Click += new System.EventHandler(this.moverParaExperimentoToolStripMenuItem_Click);
            // 
            // moverParaControleToolStripMenuItem
            // 
            this.moverParaControleToolStripMenuItem.Name = "moverParaControleToolStripMenuItem";
            resources.ApplyResources(this.moverParaControleToolStripMenuItem, "moverParaControleToolStripMenuItem");
            this.moverParaControleToolStripMenuItem.Click += new System.EventHandler(this.moverParaControleToolStripMenuItem_Click);
            // 
            // verComoToolStripMenuItem
            // 
            this.verComoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verID,
            this.verTitle});
            this.verComoToolStripMenuItem.Name = "verComoToolStripMenuItem";
            resources.ApplyResources(this.verComoToolStripMenuItem, "verComoToolStripMenuItem");
            // 
            // verID
            // 
            this.verID.CheckOnClick = true;
            this.verID.Name = "verID";
            this.verID.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(this.verID, "verID");
            this.verID.Tag = "ID";
            this.verID.Click += new System.EventHandler(this.verComo_Click);
            // 
            // verTitle
            // 
            this.verTitle.Checked = true;
            this.verTitle.CheckOnClick = true;
            this.verTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.verTitle.Name = "verTitle";
            this.verTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(this.verTitle, "verTitle");
            this.verTitle.Tag = "Title";
            this.verTitle.Click += new System.EventHandler(this.verComo_Click);
            // 
            // bFullLeft
            // 
            resources.ApplyResources(this.bFullLeft, "bFullLeft");
            this.bFullLeft.ForeColor = System.Drawing.Color.DarkRed;
            this.bFullLeft.FullTransfer = true;
            this.SetHelpTextEnglish(this.bFullLeft, "");
            this.SetHelpTextPtBR(this.bFullLeft, "");
            this.bFullLeft.Name = "bFullLeft";
            this.bFullLeft.NotifyingListBox = this.lsbSamples;
            this.bFullLeft.UseVisualStyleBackColor = true;
            // 
            // bLeft
            // 
            resources.ApplyResources(this.bLeft, "bLeft");
            this.bLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bLeft, "");
            this.SetHelpTextPtBR(this.bLeft, "");
            this.bLeft.Name = "bLeft";
            this.bLeft.NotifyingListBox = this.lsbSamples;
            this.bLeft.UseVisualStyleBackColor = true;
            // 
            // bFullRight
            // 
            resources.ApplyResources(this.bFullRight, "bFullRight");
            this.bFullRight.ForeColor = System.Drawing.Color.MediumBlue;
            this.bFullRight.FullTransfer = true;
            this.SetHelpTextEnglish(this.bFullRight, "");
            this.SetHelpTextPtBR(this.bFullRight, "");
            this.bFullRight.Name = "bFullRight";
            this.bFullRight.NotifyingListBox = this.lsbSamples;
            this.bFullRight.TransferDirection = System.Windows.Forms.LeftRightAlignment.Right;
            this.bFullRight.UseVisualStyleBackColor = true;
            // 
            // lsbControl
            // 
            this.lsbControl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lsbControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lsbControl.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbControl, "");
            this.SetHelpTextPtBR(this.lsbControl, "");
            this.lsbControl.InterleavedRowsColor = System.Drawing.SystemColors.Control;
            this.lsbControl.LeftFullTransferButton = this.bFullRightBack;
            this.lsbControl.LeftListBox = this.lsbSamples;
            this.lsbControl.LeftTransferButton = this.bRightBack;
            resources.ApplyResources(this.lsbControl, "lsbControl");
            this.lsbControl.Name = "lsbControl";
            this.lsbControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lsbControl.ItemsTransferred += new System.EventHandler<DradelorImprovedControls.ListBoxWithBinding.TransferEventArgs>(this.lsbSamples_ItemsTransferred);
            this.lsbControl.SelectedIndexChanged += new System.EventHandler(this.sampleSelected);
            // 
            // bFullRightBack
            // 
            resources.ApplyResources(this.bFullRightBack, "bFullRightBack");
            this.bFullRightBack.FullTransfer = true;
            this.SetHelpTextEnglish(this.bFullRightBack, "");
            this.SetHelpTextPtBR(this.bFullRightBack, "");
            this.bFullRightBack.Name = "bFullRightBack";
            this.bFullRightBack.NotifyingListBox = this.lsbControl;
            this.bFullRightBack.UseVisualStyleBackColor = true;
            // 
            // bRightBack
            // 
            resources.ApplyResources(this.bRightBack, "bRightBack");
            this.SetHelpTextEnglish(this.bRightBack, "");
            this.SetHelpTextPtBR(this.bRightBack, "");
            this.bRightBack.Name = "bRightBack";
            this.bRightBack.NotifyingListBox = this.lsbControl;
            this.bRightBack.UseVisualStyleBackColor = true;
            // 
            // bRight
            // 
            resources.ApplyResources(this.bRight, "bRight");
            this.bRight.ForeColor = System.Drawing.Color.Blue;
            this.SetHelpTextEnglish(this.bRight, "");
            this.SetHelpTextPtBR(this.bRight, "");
            this.bRight.Name = "bRight";
            this.bRight.NotifyingListBox = this.lsbSamples;
            this.bRight.TransferDirection = System.Windows.Forms.LeftRightAlignment.Right;
            this.bRight.UseVisualStyleBackColor = true;
            // 
            // bLeftBack
            // 
            resources.ApplyResources(this.bLeftBack, "bLeftBack");
            this.SetHelpTextEnglish(this.bLeftBack, "");
            this.SetHelpTextPtBR(this.bLeftBack, "");
            this.bLeftBack.Name = "bLeftBack";
            this.bLeftBack.NotifyingListBox = this.lsbExperiment;
            this.bLeftBack.TransferDirection = System.Windows.Forms.LeftRightAlignment.Right;
            this.bLeftBack.UseVisualStyleBackColor = true;
            // 
            // lbSamples
            // 
            this.lbSamples.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbSamples.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbSamples, "lbSamples");
            this.SetHelpTextEnglish(this.lbSamples, "");
            this.SetHelpTextPtBR(this.lbSamples, "");
            this.lbSamples.Name = "lbSamples";
            // 
            // lbExperiment
            // 
            this.lbExperiment.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbExperiment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbExperiment, "lbExperiment");
            this.lbExperiment.ForeColor = System.Drawing.Color.Maroon;
            this.SetHelpTextEnglish(this.lbExperiment, "");
            this.SetHelpTextPtBR(this.lbExperiment, "");
            this.lbExperiment.Name = "lbExperiment";
            // 
            // lbControl
            // 
            this.lbControl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbControl, "lbControl");
            this.lbControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.SetHelpTextEnglish(this.lbControl, "");
            this.SetHelpTextPtBR(this.lbControl, "");
            this.lbControl.Name = "lbControl";
            // 
            // dgSamplesInfo
            // 
            this.dgSamplesInfo.AllowUserToAddRows = false;
            this.dgSamplesInfo.AllowUserToDeleteRows = false;
            this.dgSamplesInfo.AllowUserToResizeColumns = false;
            this.dgSamplesInfo.AllowUserToResizeRows = false;
            this.dgSamplesInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgSamplesInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSamplesInfo.ColumnHeadersVisible = false;
            this.dgSamplesInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSampleInfo});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSamplesInfo.DefaultCellStyle = dataGridViewCellStyle1;
            this.SetHelpTextEnglish(this.dgSamplesInfo, "");
            this.SetHelpTextPtBR(this.dgSamplesInfo, "");
            resources.ApplyResources(this.dgSamplesInfo, "dgSamplesInfo");
            this.dgSamplesInfo.Name = "dgSamplesInfo";
            this.dgSamplesInfo.ReadOnly = true;
            this.dgSamplesInfo.RowHeadersVisible = false;
            // 
            // colSampleInfo
            // 
            this.colSampleInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colSampleInfo, "colSampleInfo");
            this.colSampleInfo.Name = "colSampleInfo";
            this.colSampleInfo.ReadOnly = true;
            // 
            // lbSampleInfo
            // 
            resources.ApplyResources(this.lbSampleInfo, "lbSampleInfo");
            this.SetHelpTextEnglish(this.lbSampleInfo, "");
            this.SetHelpTextPtBR(this.lbSampleInfo, "");
            this.lbSampleInfo.Name = "lbSampleInfo";
            // 
            // chbIncludeProbeCols
            // 
            resources.ApplyResources(this.chbIncludeProbeCols, "chbIncludeProbeCols");
            this.chbIncludeProbeCols.Checked = true;
            this.chbIncludeProbeCols.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SetHelpTextEnglish(this.chbIncludeProbeCols, "");
            this.SetHelpTextPtBR(this.chbIncludeProbeCols, "");
            this.chbIncludeProbeCols.Name = "chbIncludeProbeCols";
            this.chbIncludeProbeCols.UseVisualStyleBackColor = true;
            this.chbIncludeProbeCols.CheckedChanged += new System.EventHandler(this.chbIncludeProbeCols_CheckedChanged);
            // 
            // lsbProbeCols
            // 
            this.lsbProbeCols.CheckOnClick = true;
            resources.ApplyResources(this.lsbProbeCols, "lsbProbeCols");
            this.lsbProbeCols.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbProbeCols, "");
            this.SetHelpTextPtBR(this.lsbProbeCols, "");
            this.lsbProbeCols.Name = "lsbProbeCols";
            this.lsbProbeCols.SelectedIndexChanged += new System.EventHandler(this.lsbProbeCols_SelectedIndexChanged);
            // 
            // bOptions
            // 
            this.SetHelpTextEnglish(this.bOptions, "");
            this.SetHelpTextPtBR(this.bOptions, "");
            this.bOptions.Image = global::GEAP.Properties.Resources.OptionsList;
            resources.ApplyResources(this.bOptions, "bOptions");
            this.bOptions.Name = "bOptions";
            this.bOptions.UseVisualStyleBackColor = true;
            this.bOptions.Click += new System.EventHandler(this.bOptions_Click);
            // 
            // bAnalyze
            // 
            this.bAnalyze.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bAnalyze.BorderColorChecked = System.Drawing.Color.LightGreen;
            this.bAnalyze.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bAnalyze.BorderColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bAnalyze.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bAnalyze.BorderColorPushed = System.Drawing.Color.Gray;
            this.bAnalyze.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            resources.ApplyResources(this.bAnalyze, "bAnalyze");
            this.bAnalyze.FillWithBorderTemplate = true;
            this.bAnalyze.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bAnalyze, "");
            this.SetHelpTextPtBR(this.bAnalyze, "");
            this.bAnalyze.Name = "bAnalyze";
            this.bAnalyze.NewPageShortTitle.English = "Results";
            this.bAnalyze.NewPageShortTitle.Portuguese = "Resultados";
            this.bAnalyze.NewPageTitle.English = "Differential Expression - Results";
            this.bAnalyze.NewPageTitle.Portuguese = "Expressão Diferencial - Resultados";
            this.bAnalyze.PageChangeActive = true;
            this.bAnalyze.PageChangeType = typeof(GEAP.ResultsComparisonSingle);
            this.bAnalyze.PagesBefore = 0;
            this.bAnalyze.ShowBordersIfFocused = true;
            this.bAnalyze.Transparency = 0;
            this.bAnalyze.UseVisualStyleBackColor = true;
            this.bAnalyze.SettingPage += new System.EventHandler<GEAP.PageChangeEventArgs>(this.bAnalyze_SettingPage);
            // 
            // ComparisonSingle
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lsbProbeCols);
            this.Controls.Add(this.chbIncludeProbeCols);
            this.Controls.Add(this.dgSamplesInfo);
            this.Controls.Add(this.bOptions);
            this.Controls.Add(this.bAnalyze);
            this.Controls.Add(this.bFullLeft);
            this.Controls.Add(this.bFullRightBack);
            this.Controls.Add(this.bLeft);
            this.Controls.Add(this.bRightBack);
            this.Controls.Add(this.bFullLeftBack);
            this.Controls.Add(this.bFullRight);
            this.Controls.Add(this.bLeftBack);
            this.Controls.Add(this.bRight);
            this.Controls.Add(this.lsbControl);
            this.Controls.Add(this.lsbSamples);
            this.Controls.Add(this.lsbExperiment);
            this.Controls.Add(this.lbExperiment);
            this.Controls.Add(this.lbControl);
            this.Controls.Add(this.lbSampleInfo);
            this.Controls.Add(this.lbSamples);
            this.Controls.Add(this.lbTip);
            this.Name = "ComparisonSingle";
            this.cmsSamples.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSamplesInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbTip;
        private DradelorImprovedControls.ListBoxWithBinding lsbExperiment;
        private DradelorImprovedControls.ListBoxWithBinding lsbSamples;
        private DradelorImprovedControls.ListBoxWithBinding lsbControl;
        private System.Windows.Forms.Label lbSamples;
        private System.Windows.Forms.Label lbExperiment;
        private System.Windows.Forms.Label lbControl;
        private ButtonForListBox bRight;
        private ButtonForListBox bFullRight;
        private ButtonForListBox bRightBack;
        private ButtonForListBox bFullRightBack;
        private ButtonForListBox bLeftBack;
        private ButtonForListBox bFullLeftBack;
        private ButtonForListBox bLeft;
        private ButtonForListBox bFullLeft;
        private GEAP.ButtonForPages bAnalyze;
        private System.Windows.Forms.Button bOptions;
        private System.Windows.Forms.DataGridView dgSamplesInfo;
        private System.Windows.Forms.Label lbSampleInfo;
        private System.Windows.Forms.CheckBox chbIncludeProbeCols;
        private System.Windows.Forms.CheckedListBox lsbProbeCols;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSampleInfo;
        private System.Windows.Forms.ContextMenuStrip cmsSamples;
        private System.Windows.Forms.ToolStripMenuItem moverParaExperimentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moverParaControleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verComoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verID;
        private System.Windows.Forms.ToolStripMenuItem verTitle;
    }
}
