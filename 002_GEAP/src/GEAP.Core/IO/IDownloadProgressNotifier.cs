/*
 * Download progress contracts that inherit the cancel token; the multi-download variant adds
 * per-link overloads of reporting and finalizing.
 */
namespace GEAP.IO
{
    public interface IDownloadProgressNotifier : ICancellableNotifier
    {
        void ReportDownloadProgress(double progress);

        bool DownloadStatus { set; }

        void FinalizeDownload();
    }

    public interface IMultiDownloadProgressNotifier : IDownloadProgressNotifier
    {
        void ReportDownloadProgress(string link, double progress);

        void FinalizeDownload(string link);
    }
}
