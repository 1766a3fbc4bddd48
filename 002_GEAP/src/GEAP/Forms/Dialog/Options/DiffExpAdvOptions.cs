/*
 * Lets the user edit a comparison's empirical Bayes method, p-value correction method and log2
 * flag by connecting three controls to a ComparisonParameters object. SetComparisonParameters
 * makes those connections. The defaults button changes only the controls, so new values reach the
 * parameters object through the connections.
 */
using System;
using System.Windows.Forms;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Enums;
using GEAP.Enums.DiffExp;
using GEAP.StaticMethods.Helpers;

namespace GEAP.Forms.Dialog.Options
{
    public partial class DiffExpAdvOptions : GEAP.Forms.Dialog.BaseDialogs.OptionsDialog
    {

        public void SetComparisonParameters(ComparisonParameters pars)
        {
            // The p-value correction group is passed as a control whose enabled state follows this
            // choice, keyed on the EBayes value.
            this.cmbEBayesMethod.Connect<ComparisonEBayesMethod>()
                .To(pars, "EBayesMethod", true, true)
                .ControllingEnableSet(this.gbPValCorrectMethod, true, ComparisonEBayesMethod.EBayes);

            this.cmbPValCorrMethod.Connect<PValueAdjustMethod>()
                .To(pars, "PAdjustMethod", true, true);

            this.chbDoLog2.Connect().To(pars, "DoLog2", true, true);
           
        }
        

        #region Constructors
        public DiffExpAdvOptions()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void bDefaults_Click(object sender, EventArgs e)
        {
            chbDoLog2.Checked = false ;           
            cmbPValCorrMethod.SelectedValue = PValueAdjustMethod.FDR;
            cmbEBayesMethod.SelectedValue = ComparisonEBayesMethod.EBayes;          
        }
        #endregion
        private void cmbEBayesMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

    }
}
