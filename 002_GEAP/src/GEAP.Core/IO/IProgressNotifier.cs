/*
 * Reports work progress as a number, a message or both, and offers Cancel.
 */
namespace GeapSDK.Runtime
{
    public interface IProgressNotifier : ICancellableNotifier
    {
        void ReportWorkProgress(double Progress);
        void ReportWorkProgress(string Progress);
        void ReportWorkProgress(double Value, string Message);
        void Cancel();
    }
}
