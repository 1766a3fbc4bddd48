using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using GeapSDK.Language;

namespace GeapUI.Paging
{
    /// <summary>
    /// A page shown by an <see cref="IPageControl"/>: it has a title for the page control's header, a short title for
    /// its stack of pages, help texts for its controls in English and Portuguese, and callbacks for the moves through
    /// the page stack.
    /// </summary>
    public class PageBase : UserControl
    {
        private readonly ToolTip _helpToolTip = new ToolTip();
        private readonly Dictionary<Control, LanguageText> _helpTexts = new Dictionary<Control, LanguageText>();
        private string _title = "";
        private string _shortTitle = "";

        public PageBase()
        {
            Dock = DockStyle.Fill;
        }

        public PageBase(string title, string shortTitle, IPageControl pageControl) : this()
        {
            _title = title ?? "";
            _shortTitle = shortTitle ?? "";
            PageControl = pageControl;
        }

        /// <summary>
        /// The title shown in the header of the page control while this page is shown.
        /// </summary>
        [Category("Page"), Description("The title shown above the page.")]
        public string Title
        {
            get => _title;
            set => _title = value ?? "";
        }

        /// <summary>
        /// The title of this page in the page control's stack of pages.
        /// </summary>
        [Category("Page"), Description("The title of the page in the stack of pages.")]
        public string ShortTitle
        {
            get => _shortTitle;
            set => _shortTitle = value ?? "";
        }

        /// <summary>
        /// Whether the page control shows its stack of pages and status bar with this page.
        /// </summary>
        [Category("Page"), DefaultValue(true)]
        public bool ShowHUD { get; set; } = true;

        /// <summary>
        /// Whether the page control shows <see cref="Title"/> above this page.
        /// </summary>
        [Category("Page"), DefaultValue(true)]
        public bool ShowTitle { get; set; } = true;

        /// <summary>
        /// The page control this page was created for, if any.
        /// </summary>
        [Browsable(false)]
        public IPageControl PageControl { get; }

        public virtual bool ShouldSerializeTitle() => !string.IsNullOrEmpty(_title);

        public virtual void ResetTitle() => Title = "";

        /// <summary>
        /// Sets the help text (tool tip) of <paramref name="control"/> in Portuguese and in English.
        /// </summary>
        public void SetHelpText(Control control, string portuguese, string english)
        {
            LanguageText text = getHelpText(control);
            text.Portuguese = portuguese ?? "";
            text.English = english ?? "";
            showHelpText(control, text);
        }

        /// <summary>
        /// Sets the English help text (tool tip) of <paramref name="control"/>.
        /// </summary>
        public void SetHelpTextEnglish(Control control, string text)
        {
            LanguageText helpText = getHelpText(control);
            helpText.English = text ?? "";
            showHelpText(control, helpText);
        }

        /// <summary>
        /// Sets the Brazilian Portuguese help text (tool tip) of <paramref name="control"/>.
        /// </summary>
        public void SetHelpTextPtBR(Control control, string text)
        {
            LanguageText helpText = getHelpText(control);
            helpText.Portuguese = text ?? "";
            showHelpText(control, helpText);
        }

        /// <summary>
        /// Applies again the localized resources of this page and the help texts of its controls, in the current
        /// language (<see cref="LanguageManaging.CurrentLanguage"/>).
        /// </summary>
        public void ApplyResources()
        {
            var culture = CultureInfo.GetCultureInfo(LanguageManaging.CurrentLanguage == SupportedLanguages.English ? "en" : "pt-BR");
            if (GetType().Assembly.GetManifestResourceInfo(GetType().FullName + ".resources") != null)
            {
                var resources = new ComponentResourceManager(GetType());
                SuspendLayout();
                resources.ApplyResources(this, "$this", culture);
                applyResources(resources, Controls, culture);
                ResumeLayout(true);
            }

            foreach (KeyValuePair<Control, LanguageText> helpText in _helpTexts)
            {
                showHelpText(helpText.Key, helpText.Value);
            }
        }

        /// <summary>
        /// Called on the current page when the user picks <paramref name="targetPage"/> in the stack of pages; the
        /// page is left only if this returns true. By default, returns <see cref="OnPageChangeByStack"/>.
        /// </summary>
        public virtual bool OnPageChangingByStack(PageBase targetPage) => OnPageChangeByStack();

        /// <summary>
        /// Called on the current page when the user goes to another page of the stack; the page is left only if this
        /// returns true.
        /// </summary>
        public virtual bool OnPageChangeByStack() => true;

        /// <summary>
        /// Called on a page of the stack when the user goes back to it.
        /// </summary>
        public virtual void OnPageReopeningByStack()
        {
        }

        /// <summary>
        /// Called each time the page is placed in its page control to be shown.
        /// </summary>
        protected virtual void OnPageShown()
        {
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null && !DesignMode)
            {
                OnPageShown();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _helpToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void applyResources(ComponentResourceManager resources, Control.ControlCollection controls, CultureInfo culture)
        {
            foreach (Control control in controls)
            {
                resources.ApplyResources(control, control.Name, culture);
                applyResources(resources, control.Controls, culture);
            }
        }

        private LanguageText getHelpText(Control control)
        {
            if (!_helpTexts.TryGetValue(control, out LanguageText text))
            {
                _helpTexts[control] = text = new LanguageText();
            }
            return text;
        }

        private void showHelpText(Control control, LanguageText text)
        {
            _helpToolTip.SetToolTip(control, text.GetDefault);
        }
    }
}
