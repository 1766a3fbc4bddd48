// Stand-in for Aga.Controls.Tree's TreeColumn (the TreeViewAdv library is not served): a column of a TreeViewAdv
// with UseColumns; node controls go into it by their Column index.
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    internal class TreeColumn
    {
        private string _header = string.Empty;
        private int _width = 50;
        private HorizontalAlignment _textAlign;

        internal TreeViewAdv Owner { get; set; }

        public string Header
        {
            get => _header;
            set
            {
                _header = value;
                Owner?.OnColumnChanged();
            }
        }

        public int Width
        {
            get => _width;
            set
            {
                _width = value;
                Owner?.OnColumnChanged();
            }
        }

        /// <summary>The alignment of the header text.</summary>
        public HorizontalAlignment TextAlign
        {
            get => _textAlign;
            set
            {
                _textAlign = value;
                Owner?.OnColumnChanged();
            }
        }
    }
}
