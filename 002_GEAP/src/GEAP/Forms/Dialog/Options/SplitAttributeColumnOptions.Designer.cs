namespace GEAP.Forms.Dialog.Options {
    partial class SplitAttributeColumnOptions {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox clsbTgtCols;
        private System.Windows.Forms.Label lbTgtCols;
        private System.Windows.Forms.GroupBox gbOptionMode;
        private System.Windows.Forms.RadioButton rbConcat;
        private System.Windows.Forms.RadioButton rbSplit;
        private System.Windows.Forms.Label lbSep;
        private System.Windows.Forms.TextBox txbSep;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitAttributeColumnOptions));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.clsbTgtCols = new System.Windows.Forms.CheckedListBox();
            this.lbTgtCols = new System.Windows.Forms.Label();
            this.gbOptionMode = new System.Windows.Forms.GroupBox();
            this.rbConcat = new System.Windows.Forms.RadioButton();
            this.rbSplit = new System.Windows.Forms.RadioButton();
            this.lbSep = new System.Windows.Forms.Label();
            this.txbSep = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.docControlOpts)).BeginInit();
            this.gbOptionMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            // 
            // bDefaults
            // 
            resources.ApplyResources(this.bDefaults, "bDefaults");
            // 
            // docControlOpts
            // 
            this.docControlOpts.CustomID = "de-splitopts";
            this.docControlOpts.DocTitle.English = "Split Attribute Column Options";
            this.docControlOpts.DocTitle.Portuguese = "Advanced Options";
            this.docControlOpts.DocumentPath = "refguide/diffexp/detable";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Split - Splits the entries containing the separator into multi-field cells.\r\n" +
    "Concatenate - Will join multi-field cells.";
            docLegend1.Height = 42;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Split option";
            docLegend1.Width = 240;
            docLegend1.X = 8;
            docLegend1.Y = 8;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Separator between multi-field values.";
            docLegend2.Height = 18;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Separator";
            docLegend2.Width = 240;
            docLegend2.X = 8;
            docLegend2.Y = 61;
            docLegend3.AssociatedControl = null;
            docLegend3.Height = 170;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Target columns";
            docLegend3.Width = 240;
            docLegend3.X = 8;
            docLegend3.Y = 88;
            this.docControlOpts.Elements.Add(docLegend1);
            this.docControlOpts.Elements.Add(docLegend2);
            this.docControlOpts.Elements.Add(docLegend3);
            // 
            // clsbTgtCols
            // 
            resources.ApplyResources(this.clsbTgtCols, "clsbTgtCols");
            this.clsbTgtCols.CheckOnClick = true;
            this.clsbTgtCols.FormattingEnabled = true;
            this.clsbTgtCols.Name = "clsbTgtCols";
            this.clsbTgtCols.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clsbTgtCols_ItemCheck);
            // 
            // lbTgtCols
            // 
            resources.ApplyResources(this.lbTgtCols, "lbTgtCols");
            this.lbTgtCols.Name = "lbTgtCols";
            // 
            // gbOptionMode
            // 
            resources.ApplyResources(this.gbOptionMode, "gbOptionMode");
            this.gbOptionMode.Controls.Add(this.rbConcat);
            this.gbOptionMode.Controls.Add(this.rbSplit);
            this.gbOptionMode.Name = "gbOptionMode";
            this.gbOptionMode.TabStop = false;
            // 
            // rbConcat
            // 
            resources.ApplyResources(this.rbConcat, "rbConcat");
            this.rbConcat.Name = "rbConcat";
            this.rbConcat.UseVisualStyleBackColor = true;
            this.rbConcat.CheckedChanged += new System.EventHandler(this.rbSplit_CheckedChanged);
            // 
            // rbSplit
            // 
            resources.ApplyResources(this.rbSplit, "rbSplit");
            this.rbSplit.Checked = true;
            this.rbSplit.Name = "rbSplit";
            this.rbSplit.TabStop = true;
            this.rbSplit.UseVisualStyleBackColor = true;
            this.rbSplit.CheckedChanged += new System.EventHandler(this.rbSplit_CheckedChanged);
            // 
            // lbSep
            // 
            resources.ApplyResources(this.lbSep, "lbSep");
            this.lbSep.Name = "lbSep";
            // 
            // txbSep
            // 
            resources.ApplyResources(this.txbSep, "txbSep");
            this.txbSep.Name = "txbSep";
            this.txbSep.TextChanged += new System.EventHandler(this.txbSep_TextChanged);
            // 
            // SplitAttributeColumnOptions
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.txbSep);
            this.Controls.Add(this.lbSep);
            this.Controls.Add(this.gbOptionMode);
            this.Controls.Add(this.lbTgtCols);
            this.Controls.Add(this.clsbTgtCols);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SplitAttributeColumnOptions";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SplitAttributeColumnOptions_FormClosed);
            this.Controls.SetChildIndex(this.bClose, 0);
            this.Controls.SetChildIndex(this.bDefaults, 0);
            this.Controls.SetChildIndex(this.clsbTgtCols, 0);
            this.Controls.SetChildIndex(this.lbTgtCols, 0);
            this.Controls.SetChildIndex(this.gbOptionMode, 0);
            this.Controls.SetChildIndex(this.lbSep, 0);
            this.Controls.SetChildIndex(this.txbSep, 0);
            ((System.ComponentModel.ISupportInitialize)(this.docControlOpts)).EndInit();
            this.gbOptionMode.ResumeLayout(false);
            this.gbOptionMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
