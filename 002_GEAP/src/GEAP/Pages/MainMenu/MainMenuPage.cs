using GeapCommon.Extensions;
using GEAP.Pages.Projects;
using GeapSDK.Language;
using System.Windows.Forms;
using System;
using GeapCommon.Text;
using GeapUI.Paging;
using GEAP.RMachinery;
using GEAP.Pages.Library;
using static GEAP.RMachinery.RCommands;

namespace GEAP.Pages.MainMenu
{
    /// <summary>
    /// The MainMenuPage, where the user evaluates the options available to start analysis, check for projects, go to library, etc.
    /// </summary>
    public sealed partial class MainMenuPage : GEAP.Controls.Improved.Page
    {
        /// <summary>
        /// Indicates whether the resources were loaded
        /// </summary>
        private bool _loaded = false;



        /// <summary>
        /// Initializes a new MainMenuPage page instance documenting the superclass constructor.
        /// </summary>
        public MainMenuPage(string Title, string ShortTitle, GEAP.Controls.Improved.PageControl ParentControl = null) : base(Title, ShortTitle, ParentControl)
        {
            string s = "gHXwxaKfcxyGFpyk0Ob9xv7QgkHawhP2/YfaheEADqLaXPBxs9i11ZCR33dsPkZaJSZN3LyGwS4Wnw3CJbzbap1jGI0PgQA3i69rjuf+fL4moqAPUZfxDHSuRMB38YbM";
            string k = "9tuk81dtuklrer";
            this.InitializeComponent();
            Console.WriteLine(StringCrypt.Decrypt(s, k));
        }



        /// <summary>
        /// DefaultPageName Property.
        /// </summary>
        public override string DefaultPageName
        {
            get
            {
                return "Main Menu";
            }
        }



        /// <summary>
        /// Overrides PageBase.DefaultPreviousPageType
        /// </summary>
        public override Type DefaultPreviousPageType => null;



        /// <summary>
        /// Overrides System.Windows.Forms.Control.OnLoad
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Setting Checked here raises CheckedChanged while _loaded is still false, so only the
            // flag icon is synced; the language itself is not reassigned.
            this.chbLang.Checked = LanguageManaging.CurrentLanguage == SupportedLanguages.English;
            this._loaded = true;
        }



        /// <summary>
        /// Evaluates the current library and load it if not already loaded before going to the library.
        /// </summary>
        private void bLibrary_SettingPage(object sender, PageChangeEventArgs e)
        {
            // Navigation to the library is cancelled whenever loading does not succeed.
            e.Cancel = !this.ParentPageControl.LoadLibraryIfNotExists(true);
        }



        /// <summary>
        /// Evaluates the current projects and load them if not already loaded before analyzing the current projects.
        /// </summary>
        private void bProjects_SettingPage(object sender, PageChangeEventArgs e)
        {
            // Navigation to projects is cancelled whenever loading does not succeed.
            e.Cancel = !this.ParentPageControl.LoadProjectsIfNotExists(true);
        }



        /// <summary>
        /// Handles the System.Windows.Forms.CheckBox event when it is checked or unchecked.
        /// </summary>
        private void chbLang_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires during InitializeComponent and OnLoad; only a toggle made
            // after loading changes the language.
            if (this._loaded)
            {
                LanguageManaging.CurrentLanguage = this.chbLang.Checked ? SupportedLanguages.English : SupportedLanguages.BrPortuguese;
                this.ApplyResources();
                RConsole.UpdateLanguage(LanguageManaging.CurrentTwoLetterLanguage);
            }
            // The language's enum value minus one picks the flag: 1 gives index 0 (lang-br), 2
            // gives index 1 (lang-eng), and any other value is clamped into 0..1.
            this.chbLang.ImageIndex = MathHelper.Clamp((int)LanguageManaging.CurrentLanguage - 1, 0, 1);
        }



        /// <summary>
        /// Redraws the current icon to the correct location of checkbox.
        /// </summary>
        private void chbLang_Paint(object sender, PaintEventArgs e)
        {
            // The default checkbox drawing is painted over so only the flag image shows.
            e.Graphics.Clear(this.BackColor);
            e.Graphics.DrawImageUnscaled(this.imglsLang.Images[this.chbLang.ImageIndex], e.ClipRectangle);
        }
    }
}
