/*
 * Runs a modal, borderless wait dialog that downloads a GEO series' brief "!Series" text from NCBI
 * off the UI thread, checks it, and loads it into the experiment data. Showing the form starts
 * getGeoInfo, which loops: fetch, then validateSeries, which either fills _geoData.SeriesInfo and
 * succeeds or records a use case explaining the refusal. On refusal, selectUseCase shows a warning
 * or, for a super-series, downloads every sub-series in parallel and lets the user pick one, whose
 * cached lines (_storedInfo) feed the next pass. The Cancel button cancels whichever
 * CancellationTokenSource is current, which aborts pending requests and ends the loop.
 */
using GEAP.Classes.Base.Data;
using GEAP.Classes.Helpers;
using GEAP.Controls.Improved;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals;
using GeapCommon.Extensions;
using GeapSDK.Language;
using GeapUI.Drawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog.PreAnalysis {
    /// <summary>
    /// The final DialogResult tells the caller the outcome: OK when data was loaded, Ignore when
    /// the series was refused, Abort after an error (see LastException), Cancel when the user
    /// stopped it.
    /// </summary>
    public class GetSeriesInfoDialog : Form {
        private ExperimentData _geoData;
        private CancellationTokenSource _cancelTokenSource;
        private CancellationToken _cancelToken;
        private UseCases _currentUseCase = UseCases.None;
        private Exception _lastException;
        /// <summary>
        /// Sub-series accessions found by validateSeries for a super-series; read by
        /// useCaseSuperSeries.
        /// </summary>
        private string[] _subSeries;
        /// <summary>
        /// Lines downloaded for the chosen sub-series; when set, the next pass uses them instead of
        /// the web response.
        /// </summary>
        private List<string> _storedInfo;
        private bool _restrictExpTypes;
        private IContainer components;
        private PictureBox pictureBox;
        private Button bCancel;
        private LabelWithShadows label;

        /// <summary>
        /// Reason set by validateSeries. Except MultiPlatform, a value here means validation
        /// returned false; MultiPlatform can remain while the series is still accepted.
        /// </summary>
        public enum UseCases {
            None,
            SingleSample,
            NotSuppExp,
            MultiPlatform,
            SuperSeries
        }
        public UseCases CurrentUseCase { get => _currentUseCase; }
        public string SeriesID { get; private set; }
        /// <summary>
        /// Stays empty when the series lists no platform line.
        /// </summary>
        public string PlatformID { get; private set; } = string.Empty;
        public Exception LastException { get => _lastException; }
        private GetSeriesInfoDialog() {
            SeriesID = "";
            _currentUseCase = UseCases.None;
            InitializeComponent();
            if (Compatibility.IsWindows) {
                pictureBox.Image = Properties.Resources.WebWait;
            }
        }
        /// <summary>
        /// The setting that restricts array types is read once here, so a change takes effect only
        /// for dialogs created afterwards.
        /// </summary>
        public GetSeriesInfoDialog(string SeriesID, ExperimentData Data) {
            this.SeriesID = SeriesID;
            _geoData = Data;
            // Starts as a generic error so LastException holds a message even if no specific
            // failure is recorded.
            _lastException = new Exception(LanguageManaging.Eng("Erro inesperado!", "Unexpected Error!"));
            _subSeries = null;
            _storedInfo = null;
            _restrictExpTypes = Properties.Settings.Default.RestrictArrayTypes;
            InitializeComponent();
            if (Compatibility.IsWindows) {
                pictureBox.Image = Properties.Resources.WebWait;
            }
        }

        /// <summary>
        /// The form has no border style, so this light gray outline is its only visible edge.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.DrawRectangle(System.Drawing.Pens.LightGray, e.ClipRectangle.ExpandAllSides(-1));
        }
        /// <summary>
        /// getGeoInfo is async void, so this returns at once and the dialog paints while the
        /// download runs.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            getGeoInfo();
        }
        private async void getGeoInfo() {
            DialogResult innerResult = DialogResult.None;
            // The first pass runs with None; a pass ending in Ignore asks selectUseCase whether to
            // retry. OK, Cancel and Abort all end the loop, and setting DialogResult afterwards
            // closes the modal form.
            while (innerResult == DialogResult.None || innerResult == DialogResult.Ignore) {
                // Only a super-series choice returns true; every other refusal breaks out with
                // Ignore as the final result.
                if (innerResult == DialogResult.Ignore && !await selectUseCase())
                    break;
                // A fresh source per pass lets bCancel_Click target the current attempt; the using
                // disposes it before the next pass replaces it.
                using (_cancelTokenSource = new CancellationTokenSource()) {
                    _cancelToken = _cancelTokenSource.Token;
                    bool isGDS = SeriesID.StartsWithIgCase("GDS");
                    // For GDS IDs the request cannot be built yet, since its address depends on
                    // the series code resolved inside the lambda below.
                    HttpWebRequest webRequest = isGDS ? null : WebRequest.CreateHttp(Biobase.GeoWeb.GetBriefHttpDirectoryLinkFromID(SeriesID));
                    // The lambda captures the variable, not its value, so the request created
                    // later for a GDS ID is aborted too.
                    _cancelToken.Register(() => webRequest?.Abort());
                    innerResult = await Task.Run(() => {
                        try {
                            List<string> seriesInfo = null;
                            Biobase.GeoWeb.DoWebConnection(() => {
                                if (isGDS) {
                                    SeriesID = getGSECodeFromGDS(SeriesID);
                                    webRequest = WebRequest.CreateHttp(Biobase.GeoWeb.GetBriefHttpDirectoryLinkFromID(SeriesID));
                                }
                                webRequest.Timeout = Biobase.GeoWeb.ConnectTimeout;
                                Biobase.GeoWeb.ConfigureProxy(webRequest);
                                // After a sub-series was picked, its cached lines are used and no
                                // second download happens.
                                seriesInfo = _storedInfo ?? webRequest.ReadWebText(null, "!Series");
                            });
                            // An abort during the download can still leave lines behind; checking
                            // here makes a cancelled pass end as Cancel instead of being
                            // validated.
                            _cancelToken.ThrowIfCancellationRequested();
                            if (validateSeries(seriesInfo)) {
                                return DialogResult.OK;
                            }
                            else {
                                return DialogResult.Ignore;
                            }
                        }
                        catch (OperationCanceledException) {
                            return DialogResult.Cancel;
                        }
                        catch (WebException e) when (e.Status == WebExceptionStatus.NameResolutionFailure || e.Status == WebExceptionStatus.ConnectFailure) {
                            _lastException = new WebException(LanguageManaging.Eng("Não foi possível se conectar ao NCBI. \nVerifique a conexão de seu computador e tente novamente.",
                                                                                   "Cannot connect to NCBI. \nVerify your internet connection and try again."));
                            _lastException.SetExceptionTitle(LanguageManaging.Eng("Erro de conexão", "Connection Error"));
                            // An aborted request surfaces as a WebException, so the token decides
                            // between Cancel and a reported error.
                            return _cancelToken.IsCancellationRequested ? DialogResult.Cancel : DialogResult.Abort;
                        }
                        catch (WebException we) {
                            _lastException = we;
                            _lastException.SetExceptionTitle(we.Status.ToString());
                            return _cancelToken.IsCancellationRequested ? DialogResult.Cancel : DialogResult.Abort;
                        }
                        catch (Exception ex) when (ex is SocketException) {
                            _lastException = new WebException(LanguageManaging.Eng("Não foi possível se conectar ao NCBI. \nVerifique a conexão de seu computador e tente novamente.",
                                                                                   "Cannot connect to NCBI. \nVerify your internet connection and try again."));
                            _lastException.SetExceptionTitle(LanguageManaging.Eng("Erro de conexão", "Connection Error"));
                            return _cancelToken.IsCancellationRequested ? DialogResult.Cancel : DialogResult.Abort;
                        }
                        catch (Exception iex) {
                            _lastException = iex;
                            return _cancelToken.IsCancellationRequested ? DialogResult.Cancel : DialogResult.Abort;
                        }
                    }, _cancelToken);
                }
                if (innerResult == DialogResult.Abort) {
                    LocalMethods.ShowGenericError(_lastException);
                }
            }
            DialogResult = innerResult;
        }
        /// <summary>
        /// Downloads the GDS browser page and returns the first GSE accession linked in it.
        /// </summary>
        private static string getGSECodeFromGDS(string gdsCode) {
            return Biobase.GeoWeb.DoWebConnection(() => {
                using (WebClient client = new GeoWebClient()) {
                    Biobase.GeoWeb.ConfigureProxy(client);
                    System.Uri uriNcbiCode = new System.Uri(Properties.Settings.Default.GeoHttpAddress + "/sites/GDSbrowser?acc=" + gdsCode);
                    string gdsPage = client.DownloadString(uriNcbiCode);
                    // Matches href="/geo/query/acc.cgi?acc=GSE1234" and captures GSE1234; the lazy
                    // digits still run to the closing quote.
                    string ExpSeriesPattern = "href\\=\\\"\\/geo\\/query\\/acc\\.cgi\\?acc\\=(?<code>GSE\\d+?)\\\"";
                    var seriesMatch = new Regex(ExpSeriesPattern).Match(gdsPage);
                    if (seriesMatch.Success) {
                        return seriesMatch.Groups["code"].Value;
                    }
                    else {
                        throw new ArgumentException(LanguageManaging.Eng("Não foi encontrado um GSE para este GDS",
                                                                         "No GEO series was found through this GDS code"));
                    }
                }
            });
        }
        /// <summary>
        /// Cancelling triggers the Abort registrations on pending requests; in the super-series
        /// step it also stops Parallel.ForEach.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e) {
            _cancelTokenSource.Cancel();
        }
        private bool validateSeries(List<string> info) {
            // Takes the text after " = " or a tab from each type line, e.g. "!Series_type =
            // Expression profiling by array" gives "Expression profiling by array".
            var geoFilesLineType = info.Where(s => s.StartsWith("!Series_type = ")).Select(s => s.Split(new[] { " = ", "\t" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault()).ToArray();
            if (_restrictExpTypes) {
                // Passes when any type starts with any allowed prefix; a series with no type line
                // fails.
                if (!geoFilesLineType.Any(s => InternalOptions.AllowedAssays.AllowedExperiments.Any(s.StartsWith))) {
                    _currentUseCase = UseCases.NotSuppExp;
                    return false;
                }
            }
            var pltIdPrefix = "!Series_platform_id = ";
            // The count here is of non-empty platform lines, so two lines such as GPL1 and GPL2
            // give a length of 2.
            var uniquePlatforms = info.Where(s => s.StartsWith(pltIdPrefix))
                                                        .Select(l => l.Substring(pltIdPrefix.Length).Trim())
                                                        .Where(p => !string.IsNullOrEmpty(p)).ToArray();
            if (uniquePlatforms.Any()) {
                if (uniquePlatforms.Length > 1) {
                    _currentUseCase = UseCases.MultiPlatform;
                    var ssPattern = info.Where(s => s.StartsWith(@"!Series_relation = SuperSeries of: "))
                                        .Select(s => s.Split(new[] { "of: " }, StringSplitOptions.None)[1]).ToArray();
                    // With two or more "SuperSeries of" relations the user must pick a sub-series;
                    // with fewer, the multi-platform series is accepted and the first platform is
                    // used.
                    if (ssPattern.Length > 1) {
                        _currentUseCase = UseCases.SuperSeries;
                        _subSeries = ssPattern;
                        return false;
                    }
                }
                PlatformID = uniquePlatforms.First();
            }
            // Zero or one sample line refuses the series, overwriting MultiPlatform if it was set.
            if (info.Count(s => s.StartsWith(@"!Series_sample_id = ")) <= 1) {
                _currentUseCase = UseCases.SingleSample;
                return false;
            }
            // Cleared first so a retry after picking a sub-series does not mix in the earlier
            // series' values.
            _geoData.SeriesInfo.ClearAll();
            foreach (string msg in info) {
                if (!msg.IsNullSpaceQuoteTab()) {
                    // Splitting into at most two pieces keeps any " = " inside the value, e.g.
                    // "!Series_title = a = b" gives key "!Series_title" and value "a = b".
                    var tuple = msg.Split(new[] { " = " }, 2, StringSplitOptions.None);
                    if (tuple.Length == 2) {
                        _geoData.SeriesInfo.IncrementInfo(SeriesID, tuple[0], tuple[1], "\n");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the user picks a sub-series, after setting SeriesID, PlatformID
        /// and _storedInfo for the next validation pass.
        /// </summary>
        private async Task<bool> useCaseSuperSeries() {
            using (MultiPlatformSeriesDialog mpsd = new MultiPlatformSeriesDialog())
            using (_cancelTokenSource = new CancellationTokenSource()) {
                _cancelToken = _cancelTokenSource.Token;
                Dictionary<string, List<string>> subSeriesInfos = new Dictionary<string, List<string>>();
                object ssLock = new object();
                // the sub-series are downloaded off the UI thread, so that the dialog repaints and Cancel stops them
                try {
                    // Runs on a worker task so the dialog keeps repainting and Cancel can reach
                    // the new token; parallelism is clamped to at least one.
                    await Task.Run(() => Parallel.ForEach(_subSeries,
                                             new ParallelOptions() { MaxDegreeOfParallelism = (int)Properties.Settings.Default.MaxSimultaneousDownloads.Clamp(1, int.MaxValue), CancellationToken = _cancelToken },
                                             sr => {
                        Biobase.GeoWeb.DoWebConnection(() => {
                            HttpWebRequest webRequest = WebRequest.CreateHttp(Biobase.GeoWeb.GetBriefHttpDirectoryLinkFromID(sr));
                            _cancelToken.Register(webRequest.Abort);
                            Biobase.GeoWeb.ConfigureProxy(webRequest);
                            webRequest.Timeout = Biobase.GeoWeb.ConnectTimeout;
                            List<string> srInfo = webRequest.ReadWebText(null, "!Series");
                            // Workers write concurrently, and Dictionary is not thread-safe, so
                            // writes are locked.
                            lock (ssLock) {
                                subSeriesInfos[sr] = srInfo;
                            }
                            string[] geoCode = srInfo.First(inf => inf.StartsWith("!Series_geo_accession")).Split(new[] { " = " }, StringSplitOptions.RemoveEmptyEntries);
                            string[] platform = srInfo.First(inf => inf.StartsWith("!Series_" +
                                                      "platform_id")).Split(new[] { " = " }, StringSplitOptions.RemoveEmptyEntries);
                            string[] title = srInfo.First(inf => inf.StartsWith("!Series_title")).Split(new[] { " = " }, StringSplitOptions.RemoveEmptyEntries);
                            string[] organism = srInfo.First(inf => inf.StartsWith("!Series_platform_organism")).Split(new[] { " = " }, StringSplitOptions.RemoveEmptyEntries);
                            string[] type = srInfo.First(inf => inf.StartsWith("!Series_type")).Split(new[] { " = " }, StringSplitOptions.RemoveEmptyEntries);
                            // A cell is filled only when its line splits into exactly a key and a
                            // value; otherwise it stays empty.
                            string[] newRow = new[]
                            {
                                geoCode.Length == 2 ? geoCode[1] : "",
                                platform.Length == 2 ? platform[1] : "",
                                title.Length == 2 ? title[1] : "",
                                organism.Length == 2 ? organism[1] : "",
                                type.Length == 2 ? type[1] : ""
                            };
                            // Row additions go through the same lock so only one worker touches
                            // the selection dialog at a time.
                            lock (ssLock) {
                                mpsd.AddSeriesRow(newRow);
                            }
                        });
                    }));
                }
                catch (Exception) when (_cancelToken.IsCancellationRequested) {
                    return false;
                }
                if (mpsd.ShowDialog() == DialogResult.OK) {
                    SeriesID = mpsd.SelectedSeries;
                    PlatformID = mpsd.SelectedPlatform;
                    // The selected accession is one of the downloaded sub-series, so its lines are
                    // taken from the dictionary.
                    _storedInfo = subSeriesInfos[SeriesID];
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Shows the warning that matches the refusal; only the super-series case can ask for
        /// another pass.
        /// </summary>
        private async Task<bool> selectUseCase() {
            switch (_currentUseCase) {
                case UseCases.SuperSeries:
                    return await useCaseSuperSeries();
                case UseCases.SingleSample:
                    Biobase.Warnings.SingleSample();
                    break;
                case UseCases.NotSuppExp:
                    Biobase.Warnings.NotSupportExp();
                    break;
                default:
                    break;
            }
            return false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls from resources; bCancel is both the form's CancelButton and wired to
        /// bCancel_Click.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GetSeriesInfoDialog));
            bCancel = new Button();
            label = new LabelWithShadows();
            pictureBox = new PictureBox();
            ((ISupportInitialize)pictureBox).BeginInit();
            SuspendLayout();
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.ForeColor = System.Drawing.Color.Navy;
            bCancel.Name = "bCancel";
            bCancel.UseVisualStyleBackColor = true;
            bCancel.Click += new EventHandler(bCancel_Click);
            resources.ApplyResources(label, "label");
            label.ForeColor = System.Drawing.Color.RoyalBlue;
            label.Name = "label";
            label.RenderingMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            label.ShadowColor = System.Drawing.Color.Black;
            resources.ApplyResources(pictureBox, "pictureBox");
            pictureBox.Name = "pictureBox";
            pictureBox.TabStop = false;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            CancelButton = bCancel;
            Controls.Add(label);
            Controls.Add(bCancel);
            Controls.Add(pictureBox);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "GetSeriesInfoDialog";
            ((ISupportInitialize)pictureBox).EndInit();
            ResumeLayout(false);
        }
    }
}
