namespace GEAP.Forms.Dialog.Overview
{
    partial class ExportTablesDialog2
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportTablesDialog2));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend6 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend7 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend8 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.bCancel = new System.Windows.Forms.Button();
            this.lbExportFormat = new System.Windows.Forms.Label();
            this.cmbExportFormat = new System.Windows.Forms.ComboBox();
            this.lbFormatDescription = new System.Windows.Forms.Label();
            this.chbConcat = new System.Windows.Forms.CheckBox();
            this.chbIncHeaders = new System.Windows.Forms.CheckBox();
            this.gbIncludeData = new System.Windows.Forms.GroupBox();
            this.flpIncData = new System.Windows.Forms.FlowLayoutPanel();
            this.chbIncSeries = new System.Windows.Forms.CheckBox();
            this.chbIncSamples = new System.Windows.Forms.CheckBox();
            this.chbIncPlatform = new System.Windows.Forms.CheckBox();
            this.chbIncRaw = new System.Windows.Forms.CheckBox();
            this.chbIndivSamples = new System.Windows.Forms.CheckBox();
            this.bSave = new System.Windows.Forms.Button();
            this.docControl = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.gbIncludeData.SuspendLayout();
            this.flpIncData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControl)).BeginInit();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // lbExportFormat
            // 
            resources.ApplyResources(this.lbExportFormat, "lbExportFormat");
            this.lbExportFormat.Name = "lbExportFormat";
            // 
            // cmbExportFormat
            // 
            resources.ApplyResources(this.cmbExportFormat, "cmbExportFormat");
            this.cmbExportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExportFormat.FormattingEnabled = true;
            this.cmbExportFormat.Name = "cmbExportFormat";
            this.cmbExportFormat.SelectedValueChanged += new System.EventHandler(this.cmbExportFormat_SelectedValueChanged);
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
            this.chbConcat.CheckedChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbConcat.EnabledChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbConcat.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_defaultPaint);
            // 
            // chbIncHeaders
            // 
            resources.ApplyResources(this.chbIncHeaders, "chbIncHeaders");
            this.chbIncHeaders.Checked = true;
            this.chbIncHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbIncHeaders.Name = "chbIncHeaders";
            this.chbIncHeaders.UseVisualStyleBackColor = true;
            this.chbIncHeaders.CheckedChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncHeaders.EnabledChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncHeaders.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_defaultPaint);
            // 
            // gbIncludeData
            // 
            resources.ApplyResources(this.gbIncludeData, "gbIncludeData");
            this.gbIncludeData.Controls.Add(this.flpIncData);
            this.gbIncludeData.Name = "gbIncludeData";
            this.gbIncludeData.TabStop = false;
            // 
            // flpIncData
            // 
            this.flpIncData.Controls.Add(this.chbIncSeries);
            this.flpIncData.Controls.Add(this.chbIncSamples);
            this.flpIncData.Controls.Add(this.chbIncPlatform);
            this.flpIncData.Controls.Add(this.chbIncRaw);
            this.flpIncData.Controls.Add(this.chbIndivSamples);
            resources.ApplyResources(this.flpIncData, "flpIncData");
            this.flpIncData.Name = "flpIncData";
            // 
            // chbIncSeries
            // 
            resources.ApplyResources(this.chbIncSeries, "chbIncSeries");
            this.chbIncSeries.Checked = true;
            this.chbIncSeries.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbIncSeries.Name = "chbIncSeries";
            this.chbIncSeries.UseVisualStyleBackColor = true;
            this.chbIncSeries.CheckedChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncSeries.EnabledChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncSeries.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_defaultPaint);
            // 
            // chbIncSamples
            // 
            resources.ApplyResources(this.chbIncSamples, "chbIncSamples");
            this.chbIncSamples.Checked = true;
            this.chbIncSamples.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbIncSamples.Name = "chbIncSamples";
            this.chbIncSamples.UseVisualStyleBackColor = true;
            this.chbIncSamples.CheckedChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncSamples.EnabledChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncSamples.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_defaultPaint);
            // 
            // chbIncPlatform
            // 
            resources.ApplyResources(this.chbIncPlatform, "chbIncPlatform");
            this.chbIncPlatform.Checked = true;
            this.chbIncPlatform.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbIncPlatform.Name = "chbIncPlatform";
            this.chbIncPlatform.UseVisualStyleBackColor = true;
            this.chbIncPlatform.CheckedChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncPlatform.EnabledChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncPlatform.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_defaultPaint);
            // 
            // chbIncRaw
            // 
            resources.ApplyResources(this.chbIncRaw, "chbIncRaw");
            this.chbIncRaw.Name = "chbIncRaw";
            this.chbIncRaw.UseVisualStyleBackColor = true;
            this.chbIncRaw.CheckedChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncRaw.EnabledChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIncRaw.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_defaultPaint);
            // 
            // chbIndivSamples
            // 
            resources.ApplyResources(this.chbIndivSamples, "chbIndivSamples");
            this.chbIndivSamples.Name = "chbIndivSamples";
            this.chbIndivSamples.UseVisualStyleBackColor = true;
            this.chbIndivSamples.CheckedChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIndivSamples.EnabledChanged += new System.EventHandler(this.checkBoxRealState_Changed);
            this.chbIndivSamples.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_defaultPaint);
            // 
            // bSave
            // 
            resources.ApplyResources(this.bSave, "bSave");
            this.bSave.Image = global::GEAP.Properties.Resources.SaveIconAltMini;
            this.bSave.Name = "bSave";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // docControl
            // 
            this.docControl.ContainerControl = this;
            this.docControl.CustomID = "sessionoverview-export";
            this.docControl.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControl.DocumentPath = "refguide/ansession/sessionoverview";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "The selected output format by which the file is going to be export";
            docLegend1.Description.Portuguese = "O formato de saída como o qual o arquivo será exportado";
            docLegend1.Height = 21;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Output file format";
            docLegend1.Title.Portuguese = "Formato de saída";
            docLegend1.Width = 302;
            docLegend1.X = 16;
            docLegend1.Y = 35;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "If checked, includes the table of values that correspond the series";
            docLegend2.Description.Portuguese = "Se marcado, inclui a tabela de valores que correspondem à série";
            docLegend2.Height = 17;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Include series contents";
            docLegend2.Title.Portuguese = "Incluir conteúdo de série";
            docLegend2.Width = 55;
            docLegend2.X = 25;
            docLegend2.Y = 126;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "If checked, includes the metadata that describes the samples";
            docLegend3.Description.Portuguese = "Se marcado, inclui os metadados que descrevem as amostras";
            docLegend3.Height = 17;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Include samples";
            docLegend3.Title.Portuguese = "Incluir amostras";
            docLegend3.Width = 66;
            docLegend3.X = 25;
            docLegend3.Y = 149;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "If checked, includes the table of values that correspond the probe descriptors";
            docLegend4.Description.Portuguese = "Se marcado, inclui a tabela de valores que corresponde aos atributos de sonda";
            docLegend4.Height = 17;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Include platform contents";
            docLegend4.Title.Portuguese = "Incluir conteúdo de plataforma";
            docLegend4.Width = 64;
            docLegend4.X = 25;
            docLegend4.Y = 172;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "If checked, includes the concatenated table that represent the raw values";
            docLegend5.Description.Portuguese = "Se checado, inclui a tabela concatenada que representa os valores de dados brut" +
    "os";
            docLegend5.Height = 17;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Include raw matrix";
            docLegend5.Title.Portuguese = "Incluir matriz de dados brutos";
            docLegend5.Width = 79;
            docLegend5.X = 25;
            docLegend5.Y = 195;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = "If checked, each sample column will be exported separately";
            docLegend6.Description.Portuguese = "Se marcado, cada coluna de amostra será exportada separadamente";
            docLegend6.Height = 17;
            docLegend6.LabelBorderColor = System.Drawing.Color.White;
            docLegend6.Name = null;
            docLegend6.Title.English = "Include individual sample tables";
            docLegend6.Title.Portuguese = "Incluir tabelas individuais para amostras";
            docLegend6.Width = 138;
            docLegend6.X = 115;
            docLegend6.Y = 126;
            docLegend7.AssociatedControl = null;
            docLegend7.Description.English = "If checked, there will only one output file that stores the entire exported data" +
    "";
            docLegend7.Description.Portuguese = "Se checado, um único arquivo de saída será produzido, o qual conterá todos os d" +
    "ados exportados";
            docLegend7.Height = 17;
            docLegend7.LabelBorderColor = System.Drawing.Color.White;
            docLegend7.Name = null;
            docLegend7.Title.English = "Concatenate the contents into a single file";
            docLegend7.Title.Portuguese = "Concatenar todo o conteúdo em um único arquivo";
            docLegend7.Width = 224;
            docLegend7.X = 16;
            docLegend7.Y = 238;
            docLegend8.AssociatedControl = null;
            docLegend8.Description.English = "If checked, appends the metadata above each data table";
            docLegend8.Description.Portuguese = "Se checado, anexa os metadados acima de cada tabela de dados";
            docLegend8.Height = 17;
            docLegend8.LabelBorderColor = System.Drawing.Color.White;
            docLegend8.Name = null;
            docLegend8.Title.English = "Include headers and metadata";
            docLegend8.Title.Portuguese = "Incluir cabeçalhos e metadados";
            docLegend8.Width = 170;
            docLegend8.X = 16;
            docLegend8.Y = 262;
            this.docControl.Elements.Add(docLegend1);
            this.docControl.Elements.Add(docLegend2);
            this.docControl.Elements.Add(docLegend3);
            this.docControl.Elements.Add(docLegend4);
            this.docControl.Elements.Add(docLegend5);
            this.docControl.Elements.Add(docLegend6);
            this.docControl.Elements.Add(docLegend7);
            this.docControl.Elements.Add(docLegend8);
            this.docControl.Remarks.English = "Depending on the selected format, some options may become disabled or even be ma" +
    "ndatory due to the own format\'s requirements.";
            this.docControl.Remarks.Portuguese = "Dependendo do formato selecionado, algumas opções podem ser desabilitadas ou mes" +
    "mo serem obrigatórias devido aos requerimentos do próprio formato.";
            // 
            // ExportTablesDialog2
            // 
            this.AcceptButton = this.bSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.gbIncludeData);
            this.Controls.Add(this.chbIncHeaders);
            this.Controls.Add(this.chbConcat);
            this.Controls.Add(this.lbFormatDescription);
            this.Controls.Add(this.cmbExportFormat);
            this.Controls.Add(this.lbExportFormat);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ExportTablesDialog2";
            this.gbIncludeData.ResumeLayout(false);
            this.flpIncData.ResumeLayout(false);
            this.flpIncData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Label lbExportFormat;
        private System.Windows.Forms.ComboBox cmbExportFormat;
        private System.Windows.Forms.Label lbFormatDescription;
        private System.Windows.Forms.CheckBox chbConcat;
        private System.Windows.Forms.CheckBox chbIncHeaders;
        private System.Windows.Forms.GroupBox gbIncludeData;
        private System.Windows.Forms.CheckBox chbIncRaw;
        private System.Windows.Forms.CheckBox chbIncPlatform;
        private System.Windows.Forms.CheckBox chbIncSamples;
        private System.Windows.Forms.CheckBox chbIncSeries;
        private System.Windows.Forms.CheckBox chbIndivSamples;
        private System.Windows.Forms.FlowLayoutPanel flpIncData;
        private GEAP.Classes.Base.Documentation.DocControl docControl;
    }
}
