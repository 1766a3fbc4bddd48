namespace GEAP
{
    partial class PreAnalysisSamples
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEAP.PreAnalysisSamples));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.chbGetRaw = new System.Windows.Forms.CheckBox();
            this.chbGetGPL = new System.Windows.Forms.CheckBox();
            this.gbGetRaw = new System.Windows.Forms.GroupBox();
            this.rbGetAnnotLib = new System.Windows.Forms.RadioButton();
            this.imglsLibSmall = new System.Windows.Forms.ImageList(this.components);
            this.rbGetAnnotWeb = new System.Windows.Forms.RadioButton();
            this.imglsWebSmall = new System.Windows.Forms.ImageList(this.components);
            this.rbGetAnnotPC = new System.Windows.Forms.RadioButton();
            this.imglsPCSmall = new System.Windows.Forms.ImageList(this.components);
            this.gbGetGPL = new System.Windows.Forms.GroupBox();
            this.rbGetGPLLib = new System.Windows.Forms.RadioButton();
            this.rbGetGPLPC = new System.Windows.Forms.RadioButton();
            this.rbGetGPLWeb = new System.Windows.Forms.RadioButton();
            this.lbOptions = new System.Windows.Forms.Label();
            this.lbHeader = new System.Windows.Forms.Label();
            this.lbLoadMethod = new System.Windows.Forms.Label();
            this.tabControlSamples = new System.Windows.Forms.TabControl();
            this.tpgWeb = new System.Windows.Forms.TabPage();
            this.bRemove = new System.Windows.Forms.Button();
            this.bAdd = new System.Windows.Forms.Button();
            this.mtxbWeb = new System.Windows.Forms.MaskedTextBox();
            this.lbGSMCode = new System.Windows.Forms.Label();
            this.lsbWeb = new System.Windows.Forms.ListBox();
            this.contextMenuStripPaste = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.colarListaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.apagarTudoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tpgPC = new System.Windows.Forms.TabPage();
            this.dgItemsPC = new System.Windows.Forms.DataGridView();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDirectory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bPCRemove = new System.Windows.Forms.Button();
            this.bPCAdd = new System.Windows.Forms.Button();
            this.tpgLib = new System.Windows.Forms.TabPage();
            this.libGeoTreeView = new GEAP.LibGeoTreeView();
            this.imglsTabControl = new System.Windows.Forms.ImageList(this.components);
            this.bOptions = new System.Windows.Forms.Button();
            this.bLoad = new GEAP.ButtonForPages();
            this.panelOptions.SuspendLayout();
            this.gbGetRaw.SuspendLayout();
            this.gbGetGPL.SuspendLayout();
            this.tabControlSamples.SuspendLayout();
            this.tpgWeb.SuspendLayout();
            this.contextMenuStripPaste.SuspendLayout();
            this.tpgPC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItemsPC)).BeginInit();
            this.tpgLib.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOptions
            // 
            this.panelOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOptions.Controls.Add(this.chbGetRaw);
            this.panelOptions.Controls.Add(this.chbGetGPL);
            this.panelOptions.Controls.Add(this.gbGetRaw);
            this.panelOptions.Controls.Add(this.gbGetGPL);
            resources.ApplyResources(this.panelOptions, "panelOptions");
            this.panelOptions.Name = "panelOptions";
            // 
            // chbGetRaw
            // 
            resources.ApplyResources(this.chbGetRaw, "chbGetRaw");
            this.chbGetRaw.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.chbGetRaw.FlatAppearance.BorderSize = 2;
            this.SetHelpTextEnglish(this.chbGetRaw, "Obtains non-treated data, leaving the statistical choice to the user");
            this.SetHelpTextPtBR(this.chbGetRaw, "Carrega dados brutos (não-tratados)");
            this.chbGetRaw.Name = "chbGetRaw";
            this.chbGetRaw.Tag = ">Obtains non-treated data, leaving the statistical choice to the user";
            this.chbGetRaw.UseVisualStyleBackColor = true;
            this.chbGetRaw.CheckedChanged += new System.EventHandler(this.chbGetRaw_CheckedChanged);
            // 
            // chbGetGPL
            // 
            resources.ApplyResources(this.chbGetGPL, "chbGetGPL");
            this.chbGetGPL.Checked = true;
            this.chbGetGPL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGetGPL.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.chbGetGPL.FlatAppearance.BorderSize = 2;
            this.SetHelpTextEnglish(this.chbGetGPL, "Loads the platform file for probe information");
            this.SetHelpTextPtBR(this.chbGetGPL, "Carrega o arquivo de plataforma com as informações de sonda");
            this.chbGetGPL.Name = "chbGetGPL";
            this.chbGetGPL.Tag = ">Loads the platform file for probe information";
            this.chbGetGPL.UseVisualStyleBackColor = true;
            this.chbGetGPL.CheckedChanged += new System.EventHandler(this.chbGetGPL_CheckedChanged);
            // 
            // gbGetRaw
            // 
            this.gbGetRaw.Controls.Add(this.rbGetAnnotLib);
            this.gbGetRaw.Controls.Add(this.rbGetAnnotWeb);
            this.gbGetRaw.Controls.Add(this.rbGetAnnotPC);
            resources.ApplyResources(this.gbGetRaw, "gbGetRaw");
            this.SetHelpTextEnglish(this.gbGetRaw, "Obtains non-treated data, leaving the statistical choice to the user");
            this.SetHelpTextPtBR(this.gbGetRaw, "Carrega dados brutos (não-tratados)");
            this.gbGetRaw.Name = "gbGetRaw";
            this.gbGetRaw.TabStop = false;
            this.gbGetRaw.Tag = ">Obtains non-treated data, leaving the statistical choice to the user";
            // 
            // rbGetAnnotLib
            // 
            resources.ApplyResources(this.rbGetAnnotLib, "rbGetAnnotLib");
            this.SetHelpTextEnglish(this.rbGetAnnotLib, "Loads data from library");
            this.SetHelpTextPtBR(this.rbGetAnnotLib, "Carrega dados da biblioteca");
            this.rbGetAnnotLib.ImageList = this.imglsLibSmall;
            this.rbGetAnnotLib.Name = "rbGetAnnotLib";
            this.rbGetAnnotLib.UseVisualStyleBackColor = true;
            this.rbGetAnnotLib.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotLib.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotLib.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetAnnotLib.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // imglsLibSmall
            // 
            this.imglsLibSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsLibSmall.ImageStream")));
            this.imglsLibSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsLibSmall.Images.SetKeyName(0, "Lib Unchecked.png");
            this.imglsLibSmall.Images.SetKeyName(1, "Lib.png");
            // 
            // rbGetAnnotWeb
            // 
            resources.ApplyResources(this.rbGetAnnotWeb, "rbGetAnnotWeb");
            this.rbGetAnnotWeb.Checked = true;
            this.SetHelpTextEnglish(this.rbGetAnnotWeb, "Downloads data from Web");
            this.SetHelpTextPtBR(this.rbGetAnnotWeb, "Baixa dados pela WEB");
            this.rbGetAnnotWeb.ImageList = this.imglsWebSmall;
            this.rbGetAnnotWeb.Name = "rbGetAnnotWeb";
            this.rbGetAnnotWeb.TabStop = true;
            this.rbGetAnnotWeb.UseVisualStyleBackColor = true;
            this.rbGetAnnotWeb.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotWeb.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotWeb.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetAnnotWeb.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // imglsWebSmall
            // 
            this.imglsWebSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsWebSmall.ImageStream")));
            this.imglsWebSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsWebSmall.Images.SetKeyName(0, "Web Unchecked.png");
            this.imglsWebSmall.Images.SetKeyName(1, "Web.png");
            // 
            // rbGetAnnotPC
            // 
            resources.ApplyResources(this.rbGetAnnotPC, "rbGetAnnotPC");
            this.SetHelpTextEnglish(this.rbGetAnnotPC, "Loads data locally");
            this.SetHelpTextPtBR(this.rbGetAnnotPC, "Carrega dados localmente");
            this.rbGetAnnotPC.ImageList = this.imglsPCSmall;
            this.rbGetAnnotPC.Name = "rbGetAnnotPC";
            this.rbGetAnnotPC.UseVisualStyleBackColor = true;
            this.rbGetAnnotPC.CheckedChanged += new System.EventHandler(this.rbGetAnnotPC_CheckedChanged);
            this.rbGetAnnotPC.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetAnnotPC.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetAnnotPC.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // imglsPCSmall
            // 
            this.imglsPCSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsPCSmall.ImageStream")));
            this.imglsPCSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsPCSmall.Images.SetKeyName(0, "PC Unchecked.png");
            this.imglsPCSmall.Images.SetKeyName(1, "PC.png");
            // 
            // gbGetGPL
            // 
            this.gbGetGPL.Controls.Add(this.rbGetGPLLib);
            this.gbGetGPL.Controls.Add(this.rbGetGPLPC);
            this.gbGetGPL.Controls.Add(this.rbGetGPLWeb);
            this.SetHelpTextEnglish(this.gbGetGPL, "Loads the platform file for probe information");
            this.SetHelpTextPtBR(this.gbGetGPL, "Carrega o arquivo de plataforma com as informações de sonda");
            resources.ApplyResources(this.gbGetGPL, "gbGetGPL");
            this.gbGetGPL.Name = "gbGetGPL";
            this.gbGetGPL.TabStop = false;
            this.gbGetGPL.Tag = ">Loads the platform file for probe information";
            // 
            // rbGetGPLLib
            // 
            resources.ApplyResources(this.rbGetGPLLib, "rbGetGPLLib");
            this.SetHelpTextEnglish(this.rbGetGPLLib, "Loads data from library");
            this.SetHelpTextPtBR(this.rbGetGPLLib, "Carrega dados da biblioteca");
            this.rbGetGPLLib.ImageList = this.imglsLibSmall;
            this.rbGetGPLLib.Name = "rbGetGPLLib";
            this.rbGetGPLLib.UseVisualStyleBackColor = true;
            this.rbGetGPLLib.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLLib.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLLib.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetGPLLib.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // rbGetGPLPC
            // 
            resources.ApplyResources(this.rbGetGPLPC, "rbGetGPLPC");
            this.SetHelpTextEnglish(this.rbGetGPLPC, "Loads data locally");
            this.SetHelpTextPtBR(this.rbGetGPLPC, "Carrega dados localmente");
            this.rbGetGPLPC.ImageList = this.imglsPCSmall;
            this.rbGetGPLPC.Name = "rbGetGPLPC";
            this.rbGetGPLPC.UseVisualStyleBackColor = true;
            this.rbGetGPLPC.CheckedChanged += new System.EventHandler(this.rbGetGPLPC_CheckedChanged);
            this.rbGetGPLPC.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLPC.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetGPLPC.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // rbGetGPLWeb
            // 
            resources.ApplyResources(this.rbGetGPLWeb, "rbGetGPLWeb");
            this.rbGetGPLWeb.Checked = true;
            this.SetHelpTextEnglish(this.rbGetGPLWeb, "Downloads data from Web");
            this.SetHelpTextPtBR(this.rbGetGPLWeb, "Baixa dados pela WEB");
            this.rbGetGPLWeb.ImageList = this.imglsWebSmall;
            this.rbGetGPLWeb.Name = "rbGetGPLWeb";
            this.rbGetGPLWeb.TabStop = true;
            this.rbGetGPLWeb.UseVisualStyleBackColor = true;
            this.rbGetGPLWeb.CheckedChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLWeb.EnabledChanged += new System.EventHandler(this.Check_Changed_Enabled);
            this.rbGetGPLWeb.MouseEnter += new System.EventHandler(this.Load_MouseEnter);
            this.rbGetGPLWeb.MouseLeave += new System.EventHandler(this.Load_MouseLeave);
            // 
            // lbOptions
            // 
            resources.ApplyResources(this.lbOptions, "lbOptions");
            this.lbOptions.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbOptions, "");
            this.SetHelpTextPtBR(this.lbOptions, "");
            this.lbOptions.Name = "lbOptions";
            // 
            // lbHeader
            // 
            resources.ApplyResources(this.lbHeader, "lbHeader");
            this.SetHelpTextEnglish(this.lbHeader, "");
            this.SetHelpTextPtBR(this.lbHeader, "");
            this.lbHeader.Name = "lbHeader";
            // 
            // lbLoadMethod
            // 
            resources.ApplyResources(this.lbLoadMethod, "lbLoadMethod");
            this.lbLoadMethod.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SetHelpTextEnglish(this.lbLoadMethod, "");
            this.SetHelpTextPtBR(this.lbLoadMethod, "");
            this.lbLoadMethod.Name = "lbLoadMethod";
            // 
            // tabControlSamples
            // 
            this.tabControlSamples.Controls.Add(this.tpgWeb);
            this.tabControlSamples.Controls.Add(this.tpgPC);
            this.tabControlSamples.Controls.Add(this.tpgLib);
            this.tabControlSamples.ImageList = this.imglsTabControl;
            resources.ApplyResources(this.tabControlSamples, "tabControlSamples");
            this.tabControlSamples.Name = "tabControlSamples";
            this.tabControlSamples.SelectedIndex = 0;
            this.tabControlSamples.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlSamples_Selected);
            this.tabControlSamples.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControlSamples_Deselected);
            // 
            // tpgWeb
            // 
            this.tpgWeb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpgWeb.Controls.Add(this.bRemove);
            this.tpgWeb.Controls.Add(this.bAdd);
            this.tpgWeb.Controls.Add(this.mtxbWeb);
            this.tpgWeb.Controls.Add(this.lbGSMCode);
            this.tpgWeb.Controls.Add(this.lsbWeb);
            resources.ApplyResources(this.tpgWeb, "tpgWeb");
            this.tpgWeb.Name = "tpgWeb";
            this.tpgWeb.UseVisualStyleBackColor = true;
            // 
            // bRemove
            // 
            this.SetHelpTextEnglish(this.bRemove, "");
            this.SetHelpTextPtBR(this.bRemove, "");
            resources.ApplyResources(this.bRemove, "bRemove");
            this.bRemove.Name = "bRemove";
            this.bRemove.UseVisualStyleBackColor = true;
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // bAdd
            // 
            this.SetHelpTextEnglish(this.bAdd, "");
            this.SetHelpTextPtBR(this.bAdd, "");
            resources.ApplyResources(this.bAdd, "bAdd");
            this.bAdd.Name = "bAdd";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // mtxbWeb
            // 
            resources.ApplyResources(this.mtxbWeb, "mtxbWeb");
            this.SetHelpTextEnglish(this.mtxbWeb, "");
            this.SetHelpTextPtBR(this.mtxbWeb, "");
            this.mtxbWeb.Name = "mtxbWeb";
            this.mtxbWeb.Click += new System.EventHandler(this.mtxbWeb_Click);
            this.mtxbWeb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mtxbWeb_KeyDown);
            // 
            // lbGSMCode
            // 
            resources.ApplyResources(this.lbGSMCode, "lbGSMCode");
            this.lbGSMCode.BackColor = System.Drawing.Color.Transparent;
            this.SetHelpTextEnglish(this.lbGSMCode, "");
            this.SetHelpTextPtBR(this.lbGSMCode, "");
            this.lbGSMCode.Name = "lbGSMCode";
            // 
            // lsbWeb
            // 
            this.lsbWeb.ContextMenuStrip = this.contextMenuStripPaste;
            resources.ApplyResources(this.lsbWeb, "lsbWeb");
            this.lsbWeb.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbWeb, "");
            this.SetHelpTextPtBR(this.lsbWeb, "");
            this.lsbWeb.MultiColumn = true;
            this.lsbWeb.Name = "lsbWeb";
            this.lsbWeb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lsbWeb.Sorted = true;
            // 
            // contextMenuStripPaste
            // 
            this.SetHelpTextEnglish(this.contextMenuStripPaste, "");
            this.SetHelpTextPtBR(this.contextMenuStripPaste, "");
            this.contextMenuStripPaste.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.colarListaToolStripMenuItem,
            this.toolStripSeparator1,
            this.apagarTudoToolStripMenuItem});
            this.contextMenuStripPaste.Name = "contextMenuStripPaste";
            resources.ApplyResources(this.contextMenuStripPaste, "contextMenuStripPaste");
            this.contextMenuStripPaste.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPaste_Opening);
            // 
            // colarListaToolStripMenuItem
            // 
            this.colarListaToolStripMenuItem.Name = "colarListaToolStripMenuItem";
            resources.ApplyResources(this.colarListaToolStripMenuItem, "colarListaToolStripMenuItem");
            this.colarListaToolStripMenuItem.Click += new System.EventHandler(this.colarListaToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // apagarTudoToolStripMenuItem
            // 
            this.apagarTudoToolStripMenuItem.Name = "apagarTudoToolStripMenuItem";
            resources.ApplyResources(this.apagarTudoToolStripMenuItem, "apagarTudoToolStripMenuItem");
            this.apagarTudoToolStripMenuItem.Click += new System.EventHandler(this.apagarTudoToolStripMenuItem_Click);
            // 
            // tpgPC
            // 
            this.tpgPC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpgPC.Controls.Add(this.dgItemsPC);
            this.tpgPC.Controls.Add(this.bPCRemove);
            this.tpgPC.Controls.Add(this.bPCAdd);
            resources.ApplyResources(this.tpgPC, "tpgPC");
            this.tpgPC.Name = "tpgPC";
            this.tpgPC.UseVisualStyleBackColor = true;
            // 
            // dgItemsPC
            // 
            this.dgItemsPC.AllowDrop = true;
            this.dgItemsPC.AllowUserToAddRows = false;
            this.dgItemsPC.AllowUserToDeleteRows = false;
            this.dgItemsPC.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgItemsPC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItemsPC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colDirectory});
            this.SetHelpTextEnglish(this.dgItemsPC, "");
            this.SetHelpTextPtBR(this.dgItemsPC, "");
            resources.ApplyResources(this.dgItemsPC, "dgItemsPC");
            this.dgItemsPC.Name = "dgItemsPC";
            this.dgItemsPC.ReadOnly = true;
            this.dgItemsPC.RowHeadersVisible = false;
            this.dgItemsPC.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItemsPC.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgItemsPC_DragDrop);
            this.dgItemsPC.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgItemsPC_DragEnter);
            // 
            // colID
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colID.DefaultCellStyle = dataGridViewCellStyle1;
            this.colID.FillWeight = 50F;
            resources.ApplyResources(this.colID, "colID");
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            // 
            // colDirectory
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colDirectory.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colDirectory, "colDirectory");
            this.colDirectory.Name = "colDirectory";
            this.colDirectory.ReadOnly = true;
            // 
            // bPCRemove
            // 
            this.SetHelpTextEnglish(this.bPCRemove, "");
            this.SetHelpTextPtBR(this.bPCRemove, "");
            this.bPCRemove.Image = global::GEAP.Properties.Resources.DeleteItem;
            resources.ApplyResources(this.bPCRemove, "bPCRemove");
            this.bPCRemove.Name = "bPCRemove";
            this.bPCRemove.UseVisualStyleBackColor = true;
            this.bPCRemove.Click += new System.EventHandler(this.bPCRemove_Click);
            // 
            // bPCAdd
            // 
            this.SetHelpTextEnglish(this.bPCAdd, "");
            this.SetHelpTextPtBR(this.bPCAdd, "");
            this.bPCAdd.Image = global::GEAP.Properties.Resources.OpenFile;
            resources.ApplyResources(this.bPCAdd, "bPCAdd");
            this.bPCAdd.Name = "bPCAdd";
            this.bPCAdd.UseVisualStyleBackColor = true;
            this.bPCAdd.Click += new System.EventHandler(this.bPCAdd_Click);
            // 
            // tpgLib
            // 
            this.tpgLib.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpgLib.Controls.Add(this.libGeoTreeView);
            resources.ApplyResources(this.tpgLib, "tpgLib");
            this.tpgLib.Name = "tpgLib";
            this.tpgLib.UseVisualStyleBackColor = true;
            // 
            // libGeoTreeView
            // 
            this.libGeoTreeView.CheckBoxes = true;
            this.libGeoTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.SetHelpTextEnglish(this.libGeoTreeView, "");
            this.SetHelpTextPtBR(this.libGeoTreeView, "");
            this.libGeoTreeView.HideSelection = false;
            resources.ApplyResources(this.libGeoTreeView, "libGeoTreeView");
            this.libGeoTreeView.Name = "libGeoTreeView";
            this.libGeoTreeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.libGeoTreeView_BeforeCheck);
            this.libGeoTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.libGeoTreeView_AfterCheck);
            // 
            // imglsTabControl
            // 
            this.imglsTabControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsTabControl.ImageStream")));
            this.imglsTabControl.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsTabControl.Images.SetKeyName(0, "Web Unchecked.png");
            this.imglsTabControl.Images.SetKeyName(1, "PC Unchecked.png");
            this.imglsTabControl.Images.SetKeyName(2, "Lib Unchecked.png");
            this.imglsTabControl.Images.SetKeyName(3, "Web.png");
            this.imglsTabControl.Images.SetKeyName(4, "PC.png");
            this.imglsTabControl.Images.SetKeyName(5, "Lib.png");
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
            // bLoad
            // 
            this.bLoad.BorderColorBlendType = GEAP.ButtonForPages.BlendType.Darken;
            this.bLoad.BorderColorChecked = System.Drawing.Color.LightGreen;
            this.bLoad.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bLoad.BorderColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bLoad.BorderColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bLoad.BorderColorPushed = System.Drawing.Color.Gray;
            this.bLoad.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            resources.ApplyResources(this.bLoad, "bLoad");
            this.bLoad.FillWithBorderTemplate = true;
            this.bLoad.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bLoad, "Initiates pre-analysis");
            this.SetHelpTextPtBR(this.bLoad, "Clique para iniciar pré-análise");
            this.bLoad.Name = "bLoad";
            this.bLoad.NewPageShortTitle.English = "Overview";
            this.bLoad.NewPageShortTitle.Portuguese = "Geral";
            this.bLoad.NewPageTitle.English = "Overview";
            this.bLoad.NewPageTitle.Portuguese = "Visão Geral";
            this.bLoad.PageChangeActive = true;
            this.bLoad.PageChangeType = typeof(GEAP.AnalysisOverview);
            this.bLoad.PagesBefore = 0;
            this.bLoad.ShowBordersIfFocused = true;
            this.bLoad.Transparency = 0;
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.SettingPage += new System.EventHandler<PageChangeEventArgs>(this.bLoad_SettingPage);
            // 
            // PreAnalysisSamples
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.bOptions);
            this.Controls.Add(this.tabControlSamples);
            this.Controls.Add(this.lbLoadMethod);
            this.Controls.Add(this.bLoad);
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.lbOptions);
            this.Controls.Add(this.lbHeader);
            this.Name = "PreAnalysisSamples";
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.gbGetRaw.ResumeLayout(false);
            this.gbGetGPL.ResumeLayout(false);
            this.tabControlSamples.ResumeLayout(false);
            this.tpgWeb.ResumeLayout(false);
            this.tpgWeb.PerformLayout();
            this.contextMenuStripPaste.ResumeLayout(false);
            this.tpgPC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgItemsPC)).EndInit();
            this.tpgLib.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelOptions;
        private ButtonForPages bLoad;
        private System.Windows.Forms.CheckBox chbGetRaw;
        private System.Windows.Forms.CheckBox chbGetGPL;
        private System.Windows.Forms.GroupBox gbGetRaw;
        private System.Windows.Forms.RadioButton rbGetAnnotLib;
        private System.Windows.Forms.RadioButton rbGetAnnotWeb;
        private System.Windows.Forms.RadioButton rbGetAnnotPC;
        private System.Windows.Forms.GroupBox gbGetGPL;
        private System.Windows.Forms.RadioButton rbGetGPLLib;
        private System.Windows.Forms.RadioButton rbGetGPLPC;
        private System.Windows.Forms.RadioButton rbGetGPLWeb;
        private System.Windows.Forms.Label lbOptions;
        private System.Windows.Forms.Label lbHeader;
        private System.Windows.Forms.Label lbLoadMethod;
        private System.Windows.Forms.ImageList imglsPCSmall;
        private System.Windows.Forms.ImageList imglsLibSmall;
        private System.Windows.Forms.ImageList imglsWebSmall;
        private System.Windows.Forms.TabControl tabControlSamples;
        private System.Windows.Forms.TabPage tpgWeb;
        private System.Windows.Forms.TabPage tpgPC;
        private System.Windows.Forms.TabPage tpgLib;
        private System.Windows.Forms.ImageList imglsTabControl;
        private System.Windows.Forms.ListBox lsbWeb;
        private System.Windows.Forms.Button bRemove;
        private System.Windows.Forms.Button bAdd;
        private System.Windows.Forms.MaskedTextBox mtxbWeb;
        private System.Windows.Forms.Label lbGSMCode;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPaste;
        private System.Windows.Forms.ToolStripMenuItem colarListaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem apagarTudoToolStripMenuItem;
        private System.Windows.Forms.Button bPCAdd;
        private System.Windows.Forms.DataGridView dgItemsPC;
        private System.Windows.Forms.Button bPCRemove;
        private System.Windows.Forms.Button bOptions;
        private LibGeoTreeView libGeoTreeView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDirectory;
    }
}
