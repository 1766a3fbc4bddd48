/*
 * Loads the seven typed global-variable collections of a TypeCheckerData into one grid, showing
 * each type as its text from _typeNames. On an OK close, every row is parsed into new per-type
 * lists first. The first row with no type, no name, a repeated name or an unparsable value shows a
 * warning, selects that row's name cell and cancels the close, leaving the data unchanged. Only
 * when all rows pass are the target collections cleared and refilled.
 */
using GeapCommon.Data;
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TypeCheckerCore
{
    /// <summary>
    /// Edits the variables of a type checker (its global variables of each type), one per row: type, name and initial value.<para/>
    /// List values are written with their elements separated by ';'.
    /// </summary>
    public class VariablesDialog : Form
    {
        /// <summary>
        /// Each text's index is the type code used by the addRows calls and by the switch in
        /// OnFormClosing (0 logical … 6 number list). Rows are matched back by text through
        /// Array.IndexOf, so any reordering must be mirrored in both places.
        /// </summary>
        private static readonly string[] _typeNames =
        {
            LanguageManaging.Eng("Lógico", "Logical"),
            LanguageManaging.Eng("Inteiro", "Integer"),
            LanguageManaging.Eng("Número", "Number"),
            LanguageManaging.Eng("Texto", "Text"),
            LanguageManaging.Eng("Expressão Regular", "Regular Expression"),
            LanguageManaging.Eng("Lista de Textos", "Text List"),
            LanguageManaging.Eng("Lista de Números", "Number List")
        };

        private readonly TypeCheckerData _data;

        public VariablesDialog(TypeCheckerData data)
        {
            _data = data;

            InitializeComponent();

            bCancel.Text = LanguageManaging.Eng("Cancelar", "Cancel");
            columnType.HeaderText = LanguageManaging.Eng("Tipo", "Type");
            columnName.HeaderText = LanguageManaging.Eng("Nome", "Name");
            columnValue.HeaderText = LanguageManaging.Eng("Valor inicial", "Initial value");
            columnType.Items.AddRange(_typeNames);

            // Numbers are written with the current culture, the same one their parse uses. For
            // example, 1.5 shows as "1,5" under a comma-decimal culture and reads back as 1.5.
            addRows(0, data.GlobalBools, b => b.ToString());
            addRows(1, data.GlobalInts, i => i.ToString(CultureInfo.CurrentCulture));
            addRows(2, data.GlobalNumerics, f => f.ToString(CultureInfo.CurrentCulture));
            addRows(3, data.GlobalStrings, s => s);
            addRows(4, data.GlobalRegexes, r => r?.ToString());
            // Null lists show as empty text, and the ';' join is the inverse of splitList.
            addRows(5, data.GlobalListsText, l => string.Join(";", l ?? new List<string>()));
            addRows(6, data.GlobalListsNumeric, l => string.Join(";", (l ?? new List<float>()).Select(f => f.ToString(CultureInfo.CurrentCulture))));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (DialogResult != DialogResult.OK) return;

            var bools = new List<GlobalVar<bool>>();
            var ints = new List<GlobalVar<int>>();
            var numerics = new List<GlobalVar<float>>();
            var strings = new List<GlobalVar<string>>();
            var regexes = new List<GlobalVar<Regex>>();
            var listsText = new List<GlobalVar<List<string>>>();
            var listsNumeric = new List<GlobalVar<List<float>>>();
            // One set for all types, so a name must be unique across every type, not just within
            // its own type.
            var names = new HashSet<string>();

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Skips the grid's placeholder row for new entries, which holds no variable.
                if (row.IsNewRow) continue;

                string name = row.Cells[1].Value?.ToString().Trim() ?? string.Empty;
                string value = row.Cells[2].Value?.ToString() ?? string.Empty;
                // Gives -1 when the type cell is empty or holds text not found in _typeNames,
                // which the check below reports.
                int type = Array.IndexOf(_typeNames, row.Cells[0].Value as string);

                try
                {
                    if (type < 0 || name.Length == 0)
                        throw new FormatException(LanguageManaging.Eng("Defina o tipo e o nome da variável.", "Set the type and name of the variable."));
                    if (!names.Add(name))
                        throw new FormatException(LanguageManaging.Eng("Já existe uma variável com este nome.", "There already is a variable with this name."));

                    switch (type)
                    {
                        // An empty value means false or 0. bool.Parse accepts "true" or "false" in
                        // any case and throws FormatException for anything else.
                        case 0: bools.Add(new GlobalVar<bool> { Key = name, Value = value.Length > 0 && bool.Parse(value) }); break;
                        case 1: ints.Add(new GlobalVar<int> { Key = name, Value = value.Length > 0 ? int.Parse(value, CultureInfo.CurrentCulture) : 0 }); break;
                        case 2: numerics.Add(new GlobalVar<float> { Key = name, Value = value.Length > 0 ? float.Parse(value, CultureInfo.CurrentCulture) : 0 }); break;
                        case 3: strings.Add(new GlobalVar<string> { Key = name, Value = value }); break;
                        case 4: regexes.Add(new GlobalVar<Regex> { Key = name, Value = new Regex(value) }); break;
                        // Empty entries are dropped, so "a;;b;" gives [a, b]. Elements are not
                        // trimmed, so "a; b" keeps " b".
                        case 5: listsText.Add(new GlobalVar<List<string>> { Key = name, Value = splitList(value).ToList() }); break;
                        case 6: listsNumeric.Add(new GlobalVar<List<float>> { Key = name, Value = splitList(value).Select(s => float.Parse(s, CultureInfo.CurrentCulture)).ToList() }); break;
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
                {
                    MessageBox.Show((name.Length > 0 ? name + ": " : "") + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView.CurrentCell = row.Cells[1];
                    e.Cancel = true;
                    // Stops at the first bad row, so later rows are not checked and nothing has
                    // been written to _data yet.
                    return;
                }
            }

            // The existing BindingList objects are refilled in place rather than swapped, so
            // anyone holding them sees the new contents.
            replace(_data.GlobalBools, bools);
            replace(_data.GlobalInts, ints);
            replace(_data.GlobalNumerics, numerics);
            replace(_data.GlobalStrings, strings);
            replace(_data.GlobalRegexes, regexes);
            replace(_data.GlobalListsText, listsText);
            replace(_data.GlobalListsNumeric, listsNumeric);
        }

        /// <summary>
        /// Adds one row per variable, with the type text at the given index, the key, and the value
        /// formatted as text.
        /// </summary>
        private void addRows<T>(int type, IEnumerable<GlobalVar<T>> variables, Func<T, string> format)
        {
            foreach (var variable in variables)
                dataGridView.Rows.Add(_typeNames[type], variable.Key, format(variable.Value));
        }

        /// <summary>
        /// Splits on ';' and discards empty pieces; an empty string yields no elements.
        /// </summary>
        private static IEnumerable<string> splitList(string value)
        {
            return value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Clears target and then adds the new variables in the order of their rows.
        /// </summary>
        private static void replace<T>(BindingList<GlobalVar<T>> target, List<GlobalVar<T>> variables)
        {
            target.Clear();
            foreach (var variable in variables)
                target.Add(variable);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.columnType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnType,
            this.columnName,
            this.columnValue});
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(510, 268);
            this.dataGridView.TabIndex = 0;
            // 
            // columnType
            // 
            this.columnType.Name = "columnType";
            // 
            // columnName
            // 
            this.columnName.Name = "columnName";
            // 
            // columnValue
            // 
            this.columnValue.Name = "columnValue";
            // 
            // bOK
            // 
            this.bOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(366, 286);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(447, 286);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // VariablesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(534, 321);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.MinimizeBox = false;
            this.Name = "VariablesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageManaging.Eng("Variáveis", "Variables");
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewComboBoxColumn columnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnValue;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
    }
}
