using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace GeapCommon.Extensions
{
    /// <summary>
    /// Helpers on any object.
    /// </summary>
    public static class ObjectHelper
    {
        /// <summary>
        /// Passes the value to the action.
        /// </summary>
        public static void Pipe<T>(this T value, Action<T> action) => action(value);

        /// <summary>True only when the value is there and true.</summary>
        public static bool True(this bool? value) => value == true;

        /// <summary>
        /// The items reached from <paramref name="start"/> by applying <paramref name="next"/> until it gives null
        /// (<paramref name="start"/> itself excluded).
        /// </summary>
        public static IEnumerable<T> Recurse<T>(this T start, Func<T, T> next) where T : class
        {
            for (var item = next(start); item != null; item = next(item))
                yield return item;
        }

        /// <summary>
        /// Runs the task holding the lock, waiting for it as long as needed.
        /// </summary>
        public static void LockTaskTimed(this object lockObject, Action task) => lockObject.LockTaskTimed(task, 1, Timeout.InfiniteTimeSpan);

        /// <summary>
        /// Runs the task holding the lock, trying to take it <paramref name="attempts"/> times, each waiting at most
        /// <paramref name="timeout"/>; throws <see cref="TimeoutException"/> if it never gets it.
        /// </summary>
        public static void LockTaskTimed(this object lockObject, Action task, int attempts, TimeSpan timeout)
        {
            for (int i = 0; i < attempts; i++)
            {
                if (!Monitor.TryEnter(lockObject, timeout))
                    continue;

                try
                {
                    task();
                    return;
                }
                finally
                {
                    Monitor.Exit(lockObject);
                }
            }

            throw new TimeoutException();
        }

        /// <summary>
        /// Shows the exception's message in an error message box.
        /// </summary>
        public static void ShowAsError(this Exception exception)
            => MessageBox.Show(exception.Message, exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
}
