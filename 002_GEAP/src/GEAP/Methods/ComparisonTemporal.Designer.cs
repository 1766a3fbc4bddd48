namespace GEAP
{
	partial class ComparisonTemporal
	{
		/// <summary>
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		/// <param name="disposing">se for true, descarta os recursos gerenciados; caso contrário, false.</param>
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
		/// Método necessário para suporte ao Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonTemporal));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.imglsComparisonModes = new System.Windows.Forms.ImageList(this.components);
			this.ttComparisonMode = new System.Windows.Forms.ToolTip(this.components);
			this.gbNewGroup = new System.Windows.Forms.GroupBox();
			this.lbGroupName = new System.Windows.Forms.Label();
			this.bRemoveGroup = new System.Windows.Forms.Button();
			this.txbGroupName = new System.Windows.Forms.TextBox();
			this.bAddGroup = new System.Windows.Forms.Button();
			this.lsbGroups = new System.Windows.Forms.ListBox();
			this.lsbProbeCols = new System.Windows.Forms.CheckedListBox();
			this.chbIncludeProbeCols = new System.Windows.Forms.CheckBox();
			this.dgSamplesInfo = new System.Windows.Forms.DataGridView();
			this.colSampleInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lbSampleInfo = new System.Windows.Forms.Label();
			this.lbGroups = new System.Windows.Forms.Label();
			this.lbTip = new System.Windows.Forms.Label();
			this.panelComparison = new System.Windows.Forms.Panel();
			this.lbSamples = new System.Windows.Forms.Label();
			this.lbControl = new System.Windows.Forms.Label();
			this.lsbSamples = new ListBoxWithBinding();
			this.bFullRight = new ButtonForListBox();
			this.lsbControl = new ListBoxWithBinding();
			this.bFullRightBack = new ButtonForListBox();
			this.bRightBack = new ButtonForListBox();
			this.bRight = new ButtonForListBox();
			this.bOptions = new System.Windows.Forms.Button();
			this.bAnalyze = new ButtonForPages();
			this.cmsSamples = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.moverParaExperimentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.verComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.verID = new System.Windows.Forms.ToolStripMenuItem();
			this.verTitle = new System.Windows.Forms.ToolStripMenuItem();
			this.gbNewGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSamplesInfo)).BeginInit();
			this.panelComparison.SuspendLayout();
			this.cmsSamples.SuspendLayout();
			this.SuspendLayout();
			// 
			// imglsComparisonModes
			// 
			this.imglsComparisonModes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsComparisonModes.ImageStream")));
			this.imglsComparisonModes.TransparentColor = System.Drawing.Color.Transparent;
			this.imglsComparisonModes.Images.SetKeyName(0, "ComparisonTempSequential.png");
			this.imglsComparisonModes.Images.SetKeyName(1, "ComparisonTempOneToAll.png");
			// 
			// ttComparisonMode
			// 
			this.ttComparisonMode.ToolTipTitle = "Modo de Comparação";
			// 
			// gbNewGroup
			// 
			this.gbNewGroup.Controls.Add(this.lbGroupName);
			this.gbNewGroup.Controls.Add(this.bRemoveGroup);
			this.gbNewGroup.Controls.Add(this.txbGroupName);
			this.gbNewGroup.Controls.Add(this.bAddGroup);
			this.SetHelpTextEnglish(this.gbNewGroup, "");
			this.SetHelpTextPtBR(this.gbNewGroup, "");
			resources.ApplyResources(this.gbNewGroup, "gbNewGroup");
			this.gbNewGroup.Name = "gbNewGroup";
			this.gbNewGroup.TabStop = false;
			// 
			// lbGroupName
			// 
			resources.ApplyResources(this.lbGroupName, "lbGroupName");
			this.SetHelpTextEnglish(this.lbGroupName, "");
			this.SetHelpTextPtBR(this.lbGroupName, "");
			this.lbGroupName.Name = "lbGroupName";
			// 
			// bRemoveGroup
			// 
			this.SetHelpTextEnglish(this.bRemoveGroup, "");
			this.SetHelpTextPtBR(this.bRemoveGroup, "");
			resources.ApplyResources(this.bRemoveGroup, "bRemoveGroup");
			this.bRemoveGroup.Name = "bRemoveGroup";
			this.bRemoveGroup.UseVisualStyleBackColor = true;
			this.bRemoveGroup.Click += new System.EventHandler(this.bRemoveGroup_Click);
			// 
			// txbGroupName
			// 
			resources.ApplyResources(this.txbGroupName, "txbGroupName");
			this.SetHelpTextEnglish(this.txbGroupName, "");
			this.SetHelpTextPtBR(this.txbGroupName, "");
			this.txbGroupName.Name = "txbGroupName";
			this.txbGroupName.TextChanged += new System.EventHandler(this.txbGroupName_TextChanged);
			this.txbGroupName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbGroupName_KeyDown);
			// 
			// bAddGroup
			// 
			this.bAddGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.SetHelpTextEnglish(this.bAddGroup, "");
			this.SetHelpTextPtBR(this.bAddGroup, "");
			resources.ApplyResources(this.bAddGroup, "bAddGroup");
			this.bAddGroup.Name = "bAddGroup";
			this.bAddGroup.UseVisualStyleBackColor = true;
			this.bAddGroup.Click += new System.EventHandler(this.bAddGroup_Click);
			// 
			// lsbGroups
			// 
			resources.ApplyResources(this.lsbGroups, "lsbGroups");
			this.lsbGroups.FormattingEnabled = true;
			this.SetHelpTextEnglish(this.lsbGroups, "");
			this.SetHelpTextPtBR(this.lsbGroups, "");
			this.lsbGroups.Name = "lsbGroups";
			this.lsbGroups.SelectedValueChanged += new System.EventHandler(this.lsbGroups_SelectedValueChanged);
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
			// dgSamplesInfo
			// 
			this.dgSamplesInfo.AllowUserToAddRows = false;
			this.dgSamplesInfo.AllowUserToDeleteRows = false;
			this.dgSamplesInfo.AllowUserToResizeColumns = false;
			this.dgSamplesInfo.AllowUserToResizeRows = false;
			this.dgSamplesInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
			this.dgSamplesInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgSamplesInfo.ColumnHeadersVisible = false;
			this.dgSamplesInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSampleInfo});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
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
			// lbGroups
			// 
			this.lbGroups.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.lbGroups, "lbGroups");
			this.SetHelpTextEnglish(this.lbGroups, "");
			this.SetHelpTextPtBR(this.lbGroups, "");
			this.lbGroups.Name = "lbGroups";
			// 
			// lbTip
			// 
			this.lbTip.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.SetHelpTextEnglish(this.lbTip, "");
			this.SetHelpTextPtBR(this.lbTip, "");
			resources.ApplyResources(this.lbTip, "lbTip");
			this.lbTip.Name = "lbTip";
			// 
			// panelComparison
			// 
			this.panelComparison.Controls.Add(this.lbSamples);
			this.panelComparison.Controls.Add(this.lbControl);
			this.panelComparison.Controls.Add(this.lsbSamples);
			this.panelComparison.Controls.Add(this.lsbControl);
			this.panelComparison.Controls.Add(this.bRight);
			this.panelComparison.Controls.Add(this.bFullRight);
			this.panelComparison.Controls.Add(this.bRightBack);
			this.panelComparison.Controls.Add(this.bFullRightBack);
			resources.ApplyResources(this.panelComparison, "panelComparison");
			this.panelComparison.Name = "panelComparison";
			// 
			// lbSamples
			// 
			this.lbSamples.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbSamples.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.lbSamples, "lbSamples");
			this.SetHelpTextEnglish(this.lbSamples, "");
			this.SetHelpTextPtBR(this.lbSamples, "");
			this.lbSamples.Name = "lbSamples";
			// 
			// lbControl
			// 
			this.lbControl.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.lbControl, "lbControl");
			this.lbControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.SetHelpTextEnglish(this.lbControl, "");
			this.SetHelpTextPtBR(this.lbControl, "");
			this.lbControl.Name = "lbControl";
			// 
			// lsbSamples
			// 
			this.lsbSamples.ContextMenuStrip = this.cmsSamples;
			this.lsbSamples.CopyTransferredItems = true;
			this.lsbSamples.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lsbSamples.FormattingEnabled = true;
			this.SetHelpTextEnglish(this.lsbSamples, "");
			this.SetHelpTextPtBR(this.lsbSamples, "");
			this.lsbSamples.InterleavedRowsColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.lsbSamples, "lsbSamples");
			this.lsbSamples.Name = "lsbSamples";
			this.lsbSamples.RightFullTransferButton = this.bFullRight;
			this.lsbSamples.RightListBox = this.lsbControl;
			this.lsbSamples.RightTransferButton = this.bRight;
			this.lsbSamples.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lsbSamples.ItemsTransferred += new System.EventHandler<ListBoxWithBinding.TransferEventArgs>(this.lsbSamples_ItemsTransferred);
			this.lsbSamples.SelectedIndexChanged += new System.EventHandler(this.sampleSelected);
			// 
			// bFullRight
			// 
			resources.ApplyResources(this.bFullRight, "bFullRight");
			this.bFullRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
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
			this.lsbControl.ItemsTransferred += new System.EventHandler<ListBoxWithBinding.TransferEventArgs>(this.lsbSamples_ItemsTransferred);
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
			this.bAnalyze.BorderColorBlendType = ButtonForPages.BlendType.Darken;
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
			this.bAnalyze.PageChangeType = typeof(GEAP.ResultsComparisonMultiTemp);
			this.bAnalyze.PagesBefore = 0;
			this.bAnalyze.ShowBordersIfFocused = true;
			this.bAnalyze.Transparency = 0;
			this.bAnalyze.UseVisualStyleBackColor = true;
			this.bAnalyze.SettingPage += new System.EventHandler<GEAP.PageChangeEventArgs>(this.bAnalyze_SettingPage);
			// 
			// cmsSamples
			// 
			this.SetHelpTextEnglish(this.cmsSamples, "");
			this.SetHelpTextPtBR(this.cmsSamples, "");
			this.cmsSamples.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moverParaExperimentoToolStripMenuItem,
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
			this.verID.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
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
			this.verTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
			resources.ApplyResources(this.verTitle, "verTitle");
			this.verTitle.Tag = "Title";
			this.verTitle.Click += new System.EventHandler(this.verComo_Click);
			// 
			// ComparisonTemporal
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.gbNewGroup);
			this.Controls.Add(this.lsbGroups);
			this.Controls.Add(this.lsbProbeCols);
			this.Controls.Add(this.chbIncludeProbeCols);
			this.Controls.Add(this.dgSamplesInfo);
			this.Controls.Add(this.bOptions);
			this.Controls.Add(this.bAnalyze);
			this.Controls.Add(this.lbSampleInfo);
			this.Controls.Add(this.lbGroups);
			this.Controls.Add(this.lbTip);
			this.Controls.Add(this.panelComparison);
			this.Name = "ComparisonTemporal";
			this.gbNewGroup.ResumeLayout(false);
			this.gbNewGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSamplesInfo)).EndInit();
			this.panelComparison.ResumeLayout(false);
			this.cmsSamples.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.GroupBox gbNewGroup;
        private System.Windows.Forms.Label lbGroupName;
        private System.Windows.Forms.Button bRemoveGroup;
        private System.Windows.Forms.TextBox txbGroupName;
        private System.Windows.Forms.Button bAddGroup;
        private System.Windows.Forms.ListBox lsbGroups;
        private System.Windows.Forms.CheckedListBox lsbProbeCols;
        private System.Windows.Forms.CheckBox chbIncludeProbeCols;
        private System.Windows.Forms.DataGridView dgSamplesInfo;
        private System.Windows.Forms.Button bOptions;
        private ButtonForPages bAnalyze;
        private ListBoxWithBinding lsbSamples;
        private ButtonForListBox bFullRight;
        private ListBoxWithBinding lsbControl;
        private ButtonForListBox bFullRightBack;
        private ButtonForListBox bRightBack;
        private ButtonForListBox bRight;
        private System.Windows.Forms.Label lbControl;
        private System.Windows.Forms.Label lbSampleInfo;
        private System.Windows.Forms.Label lbGroups;
        private System.Windows.Forms.Label lbSamples;
        private System.Windows.Forms.Label lbTip;
        private System.Windows.Forms.Panel panelComparison;
        private System.Windows.Forms.ImageList imglsComparisonModes;
        private System.Windows.Forms.ToolTip ttComparisonMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSampleInfo;
        private System.Windows.Forms.ContextMenuStrip cmsSamples;
        private System.Windows.Forms.ToolStripMenuItem moverParaExperimentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verComoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verID;
        private System.Windows.Forms.ToolStripMenuItem verTitle;
    }
}
