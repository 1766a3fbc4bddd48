namespace GEAP.Forms.Dialog
{
    partial class MultiSaveDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiSaveDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelOutDir = new System.Windows.Forms.Panel();
            this.bSelectOutDir = new System.Windows.Forms.Button();
            this.txbOutDir = new System.Windows.Forms.TextBox();
            this.lbOutDir = new System.Windows.Forms.Label();
            this.dgvSaveFileTable = new System.Windows.Forms.DataGridView();
            this.colShouldSave = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOutPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bSave = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.panelOutDir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaveFileTable)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOutDir
            // 
            resources.ApplyResources(this.panelOutDir, "panelOutDir");
            this.panelOutDir.Controls.Add(this.bSelectOutDir);
            this.panelOutDir.Controls.Add(this.txbOutDir);
            this.panelOutDir.Controls.Add(this.lbOutDir);
            this.panelOutDir.Name = "panelOutDir";
            // 
            // bSelectOutDir
            // 
            resources.ApplyResources(this.bSelectOutDir, "bSelectOutDir");
            this.bSelectOutDir.Name = "bSelectOutDir";
            this.bSelectOutDir.UseVisualStyleBackColor = true;
            this.bSelectOutDir.Click += new System.EventHandler(this.bSelectOutDir_Click);
            // 
            // txbOutDir
            // 
            resources.ApplyResources(this.txbOutDir, "txbOutDir");
            this.txbOutDir.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.txbOutDir.Name = "txbOutDir";
            this.txbOutDir.TextChanged += new System.EventHandler(this.txbOutDir_TextChanged);
            // 
            // lbOutDir
            // 
            resources.ApplyResources(this.lbOutDir, "lbOutDir");
            this.lbOutDir.Name = "lbOutDir";
            // 
            // dgvSaveFileTable
            // 
            resources.ApplyResources(this.dgvSaveFileTable, "dgvSaveFileTable");
            this.dgvSaveFileTable.AllowUserToAddRows = false;
            this.dgvSaveFileTable.AllowUserToDeleteRows = false;
            this.dgvSaveFileTable.AllowUserToResizeRows = false;
            this.dgvSaveFileTable.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSaveFileTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSaveFileTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colShouldSave,
            this.colName,
            this.colDescription,
            this.colOutPath});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSaveFileTable.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSaveFileTable.Name = "dgvSaveFileTable";
            this.dgvSaveFileTable.ReadOnly = true;
            this.dgvSaveFileTable.RowHeadersVisible = false;
            this.dgvSaveFileTable.VirtualMode = true;
            this.dgvSaveFileTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSaveFileTable_CellContentClick);
            this.dgvSaveFileTable.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSaveFileTable_CellContentClick);
            this.dgvSaveFileTable.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvSaveFileTable_CellPainting);
            this.dgvSaveFileTable.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvSaveFileTable_CellValueNeeded);
            // 
            // colShouldSave
            // 
            resources.ApplyResources(this.colShouldSave, "colShouldSave");
            this.colShouldSave.Name = "colShouldSave";
            this.colShouldSave.ReadOnly = true;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.FillWeight = 200F;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colOutPath
            // 
            this.colOutPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colOutPath, "colOutPath");
            this.colOutPath.Name = "colOutPath";
            this.colOutPath.ReadOnly = true;
            this.colOutPath.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // bSave
            // 
            resources.ApplyResources(this.bSave, "bSave");
            this.bSave.Name = "bSave";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // MultiSaveDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.dgvSaveFileTable);
            this.Controls.Add(this.panelOutDir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "MultiSaveDialog";
            this.panelOutDir.ResumeLayout(false);
            this.panelOutDir.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaveFileTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelOutDir;
        private System.Windows.Forms.Label lbOutDir;
        private System.Windows.Forms.Button bSelectOutDir;
        private System.Windows.Forms.TextBox txbOutDir;
        private System.Windows.Forms.DataGridView dgvSaveFileTable;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colShouldSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOutPath;
    }
}
