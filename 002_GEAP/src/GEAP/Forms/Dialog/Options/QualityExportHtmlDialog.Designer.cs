using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog.Options {
    partial class QualityExportHtmlDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualityExportHtmlDialog));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.bCancel = new System.Windows.Forms.Button();
            this.gbFigures = new System.Windows.Forms.GroupBox();
            this.lbAvgImgSize = new System.Windows.Forms.Label();
            this.numImgRelSize = new System.Windows.Forms.NumericUpDown();
            this.cmbImgSaveMode = new System.Windows.Forms.ComboBox();
            this.cmbImgFormat = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbReportName = new System.Windows.Forms.Label();
            this.txbReportName = new System.Windows.Forms.TextBox();
            this.docControlOpts = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.bOK = new System.Windows.Forms.Button();
            this.gbFigures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numImgRelSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlOpts)).BeginInit();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // gbFigures
            // 
            resources.ApplyResources(this.gbFigures, "gbFigures");
            this.gbFigures.Controls.Add(this.lbAvgImgSize);
            this.gbFigures.Controls.Add(this.numImgRelSize);
            this.gbFigures.Controls.Add(this.cmbImgSaveMode);
            this.gbFigures.Controls.Add(this.cmbImgFormat);
            this.gbFigures.Controls.Add(this.label2);
            this.gbFigures.Controls.Add(this.label3);
            this.gbFigures.Controls.Add(this.label1);
            this.gbFigures.Name = "gbFigures";
            this.gbFigures.TabStop = false;
            // 
            // lbAvgImgSize
            // 
            resources.ApplyResources(this.lbAvgImgSize, "lbAvgImgSize");
            this.lbAvgImgSize.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.lbAvgImgSize.Name = "lbAvgImgSize";
            // 
            // numImgRelSize
            // 
            resources.ApplyResources(this.numImgRelSize, "numImgRelSize");
            this.numImgRelSize.DecimalPlaces = 2;
            this.numImgRelSize.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numImgRelSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numImgRelSize.Name = "numImgRelSize";
            this.numImgRelSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numImgRelSize.ValueChanged += new System.EventHandler(this.updateAvgImgSize);
            // 
            // cmbImgSaveMode
            // 
            resources.ApplyResources(this.cmbImgSaveMode, "cmbImgSaveMode");
            this.cmbImgSaveMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImgSaveMode.FormattingEnabled = true;
            this.cmbImgSaveMode.Name = "cmbImgSaveMode";
            // 
            // cmbImgFormat
            // 
            resources.ApplyResources(this.cmbImgFormat, "cmbImgFormat");
            this.cmbImgFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImgFormat.FormattingEnabled = true;
            this.cmbImgFormat.Name = "cmbImgFormat";
            this.cmbImgFormat.SelectedIndexChanged += new System.EventHandler(this.cmbImgFormat_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbReportName
            // 
            resources.ApplyResources(this.lbReportName, "lbReportName");
            this.lbReportName.Name = "lbReportName";
            // 
            // txbReportName
            // 
            resources.ApplyResources(this.txbReportName, "txbReportName");
            this.txbReportName.Name = "txbReportName";
            // 
            // docControlOpts
            // 
            this.docControlOpts.ContainerControl = this;
            this.docControlOpts.CustomID = "qexporthtmldlg";
            this.docControlOpts.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlOpts.DocumentPath = "refguide/qanalysis/qmetricsres";
            docLegend1.AssociatedControl = null;
            docLegend1.Height = 36;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            resources.ApplyResources(docLegend1, "docLegend1");
            docLegend1.Title.English = "Report name";
            docLegend1.Width = 264;
            docLegend1.X = 8;
            docLegend1.Y = 8;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Options: PNG, JPEG, GIF, BMP, SVG, and WMF (windows-only)";
            docLegend2.Height = 21;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            resources.ApplyResources(docLegend2, "docLegend2");
            docLegend2.Title.English = "Image format";
            docLegend2.Width = 248;
            docLegend2.X = 16;
            docLegend2.Y = 80;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Embedded in the file or by separate image files.";
            docLegend3.Height = 21;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            resources.ApplyResources(docLegend3, "docLegend3");
            docLegend3.Title.English = "Save mode";
            docLegend3.Width = 248;
            docLegend3.X = 16;
            docLegend3.Y = 109;
            docLegend4.AssociatedControl = null;
            docLegend4.Height = 48;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            resources.ApplyResources(docLegend4, "docLegend4");
            docLegend4.Width = 244;
            docLegend4.X = 18;
            docLegend4.Y = 138;
            docLegend5.AssociatedControl = null;
            docLegend5.Height = 30;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            resources.ApplyResources(docLegend5, "docLegend5");
            docLegend5.Width = 87;
            docLegend5.X = 49;
            docLegend5.Y = 196;
            this.docControlOpts.Elements.Add(docLegend1);
            this.docControlOpts.Elements.Add(docLegend2);
            this.docControlOpts.Elements.Add(docLegend3);
            this.docControlOpts.Elements.Add(docLegend4);
            this.docControlOpts.Elements.Add(docLegend5);
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.Image = GEAP.Properties.Resources.ExportMini;
            this.bOK.Name = "bOK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // QualityExportHtmlDialog
            // 
            this.AcceptButton = this.bOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.txbReportName);
            this.Controls.Add(this.lbReportName);
            this.Controls.Add(this.gbFigures);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "QualityExportHtmlDialog";
            this.gbFigures.ResumeLayout(false);
            this.gbFigures.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numImgRelSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlOpts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.GroupBox gbFigures;
        private System.Windows.Forms.ComboBox cmbImgFormat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numImgRelSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbAvgImgSize;
        private System.Windows.Forms.ComboBox cmbImgSaveMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbReportName;
        private System.Windows.Forms.TextBox txbReportName;
        private GEAP.Classes.Base.Documentation.DocControl docControlOpts;
    }
}
