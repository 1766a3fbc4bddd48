/*
 * Builds a small label-and-drop-down bar and keeps its list of tool tip columns in step with a
 * comparison result. Setting CurrentCompResult rebuilds the list, keeps the prior choice when that
 * column still exists and falls back to "ID" otherwise. A rebuild sets a flag so the reselection
 * it makes raises no SelectedColumnChanged, while a change through CurrentColumn or the drop-down
 * does raise it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Transcriptome;
using GeapSDK.Language;

namespace GeapUI.Charts.DataCharts
{
    /// <summary>
    /// Bar over a results chart where the column whose values name the points in the tool tips is chosen among
    /// "ID" and the columns of the current comparison result.
    /// </summary>
    internal class ChartToolTipControl : UserControl
    {
        private const string IDColumn = "ID";
        private readonly Label lbColumn;
        private readonly ComboBox cmbColumn;
        /// <summary>
        /// True while CurrentCompResult rebuilds the items, so the selection changes caused by
        /// Clear and the reselection are not reported.
        /// </summary>
        private bool _settingItems;

        public ChartToolTipControl()
        {
            lbColumn = new Label
            {
                AutoSize = true,
                Location = new Point(3, 6),
                Text = LanguageManaging.Eng("Coluna da dica:", "Tool tip column:")
            };
            cmbColumn = new ComboBox
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(110, 3),
                Size = new Size(150, 21)
            };
            cmbColumn.Items.Add(IDColumn);
            // "ID" is selected before the handler is attached, so the initial selection raises no
            // event.
            cmbColumn.SelectedIndex = 0;
            cmbColumn.SelectedIndexChanged += cmbColumn_SelectedIndexChanged;
            Controls.Add(lbColumn);
            Controls.Add(cmbColumn);
            Size = new Size(264, 27);
        }

        /// <summary>Raised with the new column when the user chooses another one.</summary>
        public event EventHandler<string> SelectedColumnChanged;

        /// <summary>Column whose values name the points.</summary>
        public string CurrentColumn
        {
            // Falls back to "ID" when nothing is selected, as happens right after Items.Clear.
            get => cmbColumn.SelectedItem as string ?? IDColumn;
            set
            {
                // A column not yet in the list is appended first so the selection can land on it.
                if (!cmbColumn.Items.Contains(value ?? IDColumn))
                    cmbColumn.Items.Add(value);
                cmbColumn.SelectedItem = value ?? IDColumn;
            }
        }

        /// <summary>Comparison result whose columns are offered.</summary>
        public ComparisonResult CurrentCompResult
        {
            set
            {
                // The choice is read before Clear drops it, so it can be reselected if the new
                // result still has that column.
                var current = CurrentColumn;
                _settingItems = true;
                cmbColumn.BeginUpdate();
                cmbColumn.Items.Clear();
                cmbColumn.Items.Add(IDColumn);
                // A null result or one without data leaves only "ID"; the result's own "ID" column
                // is skipped so it is not listed twice.
                if (value?.ResultsData != null)
                    cmbColumn.Items.AddRange(value.ResultsData.ColumnNames.Where(c => c != IDColumn).Cast<object>().ToArray());
                // If the chosen column is missing from the new result, the selection returns to
                // "ID".
                cmbColumn.SelectedItem = cmbColumn.Items.Contains(current) ? current : IDColumn;
                cmbColumn.EndUpdate();
                _settingItems = false;
            }
        }

        private void cmbColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_settingItems)
                SelectedColumnChanged?.Invoke(this, CurrentColumn);
        }
    }
}
