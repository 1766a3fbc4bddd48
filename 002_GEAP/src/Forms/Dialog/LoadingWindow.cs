using GeapCommon.Extensions;
using GeapSDK.Language;
using Microsoft.WindowsAPICodePack.Taskbar;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog
{
    using Classes.Base.IO;
    using Enums;
    using Properties;
    using REnvironment;
    using RMachinery;
    using RMachinery.Dialogs;
    using StaticMethods.Locals;

    using Status = System.Windows.Forms.DialogResult;

    /// <summary>
    /// Uma janela de apoio usada para mostrar as funções que ainda estão sendo carregadas no momento
    /// </summary>
    public class LoadingWindow : DialogFormBase
    {
        /// <summary>
        /// Occurs when the user requests cancellation; setting Handled prevents the default cancellation.
        /// </summary>
        public event HandledEventHandler CancelRequested = (b, c) => { };

        /// <summary>
        /// Shared by every ProcessArgs created for this window. Disposed in Dispose.
        /// </summary>
        readonly CancellationTokenSource _cancelTokenSource;

        double _currentWorkWeight;
        Exception _lastException;
        readonly List<Process> _processes;
        bool _silenceExceptions;
        TextRenderingHint _titleRenderingHint;
        /// <summary>
        /// Total, completed and current weights are in the same units as the Weight passed to
        /// AddWork and AddWebWork.
        /// </summary>
        double _totalWorkWeight, _workProgressFullfiled;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingWindow"/> class.
        /// </summary>
        public LoadingWindow()
        {
            _titleRenderingHint = TextRenderingHint.AntiAlias;
            _processes = new List<Process>();
            _totalWorkWeight = 0.0;
            _currentWorkWeight = 0.0;
            _workProgressFullfiled = 0.0;
            _cancelTokenSource = new CancellationTokenSource();
            _lastException = null;

            /* Inicializar componentes visuais */
            InitializeComponent();

            /* Enquanto o Form está no designer, evitar configurar a transparência */
            if (DesignMode) return;
            // Magenta pixels of the form are drawn transparent. This is skipped in the designer.
            AutoScaleMode = AutoScaleMode.None;
            AllowTransparency = true;
            TransparencyKey = Color.Magenta;
        }

        /// <summary>
        /// Raises the <see cref="Form.FormClosed"/> event.
        /// </summary>
        /// <param name="e">A <see cref="FormClosedEventArgs"/> that contains the event data.</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            GC.Collect();
        }

        [Browsable(false)]
        public Exception LastException
        {
            get => _lastException;
        }

        [Browsable(false)]
        public bool SilenceExceptions
        {
            get => _silenceExceptions;
            set => _silenceExceptions = value;
        }

        /// <summary>
        /// Gets or sets the text rendering hint used to draw the title.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(TextRenderingHint.AntiAlias)]
        [Category("Appearance")]
        public TextRenderingHint TitleRenderingHint
        {
            get => _titleRenderingHint;

            set
            {
                this._titleRenderingHint = value;
                this.pictureBoxLoading.Invalidate();
            }
        }

        /// <summary>
        /// Support is checked once. Each taskbar call is skipped on platforms without it.
        /// </summary>
        static readonly TaskbarManager TaskMgr = TaskbarManager.Instance;
        static readonly bool IsTaskMgrSupported = TaskbarManager.IsPlatformSupported;

        [Browsable(false)]
        bool DownloadBarVisible
        {
            set => pbDownload.Visible = value;
        }

        /// <summary>
        /// Adiciona processos web para serem executados em background
        /// </summary>
        public void AddWebWork(Func<WebProcessArgs, Status> NewProcess, double Weight)
        {
            WebWork process = new WebWork(NewProcess, Weight);
            WebProcessArgs args = new WebProcessArgs(this);
            process.Args = args;
            _processes.Add(process);
            incrementProgWeight(Weight);
        }

        /// <summary>
        /// Adiciona processos para serem executados em background
        /// </summary>
        public void AddWork(Func<ProcessArgs, Status> NewProcess, bool BlocksUI, double Weight = 100)
        {
            Work process = new Work(NewProcess, BlocksUI, Weight);
            ProcessArgs args = new ProcessArgs(this);
            process.Args = args;
            _processes.Add(process);
            incrementProgWeight(Weight);
        }

        /// <summary>
        /// Used by ContinueWithWebWork; the front insert makes the new process run right after the
        /// current one.
        /// </summary>
        private void addNextWebWork(Func<WebProcessArgs, Status> NewProcess, double Weight)
        {
            WebWork webWork = new WebWork(NewProcess, Weight);
            WebProcessArgs args = new WebProcessArgs(this);
            webWork.Args = args;
            _processes.Insert(0,webWork);
            incrementProgWeight(Weight);
        }

        private void addNextWork(Func<ProcessArgs, Status> NewProcess, bool BlocksUI, double Weight)
        {
            Work work = new Work(NewProcess, BlocksUI, Weight);
            ProcessArgs args = new ProcessArgs(this);
            work.Args = args;
            _processes.Insert(0, work);
            incrementProgWeight(Weight);
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            bCancel.Enabled = false;
            lbStatus.Text = LanguageManaging.Eng("Cancelando...", "Cancelling...");
            try
            {
                // Cancellation is forwarded only if not already requested. A CancelRequested
                // handler can set Handled to keep the queue running. The button stays disabled
                // either way.
                if (!_cancelTokenSource?.Token.IsCancellationRequested == true)
                {
                    /* Chama o evento para capturar se foi handled */
                    HandledEventArgs hea = new HandledEventArgs(false);
                    this.CancelRequested(this, hea);

                    if(!hea.Handled)
                        _cancelTokenSource.Cancel();
                }
            }
            catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// async void started from Shown. Every exception is caught here, because none can reach a
        /// caller.
        /// </summary>
        private async void doProcesses()
        {
            Status result = Status.OK;
            try
            {
                var cancelToken = _cancelTokenSource.Token;
                updateTaskMgrState(TaskbarProgressBarState.Indeterminate);

                // Each pass takes the head of the queue. Continuations added while the current
                // process runs are inserted at index 0, so they run next, before anything queued
                // earlier. Several ContinueWith calls from one process run in reverse order of the
                // calls.
                while (_processes.Count > 0 && result == Status.OK)
                {
                    Process currProc = _processes[0];
                    _processes.RemoveAt(0);
                    _currentWorkWeight = currProc.Weight;
                    // The maximum is recomputed every pass because continuations can raise the
                    // total weight while the queue drains.
                    pbWork.Maximum = MathHelper.Round(_totalWorkWeight);

                    if (currProc is Work w)
                    {
                        pbDownload.Visible = false;
                        //Se a thread que vai executar deve bloquear a UI, executar síncronamente
                        if (w.UIThread)
                            result = w.Run();
                        else
                            result = await Task.Run(w.Run,cancelToken);
                    }
                    else if (currProc is WebWork ww)
                    {
                        pbDownload.Visible = true;
                        result = await Task.Run(() => ww.Run(), cancelToken);
                    }
                    // Abort surfaces the exception stored through ProcessArgs.LastException, or a
                    // generic one. With SilenceExceptions set, Abort still ends the loop and
                    // becomes the DialogResult. Any other non-OK result also stops the queue,
                    // without an error.
                    if (result == Status.Abort && !_silenceExceptions)
                        throw (this._lastException ?? new Exception(
                            LanguageManaging.Eng("Erro inesperado!", "Unexpected Error!")));

                    // Completed weight grows only after a process returns. updateWorkProgressValue
                    // adds the running process's partial share on top. For example, with a total
                    // of 300, 100 done and a current weight of 100, a report of 50 sets the bar to
                    // 150 of 300.
                    _workProgressFullfiled += currProc.Weight;
                }
            }
            catch (OperationCanceledException)
            {
                result = Status.Cancel;
            }
            catch (RException ex)
            {
                updateTaskMgrState(TaskbarProgressBarState.Error);
                using (ErrorMessageBox msg = new ErrorMessageBox(ex.Message))
                    msg.ShowDialog();
                result = Status.Abort;
            }
            catch (Exception ex)
            {
                updateTaskMgrState(TaskbarProgressBarState.Error);
                LocalMethods.ShowGenericError(ex);
                result = Status.Abort;
            }
            finally
            {
                // Runs after the Error state too, so the taskbar indicator is always cleared.
                // Setting DialogResult closes the window when it is shown modally.
                updateTaskMgrState(TaskbarProgressBarState.NoProgress);
                DialogResult = result;
            }
        }

        private void incrementProgWeight(double addWeight)
        {
            // Non-positive weights never enlarge the total.
            if (addWeight > 0)
                _totalWorkWeight += addWeight;
        }

        private void LoadingWindow_Shown(object sender, EventArgs e)
        {
            doProcesses();
        }

        private void pictureBoxLoading_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = _titleRenderingHint;
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoClip)
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            })
                e.Graphics.DrawString(LanguageManaging.Eng("Carregando...","Loading..."),
                    lbFont.Font, Brushes.Black, e.ClipRectangle, sf);
        }

        private void updateDownloadProgressValue(double progress)
        {
            // Compared after truncation, so reports that change only the fraction skip the redraw
            // and taskbar call.
            if ((int)progress == pbDownload.Value)
                return;
            // Download progress is a plain 0–100 percentage, independent of process weights.
            int val = (int) MathHelper.Clamp(progress, 0.0, 100.0);
            pbDownload.Value = val;
            updateTaskMgrProgress(val, 100);
        }

        private void updateProgressMessage(string progressMessage)
        {
            // Assigning only on change avoids repainting the shadowed label for repeated messages.
            if(string.CompareOrdinal(lbStatus.Text, progressMessage) != 0)
                lbStatus.Text = progressMessage;
        }

        private void updateWorkProgressValue(double progress)
        {
            // A zero-weight process has no share of the bar, so its percentage reports are
            // ignored.
            if (_currentWorkWeight == 0.0)
                return;
            /* Calculo do peso progresso parcial*/
            double perc = progress * _currentWorkWeight / 100.0;
            /* Converte o peso progresso parcial em progresso total */
            double prog = perc + _workProgressFullfiled;
            // Clamped because the bar throws on values outside its range.
            int max = pbWork.Maximum;
            int min = pbWork.Minimum;
            int val = (int) MathHelper.Clamp(prog, min, max);
            pbWork.Value = val;
            updateTaskMgrProgress(val, max);
        }

        private void updateTaskMgrState(TaskbarProgressBarState taskState)
        {
            if (IsTaskMgrSupported)
                TaskMgr.SetProgressState(taskState, Handle);
        }

        private void updateTaskMgrProgress(int newProg, int maxProg)
        {
            if (IsTaskMgrSupported)
                TaskMgr.SetProgressValue(newProg, maxProg, Handle);
        }

        #region Dispose
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                _cancelTokenSource.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingWindow));
            this.pbWork = new System.Windows.Forms.ProgressBar();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.bCancel = new System.Windows.Forms.Button();
            this.lbStatus = new GEAP.Controls.Improved.LabelWithShadows();
            this.pbDownload = new GEAP.Controls.External.CustomProgressBar();
            this.lbFont = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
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
            this.pictureBoxLoading.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.TabStop = false;
            this.pictureBoxLoading.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxLoading_Paint);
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
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // lbStatus
            // 
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.BackColor = System.Drawing.Color.Transparent;
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.RenderingMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.lbStatus.ShadowColor = System.Drawing.Color.DimGray;
            // 
            // pbDownload
            // 
            resources.ApplyResources(this.pbDownload, "pbDownload");
            this.pbDownload.Animate = true;
            this.pbDownload.BackColor = System.Drawing.Color.White;
            this.pbDownload.BackGlowColor = System.Drawing.Color.DeepSkyBlue;
            this.pbDownload.BackShadowsColor = System.Drawing.Color.Black;
            this.pbDownload.BorderColor = System.Drawing.Color.White;
            this.pbDownload.ForeColor = System.Drawing.Color.White;
            this.pbDownload.GlowColor = System.Drawing.Color.DeepSkyBlue;
            this.pbDownload.HighlightColor = System.Drawing.Color.DodgerBlue;
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.ShowPercentage = true;
            this.pbDownload.StartingColor = System.Drawing.Color.Blue;
            this.pbDownload.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
            // 
            // lbFont
            // 
            resources.ApplyResources(this.lbFont, "lbFont");
            this.lbFont.Name = "lbFont";
            // 
            // LoadingWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::GEAP.Properties.Resources.LoadingWindowBackground;
            this.Controls.Add(this.lbFont);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.pictureBoxLoading);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.pbWork);
            this.Controls.Add(this.pbDownload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LoadingWindow";
            this.Shown += new System.EventHandler(this.LoadingWindow_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.ResumeLayout(false);

        }

        private Controls.Improved.LabelWithShadows lbStatus;

        private Controls.External.CustomProgressBar pbDownload;

        private ProgressBar pbWork;
        private PictureBox pictureBoxLoading;
        private BackgroundWorker worker;
        private Button bCancel;
        private Label lbFont;
        #endregion

        #region Private Class, Enum, Interface, Struct
        /// <summary>
        /// Weight sets this process's share of the overall work bar.
        /// </summary>
        internal abstract class Process
        {
            protected double _weight;

            public double Weight { get => _weight; }

            public Process(double Weight)
            {
                _weight = Weight;
            }
        }

        internal class Work : Process
        {
            Func<ProcessArgs, Status> _workProcess;
            bool _uiThread;
            ProcessArgs _args;

            public bool UIThread { get => _uiThread; }
            internal ProcessArgs Args { set => _args = value; }

            public Work(Func<ProcessArgs, Status> WorkProcess, bool UIThread, double Weight) : base(Weight)
            {
                _workProcess = WorkProcess;
                _uiThread = UIThread;
                _args = null;
            }

            public Status Run()
            {
                return _workProcess(_args);
            }
        }

        internal class WebWork : Process
        {
            Func<WebProcessArgs, Status> _webWorkProcess;
            WebProcessArgs _args;

            internal WebProcessArgs Args { set => _args = value; }

            public WebWork(Func<WebProcessArgs, Status> WebWorkProcess, double Weight) : base(Weight)
            {
                _webWorkProcess = WebWorkProcess;
                _args = null;
            }

            public Status Run()
            {
                return _webWorkProcess(_args);
            }
        }

        internal class RScript : Process
        {
            private RMethods rMethod;
            private string[] parameters;

            public string[] Parameters => parameters;
            public RMethods RMethod => rMethod;

            public RScript(RMethods ScriptID, double Weight, params string[] Parameters)
                : base(Weight)
            {
                rMethod = ScriptID;
                // The parameters are copied, so later changes to the caller's array are not seen.
                // A null array stays null.
                parameters = (string[])Parameters?.Clone();
                _weight = Weight;
            }
        }
        #endregion

        #region Argumentos de Parâmetros de Eventos dos Processos
        public class ProcessArgs : RProcessToken, GeapSDK.Runtime.IProgressNotifier, GeapSDK.Runtime.ICancellableNotifier
        {
            protected readonly LoadingWindow _parentLoadingForm;

            /// <summary>
            /// Every args object shares the window's token source, so one cancellation stops the
            /// whole queue. A null parent throws before the base constructor runs.
            /// </summary>
            internal ProcessArgs(LoadingWindow parent) : base(parent?._cancelTokenSource.Token ?? throw new ArgumentNullException(nameof(parent)))
            {
                _parentLoadingForm = parent;
                SetStatusInvokeTarget(parent);
                SetPercentageInvokeTarget(parent);

                // These handlers touch the window's controls. The window is registered above as
                // the invoke target for both kinds of report.
                PercentageChanged += (s, val) => parent.updateWorkProgressValue(val);
                StatusChanged += (s, val) => parent.updateProgressMessage(val);
            }

            public Exception LastException
            {
                get => _parentLoadingForm._lastException;
                set => _parentLoadingForm._lastException = value;
            }

            /// <summary>
            /// Executa uma ação especificada na variavel utilizada 
            /// pelo criador no tempo certo respeitando o ciclo das threads e do UI
            /// </summary>
            public void BeginInvokeUI(Action action)
            {
                if (_parentLoadingForm.InvokeRequired)
                    _parentLoadingForm.BeginInvoke((MethodInvoker)delegate { action(); });
                else
                    action();
            }
            
            /// <summary>
            /// Solicita cancelamento da operação atual
            /// </summary>
            public override void Cancel()
            {
                base.Cancel();
                // Cancels the shared source directly, so CancelRequested handlers are not
                // consulted and all remaining processes are skipped.
                _parentLoadingForm._cancelTokenSource.Cancel();
            }

            /// <summary>
            /// Adiciona um processo web que sera executado na sequência do processo atual
            /// </summary>
            public void ContinueWithWebWork(Func<WebProcessArgs, Status> NewProcess, double Weight)
            {
                _parentLoadingForm.addNextWebWork(NewProcess, Weight);
            }

            /// <summary>
            /// Adiciona um processo que sera executado na sequência do processo atual
            /// </summary>
            public void ContinueWithWork(Func<ProcessArgs, Status> NewProcess, bool BlocksUI, double Weight)
            {
                _parentLoadingForm.addNextWork(NewProcess, BlocksUI, Weight);
            }

            /// <summary>
            /// Displays a message box with specified text, caption, and style.
            /// </summary>
            /// <param name="msg">A System.String that specifies the text to display.</param>
            /// <param name="title">A System.String that specifies the title bar caption to display.</param>
            /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which 
            /// buttons to display on the message box.</param>
            /// <param name="icon"> One of the System.Windows.Forms.MessageBoxIcon values that specifies which 
            /// icon to display on the message box.</param>
            /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that 
            /// specifies the default button for the message box.</param>
            /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
            public DialogResult Dialog(string msg, string title,
                MessageBoxButtons buttons = MessageBoxButtons.OK,
                MessageBoxIcon icon = MessageBoxIcon.Warning,
                MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
            {
                checkParentForm();
                if (_parentLoadingForm.InvokeRequired)
                    return (DialogResult)_parentLoadingForm.Invoke((Func<DialogResult>)delegate
                    {
                        return MessageBox.Show(_parentLoadingForm, msg, title, buttons, icon, defaultButton);
                    });
                return MessageBox.Show(_parentLoadingForm, msg, title, buttons, icon, defaultButton);
            }

            /// <summary>
            /// Executa uma ação especificada na variavel utilizada 
            /// pelo criador no tempo certo respeitando o ciclo das threads e do UI
            /// </summary>
            public void InvokeUI(Action action)
            {
                if (_parentLoadingForm.InvokeRequired)
                    _parentLoadingForm.Invoke(
                        (MethodInvoker)delegate { action(); });
                else
                    action();
            }

            /// <summary>
            /// Executa uma função especificada na variavel utilizada
            /// pelo criador no tempo certo respeitando o ciclo das threads e do UI
            /// </summary>
            public T InvokeUI<T>(Func<T> func, T arg)
            {
                if (_parentLoadingForm.InvokeRequired)
                    return (T)_parentLoadingForm.Invoke(func);
                return func();
            }

            /// <summary>
            /// Reporta o progresso do processo, caso o processo tenha sido cancelado lança uma OperationCanceledException
            /// </summary>
            /// <param name="Progress">Progresso em porcentagem, deve estar entre 0 e 100</param>
            /// <exception cref="OperationCanceledException"></exception>
            public void ReportWorkProgress(double Progress)
            {
                if (Cancelled == true)
                    throw new OperationCanceledException();
                // The percentage is rounded before reporting. Once cancelled, this throws, which
                // ends the current process and yields a Cancel result.
                Report(Progress.Round());
            }

            /// <summary>
            /// Reporta o progresso do processo, caso o processo tenha sido cancelado lança uma OperationCanceledException
            /// </summary>
            /// <param name="Progress">Mensagem que descreve o progresso</param>
            /// <exception cref="OperationCanceledException"></exception>
            public void ReportWorkProgress(string Progress)
            {
                if (Cancelled == true)
                    throw new OperationCanceledException();
                Report(Progress);
            }

            /// <summary>
            /// Reporta o progresso do processo, caso o processo tenha sido cancelado lança uma OperationCanceledException
            /// </summary>
            /// <param name="Value">Progresso em porcentagem, deve estar entre 0 e 100</param>
            /// <param name="Message">Mensagem que descreve o progresso</param>
            /// <exception cref="OperationCanceledException"></exception>
            public void ReportWorkProgress(double Value, string Message)
            {
                // If cancelled, this throws before the message is reported.
                ReportWorkProgress(Value);
                Report(Message);
            }

            private double _steppedProgress;

            /// <summary>
            /// Advances the progress by <paramref name="step"/>, a fraction (0 to 1) of the whole work; parallel tasks may call it.
            /// </summary>
            public void ProgressReportStep(double step)
            {
                double value;
                // The lock makes the read-add-store atomic for parallel callers. For example, four
                // calls with step 0.25 give 25, 50, 75, 100, and further steps stay at 100.
                lock (this)
                    value = _steppedProgress = Math.Min(100.0, _steppedProgress + 100.0 * step);
                // Reported outside the lock, so concurrent reports may arrive out of order.
                ReportWorkProgress(value);
            }

            private void checkParentForm()
            {
                // Dialog fails early with a clear message when there is no parent form.
                if (_parentLoadingForm == null) throw new NullReferenceException("Parent dialog form must not be null");
            }

            System.Threading.CancellationToken GeapSDK.Runtime.ICancellableNotifier.CancelToken => CancelToken;
        }

        public class WebProcessArgs : ProcessArgs, IMultiDownloadProgressNotifier, IDownloadProgressNotifier, GeapSDK.Runtime.ICancellableNotifier
        {
            private readonly ConcurrentDictionary<string, double> _links;
            private readonly IProgress<double> _progressDownloadValueSender;
            private bool _downStatus;
            double _totalProg;

            public WebProcessArgs(LoadingWindow parent)
                : base(parent)
            {
                _links = new ConcurrentDictionary<string, double>();
                // Progress<T> captures the synchronization context current at construction, and
                // reports are posted to it.
                _progressDownloadValueSender = new Progress<double>(parent.updateDownloadProgressValue);
            }

            /// <summary>
            /// Relata o status do download
            /// </summary>
            public bool DownloadStatus
            {
                set
                {
                    // The bar visibility is marshalled only when the state flips, not on every
                    // progress report.
                    if (value == _downStatus)
                        return;

                    _downStatus = value;
                    SetDownloadStatusBarVisibility(value);
                }
            }

            /// <summary>
            /// Removes the link's last reported percentage from the running total, clamped at zero.
            /// When no links remain, the bar is completed and hidden.
            /// </summary>
            public void FinalizeDownload(string link)
            {
                //Verifica se o parametro existe no dicionario
                if(!_links.ContainsKey(link))
                    return;

                //Se o link informado existe no dicionario e for retirado com sucesso, tenta subtrair o valor do link em (Download/Total)Prog

                if (_links.TryRemove(link, out double removed))
                    _totalProg = (_totalProg - removed).ClampMin(0);

                FinalizeDownload();
            }

            /// <summary>
            /// Does nothing while any tracked link is still open. Without links it always reports
            /// 100 and hides the bar.
            /// </summary>
            public void FinalizeDownload()
            {
                //Se o dicionario nao estiver vazio sai do processo de finalizar
                if (_links.Any())
                    return;

                //finaliza o progresso de download em 100%
                _progressDownloadValueSender.Report(100);

                //atualiza o status de download
                DownloadStatus = false;
            }

            /// <summary>
            /// Inspeciona o progresso do download
            /// </summary>
            public void ReportDownloadProgress(double PercentageProgress)
            {
                DownloadStatus = true;
                _progressDownloadValueSender.Report(PercentageProgress);
            }

            public void ReportDownloadProgress(string link, double PercentageProgress)
            {
                DownloadStatus = true;

                /* apenas atualiza o progresso caso o link esteja contido no dicionario */
                //se no dicionario conter o link do último reporte de progresso e da frente aumento da barra de progresso em: 
                //(progresso do link atual - progresso do último link no dicionario)
                if (_links.ContainsKey(link))
                    _totalProg += (PercentageProgress - _links[link]);

                //update the progress
                _links[link] = PercentageProgress;

                //Divide o total de progresso pelo numero de elementos do dicionario e envia os dados pro gerenciador de progresso.
                _progressDownloadValueSender.Report(_totalProg / _links.Count);
            }

            /// <summary>
            /// Define a visibilidade da barra de download, caso ela esteja invisivel e 
            /// o processo de download comece, a barra de progresso aparece
            /// </summary>
            public void SetDownloadStatusBarVisibility(bool visible)
            {
                // Skipped after disposal. ObjectDisposedException is still caught for a window
                // closing between this check and the call.
                if (_parentLoadingForm.IsDisposed) return;
                try
                {
                    // Invoke is used whenever the window is visible, even on its own thread.
                    // Direct assignment is left for a window not yet shown.
                    if (_parentLoadingForm.InvokeRequired || _parentLoadingForm.Visible)
                        _parentLoadingForm.Invoke(
                            (MethodInvoker)delegate { _parentLoadingForm.DownloadBarVisible = visible; });
                    else
                        _parentLoadingForm.DownloadBarVisible = visible;
                }
                catch (ObjectDisposedException) { }
            }

            System.Threading.CancellationToken GeapSDK.Runtime.ICancellableNotifier.CancelToken => CancelToken;
        }
        #endregion
    }
}
