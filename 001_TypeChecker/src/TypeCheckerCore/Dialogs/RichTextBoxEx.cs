using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TypeChecker
{
    /// <summary>
    /// Changes the text shown for a link.
    /// </summary>
    public delegate string StringFilterHandler(string text);

    /// <summary>
    /// A rich text box that holds links of its own: a link shows a text and, when clicked, raises
    /// <see cref="RichTextBox.LinkClicked"/> with the key given to it (not the text shown).
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        private readonly List<(int Start, int Length, string Key)> _links = new List<(int, int, string)>();

        /// <summary>
        /// Raised for each link appended: the text returned is shown instead.
        /// </summary>
        public event StringFilterHandler FilterLinkText;

        public RichTextBoxEx()
        {
            DetectUrls = false;
        }

        /// <summary>
        /// Removes all the text and links.
        /// </summary>
        public new void Clear()
        {
            _links.Clear();
            base.Clear();
        }

        /// <summary>
        /// Appends a text in the given style.
        /// </summary>
        public void AppendText(string text, Color color, FontStyle style)
        {
            SelectionStart = TextLength;
            SelectionLength = 0;
            SelectionColor = color;
            SelectionFont = new Font(Font, style);
            AppendText(text);
            SelectionColor = ForeColor;
            SelectionFont = Font;
        }

        /// <summary>
        /// Appends a link that shows <paramref name="text"/> (after <see cref="FilterLinkText"/>) and stands for <paramref name="key"/>.
        /// </summary>
        public void AppendLink(string text, string key, Color color)
        {
            if (FilterLinkText != null)
                text = FilterLinkText(text);

            _links.Add((TextLength, text.Length, key));
            AppendText(text, color, FontStyle.Regular); // underlined, a link opening a line breaks Mono's text layout (kerning cache)
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = linkAt(e.Location) != null ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (e.Button == MouseButtons.Left && linkAt(e.Location) is string key)
                OnLinkClicked(new LinkClickedEventArgs(key));
        }

        private string linkAt(Point location)
        {
            if (TextLength == 0) return null;

            int index = GetCharIndexFromPosition(location);

            // the index of the nearest character: make sure the point is on it
            Point charPos = GetPositionFromCharIndex(index);
            if (location.X < charPos.X && index > 0) // Mono gives the nearest boundary: the point is on the character before it
                charPos = GetPositionFromCharIndex(--index);
            if (location.X < charPos.X - 1 || location.Y < charPos.Y - 1) return null;

            foreach (var link in _links)
            {
                if (index >= link.Start && index < link.Start + link.Length)
                    return link.Key;
            }

            return null;
        }
    }
}
