/*
 * Builds GEO record and FTP links from accession IDs and the GEO HTTP and FTP addresses in the
 * application settings, and performs the downloads, directory listings and page or header lookups
 * that use them. Every network call runs through DoWebConnection, which retries a configured
 * number of times and hands any final failure to callers as a WebException, so callers such as
 * GetHttpFtpFiles can catch that one type. Each request or WebClient is first passed to
 * ConfigureProxy, and each request is also given ConnectTimeout. GetDownloadFileInfo sends size
 * lookups to one of three paths: a SOFT page scrape, an FTP listing or an HTTP HEAD request.
 * Bioconductor package links come from a shared cache created on first use.
 */
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text.RegularExpressions;
using System.Web;
using GEAP.StaticMethods;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Global;
using GEAP.Classes.Base.IO;

namespace GEAP.StaticMethods.Locals.Biobase 
{
    public static class GeoWeb
    {
        /// <summary>
        /// Created on the first read of Bioconductor and then reused for every later package or URL
        /// lookup.
        /// </summary>
        private static BiocCache _bioc;
        public static BiocCache Bioconductor
        {
            get => _bioc ?? (_bioc = new BiocCache());
        }
        public static int ConnectTimeout
        {
            // The setting is in seconds and is scaled to the milliseconds that WebRequest.Timeout
            // expects, so a setting of 30 gives 30000.
            get => 1000 * (int)Properties.Settings.Default.WebConDuration;
        }
        public static string ProxyAddress
        {
            get => Properties.Settings.Default.ProxyAddress;
        }
        public static bool ProxyEnabled
        {
            get => Properties.Settings.Default.UseProxy;
        }
        public static int ProxyPort
        {
            get => (int)Properties.Settings.Default.ProxyPort;
        }
        public static void ConfigureProxy(WebRequest request)
        {
            if (request == null)
            {
                return;
            }
            // Clearing the proxy first means that when the proxy setting is off, the request
            // connects directly instead of using the system default proxy. The configured address
            // and port are used only when UseProxy is set.
            request.Proxy = null;
            if (ProxyEnabled)
            {
                request.Proxy = new WebProxy(ProxyAddress, ProxyPort);
            }
        }
        public static void ConfigureProxy(WebClient client)
        {
            if (client == null)
            {
                return;
            }
            // Same rule as the WebRequest overload: the client connects directly unless the proxy
            // setting is on.
            client.Proxy = null;
            if (ProxyEnabled)
            {
                client.Proxy = new WebProxy(ProxyAddress, ProxyPort);
            }
        }
        public static bool CheckURLExists(string url)
            => Bioconductor.CheckURLExists(url);
        /// <summary>
        /// Wraps the action in a function that returns true, so the void form shares the retry
        /// logic of the generic one.
        /// </summary>
        public static void DoWebConnection(Action action)
            => DoWebConnection(() =>
            {
                action();
                return true;
            });
        /// <summary>
        /// The attempt count comes from the WebConTries setting.
        /// </summary>
        public static T DoWebConnection<T>(Func<T> action)
            => DoWebConnection(action, (int)Properties.Settings.Default.WebConTries);
        public static T DoWebConnection<T>(Func<T> action, int maxTries)
        {
            // Retries happen immediately, with no delay between attempts. With maxTries 3,
            // failures on attempts 0 and 1 are swallowed and the failure on attempt 2 propagates.
            for (int x = 0; x < maxTries; x++)
            {
                try
                {
                    return action();
                }
                catch (WebException ex) when (x != maxTries - 1)
                {
                    continue;
                }
                catch (WebException ex)
                {
                    // On the last attempt the original WebException is given a title and rethrown
                    // with its stack intact.
                    ex.SetExceptionTitle("Web Connection Failed");
                    throw;
                }
                catch (Exception ex)
                {
                    // The listed socket, WebSocket, protocol, listener, HttpClient and ping
                    // failures are retried like WebException until the last attempt, while any
                    // other exception type breaks out at once without a retry. Either way the
                    // failure is wrapped in a new WebException that keeps it as the inner
                    // exception, so every exception leaving the loop is a WebException.
                    switch (ex)
                    {
                        case SocketException _:
                        case WebSocketException _:
                        case ProtocolViolationException _:
                        case HttpListenerException _:
                        case HttpRequestException _:
                        case PingException _:
                            if (x != maxTries - 1)
                            {
                                continue;
                            }
                            break;
                    }
                    var e = new WebException(ex.Message, ex);
                    e.SetExceptionTitle("Web Connection Failed");
                    throw e;
                }
            }
            // Reached only when maxTries is zero or negative, because on every iteration the loop
            // either returns, retries or, on the final attempt, throws.
            throw new NotImplementedException(
                "If you see this message, please report it. It's a bug.");
        }
        public static string GetBiocPackageLink(string PackageName, BiocPackageType pkgType)
        {
            // Annotation and Software each search one dictionary. Auto checks annotation packages
            // before software ones, so a name found in both resolves to the annotation package. A
            // name that is not found, or any other enum value, falls through to the
            // KeyNotFoundException below.
            switch (pkgType)
            {
                case BiocPackageType.Annotation:
                    if (Bioconductor.AnnotationPackages.TryGetValue(PackageName, out BiocPackage pkg))
                    {
                        return pkg.GetDownloadURL();
                    }
                    break;
                case BiocPackageType.Software:
                    if (Bioconductor.SoftwarePackages.TryGetValue(PackageName, out pkg))
                    {
                        return pkg.GetDownloadURL();
                    }
                    break;
                case BiocPackageType.Auto:
                    if (Bioconductor.AnnotationPackages.TryGetValue(PackageName, out pkg))
                    {
                        return pkg.GetDownloadURL();
                    }
                    if (Bioconductor.SoftwarePackages.TryGetValue(PackageName, out pkg))
                    {
                        return pkg.GetDownloadURL();
                    }
                    break;
            }
            // LanguageManaging.Eng receives both a Portuguese and an English form of the message.
            throw new KeyNotFoundException(
                LanguageManaging.Eng(
                    "Não foi encontrado o pacote '" + PackageName + "' no repositório BioConductor.",
                    "No R package named '" + PackageName + "' was found in BioConductor repository."));
        }
        /// <summary>
        /// Uses self as the target, giving a brief text view of the record itself.
        /// </summary>
        public static string GetBriefHttpDirectoryLinkFromID(string GeoID)
            => GetBriefHttpDirectoryLinkFromID(GeoID, "self");
        /// <summary>
        /// For GSE1 with target gsm, this yields the GEO address followed by
        /// /geo/query/acc.cgi?acc=GSE1&amp;targ=gsm&amp;form=text&amp;view=brief, which is the form
        /// GetSamplesInfoFromID parses.
        /// </summary>
        public static string GetBriefHttpDirectoryLinkFromID(string GeoID, string target)
            => Properties.Settings.Default.GeoHttpAddress + "/geo/query/acc.cgi?acc=" + GeoID + "&targ=" + target +
                "&form=text&view=brief";
        public static void GetDownloadFileInfo(string Link, out string FileName, out long FileSize)
        {
            Uri url = new Uri(Link);
            // True when the targ value is GPL or GSM in any letter case, or else when the first
            // three characters of acc are. For example, acc=GPL570 matches through the second
            // check, while acc=GSE1&targ=self matches neither.
            bool isPlatformOrSample()
            {
                NameValueCollection urlQuery = HttpUtility.ParseQueryString(url.Query);
                string[] validPrefixes = new string[] { "GPL", "GSM" };
                string val = urlQuery.Get("targ");
                bool hasValue()
                    => !string.IsNullOrEmpty(val) && validPrefixes.Contains(val.ToUpperInvariant());
                if (hasValue())
                {
                    return true;
                }
                val = urlQuery.Get("acc").Substring(0, 3);
                if (hasValue())
                {
                    return true;
                }
                return false;
            }
            // Platform and sample pages on the configured GEO host are sized by scraping their
            // HTML. Other links go to an FTP listing when they start with ftp, and to an HTTP HEAD
            // request otherwise.
            if (url.Host.Equals(new Uri(Properties.Settings.Default.GeoHttpAddress).Host, StringComparison.Ordinal) &&
                url.LocalPath.Equals("/geo/query/acc.cgi", StringComparison.Ordinal) &&
                isPlatformOrSample())
            {
                getSoftFileSize(Link, out FileName, out FileSize);
            }
            else if (Link.StartsWith("ftp"))
            {
                getFtpFileSize(Link, out FileName, out FileSize);
            }
            else
            {
                getHttpFileSize(Link, out FileName, out FileSize);
            }
        }
        public static string GetFtpDirectoryLinkFromID(string GeoID, bool Raw)
        {
            // The first three characters select the record type, and the ID without its last three
            // characters forms the grouping folder. GSE12345 gives GSE12, so with Raw false the
            // link ends in /geo/series/GSE12nnn/GSE12345/matrix/.
            string Type = GeoID.ToUpper().Substring(0, 3);
            string SuperSeriesMask = GeoID.ToUpper().Substring(0, GeoID.Length - 3);
            string Folder = "";
            string SubFolder = "";

            switch (Type)
            {
                case "GSE":
                    Folder = "series";
                    SubFolder = Raw ? "suppl" : "matrix";
                    break;
                case "GSM":
                    Folder = "samples";
                    SubFolder = Raw ? "suppl" : "soft";
                    break;
                case "GPL":
                    Folder = "platforms";
                    SubFolder = Raw ? "soft" : "annot";
                    break;
                // Any prefix other than GSE, GSM or GPL yields an empty string instead of a link.
                default:
                    return string.Empty;
            }

            return string.Format(Properties.Settings.Default.GeoFtpAddress + "/geo/{0}/{1}nnn/{2}/{3}/",
                Folder, SuperSeriesMask, GeoID, SubFolder);
        }
        /// <summary>
        /// Each enum is turned into its query value through ToURLArgument, so this overload can
        /// request any combination of format, amount and target.
        /// </summary>
        public static string GetHttpLinkFromID(string GeoID, GeoRecordFormat format, GeoRecordAmount amount, GeoRecordTarget target = GeoRecordTarget.Self)
            => Properties.Settings.Default.GeoHttpAddress + "/geo/query/acc.cgi?acc=" + GeoID + "&targ=" + target.ToURLArgument() +
                "&form=" + format.ToURLArgument() + "&view=" + amount.ToURLArgument();
        public static string GetHttpLinkFromID(string GeoID, bool GetFullSoftFile = false)
            => GetHttpLinkFromID(GeoID, "self", GetFullSoftFile);
        /// <summary>
        /// Without GetFullSoftFile the link carries only the accession. With it, accession GSM1 and
        /// target self give acc=GSM1&amp;targ=self&amp;form=text&amp;view=full.
        /// </summary>
        public static string GetHttpLinkFromID(string GeoID, string Target, bool GetFullSoftFile = false)
            => string.Format(Properties.Settings.Default.GeoHttpAddress + "/geo/query/acc.cgi?acc={0}" +
                (GetFullSoftFile ? "&targ=" + Target + "&form=text&view=full" : ""), GeoID);
        /// <summary>
        /// Reads the brief text listing of every sample in a series and stores each !Sample_
        /// attribute under the sample whose ^SAMPLE header comes before it.
        /// </summary>
        public static void GetSamplesInfoFromID(string SeriesID, ExperimentData data)
            => DoWebConnection(() =>
            {
                var request = WebRequest.CreateHttp(GetBriefHttpDirectoryLinkFromID(SeriesID, "gsm"));
                ConfigureProxy(request);
                request.Timeout = ConnectTimeout;
                request.Method = "GET";
                var separators = new[] { " = " };
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    // Attributes that appear before the first ^SAMPLE header are stored under an
                    // empty sample ID.
                    string curSampleGEO = string.Empty;
                    while (!reader.EndOfStream)
                    {
                        string line = reader.ReadLine();
                        if (!string.IsNullOrEmpty(line))
                        {
                            if (line.StartsWith("!Sample_", StringComparison.Ordinal))
                            {
                                // Splitting into at most two parts keeps values that themselves
                                // contain ' = ' whole. The key keeps its !Sample_ prefix, and a
                                // newline is passed as the last argument to IncrementInfo.
                                var parts = line.Split(separators, 2, StringSplitOptions.None);
                                data.SamplesInfo.IncrementInfo(curSampleGEO, parts[0], parts[1], "\n");
                            }
                            else if (line.StartsWith("^SAMPLE = GSM", StringComparison.Ordinal))
                            {
                                // The sample accession is the text after ' = ' on the header line,
                                // for example GSM1 from ^SAMPLE = GSM1.
                                curSampleGEO = line.Split(separators, StringSplitOptions.None)[1];
                            }
                        }
                    }
                }
            });
        /// <summary>
        /// Scrapes the quick HTML view of the record for the notice GEO shows when it truncates a
        /// table.
        /// </summary>
        public static long GetSoftFileSizeFromID(string GeoID)
            => DoWebConnection(() =>
            {
                using (WebClient wb = new Classes.Helpers.GeoWebClient())
                {
                    ConfigureProxy(wb);
                    string HTML = wb.DownloadString(new Uri(
                        GetHttpLinkFromID(GeoID, GeoRecordFormat.HTML, GeoRecordAmount.Quick, GeoRecordTarget.Self)));
                    var match = new Regex("Table truncated, full table size <strong>(.*) Kbytes").Match(HTML);
                    // A notice of 500 Kbytes gives (500 + 128) * 1024 = 643072 bytes, and a page
                    // without the notice gives -1.
                    return match.Success ? (Convert.ToInt64(match.Groups[1].Value) + 128) * 1024 : -1;
                }
            });
        /// <summary>
        /// Parses a Unix-style FTP directory listing into a map from name to size. Lines that do
        /// not match the pattern are skipped, and directory entries, whose permissions start with
        /// d, are kept alongside files.
        /// </summary>
        public static Dictionary<string, long> ListFtpDirectory(string Link)
        {
            return DoWebConnection(() =>
            {
                var ftpFiles = new Dictionary<string, long>();
                // Owner and group are optional, and the last part of the date may be either a year
                // or an hours:minutes time. The filename group takes the rest of the line.
                Regex ftpFilePat = new Regex(@"^(?<permissions>[\-d]([\-r][\-w][\-x]){3})\s+\d+\s*(?<fileowner>\w+)?\s*(?<fileroup>\w+)?\s+(?<filesize>\d+)\s+(?<filedatetime>\w+\s+\d+\s+\d+(\:\d+)?)\s+(?<filename>.*)",RegexOptions.Compiled);

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(Link);
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                ConfigureProxy(request);
                request.Timeout = ConnectTimeout;
                string result;
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    result = reader.ReadToEnd().Trim();
                }
                // Splitting on both CR and LF leaves empty entries between them, and these simply
                // fail the match.
                foreach (string rfile in result.Split('\r', '\n'))
                {
                    var match = ftpFilePat.Match(rfile);
                    // When a name repeats, the size from its first entry is kept.
                    if (match.Success && !ftpFiles.ContainsKey(match.Groups["filename"].Value.Trim()))
                    {
                        ftpFiles[match.Groups["filename"].Value.Trim()] = Convert.ToInt64(match.Groups["filesize"].Value);
                    }
                }
                return ftpFiles;
            });
        }
        /// <summary>
        /// Downloads a GEO record (HTTP) or file (FTP) to <paramref name="targetPath"/>; for an FTP folder link (ending in '/'),
        /// downloads every file of the folder into the folder of <paramref name="targetPath"/>.
        /// An existing target is kept unless <paramref name="overwrite"/>.
        /// </summary>
        /// <returns>The downloaded file (or folder), or null when the link could not be fetched.</returns>
        public static string GetHttpFtpFiles(string link, string targetPath, bool overwrite = true)
        {
            try
            {
                if (link.StartsWith("ftp", StringComparison.OrdinalIgnoreCase) && link.EndsWith("/", StringComparison.Ordinal))
                {
                    // Only the directory part of targetPath is used here, and each file keeps its
                    // FTP name inside that directory.
                    string folder = Path.GetDirectoryName(targetPath);
                    Directory.CreateDirectory(folder);
                    var files = ListFtpDirectory(link);
                    // An empty listing returns null, the same result as a failed fetch.
                    if (files.Count == 0)
                        return null;
                    foreach (string name in files.Keys)
                        downloadFile(link + name, Path.Combine(folder, name), overwrite);
                    return folder;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                downloadFile(link, targetPath, overwrite);
                return targetPath;
            }
            catch (WebException)
            {
                // DoWebConnection reports every failure of its action as a WebException, so
                // listing and download errors of any kind end up here. Errors from
                // Directory.CreateDirectory happen outside it and propagate to the caller.
                return null;
            }
        }

        private static void downloadFile(string link, string targetPath, bool overwrite)
        {
            // Interning the full path gives every caller that targets the same file the same lock
            // object. Downloads of one target therefore run one at a time, and when overwrite is
            // false, later callers find the file and return.
            lock (string.Intern(Path.GetFullPath(targetPath))) // the samples of one series fetch its SOFT file in parallel
            {
                if (!overwrite && File.Exists(targetPath))
                    return;
                // The lock is held through all retries, so a waiting caller checks for the file
                // only after this download has finished or failed.
                DoWebConnection(() =>
                {
                    using (var client = new Classes.Helpers.GeoWebClient())
                    {
                        ConfigureProxy(client);
                        client.DownloadFile(link, targetPath);
                    }
                });
            }
        }

        /// <summary>
        /// The series of a sample whose processed data GEO holds: the first '!Sample_series_id' of its brief record
        /// that is not a SuperSeries.
        /// </summary>
        public static string GetNonRawSeriesIDForGSM(string sampleID)
        {
            // Makes one request for the sample and one more for each candidate series until a
            // non-SuperSeries is found. If every candidate is a SuperSeries the first one is
            // returned, and with no series lines the result is null.
            var lines = readRecordLines(GetBriefHttpDirectoryLinkFromID(sampleID));
            var seriesIDs = lines.Where(l => l.StartsWith("!Sample_series_id = ", StringComparison.Ordinal))
                                 .Select(l => l.Substring("!Sample_series_id = ".Length).Trim()).ToList();
            foreach (string seriesID in seriesIDs)
            {
                var seriesLines = readRecordLines(GetBriefHttpDirectoryLinkFromID(seriesID));
                if (!seriesLines.Any(l => l.StartsWith("!Series_relation = SuperSeries of:", StringComparison.Ordinal)))
                    return seriesID;
            }
            return seriesIDs.FirstOrDefault();
        }

        /// <summary>
        /// Whether the series SOFT file at <paramref name="softPath"/> is a SuperSeries; <paramref name="subSeries"/> gets its series.
        /// </summary>
        public static bool CheckSeriesSuperByPath(string softPath, out string[] subSeries)
        {
            const string prefix = "!Series_relation = SuperSeries of: ";
            // The prefix includes the trailing space, and each matching line contributes one
            // entry: the text after the prefix, trimmed.
            subSeries = File.ReadLines(softPath)
                            .Where(l => l.StartsWith(prefix, StringComparison.Ordinal))
                            .Select(l => l.Substring(prefix.Length).Trim()).ToArray();
            return subSeries.Length > 0;
        }

        /// <summary>
        /// Returns every line of the response. The list is created inside the retried function, so
        /// a failed attempt leaves no partial lines in the result.
        /// </summary>
        private static List<string> readRecordLines(string link)
            => DoWebConnection(() =>
            {
                var request = WebRequest.CreateHttp(link);
                ConfigureProxy(request);
                request.Timeout = ConnectTimeout;
                var lines = new List<string>();
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        lines.Add(line);
                }
                return lines;
            });

        public static bool TryGetPlatformSupplURL(string fileName, out string url)
        {
            // url stays empty whenever the method returns false.
            url = "";
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            if (!InputFile.TryGetProbableGEOCode(fileName, out string geoacc))
            {
                return false;
            }
            // The accession taken from the file name is requested as a brief SOFT record with the
            // Platform target.
            var gplUrl = GetHttpLinkFromID(geoacc, GeoRecordFormat.SOFT,
                                           GeoRecordAmount.Brief, GeoRecordTarget.Platform);
            string locUrl = "";
            var res = DoWebConnection(() =>
            {
                var request = WebRequest.CreateHttp(gplUrl);
                ConfigureProxy(request);
                request.Timeout = ConnectTimeout;
                request.Method = "GET";
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    // i counts only non-empty lines, so the first non-empty line must be a
                    // ^PLATFORM header or the lookup fails. After that, the first
                    // !Platform_supplementary_file line supplies the URL as its second
                    // '='-separated field, trimmed.
                    int i = 0;
                    while (!reader.EndOfStream)
                    {
                        string line = reader.ReadLine();
                        if (!string.IsNullOrEmpty(line))
                        {
                            if (i == 0 && !line.StartsWith("^PLATFORM"))
                            {
                                return false;
                            }
                            else if (i > 0 && line.StartsWith("!Platform_supplementary_file"))
                            {
                                locUrl = line.Split('=')[1].Trim();
                                return true;
                            }
                            i++;
                        }
                    }
                    // Reaching the end of the record without a supplementary file line gives
                    // false.
                    return false;
                }
            });
            // locUrl is set inside the retried function, so it holds the value from the attempt
            // that returned.
            url = locUrl;
            return res;
        }

        private static void getFtpFileSize(string Link, out string FileName, out long FileSize)
        {
            string fname = "";
            long fsize = 0;
            // Takes the first entry the listing dictionary enumerates. An empty listing makes
            // First throw, and DoWebConnection reports that as a WebException.
            DoWebConnection(() =>
            {
                var ftpFiles = ListFtpDirectory(Link);
                fname = ftpFiles.First().Key;
                fsize = ftpFiles.First().Value;
            });
            FileName = fname;
            FileSize = fsize;
        }
        private static void getHttpFileSize(string Link, out string FileName, out long FileSize)
        {
            string fname = "";
            long fsize = 0;
            // A HEAD request fetches headers only. The file name defaults to the last segment of
            // the link and is replaced by the Content-Disposition filename when the response has
            // one.
            DoWebConnection(() => 
            {
                var Request = (HttpWebRequest)WebRequest.Create(new Uri(Link));
                ConfigureProxy(Request);
                Request.Timeout = ConnectTimeout;
                Request.Method = "HEAD";
                Request.AllowAutoRedirect = true;
                fname = Path.GetFileName(Link);
                using (var Response = (HttpWebResponse)Request.GetResponse())
                {
                    string disp = Response.GetResponseHeader("Content-Disposition");
                    int indexOfStr = -1;
                    if (!string.IsNullOrWhiteSpace(disp))
                    {
                        if ((indexOfStr = disp.IndexOf("filename=")) >= 0)
                        {
                            // Everything after filename= is taken and the surrounding quotes are
                            // trimmed, so attachment; filename="GSE1_RAW.tar" gives GSE1_RAW.tar.
                            fname = disp.Substring(indexOfStr + "filename=".Length).Trim('"');
                        }
                    }
                    // ContentLength is -1 when the server sends no Content-Length header.
                    fsize = Response.ContentLength;
                }
            });
            FileName = fname;
            FileSize = fsize;
        }
        private static void getSoftFileSize(string Link, out string FileName, out long FileSize)
        {
            string fname = "";
            // Starting from -1 means a page without the truncation notice reports its size as -1.
            long fsize = -1;

            DoWebConnection(() =>
            {
                using (WebClient wb = new Classes.Helpers.GeoWebClient())
                {
                    fsize = -1;
                    ConfigureProxy(wb);
                    var uri = new Uri(Link);
                    NameValueCollection qs = HttpUtility.ParseQueryString(uri.Query);
                    string geoacc = qs.Get("acc");
                    fname = geoacc + ".soft";
                    // The link is rebuilt from its path, acc and any targ other than self, so any
                    // form and view values are dropped. For acc=GSE1&targ=gsm, the default name
                    // becomes GSE1_gsm.soft.
                    Link = uri.GetLeftPart(UriPartial.Path) + "?acc=" + geoacc;
                    string targparam = qs.Get("targ");
                    if (!string.IsNullOrEmpty(targparam) && !targparam.Equals("self"))
                    {
                        Link += "&targ=" + targparam;
                        fname = geoacc + "_" + targparam + ".soft";
                    }
                    string HTML = wb.DownloadString(new Uri(Link));
                    var matches = new Regex(
                        @"Table truncated, full table size <strong>(\d*) Kbytes",
                        RegexOptions.Compiled)
                        .Match(HTML);
                    var nameMatch = new Regex(
                        "strong class\\=\\\"acc\\\"\\ id\\=\\\"(?<geoid>(?:GSM|GSE|GPL)[0-9]*?)\\\"",
                        RegexOptions.Compiled)
                        .Match(HTML);
                    // The size uses the same rounding as GetSoftFileSizeFromID, adding 128 KB to
                    // the reported table size. When the page shows an accession, it replaces the
                    // name built from the query.
                    if (matches.Success)
                    {
                        fsize = (Convert.ToInt64(matches.Groups[1].Value) + 128) * 1024;
                    }
                    if (nameMatch.Success)
                    {
                        fname = nameMatch.Groups["geoid"].Value + ".soft";
                    }
                }
            });
            FileName = fname;
            FileSize = fsize;
        }
    }
}
