/*
 * A dialog that keeps named formatted tables and optional metadata maps in insertion order, and
 * binds and shows the first table as soon as it is added. The base dialog reads tables by index
 * and by name through the overrides. The key at the selected index is the current ID, which links
 * a table to its metadata. On each selection change, that metadata is drawn into a side grid, or
 * the side panel is collapsed when there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GeapSDK.Data;
using System.Drawing;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Documentation;
using System.Xml.Linq;
using GEAP.Classes.Session;
using GeapCommon.Extensions;
using static GeapCommon.Extensions.StringEdition;
using System.Text.RegularExpressions;
using System.ComponentModel;
using GeapSDK.Test;

namespace GEAP.Forms.Dialog.Overview
{
    internal class DataTableBrowser : FullTableDialog
    {
        private readonly OrderedDictionary<string, IFormattedTable> _tables;
        private readonly OrderedDictionary<string, InfoMap> _infoMaps;

        private IContainer components;
        private DataGridView dgGeoInfo;
        private DataGridViewTextBoxColumn colSeriesKey;
        private DataGridViewTextBoxColumn colSeriesName;
        private DataGridViewTextBoxColumn colSeriesValue;
        private ImageList actionButtons;

        public DataTableBrowser()
        {
            _tables = new OrderedDictionary<string, IFormattedTable>();
            _infoMaps = new OrderedDictionary<string, InfoMap>();
            InitializeComponent();
        }

        public void AddTable(string name, IFormattedTable table)
        {
            // Only the first table added is bound and rendered, so later tables appear only when
            // selected.
            bool addedFirst = _tables.Count == 0;

            _tables[name] = table;
            if (addedFirst)
            {
                dataFrameView.BindToSource(table);
                CurrentTable = table; // first table added, render page
            }
        }

        public void AddTable(string name, IFormattedTable table, InfoMap map)
        {
            // Captured before the inner AddTable call, which makes the count nonzero.
            bool addedFirst = _tables.Count == 0;

            AddTable(name, table);
            // A null or empty map is not stored, so selecting this table collapses the metadata
            // panel.
            if (map == null || map.IsEmpty) { return; }

            _infoMaps[name] = map;
            if (addedFirst) { map.RenderToGrid(dgGeoInfo); }
        }

        private void dgGeoInfo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != 0) { return; }

            // Only first-column values change; for example "!Sample_source_name" loses its
            // "!Sample_" prefix and becomes "source_name" before the two string extensions run.
            e.Value = Regex.Replace(e.Value.ToString(), @"!(?:Series|Sample|Platform)_", "")
                .SemiCapitalize().RemoveUnderLine(' ');
        }

        protected override void OnSelectedTableChanged(IFormattedTable currentTable)
        {
            base.OnSelectedTableChanged(currentTable);
            // Layout is held while rows are redrawn or cleared.
            dgGeoInfo.SuspendLayout();

            // Update info if available
            if (_infoMaps.TryGetValue(GetCurrentID, out var map))
            {
                map.RenderToGrid(dgGeoInfo);
                splitContainer.Panel2Collapsed = false;
            }
            else
            {
                dgGeoInfo.Rows.Clear();
                splitContainer.Panel2Collapsed = true;
            }

            dgGeoInfo.ResumeLayout();
        }

        protected override IEnumerable<IFormattedTable> DataTables => _tables.Values;
        protected override IFormattedTable GetTableAt(int index) => _tables[index];
        protected override IEnumerable<string> TableNames => _tables.Keys;

        /// <summary>
        /// With no key at the selected index, the empty ID matches no info map.
        /// </summary>
        protected override string GetCurrentID => (_tables.TryGetKey(SelectedTableIndex, out string key)) ? key : "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DocLegend docLegend1 = new DocLegend();
            DocLegend docLegend2 = new DocLegend();
            DocLegend docLegend3 = new DocLegend();
            DocLegend docLegend4 = new DocLegend();
            DocLegend docLegend5 = new DocLegend();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataTableBrowser));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.actionButtons = new ImageList(this.components);
            this.dgGeoInfo = new DataGridView();
            this.colSeriesKey = new DataGridViewTextBoxColumn();
            this.colSeriesName = new DataGridViewTextBoxColumn();
            this.colSeriesValue = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((ISupportInitialize)(this.docControlDlg)).BeginInit();
            ((ISupportInitialize)(this.dgGeoInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // bExport
            // 
            this.bExport.ClickedImage = "Clicked";
            this.bExport.DisabledImage = "Disabled";
            this.bExport.FocusedImage = "Hover";
            this.bExport.HoverImage = "Hover";
            this.bExport.NormalImage = "Normal";
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.dgGeoInfo);
            // 
            // docControlDlg
            // 
            this.docControlDlg.CustomID = "datatable-browser";
            this.docControlDlg.DocTitle.English = "Data Table Browser";
            this.docControlDlg.DocTitle.Portuguese = "Data Table Browser";
            this.docControlDlg.DocumentPath = "refguide/ansession/datatable-browser";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "List of available tables. A table can be selected by clicking on its respective item.";
            docLegend1.Height = 32;
            docLegend1.LabelBorderColor = Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Tables list";
            docLegend1.Width = 880;
            docLegend1.X = 1;
            docLegend1.Y = 0;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Table visualization tools represented by the following buttons:\r\n<ul>\r\n<li>Pin first table column</li>\r\n<li>View/hide column</li>\r\n<li>Sort rows by column</li>\r\n</ul>";
            docLegend2.Height = 384;
            docLegend2.LabelBorderColor = Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Visualization tools";
            docLegend2.Width = 42;
            docLegend2.X = 8;
            docLegend2.Y = 40;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "Contains the values populating the table.";
            docLegend3.Height = 334;
            docLegend3.LabelBorderColor = Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Table data grid";
            docLegend3.Width = 395;
            docLegend3.X = 51;
            docLegend3.Y = 40;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Exports the current table to a tab-delimited text file.";
            docLegend4.Height = 40;
            docLegend4.LabelBorderColor = Color.White;
            docLegend4.Name = null;
            docLegend4.Title.English = "Export table";
            docLegend4.Width = 128;
            docLegend4.X = 320;
            docLegend4.Y = 376;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Contains the metadata with qualitative information about the current table.\r\nThe contents are the same from the information provided in \"Info\" tab from the Session Overview.";
            docLegend5.Height = 382;
            docLegend5.LabelBorderColor = Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Table metadata";
            docLegend5.Width = 416;
            docLegend5.X = 454;
            docLegend5.Y = 42;
            this.docControlDlg.Elements.Add(docLegend1);
            this.docControlDlg.Elements.Add(docLegend2);
            this.docControlDlg.Elements.Add(docLegend3);
            this.docControlDlg.Elements.Add(docLegend4);
            this.docControlDlg.Elements.Add(docLegend5);
            // 
            // actionButtons
            // 
            this.actionButtons.ImageStream = ((ImageListStreamer)(resources.GetObject("actionButtons.ImageStream")));
            this.actionButtons.TransparentColor = Color.Transparent;
            this.actionButtons.Images.SetKeyName(0, "PropertiesMini.png");
            this.actionButtons.Images.SetKeyName(1, "ExportMini.png");
            this.actionButtons.Images.SetKeyName(2, "BibMini.png");
            this.actionButtons.Images.SetKeyName(3, "CopyMini.png");
            this.actionButtons.Images.SetKeyName(4, "TableIcon-Smaller.png");
            // 
            // dgGeoInfo
            // 
            this.dgGeoInfo.AllowUserToAddRows = false;
            this.dgGeoInfo.AllowUserToDeleteRows = false;
            this.dgGeoInfo.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(240, 240, 240);
            this.dgGeoInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgGeoInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgGeoInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGeoInfo.Columns.AddRange(new DataGridViewColumn[] {
                this.colSeriesKey,
                this.colSeriesName,
                this.colSeriesValue});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(64, 0, 0);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgGeoInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgGeoInfo.Location = new Point(2, 2);
            this.dgGeoInfo.Name = "dgGeoInfo";
            this.dgGeoInfo.ReadOnly = true;
            this.dgGeoInfo.RowHeadersVisible = false;
            this.dgGeoInfo.RowTemplate.Height = 23;
            this.dgGeoInfo.Size = new Size(416, 382);
            this.dgGeoInfo.TabIndex = 2;
            this.dgGeoInfo.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgGeoInfo_CellFormatting);
            // 
            // colSeriesKey
            // 
            this.colSeriesKey.HeaderText = "Key";
            this.colSeriesKey.Name = "colSeriesKey";
            this.colSeriesKey.ReadOnly = true;
            this.colSeriesKey.Visible = false;
            // 
            // colSeriesName
            // 
            dataGridViewCellStyle3.BackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle3.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            dataGridViewCellStyle3.SelectionBackColor = Color.Teal;
            this.colSeriesName.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSeriesName.FillWeight = 50F;
            this.colSeriesName.HeaderText = "Attribute";
            this.colSeriesName.Name = "colSeriesName";
            this.colSeriesName.ReadOnly = true;
            // 
            // colSeriesValue
            // 
            this.colSeriesValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colSeriesValue.HeaderText = "Value";
            this.colSeriesValue.Name = "colSeriesValue";
            this.colSeriesValue.ReadOnly = true;
            // 
            // DataTableBrowser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(880, 461);
            this.Name = "DataTableBrowser";
            this.Text = "Data Table Explorer";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.docControlDlg)).EndInit();
            ((ISupportInitialize)(this.dgGeoInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
