// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (CommonOpenFileDialog, CommonFileDialogResult; not served): picks a
// folder with the Windows Forms FolderBrowserDialog.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        Ok,
        Cancel
    }

    public class CommonOpenFileDialog : IDisposable
    {
        private static string _lastDirectory;

        public string Title { get; set; }

        /// <summary>Must be true: this stand-in picks folders only.</summary>
        public bool IsFolderPicker { get; set; }

        /// <summary>Must be false: this stand-in picks one folder.</summary>
        public bool Multiselect { get; set; }

        public bool EnsurePathExists { get; set; }

        /// <summary>Start in the folder picked last when no InitialDirectory is given.</summary>
        public bool RestoreDirectory { get; set; }

        public string InitialDirectory { get; set; }

        /// <summary>The folder picked.</summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
        {
            if (!IsFolderPicker || Multiselect)
                throw new NotSupportedException("This CommonOpenFileDialog picks one folder only.");

            using (var dialog = new FolderBrowserDialog { Description = Title })
            {
                string start = InitialDirectory ?? (RestoreDirectory ? _lastDirectory : null);
                if (start != null)
                    dialog.SelectedPath = start;

                Control owner = Control.FromHandle(ownerWindowHandle);
                DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                if (result != DialogResult.OK || EnsurePathExists && !Directory.Exists(dialog.SelectedPath))
                    return CommonFileDialogResult.Cancel;

                FileName = _lastDirectory = dialog.SelectedPath;
                return CommonFileDialogResult.Ok;
            }
        }

        /// <summary>Nothing to free: the folder dialog lives only while ShowDialog runs.</summary>
        public void Dispose() { }
    }
}
