using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Windows.Forms;
using GeapCommon.Extensions;
using GeapSDK.Language;
using GEAP.Classes.Base.IO;
using GeapCommon.Text;

namespace GEAP.Forms.Dialog
{
	public partial class MultiSaveDialog : DialogFormBase
    {
        #region Fields

        /// <summary>
        /// Starts in edit mode so that adding entries before the dialog is shown does not resize
        /// the grid each time. The first visibility change ends editing.
        /// </summary>
        private bool _editMode = true;
        /// <summary>
        /// In virtual mode, grid row i reads entry i, so the order here is the display order and
        /// the save order.
        /// </summary>
        private readonly List<ISaveEntry> _saveEntries;
        private string _selDirPath;
        /// <summary>
        /// Owner window for the folder picker. When it is null, the dialog itself is used.
        /// </summary>
        private readonly Control _parentCtrl;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSaveDialog" /> class.
        /// </summary>
        public MultiSaveDialog()
        {
            _saveEntries = new List<ISaveEntry>();
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSaveDialog" /> class.
        /// </summary>
        /// <param name="parent">Control parent of the instance.</param>
        public MultiSaveDialog(Control parent) : this()
        {
            _parentCtrl = parent;
        }

        #endregion Constructors

        #region Properties

        /// <summary>Gets or sets the directory path where the entries will be saved.</summary>
        /// <value>Output directory path.</value>
        public string DirectoryPath
        {
            get => _selDirPath;
            set
            {
                // Assigning the text box also raises TextChanged, which repaints the output paths.
                _selDirPath = value;
                txbOutDir.Text = value;
            }
        }

        /// <summary>
        /// Also the grid's row count once editing ends. Handlers use it to drop row indexes outside
        /// the list.
        /// </summary>
        private int EntryCount => _saveEntries.Count;
        #endregion Properties

        #region Methods

        /// <summary>
        /// Default save method.
        /// </summary>
        /// <param name="srcPath">Path of the source file or directory.</param>
        /// <param name="outPath">Path of the file or directory after saving.</param>
        /// <param name="isDirectory">
        /// Optional directory indicator for source. If specified, instead of detecting the source
        /// type this value will be used.
        /// </param>
        /// <exception cref="DirectoryNotFoundException">Invalid directory for source path.</exception>
        public static void DefaultSave(string srcPath, string outPath, bool? isDirectory = null) =>
            SaveEntry.DefaultSave(srcPath, outPath, isDirectory);

        /// <summary>
        /// Adds an export promise.
        /// </summary>
        /// <param name="name">Name of the entry to show at the table.</param>
        /// <param name="baseName">File name for export.</param>
        /// <param name="exportFileHandler">
        /// Export handler. The first string is the output path of the file. It must export and create
        /// all necessary files.
        /// </param>
        /// <param name="description">Description of the save entry.</param>
        public void AddExportPromise(string name, string baseName, Action<string> exportFileHandler, string description = "") =>
            addEntry(new SaveAsFilePromise(name, baseName, exportFileHandler) { Description = description });

        /// <summary>
        /// Adds an export promise with one argument.
        /// </summary>
        /// <typeparam name="T">Type of the arg</typeparam>
        /// <param name="name">Name of the entry to show at the table.</param>
        /// <param name="baseName">File name for export.</param>
        /// <param name="exportFileHandler">
        /// Export handler. The first string is the output path of the file. The second object is the
        /// arg. It must export and create all necessary files.
        /// </param>
        /// <param name="arg">Argument for the action.</param>
        /// <param name="description">Description of the save entry.</param>
        public void AddExportPromiseWithArg<T>(string name, string baseName, Action<string, T> exportFileHandler, T arg, string description = "") =>
            addEntry(new SaveAsFilePromiseWithArg<T>(name, baseName, arg, exportFileHandler) { Description = description });

        /// <summary>
        /// Add a directory path to be saved. The file name will be inferted from the last directory
        /// from the path.
        /// </summary>
        /// <param name="name">Name of the save entry.</param>
        /// <param name="path">Path to a directory.</param>
        /// <param name="description">Description of the save entry.</param>
        public void AddSourceDir(string name, string path, string description = "") =>
            addEntry(new SourceSavePath(name, path, true) { Description = description });

        /// <summary>
        /// Add a file path to be saved. The file name will be inferted from the last part of the path.
        /// </summary>
        /// <param name="name">Name of the save entry.</param>
        /// <param name="path">Path to a file.</param>
        /// <param name="description">Description of the save entry.</param>
        public void AddSourceFile(string name, string path, string description = "") =>
            addEntry(new SourceSavePath(name, path, false) { Description = description });

        /// <summary>
        /// Adds the source path.
        /// </summary>
        /// <param name="path">Source path.</param>
        public void AddSourcePath(string path) => addEntry(new SourceSavePath(path));

        /// <summary>
        /// Adds the source path.
        /// </summary>
        /// <param name="name">Name of the save entry.</param>
        /// <param name="path">Source path.</param>
        public void AddSourcePath(string name, string path) => addEntry(new SourceSavePath(name,path));

        /// <summary>
        /// Adds a source promise. It defers the promise of the source path till the moment of saving. The
        /// implementation assumes that the source won't change after a file has been accessed so it
        /// accesses the source path only once when it is necessary.
        /// </summary>
        /// <param name="name">Name of the entry to show at the table.</param>
        /// <param name="getPathHandler">Path handler. It must immediately return the source path.</param>
        /// <param name="description">Description of the save entry.</param>
        public void AddSourcePromise(string name, Func<string> getPathHandler, string description = "") =>
            addEntry(new PromiseSaveSource(name, getPathHandler) { Description = description });

        /// <summary>
        /// Adds a source promise. It defers the promise of the source path till the moment of saving. The
        /// implementation assumes that the source won't change after a file has been accessed so it
        /// accesses the source path only once when it is necessary.
        /// </summary>
        /// <param name="name">Name of the entry to show at the table.</param>
        /// <param name="baseName">File name for export. It won't be checked until the moment of saving.</param>
        /// <param name="getPathHandler">Path handler. It must immediately return the source path.</param>
        /// <param name="description">Description of the save entry.</param>
        public void AddSourcePromise(string name, string baseName, Func<string> getPathHandler, string description = "") =>
            addEntry(new PromiseSaveSource(name, getPathHandler) { Description = description, BaseName = baseName });

        /// <summary>
        /// Starts the editing process of the list.
        /// </summary>
        public void BeginEdit() => _editMode = true;

        /// <summary>Ends the editing process of the list.</summary>
        public void EndEdit()
        {
            // Row count and description column are refreshed only here, or on adds made outside
            // edit mode.
            _editMode = false;
            listChanged();
        }


        /// <summary>Save the the selected files in the list file.</summary>
        public void SaveSelectedFiles()
        {
            // Uses the last path taken from the text box, the picker or DirectoryPath. Entries are
            // saved in list order, skipping unchecked ones. An exception from one entry stops the
            // rest.
            var outPath = _selDirPath;

            if (string.IsNullOrWhiteSpace(outPath))
                throw new FormatException("Directory not specified");

            if (!Directory.Exists(outPath))
                Directory.CreateDirectory(outPath);

            foreach (var entry in _saveEntries.Where(e => e.MustSave))
                entry.Save(outPath);
        }

        /// <summary>
        /// Shows the multi save dialog. If user closes the file selection dialog the entries won't be
        /// saved and the dialog result won't be shown.
        /// </summary>
        public DialogResult ShowMultiSaveDialog()
        {
            // The folder is chosen before the table is shown. Cancelling the picker returns Cancel
            // without showing the dialog.
            if (showSaveFileSelector() != DialogResult.OK)
                return DialogResult.Cancel;

            return ShowDialog();
        }

        internal static ISaveEntry CreateExportPromise(string name, string baseName,
            Action<string> exportFileHandler, string description = "") =>
            new SaveAsFilePromise(name, baseName, exportFileHandler) { Description = description };

        /// <summary>Gets the output path to a save entry.</summary>
        /// <param name="entry">Instance of the entry.</param>
        /// <param name="parentDirPath">Path of the parent directory.</param>
        /// <returns>Concatenated path of the parent path and the entry's path.</returns>
        internal static string GetOutPath(ISaveEntry entry, string parentDirPath)
        {
            // With no usable parent, only the bare BaseName is returned, so the table still shows
            // a name.
            if (string.IsNullOrWhiteSpace(parentDirPath) ||
                SaveEntry.HasInvalidPathChars(parentDirPath))
                return entry.BaseName;

            var baseFileName = SaveEntry.CleanBaseFileName(entry.BaseName);

            return Path.Combine(parentDirPath, baseFileName);
        }

        internal void AddSaveEntries(IEnumerable<ISaveEntry> entries) => addEntries(entries.ExceptNull());

        internal void AddSaveEntry(ISaveEntry entry) => addEntry(entry ?? throw new ArgumentNullException(nameof(entry)));

        internal DialogResult SaveSelectedFilesAsync() => WaitWindow.DoAsync(SaveSelectedFiles);

        /// <summary>
        /// An empty or invalid directory never counts as an overwrite.
        /// </summary>
        private protected static bool GetShouldOverwrite(ISaveEntry entry, string currDir)
        {
            if (string.IsNullOrWhiteSpace(currDir) ||
                SaveEntry.HasInvalidPathChars(currDir))
                return false;

            var savePath = adjustPath(GetOutPath(entry, currDir));

            if (!entry.IsDirectory)
                return File.Exists(savePath);

            return Directory.Exists(savePath);
        }

        /// <summary>
        /// This also fires on hide, but editing ends only once unless BeginEdit is called again.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (_editMode)
                EndEdit();

            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Normalizes paths so "C:\out\" and "C:\out" compare equal. The missing trailing separator
        /// also keeps the prefix cut in recusiveSaveDirectory aligned.
        /// </summary>
        private static string adjustPath(string path) =>
            Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        private void addEntries(IEnumerable<ISaveEntry> entries)
        {
            _saveEntries.AddRange(entries);
            listChanged();
        }

        private void addEntry(ISaveEntry entry)
        {
            _saveEntries.Add(entry);
            listChanged();
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            void showWarning(string text, string title)
            {
                MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Only here is the text trimmed; TextChanged stores it as typed.
            _selDirPath = txbOutDir.Text.Trim();

            if (string.IsNullOrWhiteSpace(_selDirPath))
            {
                showWarning("A non-empty output directory path must be specified.",
                    "Empty directory path");
                return;
            }

            if (SaveEntry.HasInvalidPathChars(_selDirPath))
            {
                var errText = "The selected directory has invalid characters:\n" +
                    string.Join(" ", SaveEntry.GetInvalidCharsFromPath(_selDirPath));

                showWarning(errText, "Invalid format");
                return;
            }

            // DialogResult is set only after the overwrite question is answered with Yes or No.
            // Cancel keeps the dialog open.
            if (checkOverwriteFiles())
                DialogResult = DialogResult.OK;
        }

        private void bSelectOutDir_Click(object sender, EventArgs e)
        {
            showSaveFileSelector();
        }

        /// <summary>
        /// Lists at most three names, then a count. With five conflicts, three names are shown
        /// followed by "(+2)". No unchecks the conflicting entries and still proceeds, so only the
        /// rest are saved.
        /// </summary>
        private bool checkOverwriteFiles()
        {
            var overwrites = _saveEntries.Where(e => GetShouldOverwrite(e, _selDirPath)).ToList();

            if (!overwrites.Any())
                return true;

            var affectedNames = overwrites.Select(e => e.BaseName);

            string details = string.Join("\n", affectedNames.Take(3));

            if (overwrites.Count > 3)
                details += $"\n(+{overwrites.Count - 3})";

            var result = MessageBox.Show("The following file(s) or directory(es) already exist" +
                $" in the selected directory:\n{details}\n\nOverwrite all?", "Overwrite files",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            switch (result)
            {
                case DialogResult.No:
                    foreach (var entry in overwrites)
                        entry.MustSave = false;

                    return true;

                case DialogResult.Yes:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Double clicks go to this handler too, so each click of a fast pair toggles. The grid and
        /// column are read-only, so the checkbox never changes itself. The entry is flipped, and
        /// the cell is re-read through CellValueNeeded.
        /// </summary>
        private void dgvSaveFileTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != colShouldSave.Index)
                return;

            if (e.RowIndex < 0 || e.RowIndex >= EntryCount)
                return;

            // The cell value is the entry's current MustSave, supplied by CellValueNeeded.
            _saveEntries[e.RowIndex].MustSave = !(bool)dgvSaveFileTable.Rows[e.RowIndex].Cells[colShouldSave.Index].Value;

            dgvSaveFileTable.UpdateCellValue(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Paints the output path with PathEllipsis so the end of a long path stays visible.
        /// Setting Handled suppresses the default painting.
        /// </summary>
        private void dgvSaveFileTable_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex != colOutPath.Index)
                return;

            if (e.RowIndex < 0 || e.RowIndex >= EntryCount)
                return;

            if (e.FormattedValue is not string cell)
                return;

            //Code below is used to clip the content to show only the end of the text that matters
            e.PaintBackground(e.ClipBounds, false);

            TextRenderer.DrawText(
                e.Graphics,
                cell,
                e.CellStyle.Font,
                e.CellBounds,
                e.CellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.PathEllipsis);

            e.Handled = true;
        }

        private void dgvSaveFileTable_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= EntryCount)
                return;

            var saveEntry = _saveEntries[e.RowIndex];

            // Column indexes are not constants, so each case compares through a guard.
            switch (e.ColumnIndex)
            {
                case var idx when idx == colName.Index:
                    e.Value = saveEntry.Name;
                    return;

                case var idx when idx == colDescription.Index:
                    e.Value = saveEntry.Description;
                    return;

                case var idx when idx == colOutPath.Index:
                    // Built from the current folder on every paint, so edits to the folder show at
                    // once.
                    e.Value = GetOutPath(saveEntry, DirectoryPath);
                    return;

                case var idx when idx == colShouldSave.Index:
                    e.Value = saveEntry.MustSave;
                    return;

                default:
                    return;
            }
        }

        /// <summary>
        /// Setting RowCount makes the grid request values again. The description column is hidden
        /// when every description is blank.
        /// </summary>
        private void listChanged()
        {
            if (_editMode)
                return;

            dgvSaveFileTable.RowCount = EntryCount;
            colDescription.Visible = _saveEntries.Any(e => !string.IsNullOrWhiteSpace(e.Description));
        }

        private DialogResult showSaveFileSelector()
        {
            using var dialog = new CommonOpenFileDialog
            {
                Title = LanguageManaging.Eng("Selecionar diretório para salvar", "Select Output Folder"),
                IsFolderPicker = true,
                Multiselect = false,
                EnsurePathExists = true
            };

            // Opens at the current folder only if it exists; otherwise the picker uses its
            // restored directory.
            if (string.IsNullOrWhiteSpace(DirectoryPath) ||
                !Directory.Exists(DirectoryPath))
            {
                dialog.RestoreDirectory = true;
            }
            else
            {
                dialog.InitialDirectory = DirectoryPath;
            }

            var result = dialog.ShowDialog(_parentCtrl?.Handle ?? Handle);

            // On cancel, DirectoryPath keeps its previous value.
            if (result != CommonFileDialogResult.Ok)
                return DialogResult.Cancel;

            DirectoryPath = dialog.FileName;

            return DialogResult.OK;
        }

        private void txbOutDir_TextChanged(object sender, EventArgs e)
        {
            // Stored untrimmed; bSave_Click trims it before use.
            _selDirPath = txbOutDir.Text;
            dgvSaveFileTable.Invalidate(); // the output paths shown follow the folder
        }

        #endregion Methods
    }
}
