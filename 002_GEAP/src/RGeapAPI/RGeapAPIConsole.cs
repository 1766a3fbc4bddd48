using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using REnvironment;
using RGeapAPI.CodeGeneration;

namespace RGeapAPI
{
    /// <summary>
    /// The R console of GEAP: an <see cref="RConsole"/> that also tells the code builders about the R calls
    /// worth reproducing in a generated script and about the packages they need.
    /// </summary>
    public class RGeapAPIConsole : RConsole
    {
        /// <summary>
        /// Raised after <see cref="LoadRequiredPackage"/> loaded a package.
        /// </summary>
        public event Action<RPackageLoadedArgs> RequiredPackageLoaded;

        internal event Action<RCodeLine, string, IEnumerable<string>> CallTracked;

        /// <summary>
        /// Loads an R package (<c>library</c>); throws <see cref="RException"/> when R cannot.
        /// </summary>
        public void LoadRequiredPackage(string packageName)
        {
            LongRunCommands($"library('{packageName}')");
            RequiredPackageLoaded?.Invoke(new RPackageLoadedArgs(packageName));
        }

        /// <summary>
        /// Offers the code line of an R call to the code builders, under the name of the method that made it
        /// (the name their handlers are registered for) and with the packages the line needs.
        /// </summary>
        public void TrackCall(RCodeLine codeLine, IEnumerable<string> requiredPackages = null,
            [CallerMemberName] string callingMethodName = null)
        {
            CallTracked?.Invoke(codeLine, callingMethodName, requiredPackages ?? Enumerable.Empty<string>());
        }
    }
}
