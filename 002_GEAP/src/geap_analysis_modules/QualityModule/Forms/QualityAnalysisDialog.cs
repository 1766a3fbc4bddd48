/*
 * A dialog that splits a session's samples between an included list and an excluded list, and
 * collects two heat-map colours and a log-scale choice. The constructor starts with every session
 * sample in the included group and binds each group to its listbox. The two listboxes are paired
 * with arrow buttons that move samples between them. After the dialog closes with OK, Cancel or
 * Retry, the caller reads the public properties. A documentation control holds help legends placed
 * over each area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Pages.Comparisons;
using GeapSDK.Language;
using GeapUI.Controls;

namespace GEAP.Forms.Dialog
{
    public class QualityAnalysisDialog : DialogFormBase, IDocProvider
    {
        /// <summary>
        /// Read only by verComo_Click. It stays null when the parameterless constructor is used.
        /// </summary>
        private AnalysisSession _currentSession;

        // Samples that will be included/excluded in the analysis
        private SampleGroup _included;
        private SampleGroup _excluded;

        private System.ComponentModel.IContainer components;
        private Button bRunQMetrics;
        private BindingListBoxButton bQMetricsInclude;
        private BindingListBoxButton bQMetricsExclude;
        private Label lbQMetricsInclude;
        private Label lbQMetricsExclude;
        private Button bQMetricsCancel;
        private GroupBox gbQMetricsOptions;
        public BindingListBox lsbQMetricsInclude;
        public BindingListBox lsbQMetricsExclude;
        private ColorDialog cdlgMetricsColors;
        private Button bCorPerto;
        private Label lbCorHeatMap;
        private Button bCorDistante;
        private CheckBox chbDoLog;
        private Button bRestore;
        private ContextMenuStrip cmsSamples;
        private ToolStripMenuItem verComoToolStripMenuItem;
        private ToolStripMenuItem verID;
        private ToolStripMenuItem verTitle;
        private DocControl docControlQMetrics;

        public QualityAnalysisDialog(AnalysisSession session)
        {
            InitializeComponent();

            _currentSession = session;

            // The listboxes are bound to these groups' Samples collections, and IncludedSamples
            // reads _included.Samples rather than the listbox.
            _included = new SampleGroup("inc", LanguageManaging.Eng("Incluir", "Include"));
            _excluded = new SampleGroup("exc", LanguageManaging.Eng("Excluir", "Exclude"));

            // Add all samples from session to the '_included' sample group
            foreach (var sample in session.Samples)
                _included.Samples.Add(sample);

            // Bind samples to the included/excluded listboxes
            lsbQMetricsInclude.BindToSource<Sample>(source: _included.Samples, displayMember: "DisplayName", valueMember: "ColumnID");
            lsbQMetricsExclude.BindToSource<Sample>(source: _excluded.Samples, displayMember: "DisplayName", valueMember: "ColumnID");

            var data = session.Data;
            // Display options for the sample names are set up only when the session has data
            // loaded.
            if (data != null)
                ComparisonMethods.SamplesInfo_Options_Initialize(session, data, verComoToolStripMenuItem, lsbQMetricsInclude, lsbQMetricsExclude);
        }

        /// <summary>
        /// Builds the controls only; the session and both sample groups are left unset.
        /// </summary>
        private QualityAnalysisDialog()
        {
            InitializeComponent();
        }

        #region Properties
        public Boolean DoLog
        {
            get { return chbDoLog.Checked; }
        }

        public Color FarColor
        {
            get { return bCorDistante.BackColor; }
        }

        public List<Sample> IncludedSamples
        {
            // ToList returns a snapshot, so changes made after this call are not reflected in the
            // returned list.
            get { return _included.Samples.ToList(); }
        }

        public Color NearColor
        {
            get { return bCorPerto.BackColor; }
        }

        /// <summary>
        /// Only toggles visibility. bRestore carries DialogResult.Retry, so clicking it closes the
        /// dialog with Retry.
        /// </summary>
        public Boolean RestoreEnabled { set { bRestore.Visible = value; } }
        #endregion

        #region Click methods
        private void bRunQMetrics_Click(object sender, EventArgs e)
        {
            // The OK button has already set the form's result to OK before this handler runs.
            // Resetting it to None keeps the dialog open. With two or more samples the handler
            // does nothing and the dialog closes with OK.
            if (lsbQMetricsInclude.Items.Count < 2)
            {
                MessageBox.Show(text: LanguageManaging.Eng("É necessário incluir, no mínimo, duas amostras para a análise.", "At least two samples are needed in this analysis"), caption: LanguageManaging.Eng("Amostras Insuficientes", "Insufficient samples"), buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Exclamation);
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        private void ColorBox_Click(object sender, EventArgs e)
        {
            Button box = sender as Button;
            // Seeds the picker with the button's current colour, so cancelling leaves it
            // unchanged.
            cdlgMetricsColors.Color = box.BackColor;

            // The text colour is chosen per channel: below 122 becomes 255, otherwise 0. For
            // example, picking blue (0,0,255) gives yellow text (255,255,0).
            if (cdlgMetricsColors.ShowDialog() == DialogResult.OK)
            {
                ((Button)sender).BackColor = cdlgMetricsColors.Color;
                ((Button)sender).ForeColor = Color.FromArgb((((Button)sender).BackColor.R < 122) ? 255 : 0,
                                                            (((Button)sender).BackColor.G < 122) ? 255 : 0,
                                                            (((Button)sender).BackColor.B < 122) ? 255 : 0);
            }
        }

        private void verComo_Click(object sender, EventArgs e)
        {
            var session = _currentSession;
            if (session != null)
            {
                var data = session.Data;
                if (data != null)
                    ComparisonMethods.VerComo_TSMI_Click(sender, session, data, verComoToolStripMenuItem, lsbQMetricsInclude, lsbQMetricsExclude);
            }
        }
        #endregion

        #region Transfer methods
        private void lsbQMetricsInclude_ItemsTransferred(object sender, GeapUI.Controls.BindingListBox.TransferredEventArgs e)
        {
            // Mirrors the two-sample minimum in bRunQMetrics_Click, so the run button is disabled
            // while fewer than two samples are included.
            bRunQMetrics.Enabled = lsbQMetricsInclude.Items.Count > 1;
        }
        #endregion

        #region Documentation properties
        public DocControl PrimaryDocumentation { get { return docControlQMetrics; } }

        public IEnumerable<DocControl> GetDocumentations() { yield return PrimaryDocumentation; }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The exclude button moves items right into the excluded list and the
        /// include button moves them back. verID and verTitle, tagged "ID" and "Title", both route
        /// to verComo_Click. The legends use pixel coordinates within the dialog, and the Analyze
        /// legend redirects to the quality-metrics results page.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualityAnalysisDialog));
            DocLegend legendIncluded = new DocLegend();
            DocLegend legendArrows = new DocLegend();
            DocLegend legendExcluded = new DocLegend();
            DocLegend legendHeatMapColors = new DocLegend();
            DocLegend legendLogScale = new DocLegend();
            DocLegend legendRestore = new DocLegend();
            DocLegend legendAnalyze = new DocLegend();
            this.bRunQMetrics = new Button();
            this.lbQMetricsInclude = new Label();
            this.lbQMetricsExclude = new Label();
            this.bQMetricsCancel = new Button();
            this.gbQMetricsOptions = new GroupBox();
            this.chbDoLog = new CheckBox();
            this.bCorDistante = new Button();
            this.bCorPerto = new Button();
            this.lbCorHeatMap = new Label();
            this.cdlgMetricsColors = new ColorDialog();
            this.bQMetricsInclude = new BindingListBoxButton();
            this.lsbQMetricsExclude = new BindingListBox();
            this.cmsSamples = new ContextMenuStrip(this.components);
            this.verComoToolStripMenuItem = new ToolStripMenuItem();
            this.verID = new ToolStripMenuItem();
            this.verTitle = new ToolStripMenuItem();
            this.lsbQMetricsInclude = new BindingListBox();
            this.bQMetricsExclude = new BindingListBoxButton();
            this.bRestore = new Button();
            this.docControlQMetrics = new DocControl(this.components);
            this.gbQMetricsOptions.SuspendLayout();
            this.cmsSamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docControlQMetrics)).BeginInit();
            this.SuspendLayout();
            // 
            // bRunQMetrics
            // 
            resources.ApplyResources(this.bRunQMetrics, "bRunQMetrics");
            this.bRunQMetrics.DialogResult = DialogResult.OK;
            this.bRunQMetrics.ForeColor = Color.FromArgb(0, 0, 64);
            this.bRunQMetrics.Name = "bRunQMetrics";
            this.bRunQMetrics.UseVisualStyleBackColor = true;
            this.bRunQMetrics.Click += new EventHandler(this.bRunQMetrics_Click);
            // 
            // lbQMetricsInclude
            // 
            resources.ApplyResources(this.lbQMetricsInclude, "lbQMetricsInclude");
            this.lbQMetricsInclude.ForeColor = Color.FromArgb(0, 64, 0);
            this.lbQMetricsInclude.Name = "lbQMetricsInclude";
            // 
            // lbQMetricsExclude
            // 
            resources.ApplyResources(this.lbQMetricsExclude, "lbQMetricsExclude");
            this.lbQMetricsExclude.Name = "lbQMetricsExclude";
            // 
            // bQMetricsCancel
            // 
            resources.ApplyResources(this.bQMetricsCancel, "bQMetricsCancel");
            this.bQMetricsCancel.DialogResult = DialogResult.Cancel;
            this.bQMetricsCancel.Name = "bQMetricsCancel";
            this.bQMetricsCancel.UseVisualStyleBackColor = true;
            // 
            // gbQMetricsOptions
            // 
            resources.ApplyResources(this.gbQMetricsOptions, "gbQMetricsOptions");
            this.gbQMetricsOptions.Controls.Add(this.chbDoLog);
            this.gbQMetricsOptions.Controls.Add(this.bCorDistante);
            this.gbQMetricsOptions.Controls.Add(this.bCorPerto);
            this.gbQMetricsOptions.Controls.Add(this.lbCorHeatMap);
            this.gbQMetricsOptions.Name = "gbQMetricsOptions";
            this.gbQMetricsOptions.TabStop = false;
            // 
            // chbDoLog
            // 
            resources.ApplyResources(this.chbDoLog, "chbDoLog");
            this.chbDoLog.Name = "chbDoLog";
            this.chbDoLog.UseVisualStyleBackColor = true;
            // 
            // bCorDistante
            // 
            resources.ApplyResources(this.bCorDistante, "bCorDistante");
            this.bCorDistante.BackColor = Color.Blue;
            this.bCorDistante.FlatAppearance.BorderSize = 2;
            this.bCorDistante.ForeColor = Color.Yellow;
            this.bCorDistante.Name = "bCorDistante";
            this.bCorDistante.UseVisualStyleBackColor = false;
            this.bCorDistante.Click += new EventHandler(this.ColorBox_Click);
            // 
            // bCorPerto
            // 
            resources.ApplyResources(this.bCorPerto, "bCorPerto");
            this.bCorPerto.BackColor = Color.Yellow;
            this.bCorPerto.FlatAppearance.BorderSize = 2;
            this.bCorPerto.ForeColor = Color.Indigo;
            this.bCorPerto.Name = "bCorPerto";
            this.bCorPerto.UseVisualStyleBackColor = false;
            this.bCorPerto.Click += new EventHandler(this.ColorBox_Click);
            // 
            // lbCorHeatMap
            // 
            resources.ApplyResources(this.lbCorHeatMap, "lbCorHeatMap");
            this.lbCorHeatMap.Name = "lbCorHeatMap";
            // 
            // bQMetricsInclude
            // 
            resources.ApplyResources(this.bQMetricsInclude, "bQMetricsInclude");
            this.bQMetricsInclude.ForeColor = Color.FromArgb(0, 64, 0);
            this.bQMetricsInclude.Name = "bQMetricsInclude";
            this.bQMetricsInclude.NotifyingListBox = this.lsbQMetricsExclude;
            this.bQMetricsInclude.UseVisualStyleBackColor = true;
            // 
            // lsbQMetricsExclude
            // 
            resources.ApplyResources(this.lsbQMetricsExclude, "lsbQMetricsExclude");
            this.lsbQMetricsExclude.ContextMenuStrip = this.cmsSamples;
            this.lsbQMetricsExclude.DrawMode = DrawMode.OwnerDrawFixed;
            this.lsbQMetricsExclude.FormattingEnabled = true;
            this.lsbQMetricsExclude.HighlightBackColor = SystemColors.Highlight;
            this.lsbQMetricsExclude.InterleavedRowsColor = SystemColors.Control;
            this.lsbQMetricsExclude.LeftListBox = this.lsbQMetricsInclude;
            this.lsbQMetricsExclude.LeftTransferButton = this.bQMetricsInclude;
            this.lsbQMetricsExclude.Name = "lsbQMetricsExclude";
            // 
            // cmsSamples
            // 
            this.cmsSamples.Items.AddRange(new ToolStripItem[] {
            this.verComoToolStripMenuItem});
            this.cmsSamples.Name = "cmsSamples";
            resources.ApplyResources(this.cmsSamples, "cmsSamples");
            // 
            // verComoToolStripMenuItem
            // 
            this.verComoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.verID,
            this.verTitle});
            this.verComoToolStripMenuItem.Name = "verComoToolStripMenuItem";
            resources.ApplyResources(this.verComoToolStripMenuItem, "verComoToolStripMenuItem");
            // 
            // verID
            // 
            this.verID.CheckOnClick = true;
            this.verID.Name = "verID";
            this.verID.Overflow = ToolStripItemOverflow.AsNeeded;
            resources.ApplyResources(this.verID, "verID");
            this.verID.Tag = "ID";
            this.verID.Click += new EventHandler(this.verComo_Click);
            // 
            // verTitle
            // 
            this.verTitle.Checked = true;
            this.verTitle.CheckOnClick = true;
            this.verTitle.CheckState = CheckState.Checked;
            this.verTitle.Name = "verTitle";
            this.verTitle.Overflow = ToolStripItemOverflow.AsNeeded;
            resources.ApplyResources(this.verTitle, "verTitle");
            this.verTitle.Tag = "Title";
            this.verTitle.Click += new EventHandler(this.verComo_Click);
            // 
            // lsbQMetricsInclude
            // 
            resources.ApplyResources(this.lsbQMetricsInclude, "lsbQMetricsInclude");
            this.lsbQMetricsInclude.ContextMenuStrip = this.cmsSamples;
            this.lsbQMetricsInclude.DrawMode = DrawMode.OwnerDrawFixed;
            this.lsbQMetricsInclude.FormattingEnabled = true;
            this.lsbQMetricsInclude.HighlightBackColor = SystemColors.Highlight;
            this.lsbQMetricsInclude.InterleavedRowsColor = SystemColors.Control;
            this.lsbQMetricsInclude.Name = "lsbQMetricsInclude";
            this.lsbQMetricsInclude.RightListBox = this.lsbQMetricsExclude;
            this.lsbQMetricsInclude.RightTransferButton = this.bQMetricsExclude;
            this.lsbQMetricsInclude.ItemsTransferred += new EventHandler<GeapUI.Controls.BindingListBox.TransferredEventArgs>(this.lsbQMetricsInclude_ItemsTransferred);
            // 
            // bQMetricsExclude
            // 
            resources.ApplyResources(this.bQMetricsExclude, "bQMetricsExclude");
            this.bQMetricsExclude.Name = "bQMetricsExclude";
            this.bQMetricsExclude.NotifyingListBox = this.lsbQMetricsInclude;
            this.bQMetricsExclude.TransferDirection = LeftRightAlignment.Right;
            this.bQMetricsExclude.UseVisualStyleBackColor = true;
            // 
            // bRestore
            // 
            this.bRestore.DialogResult = DialogResult.Retry;
            resources.ApplyResources(this.bRestore, "bRestore");
            this.bRestore.Name = "bRestore";
            this.bRestore.UseVisualStyleBackColor = true;
            // 
            // docControlQMetrics
            // 
            this.docControlQMetrics.ContainerControl = this;
            this.docControlQMetrics.CustomID = "qmetrics-dialog";
            this.docControlQMetrics.DefocusMargin = new Padding(3);
            legendIncluded.AssociatedControl = null;
            legendIncluded.Description.English = "Samples to be included in the quality analysis.";
            legendIncluded.Height = 175;
            legendIncluded.LabelBorderColor = Color.White;
            legendIncluded.Name = null;
            legendIncluded.Title.English = "Included samples";
            legendIncluded.Width = 119;
            legendIncluded.X = 13;
            legendIncluded.Y = 6;
            legendArrows.AssociatedControl = null;
            legendArrows.Description.English = "Include or exclude the sample from the analysis.";
            legendArrows.Height = 90;
            legendArrows.LabelBorderColor = Color.White;
            legendArrows.Name = null;
            legendArrows.Title.English = "Include/Exclude arrows";
            legendArrows.Width = 28;
            legendArrows.X = 136;
            legendArrows.Y = 64;
            legendExcluded.AssociatedControl = null;
            legendExcluded.Description.English = "Samples that will not be included in the analysis.";
            legendExcluded.Height = 175;
            legendExcluded.LabelBorderColor = Color.White;
            legendExcluded.Name = null;
            legendExcluded.Title.English = "Excluded samples";
            legendExcluded.Width = 119;
            legendExcluded.X = 168;
            legendExcluded.Y = 6;
            legendHeatMapColors.AssociatedControl = null;
            legendHeatMapColors.Description.English = "Defines the color for the distance between samples represented in the heat map.";
            legendHeatMapColors.Height = 91;
            legendHeatMapColors.LabelBorderColor = Color.White;
            legendHeatMapColors.Name = null;
            legendHeatMapColors.Title.English = "Heat map colors";
            legendHeatMapColors.Width = 198;
            legendHeatMapColors.X = 316;
            legendHeatMapColors.Y = 29;
            legendLogScale.AssociatedControl = null;
            legendLogScale.Description.English = "Perform the analysis using the values in log2 scale.";
            legendLogScale.Height = 17;
            legendLogScale.LabelBorderColor = Color.White;
            legendLogScale.Name = null;
            legendLogScale.Title.English = "Log-scale";
            legendLogScale.Width = 72;
            legendLogScale.X = 380;
            legendLogScale.Y = 128;
            legendRestore.AssociatedControl = null;
            legendRestore.Description.English = "If an analysis was performed in the current session, restores and displays the results again.";
            legendRestore.Height = 32;
            legendRestore.LabelBorderColor = Color.White;
            legendRestore.Name = null;
            legendRestore.Title.English = "Restore";
            legendRestore.Width = 72;
            legendRestore.X = 372;
            legendRestore.Y = 158;
            legendAnalyze.AssociatedControl = null;
            legendAnalyze.Description.English = "Starts the array quality analysis.";
            legendAnalyze.Height = 32;
            legendAnalyze.LabelBorderColor = Color.White;
            legendAnalyze.Name = null;
            legendAnalyze.Redirect.Target = typeof(GEAP.Pages.Results.ResultsQualityMetrics);
            legendAnalyze.Title.English = "Analyze";
            legendAnalyze.Width = 90;
            legendAnalyze.X = 448;
            legendAnalyze.Y = 158;
            this.docControlQMetrics.Elements.Add(legendIncluded);
            this.docControlQMetrics.Elements.Add(legendArrows);
            this.docControlQMetrics.Elements.Add(legendExcluded);
            this.docControlQMetrics.Elements.Add(legendHeatMapColors);
            this.docControlQMetrics.Elements.Add(legendLogScale);
            this.docControlQMetrics.Elements.Add(legendRestore);
            this.docControlQMetrics.Elements.Add(legendAnalyze);
            // 
            // QualityAnalysisDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bRestore);
            this.Controls.Add(this.gbQMetricsOptions);
            this.Controls.Add(this.bQMetricsCancel);
            this.Controls.Add(this.lbQMetricsExclude);
            this.Controls.Add(this.lbQMetricsInclude);
            this.Controls.Add(this.bQMetricsInclude);
            this.Controls.Add(this.bQMetricsExclude);
            this.Controls.Add(this.lsbQMetricsExclude);
            this.Controls.Add(this.lsbQMetricsInclude);
            this.Controls.Add(this.bRunQMetrics);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QualityAnalysisDialog";
            this.gbQMetricsOptions.ResumeLayout(false);
            this.gbQMetricsOptions.PerformLayout();
            this.cmsSamples.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.docControlQMetrics)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
