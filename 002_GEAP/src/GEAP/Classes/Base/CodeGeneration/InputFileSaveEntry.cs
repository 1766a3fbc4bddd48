/*
 * Adapts an InputFile into an ISaveEntry for a multi-file save. Names and the directory flag come
 * from the input file. Save asks MultiSaveDialog.GetOutPath for a target path under the chosen
 * parent folder, then passes that path to a save handler, which by default is the file's own
 * ExportFile.
 */
using System;
using GEAP.Classes.Base.IO;
using GEAP.Forms.Dialog;

namespace GEAP.Classes.Base.CodeGeneration
{
    class InputFileSaveEntry : ISaveEntry
    {
        private readonly Action<string> _saveHandler;

        public InputFileSaveEntry(InputFile inputFile, Action<string> saveHandler)
        {
            this.InputFile = inputFile ?? throw new ArgumentNullException(nameof(inputFile));
            _saveHandler = saveHandler ?? throw new ArgumentNullException(nameof(saveHandler));
            // Description is copied once here from SourceCheck.Name and may later be overwritten
            // through its setter.
            this.Description = this.InputFile.SourceCheck.Name;
            this.IsDirectory = this.InputFile.Extension is DirectoryExtension;
        }

        public InputFileSaveEntry(InputFile inputFile)
            : this(inputFile, inputFile.ExportFile)
        {
        }

        public string BaseName => this.InputFile.BaseFileName;

        public string Description { get; set; }

        public InputFile InputFile { get; }

        public bool IsDirectory { get; }

        public bool MustSave { get; set; }

        public string Name => this.InputFile.DisplayName;

        public static InputFileSaveEntry FromInputFile(InputFile inputFile)
        {
            return new InputFileSaveEntry(inputFile);
        }

        public void Save(string outParentDir)
        {
            var path = MultiSaveDialog.GetOutPath(this, outParentDir);
            this._saveHandler.Invoke(path);
        }
    }
}
