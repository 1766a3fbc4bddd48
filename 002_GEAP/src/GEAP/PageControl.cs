/*
 * Shows one page at a time inside a panel, like web navigation. A stack of visited pages is
 * mirrored by a row of breadcrumb buttons in a tool strip. SetPage pushes new pages, pops and
 * disposes pages when going back, and then refreshes the title and the bar visibility from the
 * shown page. Clicking a lower breadcrumb asks the current page for consent and then returns to
 * that page through the index lookup. Static helpers open or create the library and projects data
 * files into properties shared by every instance, and the control also holds and disposes the
 * current analysis session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using ZenlaTra;
using GEAP.Properties;
using System.Drawing;
using GEAP.Data;
using GEAP.Data.DB.Projects;
using GEAP.Transcriptome;

/// <summary>
/// Componente para abrigar diferentes UI das páginas condicionalmente, uma a uma, assim como na navegação da web.
/// </summary>
namespace GEAP
{
    /// <summary>
    /// Define um controle de páginas condicionais.
    /// </summary>
    public sealed class PageControl : UserControl
    {
        #region Private Fields
        /// <summary>
        /// Suffix marking breadcrumb buttons below the current page; EndsWith checks keep it from
        /// being appended twice.
        /// </summary>
        private const String BACKARROW = " ◀";
        private Boolean _subControlsVisible = true;
        /// <summary>
        /// The top of the stack is the shown page. Tool strip item i belongs to the page pushed
        /// i-th, so items and stack must be pushed and popped together.
        /// </summary>
        private Stack<Page> _pageStack = new Stack<Page>();

        private IContainer components = null;
        private Panel panelPages;
        private StatusStrip statusStripInfo;
        private Label lbPageTitle;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripProgressBar toolStripProgressBar;
        private ToolStrip toolStripPagesStack;
        #endregion

        #region Public Properties
        [Browsable(false)]
        public String StatusInfo
        {
            // Drops the single leading space the setter adds, so setting "Done" stores " Done" and
            // reads back "Done"; an empty label reads as "".
            get { return toolStripStatusLabel.Text.Length > 0 ? toolStripStatusLabel.Text.Substring(1) : ""; }
            set { toolStripStatusLabel.Text = " " + value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(true)]
        public Boolean ShowTitle
        {
            get { return lbPageTitle.Visible; }
            set { lbPageTitle.Visible = value; }
        }

        /// <summary>
        /// Setting this also drives the title label, so it overrides ShowTitle; SetPage relies on
        /// that order.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(true)]
        public Boolean SubControlsVisible
        {
            get { return _subControlsVisible; }
            set
            {
                ToolStrip t = toolStripPagesStack;
                StatusStrip s = statusStripInfo;
                lbPageTitle.Visible = s.Visible = t.Visible = _subControlsVisible = value;
            }
        }

        /// <summary>
        /// Case-insensitive name match, searching from the top of the stack down; null when nothing
        /// matches.
        /// </summary>
        [Browsable(false)]
        public Page this[String PageName] => _pageStack.Where(p => string.Equals(p.Name, PageName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        /// <summary>
        /// Counts from the bottom to match tool strip positions: after pushing A, B, C, index 0
        /// reads ElementAt(2) of the top-first enumeration C, B, A, which is A. Out of range gives
        /// null.
        /// </summary>
        [Browsable(false)]
        public Page this[Int32 PageIndex] => _pageStack.ElementAtOrDefault(_pageStack.Count - 1 - PageIndex);
        [Browsable(false)]
        public AnalysisSession CurrentSession { get; private set; }
        [Browsable(false)]
        public Project CurrentProject { get; internal set; }
        /// <summary>
        /// Static, so every PageControl shares it; only the load and create helpers below assign
        /// it.
        /// </summary>
        [Browsable(false)]
        public static Library CurrentLibrary { get; private set; }
        [Browsable(false)]
        public static ProjectManager CurrentProjects { get; private set; }
        /// <summary>
        /// The page now placed in the panel, or null; SetPage clears the panel before adding, so
        /// there is at most one.
        /// </summary>
        [Browsable(false)]
        public Page CurrentPage => panelPages.Controls.Cast<Control>().OfType<Page>().FirstOrDefault();
        #endregion

        #region Public Method
        public PageControl()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // Clears the designer placeholder text so StatusInfo starts empty at run time.
                toolStripStatusLabel.Text = "";
            }
        }

        /// <summary>
        /// Define a página separada por <paramref name="PagesBefore"/> páginas.
        /// </summary>
        /// <param name="TargetPage"></param>
        /// <param name="PagesBefore"></param>
        public void SetPage(Page TargetPage, Int32 PagesBefore = 0)
        {
            ToolStripItemCollection tsiCol = toolStripPagesStack.Items;

            //Se a página meta já estiver na pilha, remover páginas atuais até ela.
            if (TargetPage != null && _pageStack.Contains(TargetPage))
            {
                // Backtrack branch: each pass pops and disposes the top page, peeks the next one
                // and removes the matching last button. The loop does not run when the target is
                // already on top.
                Page p = _pageStack.Peek();
                while (p != TargetPage)
                {
                    p = _pageStack.Pop();
                    p.Dispose();

                    p = _pageStack.Peek();
                    ToolStripButton tsb = tsiCol[tsiCol.Count - 1] as ToolStripButton;
                    tsiCol.Remove(tsb);
                    tsb.Dispose();
                }

                // Writes the plain titles back, which removes the back arrow and the return hint
                // from the target's button.
                tsiCol[tsiCol.Count - 1].Text = TargetPage.ShortTitle;
                tsiCol[tsiCol.Count - 1].ToolTipText = TargetPage.Title;
            }
            else
            {
                //Caso contrário, remover as últimas PagesBefore páginas.
                int l = tsiCol.Count - PagesBefore;

                for (int i = tsiCol.Count - 1; i >= 0; i--)
                {
                    ToolStripButton tsb = tsiCol[i] as ToolStripButton;

                    if (i >= l)
                    {
                        tsiCol.RemoveAt(i);
                        tsb.Dispose();

                        _pageStack.Pop().Dispose();
                    }
                    else if (TargetPage != null)
                    {
                        // Only when a new page will be pushed do the remaining buttons lose their
                        // check mark and get the arrow and hint.
                        tsb.Checked = false;
                        if (!tsb.Text.EndsWith(BACKARROW))
                        {
                            tsb.Text += BACKARROW;
                            tsb.ToolTipText += LanguageManaging.Eng(" (Clique para retornar)", " (Click to return)");
                        }
                    }
                }
            }

            if (TargetPage == null)
            {
                // A null target means "go back PagesBefore pages". At least one page must remain,
                // because Peek on an empty Stack throws. The new top button gets its plain titles
                // back.
                TargetPage = _pageStack.Peek();
                tsiCol[tsiCol.Count - 1].Text = TargetPage.ShortTitle;
                tsiCol[tsiCol.Count - 1].ToolTipText = TargetPage.Title;
            }
            else if (!_pageStack.Contains(TargetPage))//Se a página meta não estiver na pilha, não é Backtracking.
            {
                // The new button starts checked to mark the current page; pushing it together with
                // the page keeps items and stack aligned.
                ToolStripButton tsb = new ToolStripButton(TargetPage.ShortTitle, null, null, "tsb" + TargetPage.Name);
                tsb.ToolTipText = TargetPage.Title;
                tsb.DisplayStyle = ToolStripItemDisplayStyle.Text;
                tsb.Checked = true;

                tsiCol.Add(tsb);
                _pageStack.Push(TargetPage);
            }

            // Controls.Clear does not dispose the removed page, which stays alive in the stack for
            // backtracking.
            if (panelPages.HasChildren) panelPages.Controls.Clear();
            panelPages.Controls.Add(TargetPage);
            TargetPage.Location = Point.Empty;
            // Applies the page's HUD setting first, because it also sets title visibility. The
            // next line then lets the page's own ShowTitle win, and the title text is updated only
            // when it is visible.
            SubControlsVisible = TargetPage.ShowHUD;
            if (lbPageTitle.Visible = TargetPage.ShowTitle) lbPageTitle.Text = TargetPage.Title;
        }

        /// <summary>
        /// Define a página a partir de uma quantidade de páginas antes.
        /// </summary>
        /// <param name="PagesBefore"></param>
        public void SetPage(Int32 PagesBefore)
        {
            // Example: SetPage(1) pops and disposes the current page and shows the one below it.
            SetPage(null, PagesBefore);
        }

        /// <summary>
        /// Define o título da página atual.
        /// </summary>
        /// <param name="title"></param>
        public void SetCurrentTitle(String title)
        {
            // Changes only the label, not the breadcrumb or the page's Title; the next SetPage
            // overwrites it.
            lbPageTitle.Text = title;
        }

        public Page GetPageByType(Type PgType)
        {
            // Type equivalence is required, not assignability, so subclasses do not match; the
            // match nearest the top is returned, or null.
            IEnumerable<Page> ep = _pageStack.Where(p => p.GetType().IsEquivalentTo(PgType));
            if (ep == null)
                return null;

            return ep.FirstOrDefault();
        }

        public void CreateNewSession()
        {
            AnalysisSession newSession = null;

            // The session is built inside the wait window. The old session is disposed and
            // replaced, here and on MainWindow, only when that returns OK; otherwise the current
            // session stays.
            if (WaitWindow.DoAsync(() => newSession = new AnalysisSession(true)) == DialogResult.OK)
            {
                disposeSession();
                CurrentSession = newSession;
                MainWindow.CurrentSession = CurrentSession;
            }
        }

        public void SetSession(AnalysisSession Session)
        {
            // Unlike CreateNewSession, this neither disposes the previous session nor updates
            // MainWindow.CurrentSession.
            CurrentSession = Session;
        }

        /// <summary>
        /// Returns true without touching disk when a library is already loaded.
        /// </summary>
        public static bool LoadLibraryIfNotExists(bool loadAsync = true) => CurrentLibrary != null ? true : LoadLibrary(loadAsync);

        public static bool LoadProjectsIfNotExists(bool loadAsync = true) => CurrentProjects != null ? true : LoadProjects(loadAsync);

        /// <summary>
        /// Carrega o arquivo de biblioteca do GEAP, se não existir o cria.
        /// </summary>
        /// <returns></returns>
        public static bool LoadLibrary(bool loadAsync = true)
        {
            // The local setting picks the default path; otherwise the configured path is used, and
            // a blank one still falls back to the default. An existing file is opened, a missing
            // one is created.
            String dbPath = Settings.Default.UseLocalLib ? Directories.DefaultLibPath : Settings.Default.LibPath;

            if (String.IsNullOrWhiteSpace(dbPath))
            {
                dbPath = Directories.DefaultLibPath;
            }

            if (File.Exists(dbPath))
                return loadDBByUserPath<Library>(dbPath, LanguageManaging.Eng("Biblioteca do GEAP", "GEAP Library"), "geaplb", loadAsync);
            else
                return createDBByPath<Library>(dbPath, LanguageManaging.Eng("Biblioteca do GEAP", "GEAP Library"), "geaplb", loadAsync);
        }

        /// <summary>
        /// Carrega o arquivo de projetos do GEAP, se não existir o cria.
        /// </summary>
        public static bool LoadProjects(bool loadAsync = true)
        {
            String dbPath = Settings.Default.UseLocalProjs ? Directories.DefaultProjsPath : Settings.Default.ProjsPath;

            if (String.IsNullOrWhiteSpace(dbPath))
            {
                dbPath = Directories.DefaultProjsPath;
            }

            if (File.Exists(dbPath))
                return loadDBByUserPath<ProjectManager>(dbPath, LanguageManaging.Eng("Projetos do GEAP", "GEAP Projects"), "geappj", loadAsync);
            else
                return createDBByPath<ProjectManager>(dbPath, LanguageManaging.Eng("Projetos do GEAP", "GEAP Projects"), "geappj", loadAsync);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Retry loop. When a creation attempt does not complete, a save dialog offers another path
        /// and the attempt repeats; cancelling ends with false.
        /// </summary>
        private static bool createDBByPath<T>(string dbPath, string dialogFilter, string extension, bool loadAsync) where T : DataManagerBase
        {
            bool created = false;

            while (true)
            {
                if (loadAsync)
                    using (WaitWindow w = new WaitWindow())
                    {
                        w.AddWork(() =>
                        {
                            // Any file already at the path is deleted first, so CreateNew always
                            // starts without one, including a path chosen through the overwrite
                            // prompt.
                            if (File.Exists(dbPath)) File.Delete(dbPath);

                            if (typeof(T) == typeof(Library))
                                CurrentLibrary = Library.CreateNew(dbPath);
                            else if (typeof(T) == typeof(ProjectManager))
                                CurrentProjects = ProjectManager.CreateNew(dbPath);

                            // Set only after the create call returns, so work that does not finish
                            // inside the wait window leaves it false. In synchronous mode an
                            // exception from CreateNew propagates instead.
                            created = true;
                        });
                        w.ShowDialog();
                    }
                else
                {
                    if (File.Exists(dbPath)) File.Delete(dbPath);

                    if (typeof(T) == typeof(Library))
                        CurrentLibrary = Library.CreateNew(dbPath);
                    else if (typeof(T) == typeof(ProjectManager))
                        CurrentProjects = ProjectManager.CreateNew(dbPath);

                    created = true;
                }

                if (!created)
                {
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        sfd.RestoreDirectory = true;
                        sfd.Filter = dialogFilter + $"|*.{extension}";
                        sfd.OverwritePrompt = true;
                        // Suggests "lib" or "projs" plus the extension; the filter takes the form
                        // "label|*.ext".
                        sfd.FileName = (typeof(T) == typeof(Library) ? "lib" : "projs") + $".{extension}";

                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            dbPath = sfd.FileName;
                        }
                        else
                            break;
                    }
                }
                else
                    break;
            }

            return created;
        }

        /// <summary>
        /// Same retry shape as createDBByPath, but with an open dialog. Here any T other than
        /// Library loads the projects file.
        /// </summary>
        private static bool loadDBByUserPath<T>(string dbPath, string dialogFilter, string extension, bool loadAsync) where T : DataManagerBase
        {
            bool opened = false;

            while (true)
            {
                if (loadAsync)
                    using (WaitWindow w = new WaitWindow())
                    {
                        w.AddWork(() =>
                        {
                            if (typeof(T) == typeof(Library))
                                CurrentLibrary = Library.FromFile(dbPath);
                            else
                                CurrentProjects = ProjectManager.FromFile(dbPath);

                            opened = true;
                        });
                        w.ShowDialog();
                    }
                else
                {
                    if (typeof(T) == typeof(Library))
                        CurrentLibrary = Library.FromFile(dbPath);
                    else
                        CurrentProjects = ProjectManager.FromFile(dbPath);

                    opened = true;
                }


                if (!opened)
                {
                    using (OpenFileDialog ofd = new OpenFileDialog())
                    {
                        ofd.RestoreDirectory = true;
                        ofd.Filter = dialogFilter + $"|*.{extension}";

                        // Suggests the failed file's base name with the expected extension.
                        if (!String.IsNullOrEmpty(dbPath))
                            ofd.FileName = Path.GetFileNameWithoutExtension(dbPath) + $".{extension}";
                        else
                            ofd.FileName = (typeof(T) == typeof(Library) ? "lib" : "projs") + $".{extension}";

                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            dbPath = ofd.FileName;
                        }
                        else
                            break;
                    }
                }
                else
                    break;
            }

            return opened;
        }

        private void disposeSession()
        {
            MainWindow.CurrentSession = null;
            // MainWindow's reference is cleared first. The ?? true makes a null session count as
            // already disposed, so only a live session is disposed; CurrentSession itself keeps
            // the reference.
            if (!(CurrentSession?.IsDisposed ?? true)) CurrentSession.Dispose();
        }

        #region Events
        private void toolStripPagesStack_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The button's index equals the page index used by this[int].
            int cidx = toolStripPagesStack.Items.IndexOf(e.ClickedItem);

            // Only buttons below the current one navigate, and only if the current page agrees.
            // Clicking the top button does nothing; otherwise SetPage takes the backtrack branch
            // for the found page.
            if (cidx < _pageStack.Count - 1 && CurrentPage.OnPageChangeByStack())
            {
                SetPage(this[cidx]);
            }
        }

        private void toolStripPagesStack_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 2-pixel black line at alpha 50 from the clip rectangle's top-left corner to
            // its right edge at y = 0. This gives a faint top border when the repainted area
            // starts at the top.
            using (Pen p = new Pen(Color.FromArgb(50, 0, 0, 0), 2))
                e.Graphics.DrawLine(p, e.ClipRectangle.Location, new Point(e.ClipRectangle.Right, 0));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The session is disposed under the same condition that disposes the components
                // container.
                disposeSession();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Designer
        /// <summary>
        /// Fixed 708x502 layout: title docked at the top, the page panel anchored on all sides, the
        /// breadcrumb strip near the bottom above the status strip. The breadcrumb strip's click
        /// and paint handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPages = new Panel();
            this.statusStripInfo = new StatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.toolStripProgressBar = new ToolStripProgressBar();
            this.lbPageTitle = new Label();
            this.toolStripPagesStack = new ToolStrip();
            this.statusStripInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPages
            // 
            this.panelPages.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panelPages.Location = new Point(3, 40);
            this.panelPages.Name = "panelPages";
            this.panelPages.Size = new Size(702, 400);
            this.panelPages.TabIndex = 0;
            // 
            // statusStripInfo
            // 
            this.statusStripInfo.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBar});
            this.statusStripInfo.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStripInfo.Location = new Point(0, 480);
            this.statusStripInfo.Name = "statusStripInfo";
            this.statusStripInfo.Size = new Size(708, 22);
            this.statusStripInfo.SizingGrip = false;
            this.statusStripInfo.TabIndex = 2;
            this.statusStripInfo.Text = "Barra de Status";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.BackColor = Color.Transparent;
            this.toolStripStatusLabel.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel.Image = Resources.StatusInfoIcon;
            this.toolStripStatusLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripStatusLabel.Margin = new Padding(14, 3, 0, 3);
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new Size(48, 16);
            this.toolStripStatusLabel.Text = "Info";
            this.toolStripStatusLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Alignment = ToolStripItemAlignment.Right;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.RightToLeft = RightToLeft.Yes;
            this.toolStripProgressBar.RightToLeftLayout = true;
            this.toolStripProgressBar.Size = new Size(100, 16);
            this.toolStripProgressBar.Visible = false;
            // 
            // lbPageTitle
            // 
            this.lbPageTitle.Dock = DockStyle.Top;
            this.lbPageTitle.Font = new Font("Trebuchet MS", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPageTitle.ForeColor = Color.DarkRed;
            this.lbPageTitle.Location = new Point(0, 0);
            this.lbPageTitle.Name = "lbPageTitle";
            this.lbPageTitle.Padding = new Padding(0, 8, 0, 0);
            this.lbPageTitle.Size = new Size(708, 37);
            this.lbPageTitle.TabIndex = 3;
            this.lbPageTitle.Text = "Título";
            this.lbPageTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // toolStripPagesStack
            // 
            this.toolStripPagesStack.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.toolStripPagesStack.AutoSize = false;
            this.toolStripPagesStack.Dock = DockStyle.None;
            this.toolStripPagesStack.Font = new Font("Lucida Sans Unicode", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripPagesStack.Location = new Point(0, 443);
            this.toolStripPagesStack.Name = "toolStripPagesStack";
            this.toolStripPagesStack.Size = new Size(708, 36);
            this.toolStripPagesStack.TabIndex = 4;
            this.toolStripPagesStack.Text = "toolStrip1";
            this.toolStripPagesStack.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStripPagesStack_ItemClicked);
            this.toolStripPagesStack.Paint += new PaintEventHandler(this.toolStripPagesStack_Paint);
            // 
            // PageControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStripPagesStack);
            this.Controls.Add(this.lbPageTitle);
            this.Controls.Add(this.statusStripInfo);
            this.Controls.Add(this.panelPages);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0, 20, 0, 0);
            this.MaximumSize = new Size(708, 502);
            this.MinimumSize = new Size(707, 502);
            this.Name = "PageControl";
            this.Size = new Size(708, 502);
            this.statusStripInfo.ResumeLayout(false);
            this.statusStripInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
