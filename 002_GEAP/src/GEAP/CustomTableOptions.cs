/*
 * Maps the table-reading options to and from the dialog's controls as typed properties, and keeps
 * those controls consistent with one another. Separators are stored as combo box indexes, with a
 * text box for a custom column separator. Choosing comma columns forces a point decimal separator
 * and remembers the earlier choice so it can be restored.
 */
using System;
using GEAP.Forms.Dialog.BaseDialogs;
using GeapSDK.Language;

namespace GEAP
{
    public sealed partial class CustomTableOptions : OptionsDialog
    {
        public char DecimalSeparator
        {
            // Index 1 means comma; any other index, including -1, reads as a point.
            get => cmbDecSep.SelectedIndex == 1 ? ',' : '.';
            set => cmbDecSep.SelectedIndex = value == ',' ? 1 : 0;
        }

        public string TabSeparator
        {
            get
            {
                switch (cmbTabSep.SelectedIndex)
                {
                    case 0: return "\t";
                    case 1: return ",";
                    // Index 2, or -1 when nothing is selected, returns the custom text.
                    default: return txbTabSep.Text;
                }
            }
            set
            {
                switch (value)
                {
                    case "\t":
                        cmbTabSep.SelectedIndex = 0;
                        break;
                    case ",":
                        cmbTabSep.SelectedIndex = 1;
                        break;
                    default:
                        // Any other string selects the custom entry and copies the value into the
                        // text box.
                        cmbTabSep.SelectedIndex = 2;
                        txbTabSep.Text = value;
                        break;
                }
            }
        }

        public bool UseIgnoredPrefixes
        {
            get => chbIgnoredPrefixes.Checked;
            set => chbIgnoredPrefixes.Checked = value;
        }

        /// <summary>
        /// Prefixes, one a line, of the lines that are skipped when reading a table.
        /// </summary>
        public string IgnoredPrefixes
        {
            get => txbIgnoredPrefixes.Text;
            set => txbIgnoredPrefixes.Text = value;
        }

        /// <summary>
        /// Decimal index saved while comma columns disable the decimal choice; -1 means nothing is
        /// saved.
        /// </summary>
        private int _prevDecSep = -1;

        public CustomTableOptions()
        {
            InitializeComponent();
            cmbDecSep.SelectedIndex = 0;
            cmbTabSep.SelectedIndex = 0;
            chbIgnoredPrefixes.Text = LanguageManaging.Eng("Ignorar linhas que começam com:", "Ignore lines starting with:");
        }

        private void ChbIgnoredPrefixes_CheckedChanged(object sender, EventArgs e)
        {
            txbIgnoredPrefixes.Enabled = chbIgnoredPrefixes.Checked;
        }

        private void CmbTabSep_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The assignment enables the decimal combo unless comma columns (index 1) are chosen.
            // In that case the decimal separator is forced to a point, so both separators can
            // never read as a comma.
            if (!(cmbDecSep.Enabled = cmbTabSep.SelectedIndex != 1))
            {
                _prevDecSep = cmbDecSep.SelectedIndex;
                cmbDecSep.SelectedIndex = 0;
            }
            else if (_prevDecSep >= 0)
            {
                // Example: with a comma decimal separator, choosing comma columns switches it to a
                // point, and choosing tab afterwards brings the comma back.
                cmbDecSep.SelectedIndex = _prevDecSep;
                _prevDecSep = -1;
            }

            txbTabSep.Enabled = cmbTabSep.SelectedIndex == 2;
        }
    }
}
