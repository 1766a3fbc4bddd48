using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GEAP.Transcriptome;
using GEAP.Comparisons;
using GEAP.Charts;
using GEAP.Dialogs;
using GEAP.Bayounesien;
using ZenlaTra;
using DradelorImprovedControls;
using MessageBoxExLib;
using GeapCore.DataAnalyzing;
using GeapCore.Platforms;
using GeapCore.Transcriptome;
using GeapCore.Geo;

namespace GEAP
{
    /// <summary>
    /// Painel de análise diferencial simples (Experimento X Controle).
    /// </summary>
    public sealed partial class ComparisonSingle : Page
    {
        #region Variáveis internas

        /// <summary>
        /// A sessão de análise atual acessada pela página.
        /// </summary>
        private AnalysisSession _currentSession;
        /// <summary>
        /// Os dados GEO com que os objetos da página estão binados.
        /// </summary>
        private GeoData _currentGeoData;

        /// <summary>
        /// Amostras disponíveis para transferência.
        /// </summary>
        private BindingList<Sample> _samplesAvailable;
        /// <summary>
        /// Amostras de experimento.
        /// </summary>
        private SampleGroup _samplesExp;
        /// <summary>
        /// Amostras de controle.
        /// </summary>
        private SampleGroup _samplesCtrl;

        #endregion


        /// <summary>
        /// Inicia uma comparação e, caso ela termine com sucesso, leva o usuário para a tela de resultados.
        /// </summary>
        private void startComparison(PageChangeEventArgs e)
        {
            using (LoadingWindow load = new LoadingWindow())
            {
                Comparison comp = new Comparison(
                    LanguageManaging.Eng("Resultados: Experimento X Controle", "Results: Experiment VS Control"),
                    _currentSession.R_SeriesMatrix_Name,
                    _samplesExp,
                    _samplesCtrl);
                // The result goes in a one-slot array so the comparison work can fill it later,
                // while the append work and this method already hold the same array before the
                // result exists.
                ComparisonResult[] compResults = new ComparisonResult[1];

                load.AddWork((args) =>
                {
                    // Fazer a análise
                    args.ReportWorkProgress(25, LanguageManaging.Eng("Comparando amostras...", "Comparing samples..."));
                    // Uses the adjustment option as it stands when the dialog opens; it is "fdr"
                    // unless the options dialog changed it.
                    compResults[0] = ComparisonResult.GetResultsFrom(comp, _adjustOption);
                    // Criar gráficos necessários
                    args.ReportWorkProgress(75, LanguageManaging.Eng("Criando gráficos...", "Generating plots..."));
                    compResults[0].CreatePlots(
                        new Rectangle(0, 0, 360, 280),
                        PlotMethods.PlotDefInnerMargin);
                    return DialogResult.OK;
                }, false, 100);
                // Extra platform columns are appended only when the list is enabled, the session
                // has a platform matrix and at least one column is checked. Unticking the check
                // box disables the list and so drops all columns.
                if (lsbProbeCols.Enabled && this._currentSession.HasPlatformMatrix && lsbProbeCols.CheckedItems.Count > 0)
                {
                    // Adicionar novas colunas à lista de probe sets
                    List<String> checkedCols = lsbProbeCols.CheckedItems.Cast<String>().ToList();
                    load.AddWork(ComparisonMethods.GetPlatformColumnsAppendMethod(compResults, _currentSession, checkedCols), false, 50);
                }

                // Only an OK result hands the result to the target page and lets the page change
                // go ahead; any other result cancels the change.
                if (load.ShowDialog() == DialogResult.OK)
                {
                    (e.TargetPage as ResultsComparisonSingle).CompResult = compResults[0];
                    e.Cancel = false;
                }
                else
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// This is the default adjustment method. The options dialog replaces it only when closed
        /// with OK.
        /// </summary>
        private String _adjustOption = "fdr";


        /// <summary>
        /// Constrói uma página a partir do título, título resumido e o PageControl hospedeiro.
        /// </summary>
        public ComparisonSingle(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
            // This has to run after InitializeComponent, because it binds and fills the controls
            // created there.
            renderGeoData();
        }


        /// <summary>
        /// Aplica a sessão atual à página.
        /// </summary>
        private void renderGeoData()
        {
            // Without a session, the fields stay null and the lists stay unbound and empty.
            if (ParentPageControl?.CurrentSession != null)
            {
                this._currentSession = ParentPageControl.CurrentSession;
                this._currentGeoData = this._currentSession.Data;

                this._samplesAvailable = new BindingList<Sample>();
                this._samplesExp = new SampleGroup("exp", LanguageManaging.Eng("Experimento", "Experiment"));
                this._samplesCtrl = new SampleGroup("ctrl", LanguageManaging.Eng("Controle", "Control"));
                
                lsbSamples.BindToSource(_samplesAvailable, "DisplayName", "ID");
                lsbExperiment.BindToSource(_samplesExp.Samples, "DisplayName", "ID");
                lsbControl.BindToSource(_samplesCtrl.Samples, "DisplayName", "ID");

                foreach (var s in _currentGeoData.Samples)
                {
                    lsbSamples.AddItem(s);
                }

                // Both controls are enabled only when the platform has extra columns; otherwise
                // the probe column list stays empty.
                if (chbIncludeProbeCols.Enabled = lsbProbeCols.Enabled = _currentGeoData.PlatformColumns.Count > 0)
                {
                    foreach (var col in _currentGeoData.PlatformColumns)
                    {
                        // Se for a coluna de símbolos, inseri-la em primeiro lugar.
                        if (Regex.IsMatch(col, @"(?i)(?:(?:^Gene[\s_]Symbol$)|(?:^Symbol$))"))
                        {
                            // A column named "Gene Symbol", "Gene_Symbol" or "Symbol" (any case)
                            // goes to the top and starts checked. If several match, the last one
                            // found ends up first.
                            lsbProbeCols.Items.Insert(0, col);
                            lsbProbeCols.SetItemChecked(0, true);
                        }
                        else
                        {
                            lsbProbeCols.Items.Add(col);
                        }
                    }
                }

                ComparisonMethods.SamplesInfo_Options_Initialize(this._currentSession, this._currentGeoData, verComoToolStripMenuItem, lsbSamples, lsbExperiment, lsbControl);
            }
        }


        #region Eventos Terminais

        /// <summary>
        /// Mostra o texto da amostra selecionada
        /// </summary>
        private void sampleSelected(object sender, EventArgs e)
        {
            ComparisonMethods.SampleSelectedMethod(dgSamplesInfo, sender as ListBoxWithBinding);
        }

        /// <summary>
        /// Inicia a análise dos dados.
        /// </summary>
        private void bAnalyze_SettingPage(object sender, PageChangeEventArgs e)
        {
            startComparison(e);
        }

        /// <summary>
        /// Atualiza o painel conforme a seleção das amostras.
        /// </summary>
        private void lsbSamples_ItemsTransferred(object sender, ListBoxWithBinding.TransferEventArgs e)
        {
            // This is shared by all three lists, so Analyze is enabled only while both experiment
            // and control hold at least one sample.
            bAnalyze.Enabled = (this._samplesExp.Count > 0 && this._samplesCtrl.Count > 0);
        }

        /// <summary>
        /// Remove seleção de colunas extras do ID de sonda.
        /// </summary>
        private void lsbProbeCols_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection highlight is cleared at once; CheckOnClick still toggles the check marks.
            lsbProbeCols.ClearSelected();
        }

        /// <summary>
        /// Ativa ou desativa a ListBox de colunas de ID de sonda.
        /// </summary>
        private void chbIncludeProbeCols_CheckedChanged(object sender, EventArgs e)
        {
            lsbProbeCols.Enabled = chbIncludeProbeCols.Checked;
        }

        #endregion

        private void bOptions_Click(object sender, EventArgs e)
        {
            using (var form = new DiffExpAdvOptions())
            {
                form.CurrentAdjustOption = this._adjustOption;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this._adjustOption = form.CurrentAdjustOption;
                }
            }
        }

        #region Funções de menu contextual

        private void verComo_Click(object sender, EventArgs e)
        {
            ComparisonMethods.VerComo_TSMI_Click(sender, this._currentSession, this._currentGeoData, verComoToolStripMenuItem, lsbSamples, lsbControl, lsbExperiment);
        }

        private void cmsSamples_Opening(object sender, CancelEventArgs e)
        {
            if (sender is ContextMenuStrip cms && cms.SourceControl is ListBoxWithBinding lbb)
            {
                // Both move entries are enabled only when the list that opened the menu has a
                // selection.
                moverParaControleToolStripMenuItem.Enabled = moverParaExperimentoToolStripMenuItem.Enabled = (lbb.SelectedItems.Count > 0);
            }
        }

        private void moverParaExperimentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lsbSamples.SelectedItems.Count > 0)
            {
                // Left sends the selection to lsbExperiment, its LeftListBox; Right sends it to
                // lsbControl.
                lsbSamples.TransferSelectedItems(LeftRightAlignment.Left);
            }
        }

        private void moverParaControleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lsbSamples.SelectedItems.Count > 0)
            {
                lsbSamples.TransferSelectedItems(LeftRightAlignment.Right);
            }
        }

        #endregion
    }
}
