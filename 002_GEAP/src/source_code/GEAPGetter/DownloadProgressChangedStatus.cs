/*
 * Defines the callback type and the status object passed to it while a file downloads, including a
 * computed percentage and a Cancel flag the handler can set.
 */
namespace GEAP.IO
{
    public delegate void DownloadProgressChangedHandler(DownloadProgressChangedStatus status);

    public class DownloadProgressChangedStatus
    {
        public string SafeFileName { get; set; } = "";
        public long DownloadedBytes { get; set; }
        public long MaximumBytes { get; set; }

        public double ProgressPercentage
        {
            get
            {
                if (MaximumBytes > 0)
                {
                    // Multiplying by 100d first forces floating-point division, so 512 of 2048
                    // bytes gives 25.0; the guard returns 0 instead of infinity or NaN when the
                    // total size is zero or unknown.
                    return 100d * DownloadedBytes / MaximumBytes;
                }
                return 0;
            }
        }

        public bool Cancel { get; set; }
    }
}
