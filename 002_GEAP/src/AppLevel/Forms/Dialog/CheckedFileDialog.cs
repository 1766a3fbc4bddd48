/*
 * Builds, in one constructor, a read-only summary of an InputFile. A header shows the file name,
 * type name and type ID, and a grid holds the attached key/value information. Below them are a
 * list of the warnings and an OK button. The warnings list is hidden when there are none, so the
 * grid takes its space.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GeapSDK.Language;
using GEAP.Classes.Base.IO;

namespace GEAP.Forms.Dialog
{
    /// <summary>
    /// Shows how a file was recognised (Utilities → file checker): its name, the type found for it, the information
    /// the check read from it and the check's warnings.
    /// </summary>
    public class CheckedFileDialog : DialogFormBase
    {
        public CheckedFileDialog(InputFile iFile)
        {
            var lbFile = new Label
            {
                Name = "lbFile", AutoSize = false, Dock = DockStyle.Top, Height = 44, Padding = new Padding(6),
                Text = LanguageManaging.Eng("Arquivo: ", "File: ") + Path.GetFileName(iFile.FilePath) + "\n" +
                       LanguageManaging.Eng("Tipo: ", "Type: ") + $"{iFile.TypeName} ({iFile.TypeID})",
            };
            var dgInfo = new DataGridView
            {
                Name = "dgInfo", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = SystemColors.Window,
            };
            dgInfo.Columns.Add("colKey", LanguageManaging.Eng("Informação", "Information"));
            dgInfo.Columns.Add("colValue", LanguageManaging.Eng("Valor", "Value"));
            foreach (var info in iFile.AttachedInfo) dgInfo.Rows.Add(info.Key, info.Value);
            var lsbWarnings = new ListBox { Name = "lsbWarnings", Dock = DockStyle.Bottom, Height = 80 };
            foreach (var w in iFile.Warnings) lsbWarnings.Items.Add(w);
            // A hidden docked control takes no room, so with no warnings the grid reaches down to
            // the button.
            lsbWarnings.Visible = lsbWarnings.Items.Count > 0;
            var bOk = new Button { Name = "bOk", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // Docking runs from the last control in the collection to the first. lbFile docks at
            // the top first, then bOk at the very bottom and lsbWarnings above it. dgInfo, added
            // first, fills what is left.
            Controls.AddRange(new Control[] { dgInfo, lsbWarnings, bOk, lbFile });
            // Enter and Escape both press OK, closing with DialogResult.OK.
            AcceptButton = CancelButton = bOk;
            ClientSize = new Size(460, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
            Name = "CheckedFileDialog";
            Text = LanguageManaging.Eng("Arquivo verificado", "Checked file");
        }
    }
}
