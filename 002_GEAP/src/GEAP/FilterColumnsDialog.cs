/*
 * Edits two kinds of row filters for a table: two fixed threshold filters, on fold change and on
 * p-value, set through check boxes, combo boxes and numeric boxes, and a grid of custom per-column
 * conditions. The constructor fills the controls from existing settings and places each existing
 * filter at the grid row given by its Order. Grid event handlers then keep every row consistent
 * with the kind of column it picks. Numeric columns get comparison operators and a digits-only
 * value box, and text columns get string operators. After the dialog closes, the caller reads the
 * threshold properties and calls GetValueFilters and GetAttributeFilters, which rebuild filter
 * objects from the grid rows. The shared map _columnTypes, from column name to numeric flag and
 * data index, decides which kind each row is.
 */
using GEAP.DataTables.DataFrames;
using ZenlaTra.Language;
using ZenlaTra.Text;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GEAP
{
    /// <summary>
    /// Filter editor dialog built on OptionsDialog, which supplies the bClose and bDefaults buttons
    /// used in InitializeComponent.
    /// </summary>
    public class FilterColumnsDialog : OptionsDialog
    {
        private System.ComponentModel.IContainer components;
        private GroupBox gbValueFilter;
        private CheckBox chbPVal;
        private CheckBox chbFC;
        private ComboBox cmbFC;
        private ComboBox cmbPVal;
        private NumericUpDown numFC;
        private NumericUpDown numPVal;
        private GroupBox gbCustomFilters;
        private Button bClear;
        private DataGridView gridView;
        private CheckBox chbCorrectedPVal;
        private CheckBox chbAbs;
        private DataGridViewComboBoxColumn colLogic;
        private DataGridViewComboBoxColumn colColumn;
        private DataGridViewComboBoxColumn colCond;
        private DataGridViewTextBoxColumn colValue;
        private DataGridViewCheckBoxColumn colAbsolute;
        private DataGridViewButtonColumn colDelete;

        /// <summary>
        /// Grid column index of colColumn, the cell holding the chosen column name. Most handlers
        /// test a row's kind through this cell.
        /// </summary>
        private int _keyColumnIndex;

        /// <summary>
        /// Keyed by the column name shown in the grid; the value holds the numeric flag and the
        /// column's index in the data, which filters store instead of the name.
        /// </summary>
        private Dictionary<string, (bool isNumeric, int index)> _columnTypes;
        /// <summary>
        /// Maps the operator symbol shown in the condition cell to its enum. The list in the next
        /// field is the combo data source, so each displayed string must be a key here.
        /// </summary>
        private Dictionary<string, DataFilterValueType> _dataFilterValueTypesDict;
        private List<string> _dataFilterValueTypes;
        /// <summary>
        /// Same as the value-type map, but the keys are localized labels, so they depend on the
        /// language active when the dialog is built.
        /// </summary>
        private Dictionary<string, DataFilterAttributeType> _dataFilterAttributeTypesDict;
        private List<string> _dataFilterAttributeTypes;

        public FilterColumnsDialog(
            IEnumerable<(string columnName, int columnIndex, bool isNumeric)> cols,
            IEnumerable<DataFilterValue> valueFilters,
            IEnumerable<DataFilterAttribute> attributeFilters,
            bool filterFC,
            bool isFCAbsolute,
            bool filterPVal,
            bool isFCGreater,
            bool isPValGreater,
            bool isPValCorrected,
            double valueFC,
            double valuePVal)
        {
            InitializeComponent();

            _columnTypes = new Dictionary<string, (bool, int)>();
            // Read after InitializeComponent because the column must already exist in the grid;
            // colColumn is the second grid column, so this is 1.
            _keyColumnIndex = colColumn.Index;

            // Reverse map from data index to name, so filters that store only a ColumnIndex can be
            // shown by name; a repeated index keeps the last name.
            Dictionary<int, string> colIndex = new Dictionary<int, string>();
            foreach (var (columnName, columnIndex, isNumeric) in cols)
            {
                // Add throws on a repeated column name, so names in cols must be distinct.
                _columnTypes.Add(columnName, (isNumeric, columnIndex));
                colIndex[columnIndex] = columnName;
            }

            chbFC.Checked = filterFC;
            chbPVal.Checked = filterPVal;

            cmbFC.SelectedIndex = isFCGreater ? 0 : 1;
            cmbPVal.SelectedIndex = isPValGreater ? 0 : 1;
            chbAbs.Checked = isFCAbsolute;
            chbCorrectedPVal.Checked = isPValCorrected;

            // The decimal casts must fall inside each NumericUpDown range set in
            // InitializeComponent (about ±999999 for FC, 0 to 1 for p-value), or setting Value
            // throws.
            numFC.Value = (decimal)valueFC;
            numPVal.Value = (decimal)valuePVal;

            // Carregar filtros

            this._dataFilterValueTypesDict = new Dictionary<string, DataFilterValueType>
            {
                { "=", DataFilterValueType.Equals }, { "\u2260", DataFilterValueType.NotEquals },
                { ">", DataFilterValueType.GreaterThan }, { "<", DataFilterValueType.LessThan },
                { "\u2265", DataFilterValueType.GreaterEqualThan }, { "\u2264", DataFilterValueType.LessEqualThan }
            };

            this._dataFilterAttributeTypesDict = new Dictionary<string, DataFilterAttributeType>
            {
                { LanguageManaging.Eng("Igual a", "Equals"), DataFilterAttributeType.Equals }, { LanguageManaging.Eng("Diferente de", "Not Equals"), DataFilterAttributeType.NotEquals },
                { LanguageManaging.Eng("Começa com", "Starts with"), DataFilterAttributeType.StartsWith }, { LanguageManaging.Eng("Termina com", "Ends with"), DataFilterAttributeType.EndsWith },
                { LanguageManaging.Eng("Contém", "Contains"), DataFilterAttributeType.Contains }, { LanguageManaging.Eng("Contido em", "Contained in"), DataFilterAttributeType.Inside }
            };

            _dataFilterValueTypes = _dataFilterValueTypesDict.Keys.ToList();
            _dataFilterAttributeTypes = _dataFilterAttributeTypesDict.Keys.ToList();


            // Only these names are valid values for the column cells; a filter's name is fetched
            // from this same list below.
            colColumn.DataSource = _columnTypes.Keys.ToList();

            // One row per existing filter plus the trailing new row. Since each filter's Order is
            // used as its row index, the Orders of both kinds together must be distinct and run
            // from 0 to n-1.
            gridView.RowCount = valueFilters.Count() + attributeFilters.Count() + 1;

            // Both kinds are merged into one sequence so they can be written in a single loop.
            // Placement comes from Order, not from this concatenation order.
            var allFilters = attributeFilters.Select(f => new { f.Order, Object = (object)f })
                                             .Concat(valueFilters.Select(f => new { f.Order, Object = (object)f }));

            foreach (var filterOrder in allFilters)
            {
                var order = filterOrder.Order;

                if (filterOrder.Object is DataFilterValue)
                {
                    var filter = filterOrder.Object as DataFilterValue;

                    // Row 0 has no logic operator because no condition precedes it. AndLogic maps
                    // to the first item and false to the second.
                    if (order > 0)
                        gridView[colLogic.Index, order].Value = filter.AndLogic ? colLogic.Items[0] : colLogic.Items[1];

                    // KeyNotFoundException if the filter's ColumnIndex is not among cols.
                    gridView[_keyColumnIndex, order].Value = colColumn.Items[colColumn.Items.IndexOf(colIndex[filter.ColumnIndex])];

                    (gridView[colCond.Index, order] as DataGridViewComboBoxCell).DataSource = _dataFilterValueTypes;
                    // The condition cell gets its operator list before its Value, because a combo
                    // cell's value must be one of its items. The enum is mapped back to its
                    // display key by searching the dictionary.
                    gridView[colCond.Index, order].Value = _dataFilterValueTypes[_dataFilterValueTypes.IndexOf(_dataFilterValueTypesDict.First(kp => kp.Value == filter.FilterType).Key)];
                    gridView[colValue.Index, order].Value = filter.Evaluator.ToString();

                    // For numeric rows the check box column means compare absolute values.
                    gridView[colAbsolute.Index, order].Value = filter.CheckAbsolute;
                }
                else if (filterOrder.Object is DataFilterAttribute)
                {
                    var filter = filterOrder.Object as DataFilterAttribute;

                    if (order > 0)
                        gridView[colLogic.Index, order].Value = filter.AndLogic ? colLogic.Items[0] : colLogic.Items[1];

                    gridView[_keyColumnIndex, order].Value = colColumn.Items[colColumn.Items.IndexOf(colIndex[filter.ColumnIndex])];

                    (gridView[colCond.Index, order] as DataGridViewComboBoxCell).DataSource = _dataFilterAttributeTypes;
                    gridView[colCond.Index, order].Value = _dataFilterAttributeTypes[_dataFilterAttributeTypes.IndexOf(_dataFilterAttributeTypesDict.First(kp => kp.Value == filter.FilterType).Key)];
                    gridView[colValue.Index, order].Value = filter.Evaluator;

                    // For text rows the same check box column means case-sensitive, so it stores
                    // the inverse of IgnoreCase; GetAttributeFilters inverts it back.
                    gridView[colAbsolute.Index, order].Value = !filter.IgnoreCase;
                }
            }
        }

        /// <summary>
        /// Swaps the logic labels for Portuguese ones. The getters decide AND by item position 0,
        /// not by text, so relabelling keeps them working.
        /// </summary>
        private FilterColumnsDialog()
        {
            InitializeComponent();

            if (LanguageManaging.CurrentLanguage == LanguageManaging.SupportedLanguages.Portuguese)
            {
                colLogic.Items.Clear();
                colLogic.Items.AddRange(new string[] { "E", "OU" });
            }
        }

        /// <summary>
        /// These properties read the controls live, so they report what the user left in the dialog
        /// and must be read before it is disposed. The float ones convert from the NumericUpDown
        /// decimal.
        /// </summary>
        public bool FilterFC
        {
            get
            {
                return chbFC.Checked;
            }
        }
        public bool FilterPVal
        {
            get
            {
                return chbPVal.Checked;
            }
        }
        public bool IsFCAbsolute
        {
            get
            {
                return chbAbs.Checked;
            }
        }
        public bool IsFCGreaterThan
        {
            get
            {
                return cmbFC.SelectedIndex == 0;
            }
        }
        public bool IsPValCorrected
        {
            get
            {
                return chbCorrectedPVal.Checked;
            }
        }
        public bool IsPValGreaterThan
        {
            get
            {
                return cmbPVal.SelectedIndex == 0;
            }
        }
        public float ValueFC
        {
            get
            {
                return (float)numFC.Value;
            }
        }
        public float ValuePVal
        {
            get
            {
                return (float)numPVal.Value;
            }
        }

        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the form and its children double-buffered together,
        /// which reduces flicker while the grid repaints cells and opens dropdowns.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parms = base.CreateParams;
                parms.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED

                return parms;
            }
        }

        /// <summary>
        /// Lazy iterator: the grid is read only when the result is enumerated. It takes rows whose
        /// column cell names a known non-numeric column and skips the new row, empty picks and
        /// unknown names.
        /// </summary>
        public IEnumerable<DataFilterAttribute> GetAttributeFilters()
        {
            var rows = gridView.Rows.Cast<DataGridViewRow>().Where(r =>
            {
                if (!r.IsNewRow)
                    if (!String.IsNullOrEmpty(r.Cells[_keyColumnIndex].Value?.ToString()))
                        if (_columnTypes.ContainsKey(r.Cells[_keyColumnIndex].Value.ToString()))
                            return !_columnTypes[r.Cells[_keyColumnIndex].Value.ToString()].isNumeric;

                return false;
            });

            foreach (var row in rows)
            {
                // A missing value becomes an empty string, so a text filter can match on empty
                // text.
                var text = row.Cells[colValue.Index].Value?.ToString() ?? "";

                // The condition text must be a key of the attribute map; there is no fallback. AND
                // is true only when the logic cell holds the first item. Row 0 has no logic value,
                // so IndexOf("") gives -1 and its AndLogic is false.
                var dataFilter = new DataFilterAttribute(text, _columnTypes[row.Cells[_keyColumnIndex].Value.ToString()].index,
                                                              _dataFilterAttributeTypesDict[row.Cells[colCond.Index].Value.ToString()],
                                                              !(bool)(row.Cells[colAbsolute.Index].Value ?? false),
                                                              colLogic.Items.IndexOf(row.Cells[colLogic.Index].Value?.ToString() ?? "") == 0)
                {
                    // Readable summary; e.g. column "Name", condition "Contains" and an empty
                    // value give "Name Contains <Empty>". Order is the current row index, so after
                    // row deletions the orders stay contiguous and reload into the same rows.
                    FilterText = $"{row.Cells[_keyColumnIndex].Value} {row.Cells[colCond.Index].Value} " + (text.OrIfEmpty(LanguageManaging.Eng("<Vazio>", "<Empty>"))),
                    Order = row.Index
                };

                yield return dataFilter;
            }
        }
        /// <summary>
        /// Numeric counterpart of GetAttributeFilters: same lazy row selection, but it keeps only
        /// rows whose column is numeric.
        /// </summary>
        public IEnumerable<DataFilterValue> GetValueFilters()
        {
            var rows = gridView.Rows.Cast<DataGridViewRow>().Where(r =>
            {
                if (!r.IsNewRow)
                    if (!String.IsNullOrEmpty(r.Cells[_keyColumnIndex].Value?.ToString()))
                        if (_columnTypes.ContainsKey(r.Cells[_keyColumnIndex].Value.ToString()))
                            return _columnTypes[r.Cells[_keyColumnIndex].Value.ToString()].isNumeric;

                return false;
            });

            foreach (var row in rows)
            {
                // CellValueChanged fills the value cell when a numeric column is picked, so it is
                // set here. Text that does not parse under the current culture becomes 0.
                if (!float.TryParse(row.Cells[colValue.Index].Value.ToString(), out float value))
                {
                    value = 0;
                }

                yield return new DataFilterValue(value, _columnTypes[row.Cells[_keyColumnIndex].Value.ToString()].index,
                                                         _dataFilterValueTypesDict[row.Cells[colCond.Index].Value.ToString()],
                                                         (bool)(row.Cells[colAbsolute.Index].Value ?? false),
                                                         colLogic.Items.IndexOf(row.Cells[colLogic.Index].Value?.ToString() ?? "") == 0)
                {
                    // E.g. column "logFC" with Abs checked, ">" and 1.5 gives "logFC (Abs) > 1.5".
                    FilterText = $"{row.Cells[_keyColumnIndex].Value}" + ((bool)(row.Cells[colAbsolute.Index].Value ?? false) ? " (Abs)" : "") + $" {row.Cells[colCond.Index].Value}" + $" {row.Cells[colValue.Index].Value}",
                    Order = row.Index
                };
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #region Eventos do Usuário
        /// <summary>
        /// Resets the thresholds to 0 and 0.05 and unchecks both filters, whose CheckedChanged
        /// handlers then disable their controls. It removes all grid rows but the new row and
        /// leaves chbAbs and chbCorrectedPVal as they were.
        /// </summary>
        private void bClear_Click(object sender, EventArgs e)
        {
            chbPVal.Checked = chbFC.Checked = false;

            numFC.Value = decimal.Zero;
            numPVal.Value = 0.05M;

            gridView.Rows.Clear();
            cmbFC.SelectedIndex = cmbPVal.SelectedIndex = 0;
        }
        /// <summary>
        /// Attached only to the value editor of numeric rows. It swallows any key that is not a
        /// digit, control key, minus sign, or the current culture's decimal or group separator.
        /// </summary>
        private void cell_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender is TextBox)
            {
                var decimalSeparator = (System.Globalization.CultureInfo.CurrentCulture).NumberFormat.NumberDecimalSeparator;
                var groupSeparator = (System.Globalization.CultureInfo.CurrentCulture).NumberFormat.NumberGroupSeparator;

                e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '-' && !decimalSeparator.Contains(e.KeyChar) && !groupSeparator.Contains(e.KeyChar);
            }
        }
        /// <summary>
        /// The grid reuses one TextBox for editing, so both numeric handlers are detached here
        /// before the box can serve a text row. The typed text is then normalized.
        /// </summary>
        private void cell_LostFocus(object sender, EventArgs e)
        {
            if (sender is TextBox cell)
            {
                cell.LostFocus -= cell_LostFocus;
                cell.KeyPress -= cell_KeyPress;
                cell.Text = changeNumericText(cell.Text);
            }
        }
        /// <summary>
        /// Round-trips through float with the current culture; e.g. "007" becomes "7", and anything
        /// unparsable, including "", becomes "0".
        /// </summary>
        private string changeNumericText(string numTxt)
        {
            if (float.TryParse(numTxt, out float value))
                numTxt = value.ToString();
            else numTxt = "0";

            return numTxt;
        }
        /// <summary>
        /// The FC comparison, absolute flag and value are editable only while the FC filter is on.
        /// </summary>
        private void chbFC_CheckedChanged(object sender, EventArgs e)
        {
            chbAbs.Enabled = cmbFC.Enabled = numFC.Enabled = chbFC.Checked;
        }
        private void chbPVal_CheckedChanged(object sender, EventArgs e)
        {
            chbCorrectedPVal.Enabled = cmbPVal.Enabled = numPVal.Enabled = chbPVal.Checked;
        }
        /// <summary>
        /// Index -1 means a header row or header column, which the cell handlers ignore.
        /// </summary>
        private bool checkValidIndexes(DataGridViewCellEventArgs e)
        {
            return e.RowIndex != -1 && !(e.ColumnIndex == -1);
        }
        private void gridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // && binds tighter than ||: the new row allows editing only of the column picker, and
            // the logic cell of row 0 (column 0 is colLogic) is never editable.
            if (e.ColumnIndex != _keyColumnIndex && e.RowIndex == gridView.NewRowIndex || (e.ColumnIndex == 0 && e.RowIndex == 0))
                e.Cancel = true;
        }
        private void gridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only committed rows can be deleted; the new row sits at NewRowIndex and is excluded.
            if (checkValidIndexes(e))
                if (e.RowIndex < gridView.NewRowIndex)
                    if (e.ColumnIndex == colDelete.Index)
                    {
                        gridView.Rows.RemoveAt(e.RowIndex);
                    }
        }
        private void gridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (checkValidIndexes(e))
            {
                // Sets the grid's non-public latestEditingControl field to null by reflection
                // after each edit of a real cell; this depends on that internal field name.
                typeof(DataGridView).GetField("latestEditingControl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(gridView, null);
            }
        }
        private void gridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering a cell starts editing at once and opens combo dropdowns, so a single click
            // is enough. On the new row only the column picker reacts.
            gridView.SuspendLayout();
            if (checkValidIndexes(e))
            {
                if ((e.ColumnIndex == _keyColumnIndex || e.RowIndex != gridView.NewRowIndex))
                {
                    gridView.BeginEdit(true);

                    if (gridView[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell && gridView.EditingControl != null)
                    {
                        (gridView.EditingControl as ComboBox).DroppedDown = true;
                    }
                }
            }
            gridView.ResumeLayout();
        }
        private void gridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // On the new row only the column picker is drawn; the other cells are painted as bare
            // background, so the row reads as "pick a column".
            if (e.RowIndex == gridView.NewRowIndex && e.ColumnIndex != _keyColumnIndex)
            {
                e.PaintBackground(e.CellBounds, false);
                e.Handled = true;
                return;
            }
            if (e.RowIndex != gridView.NewRowIndex && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == colValue.Index)
                    if (String.IsNullOrEmpty(e.Value?.ToString()))
                    {
                        // Empty value cells first get normal painting, then a centered gray italic
                        // "(Empty)" placeholder; e.Handled stops the grid from painting over it.
                        e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                        using (var f = new Font(gridView.Font, FontStyle.Italic))
                        {
                            using (var sf = new StringFormat(StringFormatFlags.NoClip) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                            {
                                e.Graphics.DrawString(LanguageManaging.Eng("(Vazio)", "(Empty)"), f, Brushes.Gray, e.CellBounds, sf);
                            }
                        }
                        e.Handled = true;
                    }
            }
        }

        /// <summary>
        /// Runs when a row's column pick changes. It enables the logic and condition combos, swaps
        /// the operator list to match the column's kind, and normalizes the value. Numeric values
        /// go through changeNumericText, and a text row drops a "0" left over from a numeric
        /// column.
        /// </summary>
        private void gridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (checkValidIndexes(e) && e.ColumnIndex == _keyColumnIndex)
            {
                var colColumnCell = gridView[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell;

                if (colColumnCell != null)
                    if (colColumnCell.Value != null)
                        if (gridView[0, colColumnCell.RowIndex] is DataGridViewComboBoxCell colLogicCell)
                            if (gridView[colCond.Index, colColumnCell.RowIndex] is DataGridViewComboBoxCell colCondCell)
                                if (gridView[colValue.Index, colColumnCell.RowIndex] is DataGridViewTextBoxCell colValueCell)
                                {
                                    // Keeps the operator's position across the list swap: the
                                    // entry at position 2 in the numeric list becomes the entry at
                                    // position 2 in the text list, since both lists hold six
                                    // items. A fresh row has no list yet, so it gets position 0.
                                    var oldIndex = (colCondCell.DataSource as List<string>)?.IndexOf(colCondCell.Value.ToString()) ?? 0;

                                    if (e.RowIndex > 0)
                                    {
                                        // Rows after the first default to the first logic item,
                                        // AND, when no logic is set yet.
                                        colLogicCell.Value = colLogicCell.Value ?? colLogic.Items[0];
                                        colLogicCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                                    }

                                    colCondCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;

                                    if (isNumericMode(colColumnCell.RowIndex))
                                    {
                                        colCondCell.DataSource = _dataFilterValueTypes;
                                        colValueCell.Value = changeNumericText(colValueCell.Value?.ToString() ?? "0");
                                        colCondCell.Style.Alignment = colValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                    }
                                    else
                                    {
                                        colCondCell.DataSource = _dataFilterAttributeTypes;
                                        if (colValueCell.Value?.Equals("0") ?? false)
                                            colValueCell.Value = "";
                                        colCondCell.Style.Alignment = colValueCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                    }
                                    colCondCell.Value = (colCondCell.DataSource as List<string>)[oldIndex];
                                    gridView.Invalidate();
                                }
            }
        }
        #endregion Eventos do Usuário

        private void gridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // As ComboBoxes da tabela mudam imediatamente quando são clicados (sem aguardar o EndEdit) para que os eventos CellValueChanged sejam executados num ritmo mais adequado
            if (sender is DataGridView dataGridView)
                if (dataGridView.IsCurrentCellDirty && dataGridView.CurrentCell is DataGridViewComboBoxCell)
                {
                    // Committing at once raises CellValueChanged while the dropdown is still open.
                    // Text cells still commit only when editing ends.
                    dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
        }
        private void gridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Handlers are removed before being added, so reusing the same TextBox never attaches
            // them twice. Digit filtering and normalization apply only to numeric rows.
            if (gridView.CurrentCell is DataGridViewTextBoxCell cell)
            {
                if (cell.IsInEditMode && e.Control == gridView.EditingControl)
                    if (e.Control is TextBox txt && cell.RowIndex != -1 && cell.RowIndex != gridView.NewRowIndex)
                    {
                        txt.KeyPress -= cell_KeyPress;
                        txt.LostFocus -= cell_LostFocus;

                        if (isNumericMode(cell.RowIndex))
                        {
                            txt.KeyPress += cell_KeyPress;
                            txt.LostFocus += cell_LostFocus;
                        }
                    }
            }
        }

        /// <summary>
        /// Header rows, rows with no column chosen and unknown names count as text, so they get
        /// text operators and no digit filtering.
        /// </summary>
        private bool isNumericMode(int rowIndex)
        {
            if (rowIndex > -1)
                if (gridView[_keyColumnIndex, rowIndex].Value is string val)
                    if (_columnTypes.ContainsKey(val))
                        return _columnTypes[val].isNumeric;

            return false;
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
        /// Designer layout, with text and placement taken from the form's resources. numFC steps by
        /// 0.1 and defaults to 1. numPVal steps by 0.01 between 0 and 1 and defaults to 0.05.
        /// colLogic is added first, which is why handlers treat column 0 as the logic column. The X
        /// delete button comes from the column's NullValue.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterColumnsDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbValueFilter = new System.Windows.Forms.GroupBox();
            this.chbAbs = new System.Windows.Forms.CheckBox();
            this.chbCorrectedPVal = new System.Windows.Forms.CheckBox();
            this.chbPVal = new System.Windows.Forms.CheckBox();
            this.chbFC = new System.Windows.Forms.CheckBox();
            this.cmbFC = new System.Windows.Forms.ComboBox();
            this.cmbPVal = new System.Windows.Forms.ComboBox();
            this.numFC = new System.Windows.Forms.NumericUpDown();
            this.numPVal = new System.Windows.Forms.NumericUpDown();
            this.gbCustomFilters = new System.Windows.Forms.GroupBox();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.colLogic = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colCond = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAbsolute = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.bClear = new System.Windows.Forms.Button();
            this.gbValueFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPVal)).BeginInit();
            this.gbCustomFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            // 
            // bDefaults
            // 
            resources.ApplyResources(this.bDefaults, "bDefaults");
            // 
            // gbValueFilter
            // 
            resources.ApplyResources(this.gbValueFilter, "gbValueFilter");
            this.gbValueFilter.Controls.Add(this.chbAbs);
            this.gbValueFilter.Controls.Add(this.chbCorrectedPVal);
            this.gbValueFilter.Controls.Add(this.chbPVal);
            this.gbValueFilter.Controls.Add(this.chbFC);
            this.gbValueFilter.Controls.Add(this.cmbFC);
            this.gbValueFilter.Controls.Add(this.cmbPVal);
            this.gbValueFilter.Controls.Add(this.numFC);
            this.gbValueFilter.Controls.Add(this.numPVal);
            this.gbValueFilter.Name = "gbValueFilter";
            this.gbValueFilter.TabStop = false;
            // 
            // chbAbs
            // 
            resources.ApplyResources(this.chbAbs, "chbAbs");
            this.chbAbs.Checked = true;
            this.chbAbs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAbs.Name = "chbAbs";
            this.chbAbs.UseVisualStyleBackColor = true;
            // 
            // chbCorrectedPVal
            // 
            resources.ApplyResources(this.chbCorrectedPVal, "chbCorrectedPVal");
            this.chbCorrectedPVal.Checked = true;
            this.chbCorrectedPVal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCorrectedPVal.Name = "chbCorrectedPVal";
            this.chbCorrectedPVal.UseVisualStyleBackColor = true;
            // 
            // chbPVal
            // 
            resources.ApplyResources(this.chbPVal, "chbPVal");
            this.chbPVal.Name = "chbPVal";
            this.chbPVal.UseVisualStyleBackColor = true;
            this.chbPVal.CheckedChanged += new System.EventHandler(this.chbPVal_CheckedChanged);
            // 
            // chbFC
            // 
            resources.ApplyResources(this.chbFC, "chbFC");
            this.chbFC.Name = "chbFC";
            this.chbFC.UseVisualStyleBackColor = true;
            this.chbFC.CheckedChanged += new System.EventHandler(this.chbFC_CheckedChanged);
            // 
            // cmbFC
            // 
            resources.ApplyResources(this.cmbFC, "cmbFC");
            this.cmbFC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFC.FormattingEnabled = true;
            this.cmbFC.Items.AddRange(new object[] {
            resources.GetString("cmbFC.Items"),
            resources.GetString("cmbFC.Items1")});
            this.cmbFC.Name = "cmbFC";
            // 
            // cmbPVal
            // 
            resources.ApplyResources(this.cmbPVal, "cmbPVal");
            this.cmbPVal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPVal.FormattingEnabled = true;
            this.cmbPVal.Items.AddRange(new object[] {
            resources.GetString("cmbPVal.Items"),
            resources.GetString("cmbPVal.Items1")});
            this.cmbPVal.Name = "cmbPVal";
            // 
            // numFC
            // 
            resources.ApplyResources(this.numFC, "numFC");
            this.numFC.DecimalPlaces = 3;
            this.numFC.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numFC.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numFC.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.numFC.Name = "numFC";
            this.numFC.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numPVal
            // 
            resources.ApplyResources(this.numPVal, "numPVal");
            this.numPVal.DecimalPlaces = 4;
            this.numPVal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numPVal.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPVal.Name = "numPVal";
            this.numPVal.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // gbCustomFilters
            // 
            resources.ApplyResources(this.gbCustomFilters, "gbCustomFilters");
            this.gbCustomFilters.Controls.Add(this.gridView);
            this.gbCustomFilters.Name = "gbCustomFilters";
            this.gbCustomFilters.TabStop = false;
            // 
            // gridView
            // 
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLogic,
            this.colColumn,
            this.colCond,
            this.colValue,
            this.colAbsolute,
            this.colDelete});
            this.gridView.Name = "gridView";
            this.gridView.RowHeadersVisible = false;
            this.gridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridView_CellBeginEdit);
            this.gridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellContentClick);
            this.gridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellEndEdit);
            this.gridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellEnter);
            this.gridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gridView_CellPainting);
            this.gridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellValueChanged);
            this.gridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridView_CurrentCellDirtyStateChanged);
            this.gridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridView_EditingControlShowing);
            // 
            // colLogic
            // 
            this.colLogic.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colLogic.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.colLogic, "colLogic");
            this.colLogic.Items.AddRange(new object[] {
            "AND",
            "OR"});
            this.colLogic.Name = "colLogic";
            // 
            // colColumn
            // 
            resources.ApplyResources(this.colColumn, "colColumn");
            this.colColumn.Name = "colColumn";
            // 
            // colCond
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCond.DefaultCellStyle = dataGridViewCellStyle2;
            this.colCond.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colCond.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.colCond, "colCond");
            this.colCond.Name = "colCond";
            // 
            // colValue
            // 
            dataGridViewCellStyle3.NullValue = null;
            this.colValue.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.Name = "colValue";
            // 
            // colAbsolute
            // 
            resources.ApplyResources(this.colAbsolute, "colAbsolute");
            this.colAbsolute.Name = "colAbsolute";
            // 
            // colDelete
            // 
            this.colDelete.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.NullValue = "X";
            this.colDelete.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colDelete, "colDelete");
            this.colDelete.Name = "colDelete";
            // 
            // bClear
            // 
            resources.ApplyResources(this.bClear, "bClear");
            this.bClear.Name = "bClear";
            this.bClear.UseVisualStyleBackColor = true;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // FilterColumnsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.bDefaults;
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.gbCustomFilters);
            this.Controls.Add(this.gbValueFilter);
            this.Name = "FilterColumnsDialog";
            this.Controls.SetChildIndex(this.bClose, 0);
            this.Controls.SetChildIndex(this.bDefaults, 0);
            this.Controls.SetChildIndex(this.gbValueFilter, 0);
            this.Controls.SetChildIndex(this.gbCustomFilters, 0);
            this.Controls.SetChildIndex(this.bClear, 0);
            this.gbValueFilter.ResumeLayout(false);
            this.gbValueFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPVal)).EndInit();
            this.gbCustomFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
