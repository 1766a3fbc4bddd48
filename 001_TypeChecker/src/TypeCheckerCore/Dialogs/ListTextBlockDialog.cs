/*
 * Edits a value that is a list of texts. The list is kept in _dataList, and the value panel holds
 * one button that shows the item count and opens a ListDialog to edit the elements. Setting
 * CurrentValue replaces the list and relabels the button, so a null value becomes an empty list
 * labelled with a count of 0. OnGetVariableList offers the names of GlobalListsText, and
 * OnCreateList fills _blocks with the ListTextBlock blocks of MainBlocksManager.
 */
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TypeCheckerCore
{
    public class ListTextBlockDialog : VariableBlockDialog<List<string>>
    {
        private List<string> _dataList = new List<string>();

        public override List<string> CurrentValue
        {
            get => _dataList;
            set
            {
                // Null is turned into an empty list so that refreshButton and the ListDialog can
                // read Count without a null check.
                _dataList = value ?? new List<string>();
                refreshButton();
            }
        }

        public ListTextBlockDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            bElements.Select();
        }

        private void bElements_Click(object sender, EventArgs e)
        {
            using (var dialog = new ListDialog<string>(s => s, s => s))
            {
                dialog.Elements = _dataList;
                dialog.Text = LanguageManaging.Eng("Editar Lista", "Edit List");
                dialog.ColumnName = LanguageManaging.Eng("Elemento", "Element");
                // Only an OK result assigns the edited elements back through CurrentValue, and
                // that assignment also updates the count on the button.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CurrentValue = dialog.Elements;
                }
            }
        }

        private void refreshButton()
        {
            // The label follows _dataList.Count; for example, a list of three elements shows
            // "Items: 3" in English.
            bElements.Text = string.Format(LanguageManaging.Eng("Itens: {0}", "Items: {0}"), _dataList.Count);
        }

        protected override string[] OnGetVariableList()
        {
            return TypeCheckerMainForm.GlobalListsText.Select(v => v.Key).ToArray();
        }

        protected override void OnCreateList()
        {
            _blocks = new BindingList<VariableBlock>(MainBlocksManager.GetBlocksByType<ListTextBlock, VariableBlock>());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bElements = new System.Windows.Forms.Button();
            this.panelValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelValue
            // 
            this.panelValue.Controls.Add(this.bElements);
            // 
            // bElements
            // 
            this.bElements.Location = new System.Drawing.Point(0, 0);
            this.bElements.Name = "bElements";
            this.bElements.Size = new System.Drawing.Size(128, 24);
            this.bElements.TabIndex = 0;
            this.bElements.Text = LanguageManaging.Eng("Itens: 0", "Items: 0");
            this.bElements.UseVisualStyleBackColor = true;
            this.bElements.Click += new System.EventHandler(this.bElements_Click);
            // 
            // ListTextBlockDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 261);
            this.Name = "ListTextBlockDialog";
            this.Text = LanguageManaging.Eng("Lista de Textos", "Text List");
            this.panelValue.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button bElements;
        private System.ComponentModel.IContainer components;
    }
}
