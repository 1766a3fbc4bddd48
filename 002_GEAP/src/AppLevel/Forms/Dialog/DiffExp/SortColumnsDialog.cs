/*
 * Asks for a sort column from a drop-down list filled with the names the caller passes, and for
 * ascending or descending order. The choice is read back through SelectedColumn and
 * DescendingOrder once the dialog closes. The constructor runs the designer layout first, then
 * sets the translated texts and the initial selection. OK is disabled when there is no column to
 * pick.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.DiffExp
{
    /// <summary>
    /// Asks for the column by which a table is sorted and the direction of the order.
    /// </summary>
    public class SortColumnsDialog : DialogFormBase
    {
        private Label lbColumn;
        private ComboBox cmbColumn;
        private RadioButton rbAscending;
        private RadioButton rbDescending;
        private Button bOK;
        private Button bCancel;

        /// <param name="columns">Names of the columns the table can be sorted by.</param>
        /// <param name="selectedColumn">Column selected when the dialog opens (the first one if null or absent).</param>
        /// <param name="descending">Whether the descending order is selected when the dialog opens.</param>
        public SortColumnsDialog(IEnumerable<string> columns, string selectedColumn, bool descending)
        {
            InitializeComponent();
            Text = LanguageManaging.Eng("Ordenar tabela", "Sort table");
            lbColumn.Text = LanguageManaging.Eng("Ordenar pela coluna:", "Sort by column:");
            rbAscending.Text = LanguageManaging.Eng("Crescente", "Ascending");
            rbDescending.Text = LanguageManaging.Eng("Decrescente", "Descending");
            bCancel.Text = LanguageManaging.Eng("Cancelar", "Cancel");

            cmbColumn.Items.AddRange(columns.Cast<object>().ToArray());
            // A null name is not searched, and a name missing from the list gives -1. Example:
            // with columns {"A","B"} and "C", the next line falls back to index 0; an empty list
            // keeps -1.
            int index = selectedColumn == null ? -1 : cmbColumn.Items.IndexOf(selectedColumn);
            cmbColumn.SelectedIndex = index >= 0 ? index : (cmbColumn.Items.Count > 0 ? 0 : -1);
            rbDescending.Checked = descending;
            rbAscending.Checked = !descending;
            // Nothing in the dialog re-enables OK, so with no columns only Cancel can close it.
            bOK.Enabled = cmbColumn.SelectedIndex >= 0;
        }

        /// <summary>Column chosen to sort the table by.</summary>
        public string SelectedColumn => cmbColumn.SelectedItem as string;

        /// <summary>Whether the table is sorted from the greatest value to the least.</summary>
        public bool DescendingOrder => rbDescending.Checked;

        private void InitializeComponent()
        {
            this.lbColumn = new Label();
            this.cmbColumn = new ComboBox();
            this.rbAscending = new RadioButton();
            this.rbDescending = new RadioButton();
            this.bOK = new Button();
            this.bCancel = new Button();
            this.SuspendLayout();
            // 
            // lbColumn
            // 
            this.lbColumn.AutoSize = true;
            this.lbColumn.Location = new Point(12, 12);
            this.lbColumn.Name = "lbColumn";
            this.lbColumn.TabIndex = 0;
            // 
            // cmbColumn
            // 
            this.cmbColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbColumn.Location = new Point(12, 30);
            this.cmbColumn.Name = "cmbColumn";
            this.cmbColumn.Size = new Size(260, 21);
            this.cmbColumn.TabIndex = 1;
            // 
            // rbAscending
            // 
            this.rbAscending.AutoSize = true;
            this.rbAscending.Location = new Point(12, 62);
            this.rbAscending.Name = "rbAscending";
            this.rbAscending.TabIndex = 2;
            // 
            // rbDescending
            // 
            this.rbDescending.AutoSize = true;
            this.rbDescending.Location = new Point(140, 62);
            this.rbDescending.Name = "rbDescending";
            this.rbDescending.TabIndex = 3;
            // 
            // bOK
            // 
            this.bOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bOK.DialogResult = DialogResult.OK;
            this.bOK.Location = new Point(116, 96);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 4;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(197, 96);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 5;
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // SortColumnsDialog
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(284, 131);
            this.Controls.Add(this.lbColumn);
            this.Controls.Add(this.cmbColumn);
            this.Controls.Add(this.rbAscending);
            this.Controls.Add(this.rbDescending);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SortColumnsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
