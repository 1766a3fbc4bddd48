/*
 * Lets the user choose one of four Affymetrix raw-data treatment packages, one per tab, and set
 * that package's parameters. The caller can set the three Contains…Annot flags to remove tabs
 * whose required annotations are missing. After the dialog closes, the caller reads the getters.
 * RawTreatmentPackage decodes the selected tab, and each parameter getter switches on it to read
 * that tab's own controls, returning a fixed value for packages that have no control for the
 * parameter. The class also exposes the per-tab DocControl instances through IDocProvider.
 */
using GEAP.Classes.Base.Documentation;
using GEAP.Forms.Base;
using GEAP.StaticMethods.Extensions;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog.RawTreatment
{
    public partial class TreatmentAffymetrix : DialogFormBase, IDocProvider
    {
        /// <summary>
        /// The tab is found by reference comparison against the page fields. If no case matches,
        /// for example when SelectedTab is null because every page was removed, the result is
        /// Plier.
        /// </summary>
        public Enums.Affymetrix.RawTreatmentPackage RawTreatmentPackage
        {
            get
            {
                if (tbctrlTreatMethods.SelectedTab == tpgExpresso) return Enums.Affymetrix.RawTreatmentPackage.Expresso;
                if (tbctrlTreatMethods.SelectedTab == tpgGCRMA) return Enums.Affymetrix.RawTreatmentPackage.GCRMA;
                if (tbctrlTreatMethods.SelectedTab == tpgPlier) return Enums.Affymetrix.RawTreatmentPackage.Plier;
                if (tbctrlTreatMethods.SelectedTab == tpgOligo) return Enums.Affymetrix.RawTreatmentPackage.Oligo;
                return Enums.Affymetrix.RawTreatmentPackage.Plier;
            }
        }

        /// <summary>
        /// Only Expresso and Oligo offer a background-correction choice. GCRMA maps its checkbox
        /// onto RMA or None, and Plier falls through to the MAS default.
        /// </summary>
        public Enums.Affymetrix.BackgroundCorrection BackgroundCorrection
        {
            get
            {
                switch (RawTreatmentPackage)
                {
                    case Enums.Affymetrix.RawTreatmentPackage.Expresso:
                        return cmbExpressoBgCorrect.GetSelectedEnumOption<Enums.Affymetrix.BackgroundCorrection>();
                    case Enums.Affymetrix.RawTreatmentPackage.GCRMA:
                        return chbGCRMABgCorrect.Checked ? Enums.Affymetrix.BackgroundCorrection.RMA : Enums.Affymetrix.BackgroundCorrection.None;
                    case Enums.Affymetrix.RawTreatmentPackage.Oligo:
                        return cmbOligoBgCorrect.GetSelectedEnumOption<Enums.Affymetrix.BackgroundCorrection>();
                    default:
                        return Enums.Affymetrix.BackgroundCorrection.MAS;
                }
            }
        }

        /// <summary>
        /// Only Expresso and Plier have a probe-match control. GCRMA and Oligo fall to the default
        /// and report PMOnly.
        /// </summary>
        public Enums.Affymetrix.PMCorrection PMCorrection
        {
            get
            {
                switch (RawTreatmentPackage)
                {
                    case Enums.Affymetrix.RawTreatmentPackage.Expresso:
                        return cmbExpressoPM.GetSelectedEnumOption<Enums.Affymetrix.PMCorrection>();
                    case Enums.Affymetrix.RawTreatmentPackage.Plier:
                        return cmbPlierPM.GetSelectedEnumOption<Enums.Affymetrix.PMCorrection>();
                    default:
                        return Enums.Affymetrix.PMCorrection.PMOnly;
                }
            }
        }

        /// <summary>
        /// For GCRMA and Plier the checkbox is mapped: checked gives Quantiles, unchecked gives
        /// None. Both checkboxes start checked in the designer.
        /// </summary>
        public Enums.Affymetrix.Normalization Normalization
        {
            get
            {
                switch (RawTreatmentPackage)
                {
                    case Enums.Affymetrix.RawTreatmentPackage.Expresso:
                        return cmbExpressoNorm.GetSelectedEnumOption<Enums.Affymetrix.Normalization>();
                    case Enums.Affymetrix.RawTreatmentPackage.GCRMA:
                        return chbGCRMANormalize.Checked ? Enums.Affymetrix.Normalization.Quantiles : Enums.Affymetrix.Normalization.None;
                    case Enums.Affymetrix.RawTreatmentPackage.Plier:
                        return chbPlierNormalize.Checked ? Enums.Affymetrix.Normalization.Quantiles : Enums.Affymetrix.Normalization.None;
                    case Enums.Affymetrix.RawTreatmentPackage.Oligo:
                        return cmbOligoNorm.GetSelectedEnumOption<Enums.Affymetrix.Normalization>();
                    default:
                        return Enums.Affymetrix.Normalization.Quantiles;
                }
            }

        }

        /// <summary>
        /// Only Expresso and Oligo let the user pick a summary method. GCRMA and Plier report
        /// AvgDiff.
        /// </summary>
        public Enums.Affymetrix.SummaryMethod SummaryMethod
        {
            get
            {
                switch (RawTreatmentPackage)
                {
                    case Enums.Affymetrix.RawTreatmentPackage.Expresso:
                        return cmbExpressoValues.GetSelectedEnumOption<Enums.Affymetrix.SummaryMethod>();
                    case Enums.Affymetrix.RawTreatmentPackage.Oligo:
                        return cmbOligoSumm.GetSelectedEnumOption<Enums.Affymetrix.SummaryMethod>();
                    default:
                        return Enums.Affymetrix.SummaryMethod.AvgDiff;
                }
            }

        }

        /// <summary>
        /// Não exibe a aba GCRMA, caso RawTreatmentData não contenha as annotations de sonda necessária para 
        /// execução do pacote
        /// </summary>
        public bool ContainsProbeAnnot
        {
            // Only false has an effect, so this setter can remove the tab but never restore it.
            // Selection moves to Expresso only if that page is still present, so the outcome
            // depends on which flags were set before.
            set
            {
                if (!value)
                {
                    tbctrlTreatMethods.TabPages.Remove(tpgGCRMA);
                    if (tbctrlTreatMethods.TabPages.Contains(tpgExpresso))
                        tbctrlTreatMethods.SelectedTab = tpgExpresso;
                }
            }
        }

        /// <summary>
        /// Não exibe as abas Expresso, GCRMA e Plier, caso RawTreatmentData não contenha as annotations de CDF necessária para 
        /// execução do pacote
        /// </summary>
        public bool ContainsCDFAnnot
        {
            // With the CDF annotations missing, Oligo is the only package left that can run. It is
            // selected if it has not already been removed by ContainsPlatformDesignAnnot.
            set
            {
                if (!value)
                {
                    tbctrlTreatMethods.TabPages.Remove(tpgExpresso);
                    tbctrlTreatMethods.TabPages.Remove(tpgGCRMA);
                    tbctrlTreatMethods.TabPages.Remove(tpgPlier);
                    if (tbctrlTreatMethods.TabPages.Contains(tpgOligo))
                        tbctrlTreatMethods.SelectedTab = tpgOligo;
                }
            }
        }

        /// <summary>
        /// Não exibe a aba Oligo, caso RawTreatmentData não contenha as annotations de design de plataforma necessária para 
        /// execução do pacote
        /// </summary>
        public bool ContainsPlatformDesignAnnot
        {
            // As with the other flags, true is a no-op. If Expresso was already removed, the
            // selection is left to the TabControl after the removal.
            set
            {
                if (!value)
                {
                    tbctrlTreatMethods.TabPages.Remove(tpgOligo);
                    if (tbctrlTreatMethods.TabPages.Contains(tpgExpresso))
                        tbctrlTreatMethods.SelectedTab = tpgExpresso;
                }
            }
        }

        public TreatmentAffymetrix()
        {
            // InitializeComponent must run first. It creates the controls and fills each combo
            // with its designer item strings, so index 0 exists when the indices are set below.
            InitializeComponent();
            SuspendLayout();
            // Layout of the form and of the tab control is suspended so that the tab switch and
            // index changes below are applied in one pass on ResumeLayout.
            tbctrlTreatMethods.SuspendLayout();

            tbctrlTreatMethods.SelectedTab = tpgExpresso;

            // Because InitializeComponent has already wired the SelectedIndexChanged handler, this
            // assignment also runs cmbExpressoBgCorrect_SelectedIndexChanged, which sets the
            // enabled state of cmbExpressoPM.
            cmbExpressoBgCorrect.SelectedIndex = 0;
            cmbExpressoNorm.SelectedIndex = 0;
            cmbExpressoPM.SelectedIndex = 0;
            cmbExpressoValues.SelectedIndex = 0;

            cmbPlierPM.SelectedIndex = 0;

            tbctrlTreatMethods.ResumeLayout(false);
            // Bringing the tab control to the front puts it above the other controls added
            // directly to the form, such as pbAffyTreat.
            tbctrlTreatMethods.BringToFront();
            ResumeLayout();
        }

        /// <summary>
        /// Ties the probe-match choice to the background choice. For example, selecting RMA
        /// disables cmbExpressoPM and forces it to PMOnly. Selecting MAS or None re-enables it but
        /// keeps whatever option it then holds.
        /// </summary>
        private void cmbExpressoBgCorrect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmbExpressoPM.Enabled = (
                (cmbExpressoBgCorrect.GetSelectedEnumOption<Enums.Affymetrix.BackgroundCorrection>() != Enums.Affymetrix.BackgroundCorrection.RMA)
                );
            if (!cmbExpressoPM.Enabled) cmbExpressoPM.SetSelectedEnumOption(Enums.Affymetrix.PMCorrection.PMOnly);

        }

        /// <summary>
        /// Returns the Expresso documentation even when that tab has been removed by one of the
        /// annotation flags.
        /// </summary>
        public DocControl PrimaryDocumentation 
        {
            get { return docControlExpresso; }
        }

        /// <summary>
        /// Yields all four controls lazily in a fixed order, Expresso, Oligo, GCRMA, Plier. It does
        /// not check whether their tab pages are still present.
        /// </summary>
        public IEnumerable<DocControl> GetDocumentations()
        {
            yield return docControlExpresso;
            yield return docControlOligo;
            yield return docControlGCRMA;
            yield return docControlPlier;
        }

        /// <summary>
        /// Runs on Load, after the constructor and after any annotation flags the caller set before
        /// showing the dialog. It assigns each combo the enum values that the getters read back
        /// through GetSelectedEnumOption.
        /// </summary>
        private void TreatmentAffymetrix_Load(object sender, System.EventArgs e)
        {
            cmbExpressoBgCorrect.SetEnumOptions(
                Enums.Affymetrix.BackgroundCorrection.MAS,
                Enums.Affymetrix.BackgroundCorrection.RMA,
                Enums.Affymetrix.BackgroundCorrection.None
                );

            // Expresso and Oligo share the same six normalization options, including
            // QuantilesRobust and None.
            cmbExpressoNorm.SetEnumOptions(
                Enums.Affymetrix.Normalization.Quantiles,
                Enums.Affymetrix.Normalization.QuantilesRobust,
                Enums.Affymetrix.Normalization.Loess,
                Enums.Affymetrix.Normalization.QSpline,
                Enums.Affymetrix.Normalization.InvariantSet,
                Enums.Affymetrix.Normalization.None
                );

            cmbExpressoPM.SetEnumOptions(
                Enums.Affymetrix.PMCorrection.PMOnly,
                Enums.Affymetrix.PMCorrection.SubtractMM,
                Enums.Affymetrix.PMCorrection.MAS
                );

            cmbExpressoValues.SetEnumOptions(
                Enums.Affymetrix.SummaryMethod.AvgDiff,
                Enums.Affymetrix.SummaryMethod.LiWong,
                Enums.Affymetrix.SummaryMethod.MedianPolish
                );

            // The Plier probe-match list holds Together, Separate, PMOnly and MMOnly, which differ
            // from the Expresso list.
            cmbPlierPM.SetEnumOptions(
                Enums.Affymetrix.PMCorrection.Together,
                Enums.Affymetrix.PMCorrection.Separate,
                Enums.Affymetrix.PMCorrection.PMOnly,
                Enums.Affymetrix.PMCorrection.MMOnly
                );

            cmbOligoBgCorrect.SetEnumOptions(
                Enums.Affymetrix.BackgroundCorrection.MAS,
                Enums.Affymetrix.BackgroundCorrection.RMA,
                Enums.Affymetrix.BackgroundCorrection.LESN,
                Enums.Affymetrix.BackgroundCorrection.None
                );

            cmbOligoNorm.SetEnumOptions(
                Enums.Affymetrix.Normalization.Quantiles,
                Enums.Affymetrix.Normalization.QuantilesRobust,
                Enums.Affymetrix.Normalization.Loess,
                Enums.Affymetrix.Normalization.QSpline,
                Enums.Affymetrix.Normalization.InvariantSet,
                Enums.Affymetrix.Normalization.None
                );

            // Oligo offers only two summary methods, neither of which is AvgDiff. AvgDiff is the
            // default used for GCRMA and Plier.
            cmbOligoSumm.SetEnumOptions(
                Enums.Affymetrix.SummaryMethod.MedianPolish,
                Enums.Affymetrix.SummaryMethod.PLM
                );
        }
    }
}
