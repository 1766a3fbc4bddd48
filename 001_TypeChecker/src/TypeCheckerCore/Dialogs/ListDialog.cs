/*
 * Grid dialog that edits a list as one text per row: the parse function reads rows into elements
 * and the format function writes elements into rows. Setting Elements refills the grid, and
 * reading it parses every row into a new list. Closing with OK first parses each row and, on the
 * first failure, warns and stays open.
 */
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TypeCheckerCore
{
    /// <summary>
    /// Edits a list of elements, one per row.
    /// </summary>
    public class ListDialog<T> : Form
    {
        private readonly Func<string, T> _parse;
        private readonly Func<T, string> _format;

        /// <summary>
        /// The elements of the rows (read from the rows each time; a copy is shown when set).
        /// </summary>
        public List<T> Elements
        {
            get => rowTexts().Select(_parse).ToList();
            set
            {
                dataGridView.Rows.Clear();
                // A null list leaves an empty grid.
                foreach (var element in value ?? new List<T>())
                    dataGridView.Rows.Add(_format(element));
            }
        }

        public string ColumnName
        {
            set => columnElement.HeaderText = value;
        }

        /// <param name="parse">Reads an element from the text of a row (throws <see cref="FormatException"/> or <see cref="OverflowException"/> if it can't).</param>
        /// <param name="format">Writes an element as the text of a row.</param>
        public ListDialog(Func<string, T> parse, Func<T, string> format)
        {
            _parse = parse;
            _format = format;

            InitializeComponent();

            bCancel.Text = LanguageManaging.Eng("Cancelar", "Cancel");
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Validation runs for OK only; Cancel or the window's close box closes without it.
            if (DialogResult == DialogResult.OK)
            {
                foreach (var text in rowTexts())
                {
                    try
                    {
                        _parse(text);
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        MessageBox.Show(string.Format(LanguageManaging.Eng("Elemento inválido: {0}", "Invalid element: {0}"), text),
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Cancelling the close keeps the dialog open on its rows so the bad one
                        // can be fixed; returning stops at the first bad row, so only one warning
                        // shows.
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        private IEnumerable<string> rowTexts()
        {
            // The grid's empty new-row placeholder is skipped, and an empty cell reads as an empty
            // string, which a number parser rejects as invalid.
            return dataGridView.Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow)
                .Select(r => r.Cells[0].Value?.ToString() ?? string.Empty);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.columnElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.dataGridView.Columns.Add(this.columnElement);
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(260, 208);
            this.dataGridView.TabIndex = 0;
            // 
            // columnElement
            // 
            this.columnElement.Name = "columnElement";
            // 
            // bOK
            // 
            this.bOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(116, 226);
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
            this.bCancel.Location = new System.Drawing.Point(197, 226);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // ListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.MinimizeBox = false;
            this.Name = "ListDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnElement;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
    }

    /// <summary>
    /// Edits a list of numbers, one per row.
    /// </summary>
    public class ListNumericDialog : ListDialog<float>
    {
        /// <summary>
        /// Both directions use the current culture, so numbers are shown and typed with the user's
        /// decimal separator.
        /// </summary>
        public ListNumericDialog()
            : base(s => float.Parse(s, NumberStyles.Float, CultureInfo.CurrentCulture), f => f.ToString(CultureInfo.CurrentCulture))
        {
        }
    }
}
