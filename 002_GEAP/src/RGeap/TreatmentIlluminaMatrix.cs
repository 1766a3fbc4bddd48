/*
 * Shows a fixed dialog for choosing how an Illumina matrix is normalized and transformed, and
 * returns each choice as a method-name string mapped from the combo box position. Choosing the
 * second normalization option disables the transformation combo, and the transformation property
 * then reports "none". Both combos start on their first item when the form loads, and the form
 * exposes its single documentation overlay through IDocProvider.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GEAP.Classes.Base.Documentation;

namespace GEAP.Forms.Dialog.RawTreatment
{
    public class TreatmentIlluminaMatrix : Form, IDocProvider
    {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cmbNorm;
		private System.Windows.Forms.ComboBox cmbTransform;
		private System.Windows.Forms.Label lbExpressoPars;
		private System.Windows.Forms.Label lbNorm;
		private System.Windows.Forms.Label lbTransform;
		private System.Windows.Forms.Button bCancelTreat;
		private System.Windows.Forms.Button bStartTreat;
		private System.Windows.Forms.PictureBox pbTreatLogo;
		private GEAP.Classes.Base.Documentation.DocControl docControlDlg;

		public string NormMethod {
			get {
				// Each case assumes cmbNorm's resource items are in this same order; before OnLoad
				// the index is -1 and falls to the default "none".
				switch (cmbNorm.SelectedIndex) {
					// Normalization option
					case 0: return "quantile";
					case 1: return "vsn";
					case 2: return "rankInvariant";
					case 3: return "qspline";
					case 4: return "rsn";
					case 5: return "median";
					case 6: return "none";
					default: return "none";
				}
			}
		}

		public string TransfMethod {
			get {
				// While disabled, the combo reports "none" whatever item it still shows.
				if (cmbTransform.Enabled) {
					switch (cmbTransform.SelectedIndex) {
						// Data transformation
						case 0: return "log2";
						case 1: return "neqc";
						case 2: return "vst";
						case 3: return "none";
						default: return "none";
					}
				} else {
					return "none";
				}
			}
		}

		public TreatmentIlluminaMatrix() {
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			// Setting cmbNorm raises SelectedIndexChanged, which enables cmbTransform because
			// index 0 is not 1.
			cmbNorm.SelectedIndex = 0;      // Quantil selected
			cmbTransform.SelectedIndex = 0; // Log2 selected
		}

		private void cmbNorm_SelectedIndexChanged(object sender, EventArgs e) {
			cmbTransform.Enabled = cmbNorm.SelectedIndex != 1 /* VSN special transformation makes other transformations obsolete */;
		}

        #region IDocProvider

        public DocControl PrimaryDocumentation {
			get {
				return docControlDlg;
			}
		}

		/// <summary>
		/// Yields exactly one element, the same overlay as PrimaryDocumentation.
		/// </summary>
		public IEnumerable<DocControl> GetDocumentations() {
			yield return PrimaryDocumentation;
		}

        #endregion

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreatmentIlluminaMatrix));
			GEAP.Classes.Base.Documentation.DocLegend docLegendNorm = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegendTransform = new GEAP.Classes.Base.Documentation.DocLegend();
			GEAP.Classes.Base.Documentation.DocLegend docLegendStart = new GEAP.Classes.Base.Documentation.DocLegend();
			this.cmbNorm = new System.Windows.Forms.ComboBox();
			this.cmbTransform = new System.Windows.Forms.ComboBox();
			this.lbExpressoPars = new System.Windows.Forms.Label();
			this.lbNorm = new System.Windows.Forms.Label();
			this.lbTransform = new System.Windows.Forms.Label();
			this.bCancelTreat = new System.Windows.Forms.Button();
			this.bStartTreat = new System.Windows.Forms.Button();
			this.pbTreatLogo = new System.Windows.Forms.PictureBox();
			this.docControlDlg = new GEAP.Classes.Base.Documentation.DocControl(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pbTreatLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).BeginInit();
			this.SuspendLayout();
			// 
			// cmbNorm
			// 
			this.cmbNorm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNorm.FormattingEnabled = true;
			this.cmbNorm.Items.AddRange(new object[] {
				resources.GetString("cmbNorm.Items"),
				resources.GetString("cmbNorm.Items1"),
				resources.GetString("cmbNorm.Items2"),
				resources.GetString("cmbNorm.Items3"),
				resources.GetString("cmbNorm.Items4"),
				resources.GetString("cmbNorm.Items5"),
				resources.GetString("cmbNorm.Items6")});
			resources.ApplyResources(this.cmbNorm, "cmbNorm");
			this.cmbNorm.Name = "cmbNorm";
			this.cmbNorm.SelectedIndexChanged += new System.EventHandler(this.cmbNorm_SelectedIndexChanged);
			// 
			// cmbTransform
			// 
			this.cmbTransform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTransform.FormattingEnabled = true;
			this.cmbTransform.Items.AddRange(new object[] {
				resources.GetString("cmbTransform.Items"),
				resources.GetString("cmbTransform.Items1"),
				resources.GetString("cmbTransform.Items2"),
				resources.GetString("cmbTransform.Items3")});
			resources.ApplyResources(this.cmbTransform, "cmbTransform");
			this.cmbTransform.Name = "cmbTransform";
			// 
			// lbExpressoPars
			// 
			resources.ApplyResources(this.lbExpressoPars, "lbExpressoPars");
			this.lbExpressoPars.Name = "lbExpressoPars";
			// 
			// lbNorm
			// 
			resources.ApplyResources(this.lbNorm, "lbNorm");
			this.lbNorm.Name = "lbNorm";
			// 
			// lbTransform
			// 
			resources.ApplyResources(this.lbTransform, "lbTransform");
			this.lbTransform.Name = "lbTransform";
			// 
			// bCancelTreat
			// 
			this.bCancelTreat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.bCancelTreat, "bCancelTreat");
			this.bCancelTreat.Name = "bCancelTreat";
			this.bCancelTreat.UseVisualStyleBackColor = true;
			// 
			// bStartTreat
			// 
			this.bStartTreat.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.bStartTreat, "bStartTreat");
			this.bStartTreat.ForeColor = System.Drawing.Color.DarkGreen;
			this.bStartTreat.Name = "bStartTreat";
			this.bStartTreat.UseVisualStyleBackColor = true;
			// 
			// pbTreatLogo
			// 
			this.pbTreatLogo.BackgroundImage = global::GEAP.Properties.Resources.pkgIllumina;
			resources.ApplyResources(this.pbTreatLogo, "pbTreatLogo");
			this.pbTreatLogo.Name = "pbTreatLogo";
			this.pbTreatLogo.TabStop = false;
			// 
			// docControlDlg
			// 
			this.docControlDlg.ContainerControl = this;
			this.docControlDlg.CustomID = "illumina-streat-mat";
			this.docControlDlg.DefocusMargin = new System.Windows.Forms.Padding(3);
			this.docControlDlg.DocTitle.English = "Illumina Matrix Treatment";
			this.docControlDlg.DocTitle.Portuguese = "Illumina Matrix Treatment";
			this.docControlDlg.DocumentPath = "refguide/preanalysis/platform-select";
			docLegendNorm.AssociatedControl = null;
			docLegendNorm.Description.English = resources.GetString("resource.English");
			docLegendNorm.Height = 37;
			docLegendNorm.LabelBorderColor = System.Drawing.Color.White;
			docLegendNorm.Name = null;
			docLegendNorm.Title.English = "Normalization";
			docLegendNorm.Width = 325;
			docLegendNorm.X = 8;
			docLegendNorm.Y = 48;
			docLegendTransform.AssociatedControl = null;
			docLegendTransform.Description.English = "Options:\r\n<ul>\r\n<li>Base 2 log</li>\r\n<li>Normal Correction+Exponential and Quantiles (neqc)</li>\r\n<li>Variance Stabilization (vst)</li>\r\n<li>None</li>\r\n</ul>";
			docLegendTransform.Height = 37;
			docLegendTransform.LabelBorderColor = System.Drawing.Color.White;
			docLegendTransform.Name = null;
			docLegendTransform.Title.English = "Matrix transformations";
			docLegendTransform.Width = 325;
			docLegendTransform.X = 8;
			docLegendTransform.Y = 88;
			docLegendStart.AreaColor = System.Drawing.Color.FromArgb(128, 186, 224, 186);
			docLegendStart.AssociatedControl = null;
			docLegendStart.Description.English = "Starts the statistical treatment of the raw data with the specified parameters";
			docLegendStart.Description.Portuguese = "Inicia o tratamento estatístico dos dados brutos com os parâmetros especificados";
			docLegendStart.Height = 38;
			docLegendStart.LabelBorderColor = System.Drawing.Color.White;
			docLegendStart.Name = null;
			docLegendStart.Redirect.Target = typeof(GEAP.Pages.Analyses.AnalysisOverview);
			docLegendStart.StrokeColor = System.Drawing.Color.FromArgb(128, 35, 64, 31);
			docLegendStart.Title.English = "Start Treatment";
			docLegendStart.Title.Portuguese = "Iniciar Tratamento";
			docLegendStart.Width = 189;
			docLegendStart.X = 288;
			docLegendStart.Y = 131;
			this.docControlDlg.Elements.Add(docLegendNorm);
			this.docControlDlg.Elements.Add(docLegendTransform);
			this.docControlDlg.Elements.Add(docLegendStart);
			// 
			// TreatmentIlluminaMatrix
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmbNorm);
			this.Controls.Add(this.cmbTransform);
			this.Controls.Add(this.lbExpressoPars);
			this.Controls.Add(this.lbNorm);
			this.Controls.Add(this.lbTransform);
			this.Controls.Add(this.bCancelTreat);
			this.Controls.Add(this.bStartTreat);
			this.Controls.Add(this.pbTreatLogo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TreatmentIlluminaMatrix";
			((System.ComponentModel.ISupportInitialize)(this.pbTreatLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.docControlDlg)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
