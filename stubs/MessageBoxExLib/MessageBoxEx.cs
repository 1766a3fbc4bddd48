// Stand-in for MessageBoxExLib (MessageBoxEx, MessageBoxExButton, MessageBoxExIcon, MessageBoxExManager; not served):
// a message box with buttons of one's own and an optional "don't ask again" check box whose answer is then given
// without asking. The first commit holds Utils.MessageBoxExLib.TimeoutResult.
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace Utils.MessageBoxExLib
{
    public enum MessageBoxExIcon
    {
        Information,
        Question
    }

    public class MessageBoxExButton
    {
        public string Text { get; set; }

        /// <summary>What <see cref="MessageBoxEx.Show"/> returns when this button is clicked.</summary>
        public string Value { get; set; }
    }

    public class MessageBoxEx
    {
        /// <summary>What <see cref="Show"/> returns when the box is closed without a button.</summary>
        public const string Cancel = "Cancel";

        private readonly List<MessageBoxExButton> _buttons = new List<MessageBoxExButton>();

        internal MessageBoxEx(string name)
        {
            Name = name;
        }

        internal string Name { get; }

        /// <summary>The answer to remember when the box is deleted (see <see cref="MessageBoxExManager.DeleteMessageBox"/>).</summary>
        internal string ResponseToSave { get; private set; }

        public string Text { get; set; }

        public string Caption { get; set; }

        public MessageBoxExIcon Icon { get; set; }

        /// <summary>Show the "don't ask again" check box.</summary>
        public bool AllowSaveResponse { get; set; }

        /// <summary>Give the answer saved for this box's name, if any, instead of asking.</summary>
        public bool UseSavedResponse { get; set; }

        public string SaveResponseText { get; set; }

        public bool PlayAlsertSound { get; set; } = true;

        public void AddButton(MessageBoxExButton button)
        {
            _buttons.Add(button);
        }

        /// <summary>Asks, and returns the Value of the button clicked (or <see cref="Cancel"/>).</summary>
        public string Show()
        {
            if (UseSavedResponse && MessageBoxExManager.SavedResponse(Name) is string saved)
                return saved;

            string response = null;
            using (var form = new Form
            {
                Text = Caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(10)
            })
            {
                var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
                Icon icon = Icon == MessageBoxExIcon.Question ? SystemIcons.Question : SystemIcons.Information;
                layout.Controls.Add(new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 10, 10) }, 0, 0);
                layout.Controls.Add(new Label { Text = Text, AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(0, 0, 0, 10) }, 1, 0);

                var saveCheck = new CheckBox { Text = SaveResponseText, AutoSize = true, Visible = AllowSaveResponse };
                layout.Controls.Add(saveCheck, 1, 1);

                var buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right, Margin = new Padding(0, 10, 0, 0) };
                foreach (MessageBoxExButton b in _buttons)
                {
                    var button = new Button { Text = b.Text, AutoSize = true };
                    button.Click += (s, e) =>
                    {
                        response = b.Value;
                        form.Close();
                    };
                    buttons.Controls.Add(button);
                }
                layout.Controls.Add(buttons, 1, 2);
                form.Controls.Add(layout);

                if (PlayAlsertSound)
                    (Icon == MessageBoxExIcon.Question ? SystemSounds.Question : SystemSounds.Asterisk).Play();
                form.ShowDialog();

                ResponseToSave = response != null && AllowSaveResponse && saveCheck.Checked ? response : null;
            }
            return response ?? Cancel;
        }
    }

    /// <summary>Keeps the message boxes by name, and the answers saved with "don't ask again" for the whole run.</summary>
    public static class MessageBoxExManager
    {
        private static readonly Dictionary<string, MessageBoxEx> _boxes = new Dictionary<string, MessageBoxEx>();
        private static readonly Dictionary<string, string> _savedResponses = new Dictionary<string, string>();

        public static MessageBoxEx CreateMessageBox(string name)
        {
            return _boxes[name] = new MessageBoxEx(name);
        }

        /// <summary>Forgets the box; its "don't ask again" answer is saved if the box still allows saving.</summary>
        public static void DeleteMessageBox(string name)
        {
            if (!_boxes.TryGetValue(name, out MessageBoxEx box))
                return;

            if (box.AllowSaveResponse && box.ResponseToSave != null)
                _savedResponses[name] = box.ResponseToSave;
            _boxes.Remove(name);
        }

        internal static string SavedResponse(string name)
        {
            return _savedResponses.TryGetValue(name, out string response) ? response : null;
        }
    }
}
