using System;

namespace GEAP
{
    public sealed partial class CustomTableOptions : OptionsDialog
    {
        public char DecimalSeparator
        {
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
                        cmbTabSep.SelectedIndex = 2;
                        txbTabSep.Text = value;
                        break;
                }
            }
        }

        private int _prevDecSep;

        public CustomTableOptions()
        {
            InitializeComponent();
            cmbDecSep.SelectedIndex = 0;
            cmbTabSep.SelectedIndex = 0;
        }

        private void CmbTabSep_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cmbDecSep.Enabled = cmbTabSep.SelectedIndex != 1))
            {
                _prevDecSep = cmbDecSep.SelectedIndex;
                cmbDecSep.SelectedIndex = 0;
            }
            else
            {
                cmbDecSep.SelectedIndex = _prevDecSep;
            }

            txbTabSep.Enabled = cmbTabSep.SelectedIndex == 2;
        }
    }
}
