/*
 * Supplies no file checks: GetChecks ends immediately, so it yields an empty sequence.
 */
using GEAP.Classes.Base.IO;
using System.Collections.Generic;

namespace GEAP.StaticMethods.Locals.FileChecking.Suppliers {
    internal static class Other {

        public static IEnumerable<FileCheck> GetChecks() {
            // Surface-only
            yield break;
        }
    }
}
