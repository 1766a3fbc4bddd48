/*
 * Shows a set of formatted tables in a dialog, with one tool strip button per table, the selected
 * table bound to a DataFrameView grid, and tools for pinning the first column, hiding columns,
 * sorting and exporting to tab-separated text. Derived classes supply the tables, their names and
 * the export name through the virtual DataTables, TableNames and GetCurrentID members, then call
 * InitializeTables, which rebuilds the buttons and selects the first one. Clicking a button runs
 * ClickTableButton, which maps the button's position among the table buttons to a table index,
 * rebinds the grid, raises SelectedTableChanged and calls refreshContents to rebuild the hide/show
 * menus. The pin state, column visibility and the remembered sort choice are state that these
 * handlers read and change, and a sort is applied to every table at once.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using GeapCommon.Extensions;
using GeapSDK.Language;
using GEAP.Controls.External;
using GEAP.Controls.Improved;
using GEAP.InternalOptions;
using GEAP.StaticMethods.Locals;
using GEAP.Forms.Dialog.DiffExp;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.DataFrames;
using GeapSDK.Data;

namespace GEAP.Forms.Dialog
{
    /// <summary>
    /// The virtual members below default to no tables, so a plain instance shows an empty grid
    /// until a subclass overrides them.
    /// </summary>
    internal class FullTableDialog : Form, IDocProvider
    {
        /// <summary>
        /// Direction of the last sort accepted in the sort dialog, passed back to it as the default
        /// next time.
        /// </summary>
        private bool _sortedDescending;

        /// <summary>
        /// Header texts of the grid columns when the hide/show menus were last built;
        /// refreshContents skips the rebuild while the headers match. Because this starts empty,
        /// the first refresh with columns always builds the menus.
        /// </summary>
        private string[] _lastColNames = new string[0];
        /// <summary>
        /// Column of the last accepted sort, preselected in the sort dialog; it starts at "ID", the
        /// first entry that dialog lists.
        /// </summary>
        private string _sortedColumn = "ID";

        /// <summary>
        /// Event for when the Selected table changes
        /// </summary>
        protected event EventHandler<IFormattedTable> SelectedTableChanged = delegate { };

        /* ##### PROPERTIES ##### */
        /// <summary>
        /// Gets the List of tables to be shown.
        /// </summary>
        /// <value>The selected data frames.</value>
        protected virtual IEnumerable<IFormattedTable> DataTables { get; } = Enumerable.Empty<DataFrame>();

        /// <summary>
        /// Gets the currently selected ID.
        /// </summary>
        /// <value>The current identifier.</value>
        protected virtual string GetCurrentID { get; } = "table";

        /// <summary>
        /// Gets the currently selected Name.
        /// </summary>
        /// <value>The current identifier.</value>
        protected virtual string GetCurrentName { get; } = "Table";

        /// <summary>
        /// Gets the currently selected table index. IF the selected Index
        /// is different than the actual table index, a refresh will be forced.
        /// </summary>
        /// <value>This property's value.</value>
        protected int SelectedTableIndex { get; private set; } = -1;

        /// <summary>
        /// Gets the names of the tables.
        /// </summary>
        /// <value>The names of the tables.</value>
        protected virtual IEnumerable<string> TableNames { get; } = Enumerable.Empty<string>();

        /* ##### CONSTRUCTOR ##### */
        public FullTableDialog()
        {
            InitializeComponent();

            DoubleBuffered = true;
            
            //Determine double-buffering.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // The grid's column events are forwarded to the virtual OnColumnAdded and
            // OnColumnRemoved hooks, which do nothing here, so subclasses can react to them.
            dataFrameView.ColumnAdded += columnAdded;
            dataFrameView.ColumnRemoved += columnRemoved;
        }

        /* ##### PUBLIC METHODS ##### */

        /// <summary>
        /// Gets the documentation of this form
        /// </summary>
        /// <value>The documentation.</value>
        public DocControl PrimaryDocumentation => docControlDlg;

        /// <summary>
        /// Gets or sets the selected formatted table.
        /// </summary>
        /// <value>The selected table.</value>
        protected virtual IFormattedTable CurrentTable { get; set; }

        /// <summary>
        /// Gets a value indicating whether the current table 
        /// is set and it has any columns.
        /// </summary>
        /// <value><c>true</c> if the current table has columns; otherwise, <c>false</c>.</value>
        protected bool CurrentTableHasColumns =>
            HasCurrentTable && CurrentTable.ColumnCount != 0;

        /// <summary>
        /// Gets a value indicating whether this instance has current table.
        /// </summary>
        /// <value><c>true</c> if this instance has current table; otherwise, <c>false</c>.</value>
        protected bool HasCurrentTable => CurrentTable != null;

        /// <summary>
        /// Gets all DocControl bodies available in this form.
        /// </summary>
        /// <returns>A collection of all DocControl bodies containing the form's documentation.</returns>
        public virtual IEnumerable<DocControl> GetDocumentations()
        {
            // Yields only the dialog's own DocControl; subclasses override this to yield more.
            yield return PrimaryDocumentation;
        }

        /// <summary>
        /// Performs all table initializations. Usually this can be called
        /// after processing some tables and wanting to show the results
        /// on this dialog or a inherited one.
        /// </summary>
        internal virtual void InitializeTables()
        {
            // TableNames is read into a local once. With no names the method returns before
            // clearing, so any existing buttons and the current binding stay as they are.
            IEnumerable<string> tableNames = TableNames;

            if (!tableNames.Any())
                return;

            ClearToolStripItems();

            // Adds one button per name, in TableNames order. A button's position later selects the
            // table at the same position in DataTables, so both sequences must line up.
            AddTableToolStripButtons(tableNames.Select(name => new ToolStripButton(name)));

            // Simulates a click on the first table button so that the first table is bound and the
            // menus are built. If no button is found, the type test in the ItemClicked handler
            // fails and nothing is selected.
            tspResultsButtons_ItemClicked(tspResults, new ToolStripItemClickedEventArgs(GetTableSelectButtons()
                                                                                           .FirstOrDefault()));
        }

        /* ##### PROTECTED METHODS ##### */

        /// <summary>
        /// Gets the owner control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>Control.</returns>
        protected static Control getOwnerControl(object sender)
        {
            // Walks from a clicked menu item to the control its context menu was opened on. The
            // InheritableContextMenuStrip case is tested first so that its LastSourceControl is
            // used when it applies.
            if (sender is ToolStripMenuItem tsmi)
            {
                if (tsmi.Owner is InheritableContextMenuStrip icms)
                    return icms.LastSourceControl;

                if (tsmi.Owner is ContextMenuStrip cms)
                    return cms.SourceControl;

                // Items in a nested submenu recurse through the item that opened their drop-down
                // until a context menu is reached; anything else yields null.
                if (tsmi.Owner is ToolStripDropDownMenu tsddm &&
                    tsddm.OwnerItem != null)
                {
                    return getOwnerControl(tsddm.OwnerItem);
                }
            }
            else if (sender is ContextMenuStrip cms)
                return cms.SourceControl;

            return null;
        }

        /// <summary>
        /// Adds the table tool strip buttons.
        /// </summary>
        /// <param name="buttons">The buttons.</param>
        protected void AddTableToolStripButtons(IEnumerable<ToolStripButton> buttons)
        {
            // Layout is suspended so that adding many buttons lays out the strip only once.
            tspResults.SuspendLayout();

            foreach (var tsb in buttons)
            {
                tspResults.Items.Add(tsb);
            }

            tspResults.ResumeLayout();
        }

        /// <summary>
        /// Clears the tool strip items.
        /// </summary>
        protected void ClearToolStripItems()
        {
            // ToList copies the buttons first, because removing items from Items while the lazy
            // OfType sequence is still being enumerated would invalidate the enumerator.
            foreach (var tsb in GetTableSelectButtons().ToList())
            {
                tspResults.Items.Remove(tsb);
            }
        }

        /// <summary>
        /// Clicks the table button.
        /// </summary>
        /// <param name="btn">The BTN.</param>
        protected void ClickTableButton(ToolStripButton btn)
        {
            // A null or unknown button, or an index with no table behind it, leaves the selection
            // unchanged.
            if (btn == null)
                return;

            // The index is the button's position among the table buttons; for example, the third
            // button selects GetTableAt(2).
            var index = GetTableSelectButtons().FirstIndexOf(btn);

            if (index == -1)
                return;

            var selectedTable = GetTableAt(index);

            if (selectedTable == null)
                return;

            // Re-clicking the selected button does nothing, but a different table object at the
            // same index still causes a rebind.
            if (SelectedTableIndex == index && CurrentTable == selectedTable)
                return;

            // Only the clicked button ends up checked.
            foreach (var tsb in GetTableSelectButtons())
            {
                tsb.Checked = (btn == tsb);
            }

            // The pin is turned off before rebinding and restored after refreshContents. When the
            // pin was on, this off/on pair fires tsbPin_CheckedChanged twice, so freezing is
            // dropped for the old columns and applied again to the new first column.
            bool originalChecked = tsbPin.Checked;

            tsbPin.Checked = false;

            CurrentTable = selectedTable;

            // Binding happens before SelectedTableIndex is updated and the event is raised, so
            // handlers and refreshContents see the new grid columns.
            dataFrameView.BindToSource(CurrentTable);

            SelectedTableIndex = index;

            OnSelectedTableChanged(CurrentTable);

            refreshContents();

            tsbPin.Checked = originalChecked;
        }

        /// <summary>
        /// Gets the table at the given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>IFormattedTable.</returns>
        protected virtual IFormattedTable GetTableAt(int index)
        {
            // ElementAtOrDefault gives null for an index past the end, which ClickTableButton
            // treats as having no table.
            return DataTables.ElementAtOrDefault(index);
        }

        /// <summary>
        /// Gets a complementary description of a table identified by it's index.
        /// Must be overriden by children classes to customize its return value according to its needs.
        /// </summary>
        /// <param name="tindex">The index of the table.</param>
        /// <returns><para><see langword="string"/> : </para>The description string.</returns>
        protected virtual string GetTableDescription(int tindex)
        {
            // Returns an empty string by default; exportAllTablesToolStripMenuItem_Click passes
            // this text along with each table it offers for export.
            return "";
        }

        /// <summary>
        /// Gets the tool strip buttons.
        /// </summary>
        /// <returns>IEnumerable&lt;ToolStripButton&gt;.</returns>
        protected virtual IEnumerable<ToolStripButton> GetTableSelectButtons()
        {
            // Every ToolStripButton in tspResults counts as a table button, in strip order;
            // ClickTableButton and ClearToolStripItems rely on that order.
            return tspResults.Items.OfType<ToolStripButton>();
        }

        /// <summary>
        /// Raises the <see cref="DataGridView.ColumnAdded"/> event.
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
        }

        /// <summary>
        /// RaiSES the <see cref="DataGridView.ColumnRemoved"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DataGridViewColumnEventArgs"/> that contains the event data.</param>
        protected virtual void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
        }

        /// <summary>
        /// Raises the <see cref="SelectedTableChanged" /> event.
        /// </summary>
        /// <param name="currentTable">The current table.</param>
        protected virtual void OnSelectedTableChanged(IFormattedTable currentTable)
        {
            // The grid, not the form, is passed as the sender. The field initializer's empty
            // delegate means the event can be raised when it has no subscribers.
            SelectedTableChanged(dataFrameView, currentTable);
        }

        /// <summary>
        /// Handles tooltip setting for cells.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnTableCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // Only double values are reformatted. A selected cell shows the value with the default
            // format provider and no format string, while unselected cells use the configured
            // numeric format. Setting FormattingApplied stops the grid from formatting the value
            // again.
            if (e.Value is double d)
            {
                e.Value = dataFrameView.IsCellSelected(e.RowIndex, e.ColumnIndex)
                              ? d.ToString(CultureOptions.DefaultFormatProvider)
                              : d.ToString(CultureOptions.NumericStringFormat, CultureOptions.DefaultFormatProvider);
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Called when [results update].
        /// </summary>
        protected virtual void refreshContents()
        {
            // Removes every drop-down entry after the first two, which are the "all" item and its
            // separator set up in InitializeComponent. Removed entries are disposed because they
            // are not reused.
            void clearAlmostAllToolStripItems(ToolStripItemCollection tspcoll)
            {
                while (tspcoll.Count > 2)
                {
                    var element = tspcoll[2];
                    tspcoll.RemoveAt(2);
                    if (!element.IsDisposed)
                        element.Dispose();
                }
            }

            void addRangeToolStripItems(ToolStripItemCollection tspcoll, IEnumerable<string> dfcols)
            {
                foreach (var c in dfcols)
                {
                    var smi = new ToolStripMenuItem(c)
                    {
                        CheckOnClick = true,
                        Checked = true
                    };

                    // Each column entry finds its grid column by header text; the first column
                    // with a matching header is the one that gets toggled.
                    smi.CheckedChanged += (sender, m) =>
                    {
                        if (sender is ToolStripMenuItem tsb &&
                            dataFrameView.Columns.Cast<DataGridViewColumn>()
                                         .FirstOrDefault(col => col.HeaderText.Equals(tsb.Text)) is DataGridViewColumn tsbCells)
                        {
                            // A frozen column is unfrozen and the pin is cleared before the column
                            // is shown or hidden, so the pin button reflects that freezing was
                            // dropped.
                            if (tsbCells.Frozen)
                            {
                                tsbPin.Checked = false;
                                tsbCells.Frozen = false;
                            }

                            tsbCells.Visible = tsb.Checked;
                        }
                    };

                    tspcoll.Add(smi);
                }
            }

            // Menus are built only when a table is bound and the grid has columns; otherwise the
            // hide/show button is hidden.
            if (HasCurrentTable && dataFrameView.Columns.Count != 0)
            {
                tsbHideShow.Visible = true;

                var ccolNames = dataFrameView.Columns.Cast<DataGridViewColumn>().Select(col => col.HeaderText).ToArray();

                // If the headers are the same as last time, the menus already match and the
                // rebuild is skipped.
                if (_lastColNames.SequenceEqual(ccolNames))
                    return;

                IReadOnlyList<string> numericCols = Array.Empty<string>();
                IReadOnlyList<string> attributeCols = Array.Empty<string>();

                // A DataFrame splits its columns into value and attribute names, and a
                // ValuesMatrixTable contributes only value columns. Any other table type leaves
                // both lists empty.
                switch (CurrentTable)
                {
                    case DataFrame df:
                        numericCols = df.ValueColNames;
                        attributeCols = df.AttributeColNames;
                        break;
                    case ValuesMatrixTable vmt:
                        numericCols = vmt.ColumnNames;
                        break;
                }

                clearAlmostAllToolStripItems(hideNumericColumnsToolStripMenuItem.DropDownItems);
                clearAlmostAllToolStripItems(hideAttributeColumnsToolStripMenuItem.DropDownItems);

                // The numeric submenu is hidden when there are no value columns; the attribute
                // submenu always gets at least the first grid column.
                hideNumericColumnsToolStripMenuItem.Visible = numericCols.Count != 0;

                addRangeToolStripItems(hideNumericColumnsToolStripMenuItem.DropDownItems, numericCols);
                // The first grid column's header leads the attribute list, and Distinct drops it
                // if it is also an attribute name. For example, first header ID with attributes ID
                // and Group gives the entries ID and Group.
                addRangeToolStripItems(hideAttributeColumnsToolStripMenuItem.DropDownItems,
                    new [] {dataFrameView.Columns[0].HeaderText}.Concat(attributeCols).Distinct());

                // Update caches.
                _lastColNames = ccolNames;
            }
            else
                tsbHideShow.Visible = false;
        }

        /* ##### PRIVATE METHODS ##### */
        private static Action<string> getSaveTableHandler(IFormattedTable table, IFormatProvider provider)
        {
            // Builds the save action for one table without writing anything. cols and rowsData are
            // lazy, so values are read from the table only when the returned action runs.
            IEnumerable<string> cols = table.ColumnNames;
            
            // When the table has row names, "ID" heads the header row and each row starts with its
            // name, which keeps header and data columns aligned.
            if (!table.RowNames.IsNullOrEmpty())
                cols = cols.IncludeBefore("ID");

            var rowsData = GeapCommon.Extensions.Collections.Range(0, table.RowCount).Select(i =>
            {
                IEnumerable<string> iterateValues()
                {
                    if (!table.RowNames.IsNullOrEmpty())
                        yield return table.RowNames[i];

                    for (int j = 0; j < table.ColumnCount; j++)
                    {
                        // Values are formatted with the provider passed to getSaveTableHandler,
                        // not with the current thread's culture.
                        yield return table.GetFormattedValue(i, j, provider);
                    }
                }

                return iterateValues();
            });

            void doSave(string outputFile)
            {
                // FileMode.Create overwrites an existing file, and FileShare.Read lets others read
                // it while it is being written. Encoding.UTF8 makes the writer emit a byte-order
                // mark.
                using var fs = new FileStream(outputFile, FileMode.Create, FileAccess.Write, FileShare.Read);
                using var writer = new StreamWriter(fs, Encoding.UTF8);

                // Writes the header line, then one line per row, all tab-separated.
                writer.WriteLine(string.Join("\t", cols));

                foreach (IEnumerable<string> values in rowsData)
                {
                    writer.WriteLine(string.Join("\t", values));
                }
            }

            return doSave;
        }

        /// <summary>
        /// Turns a display name into a file name by keeping only letters, digits and whitespace,
        /// then appending .txt. For example, "Table 1 (raw)" becomes "Table 1 raw.txt", and a name
        /// with none of those characters gives just ".txt".
        /// </summary>
        private static string name2ID(string name)
        {
            return new string(name.Where(c => char.IsLetterOrDigit(c) || char.IsWhiteSpace(c)).ToArray()) + ".txt";
        }
       
        private void allAttributeColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles every attribute column entry except the "all" item itself; checkAllItems
            // decides the direction.
            checkAllItems(hideAttributeColumnsToolStripMenuItem, allAttributeColumnsToolStripMenuItem);
        }

        private void allNumericColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkAllItems(hideNumericColumnsToolStripMenuItem, allNumericColumnsToolStripMenuItem);
        }
        
        /// <summary>
        /// Exports the grid as shown, meaning its displayed columns and cell values, rather than
        /// the underlying table. Both the split button's main click and the export-current-table
        /// menu item are wired here.
        /// </summary>
        private void bExport_Click(object sender, EventArgs e)
        {
            if (!HasCurrentTable)
                return;

            //Prepare the search path
            using var sfd = new SaveFileDialog
            {
                RestoreDirectory = true,
                Filter = LanguageManaging.Eng("Arquivos de Texto", "Text Files") + "|*.txt",
                FileName = name2ID(GetCurrentID)
            };

            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            //Take snapshot of data to export
            string filePath = sfd.FileName;
            IEnumerable<string> cols = dataFrameView.DisplayedColNames;
            var rowsData = dataFrameView.GetDisplayedCellValuesEnumerable();

            // The writing runs as WaitWindow work, and that window is shown modally by the
            // ShowDialog call below.
            using var wrapper = new WaitWindow();
            wrapper.AddWork(args =>
            {
                // Setting the invariant culture on the thread running the work keeps any
                // culture-dependent formatting done during writing independent of the user's
                // locale.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                using var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Read);
                using var writer = new StreamWriter(fs, Encoding.UTF8);

                writer.WriteLine(string.Join("\t", cols));
               
                foreach (IEnumerable<string> values in rowsData)
                {
                    writer.WriteLine(string.Join("\t", values));
                }

                return DialogResult.OK;
            });

            wrapper.ShowDialog();
        }

        /// <summary>
        /// Sets the check state of every menu entry under src except firstItem; OfType skips
        /// separators. When checkAll is null the direction is a vote: each checked entry counts +1
        /// and each unchecked entry -1, and all are checked when the sum is at most zero. For
        /// example, 3 checked and 1 unchecked sums to 2, so all are unchecked; 2 and 2 sums to 0,
        /// so all are checked.
        /// </summary>
        private void checkAllItems(ToolStripMenuItem src, ToolStripMenuItem firstItem, bool? checkAll = null)
        {
            if (!src.HasDropDownItems)
                return;

            var elements = src.DropDownItems
                              .OfType<ToolStripMenuItem>()
                              .Where(btn => !btn.Equals(firstItem));

            bool check = checkAll ?? (elements.Sum(btn => btn.Checked ? 1 : -1) <= 0);

            // Each Checked change fires that column entry's handler, which shows or hides its grid
            // column, so the changes are bracketed by BeginUpdate and EndUpdate.
            dataFrameView.BeginUpdate();

            foreach (var element in elements)
            {
                element.Checked = check;
            }

            dataFrameView.EndUpdate();
        }

        private void cmsExportTables_Opening(object sender, CancelEventArgs e)
        {
            // Exporting all tables is offered only when there are two or more tables.
            exportAllTablesToolStripMenuItem.Enabled = DataTables.HasAtLeast(2);
        }

        private void columnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            OnColumnAdded(e);
        }

        private void columnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            OnColumnRemoved(e);
        }

        private void CursorMoveMode_CheckedChanged(object sender, EventArgs e)
        {
            // Makes the three cursor-mode buttons behave as a radio group, where checking one
            // unchecks the other two.
            if (sender is ToolStripButton tsb && tsb.Checked)
            {
                foreach (ToolStripButton otsb in new[] { tsbCellSelect, tsbGrab, tsbTextSelect })
                {
                    if (otsb != tsb)
                        otsb.Checked = false;
                }
            }
        }

        private void CursorMoveMode_Click(object sender, EventArgs e)
        {
            // Clicking an unchecked mode button checks it, while clicking the checked one leaves
            // it checked, so one mode stays selected.
            if (sender is ToolStripButton tsb && !tsb.Checked)
                tsb.Checked = true;
        }

        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have a row or column index of -1 and keep the grid's own formatting.
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
                OnTableCellFormatting(e);
        }

        private void exportAllTablesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Every table is queued as an export promise with its name, a file name from
                // name2ID, a save action and a description; nothing is written until the user
                // confirms.
                using var msd = new MultiSaveDialog(this);
                int i = 0;

                foreach (IFormattedTable ft in DataTables)
                {
                    // Names are matched to tables by position. A table with no name at its index
                    // is called "Table" followed by the index, for example "Table3".
                    string tableName = TableNames.ElementAtOrDefault(i) ?? ("Table" + i);
                    string tableID = name2ID(tableName);

                    msd.AddExportPromise(tableName, tableID, getSaveTableHandler(ft, CultureOptions.DefaultFormatProvider), GetTableDescription(i));
                    ++i;
                }

                if (msd.ShowMultiSaveDialog() == DialogResult.OK)
                {
                    msd.SaveSelectedFilesAsync();
                }
            }
            catch (Exception ex)
            {
                // Failures while building or showing the dialog are reported to the user rather
                // than propagated.
                LocalMethods.ShowGenericError(ex);
            }
        }

        private void showAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forces every numeric and attribute column entry to checked, which shows all of those
            // columns.
            checkAllItems(hideNumericColumnsToolStripMenuItem, allNumericColumnsToolStripMenuItem, true);
            checkAllItems(hideAttributeColumnsToolStripMenuItem, allAttributeColumnsToolStripMenuItem, true);
        }

        private void tsbHideViewColumn_Click(object sender, EventArgs e)
        {
        }

        private void tsbPin_CheckedChanged(object sender, EventArgs e)
        {
            // The grid freezes its first column while the pin is on.
            dataFrameView.FreezeFirstColumn = tsbPin.Checked;
        }

        private void tsbSort_Click(object sender, EventArgs e)
        {
            // Sorting needs a bound table that has columns.
            if (!CurrentTableHasColumns)
                return;

            // The sort dialog lists "ID" followed by the current table's columns, preselecting the
            // last accepted choice and direction.
            using var scd = new SortColumnsDialog(new[] { "ID" }.Concat(CurrentTable.ColumnNames).ToArray(), _sortedColumn, _sortedDescending);
            if (scd.ShowDialog() != DialogResult.OK)
                return;

            // The choice is stored before sorting, so the next sort dialog preselects it.
            _sortedColumn = scd.SelectedColumn;
            _sortedDescending = scd.DescendingOrder;

            using (var wrapper = new WaitWindow())
            {
                wrapper.AddWork(args =>
                {
                    // Every table is sorted by the same column name, not only the displayed one;
                    // null entries and other table types are skipped.
                    foreach (var table in DataTables)
                    {
                        switch (table)
                        {
                            case null:
                                continue;
                            case DataFrame df:
                                df.SortRowsByColumn(_sortedColumn, _sortedDescending);
                                continue;
                            case ValuesMatrixTable vmt:
                                vmt.SortRowsByColumn(_sortedColumn, _sortedDescending);
                                continue;
                        }
                    }

                    return DialogResult.OK;
                });

                wrapper.ShowDialog();

                // The grid rows are refreshed after the WaitWindow closes so that the bound
                // table's new order is shown.
                dataFrameView.RefreshRows();
            }
        }

        private void tspResultsButtons_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only button clicks select a table; other strip items and a null item are ignored.
            if (!(e.ClickedItem is ToolStripButton tspButton))
                return;

            ClickTableButton(tspButton);
        }

        /* ##### DESIGNER ##### */
        private IContainer components;
        protected Button bClose;
        /// <summary>
        /// Strip holding one button per table, in the same order as DataTables.
        /// </summary>
        protected InheritableToolStrip tspResults;
        /// <summary>
        /// Vertical strip with the pin, hide/show, sort and cursor-mode tools.
        /// </summary>
        protected InheritableToolStrip toolStrip;
        protected ToolStripButton tsbSort;
        protected ToolStripButton tsbPin;
        protected ToolStripButton tsbCellSelect;
        protected ToolStripButton tsbGrab;
        protected ToolStripButton tsbTextSelect;
        /// <summary>
        /// Opens cmsShowHideColumns, whose numeric and attribute submenus are rebuilt by
        /// refreshContents.
        /// </summary>
        protected ToolStripDropDownButton tsbHideShow;
        protected SplitButton bExport;
        /// <summary>
        /// Grid bound to CurrentTable by ClickTableButton.
        /// </summary>
        protected DataFrameView dataFrameView;
        protected SplitContainer splitContainer;
        private ContextMenuStrip cmsShowHideColumns;
        private ToolStripMenuItem hideNumericColumnsToolStripMenuItem;
        private ToolStripMenuItem allNumericColumnsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorHideAllNumCols;
        private ToolStripMenuItem hideAttributeColumnsToolStripMenuItem;
        private ToolStripMenuItem allAttributeColumnsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorHideAllAttrCols;
        private ToolStripSeparator toolStripSeparatorShowHideCols;
        private ToolStripMenuItem showAllToolStripMenuItem;
        protected DocControl docControlDlg;
        private ContextMenuStrip cmsExportTables;
        private ToolStripMenuItem exportCurrentTableToolStripMenuItem;
        private ToolStripMenuItem exportAllTablesToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menus and the DocControl created with it in
            // InitializeComponent.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FullTableDialog));
            splitContainer = new SplitContainer();
            dataFrameView = new DataFrameView();
            bExport = new SplitButton();
            cmsExportTables = new ContextMenuStrip(components);
            exportCurrentTableToolStripMenuItem = new ToolStripMenuItem();
            exportAllTablesToolStripMenuItem = new ToolStripMenuItem();
            toolStrip = new InheritableToolStrip();
            tsbPin = new ToolStripButton();
            tsbHideShow = new ToolStripDropDownButton();
            cmsShowHideColumns = new ContextMenuStrip(components);
            hideNumericColumnsToolStripMenuItem = new ToolStripMenuItem();
            allNumericColumnsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparatorHideAllNumCols = new ToolStripSeparator();
            hideAttributeColumnsToolStripMenuItem = new ToolStripMenuItem();
            allAttributeColumnsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparatorHideAllAttrCols = new ToolStripSeparator();
            toolStripSeparatorShowHideCols = new ToolStripSeparator();
            showAllToolStripMenuItem = new ToolStripMenuItem();
            tsbSort = new ToolStripButton();
            tsbCellSelect = new ToolStripButton();
            tsbGrab = new ToolStripButton();
            tsbTextSelect = new ToolStripButton();
            bClose = new Button();
            tspResults = new InheritableToolStrip();
            docControlDlg = new DocControl(components);
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.SuspendLayout();
            cmsExportTables.SuspendLayout();
            toolStrip.SuspendLayout();
            cmsShowHideColumns.SuspendLayout();
            ((ISupportInitialize)docControlDlg).BeginInit();
            SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(splitContainer, "splitContainer");
            splitContainer.FixedPanel = FixedPanel.Panel2;
            splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            resources.ApplyResources(splitContainer.Panel1, "splitContainer.Panel1");
            splitContainer.Panel1.Controls.Add(dataFrameView);
            splitContainer.Panel1.Controls.Add(bExport);
            splitContainer.Panel1.Controls.Add(toolStrip);
            // 
            // splitContainer.Panel2
            // 
            resources.ApplyResources(splitContainer.Panel2, "splitContainer.Panel2");
            // 
            // dataFrameView
            // 
            resources.ApplyResources(dataFrameView, "dataFrameView");
            dataFrameView.AttributesColor = Color.FromArgb(64, 0, 64);
            dataFrameView.BackColor = SystemColors.Window;
            dataFrameView.BorderStyle = BorderStyle.FixedSingle;
            dataFrameView.GridSelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            dataFrameView.Name = "dataFrameView";
            dataFrameView.PreserveColumnsDisplayedOrder = true;
            dataFrameView.CellFormatting += dataGridView_CellFormatting;
            // 
            // bExport
            // 
            resources.ApplyResources(bExport, "bExport");
            bExport.ContextMenuStrip = cmsExportTables;
            bExport.Name = "bExport";
            bExport.SecondaryImage = GEAP.Properties.Resources.ExportIconSmall;
            bExport.UseVisualStyleBackColor = true;
            bExport.ButtonClick += bExport_Click;
            // 
            // cmsExportTables
            // 
            resources.ApplyResources(cmsExportTables, "cmsExportTables");
            cmsExportTables.Items.AddRange(new ToolStripItem[] {
                exportCurrentTableToolStripMenuItem,
                exportAllTablesToolStripMenuItem});
            cmsExportTables.Name = "cmsExportTables";
            cmsExportTables.Opening += cmsExportTables_Opening;
            // 
            // exportCurrentTableToolStripMenuItem
            // 
            resources.ApplyResources(exportCurrentTableToolStripMenuItem, "exportCurrentTableToolStripMenuItem");
            exportCurrentTableToolStripMenuItem.Name = "exportCurrentTableToolStripMenuItem";
            exportCurrentTableToolStripMenuItem.Click += bExport_Click;
            // 
            // exportAllTablesToolStripMenuItem
            // 
            resources.ApplyResources(exportAllTablesToolStripMenuItem, "exportAllTablesToolStripMenuItem");
            exportAllTablesToolStripMenuItem.Name = "exportAllTablesToolStripMenuItem";
            exportAllTablesToolStripMenuItem.Click += exportAllTablesToolStripMenuItem_Click;
            // 
            // toolStrip
            // 
            resources.ApplyResources(toolStrip, "toolStrip");
            toolStrip.AllowItemReorder = true;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] {
                tsbPin,
                tsbHideShow,
                tsbSort,
                tsbCellSelect,
                tsbGrab,
                tsbTextSelect});
            toolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            toolStrip.Name = "toolStrip";
            toolStrip.RenderMode = ToolStripRenderMode.System;
            // 
            // tsbPin
            // 
            resources.ApplyResources(tsbPin, "tsbPin");
            tsbPin.CheckOnClick = true;
            tsbPin.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPin.Image = GEAP.Properties.Resources.Pin;
            tsbPin.Margin = new Padding(0, 0, 0, 8);
            tsbPin.Name = "tsbPin";
            tsbPin.CheckedChanged += tsbPin_CheckedChanged;
            // 
            // tsbHideShow
            // 
            resources.ApplyResources(tsbHideShow, "tsbHideShow");
            tsbHideShow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbHideShow.DropDown = cmsShowHideColumns;
            tsbHideShow.Image = GEAP.Properties.Resources.ColumnShowHide;
            tsbHideShow.Margin = new Padding(0, 0, 0, 8);
            tsbHideShow.Name = "tsbHideShow";
            tsbHideShow.ShowDropDownArrow = false;
            // 
            // cmsShowHideColumns
            // 
            resources.ApplyResources(cmsShowHideColumns, "cmsShowHideColumns");
            cmsShowHideColumns.Items.AddRange(new ToolStripItem[] {
                hideNumericColumnsToolStripMenuItem,
                hideAttributeColumnsToolStripMenuItem,
                toolStripSeparatorShowHideCols,
                showAllToolStripMenuItem});
            cmsShowHideColumns.Name = "cmsShowHideColumns";
            // 
            // hideNumericColumnsToolStripMenuItem
            // 
            resources.ApplyResources(hideNumericColumnsToolStripMenuItem, "hideNumericColumnsToolStripMenuItem");
            hideNumericColumnsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                allNumericColumnsToolStripMenuItem,
                toolStripSeparatorHideAllNumCols});
            hideNumericColumnsToolStripMenuItem.Name = "hideNumericColumnsToolStripMenuItem";
            // 
            // allNumericColumnsToolStripMenuItem
            // 
            resources.ApplyResources(allNumericColumnsToolStripMenuItem, "allNumericColumnsToolStripMenuItem");
            allNumericColumnsToolStripMenuItem.Name = "allNumericColumnsToolStripMenuItem";
            allNumericColumnsToolStripMenuItem.Click += allNumericColumnsToolStripMenuItem_Click;
            // 
            // toolStripSeparatorHideAllNumCols
            // 
            resources.ApplyResources(toolStripSeparatorHideAllNumCols, "toolStripSeparatorHideAllNumCols");
            toolStripSeparatorHideAllNumCols.Name = "toolStripSeparatorHideAllNumCols";
            // 
            // hideAttributeColumnsToolStripMenuItem
            // 
            resources.ApplyResources(hideAttributeColumnsToolStripMenuItem, "hideAttributeColumnsToolStripMenuItem");
            hideAttributeColumnsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                allAttributeColumnsToolStripMenuItem,
                toolStripSeparatorHideAllAttrCols});
            hideAttributeColumnsToolStripMenuItem.Name = "hideAttributeColumnsToolStripMenuItem";
            // 
            // allAttributeColumnsToolStripMenuItem
            // 
            resources.ApplyResources(allAttributeColumnsToolStripMenuItem, "allAttributeColumnsToolStripMenuItem");
            allAttributeColumnsToolStripMenuItem.Name = "allAttributeColumnsToolStripMenuItem";
            allAttributeColumnsToolStripMenuItem.Click += allAttributeColumnsToolStripMenuItem_Click;
            // 
            // toolStripSeparatorHideAllAttrCols
            // 
            resources.ApplyResources(toolStripSeparatorHideAllAttrCols, "toolStripSeparatorHideAllAttrCols");
            toolStripSeparatorHideAllAttrCols.Name = "toolStripSeparatorHideAllAttrCols";
            // 
            // toolStripSeparatorShowHideCols
            // 
            resources.ApplyResources(toolStripSeparatorShowHideCols, "toolStripSeparatorShowHideCols");
            toolStripSeparatorShowHideCols.Name = "toolStripSeparatorShowHideCols";
            // 
            // showAllToolStripMenuItem
            // 
            resources.ApplyResources(showAllToolStripMenuItem, "showAllToolStripMenuItem");
            showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
            showAllToolStripMenuItem.Click += showAllToolStripMenuItem_Click;
            // 
            // tsbSort
            // 
            resources.ApplyResources(tsbSort, "tsbSort");
            tsbSort.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSort.Image = GEAP.Properties.Resources.Sort;
            tsbSort.Margin = new Padding(0, 0, 0, 8);
            tsbSort.Name = "tsbSort";
            tsbSort.Click += tsbSort_Click;
            // 
            // tsbCellSelect
            // 
            resources.ApplyResources(tsbCellSelect, "tsbCellSelect");
            tsbCellSelect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbCellSelect.Image = GEAP.Properties.Resources.Cursor;
            tsbCellSelect.Margin = new Padding(0, 60, 0, 0);
            tsbCellSelect.Name = "tsbCellSelect";
            tsbCellSelect.CheckedChanged += CursorMoveMode_CheckedChanged;
            tsbCellSelect.Click += CursorMoveMode_Click;
            // 
            // tsbGrab
            // 
            resources.ApplyResources(tsbGrab, "tsbGrab");
            tsbGrab.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbGrab.Image = GEAP.Properties.Resources.GrabHand;
            tsbGrab.Margin = new Padding(0);
            tsbGrab.Name = "tsbGrab";
            tsbGrab.CheckedChanged += CursorMoveMode_CheckedChanged;
            tsbGrab.Click += CursorMoveMode_Click;
            // 
            // tsbTextSelect
            // 
            resources.ApplyResources(tsbTextSelect, "tsbTextSelect");
            tsbTextSelect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbTextSelect.Image = GEAP.Properties.Resources.TypeText;
            tsbTextSelect.Margin = new Padding(0);
            tsbTextSelect.Name = "tsbTextSelect";
            tsbTextSelect.CheckedChanged += CursorMoveMode_CheckedChanged;
            tsbTextSelect.Click += CursorMoveMode_Click;
            // 
            // bClose
            // 
            resources.ApplyResources(bClose, "bClose");
            bClose.DialogResult = DialogResult.OK;
            bClose.Name = "bClose";
            bClose.UseVisualStyleBackColor = true;
            // 
            // tspResults
            // 
            resources.ApplyResources(tspResults, "tspResults");
            tspResults.AllowItemReorder = true;
            tspResults.GripStyle = ToolStripGripStyle.Hidden;
            tspResults.Name = "tspResults";
            tspResults.ItemClicked += tspResultsButtons_ItemClicked;
            // 
            // docControlDlg
            // 
            docControlDlg.ContainerControl = this;
            docControlDlg.CustomID = "todo";
            docControlDlg.DefocusMargin = new Padding(3);
            docControlDlg.DocumentPath = "refguide/docs";
            // 
            // FullTableDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = bClose;
            Controls.Add(tspResults);
            Controls.Add(splitContainer);
            Controls.Add(bClose);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FullTableDialog";
            splitContainer.Panel1.ResumeLayout(false);
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            cmsExportTables.ResumeLayout(false);
            toolStrip.ResumeLayout(false);
            cmsShowHideColumns.ResumeLayout(false);
            ((ISupportInitialize)docControlDlg).EndInit();
            ResumeLayout(false);
        }
    }
}
