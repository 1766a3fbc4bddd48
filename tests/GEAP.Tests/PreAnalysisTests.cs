/*
 * Runs GEAP's series, samples and custom-table pre-analysis pages against a local GeoServer that
 * is created for each test. The tests set the pages' private controls through reflection and
 * invoke their private Load handlers. The resulting SeriesExpressionSet is then checked by running
 * R commands in GEAP's R console and comparing the printed output. Dialogs that a load opens are
 * answered by handlers that StartedGeap.WhileIdle runs while the load blocks. One test instead
 * puts an HttpListener in front of the server that holds back sub-series pages, to check that
 * Cancel ends a SuperSeries download. GeoStandInServer changes the GEO address settings, so
 * Dispose must run after every test to restore them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.IO.SpecialChecks;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog.PreAnalysis;
using GEAP.Forms.Dialog.RawTreatment;
using GEAP.Pages.PreAnalysis;
using GEAP.StaticMethods.Locals.Biobase;
using GEAP.StaticMethods.Locals.FileChecking;
using GeapUI.Paging;
using Utils.MessageBoxExLib;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// The series and samples pre-analyses as their pages run them on Load, from GEAP started as
    /// Program.Main starts it, against the GEO stand-in (stubs/geo-server, its data folder reused): each ends with an
    /// ExpressionSet in R whose values are those of the input. The dialogs that follow are answered as by a user
    /// pressing OK/Start (see <see cref="confirmDialogs"/>).
    /// </summary>
    public sealed class PreAnalysisTests : IClassFixture<StartedGeap>, IDisposable
    {
        /// <summary>
        /// This is the folder the local server serves. Tests that load local files read the same
        /// files from it directly.
        /// </summary>
        private static readonly string _data = GeoStandInServer.Data;
        private readonly StartedGeap _geap;
        /// <summary>
        /// xunit builds a new instance of the class for each test, so each test gets its own server
        /// on new ports, which Dispose closes.
        /// </summary>
        private readonly GeoStandInServer _server = new GeoStandInServer();

        public PreAnalysisTests(StartedGeap geap) => _geap = geap;

        public void Dispose() => _server.Dispose();

        [Fact]
        public void ALocalSeriesMatrixFileGivesItsValues()
        {
            using (var page = new PreAnalysisSeries("Series", "Series", _geap.PageControl))
            {
                // With rbPC checked and chbGetGPL cleared, the page takes the file named in
                // fileDirectoryBar as its input.
                field<RadioButton>(page, "rbPC").Checked = true;
                field<CheckBox>(page, "chbGetGPL").Checked = false;
                field<FileDirectoryBar>(page, "fileDirectoryBar").FileName =
                    Path.Combine(_data, "geo/series/GSE90nnn/GSE90010/matrix/GSE90010_series_matrix.txt.gz");

                // load runs while the page is still alive. The ExpressionSet it leaves in R
                // outlives the disposed page, so the assertions after the using still find it.
                load(page);
            }
            // r returns R's printed text, so results are compared in printed form, including the
            // "[1]" index prefix and R's rounding of digits.
            Assert.Equal("[1] 6", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
            Assert.Equal("[1] 7.9303", r("Biobase::exprs(SeriesExpressionSet)['ILMN_9000001', 'GSM90011']"));
            Assert.Equal("[1] \"treated, replicate 1\"", r("as.character(Biobase::pData(SeriesExpressionSet)['GSM90014', 'title'])"));
            // The file's last series line, as the Overview's Series tab shows it.
            Assert.Equal("SubSeries of: GSE90020", _geap.PageControl.CurrentSession.Data.SeriesInfo["GSE90010", "!Series_relation"]);
        }

        [Fact]
        public void ASeriesMatrixOfFewProbesIsCheckedAsItsSeries()
        {
            // GSE90010's series matrix cut to its first 12 probes (no table of over 100 rows), tested as Utilities'
            // File Format Checking tests a file.
            var lines = File.ReadAllLines(Path.Combine(StartedGeap.RepoDir, "tests/GEAP.Tests/data/overview/GSE90010_series_matrix.txt"));
            // The temporary file keeps the lines up to the table-begin marker plus 14 more: the
            // marker, the column header line and 12 probe rows. An end marker is then appended.
            string small = Path.Combine(Path.GetTempPath(), "GSE90010_series_matrix.txt");
            File.WriteAllLines(small, lines.Take(Array.IndexOf(lines, "!series_matrix_table_begin") + 14).Concat(new[] { "!series_matrix_table_end" }));

            // CheckFile returns whether it recognised the file, and hands the checked object back
            // through file.
            Assert.True(MainWindow.FileTypeManager.CheckFile(small, new FileCheckPars(null), out var file));

            var series = (GeoInputFile)file;
            // The accession ID and info type are compared together as a tuple, so the assertion
            // fails if either one is wrong.
            Assert.Equal(("GSE90010", FileCheck.InfoType.Series), (series.AccessionID, series.InfoType));
            // DataRowCount must equal the 12 probe rows that were kept, not the row count of the
            // full file.
            Assert.Equal(12, series.Descriptors.Single(d => d.InfoType == FileCheck.InfoType.Series).DataRowCount);

            // The same file as Windows editors save it, with a UTF-8 byte order mark.
            File.WriteAllLines(small, File.ReadAllLines(small), new UTF8Encoding(true));
            // The file has just been rewritten with UTF8Encoding(true), which writes a byte order
            // mark. The check must still recognise the file and read the same accession ID.
            Assert.True(MainWindow.FileTypeManager.CheckFile(small, new FileCheckPars(null), out file));
            Assert.Equal("GSE90010", ((GeoInputFile)file).AccessionID);
        }

        [Fact]
        public void TheCustomTableOptionsKeepTheDecimalCommaWithAnotherColumnSeparator()
        {
            // As the custom table page opens its options on a comma decimal and ';' columns, and the user closes them.
            using (var page = new PreAnalysisCustom("Custom", "Custom", _geap.PageControl))
            {
                // The page's private separator fields are set through reflection, as if a comma
                // decimal and ';' columns had already been chosen. decSeparator is kept so it can
                // be read again after the dialog closes.
                var decSeparator = typeof(PreAnalysisCustom).GetField("_decSeparator", BindingFlags.Instance | BindingFlags.NonPublic);
                decSeparator.SetValue(page, ',');
                typeof(PreAnalysisCustom).GetField("_tabSeparator", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, ";");
                // close presses bClose on every visible CustomTableOptions dialog. ToList copies
                // the form list first, because closing a dialog changes Application.OpenForms.
                void close(object sender, EventArgs e)
                {
                    foreach (var dialog in Application.OpenForms.OfType<CustomTableOptions>().Where(d => d.Visible).ToList())
                        field<Button>(dialog, "bClose").PerformClick();
                }
                // bOptions_Click shows the options dialog and blocks until it closes, while
                // WhileIdle runs close. The assertion then checks that closing the dialog left the
                // decimal separator at ','.
                StartedGeap.WhileIdle(close, () =>
                    typeof(PreAnalysisCustom).GetMethod("bOptions_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty }));

                Assert.Equal(',', decSeparator.GetValue(page));
            }
        }

        [Fact]
        public void AFamilySoftFileGivesTheValuesOfItsSampleTablesNotOfItsPlatformTable()
        {
            using (var page = new PreAnalysisSeries("Series", "Series", _geap.PageControl))
            {
                field<RadioButton>(page, "rbPC").Checked = true;
                field<CheckBox>(page, "chbGetGPL").Checked = false;
                field<FileDirectoryBar>(page, "fileDirectoryBar").FileName =
                    Path.Combine(_data, "geo/series/GSE90nnn/GSE90010/soft/GSE90010_family.soft.gz");
                load(page);
            }
            // These are the same count and value as the series-matrix test. The values therefore
            // come from the SOFT file's sample tables, not its platform table.
            Assert.Equal("[1] 6", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
            Assert.Equal("[1] 7.9303", r("Biobase::exprs(SeriesExpressionSet)['ILMN_9000001', 'GSM90011']"));
        }

        [Fact]
        public void ASeriesFromTheWebIsDownloadedAndGivesItsValues()
        {
            // loadWebSeries types the accession into the page. With chbGetGPL cleared, the page
            // loads from the local server over HTTP.
            loadWebSeries("GSE90010", page => field<CheckBox>(page, "chbGetGPL").Checked = false);

            Assert.Equal("[1] 6", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
            Assert.Equal("[1] 13.1702", r("Biobase::exprs(SeriesExpressionSet)['ILMN_9000002', 'GSM90016']"));
        }

        [Fact]
        public void SamplesFromTheWebAreDownloadedAndGiveTheirValues()
        {
            using (var page = new PreAnalysisSamples("Samples", "Samples", _geap.PageControl))
            {
                var list = field<ListBox>(page, "lsbWeb");
                // The samples page loads the sample IDs listed in lsbWeb. Four IDs are added here,
                // so four columns are expected below.
                foreach (string gsm in new[] { "GSM90011", "GSM90012", "GSM90013", "GSM90014" })
                    list.Items.Add(gsm);
                field<CheckBox>(page, "chbGetGPL").Checked = false;

                load(page);
            }
            Assert.Equal("[1] 4", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
            Assert.Equal("[1] 10.6826", r("Biobase::exprs(SeriesExpressionSet)['ILMN_9000001', 'GSM90014']"));
        }

        [Fact]
        public void ASeriesRawMatrixIsTreatedWithThePlatformManifest()
        {
            // With chbGetRaw checked, confirmDialogs presses Start on the treatment dialog without
            // changing its options. TreatmentInfo must then record quantile and log2, the options
            // the dialog opens with.
            loadWebSeries("GSE90010", page => field<CheckBox>(page, "chbGetRaw").Checked = true);

            var data = _geap.PageControl.CurrentSession.Data;
            Assert.Equal("quantile", data.TreatmentInfo["normMethod"]);
            Assert.Equal("log2", data.TreatmentInfo["transfMethod"]);
            Assert.Equal("[1] 6", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
        }

        [Fact]
        public void AnFtpFileIsFoundByItsSizeAndAMissingOneIsNot()
        {
            // This address comes from the settings that GeoStandInServer changed, so the check
            // reaches the local server's FTP port.
            string ftp = Properties.Settings.Default.GeoFtpAddress + "/geo/platforms/GPL90nnn/GPL90001/suppl/";

            // One file name exists in the served platform folder and one does not. CheckURLExists
            // must tell them apart.
            Assert.True(GeoWeb.CheckURLExists(ftp + "GPL90001_StandIn_BeadChip.bgx.gz"));
            Assert.False(GeoWeb.CheckURLExists(ftp + "GPL90001_missing.bgx.gz"));
        }

        [Fact]
        public void TheSubSeriesOnTheSecondPlatformLoadsItsFullTable()
        {
            loadWebSeries("GSE90021", page => field<CheckBox>(page, "chbGetRaw").Checked = false);

            // R prints the dimensions as "[1] 108   4", meaning 108 rows and 4 columns, with R's
            // own spacing. Both numbers must match for the full table to count as loaded.
            Assert.Equal("[1] 108   4", r("dim(Biobase::exprs(SeriesExpressionSet))"));
        }

        private void loadWebSeries(string gse, Action<PreAnalysisSeries> setOptions)
        {
            // _savedResponses is a private static dictionary. Storing "yes" under "confirmGSE"
            // answers that question without showing it. The finally removes the entry, so later
            // tests in the same process see the question again.
            var saved = (Dictionary<string, string>)typeof(MessageBoxExManager)
                .GetField("_savedResponses", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            saved["confirmGSE"] = "yes"; // "Is this the correct array entry?" answered once with "don't ask me again"
            try
            {
                using (var page = new PreAnalysisSeries("Series", "Series", _geap.PageControl))
                {
                    field<MaskedTextBox>(page, "mtxbWeb").Text = gse;
                    // setOptions runs after the accession is typed and before load, so it can
                    // change any of the page's options.
                    setOptions(page);

                    load(page);
                }
            }
            finally
            {
                saved.Remove("confirmGSE");
            }
        }

        private void load(Page page)
        {
            // The load handler reports failure by setting Cancel on these event arguments. The
            // assertion after the call fails the test if the load was cancelled.
            var e = new PageChangeEventArgs(null, false);
            // bLoad_SettingPage blocks on modal dialogs, so WhileIdle runs confirmDialogs while
            // the reflected call is in progress.
            StartedGeap.WhileIdle(confirmDialogs, () =>
                page.GetType().GetMethod("bLoad_SettingPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, e }));
            Assert.False(e.Cancel);
        }

        // The user presses OK on the platform selection dialog (all files checked) and Start on the Illumina
        // treatment dialog (its default options).
        private static void confirmDialogs(object sender, EventArgs e)
        {
            // ToList copies the open forms before any click, because a dialog that closes changes
            // Application.OpenForms while it is being looped over.
            foreach (var dialog in Application.OpenForms.OfType<PlatformSelectionDialog>().Where(d => d.Visible).ToList())
                field<Button>(dialog, "bOK").PerformClick();
            foreach (var dialog in Application.OpenForms.OfType<TreatmentIlluminaMatrix>().Where(d => d.Visible).ToList())
                field<Button>(dialog, "bStartTreat").PerformClick();
        }

        /// <summary>
        /// The output lines are joined with "\n", so a command that prints several lines is
        /// compared as a single string.
        /// </summary>
        private string r(string command) => string.Join("\n", _geap.RConsole.GetCommandOutputLines(command));

        [Fact]
        public void CancelStopsTheSubSeriesDownloadsOfASuperSeries()
        {
            // GEO answers the SuperSeries GSE90020 (two platforms) at once and holds the pages of its sub-series for 5 s.
            string geo = Properties.Settings.Default.GeoHttpAddress, address = "http://127.0.0.1:" + GeoStandInServer.freePort();
            // holding counts the requests waiting in the proxy. Setting release lets them continue
            // before their 5000 ms wait ends.
            int holding = 0;
            var release = new ManualResetEventSlim();
            var listener = new HttpListener { Prefixes = { address + "/" } };
            listener.Start();
            // The accept loop runs until the listener stops. Each request gets its own task, so a
            // held sub-series request does not block the ones after it.
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    _ = Task.Run(() =>
                    {
                        try
                        {
                            // Requests for GSE90020 itself pass straight through. Every other
                            // request is held, and it stays counted in holding for as long as it
                            // waits.
                            if (!context.Request.RawUrl.Contains("GSE90020"))
                            {
                                Interlocked.Increment(ref holding);
                                release.Wait(5000);
                                Interlocked.Decrement(ref holding);
                            }
                            // After any wait, the page is fetched from the local server and
                            // written back. A response to a download that was already cancelled
                            // fails and is ignored.
                            byte[] page = new WebClient().DownloadData(geo + context.Request.RawUrl);
                            context.Response.OutputStream.Write(page, 0, page.Length);
                            context.Response.Close();
                        }
                        catch (HttpListenerException) { } // the download was cancelled
                    });
                }
            });
            // From here on, GEAP's GEO requests go through the proxy that holds requests back.
            Properties.Settings.Default.GeoHttpAddress = address;
            bool listShown = false;
            int heldAtClose;
            try
            {
                // The user presses Cancel while the sub-series are downloaded.
                using (var dialog = new GetSeriesInfoDialog("GSE90020", new ExperimentData()))
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // The timer fires every 100 ms on the UI thread while the dialog is modal. It
                    // cancels any multi-platform list that appears and notes that it did. While no
                    // list has appeared, it presses Cancel once a sub-series request is being
                    // held.
                    timer.Tick += (sender, e) =>
                    {
                        foreach (var list in Application.OpenForms.OfType<MultiPlatformSeriesDialog>().Where(d => d.Visible).ToList())
                        {
                            listShown = true;
                            list.DialogResult = DialogResult.Cancel;
                        }
                        if (!listShown && Volatile.Read(ref holding) > 0 && dialog.Visible)
                            field<Button>(dialog, "bCancel").PerformClick();
                    };
                    timer.Start();
                    dialog.ShowDialog();
                    // holding is read as soon as ShowDialog returns. A value above 0 shows the
                    // dialog closed while sub-series downloads were still waiting.
                    heldAtClose = Volatile.Read(ref holding);
                }
            }
            finally
            {
                // The finally restores the address, releases the held requests and stops the
                // listener, even if the dialog throws. Otherwise the held tasks would wait out
                // their five seconds.
                Properties.Settings.Default.GeoHttpAddress = geo;
                release.Set();
                listener.Stop();
            }
            // The dialog closed with the sub-series still held, and never listed them.
            Assert.True(heldAtClose > 0);
            // The multi-platform list never appeared, so the cancellation ended the download
            // before the sub-series could be listed.
            Assert.False(listShown);
        }

        /// <summary>
        /// Reads a private member through StartedGeap.Get and casts it to the control type the
        /// caller expects. The cast throws if the member has another type.
        /// </summary>
        private static T field<T>(object owner, string name) => (T)StartedGeap.Get(owner, name);
    }
}
