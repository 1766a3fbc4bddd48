using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using GeapSDK.Runtime;

namespace GEAP
{
    /// <summary>
    /// Calls into the Windows API. <see cref="SendMessage(IntPtr, int, IntPtr, IntPtr)"/> is also called on
    /// other systems, where it goes through Mono's emulation of the Windows message loop (XplatUI) instead.
    /// </summary>
    internal static class NativeMethods
    {
        // Mono's WinForms emulates the Win32 messages in its internal XplatUI class.
        private static readonly Lazy<MethodInfo> _xplatSendMessage = new Lazy<MethodInfo>(() =>
        {
            var asm = typeof(Control).Assembly;
            var xplat = asm.GetType("System.Windows.Forms.XplatUI");
            var msgType = asm.GetType("System.Windows.Forms.Msg");
            if (xplat == null || msgType == null) return null;
            return xplat.GetMethod("SendMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                                   new[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null);
        });

        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
            => SendMessage(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);

        /// <summary>
        /// Sends a window message and returns the result of its processing. Under Mono the message reaches the
        /// window's WndProc, but Mono does not start a window move on WM_NCLBUTTONDOWN/HTCAPTION for a borderless
        /// form, so callers move the window themselves there.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (GeapRuntime.IsWindows)
                return SendMessageWin32(hWnd, msg, wParam, lParam);

            var method = _xplatSendMessage.Value;
            if (method == null) return IntPtr.Zero;
            var msgValue = Enum.ToObject(method.GetParameters()[1].ParameterType, msg);
            return (IntPtr)method.Invoke(null, new object[] { hWnd, msgValue, wParam, lParam });
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageWin32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern short GetKeyState(Keys nVirtKey);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable,
                                                     out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, int cchBuffer);
    }
}
