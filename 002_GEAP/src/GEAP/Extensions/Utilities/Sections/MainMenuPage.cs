/*
 * Builds the main menu page: six navigation buttons, each opening another page type with English
 * and Portuguese titles, plus a check box that switches the interface language. The Projects and
 * Library buttons cancel their navigation when loading their data fails. The language box and its
 * handler share the _loaded flag, so the initial sync in OnLoad only refreshes the flag image,
 * while later clicks change the language, reapply resources and update the R console.
 */
using GEAP.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using TrAnSys.Extensions.Math;

namespace GEAP
{
  /// <summary>
  /// Main page of GEAP, starting point and main menu.
  /// </summary>
  public sealed class MainMenuPage : Page
  {
    /// <summary>
    /// Stays false until OnLoad finishes, which lets chbLang_CheckedChanged tell the initial sync
    /// apart from a user click.
    /// </summary>
    private bool _loaded;

    private System.ComponentModel.IContainer components;
    private ButtonForPages bStartAnalysis;
    private ButtonForPages bLibrary;
    private ButtonForPages bProjects;
    private ButtonForPages bConfigurations;
    private ButtonForPages bUtilities;
    private ButtonForPages bTutorials;
    private CheckBox chbLang;
    private ImageList imglsLang;

    /// <summary>
    /// Starts a instance of Page
    /// </summary>
    public MainMenuPage(string Title, string ShortTitle, PageControl ParentControl = null) : base(Title, ShortTitle, ParentControl)
    {
      InitializeComponent();
      System.Console.WriteLine(GeapCore.Text.StringCrypt.Decrypt
        ("gHXwxaKfcxyGFpyk0Ob9xv7QgkHawhP2/YfaheEADqLaXPBxs9i11ZCR33dsPkZaJSZN3LyGwS4Wnw3CJbzbap1jGI0PgQA3i69rjuf+fL4moqAPUZfxDHSuRMB38YbM",
        "YOUR_DECRYPTION_KEY"));
    }

    /// <summary>
    /// Executed when Form loads, applies language settings.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Set before _loaded is true, so a resulting CheckedChanged only updates the icon and leaves
      // the current language untouched.
      chbLang.Checked = LanguageManaging.CurrentLanguage == LanguageManaging.SupportedLanguages.English;
      _loaded = true;
    }

    #region Conveyors

    #region Options

    /// <summary>
    /// Opens belt conveyor library
    /// </summary>
    private void bLibrary_SettingPage(object sender, PageChangeEventArgs e) => e.Cancel = !PageControl.LoadLibraryIfNotExists(true);

    #endregion Options

    #endregion Conveyors

    /// <summary>
    /// Opens project database
    /// </summary>
    private void bProjects_SettingPage(object sender, PageChangeEventArgs e) => e.Cancel = !PageControl.LoadProjectsIfNotExists(true);

    #region Language

    /// <summary>
    /// Turns the language to EN and back to PT
    /// </summary>
    private void chbLang_CheckedChanged(object sender, EventArgs e)
    {
      if (_loaded)
      {
        LanguageManaging.CurrentLanguage = chbLang.Checked ?
        LanguageManaging.SupportedLanguages.English : LanguageManaging.SupportedLanguages.Portuguese;
        ApplyResources();
        RCommands.RConsole.UpdateLanguage();
      }
      // Runs in both cases so the icon follows the language; the enum value minus one is clamped
      // to 0..1 (lang-br, lang-eng), e.g. 2 gives 1, and 0 or 5 give 0 or 1.
      chbLang.ImageIndex = ((int)LanguageManaging.CurrentLanguage - 1).Clamp(0, 1);
    }

    private void chbLang_Paint(object sender, PaintEventArgs e)
    {
      e.Graphics.Clear(this.BackColor);
      // Replaces the normal check box drawing: the control is cleared to the page background and
      // the current flag is drawn unscaled at the clip rectangle's top-left corner.
      e.Graphics.DrawImageUnscaled(imglsLang.Images[chbLang.ImageIndex], e.ClipRectangle);
    }

    #endregion Language

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Every button shares the same border colours, texture and depth; PageChangeType and the
    /// bilingual titles define the page each one opens.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainMenuPage));
      bTutorials = new ButtonForPages();
      bProjects = new ButtonForPages();
      bUtilities = new ButtonForPages();
      bLibrary = new ButtonForPages();
      bConfigurations = new ButtonForPages();
      bStartAnalysis = new ButtonForPages();
      chbLang = new CheckBox();
      imglsLang = new ImageList(components);
      SuspendLayout();
      // 
      // bTutorials
      // 
      resources.ApplyResources(bTutorials, "bTutorials");
      bTutorials.BorderColorBlendType = ButtonForPages.BlendType.Darken;
      bTutorials.BorderColorChecked = Color.FromArgb(234, 234, 234);
      bTutorials.BorderColorInactive = Color.LightGray;
      bTutorials.BorderColorMouseOver = Color.DarkGray;
      bTutorials.BorderColorNormal = Color.White;
      bTutorials.BorderColorPushed = Color.Gray;
      bTutorials.BorderTexture = Properties.Resources.BorderButton01;
      bTutorials.Deepth = 5;
      bTutorials.FillWithBorderTemplate = true;
      SetHelpTextEnglish(bTutorials, "");
      SetHelpTextPtBR(bTutorials, "");
      bTutorials.Image = Properties.Resources.ButtonTutorialsUnpressed;
      bTutorials.MouseOverImage = Properties.Resources.ButtonTutorials;
      bTutorials.Name = "bTutorials";
      bTutorials.NewPageShortTitle.English = "Documentation";
      bTutorials.NewPageShortTitle.Portuguese = "Documentação";
      bTutorials.NewPageTitle.English = "Documentation";
      bTutorials.NewPageTitle.Portuguese = "Documentação";
      bTutorials.PageChangeActive = true;
      bTutorials.PageChangeType = typeof(Tutorials);
      bTutorials.PagesBefore = 0;
      bTutorials.ShowBordersIfFocused = true;
      bTutorials.Tag = ">GEAP's documentation and references";
      bTutorials.Transparency = 0;
      bTutorials.UseVisualStyleBackColor = true;
      // 
      // bProjects
      // 
      resources.ApplyResources(bProjects, "bProjects");
      bProjects.BorderColorBlendType = ButtonForPages.BlendType.Darken;
      bProjects.BorderColorChecked = Color.FromArgb(234, 234, 234);
      bProjects.BorderColorInactive = Color.LightGray;
      bProjects.BorderColorMouseOver = Color.DarkGray;
      bProjects.BorderColorNormal = Color.White;
      bProjects.BorderColorPushed = Color.Gray;
      bProjects.BorderTexture = Properties.Resources.BorderButton01;
      bProjects.Deepth = 5;
      bProjects.FillWithBorderTemplate = true;
      SetHelpTextEnglish(bProjects, "");
      SetHelpTextPtBR(bProjects, "");
      bProjects.Image = Properties.Resources.ButtonProjectsUnpressed;
      bProjects.MouseOverImage = (Image)resources.GetObject("bProjects.MouseOverImage");
      bProjects.Name = "bProjects";
      bProjects.NewPageShortTitle.English = "Projects";
      bProjects.NewPageShortTitle.Portuguese = "Projetos";
      bProjects.NewPageTitle.English = "Projects";
      bProjects.NewPageTitle.Portuguese = "Projetos";
      bProjects.PageChangeActive = true;
      bProjects.PageChangeType = typeof(ProjectsSection);
      bProjects.PagesBefore = 0;
      bProjects.ShowBordersIfFocused = true;
      bProjects.Tag = ">Your projects menu";
      bProjects.Transparency = 0;
      bProjects.UseVisualStyleBackColor = true;
      bProjects.SettingPage += bProjects_SettingPage;
      // 
      // bUtilities
      // 
      resources.ApplyResources(bUtilities, "bUtilities");
      bUtilities.BorderColorBlendType = ButtonForPages.BlendType.Darken;
      bUtilities.BorderColorChecked = Color.FromArgb(234, 234, 234);
      bUtilities.BorderColorInactive = Color.LightGray;
      bUtilities.BorderColorMouseOver = Color.DarkGray;
      bUtilities.BorderColorNormal = Color.White;
      bUtilities.BorderColorPushed = Color.Gray;
      bUtilities.BorderTexture = Properties.Resources.BorderButton01;
      bUtilities.Deepth = 5;
      bUtilities.FillWithBorderTemplate = true;
      SetHelpTextEnglish(bUtilities, "");
      SetHelpTextPtBR(bUtilities, "");
      bUtilities.Image = Properties.Resources.ButtonUtilitiesUnpressed;
      bUtilities.MouseOverImage = Properties.Resources.ButtonUtilities;
      bUtilities.Name = "bUtilities";
      bUtilities.NewPageShortTitle.English = "Utilery";
      bUtilities.NewPageShortTitle.Portuguese = "Utilitários";
      bUtilities.NewPageTitle.English = "Utilery";
      bUtilities.NewPageTitle.Portuguese = "Utilitários";
      bUtilities.PageChangeActive = true;
      bUtilities.PageChangeType = typeof(Utilities);
      bUtilities.PagesBefore = 0;
      bUtilities.ShowBordersIfFocused = true;
      bUtilities.Tag = ">GEAP's other tools";
      bUtilities.Transparency = 0;
      bUtilities.UseVisualStyleBackColor = true;
      // 
      // bLibrary
      // 
      resources.ApplyResources(bLibrary, "bLibrary");
      bLibrary.BorderColorBlendType = ButtonForPages.BlendType.Darken;
      bLibrary.BorderColorChecked = Color.FromArgb(234, 234, 234);
      bLibrary.BorderColorInactive = Color.LightGray;
      bLibrary.BorderColorMouseOver = Color.DarkGray;
      bLibrary.BorderColorNormal = Color.White;
      bLibrary.BorderColorPushed = Color.Gray;
      bLibrary.BorderTexture = Properties.Resources.BorderButton01;
      bLibrary.Deepth = 5;
      bLibrary.FillWithBorderTemplate = true;
      SetHelpTextEnglish(bLibrary, "");
      SetHelpTextPtBR(bLibrary, "");
      bLibrary.Image = Properties.Resources.ButtonLibraryUnpressed;
      bLibrary.MouseOverImage = Properties.Resources.ButtonLibrary;
      bLibrary.Name = "bLibrary";
      bLibrary.NewPageShortTitle.English = "Library";
      bLibrary.NewPageShortTitle.Portuguese = "Biblioteca";
      bLibrary.NewPageTitle.English = "Library";
      bLibrary.NewPageTitle.Portuguese = "Biblioteca";
      bLibrary.PageChangeActive = true;
      bLibrary.PageChangeType = typeof(LibrarySection);
      bLibrary.PagesBefore = 0;
      bLibrary.ShowBordersIfFocused = true;
      bLibrary.Tag = ">Library menu";
      bLibrary.Transparency = 0;
      bLibrary.UseVisualStyleBackColor = true;
      bLibrary.SettingPage += bLibrary_SettingPage;
      // 
      // bConfigurations
      // 
      resources.ApplyResources(bConfigurations, "bConfigurations");
      bConfigurations.BorderColorBlendType = ButtonForPages.BlendType.Darken;
      bConfigurations.BorderColorChecked = Color.FromArgb(234, 234, 234);
      bConfigurations.BorderColorInactive = Color.LightGray;
      bConfigurations.BorderColorMouseOver = Color.DarkGray;
      bConfigurations.BorderColorNormal = Color.White;
      bConfigurations.BorderColorPushed = Color.Gray;
      bConfigurations.BorderTexture = Properties.Resources.BorderButton01;
      bConfigurations.Deepth = 5;
      bConfigurations.FillWithBorderTemplate = true;
      SetHelpTextEnglish(bConfigurations, "");
      SetHelpTextPtBR(bConfigurations, "");
      bConfigurations.Image = Properties.Resources.ButtonConfigurationUnpressed;
      bConfigurations.MouseOverImage = Properties.Resources.ButtonConfiguration;
      bConfigurations.Name = "bConfigurations";
      bConfigurations.NewPageShortTitle.English = "Configurations";
      bConfigurations.NewPageShortTitle.Portuguese = "Configurações";
      bConfigurations.NewPageTitle.English = "Advanced Configurations";
      bConfigurations.NewPageTitle.Portuguese = "Configurações Avançadas";
      bConfigurations.PageChangeActive = true;
      bConfigurations.PageChangeType = typeof(AdvancedConfigurations);
      bConfigurations.PagesBefore = 0;
      bConfigurations.ShowBordersIfFocused = true;
      bConfigurations.Tag = "";
      bConfigurations.Transparency = 0;
      bConfigurations.UseVisualStyleBackColor = true;
      // 
      // bStartAnalysis
      // 
      resources.ApplyResources(bStartAnalysis, "bStartAnalysis");
      bStartAnalysis.BorderColorBlendType = ButtonForPages.BlendType.Darken;
      bStartAnalysis.BorderColorChecked = Color.FromArgb(234, 234, 234);
      bStartAnalysis.BorderColorInactive = Color.LightGray;
      bStartAnalysis.BorderColorMouseOver = Color.DarkGray;
      bStartAnalysis.BorderColorNormal = Color.White;
      bStartAnalysis.BorderColorPushed = Color.Gray;
      bStartAnalysis.BorderTexture = Properties.Resources.BorderButton01;
      bStartAnalysis.Deepth = 5;
      bStartAnalysis.FillWithBorderTemplate = true;
      SetHelpTextEnglish(bStartAnalysis, "Click here to start analysis");
      SetHelpTextPtBR(bStartAnalysis, "Clique para iniciar a análise");
      bStartAnalysis.Image = Properties.Resources.ButtonStartAnalysisUnpressed;
      bStartAnalysis.MouseOverImage = (Image)resources.GetObject("bStartAnalysis.MouseOverImage");
      bStartAnalysis.Name = "bStartAnalysis";
      bStartAnalysis.NewPageShortTitle.English = "Array Types";
      bStartAnalysis.NewPageShortTitle.Portuguese = "Tipos de Arranjo";
      bStartAnalysis.NewPageTitle.English = "Select Array Type";
      bStartAnalysis.NewPageTitle.Portuguese = "Selecionar Tipo de Arranjo";
      bStartAnalysis.PageChangeActive = true;
      bStartAnalysis.PageChangeType = typeof(MatrixTypeSelection);
      bStartAnalysis.PagesBefore = 0;
      bStartAnalysis.ShowBordersIfFocused = true;
      bStartAnalysis.Tag = ">Click here to start analysis";
      bStartAnalysis.Transparency = 0;
      bStartAnalysis.UseVisualStyleBackColor = true;
      // 
      // chbLang
      // 
      resources.ApplyResources(chbLang, "chbLang");
      chbLang.Cursor = Cursors.Hand;
      chbLang.FlatAppearance.BorderColor = SystemColors.Control;
      chbLang.FlatAppearance.CheckedBackColor = SystemColors.Control;
      chbLang.ForeColor = Color.White;
      SetHelpTextEnglish(chbLang, "");
      SetHelpTextPtBR(chbLang, "");
      chbLang.ImageList = imglsLang;
      chbLang.Name = "chbLang";
      chbLang.UseVisualStyleBackColor = true;
      chbLang.CheckedChanged += chbLang_CheckedChanged;
      chbLang.Paint += chbLang_Paint;
      // 
      // imglsLang
      // 
      imglsLang.ImageStream = (ImageListStreamer)resources.GetObject("imglsLang.ImageStream");
      imglsLang.TransparentColor = Color.Transparent;
      imglsLang.Images.SetKeyName(0, "lang-br.png");
      imglsLang.Images.SetKeyName(1, "lang-eng.png");
      // 
      // MainMenuPage
      // 
      resources.ApplyResources(this, "$this");
      Controls.Add(chbLang);
      Controls.Add(bTutorials);
      Controls.Add(bProjects);
      Controls.Add(bUtilities);
      Controls.Add(bLibrary);
      Controls.Add(bConfigurations);
      Controls.Add(bStartAnalysis);
      Name = "MainMenuPage";
      ShowHUD = false;
      ShowTitle = false;
      ResumeLayout(false);
    }
  }
}
