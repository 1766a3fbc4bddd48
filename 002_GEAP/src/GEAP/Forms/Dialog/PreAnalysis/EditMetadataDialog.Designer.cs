using GEAP.Classes.Base.Documentation;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.PreAnalysis
    {
    partial class EditMetadataDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMetadataDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.dgMetadata = new System.Windows.Forms.DataGridView();
            this.colField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbFieldValue = new System.Windows.Forms.Label();
            this.txbFieldValue = new System.Windows.Forms.TextBox();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.docControl = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMetadata)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControl)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.dgMetadata);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.lbFieldValue);
            this.splitContainer.Panel2.Controls.Add(this.txbFieldValue);
            resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
            // 
            // dgMetadata
            // 
            this.dgMetadata.AllowUserToResizeColumns = false;
            this.dgMetadata.AllowUserToResizeRows = false;
            this.dgMetadata.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgMetadata.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgMetadata.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colField});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DarkSlateGray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgMetadata.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgMetadata, "dgMetadata");
            this.dgMetadata.MultiSelect = false;
            this.dgMetadata.Name = "dgMetadata";
            this.dgMetadata.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgMetadata.VirtualMode = true;
            this.dgMetadata.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgMetadata_CellEndEdit);
            this.dgMetadata.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgMetadata_CellPainting);
            this.dgMetadata.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgMetadata_CellValueNeeded);
            this.dgMetadata.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgMetadata_CellValuePushed);
            this.dgMetadata.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgMetadata_EditingControlShowing);
            this.dgMetadata.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgMetadata_RowsRemoved);
            this.dgMetadata.SelectionChanged += new System.EventHandler(this.dgMetadata_SelectionChanged);
            // 
            // colField
            // 
            this.colField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colField, "colField");
            this.colField.MaxInputLength = 256;
            this.colField.Name = "colField";
            this.colField.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // lbFieldValue
            // 
            resources.ApplyResources(this.lbFieldValue, "lbFieldValue");
            this.lbFieldValue.Name = "lbFieldValue";
            // 
            // txbFieldValue
            // 
            this.txbFieldValue.AcceptsReturn = true;
            resources.ApplyResources(this.txbFieldValue, "txbFieldValue");
            this.txbFieldValue.Name = "txbFieldValue";
            this.txbFieldValue.TextChanged += new System.EventHandler(this.txbFieldValue_TextChanged);
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Name = "bOK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // docControl
            // 
            this.docControl.ContainerControl = this;
            this.docControl.CustomID = "prean-custom-meta";
            this.docControl.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControl.DocTitle.English = "Metadata Editor";
            this.docControl.DocTitle.Portuguese = "Editor de Metadados";
            this.docControl.DocumentPath = "refguide/preanalysis/prean-custom";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Column to add/remove/rename/select fields that are loaded with the custom table";
            docLegend1.Description.Portuguese = "Coluna para adicionar/remover/renomear/selecionar campos que serão carregados co" +
    "m a tabela customizada";
            docLegend1.Height = 304;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Field names";
            docLegend1.Title.Portuguese = "Nomes dos campos";
            docLegend1.Width = 187;
            docLegend1.X = 8;
            docLegend1.Y = 8;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Text box with the contents of the currently selected field";
            docLegend2.Description.Portuguese = "Caixa de texto com o conteúdo do campo atualmente selecionado";
            docLegend2.Height = 280;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Selected field contents";
            docLegend2.Title.Portuguese = "Conteúdo do campo selecionado";
            docLegend2.Width = 288;
            docLegend2.X = 199;
            docLegend2.Y = 32;
            this.docControl.Elements.Add(docLegend1);
            this.docControl.Elements.Add(docLegend2);
            this.docControl.Remarks.English = resources.GetString("resource.English");
            this.docControl.Remarks.Portuguese = resources.GetString("resource.Portuguese");
            this.docControl.RemarksBelowFigure = true;
            // 
            // EditMetadataDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMetadataDialog";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMetadata)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControl)).EndInit();
            this.ResumeLayout(false);

            }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.DataGridView dgMetadata;
        private System.Windows.Forms.Label lbFieldValue;
        private System.Windows.Forms.TextBox txbFieldValue;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn colField;
        private DocControl docControl;
        }
    }
