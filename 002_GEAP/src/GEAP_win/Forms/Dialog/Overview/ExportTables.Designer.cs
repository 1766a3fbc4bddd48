namespace GEAP.Forms.Dialog.Overview
{
    partial class ExportTablesDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportTablesDialog));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend6 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.cgbSaveSeries = new GEAP.Controls.Improved.CheckGroupBox();
            this.chbIncludeSampleInfo = new System.Windows.Forms.CheckBox();
            this.txbFileNameSeries = new System.Windows.Forms.TextBox();
            this.lbFileNameSeries = new System.Windows.Forms.Label();
            this.txbSavePath = new System.Windows.Forms.TextBox();
            this.lbSaveIn = new System.Windows.Forms.Label();
            this.lbFileFormat = new System.Windows.Forms.Label();
            this.cmbFileFormat = new System.Windows.Forms.ComboBox();
            this.lbFormatDescription = new System.Windows.Forms.Label();
            this.chbConcat = new System.Windows.Forms.CheckBox();
            this.cgbSaveRAW = new GEAP.Controls.Improved.CheckGroupBox();
            this.txbFileNameRAW = new System.Windows.Forms.TextBox();
            this.lbFileNameRAW = new System.Windows.Forms.Label();
            this.cgbSavePlatform = new GEAP.Controls.Improved.CheckGroupBox();
            this.txbFileNamePlatform = new System.Windows.Forms.TextBox();
            this.lbFileNamePlatform = new System.Windows.Forms.Label();
            this.bCancel = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.bSelectPath = new System.Windows.Forms.Button();
            this.docControlDlg = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.cgbSaveSeries.SuspendLayout();
            this.cgbSaveRAW.SuspendLayout();
            this.cgbSavePlatform.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).BeginInit();
            this.SuspendLayout();
            // 
            // cgbSaveSeries
            // 
            resources.ApplyResources(this.cgbSaveSeries, "cgbSaveSeries");
            this.cgbSaveSeries.Checked = true;
            this.cgbSaveSeries.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cgbSaveSeries.CheckTextColor = System.Drawing.SystemColors.ControlText;
            this.cgbSaveSeries.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cgbSaveSeries.Controls.Add(this.chbIncludeSampleInfo);
            this.cgbSaveSeries.Controls.Add(this.txbFileNameSeries);
            this.cgbSaveSeries.Controls.Add(this.lbFileNameSeries);
            this.cgbSaveSeries.Name = "cgbSaveSeries";
            // 
            // chbIncludeSampleInfo
            // 
            resources.ApplyResources(this.chbIncludeSampleInfo, "chbIncludeSampleInfo");
            this.chbIncludeSampleInfo.Name = "chbIncludeSampleInfo";
            this.chbIncludeSampleInfo.UseVisualStyleBackColor = true;
            // 
            // txbFileNameSeries
            // 
            resources.ApplyResources(this.txbFileNameSeries, "txbFileNameSeries");
            this.txbFileNameSeries.Name = "txbFileNameSeries";
            // 
            // lbFileNameSeries
            // 
            resources.ApplyResources(this.lbFileNameSeries, "lbFileNameSeries");
            this.lbFileNameSeries.Name = "lbFileNameSeries";
            // 
            // txbSavePath
            // 
            resources.ApplyResources(this.txbSavePath, "txbSavePath");
            this.txbSavePath.Name = "txbSavePath";
            // 
            // lbSaveIn
            // 
            resources.ApplyResources(this.lbSaveIn, "lbSaveIn");
            this.lbSaveIn.Name = "lbSaveIn";
            // 
            // lbFileFormat
            // 
            resources.ApplyResources(this.lbFileFormat, "lbFileFormat");
            this.lbFileFormat.Name = "lbFileFormat";
            // 
            // cmbFileFormat
            // 
            resources.ApplyResources(this.cmbFileFormat, "cmbFileFormat");
            this.cmbFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileFormat.FormattingEnabled = true;
            this.cmbFileFormat.Items.AddRange(new object[] {
            resources.GetString("cmbFileFormat.Items"),
            resources.GetString("cmbFileFormat.Items1"),
            resources.GetString("cmbFileFormat.Items2")});
            this.cmbFileFormat.Name = "cmbFileFormat";
            this.cmbFileFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFileFormat_SelectedIndexChanged);
            // 
            // lbFormatDescription
            // 
            resources.ApplyResources(this.lbFormatDescription, "lbFormatDescription");
            this.lbFormatDescription.AutoEllipsis = true;
            this.lbFormatDescription.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbFormatDescription.Name = "lbFormatDescription";
            // 
            // chbConcat
            // 
            resources.ApplyResources(this.chbConcat, "chbConcat");
            this.chbConcat.Checked = true;
            this.chbConcat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbConcat.Name = "chbConcat";
            this.chbConcat.UseVisualStyleBackColor = true;
            this.chbConcat.CheckedChanged += new System.EventHandler(this.chbConcat_CheckedChanged);
            // 
            // cgbSaveRAW
            // 
            resources.ApplyResources(this.cgbSaveRAW, "cgbSaveRAW");
            this.cgbSaveRAW.Checked = true;
            this.cgbSaveRAW.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cgbSaveRAW.CheckTextColor = System.Drawing.SystemColors.ControlText;
            this.cgbSaveRAW.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cgbSaveRAW.Controls.Add(this.txbFileNameRAW);
            this.cgbSaveRAW.Controls.Add(this.lbFileNameRAW);
            this.cgbSaveRAW.Name = "cgbSaveRAW";
            // 
            // txbFileNameRAW
            // 
            resources.ApplyResources(this.txbFileNameRAW, "txbFileNameRAW");
            this.txbFileNameRAW.Name = "txbFileNameRAW";
            // 
            // lbFileNameRAW
            // 
            resources.ApplyResources(this.lbFileNameRAW, "lbFileNameRAW");
            this.lbFileNameRAW.Name = "lbFileNameRAW";
            // 
            // cgbSavePlatform
            // 
            resources.ApplyResources(this.cgbSavePlatform, "cgbSavePlatform");
            this.cgbSavePlatform.Checked = true;
            this.cgbSavePlatform.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cgbSavePlatform.CheckTextColor = System.Drawing.SystemColors.ControlText;
            this.cgbSavePlatform.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cgbSavePlatform.Controls.Add(this.txbFileNamePlatform);
            this.cgbSavePlatform.Controls.Add(this.lbFileNamePlatform);
            this.cgbSavePlatform.Name = "cgbSavePlatform";
            // 
            // txbFileNamePlatform
            // 
            resources.ApplyResources(this.txbFileNamePlatform, "txbFileNamePlatform");
            this.txbFileNamePlatform.Name = "txbFileNamePlatform";
            // 
            // lbFileNamePlatform
            // 
            resources.ApplyResources(this.lbFileNamePlatform, "lbFileNamePlatform");
            this.lbFileNamePlatform.Name = "lbFileNamePlatform";
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // bSave
            // 
            resources.ApplyResources(this.bSave, "bSave");
            this.bSave.Image = global::GEAP.Properties.Resources.SaveIconAltMini;
            this.bSave.Name = "bSave";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bSelectPath
            // 
            resources.ApplyResources(this.bSelectPath, "bSelectPath");
            this.bSelectPath.Image = global::GEAP.Properties.Resources.OpenFile;
            this.bSelectPath.Name = "bSelectPath";
            this.bSelectPath.UseVisualStyleBackColor = true;
            this.bSelectPath.Click += new System.EventHandler(this.bSelectPath_Click);
            // 
            // docControlDlg
            // 
            this.docControlDlg.ContainerControl = this;
            this.docControlDlg.CustomID = "export-table";
            this.docControlDlg.DefocusMargin = new System.Windows.Forms.Padding(3);
            docLegend1.AssociatedControl = null;
            docLegend1.Height = 38;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Save files in";
            docLegend1.Width = 456;
            docLegend1.X = 16;
            docLegend1.Y = 16;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Available formats:\r\n<ul>\r\n<li>Text table (TXT)</li>\r\n<li>Simple Omnibus File Format" +
    " (SOFT)</li>\r\n<li>Serialized R Data (RDS)</li>\r\n</ul>";
            docLegend2.Height = 21;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Input format";
            docLegend2.Width = 408;
            docLegend2.X = 16;
            docLegend2.Y = 61;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Concatenates the data so that a single output file is saved.\r\nFor common text file" +
    "s, tables are separated by a new line.\r\nFor RData, the file will be saved as an e" +
    "nvironment containing the objects.";
            docLegend3.Height = 17;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Concatenate data in a single file";
            docLegend3.Width = 177;
            docLegend3.X = 16;
            docLegend3.Y = 112;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Includes the table of processed values from the current array.";
            docLegend4.Height = 80;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Save Series";
            docLegend4.Width = 464;
            docLegend4.X = 8;
            docLegend4.Y = 136;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Includes the raw data when saved in the table.";
            docLegend5.Height = 56;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Save Raw Data Table";
            docLegend5.Width = 464;
            docLegend5.X = 8;
            docLegend5.Y = 224;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = "Includes the platform in the saved table.";
            docLegend6.Height = 56;
            docLegend6.LabelBorderColor = System.Drawing.Color.White;
            docLegend6.Name = null;
            docLegend6.Title.English = "Save Platform";
            docLegend6.Width = 464;
            docLegend6.X = 8;
            docLegend6.Y = 288;
            this.docControlDlg.Elements.Add(docLegend1);
            this.docControlDlg.Elements.Add(docLegend2);
            this.docControlDlg.Elements.Add(docLegend3);
            this.docControlDlg.Elements.Add(docLegend4);
            this.docControlDlg.Elements.Add(docLegend5);
            this.docControlDlg.Elements.Add(docLegend6);
            // 
            // ExportTablesDialog
            // 
            this.AcceptButton = this.bSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.chbConcat);
            this.Controls.Add(this.lbFormatDescription);
            this.Controls.Add(this.cmbFileFormat);
            this.Controls.Add(this.lbFileFormat);
            this.Controls.Add(this.bSelectPath);
            this.Controls.Add(this.lbSaveIn);
            this.Controls.Add(this.txbSavePath);
            this.Controls.Add(this.cgbSavePlatform);
            this.Controls.Add(this.cgbSaveRAW);
            this.Controls.Add(this.cgbSaveSeries);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "ExportTablesDialog";
            this.cgbSaveSeries.ResumeLayout(false);
            this.cgbSaveSeries.PerformLayout();
            this.cgbSaveRAW.ResumeLayout(false);
            this.cgbSaveRAW.PerformLayout();
            this.cgbSavePlatform.ResumeLayout(false);
            this.cgbSavePlatform.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GEAP.Controls.Improved.CheckGroupBox cgbSaveSeries;
        private System.Windows.Forms.TextBox txbSavePath;
        private System.Windows.Forms.Label lbSaveIn;
        private System.Windows.Forms.Button bSelectPath;
        private System.Windows.Forms.Label lbFileFormat;
        private System.Windows.Forms.ComboBox cmbFileFormat;
        private System.Windows.Forms.Label lbFormatDescription;
        private System.Windows.Forms.CheckBox chbConcat;
        private System.Windows.Forms.Label lbFileNameSeries;
        private System.Windows.Forms.TextBox txbFileNameSeries;
        private GEAP.Controls.Improved.CheckGroupBox cgbSaveRAW;
        private System.Windows.Forms.TextBox txbFileNameRAW;
        private System.Windows.Forms.Label lbFileNameRAW;
        private GEAP.Controls.Improved.CheckGroupBox cgbSavePlatform;
        private System.Windows.Forms.TextBox txbFileNamePlatform;
        private System.Windows.Forms.Label lbFileNamePlatform;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.CheckBox chbIncludeSampleInfo;
        private Classes.Base.Documentation.DocControl docControlDlg;
    }
}
