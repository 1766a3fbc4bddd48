using GeapSDK.Language;

namespace TypeCheckerCore
{
    partial class TypeCheckerMainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpgChecker = new System.Windows.Forms.TabPage();
            this.tpgTreatment = new System.Windows.Forms.TabPage();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbFile = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tssGeap = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTest = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbCompile = new System.Windows.Forms.ToolStripMenuItem();
            this.tssBlocks = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAddAction = new System.Windows.Forms.ToolStripButton();
            this.tsbAddTest = new System.Windows.Forms.ToolStripButton();
            this.tsbAddLoop = new System.Windows.Forms.ToolStripButton();
            this.tssEdit = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbRemove = new System.Windows.Forms.ToolStripButton();
            this.tsbUp = new System.Windows.Forms.ToolStripButton();
            this.tsbDown = new System.Windows.Forms.ToolStripButton();
            this.lbName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lbID = new System.Windows.Forms.Label();
            this.lbExtension = new System.Windows.Forms.Label();
            this.txtExtension = new System.Windows.Forms.TextBox();
            this.chkExtensionFiles = new System.Windows.Forms.CheckBox();
            this.chkNoExtension = new System.Windows.Forms.CheckBox();
            this.chkDirectories = new System.Windows.Forms.CheckBox();
            this.lbInfoType = new System.Windows.Forms.Label();
            this.cmbInfoType = new System.Windows.Forms.ComboBox();
            this.lbDataSource = new System.Windows.Forms.Label();
            this.cmbDataSource = new System.Windows.Forms.ComboBox();
            this.lbVariables = new System.Windows.Forms.Label();
            this.bVariables = new System.Windows.Forms.Button();
            this.lbDependencies = new System.Windows.Forms.Label();
            this.bDependencies = new System.Windows.Forms.Button();
            this.lbPriority = new System.Windows.Forms.Label();
            this.nudPriority = new System.Windows.Forms.NumericUpDown();
            this.treeView = new System.Windows.Forms.TreeView();
            this.rtbInspector = new TypeChecker.RichTextBoxEx();
            this.chkTreatment = new System.Windows.Forms.CheckBox();
            this.pnlTreatment = new System.Windows.Forms.Panel();
            this.lstTreatments = new System.Windows.Forms.ListBox();
            this.bAddTreatment = new System.Windows.Forms.Button();
            this.bRemoveTreatment = new System.Windows.Forms.Button();
            this.pnlTreatmentData = new System.Windows.Forms.Panel();
            this.lbTreatName = new System.Windows.Forms.Label();
            this.txtTreatName = new System.Windows.Forms.TextBox();
            this.lbTreatID = new System.Windows.Forms.Label();
            this.txtTreatID = new System.Windows.Forms.TextBox();
            this.lbInput = new System.Windows.Forms.Label();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.lbOutput = new System.Windows.Forms.Label();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.lbScript = new System.Windows.Forms.Label();
            this.txtScript = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.tpgChecker.SuspendLayout();
            this.tpgTreatment.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPriority)).BeginInit();
            this.pnlTreatment.SuspendLayout();
            this.pnlTreatmentData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgChecker);
            this.tabControl.Controls.Add(this.tpgTreatment);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(634, 461);
            this.tabControl.TabIndex = 0;
            // 
            // tpgChecker
            // 
            this.tpgChecker.Controls.Add(this.toolStrip);
            this.tpgChecker.Controls.Add(this.lbName);
            this.tpgChecker.Controls.Add(this.txtName);
            this.tpgChecker.Controls.Add(this.lbID);
            this.tpgChecker.Controls.Add(this.lbExtension);
            this.tpgChecker.Controls.Add(this.txtExtension);
            this.tpgChecker.Controls.Add(this.chkExtensionFiles);
            this.tpgChecker.Controls.Add(this.chkNoExtension);
            this.tpgChecker.Controls.Add(this.chkDirectories);
            this.tpgChecker.Controls.Add(this.lbInfoType);
            this.tpgChecker.Controls.Add(this.cmbInfoType);
            this.tpgChecker.Controls.Add(this.lbDataSource);
            this.tpgChecker.Controls.Add(this.cmbDataSource);
            this.tpgChecker.Controls.Add(this.lbVariables);
            this.tpgChecker.Controls.Add(this.bVariables);
            this.tpgChecker.Controls.Add(this.lbDependencies);
            this.tpgChecker.Controls.Add(this.bDependencies);
            this.tpgChecker.Controls.Add(this.lbPriority);
            this.tpgChecker.Controls.Add(this.nudPriority);
            this.tpgChecker.Controls.Add(this.treeView);
            this.tpgChecker.Controls.Add(this.rtbInspector);
            this.tpgChecker.Location = new System.Drawing.Point(4, 22);
            this.tpgChecker.Name = "tpgChecker";
            this.tpgChecker.Size = new System.Drawing.Size(626, 435);
            this.tpgChecker.TabIndex = 0;
            this.tpgChecker.Text = LanguageManaging.Eng("Verificador", "Checker");
            this.tpgChecker.UseVisualStyleBackColor = true;
            // 
            // toolStrip
            // 
            this.toolStrip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFile,
            this.tssBlocks,
            this.tsbAddAction,
            this.tsbAddTest,
            this.tsbAddLoop,
            this.tssEdit,
            this.tsbEdit,
            this.tsbRemove,
            this.tsbUp,
            this.tsbDown});
            this.toolStrip.AutoSize = false;
            this.toolStrip.Location = new System.Drawing.Point(176, 6);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(438, 25);
            this.toolStrip.TabIndex = 20;
            // 
            // tsbFile
            // 
            this.tsbFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.tssGeap,
            this.tsbTest,
            this.tsbCompile});
            this.tsbFile.Name = "tsbFile";
            this.tsbFile.Text = LanguageManaging.Eng("Arquivo", "File");
            // 
            // tsbNew
            // 
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.tsbNew.Text = LanguageManaging.Eng("Novo", "New");
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.tsbOpen.Text = LanguageManaging.Eng("Abrir...", "Open...");
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.tsbSave.Text = LanguageManaging.Eng("Salvar", "Save");
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tssGeap
            // 
            this.tssGeap.Name = "tssGeap";
            this.tssGeap.Visible = false;
            // 
            // tsbTest
            // 
            this.tsbTest.Name = "tsbTest";
            this.tsbTest.Text = LanguageManaging.Eng("Testar em arquivos...", "Test on files...");
            this.tsbTest.Visible = false;
            this.tsbTest.Click += new System.EventHandler(this.tsbTest_Click);
            // 
            // tsbCompile
            // 
            this.tsbCompile.Name = "tsbCompile";
            this.tsbCompile.Text = LanguageManaging.Eng("Compilar para o GEAP", "Compile for GEAP");
            this.tsbCompile.Visible = false;
            this.tsbCompile.Click += new System.EventHandler(this.tsbCompile_Click);
            // 
            // tssBlocks
            // 
            this.tssBlocks.Name = "tssBlocks";
            // 
            // tsbAddAction
            // 
            this.tsbAddAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAddAction.Name = "tsbAddAction";
            this.tsbAddAction.Text = LanguageManaging.Eng("+ Ação", "+ Action");
            this.tsbAddAction.Click += new System.EventHandler(this.tsbAddAction_Click);
            // 
            // tsbAddTest
            // 
            this.tsbAddTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAddTest.Name = "tsbAddTest";
            this.tsbAddTest.Text = LanguageManaging.Eng("+ Condição", "+ Condition");
            this.tsbAddTest.Click += new System.EventHandler(this.tsbAddTest_Click);
            // 
            // tsbAddLoop
            // 
            this.tsbAddLoop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAddLoop.Name = "tsbAddLoop";
            this.tsbAddLoop.Text = LanguageManaging.Eng("+ Fluxo", "+ Loop");
            this.tsbAddLoop.Click += new System.EventHandler(this.tsbAddLoop_Click);
            // 
            // tssEdit
            // 
            this.tssEdit.Name = "tssEdit";
            // 
            // tsbEdit
            // 
            this.tsbEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Text = LanguageManaging.Eng("Editar", "Edit");
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsbRemove
            // 
            this.tsbRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Text = LanguageManaging.Eng("Remover", "Remove");
            this.tsbRemove.Click += new System.EventHandler(this.tsbRemove_Click);
            // 
            // tsbUp
            // 
            this.tsbUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbUp.Name = "tsbUp";
            this.tsbUp.Text = "▲";
            this.tsbUp.ToolTipText = LanguageManaging.Eng("Mover para cima", "Move up");
            this.tsbUp.Click += new System.EventHandler(this.tsbUp_Click);
            // 
            // tsbDown
            // 
            this.tsbDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDown.Name = "tsbDown";
            this.tsbDown.Text = "▼";
            this.tsbDown.ToolTipText = LanguageManaging.Eng("Mover para baixo", "Move down");
            this.tsbDown.Click += new System.EventHandler(this.tsbDown_Click);
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(4, 10);
            this.lbName.Name = "lbName";
            this.lbName.Text = LanguageManaging.Eng("Nome:", "Name:");
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(4, 26);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(144, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lbID
            // 
            this.lbID.AutoEllipsis = true;
            this.lbID.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lbID.Location = new System.Drawing.Point(4, 52);
            this.lbID.Name = "lbID";
            this.lbID.Size = new System.Drawing.Size(144, 16);
            // 
            // lbExtension
            // 
            this.lbExtension.AutoSize = true;
            this.lbExtension.Location = new System.Drawing.Point(4, 94);
            this.lbExtension.Name = "lbExtension";
            this.lbExtension.Text = LanguageManaging.Eng("Extensão (separe com ';'):", "Extension (separate with ';'):");
            // 
            // txtExtension
            // 
            this.txtExtension.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtExtension.Location = new System.Drawing.Point(4, 110);
            this.txtExtension.Name = "txtExtension";
            this.txtExtension.Size = new System.Drawing.Size(144, 20);
            this.txtExtension.TabIndex = 2;
            this.txtExtension.TextChanged += new System.EventHandler(this.properties_Changed);
            // 
            // chkExtensionFiles
            // 
            this.chkExtensionFiles.AutoSize = true;
            this.chkExtensionFiles.Location = new System.Drawing.Point(4, 136);
            this.chkExtensionFiles.Name = "chkExtensionFiles";
            this.chkExtensionFiles.TabIndex = 3;
            this.chkExtensionFiles.Text = LanguageManaging.Eng("Com a extensão", "With the extension");
            this.chkExtensionFiles.CheckedChanged += new System.EventHandler(this.properties_Changed);
            // 
            // chkNoExtension
            // 
            this.chkNoExtension.AutoSize = true;
            this.chkNoExtension.Location = new System.Drawing.Point(4, 158);
            this.chkNoExtension.Name = "chkNoExtension";
            this.chkNoExtension.TabIndex = 4;
            this.chkNoExtension.Text = LanguageManaging.Eng("Sem extensão", "No extension");
            this.chkNoExtension.CheckedChanged += new System.EventHandler(this.properties_Changed);
            // 
            // chkDirectories
            // 
            this.chkDirectories.AutoSize = true;
            this.chkDirectories.Location = new System.Drawing.Point(4, 180);
            this.chkDirectories.Name = "chkDirectories";
            this.chkDirectories.TabIndex = 5;
            this.chkDirectories.Text = LanguageManaging.Eng("Diretório", "Directory");
            this.chkDirectories.CheckedChanged += new System.EventHandler(this.properties_Changed);
            // 
            // lbInfoType
            // 
            this.lbInfoType.AutoSize = true;
            this.lbInfoType.Location = new System.Drawing.Point(4, 210);
            this.lbInfoType.Name = "lbInfoType";
            this.lbInfoType.Text = LanguageManaging.Eng("Tipo de informação:", "Information type:");
            // 
            // cmbInfoType
            // 
            this.cmbInfoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInfoType.Location = new System.Drawing.Point(4, 226);
            this.cmbInfoType.Name = "cmbInfoType";
            this.cmbInfoType.Size = new System.Drawing.Size(144, 21);
            this.cmbInfoType.TabIndex = 6;
            this.cmbInfoType.SelectedIndexChanged += new System.EventHandler(this.properties_Changed);
            // 
            // lbDataSource
            // 
            this.lbDataSource.AutoSize = true;
            this.lbDataSource.Location = new System.Drawing.Point(4, 250);
            this.lbDataSource.Name = "lbDataSource";
            this.lbDataSource.Text = LanguageManaging.Eng("Fonte dos dados:", "Data source:");
            // 
            // cmbDataSource
            // 
            this.cmbDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataSource.Location = new System.Drawing.Point(4, 266);
            this.cmbDataSource.Name = "cmbDataSource";
            this.cmbDataSource.Size = new System.Drawing.Size(144, 21);
            this.cmbDataSource.TabIndex = 7;
            this.cmbDataSource.SelectedIndexChanged += new System.EventHandler(this.properties_Changed);
            // 
            // lbVariables
            // 
            this.lbVariables.AutoSize = true;
            this.lbVariables.Location = new System.Drawing.Point(4, 290);
            this.lbVariables.Name = "lbVariables";
            this.lbVariables.Text = LanguageManaging.Eng("Variáveis locais:", "Local variables:");
            // 
            // bVariables
            // 
            this.bVariables.Location = new System.Drawing.Point(4, 306);
            this.bVariables.Name = "bVariables";
            this.bVariables.Size = new System.Drawing.Size(144, 23);
            this.bVariables.TabIndex = 8;
            this.bVariables.Text = LanguageManaging.Eng("Editar...", "Edit...");
            this.bVariables.UseVisualStyleBackColor = true;
            this.bVariables.Click += new System.EventHandler(this.bVariables_Click);
            // 
            // lbDependencies
            // 
            this.lbDependencies.AutoSize = true;
            this.lbDependencies.Location = new System.Drawing.Point(4, 338);
            this.lbDependencies.Name = "lbDependencies";
            this.lbDependencies.Text = LanguageManaging.Eng("Dependências:", "Dependencies:");
            // 
            // bDependencies
            // 
            this.bDependencies.Location = new System.Drawing.Point(4, 354);
            this.bDependencies.Name = "bDependencies";
            this.bDependencies.Size = new System.Drawing.Size(144, 23);
            this.bDependencies.TabIndex = 9;
            this.bDependencies.Text = LanguageManaging.Eng("Editar...", "Edit...");
            this.bDependencies.UseVisualStyleBackColor = true;
            this.bDependencies.Click += new System.EventHandler(this.bDependencies_Click);
            // 
            // lbPriority
            // 
            this.lbPriority.AutoSize = true;
            this.lbPriority.Location = new System.Drawing.Point(6, 388);
            this.lbPriority.Name = "lbPriority";
            this.lbPriority.Text = LanguageManaging.Eng("Prioridade:", "Check priority:");
            // 
            // nudPriority
            // 
            this.nudPriority.Location = new System.Drawing.Point(6, 404);
            this.nudPriority.Maximum = 1000;
            this.nudPriority.Minimum = 1;
            this.nudPriority.Name = "nudPriority";
            this.nudPriority.Size = new System.Drawing.Size(141, 20);
            this.nudPriority.TabIndex = 10;
            this.nudPriority.Value = 1;
            this.nudPriority.ValueChanged += new System.EventHandler(this.properties_Changed);
            // 
            // treeView
            // 
            this.treeView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(176, 35);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(438, 257);
            this.treeView.TabIndex = 21;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
            // 
            // rtbInspector
            // 
            this.rtbInspector.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rtbInspector.BackColor = System.Drawing.SystemColors.Control;
            this.rtbInspector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbInspector.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbInspector.Location = new System.Drawing.Point(176, 307);
            this.rtbInspector.Name = "rtbInspector";
            this.rtbInspector.ReadOnly = true;
            this.rtbInspector.Size = new System.Drawing.Size(438, 110);
            this.rtbInspector.TabIndex = 22;
            this.rtbInspector.Text = "";
            this.rtbInspector.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbInspector_LinkClicked);
            // 
            // tpgTreatment
            // 
            this.tpgTreatment.Controls.Add(this.chkTreatment);
            this.tpgTreatment.Controls.Add(this.pnlTreatment);
            this.tpgTreatment.Location = new System.Drawing.Point(4, 22);
            this.tpgTreatment.Name = "tpgTreatment";
            this.tpgTreatment.Size = new System.Drawing.Size(626, 435);
            this.tpgTreatment.TabIndex = 1;
            this.tpgTreatment.Text = LanguageManaging.Eng("Tratamento", "Treatment");
            this.tpgTreatment.UseVisualStyleBackColor = true;
            // 
            // chkTreatment
            // 
            this.chkTreatment.AutoSize = true;
            this.chkTreatment.Location = new System.Drawing.Point(176, 29);
            this.chkTreatment.Name = "chkTreatment";
            this.chkTreatment.TabIndex = 0;
            this.chkTreatment.Text = LanguageManaging.Eng("Ativar tratamento", "Enable treatment");
            this.chkTreatment.CheckedChanged += new System.EventHandler(this.chkTreatment_CheckedChanged);
            // 
            // pnlTreatment
            // 
            this.pnlTreatment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlTreatment.Controls.Add(this.lstTreatments);
            this.pnlTreatment.Controls.Add(this.bAddTreatment);
            this.pnlTreatment.Controls.Add(this.bRemoveTreatment);
            this.pnlTreatment.Controls.Add(this.pnlTreatmentData);
            this.pnlTreatment.Location = new System.Drawing.Point(173, 52);
            this.pnlTreatment.Name = "pnlTreatment";
            this.pnlTreatment.Size = new System.Drawing.Size(445, 375);
            this.pnlTreatment.TabIndex = 1;
            // 
            // lstTreatments
            // 
            this.lstTreatments.IntegralHeight = false;
            this.lstTreatments.Location = new System.Drawing.Point(0, 4);
            this.lstTreatments.Name = "lstTreatments";
            this.lstTreatments.Size = new System.Drawing.Size(144, 128);
            this.lstTreatments.TabIndex = 0;
            this.lstTreatments.SelectedIndexChanged += new System.EventHandler(this.lstTreatments_SelectedIndexChanged);
            // 
            // bAddTreatment
            // 
            this.bAddTreatment.Location = new System.Drawing.Point(0, 136);
            this.bAddTreatment.Name = "bAddTreatment";
            this.bAddTreatment.Size = new System.Drawing.Size(70, 23);
            this.bAddTreatment.TabIndex = 1;
            this.bAddTreatment.Text = LanguageManaging.Eng("Adicionar", "Add");
            this.bAddTreatment.UseVisualStyleBackColor = true;
            this.bAddTreatment.Click += new System.EventHandler(this.bAddTreatment_Click);
            // 
            // bRemoveTreatment
            // 
            this.bRemoveTreatment.Location = new System.Drawing.Point(74, 136);
            this.bRemoveTreatment.Name = "bRemoveTreatment";
            this.bRemoveTreatment.Size = new System.Drawing.Size(70, 23);
            this.bRemoveTreatment.TabIndex = 2;
            this.bRemoveTreatment.Text = LanguageManaging.Eng("Remover", "Remove");
            this.bRemoveTreatment.UseVisualStyleBackColor = true;
            this.bRemoveTreatment.Click += new System.EventHandler(this.bRemoveTreatment_Click);
            // 
            // pnlTreatmentData
            // 
            this.pnlTreatmentData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlTreatmentData.Controls.Add(this.lbTreatName);
            this.pnlTreatmentData.Controls.Add(this.txtTreatName);
            this.pnlTreatmentData.Controls.Add(this.lbTreatID);
            this.pnlTreatmentData.Controls.Add(this.txtTreatID);
            this.pnlTreatmentData.Controls.Add(this.lbInput);
            this.pnlTreatmentData.Controls.Add(this.txtInput);
            this.pnlTreatmentData.Controls.Add(this.lbOutput);
            this.pnlTreatmentData.Controls.Add(this.txtOutput);
            this.pnlTreatmentData.Controls.Add(this.lbScript);
            this.pnlTreatmentData.Controls.Add(this.txtScript);
            this.pnlTreatmentData.Location = new System.Drawing.Point(156, 0);
            this.pnlTreatmentData.Name = "pnlTreatmentData";
            this.pnlTreatmentData.Size = new System.Drawing.Size(289, 375);
            this.pnlTreatmentData.TabIndex = 3;
            // 
            // lbTreatName
            // 
            this.lbTreatName.AutoSize = true;
            this.lbTreatName.Location = new System.Drawing.Point(0, 4);
            this.lbTreatName.Name = "lbTreatName";
            this.lbTreatName.Text = LanguageManaging.Eng("Nome:", "Name:");
            // 
            // txtTreatName
            // 
            this.txtTreatName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtTreatName.Location = new System.Drawing.Point(0, 20);
            this.txtTreatName.Name = "txtTreatName";
            this.txtTreatName.Size = new System.Drawing.Size(285, 20);
            this.txtTreatName.TabIndex = 0;
            this.txtTreatName.TextChanged += new System.EventHandler(this.treatment_Changed);
            // 
            // lbTreatID
            // 
            this.lbTreatID.AutoSize = true;
            this.lbTreatID.Location = new System.Drawing.Point(0, 46);
            this.lbTreatID.Name = "lbTreatID";
            this.lbTreatID.Text = "ID:";
            // 
            // txtTreatID
            // 
            this.txtTreatID.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtTreatID.Location = new System.Drawing.Point(0, 62);
            this.txtTreatID.Name = "txtTreatID";
            this.txtTreatID.Size = new System.Drawing.Size(285, 20);
            this.txtTreatID.TabIndex = 1;
            this.txtTreatID.TextChanged += new System.EventHandler(this.treatment_Changed);
            // 
            // lbInput
            // 
            this.lbInput.AutoSize = true;
            this.lbInput.Location = new System.Drawing.Point(0, 88);
            this.lbInput.Name = "lbInput";
            this.lbInput.Text = LanguageManaging.Eng("Objeto R de entrada:", "R input object:");
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(0, 104);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(138, 20);
            this.txtInput.TabIndex = 2;
            this.txtInput.TextChanged += new System.EventHandler(this.treatment_Changed);
            // 
            // lbOutput
            // 
            this.lbOutput.AutoSize = true;
            this.lbOutput.Location = new System.Drawing.Point(146, 88);
            this.lbOutput.Name = "lbOutput";
            this.lbOutput.Text = LanguageManaging.Eng("Objeto R de saída:", "R output object:");
            // 
            // txtOutput
            // 
            this.txtOutput.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtOutput.Location = new System.Drawing.Point(146, 104);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(138, 20);
            this.txtOutput.TabIndex = 3;
            this.txtOutput.TextChanged += new System.EventHandler(this.treatment_Changed);
            // 
            // lbScript
            // 
            this.lbScript.AutoSize = true;
            this.lbScript.Location = new System.Drawing.Point(0, 130);
            this.lbScript.Name = "lbScript";
            this.lbScript.Text = LanguageManaging.Eng("Script R (arquivos em 'inputFiles'):", "R script (files in 'inputFiles'):");
            // 
            // txtScript
            // 
            this.txtScript.AcceptsReturn = true;
            this.txtScript.AcceptsTab = true;
            this.txtScript.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtScript.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.txtScript.Location = new System.Drawing.Point(0, 146);
            this.txtScript.Multiline = true;
            this.txtScript.Name = "txtScript";
            this.txtScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtScript.Size = new System.Drawing.Size(285, 225);
            this.txtScript.TabIndex = 4;
            this.txtScript.WordWrap = false;
            this.txtScript.TextChanged += new System.EventHandler(this.treatment_Changed);
            // 
            // TypeCheckerMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 461);
            this.Controls.Add(this.tabControl);
            this.MinimumSize = new System.Drawing.Size(650, 500);
            this.Name = "TypeCheckerMainForm";
            this.Text = "TypeChecker";
            this.tabControl.ResumeLayout(false);
            this.tpgChecker.ResumeLayout(false);
            this.tpgChecker.PerformLayout();
            this.tpgTreatment.ResumeLayout(false);
            this.tpgTreatment.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPriority)).EndInit();
            this.pnlTreatment.ResumeLayout(false);
            this.pnlTreatmentData.ResumeLayout(false);
            this.pnlTreatmentData.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.TabControl tabControl;
        protected System.Windows.Forms.TabPage tpgChecker;
        protected System.Windows.Forms.TabPage tpgTreatment;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton tsbFile;
        private System.Windows.Forms.ToolStripMenuItem tsbNew;
        private System.Windows.Forms.ToolStripMenuItem tsbOpen;
        private System.Windows.Forms.ToolStripMenuItem tsbSave;
        private System.Windows.Forms.ToolStripSeparator tssGeap;
        private System.Windows.Forms.ToolStripMenuItem tsbTest;
        private System.Windows.Forms.ToolStripMenuItem tsbCompile;
        private System.Windows.Forms.ToolStripSeparator tssBlocks;
        private System.Windows.Forms.ToolStripButton tsbAddAction;
        private System.Windows.Forms.ToolStripButton tsbAddTest;
        private System.Windows.Forms.ToolStripButton tsbAddLoop;
        private System.Windows.Forms.ToolStripSeparator tssEdit;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbRemove;
        private System.Windows.Forms.ToolStripButton tsbUp;
        private System.Windows.Forms.ToolStripButton tsbDown;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lbID;
        private System.Windows.Forms.Label lbExtension;
        private System.Windows.Forms.TextBox txtExtension;
        private System.Windows.Forms.CheckBox chkExtensionFiles;
        private System.Windows.Forms.CheckBox chkNoExtension;
        private System.Windows.Forms.CheckBox chkDirectories;
        private System.Windows.Forms.Label lbInfoType;
        private System.Windows.Forms.ComboBox cmbInfoType;
        private System.Windows.Forms.Label lbDataSource;
        private System.Windows.Forms.ComboBox cmbDataSource;
        private System.Windows.Forms.Label lbVariables;
        private System.Windows.Forms.Button bVariables;
        private System.Windows.Forms.Label lbDependencies;
        private System.Windows.Forms.Button bDependencies;
        private System.Windows.Forms.Label lbPriority;
        private System.Windows.Forms.NumericUpDown nudPriority;
        private System.Windows.Forms.TreeView treeView;
        private TypeChecker.RichTextBoxEx rtbInspector;
        private System.Windows.Forms.CheckBox chkTreatment;
        private System.Windows.Forms.Panel pnlTreatment;
        private System.Windows.Forms.ListBox lstTreatments;
        private System.Windows.Forms.Button bAddTreatment;
        private System.Windows.Forms.Button bRemoveTreatment;
        private System.Windows.Forms.Panel pnlTreatmentData;
        private System.Windows.Forms.Label lbTreatName;
        private System.Windows.Forms.TextBox txtTreatName;
        private System.Windows.Forms.Label lbTreatID;
        private System.Windows.Forms.TextBox txtTreatID;
        private System.Windows.Forms.Label lbInput;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Label lbOutput;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Label lbScript;
        private System.Windows.Forms.TextBox txtScript;
    }
}
