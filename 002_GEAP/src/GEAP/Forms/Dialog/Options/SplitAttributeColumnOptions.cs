/*
 * Offers to split attribute columns of a DataFrame into multi-field columns, or to join
 * multi-field columns back into single factor columns, using a separator. Assigning Table decides
 * which modes are allowed and checks one. Through the radio handler, that fills the target column
 * list and renames the close button. Every handler does nothing until a table is assigned. When
 * the form closes with OK, the checked columns are converted in the background and replaced in the
 * table under the same name.
 */
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Documentation;
using GEAP.Forms.Dialog.BaseDialogs;
using GEAP.Classes.Base.Threading;
using GEAP.RMachinery.RObjects;
using GEAP.StaticMethods.Helpers;
using GeapSDK.Data;
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog.Options {
    public partial class SplitAttributeColumnOptions : OptionsDialog {

        private DataFrame _table;

        public DataFrame Table {
            set {
                this._table = value;
                this.initializeColumns();
            }
        }

        private void initializeColumns() {
            if (!HasTable) return;
            // Both are cleared first so that the Checked = true below is a real change and raises
            // CheckedChanged, which fills the column list; rbSplit starts checked in the designer,
            // so setting it again without clearing would raise nothing.
            this.rbSplit.Checked = this.rbConcat.Checked = false;
            this.rbSplit.Enabled = this._table.Columns.Any(col => col.IsAttributeType && !(col is MultiFactorColumn));
            this.rbConcat.Enabled = this._table.Columns.Any(col => col is MultiFactorColumn);
            if (this.rbSplit.Enabled) {
                this.rbSplit.Checked = true;
            } else if(this.rbConcat.Enabled) {
                this.rbConcat.Checked = true;
            }
        }

        private void updateColumns() {
            if (!HasTable) return;
            clsbTgtCols.BeginUpdate();
            clsbTgtCols.Items.Clear();
            IEnumerable<IDataFrameColumn> toAdd = null;
            if (this.rbSplit.Enabled && this.rbSplit.Checked) {
                toAdd = this._table.Columns.Where(col => col.IsAttributeType && !(col is MultiFactorColumn));
            } else if (this.rbConcat.Enabled && this.rbConcat.Checked) {
                toAdd = this._table.Columns.Where(col => col is MultiFactorColumn);
            }
            if(toAdd != null) {
                // Every matching column is listed already checked, so by default the whole set is
                // converted.
                foreach (var name in toAdd.Select(col => col.Name)) {
                    clsbTgtCols.Items.Add(name, true);
                }
            }
            clsbTgtCols.EndUpdate();
        }

        private bool HasTable => this._table != null;

        public SplitAttributeColumnOptions() {
            InitializeComponent();
        }

        private void SplitAttributeColumnOptions_FormClosed(object sender, FormClosedEventArgs e) {
            if (HasTable && this.DialogResult == DialogResult.OK) {
                var sep = this.txbSep.Text;
                var cols = clsbTgtCols.CheckedItems.Cast<string>().Select(nm => this._table[nm]);
                if (rbSplit.Checked) {
                    WaitWindow.DoAsync(() => {
                        // Only checked columns holding string values are split; other checked
                        // columns are skipped.
                        foreach (var fCol in cols.OfType<IDataFrameColumn<string>>()) {
                            var toAdd = new MultiFactorColumn(RMultiFactor.BuildFromColumn(fCol.Elements, sep)) {
                                Name = fCol.Name
                            };
                            this._table.ReplaceColumn(toAdd.Name, toAdd);
                        }
                    });
                }else if (rbConcat.Checked) {
                    WaitWindow.DoAsync(() => {

                        foreach (var mfCol in cols.OfType<MultiFactorColumn>()) {
                            // Each multi-field cell is joined with the separator into one value of
                            // a plain factor column.
                            var toAdd = new FactorColumn(mfCol.Name, mfCol.JoinValues(sep).ToArray());
                            this._table.ReplaceColumn(toAdd.Name, toAdd);
                        }
                    });
                }
            }
        }

        private void rbSplit_CheckedChanged(object sender, EventArgs e) {
            if(HasTable) {
                // Both radio buttons share this handler; only the enabled button that has just
                // become checked acts, and the close button takes its caption.
                if (sender is RadioButton rbButton && rbButton.Enabled && rbButton.Checked) {
                    this.updateColumns();
                    this.bClose.Text = rbButton.Text;
                }
            }
        }

        private void clsbTgtCols_ItemCheck(object sender, ItemCheckEventArgs e) {
            if (HasTable) {
                this.updateCloseButton(e);
            }
        }

        private void txbSep_TextChanged(object sender, EventArgs e) {
            if (HasTable) {
                this.updateCloseButton();
            }
        }

        private void updateCloseButton(ItemCheckEventArgs e = null) {
            if (HasTable) {
                // ItemCheck is raised before the box changes, so CheckedIndices still holds the
                // old state: the changed index is dropped and added back with its new value. With
                // 0 and 2 checked and 2 being unchecked, 0 stays true and the button stays enabled
                // if the separator is not empty. With only 2 checked, it becomes disabled.
                this.bClose.Enabled = this.clsbTgtCols.CheckedIndices.Cast<int>()
                                                         .Where (ind  => e == null || ind != e.Index)
                                                         .Select(ind  => (ind: ind, check: true))
                                                         .Concat(e == null
                                                                 ? Enumerable.Empty<(int ind, bool check)>()
                                                                 : new[] { (ind: e.Index, check: e.NewValue == CheckState.Checked) })
                                                         .Any   (kp   => kp.check) && !string.IsNullOrEmpty(this.txbSep.Text);
            }
        }
    }
}
