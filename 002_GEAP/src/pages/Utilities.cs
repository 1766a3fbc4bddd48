/*
 * A tools page with three buttons and a documentation overlay. The type-checker button opens the
 * shared checker window from the main window, or reuses it, and hooks that window's test and
 * compile events. The other two buttons carry page types for the file-format tester and the R
 * console. Documentation legends redirect to those same two page types, and
 * pageDocCtrl_DocProviderCreateInstance builds them on request.
 */
using System;
using System.Windows.Forms;
using GEAP.Classes.Base.IO;
using GeapUI.Paging;
using GeapSDK.Language;
using GEAP.Forms.Dialog;
using GEAP.StaticMethods.Locals;
using GEAP.StaticMethods.Extensions;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Transcriptome;
using TypeCheckerCore;
using GEAP.Classes.Base.TypeChecker;
using GEAP.Pages.Utilery;
using GEAP.Controls.Improved;
using GEAP.Classes.Base.Documentation;
using GeapCommon.Extensions;

namespace GEAP.Pages.Utilery
{
    public sealed class Utilities : Page
    {
        private System.ComponentModel.IContainer components;
        private GEAP.Controls.Improved.ButtonForPages bFileChecker;
        private GEAP.Controls.Improved.ButtonForPages bTypeChecker;
        private GEAP.Controls.Improved.ButtonForPages bRConsole;

        /// <summary>
        /// The base constructor takes the titles and parent control first. InitializeComponent then
        /// creates the buttons and legends, which later handlers read.
        /// </summary>
        public Utilities(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
        }
        private void Utilities_Load(object sender, EventArgs e)
        {
        }
        #region Control Events

        /// <summary>
        /// InitializeComponent wires this to bTypeChecker's Click, not bFileChecker's. Event
        /// handlers are attached only when a new window is created, so bringing back an existing
        /// window adds no duplicate subscriptions.
        /// </summary>
        private void bFileChecker_Click(object sender, EventArgs e)
        {
            if(MainWindow.CheckerActive)
            {
                MainWindow.CheckerApp.Show();
                MainWindow.CheckerApp.Select();
            }
            else
            {
                MainWindow.CheckerApp = new TypeCheckerForm();
                MainWindow.CheckerApp.Show();
                MainWindow.CheckerApp.GeapMode = true;
                MainWindow.CheckerApp.TestingChecker += (s, data) =>
                {
                    // The checker form stays disabled while testing runs, so no second test or
                    // compile can start until the handler finishes.
                    MainWindow.CheckerApp.Enabled = false;
                    try
                    {
                        using (OpenFileDialog ofd = new OpenFileDialog())
                        {
                            ofd.RestoreDirectory = true;
                            // The pattern part is always lowercased, so the extension FASTQ gives
                            // "|*.fastq".
                            ofd.Filter = LanguageManaging.Eng("Arquivos ", "") + data.FileExtension + LanguageManaging.Eng("", " Files") + "|*." + data.FileExtension.ToLower();
                            ofd.Multiselect = true;
                            if (ofd.ShowDialog() == DialogResult.OK)
                            {
                                string[] fnames = ofd.FileNames;
                                using (LoadingWindow load = new LoadingWindow())
                                {
                                    // Each CheckFile call fills this tree through ref. If it stays
                                    // empty, nothing is loaded and no message appears.
                                    HashTree<string, InputFile> groups = new HashTree<string, InputFile>();
                                    // The files are checked only against a TypeCheck built from
                                    // the checker currently being edited, in test mode.
                                    FileCheckPars checkPars = new FileCheckPars(load, new AnalysisSession(true), false)
                                    {
                                        TypeCheckerOnly = true,
                                        TestingTypeCheck = new GEAP.TypeChecker.TypeCheck(data),
                                        TestMode = true
                                    };
                                    // The work runs when load.ShowDialog is called below. Its OK
                                    // return becomes the dialog result unless the loading window
                                    // replaces it.
                                    load.AddWebWork(args =>
                                    {
                                        foreach (string fname in fnames)
                                            InputFile.CheckFile(fname, checkPars, ref groups);
                                        return DialogResult.OK;
                                    }, 100);
                                    var result = load.ShowDialog();
                                    // No means the file type is unsupported. OK goes on to
                                    // loading. Any other result ends silently.
                                    if (result == DialogResult.No)
                                    {
                                        LocalMethods.ShowGenericWarning(LanguageManaging.Eng("Este tipo de arquivo não possui suporte neste programa.", "This file type is not supported in this software version."), LanguageManaging.Eng("Arquivo Não Identificado", "File not identified."));
                                    }
                                    else if (result == DialogResult.OK)
                                    {
                                        if (groups.Count > 0)
                                        {
                                            // SelectAndLoadInputFiles reports back through
                                            // args.Cancel and loadPars.LoadStatus. The success box
                                            // appears only if the load was not cancelled and ended
                                            // with OK.
                                            var args = new PageChangeEventArgs(null, true);
                                            var loadPars = new FileLoadPars(checkPars.Session, ParentPageControl);
                                            checkPars.Session.SelectAndLoadInputFiles(groups, args, loadPars);
                                            if (!args.Cancel && loadPars.LoadStatus == DialogResult.OK)
                                            {
                                                MessageBox.Show(LanguageManaging.Eng("Testagem do arquivo feita com sucesso.\nArquivo identificado como válido.", "The file testing was successful.\nFile format is confirmed as valid."), LanguageManaging.Eng("Testagem Concluída", "Checking Finished"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are reported rather than rethrown, so the re-enable step below
                        // still runs.
                        HelperMethods.ShowAsError(ex);
                    }
                    // The form is re-enabled only while MainWindow still reports the checker as
                    // active.
                    if(MainWindow.CheckerActive)
                    {
                        MainWindow.CheckerApp.Enabled = true;
                    }
                };
                MainWindow.CheckerApp.Compiling += (s, data) =>
                {
                    MainWindow.CheckerApp.Enabled = false;
                    try
                    {
                        // The user checker directory is created on demand before the compiled file
                        // is written.
                        if (!System.IO.Directory.Exists(Directories.UserTypeCheckerDir))
                        {
                            System.IO.Directory.CreateDirectory(Directories.UserTypeCheckerDir);
                        }
                        // Yes is the default, so a new ID is written straight to ID.gtcheck
                        // without asking.
                        DialogResult r = DialogResult.Yes;
                        string filepath = Directories.UserTypeCheckerDir + "/" + data.ID + ".gtcheck";
                        // For an ID that already exists, the user chooses. Yes overwrites the same
                        // path. No renames the ID with RenameNextIfExists (starting from 2) and
                        // asks SafeGetNewFilePath for a free path. Cancel writes nothing.
                        if (MainWindow.FileTypeManager.TypeChecks.ContainsKey(data.ID))
                        {
                            string newID = data.ID.RenameNextIfExists(MainWindow.FileTypeManager.TypeChecks.Keys, 2);
                            r = MessageBox.Show(LanguageManaging
                        .Eng("Já existe um arquivo Type Checker compilado com ID '" + data.ID + "'. Sobreescrever?\nSim: Sobreescreve o arquivo\nNão: Altera o ID do arquivo para '" + newID + "'",
                             "There already is a compiled Type Checker file with id '" + data.ID + "'. Overwrite it?\nYes: Overwrites the file\nNo: Changes the file ID to '" + newID + "'"),
                             "ID already exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            if (r == DialogResult.No)
                            {
                                data.ID = newID;
                                filepath = Directories.SafeGetNewFilePath(Directories.UserTypeCheckerDir + "/" + data.ID + ".gtcheck");
                            }
                        }
                        if (r != DialogResult.Cancel)
                        {
                            System.IO.File.WriteAllBytes(filepath, data.Compile());
                            // The file-type manager is refreshed after writing, so TypeChecks
                            // includes the new checker and later ID clashes are detected.
                            MainWindow.FileTypeManager.UpdateFileTypes();
                        }
                    }
                    catch (Exception ex)
                    {
                        HelperMethods.ShowAsError(ex);
                    }
                    // Unlike the testing handler, this re-enables the form without checking
                    // CheckerActive.
                    MainWindow.CheckerApp.Enabled = true;
                };
            }
        }
        #endregion
        #region Documentation

        public override string DefaultPageName => "Tools & Utilery";
        public override string DefaultPageCaption => "Tools";

        /// <summary>
        /// This serves the legends whose Redirect.Target is TypeCheckTester or UserRPrompt. It
        /// builds the page with the matching button's titles, sets it on the parent control, and
        /// unhides every hidden descendant before returning it. Any other type returns null.
        /// </summary>
        private IDocProvider pageDocCtrl_DocProviderCreateInstance(object sender, Type type)
        {
            if (type == typeof(TypeCheckTester))
            {
                var inst = new TypeCheckTester(
                    bFileChecker.NewPageTitle,
                    bFileChecker.NewPageShortTitle,
                    ParentPageControl);
                ParentPageControl.SetPage(inst);
                foreach (var c in inst.GetDescendants())
                {
                    if (!c.Visible)
                        c.Visible = true;
                }
                return inst;
            }
            else if (type == typeof(UserRPrompt))
            {
                var inst = new UserRPrompt(
                    bRConsole.NewPageTitle,
                    bRConsole.NewPageShortTitle,
                    ParentPageControl);
                ParentPageControl.SetPage(inst);
                foreach (var c in inst.GetDescendants())
                {
                    if (!c.Visible)
                        c.Visible = true;
                }
                return inst;
            }
            return null;
        }
        #endregion
        #region Component Designer generated code

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not on finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Legends 1 and 2 redirect to the page types handled by the provider. Legend 3 has no
        /// redirect. bTypeChecker has no PageChangeType but has a Click handler, so it opens the
        /// checker window instead of a page.
        /// </summary>
        private void InitializeComponent()
        {
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Utilities));
            this.bFileChecker = new GEAP.Controls.Improved.ButtonForPages();
            this.bTypeChecker = new GEAP.Controls.Improved.ButtonForPages();
            this.bRConsole = new GEAP.Controls.Improved.ButtonForPages();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.CustomID = "utilery";
            this.pageDocCtrl.DocTitle.English = "Tools";
            this.pageDocCtrl.DocTitle.Portuguese = "Utilidades";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Allows testing which and how certain file formats are recognized by GEAP.";
            docLegend1.Height = 120;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Redirect.AppendContents = true;
            docLegend1.Redirect.Target = typeof(TypeCheckTester);
            docLegend1.Title.English = "File Type Identifier";
            docLegend1.Width = 120;
            docLegend1.X = 16;
            docLegend1.Y = 16;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Presents a console to send and receive R commands.";
            docLegend2.Height = 120;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Redirect.AppendContents = true;
            docLegend2.Redirect.Target = typeof(UserRPrompt);
            docLegend2.Title.English = "R Console";
            docLegend2.Width = 128;
            docLegend2.X = 152;
            docLegend2.Y = 16;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Opens an instance of Type Checker.";
            docLegend3.Height = 40;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "File format checker";
            docLegend3.Width = 120;
            docLegend3.X = 16;
            docLegend3.Y = 144;
            this.pageDocCtrl.Elements.Add(docLegend1);
            this.pageDocCtrl.Elements.Add(docLegend2);
            this.pageDocCtrl.Elements.Add(docLegend3);
            this.pageDocCtrl.DocProviderCreateInstance += new GEAP.Classes.Base.Documentation.InstanceDocProviderHandler(this.pageDocCtrl_DocProviderCreateInstance);
            // 
            // bFileChecker
            // 
            this.bFileChecker.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bFileChecker.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bFileChecker.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bFileChecker.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bFileChecker.BorderColorNormal = System.Drawing.Color.White;
            this.bFileChecker.BorderColorPushed = System.Drawing.Color.Gray;
            this.bFileChecker.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bFileChecker.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bFileChecker, "bFileChecker");
            this.SetHelpTextEnglish(this.bFileChecker, "");
            this.SetHelpTextPtBR(this.bFileChecker, "");
            this.bFileChecker.Name = "bFileChecker";
            this.bFileChecker.NewPageShortTitle.English = "File Format Checking";
            this.bFileChecker.NewPageShortTitle.Portuguese = "Identificador de Arquivos";
            this.bFileChecker.NewPageTitle.English = "File Format Checking";
            this.bFileChecker.NewPageTitle.Portuguese = "Identificador de Arquivos";
            this.bFileChecker.PageChangeActive = true;
            this.bFileChecker.PageChangeType = typeof(TypeCheckTester);
            this.bFileChecker.PagesBefore = 0;
            this.bFileChecker.ShowBordersIfFocused = true;
            this.bFileChecker.Transparency = 0;
            this.bFileChecker.UseVisualStyleBackColor = true;
            // 
            // bTypeChecker
            // 
            this.bTypeChecker.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bTypeChecker.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bTypeChecker.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bTypeChecker.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bTypeChecker.BorderColorNormal = System.Drawing.Color.White;
            this.bTypeChecker.BorderColorPushed = System.Drawing.Color.Gray;
            this.bTypeChecker.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bTypeChecker.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bTypeChecker, "bTypeChecker");
            this.SetHelpTextEnglish(this.bTypeChecker, "");
            this.SetHelpTextPtBR(this.bTypeChecker, "");
            this.bTypeChecker.Name = "bTypeChecker";
            this.bTypeChecker.NewPageShortTitle.English = "File Format Checking";
            this.bTypeChecker.NewPageShortTitle.Portuguese = "Identificador de Arquivos";
            this.bTypeChecker.NewPageTitle.English = "File Format Checking";
            this.bTypeChecker.NewPageTitle.Portuguese = "Identificador de Arquivos";
            this.bTypeChecker.PageChangeActive = true;
            this.bTypeChecker.PageChangeType = null;
            this.bTypeChecker.PagesBefore = 0;
            this.bTypeChecker.ShowBordersIfFocused = true;
            this.bTypeChecker.Transparency = 0;
            this.bTypeChecker.UseVisualStyleBackColor = true;
            this.bTypeChecker.Click += new System.EventHandler(this.bFileChecker_Click);
            // 
            // bRConsole
            // 
            this.bRConsole.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bRConsole.BorderColorChecked = System.Drawing.Color.CornflowerBlue;
            this.bRConsole.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bRConsole.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bRConsole.BorderColorNormal = System.Drawing.Color.White;
            this.bRConsole.BorderColorPushed = System.Drawing.Color.Gray;
            this.bRConsole.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bRConsole.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bRConsole, "bRConsole");
            this.SetHelpTextEnglish(this.bRConsole, "");
            this.SetHelpTextPtBR(this.bRConsole, "");
            this.bRConsole.Name = "bRConsole";
            this.bRConsole.NewPageShortTitle.English = "R Console";
            this.bRConsole.NewPageShortTitle.Portuguese = "Console do R";
            this.bRConsole.NewPageTitle.English = "R Console";
            this.bRConsole.NewPageTitle.Portuguese = "Console do R";
            this.bRConsole.PageChangeActive = true;
            this.bRConsole.PageChangeType = typeof(UserRPrompt);
            this.bRConsole.PagesBefore = 0;
            this.bRConsole.ShowBordersIfFocused = true;
            this.bRConsole.Transparency = 0;
            this.bRConsole.UseVisualStyleBackColor = true;
            // 
            // Utilities
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.bRConsole);
            this.Controls.Add(this.bTypeChecker);
            this.Controls.Add(this.bFileChecker);
            this.Name = "Utilities";
            this.Load += new System.EventHandler(this.Utilities_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
