/*
 * Wraps another save entry so the same export target can be passed as a string argument. Value is
 * the wrapped entry's BaseName and Format renders it as a one-element character vector, while
 * names, Description and Save are forwarded to the wrapped entry.
 */
using System;
using GEAP.Classes.Base.IO;
using GEAP.Forms.Dialog;
using REnvironment.Objects;

namespace GEAP.Classes.Base.CodeGeneration
{
    /// <summary>
    /// Export promise as general parameter
    /// </summary>
    class GenericExportArgument : ICallArgument<string>, ISaveEntry
    {
        public GenericExportArgument(ISaveEntry baseEntry)
        {
            _baseEntry = baseEntry;
        }

        private readonly ISaveEntry _baseEntry;

        /// <summary>
        /// MustSave and Visible belong to this wrapper and are not forwarded; both start true.
        /// </summary>
        public bool MustSave { get; set; } = true;

        public bool Visible { get; set; } = true;

        /// <summary>
        /// Builds the underlying entry through MultiSaveDialog and wraps it.
        /// </summary>
        public static GenericExportArgument CreateExportPromise(string name, string baseName, Action<string> exportFileHandler, string description = "")
            => new GenericExportArgument(MultiSaveDialog.CreateExportPromise(name, baseName, exportFileHandler, description));

        public string BaseName => this._baseEntry.BaseName;

        public string Description
        {
            get => this._baseEntry.Description;
            set => this._baseEntry.Description = value;
        }

        public bool IsDirectory => this._baseEntry.IsDirectory;

        public string Name => this._baseEntry.Name;

        public void Save(string outParentDir)
        {
            this._baseEntry.Save(outParentDir);
        }

        public string Format()
            => StringVector.FormatCharacterVector(new string[] { this.Value });

        public string Value => BaseName;
    }
}
