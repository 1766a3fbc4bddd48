using System;
using System.ComponentModel;

namespace GeapSDK.Runtime
{
    /// <summary>
    /// Facts about the process the program runs in.
    /// </summary>
    public static class GeapRuntime
    {
        /// <summary>
        /// True when the code runs inside a forms designer.
        /// </summary>
        public static bool IsDesignMode => LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        public static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// Name of R's binary folder for this process's architecture on Windows ("x64" or "i386").
        /// </summary>
        public static string ArchitectureTerm => Environment.Is64BitProcess ? "x64" : "i386";
    }
}
