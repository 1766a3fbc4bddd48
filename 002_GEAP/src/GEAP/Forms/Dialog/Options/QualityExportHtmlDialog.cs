/*
 * Lets the user set up an HTML export of quality results and saves it through
 * QualityExportParameters. The constructor loads the image formats and binds the save mode and
 * title controls to the parameters. It stores them in _pars only at the end, and each handler
 * returns early while _pars is null, so events raised during setup change nothing. The OK button
 * asks for a file path and passes it to SaveAsync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GEAP.Classes.Base.Transcriptome;
using GEAP.StaticMethods.Helpers;

using GeapCommon.Extensions;
using GEAP.Classes.Base.Documentation;
using GeapUI.Imaging;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog.Options {
    public partial class QualityExportHtmlDialog : DialogFormBase, IDocProvider {

        private readonly QualityExportParameters _pars;
        private Size _avgImgSize;

        private QualityExportHtmlDialog() {
            this.InitializeComponent();
        }

        internal QualityExportHtmlDialog(QualityExportParameters pars) : this() {

            var imgFmts = new BindingList<SaveImageFormat>(
                pars.GetSupportedImageFormats().ToList());

            this.cmbImgFormat.DataSource = imgFmts;
            this.cmbImgFormat.DisplayMember = nameof(SaveImageFormat.ShortName);
            // Falls back to the first supported format when the parameters carry none; First
            // throws if the supported list is empty.
            this.cmbImgFormat.SelectedItem = pars.ImageOptions.ImageFormat ??
                imgFmts.First();

            this._avgImgSize = pars.GetAverageImageSize();

            this.cmbImgSaveMode.Connect<QualityExportParameters.FiguresExportMode>()
                .To(pars, nameof(pars.Mode));

            this.txbReportName.Connect(nameof(TextBox.Text))
                .To(pars, nameof(QualityExportParameters.Title));

            this._pars = pars;

            // Setting DataSource and SelectedItem above fires the selection handler while _pars is
            // still null, so it is called once here to copy the shown format into the parameters.
            this.cmbImgFormat_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void cmbImgFormat_SelectedIndexChanged(object sender, EventArgs e) {
            if (_pars == null) return;
            var item = cmbImgFormat.SelectedItem as SaveImageFormat;
            if (item == null) return;
            _pars.ImageOptions.ImageFormat = item;
        }

        private void updateAvgImgSize(object sender, EventArgs e) {
            if (_pars == null) return;
            // The spin box holds a percentage from 1 to 5000 (set in the designer), so 150 stores
            // a relative size of 1.5. The label scales the average size the same way and ToSize
            // truncates: 150 on 401x300 gives 601x450.
            _pars.RelativeImageSize = numImgRelSize.Value / 100;
            var relF = (float)numImgRelSize.Value / 100.0f;
            var size = new SizeF(_avgImgSize.Width * relF,
                                 _avgImgSize.Height * relF)
                      .ToSize();
            lbAvgImgSize.Text = LanguageManaging.Eng(
                string.Format("Tamanho médio das imagens: {0}x{1} pixels", size.Width, size.Height),
                string.Format("Average image size: {0}x{1} pixels", size.Width, size.Height));
        }

        private void bOK_Click(object sender, EventArgs e) {
            if (_pars == null) return;
            using (var sfd = new SaveFileDialog()) {
                sfd.RestoreDirectory = true;
                sfd.Filter = LanguageManaging.Eng("Documento HTML", "HTML Document") + "|*.html";
                sfd.FileName = _pars.Title.ToLettersOrDigitsOnly()
                                    .OrIfEmpty("qmetrics") + ".html";
                if (sfd.ShowDialog() == DialogResult.OK) {
                    // The form's DialogResult takes whatever SaveAsync returns; if the file dialog
                    // is cancelled it stays unchanged and the dialog remains open.
                    this.DialogResult = this._pars.SaveAsync(sfd.FileName);
                }
            }
        }

        public DocControl PrimaryDocumentation => this.docControlOpts;
        public IEnumerable<DocControl> GetDocumentations() {
            yield return this.PrimaryDocumentation;
        }
    }
}
