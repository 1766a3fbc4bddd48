using System.Threading;

namespace GEAP.IO
{
    public interface ICancellableNotifier
    {
        CancellationToken CancelToken { get; }
    }
}
