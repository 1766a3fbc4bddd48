using GEAP.Classes.Base.Documentation;

namespace GEAP.Classes.Base.TypeChecker
{
    partial class TypeCheckerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            DocLegend docLegendProperties = new DocLegend();
            DocLegend docLegendExtension = new DocLegend();
            DocLegend docLegendInfoType = new DocLegend();
            DocLegend docLegendDataSource = new DocLegend();
            DocLegend docLegendLocalVariables = new DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TypeCheckerForm));
            DocLegend docLegendDependencies = new DocLegend();
            DocLegend docLegendPriority = new DocLegend();
            DocLegend docLegendInstructionTree = new DocLegend();
            DocLegend docLegendInspector = new DocLegend();
            DocLegend docLegendEnableTreatment = new DocLegend();
            DocLegend docLegendTreatmentMethods = new DocLegend();
            this.docControlMain = new DocControl(this.components);
            this.docControlTreatment = new DocControl(this.components);
            this.tabControl.SuspendLayout();
            this.tpgTreatment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlTreatment)).BeginInit();
            this.SuspendLayout();
            // 
            // docControlMain
            // 
            this.docControlMain.ContainerControl = this;
            this.docControlMain.ContainingTabPage = this.tpgChecker;
            this.docControlMain.CustomID = "typechecker";
            this.docControlMain.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlMain.DocTitle.English = "GEAP Type Checker";
            this.docControlMain.DocTitle.Portuguese = "GEAP Type Checker";
            docLegendProperties.AssociatedControl = null;
            docLegendProperties.Description.English = "Defines the name and ID of a TypeChecker file. The ID is generated automatically according to the name.";
            docLegendProperties.Height = 72;
            docLegendProperties.LabelBorderColor = System.Drawing.Color.White;
            docLegendProperties.Name = null;
            docLegendProperties.Title.English = "Properties";
            docLegendProperties.Width = 144;
            docLegendProperties.X = 8;
            docLegendProperties.Y = 32;
            docLegendExtension.AssociatedControl = null;
            docLegendExtension.Description.English = "Defines the file extensions needed to activate this checker. If a directory is intended to be checked, the \"Directory\" option must be active.";
            docLegendExtension.Height = 108;
            docLegendExtension.LabelBorderColor = System.Drawing.Color.White;
            docLegendExtension.Name = null;
            docLegendExtension.Title.English = "Extension";
            docLegendExtension.Width = 144;
            docLegendExtension.X = 8;
            docLegendExtension.Y = 116;
            docLegendInfoType.AssociatedControl = null;
            docLegendInfoType.Description.English = "Defines the type of information included in a file being checked by this checker.";
            docLegendInfoType.Height = 37;
            docLegendInfoType.LabelBorderColor = System.Drawing.Color.White;
            docLegendInfoType.Name = null;
            docLegendInfoType.Title.English = "Information type";
            docLegendInfoType.Width = 144;
            docLegendInfoType.X = 8;
            docLegendInfoType.Y = 232;
            docLegendDataSource.AssociatedControl = null;
            docLegendDataSource.Description.English = "Nominal source where this data is from. This parameter is optional.";
            docLegendDataSource.Height = 37;
            docLegendDataSource.LabelBorderColor = System.Drawing.Color.White;
            docLegendDataSource.Name = null;
            docLegendDataSource.Title.English = "Data source";
            docLegendDataSource.Width = 144;
            docLegendDataSource.X = 8;
            docLegendDataSource.Y = 272;
            docLegendLocalVariables.AssociatedControl = null;
            docLegendLocalVariables.Description.English = resources.GetString("resource.English");
            docLegendLocalVariables.Height = 42;
            docLegendLocalVariables.LabelBorderColor = System.Drawing.Color.White;
            docLegendLocalVariables.Name = null;
            docLegendLocalVariables.Title.English = "Local variables";
            docLegendLocalVariables.Width = 144;
            docLegendLocalVariables.X = 8;
            docLegendLocalVariables.Y = 312;
            docLegendDependencies.AssociatedControl = null;
            docLegendDependencies.Description.English = "Defines the initial dependencies to solve before marking a file as valid by this checker. Other dependencies can be added during the file checking process.";
            docLegendDependencies.Height = 42;
            docLegendDependencies.LabelBorderColor = System.Drawing.Color.White;
            docLegendDependencies.Name = null;
            docLegendDependencies.Title.English = "Dependencies";
            docLegendDependencies.Width = 144;
            docLegendDependencies.X = 8;
            docLegendDependencies.Y = 360;
            docLegendPriority.AssociatedControl = null;
            docLegendPriority.Description.English = "Defines the priority of this checker when GEAP is checking a file. Higher values will cause GEAP to use this checker before others when validating a file format.";
            docLegendPriority.Height = 32;
            docLegendPriority.LabelBorderColor = System.Drawing.Color.White;
            docLegendPriority.Name = null;
            docLegendPriority.Title.English = "Check Priority";
            docLegendPriority.Width = 141;
            docLegendPriority.X = 10;
            docLegendPriority.Y = 410;
            docLegendInstructionTree.AssociatedControl = null;
            docLegendInstructionTree.Description.English = "The instructions that will be executed when this checker is validating a file.";
            docLegendInstructionTree.Height = 257;
            docLegendInstructionTree.LabelBorderColor = System.Drawing.Color.White;
            docLegendInstructionTree.Name = null;
            docLegendInstructionTree.Title.English = "Instruction tree";
            docLegendInstructionTree.Width = 438;
            docLegendInstructionTree.X = 180;
            docLegendInstructionTree.Y = 57;
            docLegendInspector.AssociatedControl = null;
            docLegendInspector.Description.English = "Shows a description for a selected node in the instruction tree";
            docLegendInspector.Height = 121;
            docLegendInspector.LabelBorderColor = System.Drawing.Color.White;
            docLegendInspector.Name = null;
            docLegendInspector.Title.English = "Inspector";
            docLegendInspector.Width = 449;
            docLegendInspector.X = 172;
            docLegendInspector.Y = 329;
            this.docControlMain.Elements.Add(docLegendProperties);
            this.docControlMain.Elements.Add(docLegendExtension);
            this.docControlMain.Elements.Add(docLegendInfoType);
            this.docControlMain.Elements.Add(docLegendDataSource);
            this.docControlMain.Elements.Add(docLegendLocalVariables);
            this.docControlMain.Elements.Add(docLegendDependencies);
            this.docControlMain.Elements.Add(docLegendPriority);
            this.docControlMain.Elements.Add(docLegendInstructionTree);
            this.docControlMain.Elements.Add(docLegendInspector);
            // 
            // docControlTreatment
            // 
            this.docControlTreatment.ContainerControl = this;
            this.docControlTreatment.ContainingTabPage = this.tpgTreatment;
            this.docControlTreatment.CustomID = "tctreatment";
            this.docControlTreatment.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlTreatment.DocTitle.English = "GEAP Type Checker";
            this.docControlTreatment.DocTitle.Portuguese = "GEAP Type Checker";
            docLegendEnableTreatment.AssociatedControl = null;
            docLegendEnableTreatment.Description.English = "Enables a file dialog to execute the treatment and loading a file after it was validated and selected in Platform Selection.\r\nThis step is also important if the files must be loaded using R commands.";
            docLegendEnableTreatment.Height = 17;
            docLegendEnableTreatment.LabelBorderColor = System.Drawing.Color.White;
            docLegendEnableTreatment.Name = null;
            docLegendEnableTreatment.Title.English = "Enable treatment";
            docLegendEnableTreatment.Width = 110;
            docLegendEnableTreatment.X = 180;
            docLegendEnableTreatment.Y = 51;
            docLegendTreatmentMethods.AssociatedControl = null;
            docLegendTreatmentMethods.Description.English = "List of statistical treatment methods used to load a valid and selected file.";
            docLegendTreatmentMethods.Height = 128;
            docLegendTreatmentMethods.LabelBorderColor = System.Drawing.Color.White;
            docLegendTreatmentMethods.Name = null;
            docLegendTreatmentMethods.Title.English = "Treatment methods list";
            docLegendTreatmentMethods.Width = 144;
            docLegendTreatmentMethods.X = 177;
            docLegendTreatmentMethods.Y = 78;
            this.docControlTreatment.Elements.Add(docLegendEnableTreatment);
            this.docControlTreatment.Elements.Add(docLegendTreatmentMethods);
            // 
            // TypeCheckerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 461);
            this.KeyPreview = true;
            this.Name = "TypeCheckerForm";
            this.Text = "TypeChecker";
            this.tabControl.ResumeLayout(false);
            this.tpgTreatment.ResumeLayout(false);
            this.tpgTreatment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlTreatment)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DocControl docControlMain;
        private DocControl docControlTreatment;
    }
}
