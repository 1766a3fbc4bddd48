/*
 * Two download checkboxes are bound in the designer to application settings with
 * OnPropertyChanged, so each tick writes its setting at once. The defaults button sets both
 * settings to true, and the bound boxes follow.
 */
using GEAP.Forms.Dialog.BaseDialogs;
using GEAP.Properties;
using System;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog.Options
{
    public partial class PreAnGeoOptions : OptionsDialog
    {
        #region Constructors
        public PreAnGeoOptions()
        {
            InitializeComponent();            
        }
        #endregion
        
        #region Events
        private void bDefaults_Click(object sender, EventArgs e)
        {
            Settings.Default.AffyDownloadCdf = true;
            Settings.Default.AffyDownloadProbe = true;
        }
        #endregion
    }
}
