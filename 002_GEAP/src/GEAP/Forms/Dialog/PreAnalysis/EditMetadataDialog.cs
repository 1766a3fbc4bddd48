/*
 * Keeps an ordered, case-insensitive list of named text fields for editing: the grid shows only
 * the names and the text box shows the value of the selected one. The grid runs in virtual mode,
 * so row i is entry i of _metaData, plus one trailing new row with no entry. Cell events rename,
 * add or remove entries, and selection changes load the text box. Handlers return early when
 * _userMode compares false, and they wrap their own grid and text-box changes in _userMode.Use().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Documentation;
using GeapCommon.Extensions;
using GeapCommon.FlowModel;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.PreAnalysis
    {
    public partial class EditMetadataDialog : DialogFormBase, IDocProvider
        {
        /// <summary>
        /// Matches any character that is not a word character, so Replace strips it; e.g. "Sample
        /// Date!" becomes "Sample_Date" after the space is swapped for an underscore.
        /// </summary>
        private static readonly Regex _keyFilterPattern = new Regex(@"[^\w_]", RegexOptions.Compiled);
        private PassToken _userMode;
        /// <summary>
        /// Entry order matches grid row order; this index mapping is what keeps every handler below
        /// consistent.
        /// </summary>
        private readonly OrderedDictionary<string, string> _metaData;
        /// <summary>
        /// -1 means no row is current; the setter compares against this, so the first selection of
        /// row 0 still syncs the controls.
        /// </summary>
        private int _currentIndex;
        /// <summary>
        /// Set when a duplicate name is rejected; the next SelectionChanged puts that row's name
        /// cell back into edit mode.
        /// </summary>
        private int? _reeditRowIndex;
        private Font _newRowFont;
        private StringFormat _stringFmt;


        /// <summary>
        /// Returns the live dictionary, not a copy, so callers see every edit made in the dialog.
        /// </summary>
        public IReadOnlyDictionary<string, string> Metadata
            {
            get { return _metaData; }
            }
        /// <summary>
        /// On change, selects the matching grid row and loads its value. For an index with no
        /// entry, such as the new row (index 3 with three entries) or -1, it clears the text box
        /// and disables Panel2. The index is stored even when _userMode compares false, but then
        /// the controls are not synced.
        /// </summary>
        private int CurrentRowIndex
            {
            get { return _currentIndex; }
            set
                {
                if (_currentIndex == value)
                    return;

                _currentIndex = value;

                if (_userMode == false)
                    return;

                using (_userMode.Use())
                    {
                    if (dgMetadata.Rows.HasIndex(value))
                        dgMetadata.Rows[value].Selected = true;
                    else
                        dgMetadata.ClearSelection();

                    if (_metaData.HasIndex(value))
                        {
                        txbFieldValue.Text = _metaData[value];
                        splitContainer.Panel2.Enabled = true;
                        }
                    else
                        {
                        txbFieldValue.Text = "";
                        splitContainer.Panel2.Enabled = false;
                        }
                    }
                }
            }

        internal EditMetadataDialog()
            {
            // Replaced by the public constructor with a case-insensitive copy.
            _metaData = new OrderedDictionary<string, string>();
            _currentIndex = -1;

            InitializeComponent();

            _newRowFont = new Font("Arial", 8.25f, FontStyle.Italic, GraphicsUnit.Point, 0);
            _stringFmt = new StringFormat(StringFormatFlags.LineLimit)
                {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisCharacter
                };

            // The font and string format are not owned by components, so they are disposed here.
            Disposed += dispose;
            }
        public EditMetadataDialog(IReadOnlyDictionary<string,string> metaData) : this()
            {
            // With OrdinalIgnoreCase, "Name" and "name" count as the same field in the duplicate
            // check.
            _metaData = new OrderedDictionary<string, string>(metaData, StringComparer.OrdinalIgnoreCase);

            if(_metaData.Count > 0)
                {
                // One extra row for the grid's new-row placeholder.
                dgMetadata.RowCount = _metaData.Count + 1;
                CurrentRowIndex = 0;
                }
            }
        
        private void dispose(object sender, EventArgs e)
            {
            _newRowFont?.Dispose();
            _stringFmt?.Dispose();
            }        
        /// <summary>
        /// The new row (index equal to Count) has no entry, so it is left blank and painted by
        /// CellPainting.
        /// </summary>
        private void dgMetadata_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
            {
            if(e.ColumnIndex != colField.Index)
                return;

            if (!_metaData.HasIndex(e.RowIndex))
                return;
                
            e.Value = _metaData.Keys[e.RowIndex];
            }
        /// <summary>
        /// Cleans the typed name by trimming whitespace and underscores at both ends, turning
        /// spaces into underscores and stripping other characters. Pasted text does not pass
        /// through KeyPress, so this is the only filter it meets. Renaming keeps the entry's
        /// position and value; a new row appends the name with an empty value.
        /// </summary>
        private void dgMetadata_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
            {
            var key = (e.Value as string) ?? "";
            key = _keyFilterPattern.Replace(key.Trim(' ', '\t', '\r', '\n', '_').Replace(' ', '_'), "");

            // An empty name on a row without an entry drops that row; an existing row keeps its
            // old name.
            if(string.IsNullOrWhiteSpace(key))
                {
                if(_userMode && !_metaData.HasIndex(e.RowIndex))
                    {
                    using (_userMode.Use())
                        {
                        dgMetadata.Rows.RemoveAt(e.RowIndex);
                        }
                    }
                return;
                }

            if (_metaData.ContainsKey(key))
                {
                // A key found at the same row is just a retyped name, so nothing changes.
                if (_metaData.IndexOf(key) != e.RowIndex)
                    {
                    MessageBox.Show(
                        LanguageManaging.Eng($"Campo com o nome '{key}' já existe.", $"Field '{key}' already exists"),
                        LanguageManaging.Eng("Nome de campo duplicado", "Duplicated field name"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                        );

                    // A clean row without an entry is dropped; otherwise the row is marked so
                    // editing resumes on it.
                    if(e.RowIndex != dgMetadata.NewRowIndex && !dgMetadata.IsCurrentRowDirty && !_metaData.HasIndex(e.RowIndex))
                        {
                        dgMetadata.Rows.RemoveAt(e.RowIndex);
                        return;
                        }
                    _reeditRowIndex = e.RowIndex;
                    }                
                return;
                }

            if (_metaData.HasIndex(e.RowIndex))
                _metaData.ReplaceAt(e.RowIndex, key, _metaData[e.RowIndex]);
            else
                _metaData.Add(key, "");
            }

        private void dgMetadata_SelectionChanged(object sender, EventArgs e)
            {
            if (_userMode == false)
                return;

            // MultiSelect is off, so at most one row is selected.
            var row = dgMetadata.SelectedRows.Cast<DataGridViewRow>().FirstOrDefault();
            if (row == null)
                return;

            if(_reeditRowIndex.HasValue)
                {
                var rowIndex = _reeditRowIndex.Value;
                using (_userMode.Use())
                    {                    
                    _reeditRowIndex = null;

                    if (dgMetadata.Rows.HasIndex(rowIndex))
                        {
                        var col = colField.Index;
                        dgMetadata.Rows[rowIndex].Cells[col].Selected = true;
                        dgMetadata.CurrentCell = dgMetadata.Rows[rowIndex].Cells[col];
                        // True selects the whole name so the user can retype it; returning here
                        // leaves CurrentRowIndex unchanged.
                        dgMetadata.BeginEdit(true);
                        return;
                        }
                    }
                }

            CurrentRowIndex = row.Index;
            }
        private void txbFieldValue_TextChanged(object sender, EventArgs e)
            {
            if (_userMode == false)
                return;

            if(!_metaData.HasIndex(_currentIndex))
                return;

            // Writes the value into the entry shown in the text box.
            using (_userMode.Use())
                _metaData[_currentIndex] = txbFieldValue.Text;
            }

        private void dgMetadata_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
            {
            // The grid reuses its editing control across cells, so the handler is detached first
            // so that it is never attached twice.
            e.Control.KeyPress -= metaName_KeyPress;

            if (dgMetadata.CurrentCell.ColumnIndex != colField.Index)
                return;
                
            if (!(e.Control is TextBox txb))
                return;

            txb.CharacterCasing = CharacterCasing.Lower;
            txb.KeyPress += metaName_KeyPress;
            }
        /// <summary>
        /// Lets letters, digits, control keys such as Backspace and underscores through, turns a
        /// space into an underscore and swallows the rest.
        /// </summary>
        private static void metaName_KeyPress(object sender, KeyPressEventArgs e)
            {
            if (char.IsLetterOrDigit(e.KeyChar) || char.IsControl(e.KeyChar) || e.KeyChar == '_')
                return;

            if(e.KeyChar == ' ')
                {
                e.KeyChar = '_';
                return;
                }

            e.Handled = true;
            }

        private void dgMetadata_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
            {
            if (_userMode == false)
                return;

            using(_userMode.Use())
                {
                // The removed row's index is also its entry index, so the entry is removed at the
                // same position.
                if (_metaData.HasIndex(e.RowIndex))
                    _metaData.RemoveAt(e.RowIndex);
                }
            }

        private void dgMetadata_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
            {
            // Draws a centered italic "(New field)" label, cut with an ellipsis when narrow;
            // Handled stops the default painting.
            if (e.RowIndex == dgMetadata.NewRowIndex)
                if (e.ColumnIndex == colField.Index)
                    {
                    e.PaintBackground(e.CellBounds, false);
                    e.Graphics.DrawString("("+LanguageManaging.Eng("Novo campo", "New field")+")", _newRowFont, SystemBrushes.InactiveCaptionText, e.CellBounds, _stringFmt);
                    e.Handled = true;
                    }
            }

        private void dgMetadata_CellEndEdit(object sender, DataGridViewCellEventArgs e)
            {
            }

        #region DocProvider
        public DocControl PrimaryDocumentation
            {
            get { return docControl; }
            }
        /// <summary>
        /// The dialog's single docControl is the only documentation it yields.
        /// </summary>
        public IEnumerable<DocControl> GetDocumentations()
            {
            yield return docControl;
            }
        #endregion
        }
    }
