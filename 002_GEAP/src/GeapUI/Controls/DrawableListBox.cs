using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GeapUI.Controls
{
    /// <summary>
    /// An owner-drawn <see cref="ListBox"/> with interleaved row colours, a highlight colour for the selected items and
    /// the item under the mouse, and an event that lets its owner draw the items.
    /// </summary>
    public class DrawableListBox : ListBox
    {
        private Color _interleavedRowsColor;
        private Color _highlightBackColor;
        private int _hoveringIndex = -1;

        public DrawableListBox()
        {
            _interleavedRowsColor = DefaultBackColor;
            _highlightBackColor = SystemColors.Highlight;
            DrawMode = DrawMode.OwnerDrawFixed;
            DoubleBuffered = true;
        }

        /// <summary>
        /// Raised before an item is drawn; the handler may draw it and set <see cref="DrawItemHandledEventArgs.Handled"/>,
        /// or change how it is drawn and call <see cref="DrawItemHandledEventArgs.DefaultDrawItem"/>.
        /// </summary>
        [Category("Appearance")]
        public event EventHandler<DrawItemHandledEventArgs> DrawItemHandling;

        /// <summary>
        /// Raised when the mouse moves onto another item; the argument is its index, or -1 when it is over no item.
        /// </summary>
        [Category("Mouse")]
        public event EventHandler<int> HoveringIndexChanged;

        [Browsable(true), Category("Appearance")]
        [Description("Cor de fundo entre itens intercalados (de dois em dois).")]
        public Color InterleavedRowsColor
        {
            get => _interleavedRowsColor;
            set
            {
                _interleavedRowsColor = value;
                Invalidate();
            }
        }

        [Browsable(true), Category("Appearance")]
        [Description("Cor de fundo dos itens selecionados (e, transparente, do item sob o mouse).")]
        public Color HighlightBackColor
        {
            get => _highlightBackColor;
            set
            {
                _highlightBackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The index of the item under the mouse, or -1.
        /// </summary>
        [Browsable(false)]
        public int HoveringIndex => _hoveringIndex;

        internal bool IndexExists(int index)
        {
            return index > -1 && index < Items.Count;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (!IndexExists(e.Index))
            {
                return;
            }

            var args = new DrawItemHandledEventArgs(this, e, Items[e.Index], !DesignMode && e.Index == _hoveringIndex);
            DrawItemHandling?.Invoke(this, args);
            if (!args.Handled)
            {
                args.DefaultDrawItem();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            setHoveringIndex(IndexFromPoint(e.Location));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            setHoveringIndex(-1);
        }

        private void setHoveringIndex(int index)
        {
            if (index == _hoveringIndex)
            {
                return;
            }

            invalidateItem(_hoveringIndex);
            _hoveringIndex = index;
            invalidateItem(index);
            HoveringIndexChanged?.Invoke(this, index);
        }

        private void invalidateItem(int index)
        {
            if (IndexExists(index))
            {
                Invalidate(GetItemRectangle(index), false);
            }
        }

        /// <summary>
        /// Data for drawing an item of a <see cref="DrawableListBox"/>.
        /// </summary>
        public class DrawItemHandledEventArgs : DrawItemEventArgs
        {
            private readonly DrawableListBox _listBox;

            public DrawItemHandledEventArgs(DrawableListBox listBox, DrawItemEventArgs e, object item, bool isMouseOver)
                : base(e.Graphics, e.Font, e.Bounds, e.Index, e.State, e.ForeColor, e.BackColor)
            {
                _listBox = listBox;
                Item = item;
                IsMouseOver = isMouseOver;
                StringFormat = new StringFormat(StringFormat.GenericDefault)
                {
                    LineAlignment = StringAlignment.Center,
                    FormatFlags = StringFormatFlags.NoWrap
                };
            }

            /// <summary>
            /// The item being drawn.
            /// </summary>
            public object Item { get; }

            /// <summary>
            /// Whether the mouse is over the item.
            /// </summary>
            public bool IsMouseOver { get; }

            /// <summary>
            /// Set it to true when the item has been drawn, so that the list box does not draw it.
            /// </summary>
            public bool Handled { get; set; }

            /// <summary>
            /// Space, in pixels, left before the text by <see cref="DefaultDrawItem"/>.
            /// </summary>
            public int TextIndentation { get; set; }

            /// <summary>
            /// The format of the text drawn by <see cref="DefaultDrawItem"/>.
            /// </summary>
            public StringFormat StringFormat { get; }

            private bool IsSelected => (State & DrawItemState.Selected) == DrawItemState.Selected;

            /// <summary>
            /// Draws the item as the list box does: its background (highlighted when selected or under the mouse,
            /// interleaved otherwise), its text and, when selected, the focus rectangle.
            /// </summary>
            public void DefaultDrawItem()
            {
                Color highlight = _listBox.HighlightBackColor;
                Color back = IsSelected ? highlight
                           : IsMouseOver ? Color.FromArgb(50, highlight.R, highlight.G, highlight.B)
                           : Index % 2 == 0 ? _listBox.InterleavedRowsColor
                           : _listBox.BackColor;

                using (var backBrush = new SolidBrush(_listBox.BackColor))
                using (var highlightBrush = new SolidBrush(back))
                using (var textBrush = new SolidBrush(ForeColor))
                {
                    Graphics.FillRectangle(backBrush, Bounds);
                    Graphics.FillRectangle(highlightBrush, Bounds);
                    var textBounds = new Rectangle(Bounds.X + TextIndentation, Bounds.Y, Bounds.Width - TextIndentation, Bounds.Height);
                    Graphics.DrawString(_listBox.GetItemText(Item), Font, textBrush, textBounds, StringFormat);
                }

                if (IsSelected)
                {
                    DrawFocusRectangle();
                }
            }
        }
    }
}
