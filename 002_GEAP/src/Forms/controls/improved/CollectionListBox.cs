/*
 * Wraps a ListBox with a name label, a text box and Add/Remove buttons so a user can append
 * strings to, and delete entries from, a bound IBindingList. By default the list is a private
 * BindingList<string?>, and BindToList swaps in another list or resets to a fresh one. Typed text
 * is checked by OnValidatingInput, which enables Add, and on click the value passes through
 * ItemAddRequested before it is added. Remove collects the selected indices, lets
 * ItemsRemoveByIndexRequested veto or replace them, then deletes from the end backwards. Selection
 * changes are forwarded as SelectedIndexChanged and SelectedItemChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using GeapCommon.Extensions;
using GeapCommon.FlowModel;
using GeapCommon.Handlers;

namespace GEAP.Controls.Improved
{
    public class CollectionListBox : UserControl
    {
        /// <summary>
        /// The list the ListBox shows; Add and Remove edit this object directly rather than the
        /// ListBox's Items.
        /// </summary>
        protected IBindingList? _bindingList;

        PassToken _userMode;

        private IContainer? components = null;
        private ListBox listBox;
        private SplitContainer scButtons;
        private Label lbName;
        private TextBox txbName;
        private Button bAdd;
        private Button bRemove;

        [Browsable(true), Category("ListBox")]
        public string LabelText { get => lbName.Text; set => lbName.Text = value; }
        [Browsable(true), Category("ListBox")]
        public string InputText { get => txbName.Text; set => txbName.Text = value; }
        [Browsable(true), Category("ListBox")]
        public string AddButtonText { get => bAdd.Text; set => bAdd.Text = value; }
        [Browsable(true), Category("ListBox")]
        public string RemoveButtonText { get => bRemove.Text; set => bRemove.Text = value; }
        [Browsable(true), Category("ListBox")]
        public ContextMenuStrip? ListBoxContextMenuStrip { get => listBox.ContextMenuStrip; set => listBox.ContextMenuStrip = value; }

        protected SelectionMode SelectionMode { get => listBox.SelectionMode; set => listBox.SelectionMode = value; }
        /// <summary>
        /// False when SelectionMode is None; SelectedIndex then reads -1 and ignores writes.
        /// </summary>
        protected bool CanSelectItems => SelectionMode != SelectionMode.None;
        [Browsable(true), Category("ListBox")]
        public int SelectedIndex
        {
            get => !CanSelectItems ? -1 : listBox.SelectedIndex;
            set
            {
                if (!CanSelectItems)
                    return;

                // The value is passed through Clamp with bounds -1 and MaximumIndex before it
                // reaches the ListBox, which is what lets bRemove_Click aim at a position past the
                // shortened list.
                listBox.SelectedIndex = value.Clamp(-1, MaximumIndex);
            }
        }
        [Browsable(false)]
        public object? SelectedItem => listBox.SelectedItem;

        /// <summary>
        /// This is -1 for an empty list, so the clamp range then collapses to -1, meaning no
        /// selection.
        /// </summary>
        internal int MaximumIndex => listBox.Items.Count - 1;

        [Category("ListBox"), Browsable(true)]
        public event ValidatedEventHandler<string?>? ValidatingInput;
        [Browsable(true), Category("ListBox")]
        public event RetrieveValueEventHandler<string?>? ItemAddRequested;
        [Category("ListBox"), Browsable(true)]
        public event HandledEventHandler<IReadOnlyList<int>>? ItemsRemoveByIndexRequested;

        /// <summary>
        /// The default verdict is non-blank text; a ValidatingInput handler receives that verdict,
        /// and whatever it leaves in Validated wins. The sender passed is the inner ListBox.
        /// </summary>
        protected bool OnValidatingInput(string? input)
        {
            bool validated = !String.IsNullOrWhiteSpace(input);

            if (ValidatingInput is null)
                return validated;

            ValidatedEventArgs<string?> validateArgs = new(input, validated);
            ValidatingInput(listBox, validateArgs);
            return validateArgs.Validated;
        }

        [Browsable(true), Category("ListBox")]
        public event EventHandler<int> SelectedIndexChanged = delegate {};
        [Browsable(true),Category("ListBox")]
        public event EventHandler<object?> SelectedItemChanged = delegate {};

        public CollectionListBox()
        {
            // The default list must exist before InitializeComponent, and DataSource can only be
            // set after it, because that is where listBox is created.
            _bindingList = new BindingList<string?>();
            InitializeComponent();
            listBox.DataSource = _bindingList;
        }
        private void lbName_SizeChanged(object? sender, EventArgs e)
        {
            // Skips the move when the text box already starts at the label's right edge.
            if ((lbName.Right - txbName.Location.X) == 0)
                return;

            txbName.Location = new Point(lbName.Right, txbName.Location.Y);
            // Stretches the box to the control's right edge without going negative; with the
            // designer layout, a label ending at 40 in a 144-wide control gives width 104.
            txbName.Width = (ClientSize.Width - txbName.Left).ClampMin(0);
        }

        public void BindToList(IBindingList? list, string? displayMember, string? valueMember = null)
        {
            // Passing null unbinds by going back to a fresh empty BindingList<string?>, leaving
            // DisplayMember and ValueMember as they were.
            if (list is null)
            {
                _bindingList = new BindingList<string?>();
                listBox.DataSource = _bindingList;
                return;
            }

            _bindingList = list;

            listBox.BeginUpdate();
            listBox.DataSource = list;
            // Null members become empty strings, so the ListBox shows each item's ToString().
            listBox.DisplayMember = displayMember ?? "";
            listBox.ValueMember = valueMember ?? "";
            listBox.EndUpdate();
        }
        private void listBox_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // Runs on every change, whether the user caused it or not; Remove stays enabled only
            // while something is selected.
            bRemove.Enabled = (SelectedIndex != -1);

            if (!_userMode)
                return;

            using var _ = TokenMethods.Use(ref _userMode);
            SelectedIndexChanged(sender, SelectedIndex);
            SelectedItemChanged(sender, SelectedItem);
        }
        private void bAdd_Click(object? sender, EventArgs e)
        {
            string? input = txbName.Text;
            if (!OnValidatingInput(input))
                return;


            // The default BindingList<string?> matches here; the control itself never adds to a
            // list of another element type.
            if (_bindingList is ICollection<string?> list)
            {
                if (ItemAddRequested is not null)
                {
                    RetrieveValueEventArgs<string?> args = new(input, false);
                    ItemAddRequested(this, args);
                    // A handler that sets Handled has dealt with the item itself; otherwise its
                    // Value, possibly replaced, is what gets added.
                    if (args.Handled)
                        return;

                    input = args.Value;
                }

                BeginUpdate();
                list.Add(input);
                EndUpdate();
            }
            else
                ItemAddRequested?.Invoke(this, new RetrieveValueEventArgs<string?>(input, false));
        }
        private void bRemove_Click(object? sender, EventArgs e)
        {
            if (listBox.SelectedIndices.Count == 0)
                return;

            // Copied up front because removing items changes SelectedIndices.
            IReadOnlyList<int> inds = listBox.SelectedIndices.Cast<int>().ToList();
            void removeItems()
            {
                BeginUpdate();
                // Descending order keeps the remaining indices valid: for selected {1, 3}, index 3
                // goes first, then 1. Duplicates supplied by a handler are dropped.
                foreach (var i in inds.Distinct().OrderByDescending(i => i))
                    _bindingList?.RemoveAt(i);
                EndUpdate();
            }

            // Taken from the original selection, before a handler can change inds. After removal
            // the setter clamps it, so removing the last of three items (index 2) selects the new
            // last item, index 1.
            int min = inds.Min();
            if (ItemsRemoveByIndexRequested is not null)
            {
                HandledEventArgs<IReadOnlyList<int>> args = new(inds, false);
                ItemsRemoveByIndexRequested(this, args);
                if (args.Handled)
                    return;
                // A null Argument keeps the original indices.
                inds = args.Argument ?? inds;
                removeItems();
            }
            else
                removeItems();

            SelectedIndex = min;
        }
        public void BeginUpdate() => listBox.BeginUpdate();
        public void EndUpdate() => listBox.EndUpdate();

        private void txbName_TextChanged(object? sender, EventArgs e)
        {
            // Add is re-evaluated on each edit, but only while the _userMode token reads true.
            if (!_userMode)
                return;
            using var _ = TokenMethods.Use(ref _userMode);
            bAdd.Enabled = OnValidatingInput(txbName.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top row holds the label with the text box to its right, the Add/Remove split row
        /// sits at y 24, and the list fills the space from y 48 down. Both buttons start disabled
        /// until text or a selection enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox = new System.Windows.Forms.ListBox();
            this.scButtons = new System.Windows.Forms.SplitContainer();
            this.lbName = new System.Windows.Forms.Label();
            this.txbName = new System.Windows.Forms.TextBox();
            this.bAdd = new System.Windows.Forms.Button();
            this.bRemove = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.scButtons)).BeginInit();
            this.scButtons.Panel1.SuspendLayout();
            this.scButtons.Panel2.SuspendLayout();
            this.scButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox
            // 
            this.listBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox.FormattingEnabled = true;
            this.listBox.IntegralHeight = false;
            this.listBox.Location = new System.Drawing.Point(0, 48);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(144, 96);
            this.listBox.TabIndex = 0;
            this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // scButtons
            // 
            this.scButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scButtons.Location = new System.Drawing.Point(0, 24);
            this.scButtons.Name = "scButtons";
            // 
            // scButtons.Panel1
            // 
            this.scButtons.Panel1.Controls.Add(this.bAdd);
            // 
            // scButtons.Panel2
            // 
            this.scButtons.Panel2.Controls.Add(this.bRemove);
            this.scButtons.Size = new System.Drawing.Size(144, 24);
            this.scButtons.SplitterDistance = 72;
            this.scButtons.SplitterWidth = 3;
            this.scButtons.TabIndex = 1;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(2, 3);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(35, 13);
            this.lbName.TabIndex = 2;
            this.lbName.Text = "Name";
            this.lbName.SizeChanged += new System.EventHandler(this.lbName_SizeChanged);
            // 
            // txbName
            // 
            this.txbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txbName.Location = new System.Drawing.Point(40, 0);
            this.txbName.Name = "txbName";
            this.txbName.Size = new System.Drawing.Size(104, 20);
            this.txbName.TabIndex = 3;
            this.txbName.TextChanged += new System.EventHandler(this.txbName_TextChanged);
            // 
            // bAdd
            // 
            this.bAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bAdd.Enabled = false;
            this.bAdd.Location = new System.Drawing.Point(0, 0);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(72, 24);
            this.bAdd.TabIndex = 0;
            this.bAdd.Text = "Add";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // bRemove
            // 
            this.bRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bRemove.Enabled = false;
            this.bRemove.Location = new System.Drawing.Point(0, 0);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(69, 24);
            this.bRemove.TabIndex = 1;
            this.bRemove.Text = "Remove";
            this.bRemove.UseVisualStyleBackColor = true;
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // CollectionListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txbName);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.scButtons);
            this.Controls.Add(this.listBox);
            this.Name = "CollectionListBox";
            this.Size = new System.Drawing.Size(144, 144);
            this.scButtons.Panel1.ResumeLayout(false);
            this.scButtons.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scButtons)).EndInit();
            this.scButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
