namespace GEAP
{
    partial class ComparisonMultiple
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox lsbProbeCols;
        private System.Windows.Forms.CheckBox chbIncludeProbeCols;
        private System.Windows.Forms.DataGridView dgSamplesInfo;
        private System.Windows.Forms.Button bOptions;
        private ButtonForPages bAnalyze;
        private ButtonForListBox bFullLeft;
        private ListBoxWithBinding lsbSamples;
        private ListBoxWithBinding lsbExperiment;
        private ButtonForListBox bFullLeftBack;
        private ButtonForListBox bLeftBack;
        private ButtonForListBox bLeft;
        private ButtonForListBox bFullRight;
        private ListBoxWithBinding lsbControl;
        private ButtonForListBox bFullRightBack;
        private ButtonForListBox bRightBack;
        private ButtonForListBox bRight;
        private System.Windows.Forms.Label lbExperiment;
        private System.Windows.Forms.Label lbControl;
        private System.Windows.Forms.Label lbSampleInfo;
        private System.Windows.Forms.Label lbSamples;
        private System.Windows.Forms.Label lbTip;
        private System.Windows.Forms.ListBox lsbGroups;
        private System.Windows.Forms.Label lbGroups;
        private System.Windows.Forms.TextBox txbGroupName;
        private System.Windows.Forms.Label lbGroupName;
        private System.Windows.Forms.Button bAddGroup;
        private System.Windows.Forms.Button bRemoveGroup;
        private System.Windows.Forms.GroupBox gbNewGroup;
        private System.Windows.Forms.Button bMode;
        private System.Windows.Forms.Label lbMode;
        private System.Windows.Forms.ImageList imglsComparisonModes;
        private System.Windows.Forms.Panel panelComparison;
        private System.Windows.Forms.ToolTip ttComparisonMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSampleInfo;
        private System.Windows.Forms.Panel panelCtrl;
        private System.Windows.Forms.Panel panelExp;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip cmsSamples;
        private System.Windows.Forms.ToolStripMenuItem moverParaExperimentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moverParaControleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verComoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verID;
        private System.Windows.Forms.ToolStripMenuItem verTitle;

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
        #region Código gerado pelo Designer de Páginas

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonMultiple));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imglsComparisonModes = new System.Windows.Forms.ImageList(this.components);
            this.ttComparisonMode = new System.Windows.Forms.ToolTip(this.components);
            this.bMode = new System.Windows.Forms.Button();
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
            this.lbMode = new System.Windows.Forms.Label();
            this.lbGroups = new System.Windows.Forms.Label();
            this.lbTip = new System.Windows.Forms.Label();
            this.panelComparison = new System.Windows.Forms.Panel();
            this.panelCtrl = new System.Windows.Forms.Panel();
            this.lbControl = new System.Windows.Forms.Label();
            this.lsbControl = new GEAP.ListBoxWithBinding();
            this.bFullRightBack = new GEAP.ButtonForListBox();
            this.lsbSamples = new GEAP.ListBoxWithBinding();
            this.cmsSamples = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moverParaExperimentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moverParaControleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verID = new System.Windows.Forms.ToolStripMenuItem();
            this.verTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.bFullLeft = new GEAP.ButtonForListBox();
            this.lsbExperiment = new GEAP.ListBoxWithBinding();
            this.bFullLeftBack = new GEAP.ButtonForListBox();
            this.bLeftBack = new GEAP.ButtonForListBox();
            this.bLeft = new GEAP.ButtonForListBox();
            this.bFullRight = new GEAP.ButtonForListBox();
            this.bRight = new GEAP.ButtonForListBox();
            this.bRightBack = new GEAP.ButtonForListBox();
            this.lbSamples = new System.Windows.Forms.Label();
            this.panelExp = new System.Windows.Forms.Panel();
            this.lbExperiment = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bOptions = new System.Windows.Forms.Button();
            this.bAnalyze = new GEAP.ButtonForPages();
            this.gbNewGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSamplesInfo)).BeginInit();
            this.panelComparison.SuspendLayout();
            this.panelCtrl.SuspendLayout();
            this.cmsSamples.SuspendLayout();
            this.panelExp.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imglsComparisonModes
            // 
            this.imglsComparisonModes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsComparisonModes.ImageStream")));
            this.imglsComparisonModes.TransparentColor = System.Drawing.Color.Magenta;
            this.imglsComparisonModes.Images.SetKeyName(0, "ComparisonSingle.png");
            this.imglsComparisonModes.Images.SetKeyName(1, "ComparisonMultOneToAll.png");
            this.imglsComparisonModes.Images.SetKeyName(2, "ComparisonMultLateral.png");
            this.imglsComparisonModes.Images.SetKeyName(3, "ComparisonMultCrossed.png");
            this.imglsComparisonModes.Images.SetKeyName(4, "ComparisonMultCombinatorial.png");
            // 
            // ttComparisonMode
            // 
            this.ttComparisonMode.ToolTipTitle = "Comparison Mode";
            // 
            // bMode
            // 
            resources.ApplyResources(this.bMode, "bMode");
            this.SetHelpTextEnglish(this.bMode, "");
            this.SetHelpTextPtBR(this.bMode, "");
            this.bMode.ImageList = this.imglsComparisonModes;
            this.bMode.Name = "bMode";
            this.bMode.Tag = ">For each group, samples are compared by Experiment VS Control";
            this.ttComparisonMode.SetToolTip(this.bMode, resources.GetString("bMode.ToolTip"));
            this.bMode.UseVisualStyleBackColor = true;
            this.bMode.Click += new System.EventHandler(this.bMode_Click);
            // 
            // gbNewGroup
            // 
            resources.ApplyResources(this.gbNewGroup, "gbNewGroup");
            this.gbNewGroup.Controls.Add(this.lbGroupName);
            this.gbNewGroup.Controls.Add(this.bRemoveGroup);
            this.gbNewGroup.Controls.Add(this.txbGroupName);
            this.gbNewGroup.Controls.Add(this.bAddGroup);
            this.SetHelpTextEnglish(this.gbNewGroup, "");
            this.SetHelpTextPtBR(this.gbNewGroup, "");
            this.gbNewGroup.Name = "gbNewGroup";
            this.gbNewGroup.TabStop = false;
            this.ttComparisonMode.SetToolTip(this.gbNewGroup, resources.GetString("gbNewGroup.ToolTip"));
            // 
            // lbGroupName
            // 
            resources.ApplyResources(this.lbGroupName, "lbGroupName");
            this.SetHelpTextEnglish(this.lbGroupName, "");
            this.SetHelpTextPtBR(this.lbGroupName, "");
            this.lbGroupName.Name = "lbGroupName";
            this.ttComparisonMode.SetToolTip(this.lbGroupName, resources.GetString("lbGroupName.ToolTip"));
            // 
            // bRemoveGroup
            // 
            resources.ApplyResources(this.bRemoveGroup, "bRemoveGroup");
            this.SetHelpTextEnglish(this.bRemoveGroup, "");
            this.SetHelpTextPtBR(this.bRemoveGroup, "");
            this.bRemoveGroup.Name = "bRemoveGroup";
            this.bRemoveGroup.Tag = ">";
            this.ttComparisonMode.SetToolTip(this.bRemoveGroup, resources.GetString("bRemoveGroup.ToolTip"));
            this.bRemoveGroup.UseVisualStyleBackColor = true;
            this.bRemoveGroup.Click += new System.EventHandler(this.bRemoveGroup_Click);
            // 
            // txbGroupName
            // 
            resources.ApplyResources(this.txbGroupName, "txbGroupName");
            this.SetHelpTextEnglish(this.txbGroupName, "");
            this.SetHelpTextPtBR(this.txbGroupName, "");
            this.txbGroupName.Name = "txbGroupName";
            this.ttComparisonMode.SetToolTip(this.txbGroupName, resources.GetString("txbGroupName.ToolTip"));
            this.txbGroupName.TextChanged += new System.EventHandler(this.txbGroupName_TextChanged);
            this.txbGroupName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbGroupName_KeyDown);
            // 
            // bAddGroup
            // 
            resources.ApplyResources(this.bAddGroup, "bAddGroup");
            this.bAddGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bAddGroup, "");
            this.SetHelpTextPtBR(this.bAddGroup, "");
            this.bAddGroup.Name = "bAddGroup";
            this.bAddGroup.Tag = ">Adiciona um grupo de comparação";
            this.ttComparisonMode.SetToolTip(this.bAddGroup, resources.GetString("bAddGroup.ToolTip"));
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
            this.ttComparisonMode.SetToolTip(this.lsbGroups, resources.GetString("lsbGroups.ToolTip"));
            this.lsbGroups.SelectedIndexChanged += new System.EventHandler(this.lsbGroups_SelectedIndexChanged);
            this.lsbGroups.SelectedValueChanged += new System.EventHandler(this.lsbGroups_SelectedValueChanged);
            // 
            // lsbProbeCols
            // 
            resources.ApplyResources(this.lsbProbeCols, "lsbProbeCols");
            this.lsbProbeCols.CheckOnClick = true;
            this.lsbProbeCols.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbProbeCols, "");
            this.SetHelpTextPtBR(this.lsbProbeCols, "");
            this.lsbProbeCols.Name = "lsbProbeCols";
            this.ttComparisonMode.SetToolTip(this.lsbProbeCols, resources.GetString("lsbProbeCols.ToolTip"));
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
            this.ttComparisonMode.SetToolTip(this.chbIncludeProbeCols, resources.GetString("chbIncludeProbeCols.ToolTip"));
            this.chbIncludeProbeCols.UseVisualStyleBackColor = true;
            this.chbIncludeProbeCols.CheckedChanged += new System.EventHandler(this.chbIncludeProbeCols_CheckedChanged);
            // 
            // dgSamplesInfo
            // 
            resources.ApplyResources(this.dgSamplesInfo, "dgSamplesInfo");
            this.dgSamplesInfo.AllowUserToAddRows = false;
            this.dgSamplesInfo.AllowUserToDeleteRows = false;
            this.dgSamplesInfo.AllowUserToResizeColumns = false;
            this.dgSamplesInfo.AllowUserToResizeRows = false;
            this.dgSamplesInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedVertical;
            this.dgSamplesInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSamplesInfo.ColumnHeadersVisible = false;
            this.dgSamplesInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSampleInfo});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSamplesInfo.DefaultCellStyle = dataGridViewCellStyle1;
            this.SetHelpTextEnglish(this.dgSamplesInfo, "");
            this.SetHelpTextPtBR(this.dgSamplesInfo, "");
            this.dgSamplesInfo.Name = "dgSamplesInfo";
            this.dgSamplesInfo.ReadOnly = true;
            this.dgSamplesInfo.RowHeadersVisible = false;
            this.ttComparisonMode.SetToolTip(this.dgSamplesInfo, resources.GetString("dgSamplesInfo.ToolTip"));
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
            this.ttComparisonMode.SetToolTip(this.lbSampleInfo, resources.GetString("lbSampleInfo.ToolTip"));
            // 
            // lbMode
            // 
            resources.ApplyResources(this.lbMode, "lbMode");
            this.lbMode.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SetHelpTextEnglish(this.lbMode, "");
            this.SetHelpTextPtBR(this.lbMode, "");
            this.lbMode.Name = "lbMode";
            this.ttComparisonMode.SetToolTip(this.lbMode, resources.GetString("lbMode.ToolTip"));
            // 
            // lbGroups
            // 
            resources.ApplyResources(this.lbGroups, "lbGroups");
            this.lbGroups.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SetHelpTextEnglish(this.lbGroups, "");
            this.SetHelpTextPtBR(this.lbGroups, "");
            this.lbGroups.Name = "lbGroups";
            this.ttComparisonMode.SetToolTip(this.lbGroups, resources.GetString("lbGroups.ToolTip"));
            // 
            // lbTip
            // 
            resources.ApplyResources(this.lbTip, "lbTip");
            this.lbTip.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbTip, "");
            this.SetHelpTextPtBR(this.lbTip, "");
            this.lbTip.Name = "lbTip";
            this.ttComparisonMode.SetToolTip(this.lbTip, resources.GetString("lbTip.ToolTip"));
            // 
            // panelComparison
            // 
            resources.ApplyResources(this.panelComparison, "panelComparison");
            this.panelComparison.Controls.Add(this.panelCtrl);
            this.panelComparison.Controls.Add(this.lbSamples);
            this.panelComparison.Controls.Add(this.lsbSamples);
            this.panelComparison.Controls.Add(this.panelExp);
            this.panelComparison.Name = "panelComparison";
            this.ttComparisonMode.SetToolTip(this.panelComparison, resources.GetString("panelComparison.ToolTip"));
            // 
            // panelCtrl
            // 
            resources.ApplyResources(this.panelCtrl, "panelCtrl");
            this.panelCtrl.Controls.Add(this.lbControl);
            this.panelCtrl.Controls.Add(this.lsbControl);
            this.panelCtrl.Controls.Add(this.bRight);
            this.panelCtrl.Controls.Add(this.bFullRight);
            this.panelCtrl.Controls.Add(this.bFullRightBack);
            this.panelCtrl.Controls.Add(this.bRightBack);
            this.panelCtrl.Name = "panelCtrl";
            this.ttComparisonMode.SetToolTip(this.panelCtrl, resources.GetString("panelCtrl.ToolTip"));
            // 
            // lbControl
            // 
            resources.ApplyResources(this.lbControl, "lbControl");
            this.lbControl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.SetHelpTextEnglish(this.lbControl, "");
            this.SetHelpTextPtBR(this.lbControl, "");
            this.lbControl.Name = "lbControl";
            this.ttComparisonMode.SetToolTip(this.lbControl, resources.GetString("lbControl.ToolTip"));
            // 
            // lsbControl
            // 
            resources.ApplyResources(this.lsbControl, "lsbControl");
            this.lsbControl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lsbControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lsbControl.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbControl, "");
            this.SetHelpTextPtBR(this.lsbControl, "");
            this.lsbControl.InterleavedRowsColor = System.Drawing.SystemColors.Control;
            this.lsbControl.LeftFullTransferButton = this.bFullRightBack;
            this.lsbControl.LeftListBox = this.lsbSamples;
            this.lsbControl.LeftTransferButton = this.bRightBack;
            this.lsbControl.Name = "lsbControl";
            this.lsbControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ttComparisonMode.SetToolTip(this.lsbControl, resources.GetString("lsbControl.ToolTip"));
            this.lsbControl.ItemsTransferred += new System.EventHandler<GEAP.ListBoxWithBinding.TransferEventArgs>(this.afterTransfer);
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
            this.ttComparisonMode.SetToolTip(this.bFullRightBack, resources.GetString("bFullRightBack.ToolTip"));
            this.bFullRightBack.UseVisualStyleBackColor = true;
            // 
            // lsbSamples
            // 
            resources.ApplyResources(this.lsbSamples, "lsbSamples");
            this.lsbSamples.ContextMenuStrip = this.cmsSamples;
            this.lsbSamples.CopyTransferredItems = true;
            this.lsbSamples.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lsbSamples.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbSamples, "");
            this.SetHelpTextPtBR(this.lsbSamples, "");
            this.lsbSamples.InterleavedRowsColor = System.Drawing.SystemColors.Control;
            this.lsbSamples.LeftFullTransferButton = this.bFullLeft;
            this.lsbSamples.LeftListBox = this.lsbExperiment;
            this.lsbSamples.LeftTransferButton = this.bLeft;
            this.lsbSamples.Name = "lsbSamples";
            this.lsbSamples.RightFullTransferButton = this.bFullRight;
            this.lsbSamples.RightListBox = this.lsbControl;
            this.lsbSamples.RightTransferButton = this.bRight;
            this.lsbSamples.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ttComparisonMode.SetToolTip(this.lsbSamples, resources.GetString("lsbSamples.ToolTip"));
            this.lsbSamples.ItemsTransferred += new System.EventHandler<GEAP.ListBoxWithBinding.TransferEventArgs>(this.afterTransfer);
            this.lsbSamples.SelectedIndexChanged += new System.EventHandler(this.sampleSelected);
            // 
            // cmsSamples
            // 
            resources.ApplyResources(this.cmsSamples, "cmsSamples");
            this.SetHelpTextEnglish(this.cmsSamples, "");
            this.SetHelpTextPtBR(this.cmsSamples, "");
            this.cmsSamples.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moverParaExperimentoToolStripMenuItem,
            this.moverParaControleToolStripMenuItem,
            this.verComoToolStripMenuItem});
            this.cmsSamples.Name = "cmsSamples";
            this.ttComparisonMode.SetToolTip(this.cmsSamples, resources.GetString("cmsSamples.ToolTip"));
            this.cmsSamples.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSamples_Opening);
            // 
            // moverParaExperimentoToolStripMenuItem
            // 
            resources.ApplyResources(this.moverParaExperimentoToolStripMenuItem, "moverParaExperimentoToolStripMenuItem");
            this.moverParaExperimentoToolStripMenuItem.Name = "moverParaExperimentoToolStripMenuItem";
            this.moverParaExperimentoToolStripMenuItem.Click += new System.EventHandler(this.moverParaExperimentoToolStripMenuItem_Click);
            // 
            // moverParaControleToolStripMenuItem
            // 
            resources.ApplyResources(this.moverParaControleToolStripMenuItem, "moverParaControleToolStripMenuItem");
            this.moverParaControleToolStripMenuItem.Name = "moverParaControleToolStripMenuItem";
            this.moverParaControleToolStripMenuItem.Click += new System.EventHandler(this.moverParaControleToolStripMenuItem_Click);
            // 
            // verComoToolStripMenuItem
            // 
            resources.ApplyResources(this.verComoToolStripMenuItem, "verComoToolStripMenuItem");
            this.verComoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verID,
            this.verTitle});
            this.verComoToolStripMenuItem.Name = "verComoToolStripMenuItem";
            // 
            // verID
            // 
            this.verID.CheckOnClick = true;
            resources.ApplyResources(this.verID, "verID");
            this.verID.Name = "verID";
            this.verID.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.verID.Tag = "ID";
            this.verID.Click += new System.EventHandler(this.verComo_Click);
            // 
            // verTitle
            // 
            this.verTitle.Checked = true;
            this.verTitle.CheckOnClick = true;
            this.verTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.verTitle, "verTitle");
            this.verTitle.Name = "verTitle";
            this.verTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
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
            this.ttComparisonMode.SetToolTip(this.bFullLeft, resources.GetString("bFullLeft.ToolTip"));
            this.bFullLeft.UseVisualStyleBackColor = true;
            // 
            // lsbExperiment
            // 
            resources.ApplyResources(this.lsbExperiment, "lsbExperiment");
            this.lsbExperiment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lsbExperiment.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lsbExperiment.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbExperiment, "");
            this.SetHelpTextPtBR(this.lsbExperiment, "");
            this.lsbExperiment.InterleavedRowsColor = System.Drawing.SystemColors.Control;
            this.lsbExperiment.Name = "lsbExperiment";
            this.lsbExperiment.RightFullTransferButton = this.bFullLeftBack;
            this.lsbExperiment.RightListBox = this.lsbSamples;
            this.lsbExperiment.RightTransferButton = this.bLeftBack;
            this.lsbExperiment.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ttComparisonMode.SetToolTip(this.lsbExperiment, resources.GetString("lsbExperiment.ToolTip"));
            this.lsbExperiment.ItemsTransferred += new System.EventHandler<GEAP.ListBoxWithBinding.TransferEventArgs>(this.afterTransfer);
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
            this.ttComparisonMode.SetToolTip(this.bFullLeftBack, resources.GetString("bFullLeftBack.ToolTip"));
            this.bFullLeftBack.TransferDirection = System.Windows.Forms.LeftRightAlignment.Right;
            this.bFullLeftBack.UseVisualStyleBackColor = true;
            // 
            // bLeftBack
            // 
            resources.ApplyResources(this.bLeftBack, "bLeftBack");
            this.SetHelpTextEnglish(this.bLeftBack, "");
            this.SetHelpTextPtBR(this.bLeftBack, "");
            this.bLeftBack.Name = "bLeftBack";
            this.bLeftBack.NotifyingListBox = this.lsbExperiment;
            this.ttComparisonMode.SetToolTip(this.bLeftBack, resources.GetString("bLeftBack.ToolTip"));
            this.bLeftBack.TransferDirection = System.Windows.Forms.LeftRightAlignment.Right;
            this.bLeftBack.UseVisualStyleBackColor = true;
            // 
            // bLeft
            // 
            resources.ApplyResources(this.bLeft, "bLeft");
            this.bLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bLeft, "");
            this.SetHelpTextPtBR(this.bLeft, "");
            this.bLeft.Name = "bLeft";
            this.bLeft.NotifyingListBox = this.lsbSamples;
            this.ttComparisonMode.SetToolTip(this.bLeft, resources.GetString("bLeft.ToolTip"));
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
            this.ttComparisonMode.SetToolTip(this.bFullRight, resources.GetString("bFullRight.ToolTip"));
            this.bFullRight.TransferDirection = System.Windows.Forms.LeftRightAlignment.Right;
            this.bFullRight.UseVisualStyleBackColor = true;
            // 
            // bRight
            // 
            resources.ApplyResources(this.bRight, "bRight");
            this.bRight.ForeColor = System.Drawing.Color.Blue;
            this.SetHelpTextEnglish(this.bRight, "");
            this.SetHelpTextPtBR(this.bRight, "");
            this.bRight.Name = "bRight";
            this.bRight.NotifyingListBox = this.lsbSamples;
            this.ttComparisonMode.SetToolTip(this.bRight, resources.GetString("bRight.ToolTip"));
            this.bRight.TransferDirection = System.Windows.Forms.LeftRightAlignment.Right;
            this.bRight.UseVisualStyleBackColor = true;
            // 
            // bRightBack
            // 
            resources.ApplyResources(this.bRightBack, "bRightBack");
            this.SetHelpTextEnglish(this.bRightBack, "");
            this.SetHelpTextPtBR(this.bRightBack, "");
            this.bRightBack.Name = "bRightBack";
            this.bRightBack.NotifyingListBox = this.lsbControl;
            this.ttComparisonMode.SetToolTip(this.bRightBack, resources.GetString("bRightBack.ToolTip"));
            this.bRightBack.UseVisualStyleBackColor = true;
            // 
            // lbSamples
            // 
            resources.ApplyResources(this.lbSamples, "lbSamples");
            this.lbSamples.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbSamples.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SetHelpTextEnglish(this.lbSamples, "");
            this.SetHelpTextPtBR(this.lbSamples, "");
            this.lbSamples.Name = "lbSamples";
            this.ttComparisonMode.SetToolTip(this.lbSamples, resources.GetString("lbSamples.ToolTip"));
            // 
            // panelExp
            // 
            resources.ApplyResources(this.panelExp, "panelExp");
            this.panelExp.Controls.Add(this.lbExperiment);
            this.panelExp.Controls.Add(this.bLeft);
            this.panelExp.Controls.Add(this.bFullLeftBack);
            this.panelExp.Controls.Add(this.lsbExperiment);
            this.panelExp.Controls.Add(this.bFullLeft);
            this.panelExp.Controls.Add(this.bLeftBack);
            this.panelExp.Name = "panelExp";
            this.ttComparisonMode.SetToolTip(this.panelExp, resources.GetString("panelExp.ToolTip"));
            // 
            // lbExperiment
            // 
            resources.ApplyResources(this.lbExperiment, "lbExperiment");
            this.lbExperiment.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbExperiment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbExperiment.ForeColor = System.Drawing.Color.Maroon;
            this.SetHelpTextEnglish(this.lbExperiment, "");
            this.SetHelpTextPtBR(this.lbExperiment, "");
            this.lbExperiment.Name = "lbExperiment";
            this.ttComparisonMode.SetToolTip(this.lbExperiment, resources.GetString("lbExperiment.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.bMode);
            this.panel1.Controls.Add(this.lbMode);
            this.panel1.Name = "panel1";
            this.ttComparisonMode.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // bOptions
            // 
            resources.ApplyResources(this.bOptions, "bOptions");
            this.SetHelpTextEnglish(this.bOptions, "");
            this.SetHelpTextPtBR(this.bOptions, "");
            this.bOptions.Image = global::GEAP.Properties.Resources.OptionsList;
            this.bOptions.Name = "bOptions";
            this.ttComparisonMode.SetToolTip(this.bOptions, resources.GetString("bOptions.ToolTip"));
            this.bOptions.UseVisualStyleBackColor = true;
            this.bOptions.Click += new System.EventHandler(this.bOptions_Click);
            // 
            // bAnalyze
            // 
            resources.ApplyResources(this.bAnalyze, "bAnalyze");
            this.bAnalyze.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bAnalyze.BorderColorChecked = System.Drawing.Color.LightGreen;
            this.bAnalyze.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bAnalyze.BorderColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bAnalyze.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bAnalyze.BorderColorPushed = System.Drawing.Color.Gray;
            this.bAnalyze.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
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
            this.ttComparisonMode.SetToolTip(this.bAnalyze, resources.GetString("bAnalyze.ToolTip"));
            this.bAnalyze.Transparency = 0;
            this.bAnalyze.UseVisualStyleBackColor = true;
            this.bAnalyze.SettingPage += new System.EventHandler<GEAP.PageChangeEventArgs>(this.bAnalyze_SettingPage);
            // 
            // ComparisonMultiple
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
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
            this.Name = "ComparisonMultiple";
            this.ttComparisonMode.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.gbNewGroup.ResumeLayout(false);
            this.gbNewGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSamplesInfo)).EndInit();
            this.panelComparison.ResumeLayout(false);
            this.panelCtrl.ResumeLayout(false);
            this.cmsSamples.ResumeLayout(false);
            this.panelExp.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
