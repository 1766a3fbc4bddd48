using System;
using System.ComponentModel;
using System.Threading;

namespace REnvironment
{
    /// <summary>
    /// Follows a long R process: receives its progress (percentage) and status reports, raised on the thread of
    /// the invoke targets when set, and carries its cancellation.
    /// </summary>
    public class RProcessToken : IProgress<double>, IProgress<string>
    {
        private ISynchronizeInvoke _percentageTarget;

        private ISynchronizeInvoke _statusTarget;

        private bool _cancelled;

        public RProcessToken(CancellationToken cancelToken)
        {
            CancelToken = cancelToken;
        }

        public event EventHandler<double> PercentageChanged;

        public event EventHandler<string> StatusChanged;

        public CancellationToken CancelToken { get; }

        public bool Cancelled => _cancelled || CancelToken.IsCancellationRequested;

        public virtual void Cancel()
        {
            _cancelled = true;
        }

        public void Report(double value)
        {
            raise(_percentageTarget, PercentageChanged, value);
        }

        public void Report(string value)
        {
            raise(_statusTarget, StatusChanged, value);
        }

        public void SetPercentageInvokeTarget(ISynchronizeInvoke target)
        {
            _percentageTarget = target;
        }

        public void SetStatusInvokeTarget(ISynchronizeInvoke target)
        {
            _statusTarget = target;
        }

        private void raise<T>(ISynchronizeInvoke target, EventHandler<T> handler, T value)
        {
            if (handler == null)
                return;
            // Asynchronous, so that a worker holding the R console never waits for a busy UI thread.
            if (target != null && target.InvokeRequired)
                target.BeginInvoke(handler, new object[] { this, value });
            else
                handler(this, value);
        }
    }
}
