using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TrAnSys.Extensions.Math;

namespace GeapUI.Controls
{
	public class BindingListBox : ListBox
	{
		private const int LB_GETSELCOUNT = 0x190;
		private const int WM_ERASEBKGND = 0x0014;
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_LBUTTONDBLCLK = 0x203;
		private const int TRANSFCURSOROFFSET = 10;
		private BindingSource _bSource;
		private BindingListBox _leftListBox;
		private BindingListBox _rightListBox;
		private BindingListBoxButton _leftTransferButton;
		private BindingListBoxButton _rightTransferButton;
		private BindingListBoxButton _leftFullTransferButton;
		private BindingListBoxButton _rightFullTransferButton;
		private int _indexFromMousePos;
		private Color _interleavedRowsColor;
		private bool _mousePressed;
		private bool _hasSelected;
		private bool _pointingToLeft;
		private bool _pointingToRight;
		private bool _copyTransferredItems;

		[Browsable(true), Category("Appearance")]
		[Description("Cor de fundo entre itens intercalados (de dois em dois).")]
		public Color InterleavedRowsColor
		{
			get
			{
				return _interleavedRowsColor;
			}
			set
			{
				_interleavedRowsColor = value;
				this.Invalidate();
			}
		}

		[Browsable(true), Description("Transfere cópias dos itens em vez de movê-los"), Category("Data Transfer"), DefaultValue(false)]
		public bool CopyTransferredItems
		{
			get
			{
				return _copyTransferredItems;
			}
			set
			{
				_copyTransferredItems = value;
			}
		}

		[Browsable(true), Description("Listbox da esquerda, para onde os itens poderão ser transferidos."), Category("Data Transfer"), DefaultValue(null)]
		public BindingListBox LeftListBox
		{
			get
			{
				return _leftListBox;
			}
			set
			{
				_leftListBox = value;
			}
		}
		[Browsable(true), Description("Listbox da direita, para onde os itens poderão ser transferidos."), Category("Data Transfer"), DefaultValue(null)]
		public BindingListBox RightListBox
		{
			get
			{
				return _rightListBox;
			}
			set
			{
				_rightListBox = value;
			}
		}
		[Browsable(true), Description("Botão relativo à transferência para a Listbox da esquerda, para onde os itens poderão ser transferidos.\nTransfere os itens selecionados"), Category("Data Transfer"), DefaultValue(null)]
		public BindingListBoxButton LeftTransferButton
		{
			get
			{
				return _leftTransferButton;
			}
			set
			{
				if (_leftTransferButton != null)
				{
					_leftTransferButton.NotifyingListBox = null;
				}
				_leftTransferButton = value;

				if (value != null)
				{
					value.NotifyingListBox = this;
					value.FullTransfer = false;
					value.TransferDirection = LeftRightAlignment.Left;
				}
			}
		}
		[Browsable(true), Description("Botão relativo à transferência para a Listbox da direita, para onde os itens poderão ser transferidos.\nTransfere os itens selecionados"), Category("Data Transfer"), DefaultValue(null)]
		public BindingListBoxButton RightTransferButton
		{
			get
			{
				return _rightTransferButton;
			}
			set
			{
				if (_rightTransferButton != null)
				{
					_rightTransferButton.NotifyingListBox = null;
				}
				_rightTransferButton = value;

				if (value != null)
				{
					value.NotifyingListBox = this;
					value.FullTransfer = false;
					value.TransferDirection = LeftRightAlignment.Right;
				}
			}
		}
		[Browsable(true), Description("Botão relativo à transferência para a Listbox da esquerda, para onde os itens poderão ser transferidos.\nTransfere todos os itens da lista"), Category("Data Transfer"), DefaultValue(null)]
		public BindingListBoxButton LeftFullTransferButton
		{
			get
			{
				return _leftFullTransferButton;
			}
			set
			{
				if (_leftFullTransferButton != null)
				{
					_leftFullTransferButton.NotifyingListBox = null;
				}
				_leftFullTransferButton = value;

				if (value != null)
				{
					value.NotifyingListBox = this;
					value.FullTransfer = true;
					value.TransferDirection = LeftRightAlignment.Left;
				}
			}
		}
		[Browsable(true), Description("Botão relativo à transferência para a Listbox da direita, para onde os itens poderão ser transferidos.\nTransfere todos os itens da lista"), Category("Data Transfer"), DefaultValue(null)]
		public BindingListBoxButton RightFullTransferButton
		{
			get
			{
				return _rightFullTransferButton;
			}
			set
			{
				if (_rightFullTransferButton != null)
				{
					_rightFullTransferButton.NotifyingListBox = null;
				}
				_rightFullTransferButton = value;

				if (value != null)
				{
					value.NotifyingListBox = this;
					value.FullTransfer = true;
					value.TransferDirection = LeftRightAlignment.Right;
				}
			}
		}
		private string _displayMember = String.Empty;
		private string _valueMember = String.Empty;

		[Browsable(true), Description("Ocorre após todos os itens terem sido transferidos"), Category("Data")]
		public event EventHandler<TransferEventArgs> ItemsTransferred = (c, d) => { };

		public BindingListBox()
		{
			_interleavedRowsColor = Control.DefaultBackColor;
			this.DrawMode = DrawMode.OwnerDrawFixed;
			_indexFromMousePos = -1;
			this.DoubleBuffered = true;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.EnableNotifyMessage, true);
			_leftListBox = null;
			_rightListBox = null;
			_leftTransferButton = null;
			_rightTransferButton = null;
			_leftFullTransferButton = null;
			_rightFullTransferButton = null;
			_bSource = new BindingSource();
		}

		public void TransferSelectedItems(LeftRightAlignment aligment)
		{
			BeginUpdate();
			bool canDoLeft = aligment == LeftRightAlignment.Left && _leftListBox != null;
			bool canDoRight = aligment == LeftRightAlignment.Right && _rightListBox != null;
			if ((canDoLeft || canDoRight) && (this.Items.Count > 0 && this.SelectedIndices.Count > 0))
			{
				int lastIndex = this.SelectedIndices[0];
				int[] itemsSelected = (from int i in SelectedIndices select i).ToArray();
				if (canDoLeft)
				{
					foreach (int selInd in itemsSelected)
					{
						if (!_leftListBox.Items.Contains(ItemAt(selInd)))
						{
							_leftListBox.AddItem(ItemAt(selInd));
						}
					}
					if (!_copyTransferredItems)
					{
						RemoveAt(itemsSelected);
					}
					_leftListBox.refreshButtons();
				}
				else
				{
					foreach (int selInd in itemsSelected)
					{
						if (!_rightListBox.Items.Contains(ItemAt(selInd)))
						{
							_rightListBox.AddItem(ItemAt(selInd));
						}
					}
					if (!_copyTransferredItems)
					{
						RemoveAt(itemsSelected);
					}
					_rightListBox.refreshButtons();
				}

				if (!_copyTransferredItems)
				{
					ClearSelected();
				}
				if (this.Items.Count > 0)
				{
					this.SelectedIndex = MathHelper.Clamp(lastIndex, 0, this.Items.Count - 1);
				}
				refreshButtons();
				ItemsTransferred(this, new TransferEventArgs((canDoLeft ? LeftRightAlignment.Left : LeftRightAlignment.Right)));
			}
			EndUpdate();
		}

		public void TransferAllItems(LeftRightAlignment aligment)
		{
			BeginUpdate();
			bool canDoLeft = aligment == LeftRightAlignment.Left && _leftListBox != null;
			bool canDoRight = aligment == LeftRightAlignment.Right && _rightListBox != null;
			if ((canDoLeft || canDoRight) && this.Items.Count > 0)
			{
				if (canDoLeft)
				{
					foreach (object cn in this.Items)
					{
						if (!_leftListBox.Items.Contains(cn))
						{
							_leftListBox.AddItem(cn);
						}
					}
					while (!_copyTransferredItems && this.Items.Count > 0)
					{
						RemoveAt(0);
					}
					_leftListBox.refreshButtons();
				}
				else
				{
					foreach (object cn in this.Items)
					{
						if (!_rightListBox.Items.Contains(cn))
						{
							_rightListBox.AddItem(cn);
						}
					}
					while (!_copyTransferredItems && this.Items.Count > 0)
					{
						RemoveAt(0);
					}
					_rightListBox.refreshButtons();
				}
				ClearSelected();

				refreshButtons();
				ItemsTransferred(this, new TransferEventArgs(!canDoLeft ? LeftRightAlignment.Right : LeftRightAlignment.Left));
			}
			EndUpdate();
		}

		public void BindToSource<T>(BindingList<T> src, string displayMember, string valueMember)
		{
			_bSource.DataSource = src;
			_displayMember = displayMember;
			_valueMember = valueMember;
			refreshSource();
		}

		public void AddItem(object item)
		{
			if (_bSource.DataSource != null)
			{
				this.DataSource = null;
				_bSource.Add(item);
				refreshSource();
			}
			else
			{
				Items.Add(item);
			}
		}

		public void RemoveAt(int index)
		{
			if (_bSource.DataSource != null)
			{
				_bSource.RemoveAt(index);
			}
			else
			{
				Items.RemoveAt(index);
			}
		}

		public object ItemAt(int index)
		{
			if (_bSource.DataSource != null)
			{
				return _bSource[index];
			}
			else
			{
				return Items[index];
			}
		}

		public void RemoveAt(IEnumerable<int> indexes)
		{
			int[] ro = indexes.OrderByDescending(i => i).ToArray();
			for (int i = 0; i < ro.Length; i++)
			{
				RemoveAt(ro[i]);
			}
		}

		internal bool IndexExists(int index)
		{
			return index > -1 && index < this.Items.Count;
		}

		[Browsable(false)]
		public override DrawMode DrawMode
		{
			get
			{
				return base.DrawMode;
			}
			set
			{
				base.DrawMode = value;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			refreshButtons();
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			bool is_selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			bool is_hovered = !DesignMode && e.Bounds.Contains(PointToClient(Control.MousePosition));
			if (IndexExists(e.Index))
			{
				using (SolidBrush back_brush = new SolidBrush(is_selected ? SystemColors.Highlight : (is_hovered ? Color.FromArgb(50, SystemColors.Highlight.R, SystemColors.Highlight.G, SystemColors.Highlight.B) : (e.Index % 2 == 0 ? _interleavedRowsColor : this.BackColor))))
				{
					using (SolidBrush text_brush = new SolidBrush(e.ForeColor))
					{
						e.Graphics.FillRectangle(back_brush, e.Bounds);
						e.Graphics.DrawString(GetItemText(Items[e.Index]), e.Font, text_brush, e.Bounds, StringFormat.GenericDefault);
					}
				}
				if (is_selected)
				{
					e.DrawFocusRectangle();
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			_mousePressed = true;
			invItemFromPoint(e.Location);
			_hasSelected = IndexFromPoint(e.Location) != -1;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_mousePressed = false;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			transferItems(e.X, e.Y);
			if (!_hasSelected)
			{
				ClearSelected();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (this.Items.Count > 0 && IndexExists(_indexFromMousePos))
			{
				this.Invalidate(GetItemRectangle(_indexFromMousePos));
			}
			this.Cursor = this.DefaultCursor;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (this.Items.Count > 0)
			{
				invItemFromPoint(e.Location);
				if (this.SelectedIndices.Count > 0 && !_mousePressed)
				{
					if (_leftListBox != null)
					{
						if (e.Location.X < TRANSFCURSOROFFSET)
						{
							_pointingToLeft = true;
							this.Cursor = Cursors.PanWest;
							return;
						}
					}
					if (_rightListBox != null)
					{
						if (e.Location.X > ClientSize.Width - TRANSFCURSOROFFSET)
						{
							_pointingToRight = true;
							this.Cursor = Cursors.PanEast;
							return;
						}
					}
					_pointingToLeft = false;
					_pointingToRight = false;
					this.Cursor = this.DefaultCursor;
				}
				else
				{
					_pointingToLeft = false;
					_pointingToRight = false;
					this.Cursor = this.DefaultCursor;
				}
			}
			else
			{
				if (this.Cursor != this.DefaultCursor)
				{
					this.Cursor = this.DefaultCursor;
				}
			}


		}

		protected override void OnNotifyMessage(Message m)
		{
			switch (m.Msg)
			{
				case WM_ERASEBKGND:
					return;
				case LB_GETSELCOUNT:
					return;
				case WM_LBUTTONDOWN:
					if (_pointingToLeft || _pointingToRight)
					{
						return;
					}
					break;

				default: break;
			}
			base.OnNotifyMessage(m);
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_LBUTTONDOWN:
					if (_pointingToLeft || _pointingToRight)
					{
						mouseDown((ushort)m.LParam.ToInt32() & 0xFFFF, ((ushort)m.LParam.ToInt32() >> 16) & 0xFFFF);
						return;
					}
					break;

				//disable double click
				case WM_LBUTTONDBLCLK:
					m.Msg = WM_LBUTTONDOWN;
					base.WndProc(ref m);
					return;

				default: break;
			}
			base.WndProc(ref m);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			refreshButtons();
		}

		private void refreshButtons()
		{
			if (_leftFullTransferButton != null)
				_leftFullTransferButton.Enabled = this.Items.Count > 0;

			if (_rightFullTransferButton != null)
				_rightFullTransferButton.Enabled = this.Items.Count > 0;

			if (_leftTransferButton != null)
				_leftTransferButton.Enabled = SelectedIndices.Count > 0;

			if (_rightTransferButton != null)
				_rightTransferButton.Enabled = SelectedIndices.Count > 0;
		}

		private void invItemFromPoint(Point p)
		{
			int index = this.IndexFromPoint(p);
			if (index > -1)
			{
				if (index != _indexFromMousePos)
				{
					if (!this.SelectedIndices.Contains(index))
					{
						this.Invalidate(GetItemRectangle(index), false);
					}
					if (_indexFromMousePos > -1 && _indexFromMousePos < this.Items.Count)
					{
						if (!this.SelectedIndices.Contains(_indexFromMousePos))
						{
							this.Invalidate(GetItemRectangle(_indexFromMousePos), false);
						}
					}
				}
			}
			else
			{
				if (IndexExists(_indexFromMousePos))
				{
					if (!this.SelectedIndices.Contains(_indexFromMousePos))
					{
						this.Invalidate(GetItemRectangle(_indexFromMousePos), false);
					}
				}
			}
			_indexFromMousePos = index;
		}

		private void mouseDown(int x, int y)
		{
			transferItems(x, y);
		}

		private void refreshSource()
		{
			this.DataSource = _bSource;
			this.ValueMember = _valueMember;
			this.DisplayMember = _displayMember;
		}

		private void transferItems(int posx, int posy)
		{
			if (_pointingToLeft || _pointingToRight)
			{
				if (_pointingToLeft)
				{
					TransferSelectedItems(LeftRightAlignment.Left);
					_pointingToLeft = false;
				}
				else if (_pointingToRight)
				{
					TransferSelectedItems(LeftRightAlignment.Right);
					_pointingToRight = false;
				}

				//re-render current cursor, i.e. at current mouse position
				OnMouseMove(new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 0, posx, posy, 0));
			}
		}

		public class TransferEventArgs : EventArgs
		{
			public LeftRightAlignment Direction { get; private set; }

			public TransferEventArgs(LeftRightAlignment direction)
			{
				Direction = direction;
			}
		}
	}
}
