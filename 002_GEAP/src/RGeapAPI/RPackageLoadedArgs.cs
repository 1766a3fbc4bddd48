using System;

namespace RGeapAPI
{
    /// <summary>
    /// Event data naming the R package that has been loaded.
    /// </summary>
    public class RPackageLoadedArgs : EventArgs
    {
        public RPackageLoadedArgs(string packageName)
        {
            PackageName = packageName;
        }

        public string PackageName { get; }
    }
}
