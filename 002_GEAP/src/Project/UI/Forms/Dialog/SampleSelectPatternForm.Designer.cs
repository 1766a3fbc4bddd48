namespace GEAP.Forms.Dialog
{
    partial class SampleSelectPatternForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SampleSelectPatternForm));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.queuedAsyncWorker = new GeapUI.Components.QueuedAsyncWorker(this.components);
            this.lbPattern = new System.Windows.Forms.Label();
            this.txbPattern = new System.Windows.Forms.TextBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.bSelect = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.lbMode = new System.Windows.Forms.Label();
            this.rbModeWildcard = new System.Windows.Forms.RadioButton();
            this.rbModeRegexp = new System.Windows.Forms.RadioButton();
            this.chbCaseSensitive = new System.Windows.Forms.CheckBox();
            this.docControlBase = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.docControlBase)).BeginInit();
            this.SuspendLayout();
            // 
            // queuedAsyncWorker
            // 
            this.queuedAsyncWorker.ErrorThrown += new System.EventHandler<System.Exception>(this.queuedAsyncWorker_ErrorThrown);
            // 
            // lbPattern
            // 
            resources.ApplyResources(this.lbPattern, "lbPattern");
            this.lbPattern.Name = "lbPattern";
            // 
            // txbPattern
            // 
            resources.ApplyResources(this.txbPattern, "txbPattern");
            this.txbPattern.Name = "txbPattern";
            this.txbPattern.TextChanged += new System.EventHandler(this.PatternOrModeChanged);
            // 
            // lbStatus
            // 
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.AutoEllipsis = true;
            this.lbStatus.Name = "lbStatus";
            // 
            // bSelect
            // 
            resources.ApplyResources(this.bSelect, "bSelect");
            this.bSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bSelect.Name = "bSelect";
            this.bSelect.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // lbMode
            // 
            resources.ApplyResources(this.lbMode, "lbMode");
            this.lbMode.Name = "lbMode";
            // 
            // rbModeWildcard
            // 
            resources.ApplyResources(this.rbModeWildcard, "rbModeWildcard");
            this.rbModeWildcard.Checked = true;
            this.rbModeWildcard.Name = "rbModeWildcard";
            this.rbModeWildcard.TabStop = true;
            this.rbModeWildcard.UseVisualStyleBackColor = true;
            this.rbModeWildcard.CheckedChanged += new System.EventHandler(this.PatternOrModeChanged);
            // 
            // rbModeRegexp
            // 
            resources.ApplyResources(this.rbModeRegexp, "rbModeRegexp");
            this.rbModeRegexp.Name = "rbModeRegexp";
            this.rbModeRegexp.UseVisualStyleBackColor = true;
            this.rbModeRegexp.CheckedChanged += new System.EventHandler(this.PatternOrModeChanged);
            // 
            // chbCaseSensitive
            // 
            resources.ApplyResources(this.chbCaseSensitive, "chbCaseSensitive");
            this.chbCaseSensitive.AutoEllipsis = true;
            this.chbCaseSensitive.Name = "chbCaseSensitive";
            this.chbCaseSensitive.UseVisualStyleBackColor = true;
            this.chbCaseSensitive.CheckedChanged += new System.EventHandler(this.PatternOrModeChanged);
            // 
            // docControlBase
            // 
            this.docControlBase.ContainerControl = this;
            this.docControlBase.CustomID = "pattern-select";
            this.docControlBase.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlBase.DocTitle.English = "Sample selection pattern";
            this.docControlBase.DocTitle.Portuguese = "Padrão de seleção de amostras";
            this.docControlBase.DocumentPath = "refguide/diffexp/base";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Text pattern used to match one or more samples in the list";
            docLegend1.Description.Portuguese = "Padrão textual usado para encontrar uma ou mais amostras na lista";
            docLegend1.Height = 20;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Selection pattern";
            docLegend1.Title.Portuguese = "Padrão de seleção";
            docLegend1.Width = 320;
            docLegend1.X = 64;
            docLegend1.Y = 16;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "If checked, the \'*\' character will be used to indicate where the pattern starts or" +
    " ends. Multiple wildcards can be used in the same pattern";
            docLegend2.Description.Portuguese = "Se marcado, o caractere \'*\' será usado para indicar onde o padrão inicia ou termina" +
    ". Múltiplos curingas podem ser usados no mesmo padrão";
            docLegend2.Height = 17;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Wildcards";
            docLegend2.Title.Portuguese = "Curingas";
            docLegend2.Width = 85;
            docLegend2.X = 64;
            docLegend2.Y = 41;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "If checked, the pattern is interpreted as a regular expression (RegExp) in the C" +
    "# flavor";
            docLegend3.Description.Portuguese = "Se marcado, o padrão é interpretado como uma expressão regular (RegExp) no modo C" +
    "#";
            docLegend3.Height = 17;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Regular expression";
            docLegend3.Title.Portuguese = "Expressão regular";
            docLegend3.Width = 115;
            docLegend3.X = 160;
            docLegend3.Y = 41;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "If checked, the lower- and upper-case difference is taken into account";
            docLegend4.Description.Portuguese = "Se marcado, caracteres em maiúsculos são diferenciados dos minúsculos";
            docLegend4.Height = 17;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Case sensitive";
            docLegend4.Title.Portuguese = "Levar em conta maiúsculas e minúsculas";
            docLegend4.Width = 88;
            docLegend4.X = 296;
            docLegend4.Y = 42;
            this.docControlBase.Elements.Add(docLegend1);
            this.docControlBase.Elements.Add(docLegend2);
            this.docControlBase.Elements.Add(docLegend3);
            this.docControlBase.Elements.Add(docLegend4);
            // 
            // SampleSelectPatternForm
            // 
            this.AcceptButton = this.bSelect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.chbCaseSensitive);
            this.Controls.Add(this.rbModeRegexp);
            this.Controls.Add(this.rbModeWildcard);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bSelect);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.txbPattern);
            this.Controls.Add(this.lbMode);
            this.Controls.Add(this.lbPattern);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SampleSelectPatternForm";
            ((System.ComponentModel.ISupportInitialize)(this.docControlBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbPattern;
        private System.Windows.Forms.TextBox txbPattern;
        protected System.Windows.Forms.Label lbStatus;
        private GeapUI.Components.QueuedAsyncWorker queuedAsyncWorker;
        private System.Windows.Forms.Label lbMode;
        private System.Windows.Forms.RadioButton rbModeWildcard;
        private System.Windows.Forms.RadioButton rbModeRegexp;
        protected System.Windows.Forms.Button bSelect;
        protected System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.CheckBox chbCaseSensitive;
        protected GEAP.Classes.Base.Documentation.DocControl docControlBase;
    }
}
