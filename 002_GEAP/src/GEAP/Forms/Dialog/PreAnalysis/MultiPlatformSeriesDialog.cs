/*
 * Shows a modal list of sub-series rows (series, platform, title, organism and array type) so the
 * user can pick one. Callers fill the grid with AddSeriesRow, show the dialog, and after it
 * returns OK read SelectedIndex, SelectedSeries and SelectedPlatform. The OK handler sets the OK
 * result only when the chosen row's array type is in
 * InternalOptions.AllowedAssays.AllowedExperiments; otherwise it shows a message and the dialog
 * stays open. Cancel closes it through the button's own DialogResult.
 */
using GEAP.Properties;
using GeapSDK.Language;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog.PreAnalysis {
    public class MultiPlatformSeriesDialog : DialogFormBase {
        /// <summary>
        /// Stays 0 until OK is clicked with a row selected, and it is updated even when that row's
        /// array type is then rejected.
        /// </summary>
        private int _selectedIndex = 0;
        private IContainer components;
        private Label lbMultiPlatformWarning1;
        private Label lbMultiPlatformWarning2;
        private Button bOK;
        private Button bCancel;
        private DataGridView dgSubSeries;
        private DataGridViewTextBoxColumn colSeries;
        private DataGridViewTextBoxColumn colPlatform;
        private DataGridViewTextBoxColumn colTitle;
        private DataGridViewTextBoxColumn colOrganism;
        private DataGridViewTextBoxColumn colArrayType;
        public MultiPlatformSeriesDialog() {
            InitializeComponent();
        }
        public int SelectedIndex { get => _selectedIndex; }
        public string SelectedSeries {
            get {
                if (dgSubSeries.SelectedRows.Count > 0) {
                    // Cells[0] is the series column and Cells[1] the platform column, following
                    // the column order added in InitializeComponent.
                    return dgSubSeries.SelectedRows[0].Cells[0].Value.ToString();
                }
                return string.Empty;
            }
        }
        public string SelectedPlatform {
            get {
                if (dgSubSeries.SelectedRows.Count > 0) {
                    return dgSubSeries.SelectedRows[0].Cells[1].Value.ToString();
                }
                return string.Empty;
            }
        }
        public void AddSeriesRow(string[] row) {
            // A row whose length differs from the grid's five columns is dropped without notice; a
            // four-element array adds nothing.
            if (row.Length == dgSubSeries.ColumnCount) {
                dgSubSeries.Rows.Add(row);
            }
        }

        private void bOK_Click(object sender, System.EventArgs e) {
            if (dgSubSeries.SelectedRows.Count > 0 && dgSubSeries.SelectedRows[0].Index >= 0) {
                _selectedIndex = dgSubSeries.SelectedRows[0].Index;
                // The array type is found by column name, so this lookup does not depend on the
                // column's position.
                string arrayType = dgSubSeries.Rows[_selectedIndex].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.Name == "colArrayType").Value.ToString();
                if (InternalOptions.AllowedAssays.AllowedExperiments.Contains(arrayType)) {
                    DialogResult = DialogResult.OK;
                }
                else {
                    // No DialogResult is set on this path, so the dialog stays open and the user
                    // can pick another row.
                    MessageBox.Show(string.Format(LanguageManaging.Eng("Este tipo de arranjo ('{0}') não é suportado por esta ferramenta.\n",
                                                                   "This array type ('{0}') is not supported by this GEAP version.") +
                                   LanguageManaging.Eng("São aceitos apenas microarranjos nesta versão do programa.",
                                                        "Only micrarray are accepted up to this release."), arrayType));
                }
            }
            else {
                MessageBox.Show(LanguageManaging.Eng("Para continuar, selecione uma das plataformas da lista.",
                                                     "To continue, select one of the platforms in the list."),
                                LanguageManaging.Eng("Atenção", "Asterisk"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiPlatformSeriesDialog));
            lbMultiPlatformWarning1 = new Label();
            lbMultiPlatformWarning2 = new Label();
            bOK = new Button();
            bCancel = new Button();
            dgSubSeries = new DataGridView();
            colSeries = new DataGridViewTextBoxColumn();
            colPlatform = new DataGridViewTextBoxColumn();
            colTitle = new DataGridViewTextBoxColumn();
            colOrganism = new DataGridViewTextBoxColumn();
            colArrayType = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dgSubSeries).BeginInit();
            SuspendLayout();
            resources.ApplyResources(lbMultiPlatformWarning1, "lbMultiPlatformWarning1");
            lbMultiPlatformWarning1.Name = "lbMultiPlatformWarning1";
            resources.ApplyResources(lbMultiPlatformWarning2, "lbMultiPlatformWarning2");
            lbMultiPlatformWarning2.Name = "lbMultiPlatformWarning2";
            resources.ApplyResources(bOK, "bOK");
            bOK.Name = "bOK";
            bOK.UseVisualStyleBackColor = true;
            bOK.Click += new EventHandler(bOK_Click);
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Name = "bCancel";
            bCancel.UseVisualStyleBackColor = true;
            resources.ApplyResources(dgSubSeries, "dgSubSeries");
            dgSubSeries.AllowUserToAddRows = false;
            dgSubSeries.AllowUserToDeleteRows = false;
            dgSubSeries.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgSubSeries.Columns.AddRange(new DataGridViewColumn[] { colSeries, colPlatform, colTitle, colOrganism, colArrayType });
            dgSubSeries.MultiSelect = false;
            dgSubSeries.Name = "dgSubSeries";
            dgSubSeries.ReadOnly = true;
            dgSubSeries.RowHeadersVisible = false;
            dgSubSeries.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resources.ApplyResources(colSeries, "colSeries");
            colSeries.Name = "colSeries";
            colSeries.ReadOnly = true;
            resources.ApplyResources(colPlatform, "colPlatform");
            colPlatform.Name = "colPlatform";
            colPlatform.ReadOnly = true;
            resources.ApplyResources(colTitle, "colTitle");
            colTitle.Name = "colTitle";
            colTitle.ReadOnly = true;
            resources.ApplyResources(colOrganism, "colOrganism");
            colOrganism.Name = "colOrganism";
            colOrganism.ReadOnly = true;
            resources.ApplyResources(colArrayType, "colArrayType");
            colArrayType.Name = "colArrayType";
            colArrayType.ReadOnly = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = bCancel;
            Controls.Add(dgSubSeries);
            Controls.Add(bCancel);
            Controls.Add(bOK);
            Controls.Add(lbMultiPlatformWarning2);
            Controls.Add(lbMultiPlatformWarning1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MultiPlatformSeriesDialog";
            ((ISupportInitialize)dgSubSeries).EndInit();
            ResumeLayout(false);
        }
    }
}
