namespace GEAP
{
    partial class ResultsQualityMetrics
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Private Controls:
        private System.Windows.Forms.Label lbOverview;
        private System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.Button bCopy;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpgSec1;
        private System.Windows.Forms.TabPage tpgSec2;
        private System.Windows.Forms.TabPage tpgSec3;
        private System.Windows.Forms.TabPage tpgSec4;
        private System.Windows.Forms.Label lbSec1;
        private System.Windows.Forms.Label lbSec2;
        private System.Windows.Forms.Label lbSec3;
        private System.Windows.Forms.Label lbSec4;
        private MetaPictureBox mpbFig12;
        private MetaPictureBox mpbFig13;
        private MetaPictureBox mpbFig11;
        private System.Windows.Forms.Label lbImg12;
        private System.Windows.Forms.Label lbImg13;
        private System.Windows.Forms.Label lbImg11;
        private System.Windows.Forms.Label lbImg22;
        private System.Windows.Forms.Label lbImg23;
        private System.Windows.Forms.Label lbImg21;
        private MetaPictureBox mpbFig22;
        private MetaPictureBox mpbFig23;
        private MetaPictureBox mpbFig21;
        private System.Windows.Forms.Label lbImg31;
        private System.Windows.Forms.Label lbImg32;
        private MetaPictureBox mpbFig31;
        private MetaPictureBox mpbFig32;
        private System.Windows.Forms.Label lbImg4;
        private MetaPictureBox mpbFig4;
        private System.Windows.Forms.ContextMenuStrip menuSaveProj;
        private System.Windows.Forms.ToolStripMenuItem projetoAtualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem novoProjetoToolStripMenuItem;
        private ExoticControls.SplitButton sbSaveProj;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colResult;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsQualityMetrics));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpgSec1 = new System.Windows.Forms.TabPage();
            this.lbImg12 = new System.Windows.Forms.Label();
            this.lbImg13 = new System.Windows.Forms.Label();
            this.lbImg11 = new System.Windows.Forms.Label();
            this.mpbFig12 = new GEAP.MetaPictureBox();
            this.mpbFig13 = new GEAP.MetaPictureBox();
            this.mpbFig11 = new GEAP.MetaPictureBox();
            this.lbSec1 = new System.Windows.Forms.Label();
            this.tpgSec2 = new System.Windows.Forms.TabPage();
            this.lbImg22 = new System.Windows.Forms.Label();
            this.lbImg23 = new System.Windows.Forms.Label();
            this.lbImg21 = new System.Windows.Forms.Label();
            this.lbSec2 = new System.Windows.Forms.Label();
            this.mpbFig22 = new GEAP.MetaPictureBox();
            this.mpbFig23 = new GEAP.MetaPictureBox();
            this.mpbFig21 = new GEAP.MetaPictureBox();
            this.tpgSec3 = new System.Windows.Forms.TabPage();
            this.lbImg32 = new System.Windows.Forms.Label();
            this.lbSec3 = new System.Windows.Forms.Label();
            this.lbImg31 = new System.Windows.Forms.Label();
            this.mpbFig32 = new GEAP.MetaPictureBox();
            this.mpbFig31 = new GEAP.MetaPictureBox();
            this.tpgSec4 = new System.Windows.Forms.TabPage();
            this.lbImg4 = new System.Windows.Forms.Label();
            this.lbSec4 = new System.Windows.Forms.Label();
            this.mpbFig4 = new GEAP.MetaPictureBox();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbOverview = new System.Windows.Forms.Label();
            this.bCopy = new System.Windows.Forms.Button();
            this.menuSaveProj = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.projetoAtualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.novoProjetoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sbSaveProj = new ExoticControls.SplitButton();
            this.tabControl.SuspendLayout();
            this.tpgSec1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig11)).BeginInit();
            this.tpgSec2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig21)).BeginInit();
            this.tpgSec3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig31)).BeginInit();
            this.tpgSec4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.menuSaveProj.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tpgSec1);
            this.tabControl.Controls.Add(this.tpgSec2);
            this.tabControl.Controls.Add(this.tpgSec3);
            this.tabControl.Controls.Add(this.tpgSec4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            // 
            // tpgSec1
            // 
            resources.ApplyResources(this.tpgSec1, "tpgSec1");
            this.tpgSec1.Controls.Add(this.lbImg12);
            this.tpgSec1.Controls.Add(this.lbImg13);
            this.tpgSec1.Controls.Add(this.lbImg11);
            this.tpgSec1.Controls.Add(this.mpbFig12);
            this.tpgSec1.Controls.Add(this.mpbFig13);
            this.tpgSec1.Controls.Add(this.mpbFig11);
            this.tpgSec1.Controls.Add(this.lbSec1);
            this.tpgSec1.Name = "tpgSec1";
            this.tpgSec1.UseVisualStyleBackColor = true;
            // 
            // lbImg12
            // 
            resources.ApplyResources(this.lbImg12, "lbImg12");
            this.SetHelpTextEnglish(this.lbImg12, resources.GetString("lbImg12.HelpText.English"));
            this.SetHelpTextPtBR(this.lbImg12, resources.GetString("lbImg12.HelpText.PtBR"));
            this.lbImg12.Name = "lbImg12";
            // 
            // lbImg13
            // 
            resources.ApplyResources(this.lbImg13, "lbImg13");
            this.SetHelpTextEnglish(this.lbImg13, resources.GetString("lbImg13.HelpText.English"));
            this.SetHelpTextPtBR(this.lbImg13, resources.GetString("lbImg13.HelpText.PtBR"));
            this.lbImg13.Name = "lbImg13";
            // 
            // lbImg11
            // 
            resources.ApplyResources(this.lbImg11, "lbImg11");
            this.SetHelpTextEnglish(this.lbImg11, resources.GetString("lbImg11.HelpText.English"));
            this.SetHelpTextPtBR(this.lbImg11, resources.GetString("lbImg11.HelpText.PtBR"));
            this.lbImg11.Name = "lbImg11";
            // 
            // mpbFig12
            // 
            resources.ApplyResources(this.mpbFig12, "mpbFig12");
            this.SetHelpTextEnglish(this.mpbFig12, resources.GetString("mpbFig12.HelpText.English"));
            this.SetHelpTextPtBR(this.mpbFig12, resources.GetString("mpbFig12.HelpText.PtBR"));
            this.mpbFig12.Name = "mpbFig12";
            this.mpbFig12.OriginalProportion = new System.Drawing.Size(0, 0);
            this.mpbFig12.PaintingMetaFile = null;
            this.mpbFig12.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
            this.mpbFig12.TabStop = false;
            this.mpbFig12.Click += new System.EventHandler(this.visualizeImage);
            // 
            // mpbFig13
            // 
            resources.ApplyResources(this.mpbFig13, "mpbFig13");
            this.SetHelpTextEnglish(this.mpbFig13, resources.GetString("mpbFig13.HelpText.English"));
            this.SetHelpTextPtBR(this.mpbFig13, resources.GetString("mpbFig13.HelpText.PtBR"));
            this.mpbFig13.Name = "mpbFig13";
            this.mpbFig13.OriginalProportion = new System.Drawing.Size(0, 0);
            this.mpbFig13.PaintingMetaFile = null;
            this.mpbFig13.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
            this.mpbFig13.TabStop = false;
            this.mpbFig13.Click += new System.EventHandler(this.visualizeImage);
            // 
            // mpbFig11
            // 
            resources.ApplyResources(this.mpbFig11, "mpbFig11");
            this.SetHelpTextEnglish(this.mpbFig11, resources.GetString("mpbFig11.HelpText.English"));
            this.SetHelpTextPtBR(this.mpbFig11, resources.GetString("mpbFig11.HelpText.PtBR"));
            this.mpbFig11.Name = "mpbFig11";
            this.mpbFig11.OriginalProportion = new System.Drawing.Size(0, 0);
            this.mpbFig11.PaintingMetaFile = null;
            this.mpbFig11.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
            this.mpbFig11.TabStop = false;
            this.mpbFig11.Click += new System.EventHandler(this.visualizeImage);
            // 
            // lbSec1
            // 
            resources.ApplyResources(this.lbSec1, "lbSec1");
            this.SetHelpTextEnglish(this.lbSec1, resources.GetString("lbSec1.HelpText.English"));
            this.SetHelpTextPtBR(this.lbSec1, resources.GetString("lbSec1.HelpText.PtBR"));
            this.lbSec1.Name = "lbSec1";
            // 
            // tpgSec2
            // 
            resources.ApplyResources(this.tpgSec2, "tpgSec2");
            this.tpgSec2.Controls.Add(this.lbImg22);
            this.tpgSec2.Controls.Add(this.lbImg23);
            this.tpgSec2.Controls.Add(this.lbImg21);
            this.tpgSec2.Controls.Add(this.lbSec2);
            this.tpgSec2.Controls.Add(this.mpbFig22);
            this.tpgSec2.Controls.Add(this.mpbFig23);
            this.tpgSec2.Controls.Add(this.mpbFig21);
            this.tpgSec2.Name = "tpgSec2";
            this.tpgSec2.UseVisualStyleBackColor = true;
            // 
            // lbImg22
            // 
            resources.ApplyResources(this.lbImg22, "lbImg22");
            this.SetHelpTextEnglish(this.lbImg22, resources.GetString("lbImg22.HelpText.English"));
            this.SetHelpTextPtBR(this.lbImg22, resources.GetString("lbImg22.HelpText.PtBR"));
            this.lbImg22.Name = "lbImg22";
            // 
            // lbImg23
            // 
            resources.ApplyResources(this.lbImg23, "lbImg23");
            this.SetHelpTextEnglish(this.lbImg23, resources.GetString("lbImg23.HelpText.English"));
            this.SetHelpTextPtBR(this.lbImg23, resources.GetString("lbImg23.HelpText.PtBR"));
            this.lbImg23.Name = "lbImg23";
            // 
            // lbImg21
            // 
            resources.ApplyResources(this.lbImg21, "lbImg21");
            this.SetHelpTextEnglish(this.lbImg21, resources.GetString("lbImg21.HelpText.English"));
            this.SetHelpTextPtBR(this.lbImg21, resources.GetString("lbImg21.HelpText.PtBR"));
            this.lbImg21.Name = "lbImg21";
            // 
            // lbSec2
            // 
            resources.ApplyResources(this.lbSec2, "lbSec2");
            this.SetHelpTextEnglish(this.lbSec2, resources.GetString("lbSec2.HelpText.English"));
            this.SetHelpTextPtBR(this.lbSec2, resources.GetString("lbSec2.HelpText.PtBR"));
            this.lbSec2.Name = "lbSec2";
            // 
            // mpbFig22
            // 
            resources.ApplyResources(this.mpbFig22, "mpbFig22");
            this.SetHelpTextEnglish(this.mpbFig22, resources.GetString("mpbFig22.HelpText.English"));
            this.SetHelpTextPtBR(this.mpbFig22, resources.GetString("mpbFig22.HelpText.PtBR"));
            this.mpbFig22.Name = "mpbFig22";
            this.mpbFig22.OriginalProportion = new System.Drawing.Size(0, 0);
            this.mpbFig22.PaintingMetaFile = null;
            this.mpbFig22.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
            this.mpbFig22.TabStop = false;
            this.mpbFig22.Click += new System.EventHandler(this.visualizeImage);
            // 
            // mpbFig23
            // 
            resources.ApplyResources(this.mpbFig23, "mpbFig23");
            this.SetHelpTextEnglish(this.mpbFig23, resources.GetString("mpbFig23.HelpText.English"));
            this.SetHelpTextPtBR(this.mpbFig23, resources.GetString("mpbFig23.HelpText.PtBR"));
            this.mpbFig23.Name = "mpbFig23";
            this.mpbFig23.OriginalProportion = new System.Drawing.Size(0, 0);
            this.mpbFig23.PaintingMetaFile = null;
            this.mpbFig23.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
            this.mpbFig23.TabStop = false;
            this.mpbFig23.Click += new System.EventHandler(this.visualizeImage);
            // 
            // mpbFig21
            // 
            resources.ApplyResources(this.mpbFig21, "mpbFig21");
            this.SetHelpTextEnglish(this.mpbFig21, resources.GetString("mpbFig21.HelpText.English"));
            this.SetHelpTextPtBR(this.mpbFig21, resources.GetString("mpbFig21.HelpText.PtBR"));
            this.mpbFig21.Name = "mpbFig21";
            this.mpbFig21.OriginalProportion = new System.Drawing.Size(0, 0);
            this.mpbFig21.PaintingMetaFile = null;
            this.mpbFig21.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
            this.mpbFig21.TabStop = false;
            this.mpbFig21.Click += new System.EventHandler(this.visualizeImage);
            // 
            // tpgSec3
            // 
            resources.ApplyResources(this.tpgSec3, "tpgSec3");
            this.tpgSec3.Controls.Add(this.lbImg32);
            this.tpgSec3.Controls.Add(this.lbSec3);
            this.tpgSec3.Controls.Add(this.lbImg31);
            this.tpgSec3.Controls.Add(this.mpbFig32);
            this.tpgSec3.Controls.Add(this.mpbFig31);
            this.tpgSec3.Name = "tpgSec3";
            this.tpgSec3.UseVisualStyleBackColor = true;
            // 
            // lbImg32
            // 
            resources.ApplyResources(this.lbImg32, "lbImg32");
            this.SetHelpTextEnglish(this.lbImg32, resources.GetString("lbImg32.HelpText.English"));
            this.SetHelpTextPtBR(this.lbImg32, resources.GetString("lbImg32.HelpText.PtBR"));
            this.lbImg32.Name = "lbImg32";
            // 
            // lbSec3
            // 
            resources.ApplyResources(this.lbSec3, "lbSec3");
            this.SetHelpTextEnglish(this.lbSec3, resources.GetString("lbSec3.HelpText.English"));
            this.SetHelpTextPtBR(this.lbSec3, resources.GetString("lbSec3.HelpText.PtBR"));
            this.lbSec3.Name = "lbSec3";
            // 
            // lbImg31
            // 
            resources.ApplyResources(this.lbImg31, "lbImg31");
            this.SetHelpTextEnglish(this.lbImg31, resources.GetString("lbImg31.HelpText.English"));
            this.SetHelpTextPtBR(this.lbImg31, resources.GetString("lbImg31.HelpText.PtBR"));
            this.lbImg31.Name = "lbImg31";
            // 
            // mpbFig32
            // 
            resources.ApplyResources(this.mpbFig32, "mpbFig32");
            this.SetHelpTextEnglish(this.mpbFig32, resources.GetString("mpbFig32.HelpText.English"));
            this.SetHelpTextPtBR(this.mpbFig32, resources.GetString("mpbFig32.HelpText.PtBR"));
            this.mpbFig32.Name = "mpbFig32";
            this.mpbFig32.OriginalProportion = new System.Drawing.Size(0, 0);
            this.mpbFig32.PaintingMetaFile = null;
            this.mpbFig32.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
            this.mpbFig32.TabStop = false;
            this.mpbFig32.Click += new System.EventHandler(this.visualizeImage);
            // 
            // mpbFig31
            // 
            resources.ApplyResources(this.mpbFig31, "mpbFig31");
            this.SetHelpTextEnglish(this.mpbFig31, resources.GetString("mpbFig31.HelpText.English"));
            this.SetHelpTextPtBR(this.mpbFig31, resources.GetString("mpbFig31.HelpText.PtBR"));
            this.mpbFig31.Name = "mpbFig31";
            this.mpbFig31.OriginalProportion = new System.Drawing.Size(0, 0);
            this.mpbFig31.PaintingMetaFile = null;
            this.mpbFig31.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
            this.mpbFig31.TabStop = false;
            this.mpbFig31.Click += new System.EventHandler(this.visualizeImage);
            // 
            // tpgSec4
            // 
            resources.ApplyResources(this.tpgSec4, "tpgSec4");
            this.tpgSec4.Controls.Add(this.lbImg4);
            this.tpgSec4.Controls.Add(this.lbSec4);
            this.tpgSec4.Controls.Add(this.mpbFig4);
            this.tpgSec4.Name = "tpgSec4";
            this.tpgSec4.UseVisualStyleBackColor = true;
            // 
            // lbImg4
            // 
            resources.ApplyResources(this.lbImg4, "lbImg4");
            this.SetHelpTextEnglish(this.lbImg4, resources.GetString("lbImg4.HelpText.English"));
            this.SetHelpTextPtBR(this.lbImg4, resources.GetString("lbImg4.HelpText.PtBR"));
            this.lbImg4.Name = "lbImg4";
            // 
            // lbSec4
            // 
            resources.ApplyResources(this.lbSec4, "lbSec4");
            this.SetHelpTextEnglish(this.lbSec4, resources.GetString("lbSec4.HelpText.English"));
            this.SetHelpTextPtBR(this.lbSec4, resources.GetString("lbSec4.HelpText.PtBR"));
            this.lbSec4.Name = "lbSec4";
            // 
            // mpbFig4
            // 
            resources.ApplyResources(this.mpbFig4, "mpbFig4");
            this.SetHelpTextEnglish(this.mpbFig4, resources.GetString("mpbFig4.HelpText.English"));
            this.SetHelpTextPtBR(this.mpbFig4, resources.GetString("mpbFig4.HelpText.PtBR"));
            this.mpbFig4.Name = "mpbFig4";
            this.mpbFig4.OriginalProportion = new System.Drawing.Size(0, 0);
            this.mpbFig4.PaintingMetaFile = null;
            this.mpbFig4.PaintOffset = new System.Windows.Forms.Padding(5, 5, 2, 2);
            this.mpbFig4.TabStop = false;
            this.mpbFig4.Click += new System.EventHandler(this.visualizeImage);
            // 
            // gridView
            // 
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.gridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colTitle,
            this.colResult});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.SetHelpTextEnglish(this.gridView, resources.GetString("gridView.HelpText.English"));
            this.SetHelpTextPtBR(this.gridView, resources.GetString("gridView.HelpText.PtBR"));
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            this.gridView.RowHeadersVisible = false;
            // 
            // colIndex
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colIndex.DefaultCellStyle = dataGridViewCellStyle3;
            this.colIndex.DividerWidth = 2;
            resources.ApplyResources(this.colIndex, "colIndex");
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            // 
            // colTitle
            // 
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // colResult
            // 
            this.colResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial Black", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colResult.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colResult, "colResult");
            this.colResult.Name = "colResult";
            this.colResult.ReadOnly = true;
            // 
            // lbOverview
            // 
            resources.ApplyResources(this.lbOverview, "lbOverview");
            this.lbOverview.ForeColor = System.Drawing.Color.Black;
            this.SetHelpTextEnglish(this.lbOverview, resources.GetString("lbOverview.HelpText.English"));
            this.SetHelpTextPtBR(this.lbOverview, resources.GetString("lbOverview.HelpText.PtBR"));
            this.lbOverview.Name = "lbOverview";
            // 
            // bCopy
            // 
            resources.ApplyResources(this.bCopy, "bCopy");
            this.SetHelpTextEnglish(this.bCopy, resources.GetString("bCopy.HelpText.English"));
            this.SetHelpTextPtBR(this.bCopy, resources.GetString("bCopy.HelpText.PtBR"));
            this.bCopy.Image = global::GEAP.Properties.Resources.Copy;
            this.bCopy.Name = "bCopy";
            this.bCopy.UseVisualStyleBackColor = true;
            this.bCopy.Click += new System.EventHandler(this.bCopy_Click);
            // 
            // menuSaveProj
            // 
            resources.ApplyResources(this.menuSaveProj, "menuSaveProj");
            this.SetHelpTextEnglish(this.menuSaveProj, resources.GetString("menuSaveProj.HelpText.English"));
            this.SetHelpTextPtBR(this.menuSaveProj, resources.GetString("menuSaveProj.HelpText.PtBR"));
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
            // sbSaveProj
            // 
            resources.ApplyResources(this.sbSaveProj, "sbSaveProj");
            this.sbSaveProj.ContextMenuStrip = this.menuSaveProj;
            this.SetHelpTextEnglish(this.sbSaveProj, resources.GetString("sbSaveProj.HelpText.English"));
            this.SetHelpTextPtBR(this.sbSaveProj, resources.GetString("sbSaveProj.HelpText.PtBR"));
            this.sbSaveProj.Name = "sbSaveProj";
            this.sbSaveProj.UseVisualStyleBackColor = true;
            // 
            // ResultsQualityMetrics
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.sbSaveProj);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.bCopy);
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.lbOverview);
            this.Name = "ResultsQualityMetrics";
            this.tabControl.ResumeLayout(false);
            this.tpgSec1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig11)).EndInit();
            this.tpgSec2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig21)).EndInit();
            this.tpgSec3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig31)).EndInit();
            this.tpgSec4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpbFig4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.menuSaveProj.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
