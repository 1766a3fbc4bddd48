// Stand-in for Microsoft.WindowsAPICodePack.Taskbar (TaskbarManager, TaskbarProgressBarState; not served): the Windows
// taskbar progress is a Windows shell device, so IsPlatformSupported is false here and callers skip it.
using System;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress,
        Indeterminate,
        Error
    }

    public class TaskbarManager
    {
        private TaskbarManager() { }

        public static TaskbarManager Instance { get; } = new TaskbarManager();

        public static bool IsPlatformSupported => false;

        public void SetProgressState(TaskbarProgressBarState state, IntPtr windowHandle)
        {
            throw new PlatformNotSupportedException("There is no Windows taskbar here (see TaskbarManager.IsPlatformSupported).");
        }

        public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle)
        {
            throw new PlatformNotSupportedException("There is no Windows taskbar here (see TaskbarManager.IsPlatformSupported).");
        }
    }
}
