/*
 * A list box that hands its items to linked list boxes on its left or right. A transfer starts
 * from a linked button or from a click in a narrow strip at the control's left or right edge while
 * items are selected. Items live in the control's own Items collection, or, after BindToSource, in
 * a private BindingSource the control is bound to. AddItem, RemoveAt and ItemAt pick the store by
 * whether that BindingSource has a data source. Every transfer ends in TransferItemsByIndexes,
 * which filters the indexes, adds the items the target lacks, removes them here unless copying,
 * and re-enables buttons on both sides. OnMouseMove sets the edge flags, and WndProc reads them to
 * turn a left button press into a transfer instead of a selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TrAnSys.Extensions.Math;

namespace GeapUI.Controls
{
	public class BindingListBox : DrawableListBox
	{
		/// <summary>
		/// Win32 message codes that OnNotifyMessage and WndProc match on.
		/// </summary>
		private const int LB_GETSELCOUNT = 0x190;
		private const int WM_ERASEBKGND = 0x0014;
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_LBUTTONDBLCLK = 0x203;
		/// <summary>
		/// Width in pixels of each edge strip. With a client width of 200, X below 10 points left
		/// and X above 190 points right.
		/// </summary>
		private const int TRANSFCURSOROFFSET = 10;
		private BindingSource _bSource;
		private BindingListBox _leftListBox;
		private BindingListBox _rightListBox;
		private BindingListBoxButton _leftTransferButton;
		private BindingListBoxButton _rightTransferButton;
		private BindingListBoxButton _leftFullTransferButton;
		private BindingListBoxButton _rightFullTransferButton;
		/// <summary>
		/// Set between mouse down and up, so the edge strips are not armed while a button is held.
		/// </summary>
		private bool _mousePressed;
		/// <summary>
		/// Whether the last press landed on an item; OnMouseClick clears the selection when it did
		/// not.
		/// </summary>
		private bool _hasSelected;
		/// <summary>
		/// Set by OnMouseMove while the pointer is in the left strip; it makes a press transfer
		/// instead of select.
		/// </summary>
		private bool _pointingToLeft;
		private bool _pointingToRight;
		private bool _copyTransferredItems;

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
				// The old button is detached before the new one is attached, so a button never
				// notifies a list box it no longer belongs to. The new button is set up for
				// selected items going left.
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
					// Full-transfer buttons move the whole list rather than the selection.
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
		public event EventHandler<TransferredEventArgs> ItemsTransferred = (c, d) => { };

		[Browsable(true), Description("Ocorre antes da transferência, com os índices dos itens a transferir, que podem ser removidos"), Category("Data")]
		public event EventHandler<TransferringEventArgs> FilterTransferringIndexes;

		public BindingListBox()
		{
			// EnableNotifyMessage is what makes OnNotifyMessage receive window messages.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.EnableNotifyMessage, true);
			_leftListBox = null;
			_rightListBox = null;
			_leftTransferButton = null;
			_rightTransferButton = null;
			_leftFullTransferButton = null;
			_rightFullTransferButton = null;
			// The BindingSource starts with no DataSource, so until BindToSource every item access
			// goes through Items.
			_bSource = new BindingSource();
		}

		public void TransferSelectedItems(LeftRightAlignment aligment)
		{
			TransferSelectedItems(aligment, true);
		}

		/// <summary>
		/// Transfers the selected items to the list box on the side of <paramref name="aligment"/>.
		/// </summary>
		/// <param name="raiseEvents">Whether <see cref="FilterTransferringIndexes"/> and <see cref="ItemsTransferred"/> are raised.</param>
		public void TransferSelectedItems(LeftRightAlignment aligment, bool raiseEvents)
		{
			TransferItemsByIndexes(SelectedIndices.Cast<int>().ToList(), aligment, raiseEvents);
		}

		public void TransferAllItems(LeftRightAlignment aligment)
		{
			// Covers every index from 0 to Count - 1, and raises both events.
			TransferItemsByIndexes(Enumerable.Range(0, Items.Count).ToList(), aligment, true);
		}

		/// <summary>
		/// Transfers the items at <paramref name="indexes"/> to the list box on the side of <paramref name="aligment"/>
		/// (<see cref="LeftListBox"/> or <see cref="RightListBox"/>): items the target already holds are not added again,
		/// and the items leave this list box unless <see cref="CopyTransferredItems"/>.
		/// </summary>
		/// <param name="raiseEvents">Whether <see cref="FilterTransferringIndexes"/> (which may remove indexes) and
		/// <see cref="ItemsTransferred"/> are raised.</param>
		public void TransferItemsByIndexes(IEnumerable<int> indexes, LeftRightAlignment aligment, bool raiseEvents)
		{
			BindingListBox target = aligment == LeftRightAlignment.Left ? _leftListBox : _rightListBox;
			// Indexes that fail IndexExists are dropped and duplicates removed. With no target on
			// that side, or nothing left, nothing happens and no event is raised.
			List<int> transferring = indexes.Where(IndexExists).Distinct().ToList();
			if (target == null || transferring.Count == 0)
			{
				return;
			}

			if (raiseEvents)
			{
				var filterArgs = new TransferringEventArgs(this, transferring, aligment);
				FilterTransferringIndexes?.Invoke(this, filterArgs);
				// Handlers edit the same list they were given, so it is read back and filtered
				// again. If a handler empties it, the transfer stops.
				transferring = filterArgs.TransferringIndexes.Where(IndexExists).Distinct().ToList();
				if (transferring.Count == 0)
				{
					return;
				}
			}

			BeginUpdate();
			// Remembered so that, after removal, the selection lands near where it was. It is the
			// first selected index, or the lowest transferred index if nothing is selected.
			int lastIndex = this.SelectedIndices.Count > 0 ? this.SelectedIndices[0] : transferring.Min();
			// Items are captured before any removal, because removing shifts the indexes they were
			// found at.
			List<object> items = transferring.Select(i => ItemAt(i)).ToList();
			foreach (object item in items)
			{
				// Contains compares by the items' own equality, so an item equal to one already in
				// the target is skipped.
				if (!target.Items.Contains(item))
				{
					target.AddItem(item);
				}
			}
			if (!_copyTransferredItems)
			{
				// Removal goes in descending index order, so it does not disturb the indexes still
				// to be removed.
				RemoveAt(transferring);
				ClearSelected();
				if (this.Items.Count > 0)
				{
					this.SelectedIndex = MathHelper.Clamp(lastIndex, 0, this.Items.Count - 1);
				}
			}
			// Counts and selections changed on both sides, so both controls' buttons are
			// re-enabled or disabled.
			target.refreshButtons();
			refreshButtons();
			EndUpdate();

			if (raiseEvents)
			{
				ItemsTransferred(this, new TransferredEventArgs(aligment, items));
			}
		}

		/// <summary>
		/// Selects exactly the items at <paramref name="indexes"/>.
		/// </summary>
		public void SelectItemsByIndex(IEnumerable<int> indexes)
		{
			BeginUpdate();
			ClearSelected();
			// Indexes that fail IndexExists are skipped silently.
			foreach (int index in indexes.Where(IndexExists))
			{
				SetSelected(index, true);
			}
			EndUpdate();
		}

		/// <summary>
		/// The indexes of <paramref name="items"/> in this list box (among the selected ones only, if <paramref name="onlySelected"/>).
		/// </summary>
		public List<int> GetIndexes<T>(IEnumerable<T> items, bool onlySelected)
		{
			// Items are matched by their default equality. The result follows this list box's
			// order, not the order of items.
			var wanted = new HashSet<object>(items.Cast<object>());
			IEnumerable<int> candidates = onlySelected ? SelectedIndices.Cast<int>() : Enumerable.Range(0, Items.Count);
			// If onlySelected is set, items that are present but not selected are left out.
			return candidates.Where(i => wanted.Contains(ItemAt(i))).ToList();
		}

		/// <summary>
		/// Sorts the items (of type <typeparamref name="T"/>) by the key <paramref name="keySelector"/> gives them; the
		/// selected items stay selected.
		/// </summary>
		public void SortItems<T, TKey>(Func<T, TKey> keySelector, bool descending)
		{
			// All items and the selected items are taken as objects before the store is rebuilt,
			// so the selection can be restored by item.
			List<object> all = Enumerable.Range(0, Items.Count).Select(i => ItemAt(i)).ToList();
			List<object> selected = SelectedIndices.Cast<int>().Select(i => ItemAt(i)).ToList();
			// Every item must be a T; an item of another type makes the cast throw before anything
			// is changed.
			List<object> sorted = (descending ? all.OrderByDescending(i => keySelector((T)i)) : all.OrderBy(i => keySelector((T)i))).ToList();

			BeginUpdate();
			if (_bSource.DataSource != null)
			{
				// List-change notifications are suppressed during the rebuild, then ResetBindings
				// refreshes the control once.
				_bSource.RaiseListChangedEvents = false;
				_bSource.Clear();
				sorted.ForEach(i => _bSource.Add(i));
				_bSource.RaiseListChangedEvents = true;
				_bSource.ResetBindings(false);
			}
			else
			{
				Items.Clear();
				Items.AddRange(sorted.ToArray());
			}
			// Each previously selected item is found by IndexOf in the sorted list; of equal
			// items, only the first match is selected.
			SelectItemsByIndex(selected.Select(item => sorted.IndexOf(item)));
			EndUpdate();
		}

		/// <summary>
		/// Sorts the items, which are texts, by the key <paramref name="keySelector"/> gives them.
		/// </summary>
		public void SortItems<TKey>(Func<string, TKey> keySelector, bool descending)
		{
			SortItems<string, TKey>(keySelector, descending);
		}

		public void BindToSource<T>(BindingList<T> source, string displayMember = "", string valueMember = "")
		{
			// The control binds to the BindingSource, not directly to source. From then on,
			// AddItem, RemoveAt, ItemAt and SortItems work on the BindingSource.
			_bSource.DataSource = source;
			_displayMember = displayMember;
			_valueMember = valueMember;
			refreshSource();
		}

		public void AddItem(object item)
		{
			if (_bSource.DataSource != null)
			{
				// The control is unbound while the item is added, then rebound through
				// refreshSource, which reapplies the stored display and value members.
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
			// Descending order keeps the remaining indexes valid. Removing [1, 3] removes 3 first,
			// so index 1 still names the same item.
			int[] ro = indexes.OrderByDescending(i => i).ToArray();
			for (int i = 0; i < ro.Length; i++)
			{
				RemoveAt(ro[i]);
			}
		}

		/// <summary>
		/// Hidden from the property grid; reading and setting behave as in the base class.
		/// </summary>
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
			// Gives the linked buttons their first enabled state once the control exists.
			refreshButtons();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			_mousePressed = true;
			// IndexFromPoint returns -1 when no item is under the pointer.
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
			// Runs any transfer armed by an edge strip; a click outside any item then clears the
			// selection.
			transferItems(e.X, e.Y);
			if (!_hasSelected)
			{
				ClearSelected();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.Cursor = this.DefaultCursor;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (this.Items.Count > 0)
			{
				// The edge strips arm only when items exist, at least one is selected and no
				// button is held.
				if (this.SelectedIndices.Count > 0 && !_mousePressed)
				{
					if (_leftListBox != null)
					{
						// The left strip is checked first and returns early, so it wins where the
						// two strips overlap in a very narrow control.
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
					// Outside both strips, both flags and the cursor are reset.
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
				// For these messages, and for a button press while an edge strip is armed, the
				// base OnNotifyMessage is not called.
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
						// While a strip is armed, the press triggers the transfer here and is not
						// passed on, so the list box does not change its selection. LParam carries
						// the client X in its low word and Y in its high word.
						mouseDown((ushort)m.LParam.ToInt32() & 0xFFFF, ((ushort)m.LParam.ToInt32() >> 16) & 0xFFFF);
						return;
					}
					break;

				//disable double click
				case WM_LBUTTONDBLCLK:
					// A double click reaches the base class as a plain button press, so the second
					// click of a double click acts like a single one.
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
			// Full-transfer buttons need at least one item; selected-transfer buttons need at
			// least one selection.
			if (_leftFullTransferButton != null)
				_leftFullTransferButton.Enabled = this.Items.Count > 0;

			if (_rightFullTransferButton != null)
				_rightFullTransferButton.Enabled = this.Items.Count > 0;

			if (_leftTransferButton != null)
				_leftTransferButton.Enabled = SelectedIndices.Count > 0;

			if (_rightTransferButton != null)
				_rightTransferButton.Enabled = SelectedIndices.Count > 0;
		}

		private void mouseDown(int x, int y)
		{
			transferItems(x, y);
		}

		private void refreshSource()
		{
			// DataSource is assigned before ValueMember and DisplayMember are reapplied.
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
					// Only one direction runs; the left flag takes priority, and the flag that
					// fired is cleared.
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

		/// <summary>
		/// Sent through ItemsTransferred once a transfer has finished, naming its direction and the
		/// items sent.
		/// </summary>
		public class TransferredEventArgs : EventArgs
		{
			public LeftRightAlignment Direction { get; private set; }

			/// <summary>
			/// The items that were transferred (including those the target list box already held).
			/// </summary>
			public IReadOnlyList<object> TransferredItems { get; private set; }

			public TransferredEventArgs(LeftRightAlignment direction, IReadOnlyList<object> transferredItems)
			{
				Direction = direction;
				TransferredItems = transferredItems;
			}
		}

		public class TransferringEventArgs : EventArgs
		{
			/// <summary>
			/// The list box the items leave.
			/// </summary>
			public BindingListBox ListBox { get; private set; }

			public LeftRightAlignment Direction { get; private set; }

			/// <summary>
			/// The indexes of the items about to be transferred; handlers may remove some.
			/// </summary>
			public List<int> TransferringIndexes { get; private set; }

			/// <summary>
			/// The list is stored, not copied, so removals a handler makes are seen by
			/// TransferItemsByIndexes.
			/// </summary>
			public TransferringEventArgs(BindingListBox listBox, List<int> transferringIndexes, LeftRightAlignment direction)
			{
				ListBox = listBox;
				TransferringIndexes = transferringIndexes;
				Direction = direction;
			}
		}
	}
}
