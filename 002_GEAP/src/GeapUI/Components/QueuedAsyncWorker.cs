using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace GeapUI.Components
{
    /// <summary>
    /// Runs work in the background one piece at a time. Work pushed while another runs waits, and newer work replaces
    /// work still waiting, so only the latest request runs after the current one (as when the user keeps typing).
    /// </summary>
    public class QueuedAsyncWorker : Component
    {
        private readonly object _lock = new object();
        private Func<Task> _pending;
        private bool _running;

        public QueuedAsyncWorker(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Raised, on the thread that pushed the work, when a piece of work throws.
        /// </summary>
        public event EventHandler<Exception> ErrorThrown;

        /// <summary>
        /// Queues <paramref name="work"/> to run in the background on <paramref name="state"/>, then
        /// <paramref name="completed"/> on the thread that pushed it (the UI thread, for a form).
        /// </summary>
        public void PushAction<T>(T state, Action<T> work, Action<T> completed)
        {
            SynchronizationContext context = SynchronizationContext.Current;

            void post(Action action)
            {
                if (context != null)
                {
                    context.Post(_ => action(), null);
                }
                else
                {
                    action();
                }
            }

            async Task run()
            {
                try
                {
                    await Task.Run(() => work(state));
                    post(() => completed?.Invoke(state));
                }
                catch (Exception e)
                {
                    post(() => ErrorThrown?.Invoke(this, e));
                }
            }

            lock (_lock)
            {
                _pending = run;
                if (_running)
                {
                    return;
                }
                _running = true;
            }
            runQueue();
        }

        private async void runQueue()
        {
            while (true)
            {
                Func<Task> next;
                lock (_lock)
                {
                    next = _pending;
                    _pending = null;
                    if (next == null)
                    {
                        _running = false;
                        return;
                    }
                }
                await next();
            }
        }
    }
}
