/*
 * Borderless, rounded busy window that runs a queue of work items while shown modally and closes
 * with the result of the last item run. Callers enqueue delegates with AddWork, or use the
 * InvokeAsync, DoAsync and GetAsync helpers, which wrap each delegate as a LocalWork returning a
 * DialogResult and then call ShowDialog. The Shown event starts runProcesses. It dequeues items in
 * order, runs each on the UI thread or a pool thread, and stops at the first result other than OK.
 * Setting DialogResult at the end lets OnClosing allow the close and makes ShowDialog return.
 */
using GeapSDK;
using GeapSDK.Language;
using GeapUI.Dialogs;
using Microsoft.WindowsAPICodePack.Taskbar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using static GeapUI.Drawing.DrawingForms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using GEAP.StaticMethods.Locals;

namespace GEAP.Forms.Dialog
{
    public class WaitWindow : DialogFormBase, IAsyncWindow
    {
        #region Declarations
        /// <summary>
        /// Filled before showing and drained by runProcesses; the loop re-checks Count, so items
        /// added while it is still running are also picked up.
        /// </summary>
        private Queue<LocalWork> _processes;
        private bool _closing;
        /// <summary>
        /// Holds the exception that aborted the run, for callers to inspect after ShowDialog
        /// returns Abort.
        /// </summary>
        private Exception _lastException;

        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect, // x-coordinate of upper-left corner
            int nTopRect, // y-coordinate of upper-left corner
            int nRightRect, // x-coordinate of lower-right corner
            int nBottomRect, // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );
    #endregion

        #region Properties
        public Image ThumbNail
        {
            get { return this.pbThumb.Image; }
            set { this.pbThumb.Image = value; }
        }

        public Exception LastException { get => _lastException; set => _lastException = value; }
        #endregion

        #region Constructors
        public WaitWindow()
        {
            _processes = new Queue<LocalWork>();
            _pen = new Pen(Color.DarkGray, 4);
            this.InitializeComponent();
            if (Compatibility.IsWindows)
            {
                // Clips the window to a rounded rectangle with 20-pixel corner ellipses, sized
                // from the designer size.
                this.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, this.Width, this.Height, 20, 20));
            }
            else
            {
                this.Region = new Region();
                this.Region.Union(RoundedRectangle.Create(new Rectangle(0, 0, this.Width, this.Height), 20));
            }
        }

        /// <summary>
        /// Shows the window over <paramref name="owner"/> until it is disposed.
        /// </summary>
        public WaitWindow(IWin32Window owner) : this()
        {
            Show(owner);
            Refresh();
        }
        #endregion

        #region External Static Methods
        public DialogResult InvokeAsync(params Action[] actions)
        {
            foreach (var act in actions)
            {
                AddWork(act);
            }
            // Every action is wrapped to return OK, so the queue stops early only when one throws.
            return ShowDialog();
        }
        public DialogResult InvokeAsync<T>(Action<T> action, T arg)
        {
            AddWork(() =>
            {
                action(arg);
                return DialogResult.OK;
            }, false);
            return ShowDialog();
        }
        public T InvokeAsync<T>(Func<T> func)
        {
            // Left at default(T) if func throws, because the assignment never runs; LastException
            // tells the two cases apart.
            T result = default;
            AddWork(() =>
            {
                result = func();
                return DialogResult.OK;
            }, false);
            ShowDialog();
            return result;
        }
        public static DialogResult DoAsync(Func<DialogResult> AsyncProcess, bool BlocksUI)
        {
            // The window is disposed when ShowDialog returns, so a static call leaves no cleanup
            // to the caller.
            using (WaitWindow wW = new WaitWindow())
            {
                wW.AddWork(AsyncProcess, BlocksUI);
                return wW.ShowDialog();
            }
        }
        public static DialogResult DoAsync(Action AsyncProcess)
        {
            return DoAsync(()=> { AsyncProcess(); return DialogResult.OK; }, false);
        }
        public static DialogResult DoAsync<T>(Action<T> AsyncProcess, T arg)
        {
            return DoAsync(() => { AsyncProcess(arg); return DialogResult.OK; }, false);
        }
        public static T GetAsync<T>(Func<T> AsyncProcess, out DialogResult dialogResult)
        {
            T result = default;
            // If AsyncProcess throws, dialogResult is Abort and the returned value is default(T).
            dialogResult = DoAsync(()=>
            {
                result = AsyncProcess();
                return DialogResult.OK;
            },false);
            return result;
        }

        public static T GetAsync<T>(Func<T> AsyncProcess)
        {
            return GetAsync(AsyncProcess, out DialogResult _);
        }

        #endregion

        #region Public Instance Methods
        public void AddWork(Func<string[], DialogResult> NewProcess, bool BlocksUI = false, params string[] args)
        {
            // Only this overload passes args through to the delegate; the other overloads wrap
            // delegates that ignore them.
            _processes.Enqueue(new LocalWork(NewProcess, BlocksUI, args));
        }
        public void AddWork(Func<DialogResult> NewProcess, bool BlocksUI)
        {
            _processes.Enqueue(new LocalWork((string[] procArgs) => NewProcess(), BlocksUI));
        }
        public void AddWork(Action NewProcess)
        {
            _processes.Enqueue(new LocalWork((string[] procArgs) => { NewProcess(); return DialogResult.OK; }, false));
        }
        public void AddWork<T>(Action<T> NewProcess, T argument)
        {
            _processes.Enqueue(new LocalWork((string[] procArgs) => { NewProcess(argument); return DialogResult.OK; }, false));
        } 
        #endregion

        #region Private Instance Methods
        private void WaitWindow_Shown(object sender, EventArgs e)
        {
            if (TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Indeterminate, this.Handle);
            }
            // Not awaited: runProcesses returns at its first await, leaving the modal loop free to
            // paint while the work runs.
            runProcesses(_processes);
        }
        private async void runProcesses(Queue<LocalWork> processes)
        {
            DialogResult result = DialogResult.OK;
            try
            {
                while (processes.Count > 0 && result == DialogResult.OK)
                {
                    LocalWork currentWork = processes.Dequeue();
                    // Blocking items run synchronously on the UI thread, and the window cannot
                    // repaint until they return.
                    if (currentWork.BlocksUI)
                    {
                        result = currentWork.Work(currentWork.Args);
                    }
                    else
                    {
                        // The await resumes on the UI thread through the Windows Forms
                        // synchronization context, so the next dequeue and the final DialogResult
                        // assignment happen on that thread.
                        result = await Task.Run(() => currentWork.Work(currentWork.Args));
                    }
                }
            }
            catch (Exception e)
            {
                _lastException = e;
                LocalMethods.ShowGenericError(e);
                // Abort becomes the dialog result, and any remaining items are left in the queue
                // unrun.
                result = DialogResult.Abort;
            }
            finally
            {
                // On a modal form, setting DialogResult closes it, which OnClosing permits once
                // the value is no longer None.
                this.DialogResult = result;
            }
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            GC.Collect();
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancels close attempts while work is still running, that is, before runProcesses has
            // set a result, unless _closing is set.
            if (!_closing && this.DialogResult == DialogResult.None)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            InterpolationMode oldIM = e.Graphics.InterpolationMode;
            SmoothingMode oldSM = e.Graphics.SmoothingMode;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            // Outer border drawn 2 pixels inside the edge with 10-pixel corners. The same path is
            // then redrawn thinner in black, shrunk to 98% and shifted by one pixel to give an
            // inner line.
            using (GraphicsPath gp = RoundedRectangle.Create(2, 2, this.Width - 4, this.Height - 4, 10))
            {
                e.Graphics.DrawPath(_pen, gp);
                e.Graphics.ScaleTransform(0.98f, 0.98f);
                e.Graphics.TranslateTransform(1f, 1f);
                _pen.Width = 2f;
                _pen.Color = Color.Black;
                e.Graphics.DrawPath(_pen, gp);
                e.Graphics.ResetTransform();
            }
            e.Graphics.InterpolationMode = oldIM;
            e.Graphics.SmoothingMode = oldSM; 
        }
        #endregion

        #region Windows Forms Designer
        private System.ComponentModel.IContainer components;
        private PictureBox pbThumb;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitWindow));
            this.pbThumb = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbThumb)).BeginInit();
            this.SuspendLayout();
            // 
            // pbThumb
            // 
            this.pbThumb.Image = global::GEAP.Properties.Resources.BaindAidsColored;
            this.pbThumb.Location = new System.Drawing.Point(16, 16);
            this.pbThumb.Name = "pbThumb";
            this.pbThumb.Size = new System.Drawing.Size(120, 120);
            this.pbThumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbThumb.TabIndex = 0;
            this.pbThumb.TabStop = false;
            // 
            // WaitWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(150, 150);
            this.Controls.Add(this.pbThumb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wait...";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.WaitWindow_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pbThumb)).EndInit();
            this.ResumeLayout(false);
        }

        private class LocalWork
        {
            #region Fields
            /// <summary>
            /// Called with _args when dequeued; any result other than OK stops the remaining queue.
            /// </summary>
            private Func<string[], DialogResult> _work;
            private bool _blocksUI;
            private string[] _args;
            #endregion
            #region Constructors
            public LocalWork(Action action)
            {
                // Wraps the action to return OK and gives it an empty argument array.
                this._work = (string[] procArgs) => { action(); return DialogResult.OK; };
                this._blocksUI = false;
                this._args = new string[0];
            }
            public LocalWork(Func<string[], DialogResult> work, bool blocksUI, params string[] args)
            {
                this._work = work;
                this._blocksUI = blocksUI;
                this._args = args;
            }
            #endregion
            #region Properties
            public Func<string[], DialogResult> Work { get => this._work; }
            public bool BlocksUI { get => this._blocksUI; }
            public string[] Args { get => this._args; }
            #endregion
        }
        #endregion
    }
}
