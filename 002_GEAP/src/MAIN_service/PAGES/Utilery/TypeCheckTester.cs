using GeapSDK.Language;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog;
using GEAP.StaticMethods.Locals;
using GEAP.TypeChecker;
using GEAP.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeapSDK.Language.Assigning;
using GEAP.Classes.Base.IO;
using GEAP.StaticMethods.Locals.FileChecking;
using GEAP.Classes.Base.TypeChecking;
using static GEAP.StaticMethods.Locals.LocalMethods;
using GEAP.Forms.Dialog.PreAnalysis;

namespace GEAP.Pages.Utilery
{
    /// <summary>
    /// Página para testar os TypeChecks.
    /// </summary>
    public sealed class TypeCheckTester : Page
    {
        /// <summary>
        /// Cria uma página de testagem de TypeChecks.
        /// </summary>
        /// <param name="Title">Título da página, que será exibido no cabeçalho e nas guias.</param>
        /// <param name="ShortTitle">Título curto, exibido nas miniaturas.</param>
        /// <param name="ParentControl">O <see cref="PageControl"/> que esta página está sendo controlada.</param>
        public TypeCheckTester(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            _typeCheckTypes = new BindingList<TypeCheck>();
            _fileCheckTypes = new BindingList<FileCheck>();
            InitializeComponent();
        }

        /// <summary>
        /// Nome padrão desta página.
        /// </summary>
        public override string DefaultPageName => "File Format Checking";

        /// <summary>
        /// Tipo da página anterior. <see cref="Utilities"/>.
        /// </summary>
        public override Type DefaultPreviousPageType => typeof(Utilities);

        private BindingList<TypeCheck> _typeCheckTypes;
        private BindingList<FileCheck> _fileCheckTypes;

        private void TypeCheckTester_Load(object sender, EventArgs e)
        {
            lsbTypeCheckTypes.DataSource = _typeCheckTypes;
            lsbTypeCheckTypes.DisplayMember = "Name";

            lsbFileCheckTypes.DataSource = _fileCheckTypes;
            lsbFileCheckTypes.SelectionMode = SelectionMode.None; // after binding: Mono's ListBox selects the first item it is bound to
            lsbFileCheckTypes.DisplayMember = "Name";

            updateItems();
        }

        private void updateItems()
        {
            _typeCheckTypes.Clear();
            _fileCheckTypes.Clear();

            foreach (var typeCheckType in MainWindow.FileTypeManager.TypeChecks.Values)
                _typeCheckTypes.Add(typeCheckType);

            foreach (var fileCheckTests in MainWindow.FileTypeManager.NonTypeCheckTypes)
                _fileCheckTypes.Add(fileCheckTests);
        }

        private void bUpdate_Click(object sender, EventArgs e)
        {
            using (var waitWindow = new WaitWindow())
            {
                waitWindow.AddWork(args =>
                {
                    MainWindow.FileTypeManager.UpdateFileTypes();
                    return DialogResult.OK;
                });

                waitWindow.ShowDialog();
            }
            updateItems();
        }

        private void bTest_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.RestoreDirectory = true;
                ofd.Filter = LanguageManaging.Eng("Todos os Arquivos|*.*", "All Files|*.*");

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    var fName = ofd.FileName;

                    if (MainWindow.FileTypeManager.ContainsExtension(fName))
                    {
                        var lw = new LoadingWindow();

                        try
                        {
                            FileCheck returnType = null;
                            InputFile iFile = null;
                            lw.AddWork(args =>
                            {
                                returnType = MainWindow.FileTypeManager.GetFileCheckTypeBasedOnInput(fName);
                                if (returnType != null)
                                {
                                    iFile = TypeCheck.EncapsulateCheckedFile(fName, returnType);
                                    return DialogResult.OK;
                                }
                                else
                                {
                                    return DialogResult.No;
                                }
                            }, false, 100);

                            var result = lw.ShowDialog();
                            if (result == DialogResult.No)
                            {
                                ShowGenericWarning(LanguageManaging.Eng("Este tipo de arquivo não possui suporte neste programa.", "This file type is not supported in this software version."), LanguageManaging.Eng("Arquivo Não Identificado", "File not identified."));
                            }
                            else if (result == DialogResult.OK && iFile != null)
                            {
                                using (var td = new CheckedFileDialog(iFile))
                                    td.ShowDialog();
                            }
                        }
                        finally
                        {
                            if (lw != null)
                                lw.Dispose();
                        }
                    }
                    else
                    {
                        ShowGenericWarning(string.Format(LanguageManaging.Eng("A extensão deste arquivo ({0}) não possui suporte na versão atual deste programa.", "This file extension ({0}) is not supported in this software version."), Path.GetExtension(fName)), LanguageManaging.Eng("Extensão Não Suportada", "Extension Not Supported"));
                    }
                }
            }
        }
        private void cmsTypeCheck_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = lsbTypeCheckTypes.SelectedItems.Count == 0;
        }

        private void deletarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lsbTypeCheckTypes.SelectedItems.Count > 0)
            {
                var selectedIndices = lsbTypeCheckTypes.SelectedIndices.Cast<int>().OrderByDescending(i => i).ToArray();
                var filesSelected = lsbTypeCheckTypes.SelectedItems.OfType<TypeCheck>().Select(tc => tc.FileName).Where(f => !string.IsNullOrEmpty(f) && File.Exists(f)).ToList();
                if (filesSelected.Any())
                {
                    try
                    {
                        var strFileSelectedCount = filesSelected.Count == 1 ? LanguageManaging.Eng("o arquivo", "the file") + " '" + Path.GetFileName(filesSelected[0]) + "'" : $"{filesSelected.Count} " + LanguageManaging.Eng("arquivos", "files");
                        var d = MessageBox.Show(LanguageManaging.Eng("Tem certeza que deseja excluir permanentemente " + strFileSelectedCount + "?", "Delete permanently " + strFileSelectedCount + "?"), LanguageManaging.Eng("Deletar arquivos Type Checker", "Delete Type Checker files"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (d == DialogResult.Yes)
                        {
                            foreach (var f in filesSelected)
                            {
                                Directories.DeleteFileIfAvailable(f);
                            }

                            foreach (var idx in selectedIndices)
                            {
                                _typeCheckTypes.RemoveAt(idx);
                            }
                            bUpdate_Click(sender, e);
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.ShowGenericError();
                    }
                }
            }
        }

        #region Component Designer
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TypeCheckTester));
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            this.lsbTypeCheckTypes = new System.Windows.Forms.ListBox();
            this.cmsTypeCheck = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deletarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbFileTypes = new System.Windows.Forms.Label();
            this.bTest = new System.Windows.Forms.Button();
            this.lsbFileCheckTypes = new System.Windows.Forms.ListBox();
            this.lbFileCheck = new System.Windows.Forms.Label();
            this.lbTypeCheck = new System.Windows.Forms.Label();
            this.bUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            this.cmsTypeCheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.CustomID = "typechecktester";
            this.pageDocCtrl.DocTitle.English = "File Type Tester";
            // 
            // docLegend1
            // 
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Natively supported file formats in GEAP.";
            docLegend1.Height = 288;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Native formats";
            docLegend1.Width = 320;
            docLegend1.X = 16;
            docLegend1.Y = 40;
            // 
            // docLegend2
            // 
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Custom file formats, whose instructions were developed in TypeChecker.";
            docLegend2.Height = 296;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Custom formats";
            docLegend2.Width = 320;
            docLegend2.X = 360;
            docLegend2.Y = 32;
            // 
            // docLegend3
            // 
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Updates the custom formats list if alterations were made in the directory.";
            docLegend3.Height = 40;
            docLegend3.LabelAlign = System.Drawing.ContentAlignment.MiddleRight;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            resources.ApplyResources(docLegend3, "docLegend3");
            docLegend3.Title.English = "Refresh";
            docLegend3.Width = 320;
            docLegend3.X = 16;
            docLegend3.Y = 344;
            // 
            // docLegend4
            // 
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Selects a file in the local computer and checks which format is recognized by GEA" +
    "P. This can be used to test TypeChecker instructions.";
            docLegend4.Height = 40;
            docLegend4.LabelAlign = System.Drawing.ContentAlignment.MiddleRight;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            resources.ApplyResources(docLegend4, "docLegend4");
            docLegend4.Title.English = "Test";
            docLegend4.Width = 320;
            docLegend4.X = 360;
            docLegend4.Y = 344;
            this.pageDocCtrl.Elements.Add(docLegend1);
            this.pageDocCtrl.Elements.Add(docLegend2);
            this.pageDocCtrl.Elements.Add(docLegend3);
            this.pageDocCtrl.Elements.Add(docLegend4);
            // 
            // lsbTypeCheckTypes
            // 
            this.lsbTypeCheckTypes.ContextMenuStrip = this.cmsTypeCheck;
            resources.ApplyResources(this.lsbTypeCheckTypes, "lsbTypeCheckTypes");
            this.lsbTypeCheckTypes.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbTypeCheckTypes, "");
            this.SetHelpTextPtBR(this.lsbTypeCheckTypes, "");
            this.lsbTypeCheckTypes.Name = "lsbTypeCheckTypes";
            this.lsbTypeCheckTypes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // cmsTypeCheck
            // 
            this.SetHelpTextEnglish(this.cmsTypeCheck, "");
            this.SetHelpTextPtBR(this.cmsTypeCheck, "");
            this.cmsTypeCheck.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deletarToolStripMenuItem});
            this.cmsTypeCheck.Name = "cmsTypeCheck";
            resources.ApplyResources(this.cmsTypeCheck, "cmsTypeCheck");
            this.cmsTypeCheck.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTypeCheck_Opening);
            // 
            // deletarToolStripMenuItem
            // 
            this.deletarToolStripMenuItem.Name = "deletarToolStripMenuItem";
            resources.ApplyResources(this.deletarToolStripMenuItem, "deletarToolStripMenuItem");
            this.deletarToolStripMenuItem.Click += new System.EventHandler(this.deletarToolStripMenuItem_Click);
            // 
            // lbFileTypes
            // 
            resources.ApplyResources(this.lbFileTypes, "lbFileTypes");
            this.SetHelpTextEnglish(this.lbFileTypes, "");
            this.SetHelpTextPtBR(this.lbFileTypes, "");
            this.lbFileTypes.Name = "lbFileTypes";
            // 
            // bTest
            // 
            resources.ApplyResources(this.bTest, "bTest");
            this.bTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SetHelpTextEnglish(this.bTest, "");
            this.SetHelpTextPtBR(this.bTest, "");
            this.bTest.Name = "bTest";
            this.bTest.UseVisualStyleBackColor = true;
            this.bTest.Click += new System.EventHandler(this.bTest_Click);
            // 
            // lsbFileCheckTypes
            // 
            resources.ApplyResources(this.lsbFileCheckTypes, "lsbFileCheckTypes");
            this.lsbFileCheckTypes.FormattingEnabled = true;
            this.SetHelpTextEnglish(this.lsbFileCheckTypes, "");
            this.SetHelpTextPtBR(this.lsbFileCheckTypes, "");
            this.lsbFileCheckTypes.Name = "lsbFileCheckTypes";
            this.lsbFileCheckTypes.SelectionMode = System.Windows.Forms.SelectionMode.One;
            // 
            // lbFileCheck
            // 
            resources.ApplyResources(this.lbFileCheck, "lbFileCheck");
            this.SetHelpTextEnglish(this.lbFileCheck, "");
            this.SetHelpTextPtBR(this.lbFileCheck, "");
            this.lbFileCheck.Name = "lbFileCheck";
            // 
            // lbTypeCheck
            // 
            resources.ApplyResources(this.lbTypeCheck, "lbTypeCheck");
            this.SetHelpTextEnglish(this.lbTypeCheck, "");
            this.SetHelpTextPtBR(this.lbTypeCheck, "");
            this.lbTypeCheck.Name = "lbTypeCheck";
            // 
            // bUpdate
            // 
            resources.ApplyResources(this.bUpdate, "bUpdate");
            this.bUpdate.ForeColor = System.Drawing.Color.DarkBlue;
            this.SetHelpTextEnglish(this.bUpdate, "");
            this.SetHelpTextPtBR(this.bUpdate, "");
            this.bUpdate.Image = GEAP.Properties.Resources.update;
            this.bUpdate.Name = "bUpdate";
            this.bUpdate.UseVisualStyleBackColor = true;
            this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click);
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lbTypeCheck);
            this.Controls.Add(this.lbFileCheck);
            this.Controls.Add(this.bTest);
            this.Controls.Add(this.bUpdate);
            this.Controls.Add(this.lbFileTypes);
            this.Controls.Add(this.lsbFileCheckTypes);
            this.Controls.Add(this.lsbTypeCheckTypes);
            this.Name = "TypeCheckTester";
            this.Load += new System.EventHandler(this.TypeCheckTester_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            this.cmsTypeCheck.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ListBox lsbTypeCheckTypes;
        private System.Windows.Forms.Label lbFileTypes;
        private System.Windows.Forms.Button bUpdate;
        private System.Windows.Forms.Button bTest;
        private System.Windows.Forms.ListBox lsbFileCheckTypes;
        private System.Windows.Forms.Label lbFileCheck;
        private System.Windows.Forms.Label lbTypeCheck;
        private System.Windows.Forms.ContextMenuStrip cmsTypeCheck;
        private System.Windows.Forms.ToolStripMenuItem deletarToolStripMenuItem;
    }
}
