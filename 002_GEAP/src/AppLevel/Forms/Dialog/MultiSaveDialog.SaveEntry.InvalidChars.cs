using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GEAP.Forms.Dialog
{
    partial class MultiSaveDialog
    {
        private abstract partial class SaveEntry
        {
            /// <summary>The characters of the path that paths can't have, each once.</summary>
            public static IEnumerable<char> GetInvalidCharsFromPath(string path)
                => path.Intersect(Path.GetInvalidPathChars());
        }
    }
}
