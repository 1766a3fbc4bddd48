/*
 * Lists each format of a GEO library entry in a details view, one row per format with its name, R
 * object name and count of probe ID lists. The user can pick one format or delete one. Setting
 * EntryFile stores the entry, retitles the window and rebuilds the rows, preselecting the entry's
 * current format. Each row keeps its format in Tag, which SelectedFormat reads back. OK and Delete
 * follow whether a row is selected, and a confirmed delete is followed by a rebuild.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.Library
{
    /// <summary>
    /// Lists the data formats a GEO entry of the library holds, to pick the current one or delete some.
    /// </summary>
    public class GeoFormatsList : DialogFormBase
    {
        private GeoEntryFile _entryFile;

        public GeoFormatsList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The entry whose formats are listed.
        /// </summary>
        internal GeoEntryFile EntryFile
        {
            get => _entryFile;
            set
            {
                _entryFile = value;
                // For a null entry, value?.EntryName is null, so the title is just the prefix.
                Text = LanguageManaging.Eng("Formatos de ", "Formats of ") + value?.EntryName;
                fillList();
            }
        }

        /// <summary>
        /// The format chosen when the dialog is accepted.
        /// </summary>
        internal FormatEntryFile SelectedFormat => lvFormats.SelectedItems.Count > 0 ? (FormatEntryFile)lvFormats.SelectedItems[0].Tag : null;

        private void fillList()
        {
            lvFormats.Items.Clear();
            if (_entryFile == null)
                return;

            foreach (var format in _entryFile.Formats.Values)
            {
                var item = new ListViewItem(new[] { format.FormatName, format.RObjectName, format.ProbeIdListNames.Count.ToString() }) { Tag = format };
                lvFormats.Items.Add(item);
                // Selected is set after Add, marking the row of the entry's current format;
                // MultiSelect is off, so one row at most ends up selected.
                item.Selected = format == _entryFile.CurrentFormat;
            }
            // Syncs the buttons with the rebuilt rows, e.g. both disabled when no row matched the
            // current format.
            updateButtons();
        }

        private void updateButtons()
        {
            bOK.Enabled = bDelete.Enabled = lvFormats.SelectedItems.Count > 0;
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            var format = SelectedFormat;
            if (format == null)
                return;

            // Button2 (No) is the default, so pressing Enter on the prompt does not delete.
            if (MessageBox.Show(LanguageManaging.Eng($"O formato '{format.FormatName}' será apagado da biblioteca. Deseja prosseguir?",
                                                     $"The format '{format.FormatName}' will be deleted from the library. Continue?"),
                                LanguageManaging.Eng("Deletar formato", "Delete format"), MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            format.Delete();
            // Rebuilds the rows from the entry's Formats after the delete.
            fillList();
        }

        private void lvFormats_SelectedIndexChanged(object sender, EventArgs e) => updateButtons();

        private void lvFormats_DoubleClick(object sender, EventArgs e)
        {
            // Accepts through the OK button, so a double-click closes the dialog with
            // DialogResult.OK just as pressing OK does.
            if (SelectedFormat != null)
                bOK.PerformClick();
        }

        #region Designer

        private ListView lvFormats;
        private ColumnHeader chName;
        private ColumnHeader chRObject;
        private ColumnHeader chProbes;
        private Button bOK;
        private Button bCancel;
        private Button bDelete;

        private void InitializeComponent()
        {
            lvFormats = new ListView();
            chName = new ColumnHeader();
            chRObject = new ColumnHeader();
            chProbes = new ColumnHeader();
            bOK = new Button();
            bCancel = new Button();
            bDelete = new Button();
            SuspendLayout();
            // 
            // lvFormats
            // 
            lvFormats.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvFormats.Columns.AddRange(new[] { chName, chRObject, chProbes });
            lvFormats.FullRowSelect = true;
            lvFormats.HideSelection = false;
            lvFormats.Location = new System.Drawing.Point(12, 12);
            lvFormats.MultiSelect = false;
            lvFormats.Name = "lvFormats";
            lvFormats.Size = new System.Drawing.Size(400, 200);
            lvFormats.TabIndex = 0;
            lvFormats.View = View.Details;
            lvFormats.SelectedIndexChanged += lvFormats_SelectedIndexChanged;
            lvFormats.DoubleClick += lvFormats_DoubleClick;
            chName.Text = LanguageManaging.Eng("Formato", "Format");
            chName.Width = 140;
            chRObject.Text = LanguageManaging.Eng("Objeto R", "R object");
            chRObject.Width = 170;
            chProbes.Text = LanguageManaging.Eng("Sondas", "Probes");
            chProbes.Width = 70;
            // 
            // bDelete
            // 
            bDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            bDelete.Location = new System.Drawing.Point(12, 222);
            bDelete.Name = "bDelete";
            bDelete.Size = new System.Drawing.Size(90, 26);
            bDelete.TabIndex = 3;
            bDelete.Text = LanguageManaging.Eng("Deletar", "Delete");
            bDelete.Click += bDelete_Click;
            // 
            // bOK
            // 
            bOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bOK.DialogResult = DialogResult.OK;
            bOK.Location = new System.Drawing.Point(226, 222);
            bOK.Name = "bOK";
            bOK.Size = new System.Drawing.Size(90, 26);
            bOK.TabIndex = 1;
            bOK.Text = LanguageManaging.Eng("Selecionar", "Select");
            // 
            // bCancel
            // 
            bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(322, 222);
            bCancel.Name = "bCancel";
            bCancel.Size = new System.Drawing.Size(90, 26);
            bCancel.TabIndex = 2;
            bCancel.Text = LanguageManaging.Eng("Cancelar", "Cancel");
            // 
            // GeoFormatsList
            // 
            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new System.Drawing.Size(424, 260);
            Controls.Add(lvFormats);
            Controls.Add(bDelete);
            Controls.Add(bOK);
            Controls.Add(bCancel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "GeoFormatsList";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        #endregion
    }
}
