namespace GEAP.Forms.Dialog.Options
{
    partial class DiffExpAdvOptions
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEAP.Forms.Dialog.Options.DiffExpAdvOptions));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.cmbPValCorrMethod = new System.Windows.Forms.ComboBox();
            this.lbCorrectPVal = new System.Windows.Forms.Label();
            this.chbDoLog2 = new System.Windows.Forms.CheckBox();
            this.gbEbayesMethod = new System.Windows.Forms.GroupBox();
            this.cmbEBayesMethod = new System.Windows.Forms.ComboBox();
            this.gbPValCorrectMethod = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.docControlOpts)).BeginInit();
            this.gbEbayesMethod.SuspendLayout();
            this.gbPValCorrectMethod.SuspendLayout();
            this.SuspendLayout();
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            // 
            // bDefaults
            // 
            this.bDefaults.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.bDefaults, "bDefaults");
            this.bDefaults.Click += new System.EventHandler(this.bDefaults_Click);
            // 
            // docControlOpts
            // 
            this.docControlOpts.CustomID = "comp-advopts";
            this.docControlOpts.DocTitle.English = "Advanced Options";
            this.docControlOpts.DocTitle.Portuguese = "Advanced Options";
            this.docControlOpts.DocumentPath = "refguide/diffexp/comp-single";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Options: Ebayes and TREAT";
            docLegend1.Height = 56;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Empirical Bayes Method";
            docLegend1.Width = 216;
            docLegend1.X = 8;
            docLegend1.Y = 8;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = resources.GetString("resource.English");
            docLegend2.Height = 64;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "P-Value Correction";
            docLegend2.Width = 216;
            docLegend2.X = 8;
            docLegend2.Y = 72;
            docLegend3.AssociatedControl = null;

            docLegend3.Description.English = "Applies Log2 to the matrix before each comparison.";
            docLegend3.Height = 25;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Apply log2 before comparison";
            docLegend3.Width = 219;
            docLegend3.X = 8;
            docLegend3.Y = 140;
            
            this.docControlOpts.Elements.Add(docLegend1);
            this.docControlOpts.Elements.Add(docLegend2);
            this.docControlOpts.Elements.Add(docLegend3);
            // 
            // cmbPValCorrMethod
            // 
            resources.ApplyResources(this.cmbPValCorrMethod, "cmbPValCorrMethod");
            this.cmbPValCorrMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPValCorrMethod.FormattingEnabled = true;
            this.cmbPValCorrMethod.Name = "cmbPValCorrMethod";
            // 
            // lbCorrectPVal
            // 
            resources.ApplyResources(this.lbCorrectPVal, "lbCorrectPVal");
            this.lbCorrectPVal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbCorrectPVal.Name = "lbCorrectPVal";
            // 
            // chbDoLog2
            // 
            resources.ApplyResources(this.chbDoLog2, "chbDoLog2");
            this.chbDoLog2.Name = "chbDoLog2";
            this.chbDoLog2.UseVisualStyleBackColor = true;
            // 
            // gbEbayesMethod
            // 
            this.gbEbayesMethod.Controls.Add(this.cmbEBayesMethod);
            resources.ApplyResources(this.gbEbayesMethod, "gbEbayesMethod");
            this.gbEbayesMethod.Name = "gbEbayesMethod";
            this.gbEbayesMethod.TabStop = false;
            // 
            // cmbEBayesMethod
            // 
            resources.ApplyResources(this.cmbEBayesMethod, "cmbEBayesMethod");
            this.cmbEBayesMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEBayesMethod.FormattingEnabled = true;
            this.cmbEBayesMethod.Name = "cmbEBayesMethod";
            this.cmbEBayesMethod.SelectedIndexChanged += new System.EventHandler(this.cmbEBayesMethod_SelectedIndexChanged);
            // 
            // gbPValCorrectMethod
            // 
            this.gbPValCorrectMethod.Controls.Add(this.lbCorrectPVal);
            this.gbPValCorrectMethod.Controls.Add(this.cmbPValCorrMethod);
            resources.ApplyResources(this.gbPValCorrectMethod, "gbPValCorrectMethod");
            this.gbPValCorrectMethod.Name = "gbPValCorrectMethod";
            this.gbPValCorrectMethod.TabStop = false;
            // 
            // DiffExpAdvOptions
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbPValCorrectMethod);
            this.Controls.Add(this.gbEbayesMethod);
            this.Controls.Add(this.chbDoLog2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "DiffExpAdvOptions";
            this.Controls.SetChildIndex(this.bClose, 0);
            this.Controls.SetChildIndex(this.bDefaults, 0);
            this.Controls.SetChildIndex(this.chbDoLog2, 0);
            this.Controls.SetChildIndex(this.gbEbayesMethod, 0);
            this.Controls.SetChildIndex(this.gbPValCorrectMethod, 0);
            ((System.ComponentModel.ISupportInitialize)(this.docControlOpts)).EndInit();
            this.gbEbayesMethod.ResumeLayout(false);
            this.gbPValCorrectMethod.ResumeLayout(false);
            this.gbPValCorrectMethod.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lbCorrectPVal;
        private System.Windows.Forms.ComboBox cmbPValCorrMethod;
        private System.Windows.Forms.CheckBox chbDoLog2;
        private System.Windows.Forms.GroupBox gbEbayesMethod;
        private System.Windows.Forms.GroupBox gbPValCorrectMethod;
        private System.Windows.Forms.ComboBox cmbEBayesMethod;
    }
}
