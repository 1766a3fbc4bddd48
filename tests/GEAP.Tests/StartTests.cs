/*
 * Builds a started GEAP once per test class. The StartedGeap fixture lays out Data and User
 * folders with an R link, two compiled type checks, a compiled plugin and the repository docs,
 * then shows the main window. Disposing the fixture detaches the window's language handlers,
 * releases the R console and deletes those folders. The window's type and private members are
 * reached by reflection through Get, Static and invoke. StartTests drives the shared window: the
 * main menu, the language flag, the R debug console and R prompt, type check and plugin discovery,
 * and help and documentation, where modal viewers are read from Application.Idle via WhileIdle.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GEAP.Controls.Improved;
using GEAP.Forms.Credits;
using GEAP.Forms.Dialog;
using GEAP.Pages.MainMenu;
using GEAP.Pages.Utilery;
using GEAP.RMachinery.Dialogs;
using GEAP.StaticMethods.Locals;
using GeapSDK.Language;
using TypeCheckerCore;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// GEAP started as Program.Main starts it (<c>new MainWindow(splash)</c>), from its main folder (fixed by whichever
    /// test touches Directories first) laid out like the build output: Data/platform/bin/R (Debian's R),
    /// Data/platform/rdefines, Data/typecheck, User/typecheck, User/plugins, Data/docs (the documents the build lays out),
    /// with a type check compiled into Data/typecheck and one into User/typecheck as the Type Checker compiles them, and a
    /// plugin (an assembly with a form) in User/plugins.
    /// MainWindow is internal, hence the reflection.
    /// </summary>
    public sealed class StartedGeap : IDisposable
    {
        /// <summary>
        /// The type is found by name in the assembly that holds MainMenuPage, so every reflective
        /// member below depends on that name resolving.
        /// </summary>
        private static readonly Type _mainWindowType = typeof(MainMenuPage).Assembly.GetType("GEAP.MainWindow");
        /// <summary>
        /// RConsole is a static property, so it is read and cleared with a null target.
        /// </summary>
        private static readonly PropertyInfo _rConsole = _mainWindowType.GetProperty("RConsole", BindingFlags.Public | BindingFlags.Static);

        /// <summary>
        /// Every folder created below hangs under this main folder, and Dispose deletes its Data
        /// and User subfolders.
        /// </summary>
        private readonly string _dir = Directories.MainDir;

        public Form Window { get; }

        /// <summary>
        /// Read from the window's private field on each access rather than cached.
        /// </summary>
        public PageControl PageControl => (PageControl)Get(Window, "pageControl");

        public RGeapAPI.RGeapAPIConsole RConsole => (RGeapAPI.RGeapAPIConsole)_rConsole.GetValue(null);

        public StartedGeap()
        {
            foreach (var sub in new[] { "Data/platform/bin", "Data/platform/rdefines", "Data/typecheck", "User/typecheck", "User/plugins" })
                Directory.CreateDirectory(Path.Combine(_dir, sub));
            // ln -sf replaces any earlier link. WaitForExit makes sure the link exists before the
            // RDirExe check and the window's start.
            System.Diagnostics.Process.Start("ln", $"-sf /usr/lib/R/bin/R \"{Path.Combine(_dir, "Data/platform/bin/R")}\"").WaitForExit();
            // Each check uses the same string as ID and Name; the type check test looks these IDs
            // up as keys.
            foreach (var (sub, id) in new[] { ("Data/typecheck", "data_check"), ("User/typecheck", "user_check") })
                File.WriteAllBytes(Path.Combine(_dir, sub, id + ".gtcheck"), new TypeCheckerData { ID = id, Name = id }.Compile());
            // Compiles a one-form assembly straight into User/plugins; the plugin test expects
            // PluginForm to be the single plugin found.
            var plugin = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll" }, Path.Combine(_dir, "User/plugins/plugin.dll")),
                "public class PluginForm : System.Windows.Forms.Form { }");
            Assert.Empty(plugin.Errors);
            string docs = Path.Combine(RepoDir, "002_GEAP/docs");
            foreach (var file in Directory.GetFiles(docs, "*", SearchOption.AllDirectories))
            {
                // Substring drops the docs path and its separator. For example, docs/refguide/x
                // becomes refguide/x under DocsDir, keeping the tree.
                string target = Path.Combine(Directories.DocsDir, file.Substring(docs.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            // Confirms that R will be resolved inside the laid-out folder before the window is
            // created.
            Assert.StartsWith(_dir, Directories.RDirExe);

            // The constructor's arguments are passed positionally, as Program.Main passes a splash
            // screen and a flag.
            Window = (Form)Activator.CreateInstance(_mainWindowType, new object[] { new SplashScreen(), true });
            Window.Show();
            // DoEvents lets the shown window process its pending messages before any test reads
            // its controls.
            Application.DoEvents();
        }

        public static string RepoDir
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // The loop climbs parent folders until one holds GEAP.csproj; if none does up to
                // the root, Parent becomes null and the next check throws.
                while (!File.Exists(Path.Combine(dir.FullName, "GEAP.csproj")))
                    dir = dir.Parent;
                return dir.FullName;
            }
        }

        /// <summary>
        /// Runs <paramref name="run"/> while <paramref name="onIdle"/> handles Application.Idle, as a user answering the
        /// modal dialogs that <paramref name="run"/> opens.
        /// </summary>
        public static void WhileIdle(EventHandler onIdle, Action run)
        {
            // Idle fires while a modal dialog's message loop waits, which is when the handler can
            // find and answer the dialog.
            Application.Idle += onIdle;
            try
            {
                run();
            }
            finally
            {
                // The finally block detaches the handler even if run throws, so it cannot act on
                // dialogs opened later.
                Application.Idle -= onIdle;
            }
        }

        public static object Static(string property) => _mainWindowType.GetProperty(property).GetValue(null);

        /// <summary>
        /// Finds only private fields declared on the runtime type itself, such as designer
        /// controls; with these flags a private field of a base class is not found.
        /// </summary>
        public static object Get(object owner, string field)
            => owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        public void Dispose()
        {
            // The window subscribed its private methods to static LanguageManaging events. Equal
            // delegates built on Window remove those subscriptions, so the static events stop
            // referring to the disposed window.
            foreach (var (name, handler) in new[] { ("InitializingLanguage", "initializingLanguage"), ("SettingLanguage", "settingLanguage") })
            {
                var ev = typeof(LanguageManaging).GetEvent(name);
                ev.RemoveEventHandler(null, Delegate.CreateDelegate(ev.EventHandlerType, Window, handler));
            }
            RConsole?.Dispose();
            // Cleared so the static property no longer refers to the disposed console.
            _rConsole.SetValue(null, null);
            Window.Dispose();
            Directories.DeleteDirectory(Directories.TempDir);
            Directory.Delete(Path.Combine(_dir, "Data"), true);
            Directory.Delete(Path.Combine(_dir, "User"), true);
        }
    }

    public class StartTests : IClassFixture<StartedGeap>
    {
        private readonly StartedGeap _geap;

        public StartTests(StartedGeap geap) => _geap = geap;

        /// <summary>
        /// Calls a private instance method by name, used to fire event handlers without a real
        /// click or key press.
        /// </summary>
        private static void invoke(object owner, string method, params object[] args)
            => owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        [Fact]
        public void TheStartReachesTheMainMenuWithRRunning()
        {
            Assert.IsType<MainMenuPage>(_geap.PageControl.CurrentPage);
            Assert.Equal(new[] { "[1] 3" }, _geap.RConsole.GetCommandOutputLines("1 + 2"));
        }

        [Fact]
        public void TheFlagSwitchesThePageTextsBetweenPortugueseAndEnglish()
        {
            var page = (MainMenuPage)_geap.PageControl.CurrentPage;
            var flag = (CheckBox)StartedGeap.Get(page, "chbLang");
            var library = (Button)StartedGeap.Get(page, "bLibrary");
            var language = LanguageManaging.CurrentLanguage;
            try
            {
                // Checking and then unchecking guarantees a change to false even if the flag
                // started unchecked, since setting the same value raises no change.
                flag.Checked = true;
                flag.Checked = false;
                Assert.Equal(SupportedLanguages.BrPortuguese, LanguageManaging.CurrentLanguage);
                Assert.Equal("Biblioteca", library.Text);

                flag.Checked = true;
                Assert.Equal(SupportedLanguages.English, LanguageManaging.CurrentLanguage);
                Assert.Equal("Library", library.Text);
            }
            finally
            {
                // Restores the language so later tests in the shared fixture see the texts they
                // started with.
                LanguageManaging.CurrentLanguage = language;
            }
        }

        [Fact]
        public void TheDebugConsoleShowsAnROutputAndAnRError()
        {
            using (var debug = new RDebug())
            {
                var command = (TextBox)StartedGeap.Get(debug, "txbSend");
                var result = (Label)StartedGeap.Get(debug, "lbResult");

                command.Text = "paste('a', 1:2)";
                // The dialog itself is passed as sender, as a click would pass it.
                invoke(debug, "bSend_Click", debug, EventArgs.Empty);
                Assert.Equal("[1] \"a 1\" \"a 2\"", result.Text);
                // The colour tells success (dark green) from error (dark red).
                Assert.Equal(Color.DarkGreen, result.ForeColor);
                Assert.Equal("", command.Text);

                command.Text = "stop('no such thing')";
                invoke(debug, "bSend_Click", debug, EventArgs.Empty);
                Assert.Contains("no such thing", result.Text);
                Assert.Equal(Color.DarkRed, result.ForeColor);
            }
        }
    

        [Fact]
        public void TheStartLoadsTheTypeChecksOfTheDataAndUserFolders()
        {
            var manager = (GEAP.Classes.Base.IO.FileTypeManager)StartedGeap.Static("FileTypeManager");
            Assert.Contains("data_check", manager.TypeChecks.Keys);
            Assert.Contains("user_check", manager.TypeChecks.Keys);
        }

        [Fact]
        public void TheStartFindsThePluginFormsOfTheUserPluginsFolder()
        {
            var plugins = (PluginManager)StartedGeap.Static("PluginManager");
            Assert.Equal("PluginForm", plugins.Plugins.Single().Name);
        }

        [Fact]
        public void HelpShowsThePageDocumentationMadeFromItsLegends()
        {
            var menu = _geap.PageControl.CurrentPage;
            try
            {
                ((Button)StartedGeap.Get(menu, "bUtilities")).PerformClick();
                Assert.IsType<Utilities>(_geap.PageControl.CurrentPage);

                string shown = shownDocumentation(() => invoke(_geap.PageControl, "toolStripHelp_Click", null, EventArgs.Empty));
                Assert.Contains("Presents a console to send and receive R commands.", shown);
            }
            finally
            {
                // Returns to the main menu so later tests in the shared fixture start from
                // MainMenuPage.
                _geap.PageControl.SetPage((GeapUI.Paging.PageBase)menu);
            }
        }

        [Fact]
        public void HelpShowsThePageDocumentFromDataDocsWhereItHasOne()
        {
            Assert.Equal("refguide/initial/overview", _geap.PageControl.PrimaryDocumentation.DocumentPath);
            string shown = shownDocumentation(() => invoke(_geap.PageControl, "toolStripHelp_Click", null, EventArgs.Empty));
            Assert.StartsWith("Main menu\nThe main menu leads to each part of GEAP.", shown);
        }

        [Fact]
        public void TheDocumentationPageListsTheDocumentsByTitleAndOpensOne()
        {
            var menu = _geap.PageControl.CurrentPage;
            try
            {
                ((Button)StartedGeap.Get(menu, "bTutorials")).PerformClick();
                var tutorials = Assert.IsType<Tutorials>(_geap.PageControl.CurrentPage);
                var docs = (TreeView)StartedGeap.Get(tutorials, "tvDocs");
                // Find with searchAllChildren set to false descends one level at a time: refguide,
                // then initial, whose single child is the main menu document.
                var node = docs.Nodes.Find("refguide", false).Single().Nodes.Find("initial", false).Single().Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Reference guide", docs.Nodes[0].Text);
                Assert.Equal("Main menu", node.Text);

                string shown = shownDocumentation(() => invoke(tutorials, "openDoc", node));
                Assert.Contains("Ctrl+D opens the R debug console", shown);
            }
            finally
            {
                _geap.PageControl.SetPage((GeapUI.Paging.PageBase)menu);
            }
        }

        [Fact]
        public void TheDebugConsoleBrowsesItsCommandsWithTheArrows()
        {
            using (var debug = new RDebug())
            {
                var command = (TextBox)StartedGeap.Get(debug, "txbSend");
                void key(Keys k) => invoke(debug, "txbSend_KeyDown", command, new KeyEventArgs(k));

                foreach (var sent in new[] { "h1 <- 1", "h2 <- 2" })
                {
                    command.Text = sent;
                    key(Keys.Enter);
                }
                // The unsent text h3 is kept as a draft: two Up presses walk back newest first,
                // and two Down presses return past the newest entry to h3.
                command.Text = "h3";
                key(Keys.Up);
                Assert.Equal("h2 <- 2", command.Text);
                key(Keys.Up);
                Assert.Equal("h1 <- 1", command.Text);
                key(Keys.Down);
                key(Keys.Down);
                Assert.Equal("h3", command.Text);
            }
        }

        [Fact]
        public void TheRConsolePageShowsAnROutputAndRecallsTheCommand()
        {
            using (var prompt = new UserRPrompt("R Console", "R Console", _geap.PageControl))
            {
                var command = (TextBox)StartedGeap.Get(prompt, "txbSend");
                var result = (RichTextBox)StartedGeap.Get(prompt, "lbResult");

                command.Text = "rev(1:3)";
                invoke(prompt, "txbSend_KeyDown", command, new KeyEventArgs(Keys.Enter));
                Assert.Equal("[1] 3 2 1", result.Text);
                Assert.Equal("", command.Text);

                // Up recalls the command just sent, which the prompt cleared after running it.
                invoke(prompt, "txbSend_KeyDown", command, new KeyEventArgs(Keys.Up));
                Assert.Equal("rev(1:3)", command.Text);
            }
        }

        /// <summary>
        /// What the documentation viewer that <paramref name="open"/> shows (modally) reads, once it is shown; closes it.
        /// </summary>
        private static string shownDocumentation(Action open)
        {
            string shown = null;
            EventHandler read = (s, e) =>
            {
                // ToList copies OpenForms because Close removes the viewer from that collection
                // while the loop runs.
                foreach (var viewer in Application.OpenForms.OfType<DocViewerDialog>().ToList())
                {
                    shown = viewer.ShownText;
                    viewer.Close();
                }
            };
            StartedGeap.WhileIdle(read, open);
            // Stays null if no documentation viewer was open when Idle fired.
            return shown;
        }
    }
}
