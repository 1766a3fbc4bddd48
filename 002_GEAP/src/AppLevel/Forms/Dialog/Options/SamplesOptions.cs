/*
 * Extends the series options dialog with a group box under the Affymetrix group, holding one
 * numeric control bound to the MaxSimultaneousDownloads setting. It then grows the window and
 * moves the buttons down to fit. Resetting the defaults restores the base options first and then
 * sets the download count to 4.
 */
using System.Drawing;
using System.Windows.Forms;
using GEAP.Properties;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.Options
{
    /// <summary>
    /// Options of the samples pre-analysis: the series options (Affymetrix package downloads) and how many
    /// samples are downloaded at the same time.
    /// </summary>
    public class SamplesOptions : SeriesOptions
    {
        private readonly GroupBox gbDownloads;
        private readonly Label lbMaxDownloads;
        private readonly NumericUpDown nudMaxDownloads;

        public SamplesOptions()
        {
            gbDownloads = new GroupBox();
            lbMaxDownloads = new Label();
            nudMaxDownloads = new NumericUpDown();
            gbDownloads.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudMaxDownloads).BeginInit();
            SuspendLayout();

            gbDownloads.Controls.Add(lbMaxDownloads);
            gbDownloads.Controls.Add(nudMaxDownloads);
            // The base constructor has already run, so gbAffy already has its final position and
            // the new box goes 6 px below it.
            gbDownloads.Location = new Point(12, gbAffy.Bottom + 6);
            gbDownloads.Name = "gbDownloads";
            gbDownloads.Size = new Size(260, 50);
            gbDownloads.TabStop = false;
            gbDownloads.Text = LanguageManaging.Eng("Downloads", "Downloads");

            lbMaxDownloads.AutoSize = true;
            lbMaxDownloads.Location = new Point(8, 22);
            lbMaxDownloads.Name = "lbMaxDownloads";
            lbMaxDownloads.Text = LanguageManaging.Eng("Amostras baixadas ao mesmo tempo", "Samples downloaded at once");

            nudMaxDownloads.Location = new Point(200, 19);
            // The control only accepts counts from 1 to 16.
            nudMaxDownloads.Minimum = 1;
            nudMaxDownloads.Maximum = 16;
            nudMaxDownloads.Name = "nudMaxDownloads";
            nudMaxDownloads.Size = new Size(50, 20);
            // Formatting is on, and OnPropertyChanged writes each new value into Settings.Default
            // as soon as it changes, not on validation.
            nudMaxDownloads.DataBindings.Add(new Binding("Value", Settings.Default, "MaxSimultaneousDownloads", true, DataSourceUpdateMode.OnPropertyChanged));

            Controls.Add(gbDownloads);
            // The window grows by the box height plus the 6 px gap above it.
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + gbDownloads.Height + 6);
            // Both buttons move to 12 px below the new group box.
            bDefaults.Top = bClose.Top = gbDownloads.Bottom + 12;
            Name = "SamplesOptions";
            ((System.ComponentModel.ISupportInitialize)nudMaxDownloads).EndInit();
            gbDownloads.ResumeLayout(false);
            gbDownloads.PerformLayout();
            ResumeLayout(false);
        }

        protected override void OnResetDefaults()
        {
            // Resets the Affymetrix download options before the download count.
            base.OnResetDefaults();
            Settings.Default.MaxSimultaneousDownloads = 4;
        }
    }
}
