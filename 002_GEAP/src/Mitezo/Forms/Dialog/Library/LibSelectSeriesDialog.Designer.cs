namespace GEAP.Forms.Dialog.Library {
    partial class LibSelectSeriesDialog {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert warden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibSelectSeriesDialog));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.libGeoTreeView = new GEAP.Controls.Improved.LibGeoTreeView();
            this.bCancel = new System.Windows.Forms.Button();
            this.bSelect = new System.Windows.Forms.Button();
            this.docControlSeriesLib = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.docControlSeriesLib)).BeginInit();
            this.SuspendLayout();
            // 
            // libGeoTreeView
            // 
            resources.ApplyResources(this.libGeoTreeView, "libGeoTreeView");
            this.libGeoTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.libGeoTreeView.HideSelection = false;
            this.libGeoTreeView.Name = "libGeoTreeView";
            this.libGeoTreeView.LibNodeSelected += new System.EventHandler<GEAP.Controls.Improved.LibGeoTreeViewNode>(this.libGeoTreeView_LibNodeSelected);
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // bSelect
            // 
            resources.ApplyResources(this.bSelect, "bSelect");
            this.bSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bSelect.Name = "bSelect";
            this.bSelect.UseVisualStyleBackColor = true;
            // 
            // docControlSeriesLib
            // 
            this.docControlSeriesLib.ContainerControl = this;
            this.docControlSeriesLib.CustomID = "";
            this.docControlSeriesLib.DefocusMargin = new System.Windows.Forms.Padding(3);
            docLegend1.Height = 216;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Width = 256;
            docLegend1.X = 8;
            docLegend1.Y = 8;
            docLegend2.Height = 24;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Width = 80;
            docLegend2.X = 52;
            docLegend2.Y = 229;
            this.docControlSeriesLib.Elements.Add(docLegend1);
            this.docControlSeriesLib.Elements.Add(docLegend2);
            // 
            // LibSelectSeriesDialog
            // 
            this.AcceptButton = this.bSelect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bSelect);
            this.Controls.Add(this.libGeoTreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "LibSelectSeriesDialog";
            ((System.ComponentModel.ISupportInitialize)(this.docControlSeriesLib)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.Improved.LibGeoTreeView libGeoTreeView;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bSelect;
        private Classes.Base.Documentation.DocControl docControlSeriesLib;
    }
}
