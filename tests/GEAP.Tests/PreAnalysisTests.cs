using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog.PreAnalysis;
using GEAP.Pages.PreAnalysis;
using GeapUI.Paging;
using GeoStandIn;
using Utils.MessageBoxExLib;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// The series and samples pre-analyses (issues 13, 14) as their pages run them on Load, from GEAP started as
    /// Program.Main starts it, against the GEO stand-in (stubs/geo-server, its data folder reused): each ends with an
    /// ExpressionSet in R whose values are those of the input. The platform is not asked for, so that one group of
    /// files is found and no platform selection dialog waits for a click.
    /// </summary>
    public sealed class PreAnalysisTests : IClassFixture<StartedGeap>, IDisposable
    {
        private static readonly string _data = findData();
        private readonly StartedGeap _geap;
        private readonly GeoServer _server;
        private readonly string _httpAddress = Properties.Settings.Default.GeoHttpAddress;
        private readonly string _ftpAddress = Properties.Settings.Default.GeoFtpAddress;

        public PreAnalysisTests(StartedGeap geap)
        {
            _geap = geap;
            int httpPort = freePort(), ftpPort = freePort();
            _server = new GeoServer(_data, httpPort, ftpPort);
            Properties.Settings.Default.GeoHttpAddress = "http://127.0.0.1:" + httpPort;
            Properties.Settings.Default.GeoFtpAddress = "ftp://127.0.0.1:" + ftpPort;
        }

        public void Dispose()
        {
            Properties.Settings.Default.GeoHttpAddress = _httpAddress;
            Properties.Settings.Default.GeoFtpAddress = _ftpAddress;
            _server.Dispose();
        }

        [Fact]
        public void ALocalSeriesMatrixFileGivesItsValues()
        {
            using (var page = new PreAnalysisSeries("Series", "Series", _geap.PageControl))
            {
                field<RadioButton>(page, "rbPC").Checked = true;
                field<CheckBox>(page, "chbGetGPL").Checked = false;
                field<FileDirectoryBar>(page, "fileDirectoryBar").FileName =
                    Path.Combine(_data, "geo/series/GSE90nnn/GSE90010/matrix/GSE90010_series_matrix.txt.gz");

                load(page);
            }
            Assert.Equal("[1] 6", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
            Assert.Equal("[1] 7.9303", r("Biobase::exprs(SeriesExpressionSet)['ILMN_9000001', 'GSM90011']"));
            Assert.Equal("[1] \"treated, replicate 1\"", r("as.character(Biobase::pData(SeriesExpressionSet)['GSM90014', 'title'])"));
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
            Assert.Equal("[1] 6", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
            Assert.Equal("[1] 7.9303", r("Biobase::exprs(SeriesExpressionSet)['ILMN_9000001', 'GSM90011']"));
        }

        [Fact]
        public void ASeriesFromTheWebIsDownloadedAndGivesItsValues()
        {
            var saved = (Dictionary<string, string>)typeof(MessageBoxExManager)
                .GetField("_savedResponses", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            saved["confirmGSE"] = "yes"; // "Is this the correct array entry?" answered once with "don't ask me again"
            try
            {
                using (var page = new PreAnalysisSeries("Series", "Series", _geap.PageControl))
                {
                    field<MaskedTextBox>(page, "mtxbWeb").Text = "GSE90010";
                    field<CheckBox>(page, "chbGetGPL").Checked = false;

                    load(page);
                }
            }
            finally
            {
                saved.Remove("confirmGSE");
            }
            Assert.Equal("[1] 6", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
            Assert.Equal("[1] 13.1702", r("Biobase::exprs(SeriesExpressionSet)['ILMN_9000002', 'GSM90016']"));
        }

        [Fact]
        public void SamplesFromTheWebAreDownloadedAndGiveTheirValues()
        {
            using (var page = new PreAnalysisSamples("Samples", "Samples", _geap.PageControl))
            {
                var list = field<ListBox>(page, "lsbWeb");
                foreach (string gsm in new[] { "GSM90011", "GSM90012", "GSM90013", "GSM90014" })
                    list.Items.Add(gsm);
                field<CheckBox>(page, "chbGetGPL").Checked = false;

                load(page);
            }
            Assert.Equal("[1] 4", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
            Assert.Equal("[1] 10.6826", r("Biobase::exprs(SeriesExpressionSet)['ILMN_9000001', 'GSM90014']"));
        }

        private void load(Page page)
        {
            var e = new PageChangeEventArgs(null, false);
            Application.Idle += confirmPlatformSelection;
            try
            {
                page.GetType().GetMethod("bLoad_SettingPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, e });
            }
            finally
            {
                Application.Idle -= confirmPlatformSelection;
            }
            Assert.False(e.Cancel);
        }

        // The user presses OK on the platform selection dialog (all files checked), as for the samples' file group.
        private static void confirmPlatformSelection(object sender, EventArgs e)
        {
            foreach (var dialog in Application.OpenForms.OfType<PlatformSelectionDialog>().Where(d => d.Visible).ToList())
                field<Button>(dialog, "bOK").PerformClick();
        }

        private string r(string command) => string.Join("\n", _geap.RConsole.GetCommandOutputLines(command));

        private static T field<T>(object owner, string name) => (T)StartedGeap.Get(owner, name);

        private static int freePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string findData()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string data = Path.Combine(dir.FullName, "stubs", "geo-server", "data");
                if (Directory.Exists(data))
                    return data;
            }
            throw new DirectoryNotFoundException("stubs/geo-server/data");
        }
    }
}
