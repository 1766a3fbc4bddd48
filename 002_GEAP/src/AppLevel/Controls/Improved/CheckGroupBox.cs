/*
 * A group box whose caption is a check box placed over the frame's title; the group's Text is
 * shown by that check box. Checking or unchecking it sets the Enabled state of every other child
 * control and then raises the group's CheckedChanged. Children added later start with the current
 * checked state. Checked, CheckState, visibility, colour and font all pass straight through to the
 * inner check box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GEAP.Controls.Improved
{
    /// <summary>
    /// A group box whose caption is a check box: unchecking it disables the controls in the group.
    /// </summary>
    public class CheckGroupBox : GroupBox
    {
        private readonly CheckBox _checkBox;

        public CheckGroupBox()
        {
            // It starts checked, so the group's children start enabled.
            _checkBox = new CheckBox
            {
                AutoSize = true,
                Location = new Point(8, 0),
                Checked = true
            };
            _checkBox.CheckedChanged += checkBox_CheckedChanged;
            Controls.Add(_checkBox);
        }

        public event EventHandler CheckedChanged;

        [DefaultValue(true)]
        public bool Checked
        {
            get => _checkBox.Checked;
            set => _checkBox.Checked = value;
        }

        [DefaultValue(CheckState.Checked)]
        public CheckState CheckState
        {
            get => _checkBox.CheckState;
            set => _checkBox.CheckState = value;
        }

        [DefaultValue(true)]
        public bool CheckBoxVisible
        {
            get => _checkBox.Visible;
            set => _checkBox.Visible = value;
        }

        public Color CheckTextColor
        {
            get => _checkBox.ForeColor;
            set => _checkBox.ForeColor = value;
        }

        public Font CheckTextFont
        {
            get => _checkBox.Font;
            set => _checkBox.Font = value;
        }

        /// <summary>The caption, shown by the check box.</summary>
        [Browsable(true)]
        public override string Text
        {
            // The base constructor can set Text before _checkBox exists, so while the field is
            // null the text goes to the base group box.
            get => _checkBox?.Text ?? base.Text;
            set
            {
                if (_checkBox != null) _checkBox.Text = value;
                else base.Text = value;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // A newly added child takes the current checked state; the check box itself is skipped
            // so that it stays usable.
            if (e.Control != _checkBox)
                e.Control.Enabled = Checked;
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Every child except the check box follows the new state, before subscribers of
            // CheckedChanged are notified.
            foreach (Control ctrl in Controls)
            {
                if (ctrl != _checkBox)
                    ctrl.Enabled = _checkBox.Checked;
            }
            CheckedChanged?.Invoke(this, e);
        }
    }
}
