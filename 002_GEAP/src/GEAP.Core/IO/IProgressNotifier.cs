namespace GEAP.IO
{
    public delegate void FileLoadProgressHandler(double percent, string message);

    public interface IProgressNotifier : ICancellableNotifier
    {
        void ReportWorkProgress(double Progress);
        void ReportWorkProgress(string Progress);
        void ReportWorkProgress(double Value, string Message);
        void Cancel();
    }
}
