/*
 * A Windows Forms page where the user moves samples from an available list into an experiment
 * group and a control group, then runs one experiment-versus-control differential expression
 * comparison. Each render creates two empty sample groups and binds them to the group list boxes,
 * so the transfer buttons edit those groups directly. Analysis can start only when both groups
 * hold at least one sample. Starting it runs queued work in a loading dialog, which computes the
 * results and plots and can append platform columns, then hands the result to the results page or
 * cancels the page change.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GeapUI.Extensions;
using GeapUI.Paging;
using GeapUI.Controls;
using GEAP.Extensions;
using GEAP.Classes.Base.Charts;
using GEAP.Classes.Base.Tools;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using static GeapSDK.Language.LanguageManaging;

namespace GEAP.Pages.Comparisons {
    /// <summary>
    /// Página para comparação simples de experimento x controle
    /// </summary>
    public sealed class ComparisonSingle : ComparisonBase {
        /// <summary>
        /// Created in OnRenderExperimentData; the list boxes bind to their Samples collections, so
        /// transferring items edits these groups.
        /// </summary>
        private SampleGroup _samplesExp;
        private SampleGroup _samplesCtrl;

        private System.ComponentModel.IContainer components;
        private Label lbTip;
        private BindingListBox lsbExperiment;
        private Label lbExperiment;
        private BindingListBoxButton bLeftBack;
        private BindingListBoxButton bFullLeftBack;
        private BindingListBoxButton bLeft;
        private BindingListBoxButton bFullLeft;
        private DocControl docControlSamples;

        public override DocControl PrimaryDocumentation => docControlSamples;

        /// <summary>
        /// Yields the sample-layout help first, then the page help, then the right-click menu help.
        /// </summary>
        public override IEnumerable<DocControl> GetDocumentations() {
            yield return docControlSamples;
            yield return pageDocCtrl;
            yield return docControlCms;
        }

        /// <summary>
        /// Inicia a comparação entre amostras selecionadas no processo de DE
        /// </summary>
        /// <param name="e">Argumentos do evento PageChange</param>
        private void startComparison(PageChangeEventArgs e) {
            using (var f = new GEAP.Forms.Dialog.LoadingWindow()) {
                var comp = new Comparison(Eng("Resultados: Experimento X Controle", "Results: Experiment VS Control"), _currentSession.R_ESet_Name, _samplesExp, _samplesCtrl);
                // A one-element array gives the comparison delegate and the column-append work a
                // shared slot: the first fills index 0 and later steps read it.
                var compResults = new ComparisonResult[1];

                f.AddWork(delegate (GEAP.Forms.Dialog.LoadingWindow.ProcessArgs args) {
                    args.ReportWorkProgress(25d, Eng("Comparando amostras...", "Comparing samples..."));
                    compResults[0] = ComparisonResult.GetResultsFrom(comp, _compPars, CurrentSession);

                    args.ReportWorkProgress(75, Eng("Criando gráficos...", "Generating plots..."));
                    // Plots are drawn into a fixed 364 by 284 area.
                    compResults[0].CreatePlots(new Rectangle(0, 0, 364, 284), PlotMethods.PlotDefInnerMargin);

                    return DialogResult.OK;
                }, false, 100);

                // filtros adicionais de genes, se houver colunas selecionadas
                if (lsbProbeCols.Enabled && _currentSession.HasPlatformMatrix && lsbProbeCols.CheckedItems.Count > 0) {
                    var lsbSel = lsbProbeCols.CheckedItems.Cast<string>().ToList();
                    f.AddWork(ComparisonMethods.GetPlatformColumnsAppendMethod(
                        compResults,
                        _currentSession,
                        lsbSel), false, 50);
                }

                ClearCodeBuilder();

                // Queued work runs while the dialog is shown; a non-OK result keeps the user on
                // this page by cancelling the page change.
                if (f.ShowDialog() == DialogResult.OK) {
                    if (e.TargetPage is GEAP.Pages.Results.ResultsComparisonSingle rcs) {
                        rcs.CompResult = compResults[0];
                        rcs.ComparisonParameters = _compPars;
                    }
                    e.Cancel = false;
                } else {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Cria uma instância da página para comparação simples de experimento x controle
        /// </summary>
        /// <param name="Title">Título completo da página</param>
        /// <param name="ShortTitle">Título curto da página</param>
        /// <param name="ParentControl">Controle que irá conter a página</param>
        public ComparisonSingle(string Title, string ShortTitle, GEAP.Controls.Improved.PageControl ParentControl) : base(Title, ShortTitle, ParentControl) {
            InitializeComponent();

            lsbExperiment.ContextMenuStrip = cmsSamples;

            // In the designer, setup stops here and the group-by menu item keeps its default
            // state.
            if (DesignMode || GEAP.StaticMethods.Extensions.ControlsUsage.IsDesignMode(this)) {
                return;
            }

            // Grouping is switched off and hidden on this page.
            groupByToolStripMenuItem.Enabled = groupByToolStripMenuItem.Visible = false;
        }


        private ComparisonSingle() : this(null, null, null) {
        }


        /// <summary>
        /// The base handling runs before the comparison starts.
        /// </summary>
        protected override void OnStartingComparison(PageChangeEventArgs e) {
            base.OnStartingComparison(e);
            startComparison(e);
        }


        protected override void CreatingParameters() {
            _compPars = new ComparisonParameters();
        }


        /// <summary>
        /// New groups are made on every render, so earlier selections are dropped; list items show
        /// DisplayName and use ColumnID as their value.
        /// </summary>
        protected override void OnRenderExperimentData(AnalysisSession session) {
            base.OnRenderExperimentData(session);

            // lista de grupos
            _samplesExp = new SampleGroup("exp", Eng("Experimento", "Experiment"));
            _samplesCtrl = new SampleGroup("ctrl", Eng("Controle", "Control"));

            lsbExperiment.BindToSource<Sample>(_samplesExp.Samples, "DisplayName", "ColumnID");
            lsbControl.BindToSource<Sample>(_samplesCtrl.Samples, "DisplayName", "ColumnID");
        }


        private void listBox_HoverIndexChanged(object sender, int currIndex) =>
            listBox_HoverIndexChanged_base(sender, currIndex);

        private void lsbSamples_ItemsTransferred(object sender, BindingListBox.TransferredEventArgs e) =>
            lsbSamples_ItemsTransferred_base(sender, e);

        private void sampleSelected(object sender, EventArgs e) => sampleSelected_base(sender, e);

        protected override Control[] GetListBoxControls() => new Control[] { lsbSamples, lsbExperiment, lsbControl };

        /// <summary>
        /// Both groups must be non-empty, for example 3 experiment and 0 control samples gives
        /// false.
        /// </summary>
        protected override bool GetCanStartAnalysis() => _samplesExp.Count > 0 && _samplesCtrl.Count > 0;

        private void samples_DrawItemHandling(object sender, DrawableListBox.DrawItemHandledEventArgs e) =>
            samples_DrawItemHandling_base(sender, e);

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the experiment list to the left of the available list: bLeft and bFullLeft notify
        /// the available list and move selected or all samples into the experiment group, while
        /// bLeftBack and bFullLeftBack move them back. The experiment list's events go to the same
        /// base handlers as the other lists, and five legends describe the layout in help mode.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonSingle));
            var legendExperiment = new DocLegend();
            var legendAvailable = new DocLegend();
            var legendControl = new DocLegend();
            var legendArrowsExperiment = new DocLegend();
            var legendArrowsControl = new DocLegend();
            lbTip = new Label();
            lsbExperiment = new BindingListBox();
            bFullLeftBack = new BindingListBoxButton();
            bLeftBack = new BindingListBoxButton();
            bFullLeft = new BindingListBoxButton();
            bLeft = new BindingListBoxButton();
            lbExperiment = new Label();
            docControlSamples = new DocControl(components);
            ((System.ComponentModel.ISupportInitialize)docControlCms).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pageDocCtrl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)docControlSamples).BeginInit();
            SuspendLayout();
            // 
            // bAnalyze
            // 
            bAnalyze.NewPageShortTitle.English = "Results";
            bAnalyze.NewPageShortTitle.Portuguese = "Resultados";
            bAnalyze.NewPageTitle.English = "Differential Expression - Results";
            bAnalyze.NewPageTitle.Portuguese = "Expressão Diferencial - Resultados";
            // 
            // bOptions
            // 
            resources.ApplyResources(bOptions, "bOptions");
            // 
            // docControlCms
            // 
            docControlCms.CustomID = "diffexp-cms-single";
            docControlCms.DocTitle.English = "Right-click menu in sample groups";
            docControlCms.DocumentPath = "refguide/diffexp/comp-single";
            docControlCms.RenderBorderStyle = RenderWindowBordersStyle.Dark;
            docControlCms.WindowBordersOffset = new Point(0, 32);
            docControlCms.WindowBordersPadding = new Padding(6, 30, 4, 8);
            // 
            // lsbSamples
            // 
            lsbSamples.LeftFullTransferButton = bFullLeft;
            lsbSamples.LeftListBox = lsbExperiment;
            lsbSamples.LeftTransferButton = bLeft;
            // 
            // lsbControl
            // 
            lsbControl.SelectedIndexChanged += new EventHandler(sampleSelected);
            // 
            // pageDocCtrl
            // 
            pageDocCtrl.DocTitle.English = "Sample information";
            pageDocCtrl.DocTitle.Portuguese = "Pagina";
            pageDocCtrl.DocumentPath = "refguide/diffexp/comp-single";
            pageDocCtrl.ParentDocControl = docControlSamples;
            // 
            // lbTip
            // 
            lbTip.ForeColor = SystemColors.ControlDarkDark;
            SetHelpTextEnglish(lbTip, "");
            SetHelpTextPtBR(lbTip, "");
            resources.ApplyResources(lbTip, "lbTip");
            lbTip.Name = "lbTip";
            // 
            // lsbExperiment
            // 
            lsbExperiment.DrawMode = DrawMode.OwnerDrawFixed;
            lsbExperiment.ForeColor = Color.FromArgb(64, 0, 0);
            lsbExperiment.FormattingEnabled = true;
            SetHelpTextEnglish(lsbExperiment, "");
            SetHelpTextPtBR(lsbExperiment, "");
            lsbExperiment.HighlightBackColor = Color.FromArgb(48, 16, 16);
            lsbExperiment.InterleavedRowsColor = SystemColors.Control;
            resources.ApplyResources(lsbExperiment, "lsbExperiment");
            lsbExperiment.Name = "lsbExperiment";
            lsbExperiment.RightFullTransferButton = bFullLeftBack;
            lsbExperiment.RightListBox = lsbSamples;
            lsbExperiment.RightTransferButton = bLeftBack;
            lsbExperiment.SelectionMode = SelectionMode.MultiExtended;
            lsbExperiment.ItemsTransferred += new EventHandler<BindingListBox.TransferredEventArgs>(lsbSamples_ItemsTransferred);
            lsbExperiment.DrawItemHandling += new EventHandler<DrawableListBox.DrawItemHandledEventArgs>(samples_DrawItemHandling);
            lsbExperiment.HoveringIndexChanged += new EventHandler<int>(listBox_HoverIndexChanged);
            lsbExperiment.SelectedIndexChanged += new EventHandler(sampleSelected);
            // 
            // bFullLeftBack
            // 
            resources.ApplyResources(bFullLeftBack, "bFullLeftBack");
            bFullLeftBack.FullTransfer = true;
            SetHelpTextEnglish(bFullLeftBack, "");
            SetHelpTextPtBR(bFullLeftBack, "");
            bFullLeftBack.Name = "bFullLeftBack";
            bFullLeftBack.NotifyingListBox = lsbExperiment;
            bFullLeftBack.TransferDirection = LeftRightAlignment.Right;
            bFullLeftBack.UseVisualStyleBackColor = true;
            // 
            // bLeftBack
            // 
            resources.ApplyResources(bLeftBack, "bLeftBack");
            SetHelpTextEnglish(bLeftBack, "");
            SetHelpTextPtBR(bLeftBack, "");
            bLeftBack.Name = "bLeftBack";
            bLeftBack.NotifyingListBox = lsbExperiment;
            bLeftBack.TransferDirection = LeftRightAlignment.Right;
            bLeftBack.UseVisualStyleBackColor = true;
            // 
            // bFullLeft
            // 
            resources.ApplyResources(bFullLeft, "bFullLeft");
            bFullLeft.ForeColor = Color.DarkRed;
            bFullLeft.FullTransfer = true;
            SetHelpTextEnglish(bFullLeft, "");
            SetHelpTextPtBR(bFullLeft, "");
            bFullLeft.Name = "bFullLeft";
            bFullLeft.NotifyingListBox = lsbSamples;
            bFullLeft.UseVisualStyleBackColor = true;
            // 
            // bLeft
            // 
            resources.ApplyResources(bLeft, "bLeft");
            bLeft.ForeColor = Color.FromArgb(192, 0, 0);
            SetHelpTextEnglish(bLeft, "");
            SetHelpTextPtBR(bLeft, "");
            bLeft.Name = "bLeft";
            bLeft.NotifyingListBox = lsbSamples;
            bLeft.UseVisualStyleBackColor = true;
            // 
            // lbExperiment
            // 
            lbExperiment.BackColor = SystemColors.ControlLight;
            lbExperiment.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(lbExperiment, "lbExperiment");
            lbExperiment.ForeColor = Color.Maroon;
            SetHelpTextEnglish(lbExperiment, "");
            SetHelpTextPtBR(lbExperiment, "");
            lbExperiment.Name = "lbExperiment";
            // 
            // docControlSamples
            // 
            docControlSamples.ContainerControl = this;
            docControlSamples.CustomID = "comp-single";
            docControlSamples.DefocusMargin = new Padding(3);
            docControlSamples.DocTitle.English = "Single Comparison";
            docControlSamples.DocTitle.Portuguese = "Comparação única";
            docControlSamples.DocumentPath = "refguide/diffexp/comp-single";
            legendExperiment.AssociatedControl = null;
            legendExperiment.Description.English = "Samples included in the experimental group.";
            legendExperiment.Height = 328;
            legendExperiment.LabelBorderColor = Color.White;
            legendExperiment.Name = null;
            legendExperiment.Title.English = "Experimental sample group";
            legendExperiment.Width = 136;
            legendExperiment.X = 8;
            legendExperiment.Y = 40;
            legendAvailable.AssociatedControl = null;
            legendAvailable.Description.English = "Available samples to be distributed to groups. The remaining samples in this group will not be included to the DE analysis.";
            legendAvailable.Height = 328;
            legendAvailable.LabelBorderColor = Color.White;
            legendAvailable.Name = null;
            legendAvailable.Title.English = "Available samples";
            legendAvailable.Width = 136;
            legendAvailable.X = 178;
            legendAvailable.Y = 40;
            legendControl.AssociatedControl = null;
            legendControl.Description.English = "Samples included in the control group.";
            legendControl.Height = 328;
            legendControl.LabelBorderColor = Color.White;
            legendControl.Name = null;
            legendControl.Title.English = "Control control group";
            legendControl.Width = 136;
            legendControl.X = 348;
            legendControl.Y = 40;
            legendArrowsExperiment.AssociatedControl = null;
            legendArrowsExperiment.Description.English = "Distributes the samples to or from the experimental group.\r\nSingle arrows will transfer the selected samples.\r\nDouble arrows will transfer all samples to the target group.";
            legendArrowsExperiment.Height = 136;
            legendArrowsExperiment.LabelBorderColor = Color.White;
            legendArrowsExperiment.Name = null;
            legendArrowsExperiment.Title.English = "Arrows from/to experimental group";
            legendArrowsExperiment.Width = 28;
            legendArrowsExperiment.X = 148;
            legendArrowsExperiment.Y = 152;
            legendArrowsControl.AssociatedControl = null;
            legendArrowsControl.Description.English = "Distributes the samples to or from the control group.\r\nSingle arrows will transfer the selected samples.\r\nDouble arrows will transfer all samples to the target group.";
            legendArrowsControl.Height = 128;
            legendArrowsControl.LabelBorderColor = Color.White;
            legendArrowsControl.Name = null;
            legendArrowsControl.Title.English = "Arrows from/to control group";
            legendArrowsControl.Width = 32;
            legendArrowsControl.X = 316;
            legendArrowsControl.Y = 152;
            docControlSamples.Elements.Add(legendExperiment);
            docControlSamples.Elements.Add(legendAvailable);
            docControlSamples.Elements.Add(legendControl);
            docControlSamples.Elements.Add(legendArrowsExperiment);
            docControlSamples.Elements.Add(legendArrowsControl);
            // 
            // ComparisonSingle
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(bFullLeft);
            Controls.Add(bLeft);
            Controls.Add(bFullLeftBack);
            Controls.Add(bLeftBack);
            Controls.Add(lsbExperiment);
            Controls.Add(lbExperiment);
            Controls.Add(lbTip);
            Name = "ComparisonSingle";
            Controls.SetChildIndex(lsbSamples, 0);
            Controls.SetChildIndex(lbTip, 0);
            Controls.SetChildIndex(lbExperiment, 0);
            Controls.SetChildIndex(lsbExperiment, 0);
            Controls.SetChildIndex(bLeftBack, 0);
            Controls.SetChildIndex(bFullLeftBack, 0);
            Controls.SetChildIndex(bLeft, 0);
            Controls.SetChildIndex(bFullLeft, 0);
            Controls.SetChildIndex(lbSamples, 0);
            Controls.SetChildIndex(lbSampleInfo, 0);
            Controls.SetChildIndex(lbControl, 0);
            Controls.SetChildIndex(lsbControl, 0);
            Controls.SetChildIndex(bRight, 0);
            Controls.SetChildIndex(bFullRight, 0);
            Controls.SetChildIndex(bRightBack, 0);
            Controls.SetChildIndex(bFullRightBack, 0);
            Controls.SetChildIndex(bAnalyze, 0);
            Controls.SetChildIndex(bOptions, 0);
            Controls.SetChildIndex(chbIncludeProbeCols, 0);
            Controls.SetChildIndex(lsbProbeCols, 0);
            ((System.ComponentModel.ISupportInitialize)docControlCms).EndInit();
            ((System.ComponentModel.ISupportInitialize)pageDocCtrl).EndInit();
            ((System.ComponentModel.ISupportInitialize)docControlSamples).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
