using System.ComponentModel;
using System.Windows.Forms;
using GEAP.Classes.Base.Documentation;

namespace GEAP.Pages.MainMenu
{
    /// <summary>
    /// The MainMenuPage, where the user evaluates the options available to start analysis, check for projects, go to library, etc.
    /// </summary>
    partial class MainMenuPage
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;



        private Controls.Improved.ButtonForPages bStartAnalysis;
        private Controls.Improved.ButtonForPages bLibrary;
        private Controls.Improved.ButtonForPages bProjects;
        private Controls.Improved.ButtonForPages bConfigurations;
        private Controls.Improved.ButtonForPages bUtilities;
        private Controls.Improved.ButtonForPages bTutorials;
        private CheckBox chbLang;
        private ImageList imglsLang;



        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Método gerado pelo Designer de Componentes

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend12 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend7 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend9 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend10 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend11 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend8 = new GEAP.Classes.Base.Documentation.DocLegend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainMenuPage));
            this.imglsLang = new System.Windows.Forms.ImageList(this.components);
            this.chbLang = new System.Windows.Forms.CheckBox();
            this.bTutorials = new GEAP.Controls.Improved.ButtonForPages();
            this.bProjects = new GEAP.Controls.Improved.ButtonForPages();
            this.bUtilities = new GEAP.Controls.Improved.ButtonForPages();
            this.bLibrary = new GEAP.Controls.Improved.ButtonForPages();
            this.bConfigurations = new GEAP.Controls.Improved.ButtonForPages();
            this.bStartAnalysis = new GEAP.Controls.Improved.ButtonForPages();
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // pageDocCtrl
            // 
            this.pageDocCtrl.CustomID = "overview";
            this.pageDocCtrl.DefaultFontSize = 36F;
            this.pageDocCtrl.DocTitle.English = "Main menu";
            this.pageDocCtrl.DocTitle.Portuguese = "Page";
            this.pageDocCtrl.DocumentPath = "refguide/initial/overview";
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Redirects to the pre-analysis page.";
            docLegend5.Height = 150;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Redirect.Target = typeof(GEAP.Pages.PreAnalysis.MatrixTypeSelection);
            docLegend5.Title.English = "Start Analysis";
            docLegend5.Width = 150;
            docLegend5.X = 104;
            docLegend5.Y = 44;
            docLegend12.AssociatedControl = null;
            docLegend12.Description.English = "Redirects to the Library section";
            docLegend12.Height = 150;
            docLegend12.LabelBorderColor = System.Drawing.Color.White;
            docLegend12.Name = null;
            docLegend12.Redirect.Target = typeof(GEAP.Pages.Library.LibrarySection);
            docLegend12.Title.English = "Library";
            docLegend12.Width = 150;
            docLegend12.X = 279;
            docLegend12.Y = 44;
            docLegend7.AssociatedControl = null;
            docLegend7.Description.English = "Loads the currently saved projects";
            docLegend7.Height = 150;
            docLegend7.LabelBorderColor = System.Drawing.Color.White;
            docLegend7.Name = null;
            docLegend7.Redirect.Target = typeof(GEAP.Pages.Projects.ProjectsSection);
            docLegend7.Title.English = "Projects";
            docLegend7.Width = 150;
            docLegend7.X = 450;
            docLegend7.Y = 44;
            docLegend9.AssociatedControl = null;
            docLegend9.Description.English = "Presents advanced configurations in the context of the entire program.";
            docLegend9.Height = 150;
            docLegend9.LabelBorderColor = System.Drawing.Color.White;
            docLegend9.Name = null;
            docLegend9.Redirect.Target = typeof(GEAP.Pages.MainMenu.AdvancedConfigurations);
            docLegend9.Title.English = "Advanced Configurations";
            docLegend9.Width = 150;
            docLegend9.X = 104;
            docLegend9.Y = 232;
            docLegend10.AssociatedControl = null;
            docLegend10.Description.English = "Presents additional tools that could be useful for purposes.";
            docLegend10.Height = 150;
            docLegend10.LabelBorderColor = System.Drawing.Color.White;
            docLegend10.Name = null;
            docLegend10.Redirect.Target = typeof(GEAP.Pages.Utilery.Utilities);
            docLegend10.Title.English = "Tools and Utilery";
            docLegend10.Width = 150;
            docLegend10.X = 279;
            docLegend10.Y = 232;
            docLegend11.AssociatedControl = null;
            docLegend11.Description.English = "Redirects to the software\'s internal documentation page.";
            docLegend11.Height = 150;
            docLegend11.LabelBorderColor = System.Drawing.Color.White;
            docLegend11.Name = null;
            docLegend11.Redirect.Target = typeof(GEAP.Pages.MainMenu.Tutorials);
            docLegend11.Title.English = "Documentation page";
            docLegend11.Width = 150;
            docLegend11.X = 450;
            docLegend11.Y = 232;
            docLegend8.AssociatedControl = null;
            docLegend8.Description.English = "Changes the program\'s language displayed in the User Interface. Currently, only E" +
    "nglish and Portuguese (Brazil) are available.";
            docLegend8.Height = 28;
            docLegend8.LabelAlign = System.Drawing.ContentAlignment.MiddleRight;
            docLegend8.LabelBorderColor = System.Drawing.Color.White;
            docLegend8.LabelFontSize = 26F;
            docLegend8.Name = null;
            docLegend8.Title.English = "Language toggle button";
            docLegend8.Width = 100;
            docLegend8.X = 328;
            docLegend8.Y = 0;
            this.pageDocCtrl.Elements.Add(docLegend5);
            this.pageDocCtrl.Elements.Add(docLegend12);
            this.pageDocCtrl.Elements.Add(docLegend7);
            this.pageDocCtrl.Elements.Add(docLegend9);
            this.pageDocCtrl.Elements.Add(docLegend10);
            this.pageDocCtrl.Elements.Add(docLegend11);
            this.pageDocCtrl.Elements.Add(docLegend8);
            this.pageDocCtrl.WindowBordersOffset = new System.Drawing.Point(-1, 31);
            // 
            // imglsLang
            // 
            this.imglsLang.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglsLang.ImageStream")));
            this.imglsLang.TransparentColor = System.Drawing.Color.Transparent;
            this.imglsLang.Images.SetKeyName(0, "lang-br.png");
            this.imglsLang.Images.SetKeyName(1, "lang-eng.png");
            // 
            // chbLang
            // 
            resources.ApplyResources(this.chbLang, "chbLang");
            this.chbLang.Checked = true;
            this.chbLang.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLang.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chbLang.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.chbLang.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Control;
            this.chbLang.ForeColor = System.Drawing.Color.White;
            this.SetHelpTextEnglish(this.chbLang, "");
            this.SetHelpTextPtBR(this.chbLang, "");
            this.chbLang.ImageList = this.imglsLang;
            this.chbLang.Name = "chbLang";
            this.chbLang.UseVisualStyleBackColor = true;
            this.chbLang.CheckedChanged += new System.EventHandler(this.chbLang_CheckedChanged);
            this.chbLang.Paint += new System.Windows.Forms.PaintEventHandler(this.chbLang_Paint);
            // 
            // bTutorials
            // 
            this.bTutorials.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bTutorials.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.bTutorials.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bTutorials.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bTutorials.BorderColorNormal = System.Drawing.Color.White;
            this.bTutorials.BorderColorPushed = System.Drawing.Color.Gray;
            this.bTutorials.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bTutorials.Deepth = 5;
            this.bTutorials.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bTutorials, "bTutorials");
            this.SetHelpTextEnglish(this.bTutorials, "");
            this.SetHelpTextPtBR(this.bTutorials, "");
            this.bTutorials.Image = global::GEAP.Properties.Resources.ButtonTutorialsUnpressed;
            this.bTutorials.MouseOverImage = global::GEAP.Properties.Resources.ButtonTutorials;
            this.bTutorials.Name = "bTutorials";
            this.bTutorials.NewPageShortTitle.English = "Documentation";
            this.bTutorials.NewPageShortTitle.Portuguese = "Documentação";
            this.bTutorials.NewPageTitle.English = "Documentation";
            this.bTutorials.NewPageTitle.Portuguese = "Documentação";
            this.bTutorials.PageChangeActive = true;
            this.bTutorials.PageChangeType = typeof(GEAP.Pages.MainMenu.Tutorials);
            this.bTutorials.PagesBefore = 0;
            this.bTutorials.ShowBordersIfFocused = true;
            this.bTutorials.Tag = ">GEAP\'s documentation and references";
            this.bTutorials.Transparency = 0;
            this.bTutorials.UseVisualStyleBackColor = true;
            // 
            // bProjects
            // 
            this.bProjects.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bProjects.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.bProjects.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bProjects.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bProjects.BorderColorNormal = System.Drawing.Color.White;
            this.bProjects.BorderColorPushed = System.Drawing.Color.Gray;
            this.bProjects.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bProjects.Deepth = 5;
            this.bProjects.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bProjects, "bProjects");
            this.SetHelpTextEnglish(this.bProjects, "");
            this.SetHelpTextPtBR(this.bProjects, "");
            this.bProjects.Image = global::GEAP.Properties.Resources.ButtonProjectsUnpressed;
            this.bProjects.MouseOverImage = global::GEAP.Properties.Resources.ButtonProjects;
            this.bProjects.Name = "bProjects";
            this.bProjects.NewPageShortTitle.English = "Projects";
            this.bProjects.NewPageShortTitle.Portuguese = "Projetos";
            this.bProjects.NewPageTitle.English = "Projects";
            this.bProjects.NewPageTitle.Portuguese = "Projetos";
            this.bProjects.PageChangeActive = true;
            this.bProjects.PageChangeType = typeof(GEAP.Pages.Projects.ProjectsSection);
            this.bProjects.PagesBefore = 0;
            this.bProjects.ShowBordersIfFocused = true;
            this.bProjects.Tag = ">Your projects menu";
            this.bProjects.Transparency = 0;
            this.bProjects.UseVisualStyleBackColor = true;
            this.bProjects.SettingPage += new System.EventHandler<GeapUI.Paging.PageChangeEventArgs>(this.bProjects_SettingPage);
            // 
            // bUtilities
            // 
            this.bUtilities.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bUtilities.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.bUtilities.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bUtilities.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bUtilities.BorderColorNormal = System.Drawing.Color.White;
            this.bUtilities.BorderColorPushed = System.Drawing.Color.Gray;
            this.bUtilities.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bUtilities.Deepth = 5;
            this.bUtilities.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bUtilities, "bUtilities");
            this.SetHelpTextEnglish(this.bUtilities, "");
            this.SetHelpTextPtBR(this.bUtilities, "");
            this.bUtilities.Image = global::GEAP.Properties.Resources.ButtonUtilitiesUnpressed;
            this.bUtilities.MouseOverImage = global::GEAP.Properties.Resources.ButtonUtilities;
            this.bUtilities.Name = "bUtilities";
            this.bUtilities.NewPageShortTitle.English = "Utilery";
            this.bUtilities.NewPageShortTitle.Portuguese = "Utilitários";
            this.bUtilities.NewPageTitle.English = "Utilery";
            this.bUtilities.NewPageTitle.Portuguese = "Utilitários";
            this.bUtilities.PageChangeActive = true;
            this.bUtilities.PageChangeType = typeof(GEAP.Pages.Utilery.Utilities);
            this.bUtilities.PagesBefore = 0;
            this.bUtilities.ShowBordersIfFocused = true;
            this.bUtilities.Tag = ">GEAP\'s other tools";
            this.bUtilities.Transparency = 0;
            this.bUtilities.UseVisualStyleBackColor = true;
            // 
            // bLibrary
            // 
            this.bLibrary.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bLibrary.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.bLibrary.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bLibrary.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bLibrary.BorderColorNormal = System.Drawing.Color.White;
            this.bLibrary.BorderColorPushed = System.Drawing.Color.Gray;
            this.bLibrary.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bLibrary.Deepth = 5;
            this.bLibrary.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bLibrary, "bLibrary");
            this.SetHelpTextEnglish(this.bLibrary, "");
            this.SetHelpTextPtBR(this.bLibrary, "");
            this.bLibrary.Image = global::GEAP.Properties.Resources.ButtonLibraryUnpressed;
            this.bLibrary.MouseOverImage = global::GEAP.Properties.Resources.ButtonLibrary;
            this.bLibrary.Name = "bLibrary";
            this.bLibrary.NewPageShortTitle.English = "Library";
            this.bLibrary.NewPageShortTitle.Portuguese = "Biblioteca";
            this.bLibrary.NewPageTitle.English = "Library";
            this.bLibrary.NewPageTitle.Portuguese = "Biblioteca";
            this.bLibrary.PageChangeActive = true;
            this.bLibrary.PageChangeType = typeof(GEAP.Pages.Library.LibrarySection);
            this.bLibrary.PagesBefore = 0;
            this.bLibrary.ShowBordersIfFocused = true;
            this.bLibrary.Tag = ">Library menu";
            this.bLibrary.Transparency = 0;
            this.bLibrary.UseVisualStyleBackColor = true;
            this.bLibrary.SettingPage += new System.EventHandler<GeapUI.Paging.PageChangeEventArgs>(this.bLibrary_SettingPage);
            // 
            // bConfigurations
            // 
            this.bConfigurations.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bConfigurations.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.bConfigurations.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bConfigurations.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bConfigurations.BorderColorNormal = System.Drawing.Color.White;
            this.bConfigurations.BorderColorPushed = System.Drawing.Color.Gray;
            this.bConfigurations.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bConfigurations.Deepth = 5;
            this.bConfigurations.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bConfigurations, "bConfigurations");
            this.SetHelpTextEnglish(this.bConfigurations, "");
            this.SetHelpTextPtBR(this.bConfigurations, "");
            this.bConfigurations.Image = global::GEAP.Properties.Resources.ButtonConfigurationUnpressed;
            this.bConfigurations.MouseOverImage = global::GEAP.Properties.Resources.ButtonConfiguration;
            this.bConfigurations.Name = "bConfigurations";
            this.bConfigurations.NewPageShortTitle.English = "Configurations";
            this.bConfigurations.NewPageShortTitle.Portuguese = "Configurações";
            this.bConfigurations.NewPageTitle.English = "Advanced Configurations";
            this.bConfigurations.NewPageTitle.Portuguese = "Configurações Avançadas";
            this.bConfigurations.PageChangeActive = true;
            this.bConfigurations.PageChangeType = typeof(GEAP.Pages.MainMenu.AdvancedConfigurations);
            this.bConfigurations.PagesBefore = 0;
            this.bConfigurations.ShowBordersIfFocused = true;
            this.bConfigurations.Tag = "";
            this.bConfigurations.Transparency = 0;
            this.bConfigurations.UseVisualStyleBackColor = true;
            // 
            // bStartAnalysis
            // 
            this.bStartAnalysis.BorderColorBlendType = GeapUI.Controls.ButtonForPagesBase.BlendType.Darken;
            this.bStartAnalysis.BorderColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.bStartAnalysis.BorderColorInactive = System.Drawing.Color.LightGray;
            this.bStartAnalysis.BorderColorMouseOver = System.Drawing.Color.DarkGray;
            this.bStartAnalysis.BorderColorNormal = System.Drawing.Color.White;
            this.bStartAnalysis.BorderColorPushed = System.Drawing.Color.Gray;
            this.bStartAnalysis.BorderTexture = global::GEAP.Properties.Resources.BorderButton01;
            this.bStartAnalysis.Deepth = 5;
            this.bStartAnalysis.FillWithBorderTemplate = true;
            resources.ApplyResources(this.bStartAnalysis, "bStartAnalysis");
            this.SetHelpTextEnglish(this.bStartAnalysis, "Click here to start analysis");
            this.SetHelpTextPtBR(this.bStartAnalysis, "Clique para iniciar a análise");
            this.bStartAnalysis.Image = global::GEAP.Properties.Resources.ButtonStartAnalysisUnpressed;
            this.bStartAnalysis.MouseOverImage = global::GEAP.Properties.Resources.ButtonStartAnalysis;
            this.bStartAnalysis.Name = "bStartAnalysis";
            this.bStartAnalysis.NewPageShortTitle.English = "Array Types";
            this.bStartAnalysis.NewPageShortTitle.Portuguese = "Tipos de Arranjo";
            this.bStartAnalysis.NewPageTitle.English = "Select Array Type";
            this.bStartAnalysis.NewPageTitle.Portuguese = "Selecionar Tipo de Arranjo";
            this.bStartAnalysis.PageChangeActive = true;
            this.bStartAnalysis.PageChangeType = typeof(GEAP.Pages.PreAnalysis.MatrixTypeSelection);
            this.bStartAnalysis.PagesBefore = 0;
            this.bStartAnalysis.ShowBordersIfFocused = true;
            this.bStartAnalysis.Tag = ">Click here to start analysis";
            this.bStartAnalysis.Transparency = 0;
            this.bStartAnalysis.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chbLang);
            this.Controls.Add(this.bTutorials);
            this.Controls.Add(this.bProjects);
            this.Controls.Add(this.bUtilities);
            this.Controls.Add(this.bLibrary);
            this.Controls.Add(this.bConfigurations);
            this.Controls.Add(this.bStartAnalysis);
            this.Name = "MainMenuPage";
            this.ShowHUD = false;
            this.ShowTitle = false;
            this.Title = "Main Menu";
            ((System.ComponentModel.ISupportInitialize)(this.pageDocCtrl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
