/*
 * Runs a queue of weighted jobs one at a time once the borderless form is shown: delegates on the
 * UI thread or the thread pool, download jobs, and R script calls. The outcome becomes the form's
 * DialogResult. Callers queue jobs with AddWork, AddWebWork and AddRScript. A running job can push
 * follow-up jobs to the front of the queue through its ProcessArgs. Each job's weight adds to a
 * total that becomes the work bar's Maximum, and a job's percentage is scaled by its weight and
 * offset by the weight of finished jobs. A job returning anything but OK stops the loop, and Abort
 * also raises the stored exception unless SilenceExceptions is set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using MITEZO.IO;

using ZenlaTra;

using RCommands;

using TrAnSys.Extensions.Math;

namespace MITEZO
{
    /// <summary>
    /// Setting DialogResult at the end of doProcesses closes the form when it was opened with
    /// ShowDialog, so the caller reads the whole run's outcome from that value.
    /// </summary>
    public class LoadingWindow : Form
    {
        #region LocalClasses

        /// <summary>
        /// Base of every queued job; Weight is the job's share of the work bar, in the same units
        /// as the bar's Maximum.
        /// </summary>
        internal abstract class Process
        {
            protected double _weight;

            public double Weight => this._weight;

            public Process(double Weight) =>
                this._weight = Weight;
        }

        /// <summary>
        /// Delegate job; UIThread decides whether doProcesses calls it directly on the UI thread or
        /// through Task.Run.
        /// </summary>
        internal class Work : Process
        {
            private Func<ProcessArgs, DialogResult> _workProcess;
            private bool _uiThread;
            /// <summary>
            /// Assigned after construction by the add methods through the write-only Args property,
            /// then passed unchanged to the delegate by Run.
            /// </summary>
            private ProcessArgs _args;

            public bool UIThread => this._uiThread;

            internal ProcessArgs Args
            {
                set => this._args = value;
            }

            public Work(Func<ProcessArgs, DialogResult> WorkProcess, bool UIThread, double Weight) : base(Weight)
            {
                this._workProcess = WorkProcess;
                this._uiThread = UIThread;
                this._args = null;
            }

            public DialogResult Run() =>
                _workProcess(_args);
        }

        /// <summary>
        /// Download job; doProcesses always runs it through Task.Run with the download bar shown,
        /// and its WebProcessArgs lets it report per-link progress.
        /// </summary>
        internal class WebWork : Process
        {
            private Func<WebProcessArgs, DialogResult> _webWorkProcess;
            private WebProcessArgs _args;

            internal WebProcessArgs Args
            {
                set => this._args = value;
            }

            public WebWork(Func<WebProcessArgs, DialogResult> WebWorkProcess, double Weight) : base(Weight)
            {
                this._webWorkProcess = WebWorkProcess;
                this._args = null;
            }

            public DialogResult Run() =>
                this._webWorkProcess(_args);
        }

        /// <summary>
        /// Holds only which script to run and its arguments; doProcesses turns it into a file name
        /// with returnRScriptFile and runs it in rscriptMethod.
        /// </summary>
        internal class RScript : Process
        {
            private RMethods rMethod;
            private string[] parameters;

            public string[] Parameters => this.parameters;
            public RMethods RMethod => this.rMethod;

            public RScript(RMethods ScriptID, double Weight, params string[] Parameters) : base(Weight)
            {
                this.rMethod = ScriptID;
                // Cloning means later changes to the caller's array do not alter the queued call;
                // a null array stays null and rscriptMethod then runs the script without
                // arguments.
                this.parameters = (string[])Parameters?.Clone();
                this._weight = Weight;
            }
        }

        /// <summary>
        /// Handed to each Work job. Progress&lt;T&gt; captures the SynchronizationContext current
        /// when it is constructed, so the handlers run on the context of whichever thread built
        /// this object.
        /// </summary>
        public class ProcessArgs : IProgressNotifier, ICancellableNotifier
        {
            protected LoadingWindow _parentLoadingForm;

            private CancellationTokenSource _cancelTokenSource;

            private IProgress<string> _progressMessageSender;
            private IProgress<double> _progressWorkValueSender;
            public CancellationToken CancelToken { get; }
            /// <summary>
            /// Reads and writes the parent form's field, so all args objects of one window share
            /// one slot; doProcesses throws it when a job returns Abort.
            /// </summary>
            public Exception LastException
            {
                get => _parentLoadingForm._lastException;
                set => _parentLoadingForm._lastException = value;
            }

            internal ProcessArgs(LoadingWindow parent,
                Action<double> progressWorkValueHandler,
                Action<string> progressMessageHandler,
                CancellationTokenSource cancelTokenSource)
            {
                _parentLoadingForm = parent;

                _progressWorkValueSender = new Progress<double>(progressWorkValueHandler);
                _progressMessageSender = new Progress<string>(progressMessageHandler);

                _cancelTokenSource = cancelTokenSource;
                // Every args object of a window receives the same source, so Cancel() on any of
                // them, or the Cancel button, cancels all jobs at once.
                CancelToken = cancelTokenSource.Token;
            }

            #region Methods

            public void Cancel() =>
                _cancelTokenSource.Cancel();
            /// <summary>
            /// The ContinueWith methods insert at index 0, so follow-ups run before jobs queued
            /// earlier; calling ContinueWithWork with A and then with B runs B first, then A.
            /// </summary>
            public void ContinueWithRScript(RMethods RMethod, double Weight, params string[] args) =>
                _parentLoadingForm.addNextRScript(RMethod, Weight, args);
            public void ContinueWithWebWork(Func<WebProcessArgs, DialogResult> NewProcess, double Weight) =>
                _parentLoadingForm.addNextWebWork(NewProcess, Weight);

            // Work methods
            public void ContinueWithWork(Func<ProcessArgs, DialogResult> NewProcess, bool BlocksUI, double Weight) =>
                _parentLoadingForm.addNextWork(NewProcess, BlocksUI, Weight);

            /// <summary>
            /// Expects a percentage of the current job, 0 to 100; updateWorkProgressValue converts
            /// it into a position on the whole-run bar.
            /// </summary>
            public void ReportWorkProgress(double Progress) =>
                this._progressWorkValueSender.Report(Progress);

            public void ReportWorkProgress(string Progress) =>
                this._progressMessageSender.Report(Progress);

            public void ReportWorkProgress(double Value, string Message)
            {
                this.ReportWorkProgress(Value);
                this.ReportWorkProgress(Message);
            }

            #endregion
        }

        /// <summary>
        /// Tracks the latest percentage of each link being downloaded and reports their average to
        /// the download bar.
        /// </summary>
        public class WebProcessArgs : ProcessArgs, IMultiDownloadProgressNotifier
        {
            /// <summary>
            /// Maps each link to its last reported percentage; _totalProg is kept equal to the sum
            /// of these values so the average needs no loop.
            /// </summary>
            private ConcurrentDictionary<string, double> _links;
            private IProgress<double> _progressDownloadValueSender;
            private double _totalProg;
            private bool _downStatus;

            public WebProcessArgs(LoadingWindow parent,
                Action<double> progressWorkValueHandler,
                Action<double> progressDownloadValueHandler,
                Action<string> progressMessageHandler,
                CancellationTokenSource cancelTokenSource) : base(parent, progressWorkValueHandler, progressMessageHandler, cancelTokenSource)
            {
                this._links = new ConcurrentDictionary<string, double>();

                this._progressDownloadValueSender = new Progress<double>(progressDownloadValueHandler);
            }

            /// <summary>
            /// Only a change of value is forwarded, so repeated progress reports do not marshal
            /// onto the UI thread each time.
            /// </summary>
            public bool DownloadStatus
            {
                set
                {
                    if (value != _downStatus)
                    {
                        _downStatus = value;
                        this.SetDownloadStatusBarVisibility(value);
                    }
                }
            }

            /// <summary>
            /// Removes a finished link and subtracts its percentage from the running sum, clamped
            /// at zero. Links that were never reported are ignored.
            /// </summary>
            public void FinalizeDownload(string link)
            {
                if (_links.ContainsKey(link))
                {
                    double removedDouble;

                    if (_links.TryRemove(link, out removedDouble))
                    {
                        this._totalProg = ZenlaTra.Math.Math.ClampMin(_totalProg - removedDouble, 0d);
                    }
                    this.FinalizeDownload();
                }
            }

            /// <summary>
            /// Once no links remain, the bar is set to 100 and hidden; while links are still
            /// tracked, nothing happens.
            /// </summary>
            public void FinalizeDownload()
            {
                if (!_links.Any())
                {
                    this._progressDownloadValueSender.Report(100d);
                    this.DownloadStatus = false;
                }
            }

            /// <summary>
            /// Bypasses the per-link table and sends the value straight to the bar, so it should
            /// not be mixed with the per-link overload in one download.
            /// </summary>
            public void ReportDownloadProgress(double PercentageProgress)
            {
                this.DownloadStatus = true;
                this._progressDownloadValueSender.Report(PercentageProgress);
            }

            /// <summary>
            /// Adds only the change for a known link. For example, A at 40 and B at 60 give a sum
            /// of 100 and report 50; A then reporting 80 adds 40, so the sum is 140 and the report
            /// is 70.
            /// </summary>
            public void ReportDownloadProgress(string link, double PercentageProgress)
            {
                this.DownloadStatus = true;

                if (_links.ContainsKey(link))
                    _totalProg += (PercentageProgress - _links[link]);
                else
                    _totalProg += PercentageProgress;

                _links[link] = PercentageProgress;
                this._progressDownloadValueSender.Report(_totalProg / _links.Count);
            }

            /// <summary>
            /// Uses Invoke when called off the UI thread, and also whenever the form is visible; on
            /// the owning thread Invoke simply runs the setter synchronously.
            /// </summary>
            public void SetDownloadStatusBarVisibility(bool visible)
            {
                if (_parentLoadingForm.InvokeRequired || _parentLoadingForm.Visible)
                    _parentLoadingForm.Invoke(new MethodInvoker(() => _parentLoadingForm.DownloadBarVisible = visible));
                else _parentLoadingForm.DownloadBarVisible = visible;
            }
        }

        #endregion

        #region ClassProperties

        /// <summary>
        /// Index 0 is the next job to run: the public add methods append, while the addNext methods
        /// used by running jobs insert at the front.
        /// </summary>
        private List<Process> _processes;
        private TextRenderingHint _titleRenderingHint;

        private CancellationTokenSource _cancelTokenSource;

        private bool _receiveRMessages;
        private bool _silenceExceptions;

        /// <summary>
        /// Sum of all positive weights queued so far, including follow-ups added while the loop
        /// runs.
        /// </summary>
        private double _totalWorkWeight;
        private double _currentWorkWeight;
        /// <summary>
        /// Sum of the weights of jobs already finished; a job's percentage is drawn on top of this
        /// offset.
        /// </summary>
        private double _workProgressFullfiled;
        private Exception _lastException;

        #endregion

        #region FormMethods

        /// <summary>
        /// Same as AddWork except that it inserts at the front of the queue; the new args share the
        /// window's cancellation source.
        /// </summary>
        private void addNextWork(Func<ProcessArgs, DialogResult> NewProcess, bool BlocksUI, double Weight)
        {
            Work w = new Work(NewProcess, BlocksUI, Weight);
            Action<double> progressWorkValueHandler = updateWorkProgressValue;
            ProcessArgs args = new ProcessArgs(this, progressWorkValueHandler, updateProgressMessage, this._cancelTokenSource);
            w.Args = args;

            _processes.Insert(0, w);

            this.incrementProgWeight(Weight);
        }

        private void addNextWebWork(Func<WebProcessArgs, DialogResult> NewProcess, double Weight)
        {
            WebWork ww = new WebWork(NewProcess, Weight);
            Action<double> progressWorkValueHandler = updateWorkProgressValue;
            Action<double> progressDownloadValueHandler = updateDownloadProgressValue;
            WebProcessArgs args = new WebProcessArgs(this, progressWorkValueHandler, progressDownloadValueHandler, updateProgressMessage, this._cancelTokenSource);
            ww.Args = args;

            _processes.Insert(0, ww);

            this.incrementProgWeight(Weight);
        }

        private void addNextRScript(RMethods RMethod, double Weight, params string[] Arguments)
        {
            _processes.Insert(0, new RScript(RMethod, Weight, Arguments));

            this.incrementProgWeight(Weight);
        }

        /// <summary>
        /// Draws the loading title centred over the picture box with lbFont's font and the
        /// rendering hint from TitleRenderingHint.
        /// </summary>
        private void pictureBoxLoading_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = _titleRenderingHint;
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoClip))
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(LanguageManaging.Eng("Carregando...", "Loading..."), lbFont.Font, Brushes.Black, e.ClipRectangle, sf);
            }
        }

        private void LoadingWindow_Shown(object sender, EventArgs e) =>
            doProcesses();

        /// <summary>
        /// Started from the Shown handler as async void, so every exception is caught inside and
        /// turned into a DialogResult. After each await it resumes on the UI thread, where the
        /// controls are touched.
        /// </summary>
        private async void doProcesses()
        {
            try
            {
                CancellationToken cancelToken = _cancelTokenSource.Token;

                DialogResult isSuccessful = DialogResult.OK;

                while (_processes.Count > 0 && isSuccessful == DialogResult.OK)
                {
                    Process currProc = _processes[0];
                    _processes.RemoveAt(0);

                    _currentWorkWeight = currProc.Weight;
                    // Refreshed on every pass because follow-ups raise _totalWorkWeight while the
                    // loop runs; weights 30 and 20 give 50, and a follow-up of 25 then makes it
                    // 75.
                    pbWork.Maximum = Convert.ToInt32(_totalWorkWeight);

                    if (currProc is Work)
                    {
                        pbDownload.Visible = false;
                        // A UI-thread job runs synchronously and blocks the message loop, and with
                        // it the Cancel button, until it returns.
                        if ((currProc as Work).UIThread)
                        {
                            isSuccessful = (currProc as Work).Run();
                        }
                        else
                        {
                            // The token only stops a task that has not started yet; once running,
                            // the job must watch CancelToken itself. Awaiting a task cancelled
                            // before it started throws OperationCanceledException, which ends the
                            // run as Cancel.
                            isSuccessful = await Task.Run(() => (currProc as Work).Run(), cancelToken);
                        }
                    }
                    else if (currProc is WebWork)
                    {
                        pbDownload.Visible = true;
                        isSuccessful = await Task.Run(() => (currProc as WebWork).Run(), cancelToken);
                    }
                    else if (currProc is RScript)
                    {
                        pbDownload.Visible = false;

                        // Subscribes before the script runs and unsubscribes after it, so a
                        // script's progress is shown only while it is the current job.
                        this.setRProgressEvents();

                        var rResult = await Task.Run(() => this.rscriptMethod(currProc as RScript));

                        // A script that returned normally still counts as failed when the console
                        // flagged an error.
                        if (RCommands.RConsole.ErrorTriggered)
                            rResult = false;

                        this.cleanRProgressEvents();

                        isSuccessful = rResult ? DialogResult.OK : DialogResult.Cancel;
                    }

                    // Only Abort raises; Cancel or other non-OK results end the loop quietly and
                    // become the DialogResult. With SilenceExceptions, Abort is simply returned.
                    if (isSuccessful == DialogResult.Abort && !_silenceExceptions)
                        throw (_lastException ?? new Exception(LanguageManaging.Eng("Erro inesperado!", "Unexpected Error!")));

                    // Added only after the job finishes, so the next job's percentages start from
                    // the end of this one.
                    _workProgressFullfiled += currProc.Weight;
                }

                // An empty queue yields OK at once.
                this.DialogResult = isSuccessful;
            }
            catch (OperationCanceledException)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            catch (RException ex)
            {
                using (ErrorMessageBox msgB = new ErrorMessageBox(ex.Message))
                    msgB.ShowDialog();
                this.DialogResult = DialogResult.Abort;
            }
            catch (Exception ex)
            {
                LocalMethods.ShowGenericError(ex);
                this.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Runs on the thread pool. Arguments are passed only when the array is non-empty, and any
        /// exception is shown and turned into false, so doProcesses sees Cancel rather than an
        /// exception.
        /// </summary>
        private bool rscriptMethod(RScript rScript)
        {
            bool result = false;
            try
            {
                if (rScript.Parameters != null && rScript.Parameters.Length != 0)
                {
                    RCommands.RConsole.ExecuteFunctionScript(returnRScriptFile(rScript.RMethod), rScript.Parameters);
                }
                else
                {
                    RCommands.RConsole.ExecuteFunctionScript(returnRScriptFile(rScript.RMethod));
                }

                result = true;
            }
            catch (Exception ex)
            {
                LocalMethods.ShowGenericError(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Called from doProcesses on the UI thread, so these Progress objects capture it, and
        /// console events raised on other threads are posted back there.
        /// </summary>
        private void setRProgressEvents()
        {
            _receiveRMessages = true;

            IProgress<double> progPercentage = new Progress<double>(scriptPercentageChanged);

            IProgress<string> progStatus = new Progress<string>(scriptStatusChanged);

            RCommands.RConsole.PercentageChanged += val => progPercentage.Report(val);
            RCommands.RConsole.StatusChanged += msg => progStatus.Report(msg);
        }

        /// <summary>
        /// The flag is cleared first so that callbacks already posted but not yet run are dropped
        /// by scriptPercentageChanged and scriptStatusChanged.
        /// </summary>
        private void cleanRProgressEvents()
        {
            _receiveRMessages = false;

            RCommands.RConsole.CleanPercentageChangedEvent();
            RCommands.RConsole.CleanStatusChangedEvent();
            RCommands.RConsole.CleanErrorResultEvent();
        }

        /// <summary>
        /// For example, finished weight 30, current weight 20 and progress 50 give 50 * 20 / 100 +
        /// 30 = 40. The result is clamped to the bar's range, and zero-weight jobs never move the
        /// bar.
        /// </summary>
        private void updateWorkProgressValue(double progress)
        {
            if (this._currentWorkWeight > 0)
            {
                double newWorkProg = progress * this._currentWorkWeight / 100.0 + this._workProgressFullfiled;

                pbWork.Value = (int)MathHelper.Clamp(newWorkProg, pbWork.Minimum, pbWork.Maximum);
            }
        }

        /// <summary>
        /// The truncated value is compared first so an unchanged integer does not reassign the bar;
        /// the value set is clamped to 0 to 100.
        /// </summary>
        private void updateDownloadProgressValue(double progress)
        {
            if ((int)progress != pbDownload.Value)
                pbDownload.Value = (int)MathHelper.Clamp(progress, 0, 100);
        }

        /// <summary>
        /// Skips the assignment when the text is unchanged, avoiding a needless relabel for
        /// repeated messages.
        /// </summary>
        private void updateProgressMessage(string progressMessage)
        {
            if (string.CompareOrdinal(lbStatus.Text, progressMessage) != 0)
                lbStatus.Text = progressMessage;
        }

        /// <summary>
        /// Disables the button so cancellation is asked only once. A CancelRequested handler that
        /// sets Handled takes over and prevents the token from being cancelled. A disposed source
        /// throws ObjectDisposedException, which is swallowed.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            bCancel.Enabled = false;
            lbStatus.Text = LanguageManaging.Eng("Cancelando...", "Cancelling...");
            try {
                CancellationTokenSource token = this._cancelTokenSource;
                if (token?.Token.IsCancellationRequested == false)
                {
                    HandledEventArgs cancelArg = new HandledEventArgs(false);
                    CancelRequested?.Invoke(this, cancelArg);
                    if (!cancelArg.Handled)
                        _cancelTokenSource.Cancel();
                }
            }
            catch (ObjectDisposedException) { }
        }

        private void scriptPercentageChanged(double percent)
        {
            if (_receiveRMessages)
                updateWorkProgressValue(percent);
        }

        private void scriptStatusChanged(string status)
        {
            if (_receiveRMessages)
                updateProgressMessage(status);
        }

        /// <summary>
        /// Lowercases the first character of the value's name and appends ".R"; a value named
        /// RunModel gives "runModel.R". The directory prefix is added only when includeFunctionsDir
        /// is true, and rscriptMethod uses the default false.
        /// </summary>
        private string returnRScriptFile(RMethods rScript, bool includeFunctionsDir = false) =>
            $"{(includeFunctionsDir ? MainWindow.RConsole.FunctionsDirectory : "")}{(rScript.ToString()[0]).ToString().ToLower()}{rScript.ToString().Substring(1)}.R";

        /// <summary>
        /// Zero and negative weights leave the total unchanged.
        /// </summary>
        private void incrementProgWeight(double addWeight)
        {
            if (addWeight > 0)
                this._totalWorkWeight += addWeight;
        }

        #endregion

        #region EventDefinition

        /// <summary>
        /// The empty default handler means the event is never null when bCancel_Click raises it.
        /// </summary>
        public event HandledEventHandler CancelRequested = (obj, args) => { };

        #endregion

        #region Properties

        /// <summary>
        /// Invalidating makes the picture box repaint the title with the new hint.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(TextRenderingHint.AntiAlias)]
        [Browsable(true)]
        public TextRenderingHint TitleRenderingHint
        {
            get => _titleRenderingHint;
            set
            {
                _titleRenderingHint = value;
                this.pictureBoxLoading.Invalidate();
            }
        }

        /// <summary>
        /// Set only through SetDownloadStatusBarVisibility, which marshals the call onto the UI
        /// thread when needed.
        /// </summary>
        [Browsable(false)]
        private bool DownloadBarVisible
        {
            set => pbDownload.Visible = value;
        }

        [Browsable(false)]
        public Exception LastException => this._lastException;

        [Browsable(false)]
        public bool SilenceExceptions
        {
            get => this._silenceExceptions;
            set => this._silenceExceptions = value;
        }

        #endregion

        /// <summary>
        /// Appends to the queue. Jobs added after the loop has emptied the queue are not run,
        /// because doProcesses does not restart.
        /// </summary>
        public void AddWork(Func<ProcessArgs, DialogResult> NewProcess, bool BlocksUI, double Weight)
        {
            Work w = new Work(NewProcess, BlocksUI, Weight);
            Action<double> progressWorkValueHandler = updateWorkProgressValue;
            ProcessArgs args = new ProcessArgs(this, progressWorkValueHandler, updateProgressMessage, this._cancelTokenSource);
            w.Args = args;

            _processes.Add(w);

            this.incrementProgWeight(Weight);
        }

        public void AddWebWork(Func<WebProcessArgs, DialogResult> NewProcess, double Weight)
        {
            WebWork ww = new WebWork(NewProcess, Weight);
            Action<double> progressWorkValueHandler = updateWorkProgressValue;
            Action<double> progressDownloadValueHandler = updateDownloadProgressValue;
            WebProcessArgs args = new WebProcessArgs(this, progressWorkValueHandler, progressDownloadValueHandler, updateProgressMessage, this._cancelTokenSource);
            ww.Args = args;

            _processes.Add(ww);

            this.incrementProgWeight(Weight);
        }

        public void AddRScript(RMethods RMethod, double Weight, params string[] Arguments)
        {
            _processes.Add(new RScript(RMethod, Weight, Arguments));

            this.incrementProgWeight(Weight);
        }

        /// <summary>
        /// Fields are set before InitializeComponent. Outside the designer, magenta pixels become
        /// see-through, shaping the borderless window to its background image.
        /// </summary>
        public LoadingWindow()
        {
            _titleRenderingHint = TextRenderingHint.AntiAlias;
            _processes = new List<Process>();
            _totalWorkWeight = 0;
            _currentWorkWeight = 0;
            _workProgressFullfiled = 0;
            _receiveRMessages = false;
            _cancelTokenSource = new CancellationTokenSource();
            _lastException = null;

            this.InitializeComponent();

            if (!this.DesignMode)
            {
                this.AutoScaleMode = AutoScaleMode.None;

                this.AllowTransparency = true;
                this.TransparencyKey = Color.Magenta;
            }
        }

        /// <summary>
        /// After the base handling, clears every event list on MainWindow.RConsole, whether the run
        /// finished, failed or was cancelled.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            MainWindow.RConsole.CleanReceiveDataEvent();
            MainWindow.RConsole.CleanEndScriptEvent();
            MainWindow.RConsole.CleanErrorResultEvent();
            MainWindow.RConsole.CleanPercentageChangedEvent();
            MainWindow.RConsole.CleanStatusChangedEvent();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            GC.Collect();
        }

        #region Managed Cleanup

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this._cancelTokenSource.Dispose();
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private IContainer components;
        private CustomProgressBar pbDownload;
        private ProgressBar pbWork;
        private LabelWithShadows lbStatus;
        private PictureBox pictureBoxLoading;
        private BackgroundWorker worker;
        private Button bCancel;
        private Label lbFont;

        /// <summary>
        /// Layout comes from resources; this method wires the title Paint, the Cancel Click and the
        /// Shown event that starts the queue.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoadingWindow));
            this.pbWork = new ProgressBar();
            this.pictureBoxLoading = new PictureBox();
            this.worker = new BackgroundWorker();
            this.bCancel = new Button();
            this.lbStatus = new LabelWithShadows();
            this.pbDownload = new CustomProgressBar();
            this.lbFont = new Label();
            ((ISupportInitialize)this.pictureBoxLoading).BeginInit();
            this.SuspendLayout();
            // 
            // pbWork
            // 
            resources.ApplyResources(this.pbWork, "pbWork");
            this.pbWork.Name = "pbWork";
            // 
            // pictureBoxLoading
            // 
            resources.ApplyResources(this.pictureBoxLoading, "pictureBoxLoading");
            this.pictureBoxLoading.BackColor = Color.Transparent;
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.TabStop = false;
            this.pictureBoxLoading.Paint += new PaintEventHandler(this.pictureBoxLoading_Paint);
            // 
            // worker
            // 
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            // 
            // lbStatus
            // 
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.BackColor = Color.Transparent;
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.RenderingMode = TextRenderingHint.AntiAliasGridFit;
            this.lbStatus.ShadowColor = Color.DimGray;
            // 
            // pbDownload
            // 
            resources.ApplyResources(this.pbDownload, "pbDownload");
            this.pbDownload.Animate = true;
            this.pbDownload.BackColor = Color.White;
            this.pbDownload.BackGlowColor = Color.DeepSkyBlue;
            this.pbDownload.BackShadowsColor = Color.Black;
            this.pbDownload.BorderColor = Color.White;
            this.pbDownload.ForeColor = Color.White;
            this.pbDownload.GlowColor = Color.DeepSkyBlue;
            this.pbDownload.HighlightColor = Color.DodgerBlue;
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.ShowPercentage = true;
            this.pbDownload.StartingColor = Color.Blue;
            this.pbDownload.Style = ProgressBarStyle.Continuous;
            // 
            // lbFont
            // 
            resources.ApplyResources(this.lbFont, "lbFont");
            this.lbFont.Name = "lbFont";
            // 
            // LoadingWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Properties.Resources.LoadingWindowBackground;
            this.Controls.Add(this.lbFont);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.pictureBoxLoading);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.pbWork);
            this.Controls.Add(this.pbDownload);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LoadingWindow";
            this.Shown += new EventHandler(this.LoadingWindow_Shown);
            ((ISupportInitialize)this.pictureBoxLoading).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
