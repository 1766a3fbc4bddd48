namespace GEAP.Forms.Dialog
{
    using System.ComponentModel;

    partial class SessionProperties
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionProperties));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.bClose = new System.Windows.Forms.Button();
            this.propertyGrid = new GEAP.Controls.Improved.ReadOnlyPropertyGrid();
            this.docControlProps = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.docControlProps)).BeginInit();
            this.SuspendLayout();
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Name = "bClose";
            this.bClose.UseVisualStyleBackColor = true;
            // 
            // propertyGrid
            // 
            resources.ApplyResources(this.propertyGrid, "propertyGrid");
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.ReadOnly = true;
            // 
            // docControlProps
            // 
            this.docControlProps.ContainerControl = this;
            this.docControlProps.CustomID = "session-props";
            this.docControlProps.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlProps.DocTitle.English = "Session Properties";
            this.docControlProps.DocumentPath = "refguide/ansession/props";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Grid view listing the current Session\'s properties.\r\nThese values are read-only.";
            docLegend1.Height = 264;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Property grid";
            docLegend1.Width = 368;
            docLegend1.X = 8;
            docLegend1.Y = 34;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Displays a brief description when selecting a property in the grid.";
            docLegend2.Height = 53;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Property description";
            docLegend2.Width = 362;
            docLegend2.X = 11;
            docLegend2.Y = 303;
            this.docControlProps.Elements.Add(docLegend1);
            this.docControlProps.Elements.Add(docLegend2);
            // 
            // SessionProperties
            // 
            this.AcceptButton = this.bClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.bClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "SessionProperties";
            ((System.ComponentModel.ISupportInitialize)(this.docControlProps)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button bClose;
        private Controls.Improved.ReadOnlyPropertyGrid propertyGrid;
        private Classes.Base.Documentation.DocControl docControlProps;
    }
}
