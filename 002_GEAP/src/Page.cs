/*
 * Base class for the application's pages. It ties a page to its PageControl, from which it reads
 * the current analysis session and documentation manager, and it can replace itself with a new
 * page of a given type. On load, it copies the border settings of its own documentation control
 * and the path of its primary documentation onto the other documentation controls it finds. If the
 * primary documentation title is empty, it fills it from Title. Titles fall back to
 * DefaultPageName and DefaultPageCaption, which subclasses override.
 */
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GeapSDK.Language;
using GeapCommon.Extensions;
using GEAP.StaticMethods.Extensions;
using System.Collections.Generic;
using System;
using System.Linq;

namespace GEAP.Controls.Improved
{
    [ToolboxItem(false)]
    public class Page : GeapUI.Paging.PageBase, IDocProvider
    {
        private IContainer components;
        protected DocControl pageDocCtrl;

        private protected Page() : base()
        {
            Title = DefaultPageName;
            ShortTitle = DefaultPageCaption;
            ParentPageControl = null;
            InitializeComponent();
        }

        public Page(string Title, string ShortTitle, PageControl ParentControl) :
            base(Title, ShortTitle, ParentControl)
        {
            // After the base constructor has stored the given titles, null or empty ones are
            // replaced by the page's defaults.
            if (Title.IsNullOrEmpty())
            {
                this.Title = DefaultPageName;
            }

            if (ShortTitle.IsNullOrEmpty())
            {
                this.ShortTitle = DefaultPageCaption;
            }

            this.ParentPageControl = ParentControl;
            InitializeComponent();
        }

        [Browsable(false)]
        public AnalysisSession CurrentSession => ParentPageControl?.CurrentSession;

        [Browsable(false)]
        public PageControl ParentPageControl { get; }

        private protected DocsManager DocumentationManger => ParentPageControl?.DocumentationManager;

        protected IEnumerable<Control> GetAllControls()
        {
            return GetAllControls(this);
        }

        protected IEnumerable<T> GetAllControls<T>() where T : Control
        {
            return GetAllControls(this).OfType<T>();
        }

        protected IEnumerable<Control> GetAllControls(Control control)
        {
            var controls = control.Controls.Cast<Control>();

            // Recurses lazily: each child's descendants come first and the direct children are
            // appended last, so the given control itself is never included.
            return controls.SelectMany(GetAllControls).Concat(controls);
        }

        internal Page AdvancePage<TPage>() where TPage : Page
        {
            return AdvancePage<TPage>(LanguageText.Empty, LanguageText.Empty);
        }

        internal Page AdvancePage<TPage>(LanguageText title, LanguageText shortTitle) where TPage : Page
        {
            var pgControl = ParentPageControl;
            // TPage needs a public constructor taking two strings and a PageControl, or
            // CreateInstance throws. The new page gets the same parent control and is then shown
            // through SetPage.
            var newPg = (Page) Activator.CreateInstance(typeof(TPage), title.GetDefault, shortTitle.GetDefault, pgControl);
            pgControl.SetPage(newPg);
            return newPg;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            foreach (var documentation in GetDocumentations().Exclude(pageDocCtrl))
            {
                documentation.WindowBordersPadding = pageDocCtrl.WindowBordersPadding;
                documentation.WindowBordersOffset = pageDocCtrl.WindowBordersOffset;
                documentation.RenderBorderStyle = pageDocCtrl.RenderBorderStyle;
            }

            // PrimaryDocumentation is virtual, so a subclass may choose another control; its
            // DocumentPath is then pushed to all the others, including pageDocCtrl.
            foreach (var documentation in GetDocumentations().Exclude(PrimaryDocumentation))
            {
                documentation.DocumentPath = PrimaryDocumentation.DocumentPath;
            }

            if (PrimaryDocumentation.DocTitle.IsNullOrEmpty())
                PrimaryDocumentation.DocTitle = Title;
        }

        internal void ListenKeyDown(KeyEventArgs args)
        {
            // Runs this page's KeyDown handling for key events received elsewhere.
            OnKeyDown(args);
        }

        public void CreateNewSession()
        {
            CreateNewSession(out _);
        }

        public void CreateNewSession(out AnalysisSession newSession)
        {
            // Requires a parent page control; the out value is whatever session that control holds
            // after creating a new one.
            ParentPageControl.CreateNewSession();
            newSession = ParentPageControl.CurrentSession;
        }

        internal virtual string[] GetDummyTabPages => new string[]{};

        [Browsable(false)]
        public virtual string DefaultPageName => "Page";

        [Browsable(false)]
        public virtual string DefaultPageCaption => DefaultPageName;

        [Browsable(false)]
        public virtual Type DefaultPreviousPageType => typeof(Pages.MainMenu.MainMenuPage);

        [Browsable(false)]
        public virtual DocControl PrimaryDocumentation => pageDocCtrl;

        public virtual IEnumerable<DocControl> GetDocumentations()
        {
            return this.EnumerateComponents<DocControl>();
        }

        /// <summary>
        /// During designer serialization, Title is persisted only when it differs from
        /// DefaultPageName, and ResetTitle restores that default.
        /// </summary>
        public override bool ShouldSerializeTitle()
        {
            return !DefaultPageName.Equals(Title);
        }

        public override void ResetTitle()
        {
            Title = DefaultPageName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Page));
            pageDocCtrl = new DocControl(components);
            ((ISupportInitialize)pageDocCtrl).BeginInit();
            SuspendLayout();
            // 
            // pageDocCtrl
            // 
            pageDocCtrl.ContainerControl = this;
            pageDocCtrl.CustomID = "todo";
            pageDocCtrl.DefocusMargin = new Padding(3);
            pageDocCtrl.DocTitle.English = "";
            pageDocCtrl.DocTitle.Portuguese = "";
            pageDocCtrl.DocumentPath = "refguide/docs";
            pageDocCtrl.RenderBorderStyle = RenderWindowBordersStyle.Dark;
            pageDocCtrl.WindowBordersOffset = new Point(0, 32);
            pageDocCtrl.WindowBordersPadding = new Padding(6, 30, 4, 8);
            // 
            // Page
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Name = "Page";
            ((ISupportInitialize)pageDocCtrl).EndInit();
            ResumeLayout(false);
        }
    }
}
