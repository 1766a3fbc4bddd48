namespace GEAP.StaticMethods.Extensions
{

    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using GEAP.Classes.Base.IO;
    using GEAP.Classes.Helpers;
    using GeapCommon.Extensions;
    using GEAP.StaticMethods.Locals;
    using System.Threading.Tasks;
    using System;

    /// <summary>
    /// Web operations extension methods.
    /// </summary>
    public static class WebOperations
    {
        /// <summary>
        /// Download a file from the web.
        /// </summary>
        /// <param name="Link">Source link.</param>
        /// <param name="TargetPath">Target path.</param>
        /// <param name="ProgressArgs">Download notifier.</param>
        /// <param name="FileSize">Total file size in bytes.</param>
        public static void DownloadFileSync(this string Link, string TargetPath, IDownloadProgressNotifier ProgressArgs, long FileSize = 0)
        {
            Biobase.GeoWeb.DoWebConnection(() =>
            {
                using (var client = new GeoWebClient())
                {
                    Biobase.GeoWeb.ConfigureProxy(client);
                    // A multi-download notifier receives per-link reports. Any other notifier, or
                    // none, takes the single-download branch.
                    var multiNotifier = ProgressArgs as IMultiDownloadProgressNotifier;
                    Exception downloadError = null;
                    if (multiNotifier != null)
                    {
                        client.DownloadProgressChanged += (sender, e) =>
                        {
                            if (ProgressArgs.CancelToken.IsCancellationRequested) return;
                            // A caller-supplied FileSize takes priority over the server's length.
                            // Example: FileSize 2,000,000 and 500,000 bytes received reports 25.0.
                            if (FileSize > 0) multiNotifier.ReportDownloadProgress(Link, 100.0 * e.BytesReceived / FileSize);
                            else if (e.TotalBytesToReceive != 0) multiNotifier.ReportDownloadProgress(Link, 100.0 * e.BytesReceived / e.TotalBytesToReceive);
                        };

                        client.DownloadFileCompleted += (sender, e) =>
                        {
                            // A cancelled download is not treated as an error, so the wait below
                            // returns without throwing. ParallelDownloads checks the token
                            // afterwards.
                            downloadError = e.Cancelled ? null : e.Error;
                            // The error is set before the pulse so the waiting thread sees it.
                            // UserState is the syncObject passed to DownloadFileAsync, so this
                            // pulses the same monitor the caller waits on.
                            lock (e.UserState) System.Threading.Monitor.Pulse(e.UserState);
                            // These run after the pulse, so the caller may already have resumed
                            // when the final 100% report and FinalizeDownload happen.
                            if (downloadError == null) multiNotifier.ReportDownloadProgress(Link, 100.0);
                            multiNotifier.FinalizeDownload(Link);
                        };
                    }
                    else
                    {
                        client.DownloadProgressChanged += (sender, e) =>
                        {
                            if (ProgressArgs != null) {
                                if (ProgressArgs.CancelToken.IsCancellationRequested) return;
                                if (FileSize > 0) ProgressArgs?.ReportDownloadProgress(100.0 * e.BytesReceived / FileSize);
                                else if (e.TotalBytesToReceive != 0) ProgressArgs?.ReportDownloadProgress(100.0 * e.BytesReceived / e.TotalBytesToReceive);
                            }
                        };

                        client.DownloadFileCompleted += (sender, e) =>
                        {
                            downloadError = e.Cancelled ? null : e.Error;
                            lock (e.UserState) System.Threading.Monitor.Pulse(e.UserState);
                            ProgressArgs?.FinalizeDownload();
                        };
                    }


                    // Cancelling the token calls CancelAsync. The download then completes as
                    // Cancelled, which pulses the waiter instead of leaving it blocked.
                    ProgressArgs?.CancelToken.Register(() => client?.CancelAsync());

                    var syncObject = new Object();
                    // The download starts while the lock is held, and the completion handler
                    // cannot pulse until Monitor.Wait releases it. A fast completion therefore
                    // cannot pulse before the wait begins.
                    lock (syncObject)
                    {
                        client.DownloadFileAsync(new System.Uri(Link), TargetPath, syncObject);
                        Monitor.Wait(syncObject);
                        // Download errors surface on the calling thread. A cancellation returns
                        // normally.
                        if (downloadError != null) throw downloadError;
                    }
                }
            });
        }

        /// <summary>
        /// Parallel file downloads.
        /// </summary>
        /// <param name="queue">Downloads queue: (source link, target path).</param>
        /// <param name="progress">Progress notifier.</param>
        public static void ParallelDownloads(IEnumerable<(string srcLink, string targetPath, long fileSize)> queue, IDownloadProgressNotifier progress)
        {
            // A null notifier means the downloads cannot be cancelled.
            var cancelToken = progress?.CancelToken ?? CancellationToken.None;
            // The parallelism setting is clamped to at least 1, because ParallelOptions rejects 0.
            Parallel.ForEach(
                queue,
                new ParallelOptions { MaxDegreeOfParallelism = (int)Properties.Settings.Default.MaxSimultaneousDownloads.Clamp(1, int.MaxValue), CancellationToken = cancelToken },
                entry => DownloadFileSync(entry.srcLink, entry.targetPath, progress, entry.fileSize)
            );
            // Individual downloads return quietly when cancelled, so this turns a cancellation
            // into an exception for the caller.
            cancelToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Reads the content from website and converts it to series of strings.
        /// </summary>
        /// <returns>The lines of the web.</returns>
        /// <param name="webRequest">The web request to be sent.</param>
        /// <param name="filterPrefixes">Text lines must have one of given prefixes.</param>
        /// <param name="stopPrefix">Content reading will stop when next text line starts with a given prefix.</param>
        public static List<string> ReadWebText(this HttpWebRequest webRequest, string stopPrefix = null, params string[] filterPrefixes)
            => ReadWebText(webRequest, CancellationToken.None, stopPrefix, filterPrefixes);

        /// <summary>
        /// Reads the content from website and converts it to series of strings.
        /// </summary>
        /// <returns>The lines of the web.</returns>
        /// <param name="webRequest">The web request to be sent.</param>
        /// <param name="cancelToken">The operation cancellation token.</param>
        /// <param name="filterPrefixes">Text lines must have one of given prefixes.</param>
        /// <param name="stopPrefix">Content reading will stop when next text line starts with a given prefix.</param>
        public static List<string> ReadWebText(
            this HttpWebRequest webRequest,
            CancellationToken cancelToken,
            string stopPrefix = null,
            params string[] filterPrefixes
        )
        {
            var lines = new List<string>();
            // Checked once before the request is sent, then again before each line.
            cancelToken.ThrowIfCancellationRequested();

            // An empty stop prefix counts as no stop prefix.
            var useStop = !string.IsNullOrEmpty(stopPrefix);
            var useFilter = (filterPrefixes?.Length ?? 0) > 0;

            using (var response = (HttpWebResponse)webRequest.GetResponse())
            using (var stream = response.GetResponseStream())
            using (var reader = new StreamReader(stream))
            {
                string linha;
                while (!reader.EndOfStream)
                {
                    cancelToken.ThrowIfCancellationRequested();
                    var cln = reader.ReadLine();


                    // Blank and whitespace-only lines are skipped before filtering, so they are
                    // never returned and never stop reading.
                    if (!string.IsNullOrWhiteSpace(linha = cln))
                    {

                        // StartsWith here is a culture-sensitive comparison under the current
                        // culture.
                        if (!useFilter || filterPrefixes.Any(pf => linha.StartsWith(pf)))
                        {
                            // The stop check only sees lines that passed the filter, and the stop
                            // line itself is excluded. Example: filter {"A","B"}, stop "B", lines
                            // "A1","C","B2","A3" returns only "A1".
                            if (useStop && linha.StartsWith(stopPrefix))
                                break;

                            lines.Add(linha);
                        }
                    }
                }
            }
            return lines;
        }
    }
}
