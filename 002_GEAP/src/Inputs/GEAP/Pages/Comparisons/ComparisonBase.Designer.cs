namespace GEAP.Pages.Comparisons
{
    partial class ComparisonBase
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

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonBase));
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend6 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.cmsSamples = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moverParaExperimentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moverParaControleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectInverseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alternateOddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alternateEvenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tssSelChannels = new System.Windows.Forms.ToolStripSeparator();
            this.selectChannel1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectChannel2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupByDisplayNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patternGroupByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tssSamples1 = new System.Windows.Forms.ToolStripSeparator();
            this.verComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verID = new System.Windows.Forms.ToolStripMenuItem();
            this.verTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.orderByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderByIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderByDisplayNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autodistributeDualChannelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lsbSamples = new GeapUI.Controls.BindingListBox();
            this.bFullRight = new GeapUI.Controls.BindingListBoxButton();
            this.lsbControl = new GeapUI.Controls.BindingListBox();
            this.bFullRightBack = new GeapUI.Controls.BindingListBoxButton();
            this.bRightBack = new GeapUI.Controls.BindingListBoxButton();
            this.bRight = new GeapUI.Controls.BindingListBoxButton();
            this.lbSamples = new System.Windows.Forms.Label();
            this.lbControl = new System.Windows.Forms.Label();
            this.dgSamplesInfo = new System.Windows.Forms.DataGridView();
            this.colSampleInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbSampleInfo = new System.Windows.Forms.Label();
            this.chbIncludeProbeCols = new System.Windows.Forms.CheckBox();
            this.lsbProbeCols = new System.Windows.Forms.CheckedListBox();
            this.bOptions = new System.Windows.Forms.Button();
            this.bAnalyze = new GEAP.Controls.Improved.ButtonForPages();
            this.docControlCms = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            this.cmsSamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSamplesInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlCms)).BeginInit();
            this.SuspendLayout();
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.CustomID = "comp-opts";
            this.pageDocCtrl.DocTitle.English = "Sample information";
            this.pageDocCtrl.DocTitle.Portuguese = "Pagina";
            this.pageDocCtrl.DocumentPath = "refguide/diffexp/base";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Brief information about a selected sample, including its title, identifier and " +
    "Series accession ID, if available.";
            docLegend1.Height = 96;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            resources.ApplyResources(docLegend1, "docLegend1");
            docLegend1.Title.English = "Sample information";
            docLegend1.Width = 200;
            docLegend1.X = 488;
            docLegend1.Y = 56;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "List of annotation columns that can be included in the final results table.\r\nOnly" +
    " available if the platform data was loaded in the current Session.";
            docLegend2.Height = 128;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            resources.ApplyResources(docLegend2, "docLegend2");
            docLegend2.Title.English = "Probe annotations";
            docLegend2.Width = 200;
            docLegend2.X = 488;
            docLegend2.Y = 152;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Options for statistical correction of the final results.";
            docLegend3.Height = 48;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            resources.ApplyResources(docLegend3, "docLegend3");
            docLegend3.Redirect.AppendContents = true;
            docLegend3.Redirect.Target = typeof(GEAP.Forms.Dialog.Options.DiffExpAdvOptions);
            docLegend3.Title.English = "Advanced options";
            docLegend3.Width = 200;
            docLegend3.X = 488;
            docLegend3.Y = 288;
            docLegend4.AssociatedControl = null;
            docLegend4.CustomID = "start-analysis-btn";
            docLegend4.Description.English = "Starts the DE analysis using the selected samples and options.";
            docLegend4.Height = 48;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            resources.ApplyResources(docLegend4, "docLegend4");
            docLegend4.Title.English = "Start analysis";
            docLegend4.Width = 200;
            docLegend4.X = 488;
            docLegend4.Y = 336;
            this.pageDocCtrl.Elements.Add(docLegend1);
            this.pageDocCtrl.Elements.Add(docLegend2);
            this.pageDocCtrl.Elements.Add(docLegend3);
            this.pageDocCtrl.Elements.Add(docLegend4);
            // 
            // cmsSamples
            // 
            resources.ApplyResources(this.cmsSamples, "cmsSamples");
            this.cmsSamples.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moverParaExperimentoToolStripMenuItem,
            this.moverParaControleToolStripMenuItem,
            this.selectToolStripMenuItem,
            this.groupByToolStripMenuItem,
            this.tssSamples1,
            this.verComoToolStripMenuItem,
            this.orderByToolStripMenuItem,
            this.autodistributeDualChannelsToolStripMenuItem});
            this.SetHelpTextEnglish(this.cmsSamples, "");
            this.SetHelpTextPtBR(this.cmsSamples, "");
            this.cmsSamples.Name = "cmsSamples";
            this.cmsSamples.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSamples_Opening);
            this.cmsSamples.Opened += new System.EventHandler(this.selectToolStripMenuItem_DropDown_Opened);
            this.cmsSamples.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cmsSamples_PreviewKeyDown);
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
            // selectToolStripMenuItem
            // 
            resources.ApplyResources(this.selectToolStripMenuItem, "selectToolStripMenuItem");
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.selectInverseToolStripMenuItem,
            this.alternateOddToolStripMenuItem,
            this.alternateEvenToolStripMenuItem,
            this.selectPatternToolStripMenuItem,
            this.tssSelChannels,
            this.selectChannel1ToolStripMenuItem,
            this.selectChannel2ToolStripMenuItem});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
            // 
            // selectInverseToolStripMenuItem
            // 
            resources.ApplyResources(this.selectInverseToolStripMenuItem, "selectInverseToolStripMenuItem");
            this.selectInverseToolStripMenuItem.Name = "selectInverseToolStripMenuItem";
            this.selectInverseToolStripMenuItem.Click += new System.EventHandler(this.selectInverseToolStripMenuItem_Click);
            // 
            // alternateOddToolStripMenuItem
            // 
            resources.ApplyResources(this.alternateOddToolStripMenuItem, "alternateOddToolStripMenuItem");
            this.alternateOddToolStripMenuItem.Name = "alternateOddToolStripMenuItem";
            this.alternateOddToolStripMenuItem.Click += new System.EventHandler(this.alternateOddToolStripMenuItem_Click);
            // 
            // alternateEvenToolStripMenuItem
            // 
            resources.ApplyResources(this.alternateEvenToolStripMenuItem, "alternateEvenToolStripMenuItem");
            this.alternateEvenToolStripMenuItem.Name = "alternateEvenToolStripMenuItem";
            this.alternateEvenToolStripMenuItem.Click += new System.EventHandler(this.alternateEvenToolStripMenuItem_Click);
            // 
            // selectPatternToolStripMenuItem
            // 
            resources.ApplyResources(this.selectPatternToolStripMenuItem, "selectPatternToolStripMenuItem");
            this.selectPatternToolStripMenuItem.Name = "selectPatternToolStripMenuItem";
            this.selectPatternToolStripMenuItem.Click += new System.EventHandler(this.selectPatternToolStripMenuItem_Click);
            // 
            // tssSelChannels
            // 
            resources.ApplyResources(this.tssSelChannels, "tssSelChannels");
            this.tssSelChannels.Name = "tssSelChannels";
            // 
            // selectChannel1ToolStripMenuItem
            // 
            resources.ApplyResources(this.selectChannel1ToolStripMenuItem, "selectChannel1ToolStripMenuItem");
            this.selectChannel1ToolStripMenuItem.Name = "selectChannel1ToolStripMenuItem";
            this.selectChannel1ToolStripMenuItem.Click += new System.EventHandler(this.selectChannel1ToolStripMenuItem_Click);
            // 
            // selectChannel2ToolStripMenuItem
            // 
            resources.ApplyResources(this.selectChannel2ToolStripMenuItem, "selectChannel2ToolStripMenuItem");
            this.selectChannel2ToolStripMenuItem.Name = "selectChannel2ToolStripMenuItem";
            this.selectChannel2ToolStripMenuItem.Click += new System.EventHandler(this.selectChannel2ToolStripMenuItem_Click);
            // 
            // groupByToolStripMenuItem
            // 
            resources.ApplyResources(this.groupByToolStripMenuItem, "groupByToolStripMenuItem");
            this.groupByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupByDisplayNameToolStripMenuItem,
            this.patternGroupByToolStripMenuItem});
            this.groupByToolStripMenuItem.Name = "groupByToolStripMenuItem";
            // 
            // groupByDisplayNameToolStripMenuItem
            // 
            resources.ApplyResources(this.groupByDisplayNameToolStripMenuItem, "groupByDisplayNameToolStripMenuItem");
            this.groupByDisplayNameToolStripMenuItem.Name = "groupByDisplayNameToolStripMenuItem";
            this.groupByDisplayNameToolStripMenuItem.Click += new System.EventHandler(this.groupByDisplayNameToolStripMenuItem_Click);
            // 
            // patternGroupByToolStripMenuItem
            // 
            resources.ApplyResources(this.patternGroupByToolStripMenuItem, "patternGroupByToolStripMenuItem");
            this.patternGroupByToolStripMenuItem.Name = "patternGroupByToolStripMenuItem";
            this.patternGroupByToolStripMenuItem.Click += new System.EventHandler(this.patternGroupByToolStripMenuItem_Click);
            // 
            // tssSamples1
            // 
            resources.ApplyResources(this.tssSamples1, "tssSamples1");
            this.tssSamples1.Name = "tssSamples1";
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
            resources.ApplyResources(this.verID, "verID");
            this.verID.CheckOnClick = true;
            this.verID.Name = "verID";
            this.verID.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.verID.Tag = "ID";
            this.verID.Click += new System.EventHandler(this.verComo_Click);
            // 
            // verTitle
            // 
            resources.ApplyResources(this.verTitle, "verTitle");
            this.verTitle.Checked = true;
            this.verTitle.CheckOnClick = true;
            this.verTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.verTitle.Name = "verTitle";
            this.verTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.verTitle.Tag = "Title";
            this.verTitle.Click += new System.EventHandler(this.verComo_Click);
            // 
            // orderByToolStripMenuItem
            // 
            resources.ApplyResources(this.orderByToolStripMenuItem, "orderByToolStripMenuItem");
            this.orderByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orderByIDToolStripMenuItem,
            this.orderByDisplayNameToolStripMenuItem});
            this.orderByToolStripMenuItem.Name = "orderByToolStripMenuItem";
            // 
            // orderByIDToolStripMenuItem
            // 
            resources.ApplyResources(this.orderByIDToolStripMenuItem, "orderByIDToolStripMenuItem");
            this.orderByIDToolStripMenuItem.Name = "orderByIDToolStripMenuItem";
            this.orderByIDToolStripMenuItem.Click += new System.EventHandler(this.orderByIDToolStripMenuItem_Click);
            // 
            // orderByDisplayNameToolStripMenuItem
            // 
            resources.ApplyResources(this.orderByDisplayNameToolStripMenuItem, "orderByDisplayNameToolStripMenuItem");
            this.orderByDisplayNameToolStripMenuItem.Name = "orderByDisplayNameToolStripMenuItem";
            this.orderByDisplayNameToolStripMenuItem.Click += new System.EventHandler(this.orderByDisplayNameToolStripMenuItem_Click);
            // 
            // autodistributeDualChannelsToolStripMenuItem
            // 
            resources.ApplyResources(this.autodistributeDualChannelsToolStripMenuItem, "autodistributeDualChannelsToolStripMenuItem");
            this.autodistributeDualChannelsToolStripMenuItem.Checked = global::GEAP.Properties.Settings.Default.AutoDistribDualChannelSamples;
            this.autodistributeDualChannelsToolStripMenuItem.CheckOnClick = true;
            this.autodistributeDualChannelsToolStripMenuItem.CheckState = global::GEAP.Properties.Settings.Default.AutoDistribDualChannelSamples ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            this.autodistributeDualChannelsToolStripMenuItem.Name = "autodistributeDualChannelsToolStripMenuItem";
            // 
            // lsbSamples
            // 
            resources.ApplyResources(this.lsbSamples, "lsbSamples");
            this.lsbSamples.ContextMenuStrip = this.cmsSamples;
            this.lsbSamples.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lsbSamples.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbSamples, "");
            this.SetHelpTextPtBR(this.lsbSamples, "");
            this.lsbSamples.HighlightBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(48)))));
            this.lsbSamples.InterleavedRowsColor = System.Drawing.SystemColors.Control;
            this.lsbSamples.Name = "lsbSamples";
            this.lsbSamples.RightFullTransferButton = this.bFullRight;
            this.lsbSamples.RightListBox = this.lsbControl;
            this.lsbSamples.RightTransferButton = this.bRight;
            this.lsbSamples.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lsbSamples.ItemsTransferred += new System.EventHandler<GeapUI.Controls.BindingListBox.TransferredEventArgs>(this.lsbSamples_ItemsTransferred_base);
            this.lsbSamples.DrawItemHandling += new System.EventHandler<GeapUI.Controls.DrawableListBox.DrawItemHandledEventArgs>(this.samples_DrawItemHandling_base);
            this.lsbSamples.HoveringIndexChanged += new System.EventHandler<int>(this.listBox_HoverIndexChanged_base);
            this.lsbSamples.SelectedIndexChanged += new System.EventHandler(this.sampleSelected_base);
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
            resources.ApplyResources(this.lsbControl, "lsbControl");
            this.lsbControl.ContextMenuStrip = this.cmsSamples;
            this.lsbControl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lsbControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lsbControl.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbControl, "");
            this.SetHelpTextPtBR(this.lsbControl, "");
            this.lsbControl.HighlightBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(16)))), ((int)(((byte)(48)))));
            this.lsbControl.InterleavedRowsColor = System.Drawing.SystemColors.Control;
            this.lsbControl.LeftFullTransferButton = this.bFullRightBack;
            this.lsbControl.LeftListBox = this.lsbSamples;
            this.lsbControl.LeftTransferButton = this.bRightBack;
            this.lsbControl.Name = "lsbControl";
            this.lsbControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lsbControl.ItemsTransferred += new System.EventHandler<GeapUI.Controls.BindingListBox.TransferredEventArgs>(this.lsbSamples_ItemsTransferred_base);
            this.lsbControl.DrawItemHandling += new System.EventHandler<GeapUI.Controls.DrawableListBox.DrawItemHandledEventArgs>(this.samples_DrawItemHandling_base);
            this.lsbControl.HoveringIndexChanged += new System.EventHandler<int>(this.listBox_HoverIndexChanged_base);
            this.lsbControl.SelectedIndexChanged += new System.EventHandler(this.sampleSelected_base);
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
            // lbSamples
            // 
            resources.ApplyResources(this.lbSamples, "lbSamples");
            this.lbSamples.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbSamples.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SetHelpTextEnglish(this.lbSamples, "");
            this.SetHelpTextPtBR(this.lbSamples, "");
            this.lbSamples.Name = "lbSamples";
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
            // 
            // dgSamplesInfo
            // 
            resources.ApplyResources(this.dgSamplesInfo, "dgSamplesInfo");
            this.dgSamplesInfo.AllowUserToAddRows = false;
            this.dgSamplesInfo.AllowUserToDeleteRows = false;
            this.dgSamplesInfo.AllowUserToResizeColumns = false;
            this.dgSamplesInfo.AllowUserToResizeRows = false;
            this.dgSamplesInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
            this.dgSamplesInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSamplesInfo.ColumnHeadersVisible = false;
            this.dgSamplesInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSampleInfo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSamplesInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.SetHelpTextEnglish(this.dgSamplesInfo, "");
            this.SetHelpTextPtBR(this.dgSamplesInfo, "");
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
            resources.ApplyResources(this.lsbProbeCols, "lsbProbeCols");
            this.lsbProbeCols.CheckOnClick = true;
            this.lsbProbeCols.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbProbeCols, "");
            this.SetHelpTextPtBR(this.lsbProbeCols, "");
            this.lsbProbeCols.Name = "lsbProbeCols";
            this.lsbProbeCols.SelectedIndexChanged += new System.EventHandler(this.lsbProbeCols_SelectedIndexChanged);
            // 
            // bOptions
            // 
            resources.ApplyResources(this.bOptions, "bOptions");
            this.SetHelpTextEnglish(this.bOptions, "");
            this.SetHelpTextPtBR(this.bOptions, "");
            this.bOptions.Image = global::GEAP.Properties.Resources.OptionsList;
            this.bOptions.Name = "bOptions";
            this.bOptions.UseVisualStyleBackColor = true;
            this.bOptions.Click += new System.EventHandler(this.bOptions_Click);
            // 
            // bAnalyze
            // 
            resources.ApplyResources(this.bAnalyze, "bAnalyze");
            this.bAnalyze.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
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
            this.bAnalyze.MousePressed = false;
            this.bAnalyze.Name = "bAnalyze";
            this.bAnalyze.NewPageShortTitle.English = "Results";
            this.bAnalyze.NewPageShortTitle.Portuguese = "Resultados";
            this.bAnalyze.NewPageTitle.English = "Differential Expression - Results";
            this.bAnalyze.NewPageTitle.Portuguese = "Expressão Diferencial - Resultados";
            this.bAnalyze.PageChangeActive = true;
            this.bAnalyze.PageChangeType = typeof(GEAP.Pages.Results.ResultsComparisonSingle);
            this.bAnalyze.ShowBordersIfFocused = true;
            this.bAnalyze.Transparency = 0;
            this.bAnalyze.UseVisualStyleBackColor = true;
            this.bAnalyze.SettingPage += new System.EventHandler<GeapUI.Paging.PageChangeEventArgs>(this.bAnalyze_SettingPage);
            // 
            // docControlCms
            // 
            this.docControlCms.ContainerControl = this;
            this.docControlCms.CustomID = "diffexp-cms";
            this.docControlCms.DefocusMargin = new System.Windows.Forms.Padding(8);
            this.docControlCms.DefocusNonContentArea = true;
            this.docControlCms.DocTitle.English = "Right-click menu in sample groups";
            this.docControlCms.DocumentPath = "refsguide/diffexp/compcms";
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Displays the sample names according to the GEO metadata entries, if present.";
            docLegend5.Height = 24;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            resources.ApplyResources(docLegend5, "docLegend5");
            docLegend5.Title.English = "View as";
            docLegend5.Width = 184;
            docLegend5.X = 32;
            docLegend5.Y = 64;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = resources.GetString("resource.English");
            docLegend6.Height = 24;
            docLegend6.LabelBorderColor = System.Drawing.Color.White;
            docLegend6.Name = null;
            resources.ApplyResources(docLegend6, "docLegend6");
            docLegend6.Title.English = "Auto-distribute dual-channel samples";
            docLegend6.Width = 184;
            docLegend6.X = 32;
            docLegend6.Y = 120;
            this.docControlCms.Elements.Add(docLegend5);
            this.docControlCms.Elements.Add(docLegend6);
            this.docControlCms.PrintingScreen += new GEAP.Classes.Base.Documentation.PrintScreenEventHandler(this.docControlCms_PrintingScreen);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lsbProbeCols);
            this.Controls.Add(this.chbIncludeProbeCols);
            this.Controls.Add(this.dgSamplesInfo);
            this.Controls.Add(this.bOptions);
            this.Controls.Add(this.bAnalyze);
            this.Controls.Add(this.bFullRightBack);
            this.Controls.Add(this.bRightBack);
            this.Controls.Add(this.bFullRight);
            this.Controls.Add(this.bRight);
            this.Controls.Add(this.lsbControl);
            this.Controls.Add(this.lsbSamples);
            this.Controls.Add(this.lbControl);
            this.Controls.Add(this.lbSampleInfo);
            this.Controls.Add(this.lbSamples);
            this.Name = "ComparisonBase";
            this.Title = "Differential Expression";
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            this.cmsSamples.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSamplesInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlCms)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Label lbSamples;
        protected System.Windows.Forms.Label lbControl;
        protected GeapUI.Controls.BindingListBoxButton bRight;
        protected GeapUI.Controls.BindingListBoxButton bFullRight;
        protected GeapUI.Controls.BindingListBoxButton bRightBack;
        protected GeapUI.Controls.BindingListBoxButton bFullRightBack;
        protected GEAP.Controls.Improved.ButtonForPages bAnalyze;
        protected System.Windows.Forms.DataGridView dgSamplesInfo;
        protected System.Windows.Forms.Label lbSampleInfo;
        protected System.Windows.Forms.Button bOptions;
        protected System.Windows.Forms.CheckBox chbIncludeProbeCols;
        protected System.Windows.Forms.CheckedListBox lsbProbeCols;
        protected System.Windows.Forms.DataGridViewTextBoxColumn colSampleInfo;
        protected System.Windows.Forms.ContextMenuStrip cmsSamples;
        protected System.Windows.Forms.ToolStripMenuItem moverParaExperimentoToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem moverParaControleToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem verComoToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem verID;
        protected System.Windows.Forms.ToolStripMenuItem verTitle;
        private System.Windows.Forms.ToolStripMenuItem autodistributeDualChannelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orderByToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orderByIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orderByDisplayNameToolStripMenuItem; protected GEAP.Classes.Base.Documentation.DocControl docControlCms;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator tssSamples1;
        private System.Windows.Forms.ToolStripMenuItem selectInverseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alternateEvenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alternateOddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectPatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator tssSelChannels;
        private System.Windows.Forms.ToolStripMenuItem selectChannel1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectChannel2ToolStripMenuItem;
        protected GeapUI.Controls.BindingListBox lsbSamples;
        protected GeapUI.Controls.BindingListBox lsbControl;
        protected System.Windows.Forms.ToolStripMenuItem groupByToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem patternGroupByToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupByDisplayNameToolStripMenuItem;
    }
}
