using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GEAP.Controls.Improved;
using GEAP.Forms.Credits;
using GEAP.Pages.MainMenu;
using GEAP.RMachinery.Dialogs;
using GEAP.StaticMethods.Locals;
using GeapSDK.Language;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// GEAP started as Program.Main starts it (<c>new MainWindow(splash)</c>), from its main folder (fixed by whichever
    /// test touches Directories first) laid out like the build output: Data/platform/bin/R (Debian's R),
    /// Data/platform/rdefines, Data/typecheck, User/typecheck, User/plugins. MainWindow is internal, hence the reflection.
    /// </summary>
    public sealed class StartedGeap : IDisposable
    {
        private static readonly Type _mainWindowType = typeof(MainMenuPage).Assembly.GetType("GEAP.MainWindow");
        private static readonly PropertyInfo _rConsole = _mainWindowType.GetProperty("RConsole", BindingFlags.Public | BindingFlags.Static);

        private readonly string _dir = Directories.MainDir;

        public Form Window { get; }

        public PageControl PageControl => (PageControl)Get(Window, "pageControl");

        public RGeapAPI.RGeapAPIConsole RConsole => (RGeapAPI.RGeapAPIConsole)_rConsole.GetValue(null);

        public StartedGeap()
        {
            foreach (var sub in new[] { "Data/platform/bin", "Data/platform/rdefines", "Data/typecheck", "User/typecheck", "User/plugins" })
                Directory.CreateDirectory(Path.Combine(_dir, sub));
            System.Diagnostics.Process.Start("ln", $"-sf /usr/lib/R/bin/R \"{Path.Combine(_dir, "Data/platform/bin/R")}\"").WaitForExit();
            Assert.StartsWith(_dir, Directories.RDirExe);

            Window = (Form)Activator.CreateInstance(_mainWindowType, new object[] { new SplashScreen(), true });
            Window.Show();
            Application.DoEvents();
        }

        public static object Get(object owner, string field)
            => owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        public void Dispose()
        {
            foreach (var (name, handler) in new[] { ("InitializingLanguage", "initializingLanguage"), ("SettingLanguage", "settingLanguage") })
            {
                var ev = typeof(LanguageManaging).GetEvent(name);
                ev.RemoveEventHandler(null, Delegate.CreateDelegate(ev.EventHandlerType, Window, handler));
            }
            RConsole?.Dispose();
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
                invoke(debug, "bSend_Click", debug, EventArgs.Empty);
                Assert.Equal("[1] \"a 1\" \"a 2\"", result.Text);
                Assert.Equal(Color.DarkGreen, result.ForeColor);
                Assert.Equal("", command.Text);

                command.Text = "stop('no such thing')";
                invoke(debug, "bSend_Click", debug, EventArgs.Empty);
                Assert.Contains("no such thing", result.Text);
                Assert.Equal(Color.DarkRed, result.ForeColor);
            }
        }
    }
}
