/*
 * Event data for one checked input file: the file itself, whether it is a directory, and progress
 * as a percentage.
 */
using GeapSDK.Work;
using System;
using GeapCommon.Extensions;
using GEAP.Classes.Base.Data.DB.Entries;

namespace GEAP.Classes.Base.IO
{
    public class FileCheckingArgs : EventArgs
    {
        public FileCheckingArgs(InputFile inputFile, double progRatio)
        {
            this.InputFile = inputFile;
            // The ratio is clamped before scaling, so 1.4 gives 100 and 0.25 gives 25.
            this.ProgressPercentage = progRatio.Clamp(0, 1) * 100;
        }
        public InputFile InputFile { get; }
        public bool IsDirectory { get => InputFile.Extension is DirectoryExtension; }
        public double ProgressPercentage { get; }
    }
}
