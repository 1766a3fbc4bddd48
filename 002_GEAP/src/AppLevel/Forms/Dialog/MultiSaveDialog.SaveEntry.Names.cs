using System.IO;

namespace GEAP.Forms.Dialog
{
    partial class MultiSaveDialog
    {
        private abstract partial class SaveEntry
        {
            /// <summary>True if the file name holds a character that file names can't have.</summary>
            public static bool HasInvalidFileChars(string fileName)
                => fileName != null && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0;

            /// <summary>True if the path holds a character that paths can't have.</summary>
            public static bool HasInvalidPathChars(string path)
                => path != null && path.IndexOfAny(Path.GetInvalidPathChars()) >= 0;
        }
    }
}
