/*
 * Base contract exposing a cancellation token shared by derived notifier interfaces.
 */
using System.Threading;

namespace GeapSDK.Runtime
{
    public interface ICancellableNotifier
    {
        CancellationToken CancelToken { get; }
    }
}
