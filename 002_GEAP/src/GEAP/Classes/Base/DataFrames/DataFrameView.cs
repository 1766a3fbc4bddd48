/*
 * Shows an IFormattedTable in a virtual-mode grid: the grid holds no cell values and pulls each
 * one on demand through CellValueNeeded, mapping view rows through the source's
 * DisplayedRowIndexes and grid columns through each DataFrameViewColumn's OriginalIndex.
 * BindToSource rebuilds every column, with an ID column at grid index 0 followed by one column per
 * source column, and RefreshRows then sets the row count. UpdateSource and RemoveColumns rebind
 * while keeping the horizontal scroll position, and can keep column order and visibility across
 * rebinds. Changes to columns, binding and selection are reported through the events declared
 * below.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using GeapCommon.Extensions;
using GeapUI.Drawing;
using GeapSDK.Data;
using GeapSDK.Language;
using GEAP.InternalOptions;

namespace GEAP.Classes.Base.DataFrames {

	internal partial class DataFrameView : UserControl {

		[DescriptionAttribute("Cor dos valores numéricos")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "DarkGreen")]
		[Category("DataFrame")]
		public Color ValuesColor { get; set; }

		[DescriptionAttribute("Cor dos valores numéricos")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "DarkRed")]
		[Category("DataFrame")]
		public Color AttributesColor { get; set; }

		[Browsable(false)]
		public DataGridViewSelectedColumnCollection SelectedColumns => dataGridView.SelectedColumns;

		public DataGridViewColumnCollection Columns => dataGridView.Columns;

		public IEnumerable<string> DisplayedColNames => displayedColumns.Select(c => c.HeaderText);

		private IEnumerable<DataGridViewColumn> displayedColumns => dataGridView.Columns.Cast<DataGridViewColumn>()
																				.Where(c => c.Visible).OrderBy(c => c.DisplayIndex);
		/// <summary>
		/// Data columns report their RawName and other columns their HeaderText, so a hidden ID
		/// column appears as its header text.
		/// </summary>
		public IEnumerable<string> HiddenColNames {
			get {
				foreach (DataGridViewColumn c in
					dataGridView.Columns.Cast<DataGridViewColumn>().Where(c => !c.Visible)) {
					if (c is DataFrameViewColumn col)
						yield return col.RawName;
					else
						yield return c.HeaderText;
				}
			}
		}

		public bool IsCellSelected(int rowIndex, int colIndex) => dataGridView[colIndex, rowIndex].Selected;

		[Browsable(true)]
		[DefaultValue(false)]
		[Category("DataFrame")]
		[Description("Define se primeira coluna está congelada")]
		public bool FreezeFirstColumn {
			// _firstDisplayedColumnIndex is the grid index of the column last moved to display
			// position 0, so freezing follows that column and not grid index 0. An index beyond
			// the column count reads as not frozen, and setting it then does nothing.
			get => dataGridView.ColumnCount > _firstDisplayedColumnIndex && dataGridView.Columns[_firstDisplayedColumnIndex].Frozen;
			set {
				if (dataGridView.ColumnCount > _firstDisplayedColumnIndex) {
					dataGridView.Columns[_firstDisplayedColumnIndex].Frozen = value;
					FrozenStateChanged.Invoke(this, value);
				}
			}
		}

		[Browsable(true)]
		[Category("DataFrame")]
		public DataGridViewSelectionMode GridSelectionMode {
			get => dataGridView.SelectionMode;
			set => dataGridView.SelectionMode = value;
		}

		#region Data Members
		private static readonly string _colGenericName = LanguageManaging.Eng("Coluna", "Column");
		private static readonly Regex _nameFilter = new Regex("[^a-zA-Z0-9]", RegexOptions.Compiled);

		private DataGridViewColumn _idColumn;

		private IFormattedTable _datasource;
		private bool _editState;
		private int _rowCount;
		private int _firstDisplayedColumnIndex;
		#endregion

		/// <summary>
		/// Handlers of BindingToSource can set Handled to cancel the whole rebind, which leaves the
		/// current columns and source untouched.
		/// </summary>
		public void BindToSource(IFormattedTable dataFrame) {
			var e = new HandledEventArgs();
			BindingToSource?.Invoke(this, e);
			if (e.Handled) return;

			// Order is kept only when both sources are non-null and are the same object or have
			// ordinally equal column name sequences, so the saved positions line up with the
			// rebuilt columns.
			var preserveOrder = PreserveColumnsDisplayedOrder && dataFrame != null && _datasource != null && 
				(_datasource == dataFrame || _datasource.ColumnNames.SequenceEqual(dataFrame.ColumnNames, StringComparer.Ordinal));

			// Saves each column's DisplayIndex and Visible by grid index before ClearSource
			// discards the columns. When order is not kept the list is empty.
			var prevPropert = dataGridView.Columns.Cast<DataGridViewColumn>()
												  .Take(preserveOrder ? dataGridView.ColumnCount : 0)
												  .Select(col => new { DisplayIndex = col.DisplayIndex, IsDisplayed = col.Visible }).ToList();
			ClearSource();
			_datasource = dataFrame;
			if (dataFrame != null) {
				DrawingForms.SuspendDrawing(dataGridView);

				_idColumn = new DataGridViewTextBoxColumn { Name = "colID", HeaderText = @"ID", SortMode = DataGridViewColumnSortMode.NotSortable,
														ValueType = typeof(string) };
				dataGridView.Columns.Add(_idColumn);
				// A DataFrame colours each column by its IsValueType, a ValuesMatrixTable treats
				// every column as values, and any other table treats every column as attributes.
				if (_datasource is DataFrame df) {
					int i = 0;
					foreach (string s in df.ColumnNames) {
						addColumn(s, df.Columns[i].IsValueType, i++);
					}
				}else if(_datasource is ValuesMatrixTable valMatrix) {
					for(int i = 0; i < valMatrix.ColumnCount; i++) {
						addColumn(valMatrix.ColumnNames[i], true, i);
					}
				}else
					for (int i = 0; i < dataFrame.ColumnCount; i++)
						addColumn(dataFrame.ColumnNames[i], false, i);
				// Reapplies the saved state by grid position; a saved DisplayIndex outside the
				// current column range is skipped, but visibility is still applied.
				if (preserveOrder) {
					int i = 0;
					foreach (var prop in prevPropert.Take(dataGridView.ColumnCount)) {
						if (!dataGridView.Columns.HasIndex(i))
							break;
						var col = dataGridView.Columns[i];
						if (dataGridView.Columns.HasIndex(prop.DisplayIndex))
							col.DisplayIndex = prop.DisplayIndex;
						col.Visible = prop.IsDisplayed;
						++i;
					}
				}

				DrawingForms.ResumeDrawing(dataGridView);
			}
			// Runs even when dataFrame is null, so the grid ends up with no rows.
			RefreshRows();
			BoundToSource?.Invoke(this, new EventArgs());
		}

		/// <summary>Keeps the columns order when changing tables containing equivalent column names</summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("DataFrame")]
		[Description("Keeps the columns order when changing tables containing equivalent column names")]
		public bool PreserveColumnsDisplayedOrder { get; set; } = false;
		
		public void ClearSelection()=> dataGridView.ClearSelection();

		public void ClearSource() {
			// Unfreezes before the columns are cleared, which raises FrozenStateChanged if a
			// column exists at _firstDisplayedColumnIndex.
			FreezeFirstColumn = false;

			dataGridView.Rows.Clear();
			dataGridView.Columns.Clear();
			_idColumn?.Dispose();
			_idColumn = null;
			_datasource = null;
		}

		public string GetColumnOriginalName(int colIndex) {
			if (dataGridView.Columns[colIndex] is DataFrameViewColumn col) {
				return col.RawName;
			}
			return "ID";
		}

		/// <summary>
		/// Lazy: every row re-runs the displayedColumns query, so values follow the column order at
		/// the time each row is enumerated. Null formatted values become empty strings.
		/// </summary>
		public IEnumerable<IEnumerable<string>> GetDisplayedCellValuesEnumerable() {
			var colInds = displayedColumns.Select(c => c.Index);
			int rowCount = dataGridView.RowCount;
			for (int i = 0; i < rowCount; i++) {
				int row = i;
				yield return colInds.Select(c => getCellDisplayedValue(row, c) ?? "");
			}
		}

		/// <summary>
		/// In virtual mode only RowCount is set here; cell values are fetched later through
		/// CellValueNeeded. A null or empty source leaves zero rows.
		/// </summary>
		public void RefreshRows() {
			DrawingForms.SuspendDrawing(dataGridView);
			if (_datasource?.IsEmpty ?? true) {
				dataGridView.Rows.Clear();
				_rowCount = 0;
			}
			else {
				_rowCount = _datasource.DisplayedRowIndexes.Count;

				dataGridView.Rows.Clear();
				if (_rowCount > 0)
					dataGridView.RowCount = _rowCount;
			}
			DrawingForms.ResumeDrawing(dataGridView);
			dataGridView.Refresh();
		}

		/// <summary>
		/// Does nothing unless the source is a DataFrame, and removes the columns from that
		/// DataFrame as well as from the grid.
		/// </summary>
		public void RemoveColumns(IEnumerable<string> cols) {
			if(_datasource is DataFrame df) {
				// Blocks CellValueNeeded while the grid columns and the DataFrame disagree about
				// column positions.
				_editState = true;
				var asDisplayedIndex = dataGridView.FirstDisplayedScrollingColumnIndex;
				// Materialised once so the removal and each Contains check below see the same set.
				cols = cols.ToArray();
				df.RemoveColumns(cols);

				//remove columns from last to first also updating indexes
				for (int i = dataGridView.ColumnCount - 1; i > 0; i--) {
					if (dataGridView.Columns[i] is DataFrameViewColumn col) {
						if (cols.Contains(col.RawName)) {
							var c = dataGridView.Columns[i];
							dataGridView.Columns.RemoveAt(i);
							ColumnRemoved?.Invoke(dataGridView, new DataGridViewColumnEventArgs(c));
							continue;
						} else
							col.UpdateOriginalIndex(df.GetColumnIndex(col.RawName));
					}
				}
				restoreFirstDisplayedColumnIndex(asDisplayedIndex);
				UpdateSource();
				_editState = false;
			}
		}
		
		/// <summary>
		/// Scrolls only when the rows do not all fit. Example: 10 visible rows, first shown row 0,
		/// rowIndex 15 gives a new first row of 6, so rows 6 to 15 are visible. A row above the
		/// view becomes the first shown row.
		/// </summary>
		public void ScrollToRow(int rowIndex) {
			int displayedRows = dataGridView.DisplayedRowCount(false);
			if (dataGridView.RowCount > displayedRows) {
				if (rowIndex > dataGridView.FirstDisplayedScrollingRowIndex + displayedRows) {
					dataGridView.FirstDisplayedScrollingRowIndex = rowIndex - displayedRows + 1;
					return;
				}
				if (rowIndex < dataGridView.FirstDisplayedScrollingRowIndex) {
					dataGridView.FirstDisplayedScrollingRowIndex = rowIndex;
				}
			}
		}

		/// <summary>
		/// Each index must be a valid grid row, or the Rows indexer throws.
		/// </summary>
		public void SetSelectedRows(IEnumerable<int> selRows) {
			ClearSelection();
			foreach (int r in selRows) {
				dataGridView.Rows[r].Selected = true;
			}
		}

		public void UpdateFirstDisplayColumnOrder() {
			if (_datasource is DataFrame df && !string.IsNullOrEmpty(df.CurrentDisplayColumn)) {
				string dispCol = df.CurrentDisplayColumn;
				var col = dataGridView.Columns.OfType<DataFrameViewColumn>()
											  .FirstOrDefault(c => c.RawName.Equals(dispCol));
				if (col != null)
					col.DisplayIndex = 1; //0 is the ID
			}
		}

		/// <summary>
		/// Rebinds the same source to rebuild columns and rows, then restores the scroll position
		/// that BindToSource would otherwise reset.
		/// </summary>
		public void UpdateSource() {
			int asDisplayedIndex = dataGridView.FirstDisplayedScrollingColumnIndex;
			BindToSource(_datasource);
			restoreFirstDisplayedColumnIndex(asDisplayedIndex);
		}

		#region Eventos
		[Category("Data Frame")]
		public event EventHandler<HandledEventArgs>                BindingToSource = delegate { };
		
		[Category("Data Frame")]
		public event EventHandler                                    BoundToSource = delegate { };
		
		[Category("Action")]
		public event DataGridViewColumnEventHandler                   ColumnAdded = delegate { };
		
		[Category("Action")]
		public event DataGridViewColumnEventHandler                 ColumnRemoved = delegate { };
		
		[Category("Data Frame")]
		public event DataGridViewCellFormattingEventHandler         CellFormatting = delegate { };

		[Category("Data Frame")]
		public event EventHandler<bool>                    FrozenStateChanged = delegate { };

		[Category("Data Frame")]
		public event EventHandler<DataFrameViewSelectedChangedArgs>     SelectedCellChanged = delegate { };
		#endregion

		#region Private methods
		/// <summary>
		/// Clamped to the current column count. Example: index 7 with 5 columns left becomes 4.
		/// Nothing happens for a null or empty source.
		/// </summary>
		private void restoreFirstDisplayedColumnIndex(int index) {
			if(!(_datasource?.IsEmpty ?? true)) {
				dataGridView.FirstDisplayedScrollingColumnIndex = index.Clamp(0, dataGridView.ColumnCount - 1);
			}
		}
		
		/// <summary>
		/// When a data column with the same raw name already exists, the new column takes its grid
		/// position. With duplicate names, the grid keeps one column for the name, pointing at the
		/// later OriginalIndex.
		/// </summary>
		private void addColumn(string name, bool isValue, int colIndex) {
			var newCol = new DataFrameViewColumn(name, name, colIndex, isValue) {
				SortMode = DataGridViewColumnSortMode.NotSortable,
				DefaultCellStyle = { ForeColor = isValue ? ValuesColor : AttributesColor }
			};
			var col = dataGridView.Columns.OfType<DataFrameViewColumn>().FirstOrDefault(c => c.RawName.Equals(name));
			if (col != null) {
				ReplaceColumn(col, newCol);
				return;
			}
			dataGridView.Columns.Add(newCol);
			ColumnAdded?.Invoke(dataGridView, new DataGridViewColumnEventArgs(newCol));
		}

		public void ReplaceColumn(int index, DataFrameViewColumn newCol) {
			if (!(dataGridView.Columns[index] is DataFrameViewColumn col))
				return;
			ReplaceColumn(col, newCol);
		}

		/// <summary>
		/// The new column is inserted at the old column's grid index, and both events fire before
		/// the old column is disposed.
		/// </summary>
		public void ReplaceColumn(DataFrameViewColumn oldCol, DataFrameViewColumn newCol) {
			int ind = oldCol.Index;

			dataGridView.Columns.RemoveAt(ind);
			ColumnRemoved?.Invoke(dataGridView, new DataGridViewColumnEventArgs(oldCol));
			dataGridView.Columns.Insert(ind, newCol);
			ColumnAdded?.Invoke(dataGridView, new DataGridViewColumnEventArgs(newCol));
			oldCol.Dispose();
		}
		#endregion

		/// <summary>
		/// Leaves the value empty during RemoveColumns, without a source, or for rows outside the
		/// source's displayed range.
		/// </summary>
		private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
			if (_editState || _datasource == null || e.RowIndex < 0 || e.RowIndex >= _datasource.DisplayedRowIndexes.Count)
				return;
			e.Value = getActualCellValue(e.RowIndex, e.ColumnIndex);
		}

		/// <summary>
		/// Records the grid index of any column dragged to display position 0; FreezeFirstColumn
		/// uses it.
		/// </summary>
		private void dataGridView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
			if (e.Column.DisplayIndex == 0)
				_firstDisplayedColumnIndex = e.Column.Index;
		}

		private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
			var grid = sender as DataGridView;
			// Row header numbers are 1-based view positions, so view row 0 shows "1" whatever its
			// source row is.
			string rowNumber = (e.RowIndex + 1).ToString();
			var headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
			e.Graphics.DrawString(rowNumber, grid.RowHeadersDefaultCellStyle.Font, SystemBrushes.ControlText, headerBounds, _rowHeaderFormat);
		}

		/// <summary>
		/// Maps the view row to a source row. Example: DisplayedRowIndexes [4, 2, 9] and row 1 give
		/// source row 2, whose row name fills the ID column and whose cells are read at each
		/// column's OriginalIndex.
		/// </summary>
		private object getActualCellValue(int row, int col) {
			int ind = _datasource.DisplayedRowIndexes[row];
			if (dataGridView.Columns[col] == _idColumn) {
				return _datasource.RowNames[ind];
			}

			if (dataGridView.Columns[col] is DataFrameViewColumn dataCol) {
				return _datasource.GetCellValue(ind, dataCol.OriginalIndex);
			}
			return "";
		}

		/// <summary>
		/// Same mapping as getActualCellValue, but returns the source's formatted text using
		/// CultureOptions.DefaultFormatProvider instead of the raw value.
		/// </summary>
		private string getCellDisplayedValue(int row, int col) {
			int ind = _datasource.DisplayedRowIndexes[row];
			if (dataGridView.Columns[col] == _idColumn) {
				return _datasource.RowNames[ind];
			}

			if (dataGridView.Columns[col] is DataFrameViewColumn dataCol) {
				return _datasource.GetFormattedValue(ind, dataCol.OriginalIndex, CultureOptions.DefaultFormatProvider);
			}
			return "";
		}

		public DataGridViewColumn GetColumnFromLocation(Point location) {
			var hit = dataGridView.HitTest(location.X, location.Y);
			var i = hit.ColumnIndex;

			// HitTest gives -1 outside any column, such as on the row headers, which yields null.
			if (!i.IsBetween(0, dataGridView.ColumnCount - 1)) return null;
			return dataGridView.Columns[i];
		}

		/// <summary>
		/// Pair with EndUpdate, which resumes drawing and layout in the reverse order.
		/// </summary>
		public void BeginUpdate() {
			dataGridView.SuspendLayout();
			GeapUI.Drawing.DrawingForms.SuspendDrawing(dataGridView);
		}

		public void EndUpdate() {
			GeapUI.Drawing.DrawingForms.ResumeDrawing(dataGridView);
			dataGridView.ResumeLayout();
		}

		#region Forwarded events
		private void dataGridView_GotFocus(object sender, EventArgs e) => OnGotFocus(e);

		private void dataGridView_LostFocus(object sender, EventArgs e) => OnLostFocus(e);

		private void dataGridView_Click(object sender, EventArgs e) => OnClick(e);

		private void dataGridView_MouseClick(object sender, MouseEventArgs e) => OnMouseClick(e);

		private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			CellFormatting?.Invoke(sender, e);
		}

		private void dataGridView_SelectionChanged(object sender, EventArgs e) {
			// Only data columns count, so a selected ID column is left out. Names and original
			// indexes come from the same filtered sequence, so they correspond by position.
			var selCols = dataGridView.SelectedColumns.OfType<DataFrameViewColumn>();
			SelectedCellChanged?.Invoke(sender, new DataFrameViewSelectedChangedArgs(
				selCols.Select(c => c.RawName),
				selCols.Select(c => c.OriginalIndex),
				dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)));
		}

		private void DataFrameView_Disposed(object sender, EventArgs e) {
			_rowHeaderFormat?.Dispose();
		}
		#endregion

		#region DesignTime
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// At design time the control draws a light grey cross over itself in place of data.
			if (isDesignTime()) paint(this, e);
		}

		private void paint(object sender, PaintEventArgs e) {
			e.Graphics.DrawLine(Pens.LightGray, DrawingForms.TopLeft(ClientRectangle), DrawingForms.BottomRight(ClientRectangle));
			e.Graphics.DrawLine(Pens.LightGray, DrawingForms.TopRight(ClientRectangle), DrawingForms.BottomLeft(ClientRectangle));
		}

		private bool isDesignTime() => DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
		#endregion
	}
}
