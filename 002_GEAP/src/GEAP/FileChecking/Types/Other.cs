/*
 * Registers no file checks; GetChecks yields an empty sequence.
 */
using GEAP.IO;
using PopupControl;
using System.Collections.Generic;
using System.IO;

namespace GEAP.FileChecking.Types
{
    internal static class Other
    {
        #region Dependency checks

        public static IEnumerable<FileCheck> GetChecks()
        {
            yield break;
        }

        #endregion

        #region File loading

        #endregion
    }
}
