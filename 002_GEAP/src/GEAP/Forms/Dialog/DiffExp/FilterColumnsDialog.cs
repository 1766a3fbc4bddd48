/*
 * Edits the filter settings for a differential-expression table: two fixed threshold filters
 * (logFC and p-value) and a grid of custom per-column filters. The main constructor fills the
 * controls and grid rows from existing filter objects. Grid event handlers keep each row
 * consistent as the user edits: choosing a column switches the condition list between numeric
 * operators and text matches, and it also switches numeric key filtering on the value cell. After
 * the dialog closes, callers read the threshold properties and enumerate GetValueFilters and
 * GetAttributeFilters, which rebuild filter objects from the grid rows.
 */
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Documentation;
using GEAP.Forms.Dialog.BaseDialogs;
using GEAP.Forms.Dialog.Options;
using GeapCommon.Extensions;
using GeapCommon.Forms;
using GeapSDK.Language;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog.DiffExp
{

    /// <summary>
    /// Callers pass the current settings in, show the dialog, then read the results back from the
    /// public properties and the two Get methods.
    /// </summary>
    public class FilterColumnsDialog : OptionsDialog
    {

        /// <summary>
        /// Maps each selectable column name to whether it is numeric and to its index in the source
        /// table; the names also fill the column selector.
        /// </summary>
        Dictionary<string, (bool numeric, int index)> _columnTypes;
        /// <summary>
        /// Snapshot of the text-condition labels, used as the DataSource of condition cells in rows
        /// whose column is not numeric.
        /// </summary>
        List<string> _dataFilterAttributeTypes;
        /// <summary>
        /// Maps a displayed text-condition label, built in the current language, back to its enum
        /// value when filters are read out.
        /// </summary>
        Dictionary<string, DataFilterAttributeType> _dataFilterAttributeTypesDict;
        /// <summary>
        /// Snapshot of the operator symbols, used as the DataSource of condition cells in numeric
        /// rows; a label's position here is matched by position in the text list.
        /// </summary>
        List<string> _dataFilterValueTypes;
        Dictionary<string, DataFilterValueType> _dataFilterValueTypesDict;
        /// <summary>
        /// Grid index of the column-selector column, which drives every row's mode.
        /// </summary>
        int _keyColumnIndex;
        IContainer components;
        GroupBox gbValueFilter;
        CheckBox chbPVal;
        CheckBox chbFC;
        ComboBox cmbFC;
        ComboBox cmbPVal;
        NumericUpDown numFC;
        NumericUpDown numPVal;
        GroupBox gbCustomFilters;
        Button bClear;
        DataGridView gridView;
        DataGridViewComboBoxColumn colLogic;
        DataGridViewComboBoxColumn colColumn;
        DataGridViewComboBoxColumn colCond;
        DataGridViewTextBoxColumn colValue;
        DataGridViewCheckBoxColumn colAbsolute;
        DataGridViewButtonColumn colDelete;
        CheckBox chbCorrectedPVal;
        CheckBox chbAbs;

        public FilterColumnsDialog(IEnumerable<(string name, int index, bool isNumeric)> cols,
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
            // The controls must exist before any of them is assigned below.
            InitializeComponent();

            _columnTypes = new Dictionary<string, (bool numeric, int index)>();
            _keyColumnIndex = colColumn.Index;

            var colDict = new Dictionary<int, string>();
            foreach (var col in cols)
            {
                // Add throws ArgumentException on a duplicate column name; colDict, by contrast,
                // keeps the last name seen for a repeated index.
                _columnTypes.Add(col.name, (col.isNumeric, col.index));
                colDict[col.index] = col.name;
            }

            chbFC.Checked = filterFC;
            chbPVal.Checked = filterPVal;
            cmbFC.SelectedIndex = isFCGreater ? 0 : 1;
            cmbPVal.SelectedIndex = isPValGreater ? 0 : 1;

            chbAbs.Checked = isFCAbsolute;
            chbCorrectedPVal.Checked = isPValCorrected;

            // Casting a double to decimal throws OverflowException for NaN or huge values, and
            // NumericUpDown throws if the value is outside its Minimum and Maximum.
            numFC.Value = (decimal)valueFC;
            numPVal.Value = (decimal)valuePVal;

            _dataFilterValueTypesDict = new Dictionary<string, DataFilterValueType>()
            {
                { "=", DataFilterValueType.Equals },
                {  "≠", DataFilterValueType.NotEquals },
                { ">", DataFilterValueType.GreaterThan },
               {  "<", DataFilterValueType.LessThan },
                { "≥", DataFilterValueType.GreaterEqualThan },
                { "≤", DataFilterValueType.LessEqualThan }
            };
            _dataFilterAttributeTypesDict = new Dictionary<string, DataFilterAttributeType>()
            {
                { LanguageManaging.Eng("Igual a","Equals"), DataFilterAttributeType.Equals },
                { LanguageManaging.Eng("Diferente de","Not Equals"), DataFilterAttributeType.NotEquals },
                { LanguageManaging.Eng("Começa com","Starts with"), DataFilterAttributeType.StartsWith },
                { LanguageManaging.Eng("Termina com","Ends with"), DataFilterAttributeType.EndsWith },
                { LanguageManaging.Eng("Contém","Contains"), DataFilterAttributeType.Contains },
                { LanguageManaging.Eng("Contido em","Contained in"), DataFilterAttributeType.Inside }
            };

            // Condition cells use these lists as their DataSource, so a cell's Value must be one
            // of these exact strings.
            _dataFilterValueTypes = _dataFilterValueTypesDict.Keys.ToList();
            _dataFilterAttributeTypes = _dataFilterAttributeTypesDict.Keys.ToList();

            colColumn.DataSource = _columnTypes.Keys.ToList();
            // The two inputs are counted here and enumerated again below. The extra row is the
            // grid's new-row placeholder; for example, 2 value filters and 1 attribute filter give
            // 4 rows, with filters in rows 0 to 2.
            gridView.RowCount = valueFilters.Count() + attributeFilters.Count() + 1;

            // Both filter kinds are merged as (order, object) pairs so one loop can place them;
            // each filter's Order is used directly as its row index.
            foreach (var f in attributeFilters.Select(f => (order: f.Order, filter: (object)f)).Concat(valueFilters.Select(f => (order: f.Order, filter: (object)f))))
            {
                var i = f.order;

                if (f.filter is DataFilterValue)
                {
                    var filter = f.filter as DataFilterValue;
                    // The first row has no preceding filter to combine with, so it gets no AND/OR
                    // value.
                    if (i > 0)
                    {
                        // Item 0 of the logic column stands for AND; GetValueFilters and
                        // GetAttributeFilters rely on the same position.
                        gridView[colLogic.Index, i].Value = filter.AndLogic ? colLogic.Items[0] : colLogic.Items[1];
                    }

                    gridView[_keyColumnIndex, i].Value = colColumn.Items[colColumn.Items.IndexOf(colDict[filter.ColumnIndex])];
                    (gridView[colCond.Index, i] as DataGridViewComboBoxCell).DataSource = _dataFilterValueTypes;
                    // The enum value is turned back into its label by searching the dictionary;
                    // First throws InvalidOperationException if no label maps to that value.
                    gridView[colCond.Index, i].Value = _dataFilterValueTypes[_dataFilterValueTypes.IndexOf(_dataFilterValueTypesDict.First(kp => kp.Value == filter.FilterType).Key)];
                    // Numeric evaluators are shown as text because the value column is a text
                    // column.
                    gridView[colValue.Index, i].Value = filter.Evaluator.ToString();
                    gridView[colAbsolute.Index, i].Value = filter.CheckAbsolute;
                }
                else if (f.filter is DataFilterAttribute)
                {
                    var filter = f.filter as DataFilterAttribute;
                    if (i > 0)
                    {
                        gridView[colLogic.Index, i].Value = filter.AndLogic ? colLogic.Items[0] : colLogic.Items[1];
                    }

                    gridView[_keyColumnIndex, i].Value = colColumn.Items[colColumn.Items.IndexOf(colDict[filter.ColumnIndex])];
                    (gridView[colCond.Index, i] as DataGridViewComboBoxCell).DataSource = _dataFilterAttributeTypes;
                    gridView[colCond.Index, i].Value = _dataFilterAttributeTypes[_dataFilterAttributeTypes.IndexOf(_dataFilterAttributeTypesDict.First(kp => kp.Value == filter.FilterType).Key)];
                    gridView[colValue.Index, i].Value = filter.Evaluator;
                    // For text filters the Absolute checkbox means case-sensitive, so it stores
                    // the inverse of IgnoreCase; GetAttributeFilters inverts it again.
                    gridView[colAbsolute.Index, i].Value = !filter.IgnoreCase;
                }

            }
        }

        public FilterColumnsDialog()
        {
            InitializeComponent();
            // Only the logic labels are replaced here. Readers look up the logic value by
            // position, so "E" must stay at index 0 to mean AND.
            if (LanguageManaging.CurrentLanguage == SupportedLanguages.Portuguese)
            {
                colLogic.Items.Clear();
                colLogic.Items.AddRange("E", "OU");
            }
        }

        public bool FilterFC { get { return chbFC.Checked; } }

        public bool FilterPVal { get { return chbPVal.Checked; } }

        public bool IsFCAbsolute { get { return chbAbs.Checked; } }

        /// <summary>
        /// Index 0 of the combo box means greater-than, and index 1 means less-than, matching the
        /// constructor's mapping.
        /// </summary>
        public bool IsFCGreaterThan { get { return cmbFC.SelectedIndex == 0; } }

        public bool IsPValCorrected { get { return chbCorrectedPVal.Checked; } }

        public bool IsPValGreaterThan { get { return cmbPVal.SelectedIndex == 0; } }

        /// <summary>
        /// Converting the decimal control value to float can round values with many digits.
        /// </summary>
        public float ValueFC { get { return (float)numFC.Value; } }

        public float ValuePVal { get { return (float)numPVal.Value; } }

        protected override CreateParams CreateParams
        {
            get
            {
                // The composited flag is OR'd into the base parameters so styles set by the base
                // form are kept.
                CreateParams baseParams = base.CreateParams;

                baseParams.ExStyle |= 0x02000000;   // WS_EX_COMPOSITED    

                return baseParams;

            }
        }

        /// <summary>
        /// Evaluated lazily with yield, so the grid is read only when the result is enumerated,
        /// which must happen before the dialog is disposed. Rows are skipped when they are the new
        /// row, have no column chosen, name an unknown column, or name a numeric column.
        /// </summary>
        public IEnumerable<DataFilterAttribute> GetAttributeFilters()
        {
            foreach (DataGridViewRow row in gridView.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && !string.IsNullOrEmpty(r.Cells[_keyColumnIndex].Value?.ToString()) && _columnTypes.ContainsKey(r.Cells[_keyColumnIndex].Value.ToString()) && !_columnTypes[r.Cells[_keyColumnIndex].Value.ToString()].numeric))
            {
                // A missing value becomes an empty string, so an empty text match is still emitted
                // as a filter.
                var val = row.Cells[colValue.Index].Value?.ToString() ?? "";
                // Row 0 is always AND; other rows are AND when their logic cell holds item 0. The
                // Absolute checkbox is negated into the ignore-case argument, and an unset
                // checkbox counts as unchecked.
                yield return new DataFilterAttribute(val, _columnTypes[row.Cells[_keyColumnIndex].Value.ToString()].index,
                    _dataFilterAttributeTypesDict[row.Cells[colCond.Index].Value.ToString()],
                    !(bool)(row.Cells[colAbsolute.Index].Value ?? false as object),
                    row.Index == 0 || colLogic.Items.IndexOf(row.Cells[colLogic.Index].Value?.ToString() ?? "") == 0)
                {
                    // Example: column "Gene", condition "Contains", empty value gives "Gene
                    // Contains <Empty>" in English.
                    FilterText = $"{row.Cells[_keyColumnIndex].Value} {row.Cells[colCond.Index].Value} " + val.OrIfEmpty(LanguageManaging.Eng("<Vazio>", "<Empty>")),
                    Order = row.Index
                };
            }
        }

        /// <summary>
        /// Same row selection as GetAttributeFilters, but only for numeric columns, and it is also
        /// evaluated lazily.
        /// </summary>
        public IEnumerable<DataFilterValue> GetValueFilters()
        {
            foreach (DataGridViewRow row in gridView.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && !string.IsNullOrEmpty(r.Cells[_keyColumnIndex].Value?.ToString()) && _columnTypes.ContainsKey(r.Cells[_keyColumnIndex].Value.ToString()) && _columnTypes[r.Cells[_keyColumnIndex].Value.ToString()].numeric))
            {
                // A value that does not parse under the current culture becomes 0 rather than
                // dropping the row.
                if (!float.TryParse(row.Cells[colValue.Index].Value.ToString(), out var value))
                {
                    value = 0f;
                }
                yield return new DataFilterValue(value, _columnTypes[row.Cells[_keyColumnIndex].Value.ToString()].index,
                    _dataFilterValueTypesDict[row.Cells[colCond.Index].Value.ToString()],
                    (bool)(row.Cells[colAbsolute.Index].Value ?? false as object),
                    row.Index == 0 || colLogic.Items.IndexOf(row.Cells[colLogic.Index].Value?.ToString() ?? "") == 0)
                {
                    // Example: column "logFC", Absolute checked, condition ">", value "1.5" gives
                    // "logFC (Abs) > 1.5"; the raw cell text is shown, not the parsed float.
                    FilterText = $"{row.Cells[_keyColumnIndex].Value}" + ((bool)(row.Cells[colAbsolute.Index].Value ?? false as object) ? " (Abs)" : "") + string.Format(" {0} {1}", row.Cells[colCond.Index].Value, row.Cells[colValue.Index].Value),
                    Order = row.Index
                };
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

        }

        void bClear_Click(object sender, EventArgs e)
        {
            // Unchecking raises the CheckedChanged handlers, which disable the dependent controls.
            chbPVal.Checked = chbFC.Checked = false;
            numFC.Value = 1M;
            numPVal.Value = 0.05M;
            // Clearing the rows leaves only the new-row placeholder.
            gridView.Rows.Clear();
            cmbFC.SelectedIndex = 0;
            cmbPVal.SelectedIndex = 1;
        }

        /// <summary>
        /// Attached only while a numeric row's value is being edited. It suppresses every key
        /// except digits, control keys such as Backspace, '-', and the current culture's decimal
        /// and group separators.
        /// </summary>
        void cell_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender is TextBox)
            {
                string allowed_s = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                string allowed_g = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
                e.Handled = !(char.IsDigit(e.KeyChar) ||
                    char.IsControl(e.KeyChar) ||
                    e.KeyChar == '-' ||
                    allowed_s.Contains((e.KeyChar)) ||
                    allowed_g.Contains((e.KeyChar)));
            }
        }

        void cell_LostFocus(object sender, EventArgs e)
        {
            if (sender is TextBox txtBox)
            {
                // The editing TextBox can be handed out again for a text cell, so the numeric
                // handlers are detached before the text is normalized.
                txtBox.LostFocus -= cell_LostFocus;
                txtBox.KeyPress -= cell_KeyPress;
                txtBox.Text = changeNumericText(txtBox.Text);
            }
        }

        /// <summary>
        /// Round-trips the text through float under the current culture. For example, "1,000" in an
        /// en-US culture becomes "1000", and anything that does not parse becomes "0".
        /// </summary>
        string changeNumericText(string numTxt)
        {
            if (float.TryParse(numTxt, out var f2))
                numTxt = f2.ToString();
            else
                numTxt = "0";
            return numTxt;
        }

        /// <summary>
        /// The absolute flag, threshold and comparison apply only while the logFC filter is
        /// enabled.
        /// </summary>
        void chbFC_CheckedChanged(object sender, EventArgs e)
        {
            chbAbs.Enabled = numFC.Enabled = cmbFC.Enabled = chbFC.Checked;
        }

        void chbPVal_CheckedChanged(object sender, EventArgs e)
        {
            chbCorrectedPVal.Enabled = numPVal.Enabled = cmbPVal.Enabled = chbPVal.Checked;
        }

        /// <summary>
        /// Header cells report -1 for their row or column index.
        /// </summary>
        bool checkValidIndexes(DataGridViewCellEventArgs e)
        {
            return !(e.RowIndex == -1 || e.ColumnIndex == -1);
        }

        void gridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // In the new row only the column selector can be edited, so a row starts by choosing a
            // column. Column 0 is the logic column, which row 0 never uses.
            if ((e.ColumnIndex != _keyColumnIndex && e.RowIndex == gridView.NewRowIndex) || (e.ColumnIndex == 0 && e.RowIndex == 0))
            {
                e.Cancel = true;
            }
        }

        void gridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (checkValidIndexes(e))
            {
                // Rows at or beyond NewRowIndex are excluded, which keeps the placeholder row from
                // being deleted.
                if (e.RowIndex < gridView.NewRowIndex && e.ColumnIndex == colDelete.Index)
                {
                    gridView.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        void gridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (checkValidIndexes(e))
            {
                // Clears a non-public DataGridView field by name through reflection. GetField
                // returns null if no such field exists, and the chained SetValue would then throw.
                typeof(DataGridView)
                .GetField("latestEditingControl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(gridView, null);
            }
        }

        void gridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            gridView.SuspendLayout();
            if (checkValidIndexes(e))
            {
                // Editing starts on entry so a single click is enough; in the new row this happens
                // only for the column selector.
                if (e.ColumnIndex == _keyColumnIndex || e.RowIndex != gridView.NewRowIndex)
                {
                    gridView.BeginEdit(true);
                    // Combo-box cells open their list immediately after entering edit mode.
                    if (gridView[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell && gridView.EditingControl != null)
                        (gridView.EditingControl as ComboBox).DroppedDown = true;
                }

            }
            gridView.ResumeLayout();
        }

        void gridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // In the new row every cell except the column selector gets only its background
            // painted, so those cells look blank.
            if (e.RowIndex == gridView.NewRowIndex && e.ColumnIndex != _keyColumnIndex)
            {
                e.PaintBackground(e.CellBounds, false);
                e.Handled = true;
            }
            else if (e.RowIndex != gridView.NewRowIndex && e.RowIndex >= 0)
            {
                if (e.ColumnIndex == colValue.Index && string.IsNullOrEmpty(e.Value?.ToString()))
                {
                    // The cell is first painted normally, and the gray italic placeholder is then
                    // drawn over it; the font and format are disposed after drawing.
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                    using (var font = new Font(gridView.Font, FontStyle.Italic))
                    using (var centerFormat = new StringFormat(StringFormatFlags.NoClip) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    {
                        e.Graphics.DrawString(LanguageManaging.Eng("(Vazio)", "(Empty)"), font, Brushes.Gray, e.CellBounds, centerFormat);
                    };

                    e.Handled = true;

                }
            }
        }

        void gridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (checkValidIndexes(e))
            {
                // Only a change of the chosen column reconfigures the row.
                if (e.ColumnIndex == _keyColumnIndex)
                {
                    //garante que a coluna foi selecionada
                    if (gridView[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell cellColumn && cellColumn.Value != null)
                    {
                        //garante o list cont
                        if (gridView[0, cellColumn.RowIndex] is DataGridViewComboBoxCell cellCont)
                            //garante list tipo
                            if (gridView[colCond.Index, cellColumn.RowIndex] is DataGridViewComboBoxCell cellType)
                                //garante o value cont
                                if (gridView[colValue.Index, cellColumn.RowIndex] is DataGridViewTextBoxCell cellValue)
                                {
                                    // Remembers the position of the current condition so it
                                    // survives the list switch; for example, "≠" at index 1
                                    // becomes "Not Equals". A fresh row has no DataSource yet, so
                                    // the null-conditional skips IndexOf and the position defaults
                                    // to 0.
                                    int listIndex = (cellType.DataSource as List<string>)?.IndexOf(cellType.Value.ToString()) ?? 0;
                                    if (e.RowIndex > 0)
                                    {
                                        // Rows after the first default to AND and show their logic
                                        // combo box.
                                        cellCont.Value = cellCont.Value ?? colLogic.Items[0];
                                        cellCont.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                                    }
                                    cellType.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;

                                    if (isNumericMode(cellColumn.RowIndex))
                                    {
                                        cellType.DataSource = _dataFilterValueTypes;
                                        // Numeric rows always hold parseable text, for example an
                                        // empty value becomes "0".
                                        cellValue.Value = changeNumericText(cellValue.Value?.ToString() ?? "0");
                                        cellType.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                        cellValue.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                    }
                                    else
                                    {
                                        cellType.DataSource = _dataFilterAttributeTypes;
                                        // A "0" left over from a numeric column is cleared when
                                        // the row switches to a text column.
                                        if (cellValue.Value?.Equals("0") ?? false)
                                        {
                                            cellValue.Value = "";
                                        }
                                        cellType.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                        cellValue.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                    }
                                    // Picks the label at the remembered position in whichever list
                                    // was just assigned.
                                    cellType.Value = (cellType.DataSource as List<string>)[listIndex];
                                    this.gridView.Invalidate();
                                }
                    }
                }


            }
        }

        void gridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Combo-box choices are committed at once, so CellValueChanged runs as soon as an item
            // is picked rather than when the cell is left.
            if (sender is DataGridView gridView && gridView.IsCurrentCellDirty && gridView.CurrentCell is DataGridViewComboBoxCell)
            {
                gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        void gridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (gridView.CurrentCell is DataGridViewTextBoxCell cell && cell.IsInEditMode && e.Control == gridView.EditingControl)
                if (e.Control is TextBox txtBox && cell.RowIndex != -1 && cell.RowIndex != gridView.NewRowIndex)
                {
                    // Detaching first keeps at most one subscription on a TextBox that is reused,
                    // and leaves text rows unfiltered.
                    txtBox.KeyPress -= cell_KeyPress;
                    txtBox.LostFocus -= cell_LostFocus;
                    if (isNumericMode(cell.RowIndex))
                    {
                        txtBox.KeyPress += cell_KeyPress;
                        txtBox.LostFocus += cell_LostFocus;
                    }
                }
        }

        /// <summary>
        /// Returns false for header rows, rows with no column chosen, and names not in
        /// _columnTypes.
        /// </summary>
        bool isNumericMode(int rowIndex)
        {
            if (rowIndex > -1)
            {
                if (gridView[_keyColumnIndex, rowIndex].Value is string colName && _columnTypes.ContainsKey(colName))
                {
                    return _columnTypes[colName].numeric;
                }
            }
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
        /// Builds the layout and wires the grid events. The AddRange order makes colLogic column 0,
        /// which CellBeginEdit and CellValueChanged reference by the literal 0.
        /// </summary>
        private void InitializeComponent()
        {
            var cmp = new System.ComponentModel.ComponentResourceManager(typeof(GEAP.Forms.Dialog.DiffExp.FilterColumnsDialog));
            var docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            var docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            var docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            var docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            var docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            var docLegend6 = new GEAP.Classes.Base.Documentation.DocLegend();
            var docLegend7 = new GEAP.Classes.Base.Documentation.DocLegend();

            var cellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            var cellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            var cellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            var cellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            gbValueFilter = new System.Windows.Forms.GroupBox();
            chbAbs = new System.Windows.Forms.CheckBox();
            chbCorrectedPVal = new System.Windows.Forms.CheckBox();
            chbPVal = new System.Windows.Forms.CheckBox();
            chbFC = new System.Windows.Forms.CheckBox();
            cmbFC = new System.Windows.Forms.ComboBox();
            cmbPVal = new System.Windows.Forms.ComboBox();
            numFC = new System.Windows.Forms.NumericUpDown();
            numPVal = new System.Windows.Forms.NumericUpDown();
            gbCustomFilters = new System.Windows.Forms.GroupBox();
            gridView = new System.Windows.Forms.DataGridView();
            colLogic = new System.Windows.Forms.DataGridViewComboBoxColumn();
            colColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            colCond = new System.Windows.Forms.DataGridViewComboBoxColumn();
            colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colAbsolute = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            colDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            bClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize) docControlOpts).BeginInit();
            gbValueFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) numFC).BeginInit();
            ((System.ComponentModel.ISupportInitialize) numPVal).BeginInit();
            gbCustomFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) gridView).BeginInit();
            SuspendLayout();
            // 
            // bClose
            // 
            cmp.ApplyResources(bClose, "bClose");
            // 
            // bDefaults
            // 
            cmp.ApplyResources(bDefaults, "bDefaults");
            // 
            // docControlOpts
            // 
            this.docControlOpts.CustomID = "diffexptable-filter";
            this.docControlOpts.DocTitle.English = "Advanced Options";
            this.docControlOpts.DocTitle.Portuguese = "Advanced Options";
            this.docControlOpts.DocumentPath = "refguide/diffexp/detable";
            docLegend1.AssociatedControl = null;
            docLegend1.Height = 17;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Filter logFC enabled";
            docLegend1.Width = 57;
            docLegend1.X = 14;
            docLegend1.Y = 25;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Filter for both positive and negative values";
            docLegend2.Height = 17;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Absolute logFC";
            docLegend2.Width = 67;
            docLegend2.X = 80;
            docLegend2.Y = 25;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Value and conditional to the filter";
            docLegend3.Height = 21;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "LogFC Parameter";
            docLegend3.Width = 250;
            docLegend3.X = 14;
            docLegend3.Y = 47;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Use the corrected p-value column";
            docLegend4.Height = 17;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "P-value";
            docLegend4.Width = 62;
            docLegend4.X = 14;
            docLegend4.Y = 76;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Uses the corrected p-value column";
            docLegend5.Height = 17;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Corrected";
            docLegend5.Width = 72;
            docLegend5.X = 80;
            docLegend5.Y = 76;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = "Value and conditional to the filter";
            docLegend6.Height = 21;
            docLegend6.LabelBorderColor = System.Drawing.Color.White;
            docLegend6.Name = null;
            docLegend6.Title.English = "LogFC Parameter";
            docLegend6.Width = 250;
            docLegend6.X = 14;
            docLegend6.Y = 99;
            docLegend7.AssociatedControl = null;
            docLegend7.Description.English = "Build a custom filter to obtain only the desired parameters.";
            docLegend7.Height = 104;
            docLegend7.LabelBorderColor = System.Drawing.Color.White;
            docLegend7.Name = null;
            docLegend7.Title.English = "Custom filters";
            docLegend7.Width = 400;
            docLegend7.X = 16;
            docLegend7.Y = 160;
            this.docControlOpts.Elements.Add(docLegend1);
            this.docControlOpts.Elements.Add(docLegend2);
            this.docControlOpts.Elements.Add(docLegend3);
            this.docControlOpts.Elements.Add(docLegend4);
            this.docControlOpts.Elements.Add(docLegend5);
            this.docControlOpts.Elements.Add(docLegend6);
            this.docControlOpts.Elements.Add(docLegend7);
            // 
            // gbValueFilter
            // 
            cmp.ApplyResources(gbValueFilter, "gbValueFilter");
            gbValueFilter.Controls.Add(chbAbs);
            gbValueFilter.Controls.Add(chbCorrectedPVal);
            gbValueFilter.Controls.Add(chbPVal);
            gbValueFilter.Controls.Add(chbFC);
            gbValueFilter.Controls.Add(cmbFC);
            gbValueFilter.Controls.Add(cmbPVal);
            gbValueFilter.Controls.Add(numFC);
            gbValueFilter.Controls.Add(numPVal);
            gbValueFilter.Name = "gbValueFilter";
            gbValueFilter.TabStop = false;
            // 
            // chbAbs
            // 
            cmp.ApplyResources(chbAbs, "chbAbs");
            chbAbs.Checked = true;
            chbAbs.CheckState = System.Windows.Forms.CheckState.Checked;
            chbAbs.Name = "chbAbs";
            chbAbs.UseVisualStyleBackColor = true;
            // 
            // chbCorrectedPVal
            // 
            cmp.ApplyResources(chbCorrectedPVal, "chbCorrectedPVal");
            chbCorrectedPVal.Checked = true;
            chbCorrectedPVal.CheckState = System.Windows.Forms.CheckState.Checked;
            chbCorrectedPVal.Name = "chbCorrectedPVal";
            chbCorrectedPVal.UseVisualStyleBackColor = true;
            // 
            // chbPVal
            // 
            cmp.ApplyResources(chbPVal, "chbPVal");
            chbPVal.Name = "chbPVal";
            chbPVal.UseVisualStyleBackColor = true;
            chbPVal.CheckedChanged += chbPVal_CheckedChanged;
            // 
            // chbFC
            // 
            cmp.ApplyResources(chbFC, "chbFC");
            chbFC.Name = "chbFC";
            chbFC.UseVisualStyleBackColor = true;
            chbFC.CheckedChanged += chbFC_CheckedChanged;
            // 
            // cmbFC
            // 
            cmbFC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmp.ApplyResources(cmbFC, "cmbFC");
            cmbFC.FormattingEnabled = true;
            cmbFC.Items.AddRange(new object[] { cmp.GetString("cmbFC.Items"), cmp.GetString("cmbFC.Items1") });
            cmbFC.Name = "cmbFC";
            // 
            // cmbPVal
            // 
            cmbPVal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmp.ApplyResources(cmbPVal, "cmbPVal");
            cmbPVal.FormattingEnabled = true;
            cmbPVal.Items.AddRange(new object[] { cmp.GetString("cmbPVal.Items"), cmp.GetString("cmbPVal.Items1") });
            cmbPVal.Name = "cmbPVal";
            // 
            // numFC
            // 
            numFC.DecimalPlaces = 3;
            cmp.ApplyResources(numFC, "numFC");
            numFC.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            numFC.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            numFC.Minimum = new decimal(new int[] { 999999, 0, 0, -2147483648 });
            numFC.Name = "numFC";
            numFC.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numPVal
            // 
            numPVal.DecimalPlaces = 4;
            cmp.ApplyResources(numPVal, "numPVal");
            numPVal.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            numPVal.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            numPVal.Name = "numPVal";
            numPVal.Value = new decimal(new int[] { 5, 0, 0, 131072 });
            // 
            // gbCustomFilters
            // 
            cmp.ApplyResources(gbCustomFilters, "gbCustomFilters");
            gbCustomFilters.Controls.Add(gridView);
            gbCustomFilters.Name = "gbCustomFilters";
            gbCustomFilters.TabStop = false;
            // 
            // gridView
            // 
            gridView.AllowUserToResizeRows = false;
            cmp.ApplyResources(gridView, "gridView");
            cellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle1.BackColor = System.Drawing.SystemColors.Control;
            cellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F);
            cellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            cellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            gridView.ColumnHeadersDefaultCellStyle = cellStyle1;
            gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colLogic, colColumn, colCond, colValue, colAbsolute, colDelete });
            gridView.Name = "gridView";
            gridView.RowHeadersVisible = false;
            gridView.CellBeginEdit += gridView_CellBeginEdit;
            gridView.CellContentClick += gridView_CellContentClick;
            gridView.CellEndEdit += gridView_CellEndEdit;
            gridView.CellEnter += gridView_CellEnter;
            gridView.CellPainting += gridView_CellPainting;
            gridView.CellValueChanged += gridView_CellValueChanged;
            gridView.CurrentCellDirtyStateChanged += gridView_CurrentCellDirtyStateChanged;
            gridView.EditingControlShowing += gridView_EditingControlShowing;
            // 
            // colLogic
            // 
            colLogic.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            colLogic.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            cmp.ApplyResources(colLogic, "colLogic");
            colLogic.Items.AddRange(new object[] { "AND", "OR" });
            colLogic.Name = "colLogic";
            // 
            // colColumn
            // 
            cmp.ApplyResources(colColumn, "colColumn");
            colColumn.Name = "colColumn";
            // 
            // colCond
            // 
            cellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            colCond.DefaultCellStyle = cellStyle2;
            colCond.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            colCond.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            cmp.ApplyResources(colCond, "colCond");
            colCond.Name = "colCond";
            // 
            // colValue
            // 
            cellStyle3.NullValue = null;
            colValue.DefaultCellStyle = cellStyle3;
            cmp.ApplyResources(colValue, "colValue");
            colValue.Name = "colValue";
            // 
            // colAbsolute
            // 
            cmp.ApplyResources(colAbsolute, "colAbsolute");
            colAbsolute.Name = "colAbsolute";
            // 
            // colDelete
            // 
            colDelete.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            cellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cellStyle4.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            cellStyle4.NullValue = "X";
            colDelete.DefaultCellStyle = cellStyle4;
            cmp.ApplyResources(colDelete, "colDelete");
            colDelete.Name = "colDelete";
            // 
            // bClear
            // 
            cmp.ApplyResources(bClear, "bClear");
            bClear.Name = "bClear";
            bClear.UseVisualStyleBackColor = true;
            bClear.Click += bClear_Click;
            // 
            // $this
            // 
            cmp.ApplyResources(this, "$this");
            this.CancelButton = bDefaults;
            Controls.Add(bClear);
            Controls.Add(gbCustomFilters);
            Controls.Add(gbValueFilter);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            Name = "FilterColumnsDialog";
            Controls.SetChildIndex(bClose, 0);
            Controls.SetChildIndex(bDefaults, 0);
            Controls.SetChildIndex(gbValueFilter, 0);
            Controls.SetChildIndex(gbCustomFilters, 0);
            Controls.SetChildIndex(bClear, 0);
            ((System.ComponentModel.ISupportInitialize) docControlOpts).EndInit();
            gbValueFilter.ResumeLayout(false);
            gbValueFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) numFC).EndInit();
            ((System.ComponentModel.ISupportInitialize) numPVal).EndInit();
            gbCustomFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) gridView).EndInit();
            ResumeLayout(false);
        }
    }

}
