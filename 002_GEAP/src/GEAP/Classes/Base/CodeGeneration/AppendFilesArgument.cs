/*
 * Turns a set of input files into an R call argument whose value is a character vector of the
 * files' base names, and exposes those files as save entries. Only files with full content are
 * kept. The static helpers wrap the argument in an R assignment to a named variable, either as a
 * direct call or as a call to a given R function.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using REnvironment.Methods;
using REnvironment.Objects;
using RGeapAPI;
using GeapCommon;
using GeapCommon.IO;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.Multiblasting;
using GEAP.Classes.Options.RExceptions;
using GEAP.Classes.Options.RService;
using GeapUI;
using GeapUI.DesignersUI;
using GeapUI.TextBoxes;
using GeapUI.Utils;
using static GeapCommon.FilePaths;
using RGeapAPI.CodeGeneration;
using RGeapAPI.RCallArguments;

namespace GEAP.Classes.Base.CodeGeneration
{
    internal class AppendFilesArgument : ICallArgument, ISaveEntryCollection
    {
        public IReadOnlyList<InputFileSaveEntry> Files { get; }

        /// <summary>
        /// Cast does nothing on an InputFile array; it only routes to the enumerable constructor.
        /// </summary>
        public AppendFilesArgument(string argName, params InputFile[] inputFiles) : this(argName, inputFiles.Cast<InputFile>())
        {
        }

        public bool Visible { get; set; } = true;


        public AppendFilesArgument(string argName, IEnumerable<InputFile> inputFiles)
        {
            Files = inputFiles.Where(f => f.HasFullContent)
                .Select(InputFileSaveEntry.FromInputFile)
                .ToList();
            // OutputNames is an array parallel to Files, so its names can be changed in place
            // while Files stays fixed.
            OutputNames = Files.Select(f => f.BaseName).ToArray();
            Name = argName;
        }

        public static RCodeArgumentsAssignment RCodeAssignFromFiles(IEnumerable<InputFile> inputfiles, string assignVarName)
        {
            return new RCodeArgumentsAssignment(assignVarName,
                new RCodeArgumentsCall(new AppendFilesArgument(assignVarName, inputfiles)));
        }

        public static RCodeArgumentsAssignment RCodeAssignFromFiles(IEnumerable<InputFile> inputfiles, string assignVarName, string rfncall)
        {
            return new RCodeArgumentsAssignment(assignVarName,
                rfncall,
                new AppendFilesArgument(assignVarName, inputfiles));
        }

        public string[] OutputNames { get; }

        public string OutputDirectory { get; set; }

        /// <summary>
        /// Resets each entry to the file-name part of its base name, dropping any directory part.
        /// </summary>
        public void ResetOutputNames()
        {
            for (int i = 0; i < Files.Count; i++)
            {
                OutputNames[i] = Path.GetFileName(Files[i].BaseName);
            }
        }

        public string Name { get; }

        public string Format() => StringVector.FormatCharacterVector(OutputNames);

        public IEnumerable<ISaveEntry> GetSaveEntries() => Files;
    }
}
