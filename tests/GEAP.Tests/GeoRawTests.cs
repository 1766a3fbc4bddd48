using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using GEAP.Forms.Dialog.PreAnalysis;
using GEAP.Forms.Dialog.RawTreatment;
using GEAP.Pages.PreAnalysis;
using GEAP.StaticMethods.Locals.Biobase;
using GeapUI.Paging;
using GeoStandIn;
using Utils.MessageBoxExLib;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// A GEO series with its raw data, and a series whose platform table is over GEAP's full-content size, loaded from
    /// the GEO stand-in as the series page runs them on Load (the dialogs answered as by a user pressing OK/Start).
    /// </summary>
    public sealed class GeoRawTests : IClassFixture<StartedGeap>, IDisposable
    {
        private static readonly string _data = findData();
        private readonly StartedGeap _geap;
        private readonly GeoServer _server;
        private readonly string _httpAddress = Properties.Settings.Default.GeoHttpAddress;
        private readonly string _ftpAddress = Properties.Settings.Default.GeoFtpAddress;

        public GeoRawTests(StartedGeap geap)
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
        public void ASeriesRawMatrixIsTreatedWithThePlatformManifest()
        {
            loadSeries("GSE90010", getRaw: true);

            var data = _geap.PageControl.CurrentSession.Data;
            Assert.Equal("quantile", data.TreatmentInfo["normMethod"]);
            Assert.Equal("log2", data.TreatmentInfo["transfMethod"]);
            Assert.Equal("[1] 6", r("ncol(Biobase::exprs(SeriesExpressionSet))"));
        }

        [Fact]
        public void AnFtpFileIsFoundByItsSizeAndAMissingOneIsNot()
        {
            string ftp = Properties.Settings.Default.GeoFtpAddress + "/geo/platforms/GPL90nnn/GPL90001/suppl/";

            Assert.True(GeoWeb.CheckURLExists(ftp + "GPL90001_StandIn_BeadChip.bgx.gz"));
            Assert.False(GeoWeb.CheckURLExists(ftp + "GPL90001_missing.bgx.gz"));
        }

        [Fact]
        public void TheSubSeriesOnTheSecondPlatformLoadsItsFullTable()
        {
            loadSeries("GSE90021", getRaw: false);

            Assert.Equal("[1] 108   4", r("dim(Biobase::exprs(SeriesExpressionSet))"));
        }

        private void loadSeries(string gse, bool getRaw)
        {
            var saved = (Dictionary<string, string>)typeof(MessageBoxExManager)
                .GetField("_savedResponses", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            saved["confirmGSE"] = "yes";
            var e = new PageChangeEventArgs(null, false);
            Application.Idle += pressOk;
            try
            {
                using (var page = new PreAnalysisSeries("Series", "Series", _geap.PageControl))
                {
                    field<MaskedTextBox>(page, "mtxbWeb").Text = gse;
                    field<CheckBox>(page, "chbGetRaw").Checked = getRaw;
                    page.GetType().GetMethod("bLoad_SettingPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, e });
                }
            }
            finally
            {
                Application.Idle -= pressOk;
                saved.Remove("confirmGSE");
            }
            Assert.False(e.Cancel);
        }

        private static void pressOk(object sender, EventArgs e)
        {
            foreach (var dialog in Application.OpenForms.OfType<PlatformSelectionDialog>().Where(d => d.Visible).ToList())
                field<Button>(dialog, "bOK").PerformClick();
            foreach (var dialog in Application.OpenForms.OfType<TreatmentIlluminaMatrix>().Where(d => d.Visible).ToList())
                field<Button>(dialog, "bStartTreat").PerformClick();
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
