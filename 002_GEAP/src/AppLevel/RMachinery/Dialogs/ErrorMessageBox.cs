/*
 * Builds in code a resizable modal dialog that shows an error message in a read-only, scrollable,
 * multi-line text box, so the text can be selected and copied. A single OK button closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using GeapSDK.Language;

namespace GEAP.RMachinery.Dialogs
{
    /// <summary>
    /// Shows an error R gave back (its message may run over many lines), in a box whose text can be selected and
    /// copied.
    /// </summary>
    public class ErrorMessageBox : GEAP.Forms.DialogFormBase
    {
        public ErrorMessageBox(string message)
        {
            var pbIcon = new PictureBox
            {
                Name = "pbIcon", Image = SystemIcons.Error.ToBitmap(), SizeMode = PictureBoxSizeMode.CenterImage,
                Location = new Point(12, 12), Size = new Size(40, 40),
            };
            var txbMessage = new TextBox
            {
                Name = "txbMessage", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical,
                Location = new Point(60, 12), Size = new Size(400, 150), Text = message?.Replace("\r\n", "\n").Replace("\n", "\r\n"),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                BackColor = SystemColors.Window,
            };
            var bOk = new Button
            {
                Name = "bOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(385, 172), Size = new Size(75, 25),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
            };
            ClientSize = new Size(472, 208);
            Controls.AddRange(new Control[] { pbIcon, txbMessage, bOk });
            // OK serves as both the accept and the cancel button, so Enter and Esc each close the
            // dialog with OK.
            AcceptButton = CancelButton = bOk;
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ErrorMessageBox";
            Text = LanguageManaging.Eng("Erro do R", "R Error");
        }
    }
}
