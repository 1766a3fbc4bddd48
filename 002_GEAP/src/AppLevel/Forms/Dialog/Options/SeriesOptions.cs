using System;
using GEAP.Forms.Dialog.BaseDialogs;
using GEAP.Properties;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.Options
{
    /// <summary>
    /// Options of the series pre-analysis: which Affymetrix annotation packages (CDF, probe sequences,
    /// platform design for oligo) may be downloaded from Bioconductor when raw CEL files are checked.
    /// The options are the program settings, changed as the boxes are checked.
    /// </summary>
    public partial class SeriesOptions : OptionsDialog
    {
        public SeriesOptions()
        {
            InitializeComponent();
            Text = LanguageManaging.Eng("Opções do GEO", "GEO Options");
            gbAffy.Text = "Affymetrix";
            chbGetCDF.Text = LanguageManaging.Eng("Baixar o pacote CDF", "Download the CDF package");
            chbGetProbeAnnot.Text = LanguageManaging.Eng("Obter anotações de sondas", "Get probe annotations");
            chbGetOligo.Text = LanguageManaging.Eng("Baixar o pacote pd (oligo)", "Download the pd package (oligo)");
            chbSkipOligo.Text = LanguageManaging.Eng("Não baixar o pd se houver CDF", "Skip the pd package if a CDF is found");
            bDefaults.Click += bDefaults_Click;
        }

        protected virtual void OnResetDefaults()
        {
            Settings.Default.AffyDownloadCdf = true;
            Settings.Default.AffyDownloadProbe = true;
            Settings.Default.AffyDownloadOligo = true;
            Settings.Default.AffySkipOligoDownloadIfAffyPresent = true;
        }

        private void bDefaults_Click(object sender, EventArgs e)
        {
            OnResetDefaults();
        }
    }
}
