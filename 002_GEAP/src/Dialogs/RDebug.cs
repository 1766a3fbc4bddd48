/*
 * Runs R console commands typed into the text box and shows the joined output lines in the result
 * label, green on success or the exception message in red on failure. Sent commands go into a
 * history list held in a static field, so every instance of the dialog shares it. Up and Down walk
 * that history, and a pointer value equal to the list count stands for the unsent draft that
 * TextChanged keeps. Escape or Ctrl+D closes the dialog, and the context menu saves the R session
 * to an .RData file.
 */
using GeapCommon.Extensions;
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static GEAP.Forms.Dialog.WaitWindow;

namespace GEAP.RMachinery.Dialogs
{
    public partial class RDebug : GEAP.Forms.DialogFormBase
    {
        /// <summary>
        /// The history holds at most this many distinct commands, and the oldest is dropped first
        /// once it is full.
        /// </summary>
        private const int COMMANDCAPACITY = 200;
        private static List<string> _lastCommands = new List<string>(COMMANDCAPACITY);
        /// <summary>
        /// Ranges from 0 to the history count; the count itself means no entry is selected and the
        /// draft is shown.
        /// </summary>
        private int _commandPointer;
        private string _commandBeingSend = "";

        public RDebug()
        {
            InitializeComponent();
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txbSend.Text))
            {
                string command = txbSend.Text;

                var console = RCommands.RConsole;
                try
                {
                    lbResult.Text = string.Join("\n", console.GetCommandOutputLines(command));
                    lbResult.ForeColor = Color.DarkGreen;
                }
                catch (Exception ex)
                {
                    lbResult.Text = ex.Message;
                    lbResult.ForeColor = Color.DarkRed;
                }

                txbSend.Text = "";

                // A repeated command is moved to the end instead of being stored twice, and only a
                // new one can push out the oldest. With 200 entries and a new command, entry 0 is
                // removed, so the count stays at 200.
                int ind = -1;
                if ((ind = _lastCommands.IndexOf(command)) >= 0)
                    _lastCommands.RemoveAt(ind);
                else if (_lastCommands.Count >= COMMANDCAPACITY)
                    _lastCommands.RemoveAt(0);
                _lastCommands.Add(command);
                // Moves the pointer past the newest entry, so the next Up shows this command.
                _commandPointer = _lastCommands.Count;
            }
        }

        private void bTest_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txbSend.Text))
            {
                // Only reports success or failure; unlike sending, it neither clears the box nor
                // records history.
                lbResult.Text = RCommands.RConsole.TryRunCommand(txbSend.Text) ? "OK" : LanguageManaging.Eng("Erro!", "Error!");
            }
        }

        private void txbSend_KeyDown(object sender, KeyEventArgs e)
        {
            // Shows the history entry under the pointer, or the saved draft when the pointer sits
            // past the last entry.
            void queryTextFromQueue()
            {
                if (_lastCommands.Count > 0)
                {
                    if (MathHelper.IsBetween(_commandPointer, 0, _lastCommands.Count - 1))
                        txbSend.Text = _lastCommands[_commandPointer];
                    else
                        txbSend.Text = _commandBeingSend;
                }
            }

            if (e.KeyData == (Keys.Control | Keys.D) || e.KeyData == Keys.Escape)
            {
                exitThis();
                return;
            }

            if (e.KeyCode == Keys.Enter)
            {
                bSend_Click(sender, null);
                e.Handled = true;
                // Keeps the Enter key from reaching the text box once the command is sent.
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Up) 
            {
                // From the draft position with 3 entries, Up moves to 2, the newest command; at 0
                // it stays at 0.
                _commandPointer = (_commandPointer - 1).Clamp(0, _lastCommands.Count);
                queryTextFromQueue();
            }
            else if (e.KeyCode == Keys.Down)
            {
                _commandPointer = (_commandPointer + 1).Clamp(0, _lastCommands.Count);
                queryTextFromQueue();
            }
        }

        private void txbSend_TextChanged(object sender, EventArgs e)
        {
            // Only text typed at the draft position updates the draft, so filling the box from
            // history does not overwrite it.
            if (_commandPointer == _lastCommands.Count)
                _commandBeingSend = txbSend.Text;
        }

        private void RDebug_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles the same keys when focus is outside the text box; KeyPreview lets the form
            // see them first.
            if (e.KeyData == (Keys.Control | Keys.D) || e.KeyData == Keys.Escape)
                exitThis();
        }

        private void exitThis()
        {
            this.Close();
        }

        private void salvarImagemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.RestoreDirectory = true;
                sfd.Filter = LanguageManaging.Eng("Dados de Ambiente do R|*.RData", "R Serialized Workspace|*.RData");

                if (string.IsNullOrEmpty(sfd.FileName))
                    sfd.FileName = "rgeapimage";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    DoAsync(() => RCommands.SaveSession(sfd.FileName));
                    lbResult.Text = LanguageManaging.Eng("Arquivo '" + Path.GetFileName(sfd.FileName) + "' salvo com sucesso.",
                                                         "File '" + Path.GetFileName(sfd.FileName) + "' saved successfully.");
                }
            }
        }
    }
}
