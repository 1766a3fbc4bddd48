/*
 * Hosts a stack of PageBase pages inside panelPages, shows only the top one, and mirrors the stack
 * as a row of buttons on toolStripPagesStack; it also holds the loaded Library, ProjectManager and
 * AnalysisSession. SetPage does the pushing, popping and swapping. Popped pages are disposed, and
 * each page's ToolStripPageButton removes itself from the strip when its page is disposed.
 * Clicking a page button asks the current page for consent and then calls SetPage to unwind back
 * to that page. A page disposed from elsewhere is handled by currentPageDisposed, which calls
 * SetPage again. The library and project files are opened or created through helpers that retry
 * via file dialogs until the work succeeds or the user cancels.
 */
using GEAP.Classes.Base.Documentation;
using GEAP.Forms.Dialog;
using GEAP.Pages.MainMenu;
using GEAP.StaticMethods.Locals;
using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Properties;
using GEAP;
using GeapCommon.Extensions;
using GeapSDK.Language;
using GeapUI.Drawing;
using GeapUI.Paging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Transcriptome;

namespace GEAP.Controls.Improved
{
    public sealed class PageControl : UserControl, GeapUI.Paging.IPageControl, IDocProvider
    {
        /// <summary>
        /// The back arrow to indicate that the user clicked some page and it is now there.
        /// In the future will help to return to the previous one.
        /// </summary>
        private const string BACKARROW = " ◀";
        /// <summary>
        /// Backing value for FooterControlsVisible; the setter keeps it in step with the visibility
        /// of the page stack strip, the status strip and the title label.
        /// </summary>
        private bool _footerControlsVisible = true;
        /// <summary>
        /// Gets the library currently associated with this instance.
        /// </summary>
        [Browsable(false)]
        public Library CurrentLibrary { get; private set; }

        /// <summary>
        /// Gets the currently active page, or the top of the page stack, otherwise.
        /// </summary>
        [Browsable(false)]
        public PageBase CurrentPage
        {
            get
            {
                // Dirty fix for paging diplacement bug
                PageBase cp = panelPages.Controls.OfType<PageBase>().FirstOrDefault();
                // The page actually placed in panelPages wins over the stack top, so the page on
                // screen is reported even if it differs from the stack top. Only when the panel
                // holds no page does this fall back to the stack top, and it returns null when the
                // stack is empty.
                if (cp is null)
                {
                    if (!_pageStack.Any())
                        return null;
                    cp = _pageStack.Peek();
                }
                return cp;
            }
        }

        /// <summary>
        /// Gets the project currently associated with this instance.
        /// </summary>
        [Browsable(false)]
        public Project CurrentProject { get; internal set; }

        /// <summary>
        /// Gets the projects manager currently associated with this instance.
        /// </summary>
        [Browsable(false)]
        public ProjectManager CurrentProjects { get; private set; }

        /// <summary>
        /// Gets the associated <see cref="AnalysisSession"/> with this page control, if any.
        /// </summary>
        [Browsable(false)]
        public AnalysisSession CurrentSession { get; private set; }

        /// <summary>
        /// Gets a set of currently visible <see cref="DocControl"/>s on this control.
        /// </summary>
        internal DocsManager DocumentationManager { get; }

        [DefaultValue(true)]
        [Category("Behavior"), Browsable(true)]
        /// <summary>
        /// The visibility of controls on the body of this page control.
        /// </summary>
        public bool FooterControlsVisible
        {
            get => _footerControlsVisible;
            // One chained assignment gives the field and all three controls the same value. Hiding
            // the footer also hides the title label, which SetPage then sets again from the page's
            // ShowTitle.
            set => toolStripPagesStack.Visible = statusStripInfo.Visible = lbPageTitle.Visible = _footerControlsVisible = value;
        }

        /// <summary>
        /// Returns an <see cref="IReadOnlyCollection{PageBase}"/> containing all the pages currently stacked in this <see cref="PageControl"/>.
        /// </summary>
        public IReadOnlyCollection<PageBase> PageStack => _pageStack;

        /// <summary>
        /// Gets or sets the text of the current status information of this page.
        /// </summary>
        [Browsable(false)]
        public string StatusInfo
        {
            // The setter puts a single space before the label text. The getter passes the text
            // through ReplaceStart with a space and an empty string, which is aimed at that
            // prefix. An empty status therefore shows as one space.
            get => toolStripStatusLabel.Text.ReplaceStart(" ", "", StringComparison.Ordinal);
            set => toolStripStatusLabel.Text = " " + value;
        }

        [DefaultValue(true)]
        [Category("Appearance"), Browsable(true)]
        public bool TitleVisible
        {
            // Reflects only the label; each SetPage call overwrites it with the page's ShowTitle.
            get => lbPageTitle.Visible;
            set => lbPageTitle.Visible = value;
        }

        /// <summary>
        /// Gets the page by the specified name, if existent. Otherwise, null.
        /// </summary>
        /// <param name="PageName">The name of the page to be returned.</param>
        /// <returns></returns>
        [Browsable(false)]
        public PageBase this[string PageName] => _pageStack.FirstOrDefault(p => String.Equals(p.Name, PageName, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Gets the page by the specified index.
        /// 
        /// If the current index is out of range, returns null.
        /// </summary>
        /// <param name="PageIndex">The index of the page to attain.</param>
        /// <returns></returns>
        [Browsable(false)]
        public PageBase this[int PageIndex] => _pageStack.ElementAtOrDefault(_pageStack.Count - 1 - PageIndex);

        /// <summary>
        /// Stack enumeration yields the top first, so the int indexer maps 0 to the bottom page.
        /// With three pages, index 0 reads element 2 of the enumeration, the first page pushed, and
        /// an out-of-range index gives null. For the same reason, GetPageByType's LastOrDefault
        /// returns the deepest page of that type, while the name indexer returns the topmost match,
        /// compared ignoring case.
        /// </summary>
        private readonly Stack<PageBase> _pageStack = new Stack<PageBase>();

        public PageControl()
        {
            DocumentationManager = new DocsManager(this);
            InitializeComponent();
            // Stop setting stuff on design mode
            if (!DesignMode)
            {
                // Starts blank
                toolStripStatusLabel.Text = "";
            }
        }

        /// <summary>
        /// Creates a new analysis session with this instance.
        /// </summary>
        public void CreateNewSession()
        {
            AnalysisSession newSession = null;
            // The session is built inside WaitWindow.DoAsync and is installed only when that
            // reports OK; SetSession then disposes the previous session. On any other result the
            // previous session stays current.
            if (WaitWindow.DoAsync(() => newSession = new AnalysisSession(true)) == DialogResult.OK)
            {
                SetSession(newSession);
            }
        }

        /// <summary>
        /// Gets the last <see cref="PageBase"/> being stacked with <see cref="PageBase"/> of the specified <see cref="Type"/> 
        /// on this <see cref="PageControl"/>.
        /// </summary>
        /// <param name="pgType">The <see cref="Type"/> of the page to return.</param>
        /// <returns></returns>
        public PageBase GetPageByType(Type pgType)
            => _pageStack
            .LastOrDefault(p => p.GetType().IsEquivalentTo(pgType));

        public bool LoadLibrary(bool loadAsync = true)
        {
            // Settings choose between the default library path and a user path, and an empty or
            // blank user path also falls back to the default. An existing file is opened,
            // otherwise a new library is created there. The result is true only when
            // CurrentLibrary was set by the work.
            string s = Settings.Default.UseLocalLib ? Directories.DefaultLibPath : Settings.Default.LibPath;
            if (String.IsNullOrWhiteSpace(s))
                s = Directories.DefaultLibPath;
            if (File.Exists(s))
                return this.loadDBByUserPath<Library>(s, "Biblioteca do GEAP".Eng("GEAP Library"), "geaplb", loadAsync);
            else
                return this.createDBByPath<Library>(s, "Biblioteca do GEAP".Eng("GEAP Library"), "geaplb", loadAsync);
        }

        /// <summary>
        /// Returns true without touching disk when a library is already loaded.
        /// </summary>
        public bool LoadLibraryIfNotExists(bool loadAsync = true) => CurrentLibrary is null ? LoadLibrary(loadAsync) : true;

        public bool LoadProjects(bool loadAsync = true)
        {
            // Same path rule as LoadLibrary, using the project settings and the geappj extension.
            string s = Settings.Default.UseLocalProjs ? Directories.DefaultProjsPath : Settings.Default.ProjsPath;
            if (String.IsNullOrWhiteSpace(s))
                s = Directories.DefaultProjsPath;
            if (File.Exists(s))
                return this.loadDBByUserPath<ProjectManager>(s, "Projetos do GEAP".Eng("GEAP Projects"), "geappj", loadAsync);
            else
                return this.createDBByPath<ProjectManager>(s, "Projetos do GEAP".Eng("GEAP Projects"), "geappj", loadAsync);
        }

        public bool LoadProjectsIfNotExists(bool loadAsync = true) => CurrentProjects is null ? LoadProjects(loadAsync) : true;

        /// <summary>
        /// Runs createWork, inside a WaitWindow when loadAsync is set. Until the work succeeds, a
        /// save dialog asks for another path, and cancelling that dialog ends the loop and returns
        /// false. With loadAsync false, an exception from createWork leaves this method.
        /// </summary>
        private bool createDBByPath<T>(string dbPath, string dialogFilter, string extension, bool loadAsync) where T : DataManagerBase
        {
            bool created = false;
            while (true)
            {
                if (loadAsync)
                {
                    using (WaitWindow ww = new WaitWindow())
                    {
                        ww.AddWork(new Action(createWork));
                        ww.ShowDialog();
                    }
                }
                else createWork();
                if (created)
                    break;
                using (SaveFileDialog sfd = new SaveFileDialog { RestoreDirectory = true, Filter = $"{dialogFilter}|*.{extension}", OverwritePrompt = true })
                {
                    // The suggested name is lib or projs plus the extension, for example
                    // lib.geaplb.
                    sfd.FileName = (typeof(T) == typeof(Library) ? "lib" : "projs") + "." + extension;
                    if (sfd.ShowDialog() == DialogResult.OK)
                        dbPath = sfd.FileName;
                    else
                        break;
                }
            }
            return created;

            // Any file already at dbPath is deleted first, so CreateNew never finds an old file
            // there; for a path picked in the dialog, the overwrite prompt has already asked the
            // user.
            void createWork()
            {
                // Checks if DB exists
                if (File.Exists(dbPath))
                    File.Delete(dbPath);

                if (typeof(T) == typeof(Library))
                {
                    Library lib = Library.CreateNew(dbPath); // Default Geap library

                    CurrentLibrary = lib;
                }
                else if (typeof(T) == typeof(ProjectManager))
                {
                    ProjectManager mgr = ProjectManager.CreateNew(dbPath);

                    // The old manager is disposed only after CreateNew has returned, so a failure
                    // keeps the previous one.
                    CurrentProjects?.Dispose();
                    CurrentProjects = mgr;
                }
                else
                    throw new ArgumentOutOfRangeException();
                created = true;
            }
        }

        public void SetCurrentTitle(string title)
        {
            // Changes only the label text; the next SetPage replaces it with the page's Title when
            // that page shows a title.
            lbPageTitle.Text = title;
        }

        public void SetPage(PageBase targetPage)
            => SetPage(targetPage, 0);


        /// <summary>
        /// True while SetPage runs, so that currentPageDisposed ignores pages disposed during the
        /// swap instead of starting a nested SetPage.
        /// </summary>
        private bool _isSettingPage = false;
        public void SetPage(PageBase targetPage, int dequeuePagesBefore)
        {
            // Dirty fix for paging diplacement bug
            if (dequeuePagesBefore != 0 && _pageStack.Any() && _pageStack.Peek() == targetPage)
                return;
            // Ignored while the control itself is being disposed.
            if (Disposing)
                return;

            _isSettingPage = true;

            // Layout and drawing are suspended only after the early returns, so every path that
            // suspends reaches the matching resumes at the end.
            this.SuspendLayout();
            DrawingForms.SuspendDrawing(this);

            ToolStripItemCollection tspItems = toolStripPagesStack.Items;

            // Pops and disposes the top page, removing any dummy buttons at the end of the strip
            // first. With items dummy, dummy, A, popping A leaves the dummies, and the next pop
            // clears them before removing the page beneath. The page's handler is detached before
            // Dispose so currentPageDisposed is not called, and Dispose makes the page's
            // ToolStripPageButton remove itself.
            void popPage()
            {
                while (getLastTsb() is DummyToolStripButton dum) // is because we can have some dummies on the tsl
                {
                    tspItems.Remove(dum);
                    dum.Dispose();
                }
                PageBase p = _pageStack.Pop();
                p.Disposed -= currentPageDisposed;
                p.Dispose();
            }
            ToolStripButton getLastTsb() => tspItems.OfType<ToolStripButton>().LastOrDefault();

            if (targetPage != null && _pageStack.Contains(targetPage))
            {
                // If the page is already in the stack

                // Pops pages we are skipped from the stack
                PageBase sp = _pageStack.Peek();
                // Ends because the target is in the stack; each pass disposes one page above it.
                while (sp != targetPage) // Recursion void
                {
                    popPage();
                    sp = _pageStack.Peek();
                }

                // Update the title from before
                tspItems[tspItems.Count - 1].Text = targetPage.ShortTitle;
                tspItems[tspItems.Count - 1].ToolTipText = targetPage.Title;
            }
            else
            {
                // Pops up to dequeuePagesBefore pages and stops early if the stack empties; a
                // count of 2 with three pages leaves only the bottom one. This branch also runs
                // for a null target, which then shows whatever page remains.
                while (dequeuePagesBefore-- > 0 && _pageStack.Count > 0)
                    popPage();

                // The previous top button is unchecked and marked as a way back. The EndsWith test
                // keeps the arrow and the hint from being appended twice.
                if (tspItems.OfType<ToolStripPageButton>().LastOrDefault() is ToolStripPageButton other)
                {
                    other.Checked = false;
                    if (!other.Text.EndsWith(BACKARROW))
                    {
                        other.Text += BACKARROW;
                        other.ToolTipText += " (Clique para retornar)".Eng(" (Click to return)");
                    }
                }
            }

            if (targetPage is null)
            {
                // A null target shows the top page again and restores its button text, undoing the
                // arrow appended just above.
                targetPage = _pageStack.Peek();

                // Update the title from before
                tspItems[tspItems.Count - 1].Text = targetPage.ShortTitle;
                tspItems[tspItems.Count - 1].ToolTipText = targetPage.Title;
            }
            // GO TO A NEW PAGE (or add extra on stack)
            else if (!_pageStack.Contains(targetPage))
            {
                // A new page gets a checked button at the end of the strip and is pushed, so the
                // strip order follows the stack order from bottom to top.
                ToolStripPageButton temp = new ToolStripPageButton(targetPage);
                temp.Checked = true;
                tspItems.Add(temp);
                _pageStack.Push(targetPage);

                // Removing the handler before adding it keeps exactly one subscription, even if
                // the page was subscribed before.
                targetPage.Disposed -= currentPageDisposed;
                targetPage.Disposed += currentPageDisposed;
            }
            panelPages.SuspendLayout();
            DrawingForms.SuspendDrawing(panelPages);
            // Controls.Clear detaches the previous page without disposing it, so pages lower in
            // the stack survive to be shown again.
            if (panelPages.HasChildren)
                panelPages.Controls.Clear(); // Remove all controls before adding it again.
            targetPage.SuspendLayout();
            DrawingForms.SuspendDrawing(targetPage);
            panelPages.Controls.Add(targetPage); // ShowPage orders SetPage with a valid page
            DrawingForms.ResumeDrawing(targetPage, false);
            targetPage.ResumeLayout(false);
            DrawingForms.ResumeDrawing(panelPages, false);
            panelPages.ResumeLayout();
            targetPage.Location = Point.Empty;

            // ShowHUD first sets the strips and the title label together, and then ShowTitle
            // decides the label alone. Reversing the two would let ShowHUD override ShowTitle.
            FooterControlsVisible = targetPage.ShowHUD;
            if (lbPageTitle.Visible = targetPage.ShowTitle)
                lbPageTitle.Text = targetPage.Title;
            DrawingForms.ResumeDrawing(this);
            base.ResumeLayout();
            _isSettingPage = false;
        }

        /// <summary>
        /// Sets the current session that will be associated with this instance.
        /// </summary>
        /// <param name="Session">The new session</param>
        public void SetSession(AnalysisSession Session) => SetSession(Session, SessionUnloadMethod.Dispose);

        internal void SetSession(AnalysisSession Session, SessionUnloadMethod unloadMethod)
        {
            // Setting the current session again does nothing; without this check, the Dispose
            // method would dispose the very session that is then installed.
            if (CurrentSession == Session)
                return;
            // None leaves the old session alive for the caller, Dispose disposes it, and Unload
            // calls its UnloadSession. The reference is replaced in every case.
            switch (unloadMethod)
            {
                case SessionUnloadMethod.None:
                    break;
                case SessionUnloadMethod.Dispose:
                    disposeSession();
                    break;
                case SessionUnloadMethod.Unload:
                    unloadSession();
                    break;
            }
            CurrentSession = Session;
            // MainWindow.CurrentSession mirrors this property: it is set here and cleared by
            // disposeSession and unloadSession.
            MainWindow.CurrentSession = CurrentSession;
        }

        /// <summary>
        /// Starts a stack page with dummy texts as enabled <see cref="ToolStripButton"/>s.
        /// </summary>
        /// <param name="page">The page to set after creating the stack pages.</param>
        /// <param name="dummyTxt">The dummy texts.</param>
        /// <remarks>The dummies texts MUST be added first of all, or else, an exception will be thrown if <see cref="ToolStrip"/> items or the stack sizes/indexes
        /// are set wrongly.</remarks>
        public void SetPageWithDummies(PageBase page, params string[] dummyTxt)
        {
            // Dummies are added before SetPage so the page button lands after them. They carry no
            // page, so clicks on them are ignored, and popPage removes them when the page beneath
            // them is popped.
            foreach (string dum in dummyTxt)
                toolStripPagesStack.Items.Add(new DummyToolStripButton(dum));
            SetPage(page);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }

        private void disposeSession()
        {
            // MainWindow drops its reference before the session is disposed.
            MainWindow.CurrentSession = null;
            CurrentSession?.Dispose();
            CurrentSession = null;
        }

        /// <summary>
        /// Counterpart of createDBByPath for existing files: each failed load is followed by an
        /// open dialog, and cancelling that dialog returns false.
        /// </summary>
        private bool loadDBByUserPath<T>(string dbPath, string dialogFilter, string extension, bool loadAsync) where T : DataManagerBase
        {
            bool opened = false;
            while (true)
            {
                if (loadAsync)
                {
                    using (WaitWindow ww = new WaitWindow())
                    {
                        ww.AddWork(new Action(loadWork));
                        ww.ShowDialog();
                    }
                }
                else
                {
                    loadWork();
                }
                if (opened)
                    break;
                using (OpenFileDialog ofp = new OpenFileDialog { RestoreDirectory = true, Filter = $"{dialogFilter}|*.{extension}" })
                {
                    // The dialog is prefilled with the failed file's base name plus the extension,
                    // so a path ending in old.db suggests old.geaplb; with no path it suggests lib
                    // or projs.
                    if (!string.IsNullOrEmpty(dbPath))
                        ofp.FileName = Path.GetFileNameWithoutExtension(dbPath) + "." + extension;
                    else
                        ofp.FileName = (typeof(T) == typeof(Library) ? "lib" : "projs") + "." + extension;
                    if (ofp.ShowDialog() == DialogResult.OK)
                    {
                        dbPath = ofp.FileName;
                    }
                    else break;
                }
            }
            return opened;

            // Any T other than Library is loaded as a ProjectManager here, unlike createWork,
            // which throws for other types. The previous manager is disposed only once the new one
            // has loaded.
            void loadWork()
            {
                // Loads the new Library from file
                if (typeof(T) == typeof(Library))
                {
                    Library lib = Library.FromFile(dbPath); // Default Geap library

                    CurrentLibrary = lib;
                }
                else
                {
                    ProjectManager mgr = ProjectManager.FromFile(dbPath);
                    CurrentProjects?.Dispose();
                    CurrentProjects = mgr;
                }
                opened = true;
            }
        }

        private void toolStripPagesStack_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only page buttons act; clicks on dummy buttons return here.
            if (!(e.ClickedItem is ToolStripPageButton tsb))
                return;
            PageBase cPg = tsb.Page;

            if (_pageStack.Contains(cPg))
            {
                // The shown page may veto leaving through OnPageChangingByStack, and with no
                // current page the change goes ahead. The target is told it is reopening before
                // SetPage pops the pages above it. Clicking the top page's own button pops nothing
                // and only refreshes its title.
                if (CurrentPage?.OnPageChangingByStack(cPg) ?? true)
                {
                    cPg.OnPageReopeningByStack();
                    SetPage(cPg);
                }
            }
        }

        private void toolStripPagesStack_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 2-pixel black line at alpha 50 from the clip's corner to its right edge at y
            // 0; on a full repaint, that line is the strip's top border.
            using (Pen pen = new Pen(Color.FromArgb(50, Color.Black), 2))
                e.Graphics.DrawLine(pen, e.ClipRectangle.Location, new Point(e.ClipRectangle.Right, 0));
        }

        private void unloadSession()
        {
            // Same order as disposeSession, but the session is unloaded rather than disposed.
            MainWindow.CurrentSession = null;
            CurrentSession?.UnloadSession();
            CurrentSession = null;
        }

        /// <summary>
        /// A distinct type, so type tests can tell placeholder buttons apart from page buttons.
        /// </summary>
        private class DummyToolStripButton : ToolStripButton
        {
            public DummyToolStripButton(string text) : base(text) { }
        }

        /// <summary>
        /// Ties a strip button to its page. It shows ShortTitle with Title as the tooltip, is named
        /// tsb plus the page name, and removes and disposes itself when the page is disposed.
        /// </summary>
        private class ToolStripPageButton : ToolStripButton
        {
            public PageBase Page { get; }

            public ToolStripPageButton(PageBase page) : base(page.ShortTitle, null, null, "tsb" + page.Name)
            {
                ToolTipText = page.Title;
                Page = page;
                DisplayStyle = ToolStripItemDisplayStyle.Text;
                page.Disposed += disposedPage;
            }

            private void disposedPage(object sender, EventArgs e)
            {
                // Skips buttons that are already disposed or no longer on a strip.
                if (IsDisposed || Parent is null) return;

                Parent.Items.Remove(this);
                Dispose();
            }
        }

        #region IDocProvider

        /// <summary>
        /// Delegates to the shown page when it is an IDocProvider, otherwise returns null.
        /// </summary>
        public DocControl PrimaryDocumentation => CurrentPage is IDocProvider idp ? idp.PrimaryDocumentation : null;

        /// <summary>
        /// As an iterator, this reads CurrentPage when enumeration starts, not when the method is
        /// called. A page that is not an IDocProvider yields nothing.
        /// </summary>
        public IEnumerable<DocControl> GetDocumentations()
        {
            if (!(CurrentPage is IDocProvider idp))
                yield break;
            foreach (var d in idp.GetDocumentations())
                yield return d;
        }

        #endregion IDocProvider

        #region Event Methods

        /// <summary>
        /// Reacts to a stacked page being disposed outside SetPage. The disposed page is popped
        /// only if it is on top; a page lower down stays in the stack, and the top page is shown
        /// again either way.
        /// </summary>
        private void currentPageDisposed(object sender, EventArgs e)
        {
            if (_isSettingPage)
                return;
            if (Disposing)
                return;
            if (!_pageStack.Any())
                return; // If is not a valid page, stop requesting set page.
            if (sender is PageBase pb && _pageStack.Peek() == pb)
                _pageStack.Pop();
            // Needs at least one page left in the stack after the pop.
            SetPage(_pageStack.Peek()); // At least needs to have a Main Menu at the end.
        }

        #endregion Event Methods

        #region Pages and Control methods

        private void toolStripHelp_Click(object sender, EventArgs e)
        {
            // On the Tutorials page, a notice is shown instead of opening help again.
            if (CurrentPage is Tutorials)
            {
                MessageBox.Show("Você já se encontra na página de ajuda.".Eng("You are already in the help page."), "Help?", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Tries to open the help page with the right documentation
            DocControl primaryDoc = PrimaryDocumentation;
            // Nothing happens when the current page offers no primary documentation.
            if (primaryDoc != null)
                DocumentationManager.OpenHelp(primaryDoc);
        }

        #endregion Pages and Control methods

        #region Declarations

        private IContainer components = null;
        private Panel panelPages;
        private StatusStrip statusStripInfo;
        private Label lbPageTitle;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStrip toolStripPagesStack;
        private ToolStripStatusLabel toolStripHelp;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                disposeSession();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Declarations

        #region Visual

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPages = new System.Windows.Forms.Panel();
            this.statusStripInfo = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripHelp = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbPageTitle = new System.Windows.Forms.Label();
            this.toolStripPagesStack = new System.Windows.Forms.ToolStrip();
            this.statusStripInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPages
            // 
            this.panelPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPages.Location = new System.Drawing.Point(3, 40);
            this.panelPages.Name = "panelPages";
            this.panelPages.Size = new System.Drawing.Size(702, 400);
            this.panelPages.TabIndex = 0;
            // 
            // statusStripInfo
            // 
            this.statusStripInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripHelp});
            this.statusStripInfo.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.statusStripInfo.Location = new System.Drawing.Point(0, 480);
            this.statusStripInfo.Name = "statusStripInfo";
            this.statusStripInfo.Size = new System.Drawing.Size(708, 22);
            this.statusStripInfo.SizingGrip = false;
            this.statusStripInfo.TabIndex = 2;
            this.statusStripInfo.Text = "Barra de Status";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel.Image = global::GEAP.Properties.Resources.StatusInfoIcon;
            this.toolStripStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripStatusLabel.Margin = new System.Windows.Forms.Padding(14, 3, 0, 3);
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(48, 16);
            this.toolStripStatusLabel.Text = "Info";
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripHelp
            // 
            this.toolStripHelp.ActiveLinkColor = System.Drawing.Color.Blue;
            this.toolStripHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripHelp.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripHelp.Image = global::GEAP.Properties.Resources.helpicon;
            this.toolStripHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripHelp.IsLink = true;
            this.toolStripHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.toolStripHelp.LinkColor = System.Drawing.Color.Black;
            this.toolStripHelp.Name = "toolStripHelp";
            this.toolStripHelp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolStripHelp.Size = new System.Drawing.Size(49, 17);
            this.toolStripHelp.Text = "Help";
            this.toolStripHelp.ToolTipText = "Help with this page";
            this.toolStripHelp.VisitedLinkColor = System.Drawing.Color.Black;
            this.toolStripHelp.Click += new System.EventHandler(this.toolStripHelp_Click);
            // 
            // lbPageTitle
            // 
            this.lbPageTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbPageTitle.Font = new System.Drawing.Font("Trebuchet MS", 18F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPageTitle.ForeColor = System.Drawing.Color.DarkRed;
            this.lbPageTitle.Location = new System.Drawing.Point(0, 0);
            this.lbPageTitle.Name = "lbPageTitle";
            this.lbPageTitle.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lbPageTitle.Size = new System.Drawing.Size(708, 37);
            this.lbPageTitle.TabIndex = 3;
            this.lbPageTitle.Text = "Título";
            this.lbPageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStripPagesStack
            // 
            this.toolStripPagesStack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripPagesStack.AutoSize = false;
            this.toolStripPagesStack.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripPagesStack.Font = new System.Drawing.Font("Lucida Sans Unicode", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripPagesStack.Location = new System.Drawing.Point(0, 443);
            this.toolStripPagesStack.Name = "toolStripPagesStack";
            this.toolStripPagesStack.Size = new System.Drawing.Size(708, 36);
            this.toolStripPagesStack.TabIndex = 4;
            this.toolStripPagesStack.Text = "toolStrip1";
            this.toolStripPagesStack.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripPagesStack_ItemClicked);
            this.toolStripPagesStack.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripPagesStack_Paint);
            // 
            // PageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toolStripPagesStack);
            this.Controls.Add(this.lbPageTitle);
            this.Controls.Add(this.statusStripInfo);
            this.Controls.Add(this.panelPages);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.MaximumSize = new System.Drawing.Size(708, 502);
            this.MinimumSize = new System.Drawing.Size(707, 502);
            this.Name = "PageControl";
            this.Size = new System.Drawing.Size(708, 502);
            this.statusStripInfo.ResumeLayout(false);
            this.statusStripInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Visual
    }
}
