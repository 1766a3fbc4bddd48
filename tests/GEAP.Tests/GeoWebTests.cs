using System;
using System.IO;
using System.Linq;
using System.Net;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals.Biobase;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// GeoWeb against the local GEO stand-in (stubs/geo-server), started on free ports for each test.
    /// </summary>
    public sealed class GeoWebTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own server on new
        /// ports, disposed after it.
        /// </summary>
        private readonly GeoStandInServer _server = new GeoStandInServer();

        public void Dispose() => _server.Dispose();

        [Fact]
        public void ReadsTheSeriesInfoFromTheBriefPage()
        {
            // as GetSeriesInfoDialog validates a series
            HttpWebRequest request = WebRequest.CreateHttp(GeoWeb.GetBriefHttpDirectoryLinkFromID("GSE90010"));
            GeoWeb.ConfigureProxy(request);
            var info = request.ReadWebText(null, "!Series");

            Assert.Contains("!Series_geo_accession = GSE90010", info);
            Assert.Contains("!Series_platform_id = GPL90001", info);
            // Each of the six samples is on its own !Series_sample_id line.
            Assert.Equal(6, info.Count(l => l.StartsWith("!Series_sample_id = ", StringComparison.Ordinal)));
        }

        [Fact]
        public void ListsTheSeriesFilesWithTheirSizes()
        {
            // as the series pre-analysis lists what it downloads: the matrix folder, or the raw (suppl) one
            var matrix = GeoWeb.ListFtpDirectory(GeoWeb.GetFtpDirectoryLinkFromID("GSE90010", false));
            var raw = GeoWeb.ListFtpDirectory(GeoWeb.GetFtpDirectoryLinkFromID("GSE90021", true));

            Assert.Equal(new[] { "GSE90010_series_matrix.txt.gz" }, matrix.Keys);
            // The size the listing reports must equal the length of the file served from Data.
            Assert.Equal(new FileInfo(Path.Combine(GeoStandInServer.Data, "geo/series/GSE90nnn/GSE90010/matrix/GSE90010_series_matrix.txt.gz")).Length,
                         matrix["GSE90010_series_matrix.txt.gz"]);
            // Listing order is not fixed, so the keys are sorted. Ordinal order puts the uppercase
            // "GSE90021_RAW.tar" before "filelist.txt".
            Assert.Equal(new[] { "GSE90021_RAW.tar", "filelist.txt" }, raw.Keys.OrderBy(k => k, StringComparer.Ordinal));
        }

        [Fact]
        public void AFileTheServerDoesNotHaveIsNotTakenAsDownloaded()
        {
            // as the series pre-analysis downloads the files it listed
            string link = GeoWeb.GetFtpDirectoryLinkFromID("GSE90010", false) + "GSE90010_missing.txt.gz";
            string target = Path.Combine(Path.GetTempPath(), "GSE90010_missing.txt.gz");

            // A file the server lacks surfaces as an AggregateException wrapping a WebException.
            var error = Assert.Throws<AggregateException>(() => WebOperations.ParallelDownloads(new[] { (link, target, 0L) }, null));
            Assert.IsType<WebException>(error.InnerException);
        }
    }
}
