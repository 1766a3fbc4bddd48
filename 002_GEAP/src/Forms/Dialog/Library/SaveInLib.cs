/*
 * Shows a dialog that collects the options for saving an analysis session into a library, and
 * exposes each choice through a read-only property once the dialog closes. The constructor first
 * builds the controls, then disables and unchecks the options the session cannot supply. If the
 * library call on the page control returns false, or the session has no series matrix, it removes
 * every control instead. Two documentation controls, one per tab, describe the options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using GEAP.Classes.Base;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls;
using GEAP.Controls.Improved;
using GEAP.Enums;

namespace GEAP.Forms.Dialog.Library
{
	public class SaveInLib : DialogFormBase, IDocProvider
	{
		private GEAP.Classes.Base.Transcriptome.AnalysisSession _session;

		private IContainer components;
		private Button bCancel;
		private Button bOK;
		private CheckGroupBox cgbSaveSeries;
		private TabControl tbctrlSaveSeries;
		private TabPage tpgSaveAsGSE;
		private TabPage tpgSaveAsCustom;
		private CheckGroupBox cgbSaveSepSmps;
		private CheckBox chbEmbedGSMInfo;
		private CheckGroupBox cgbSaveGPL;
		private Label lbGPLCode;
		private CheckBox chbSaveInfoGPL;
		private CheckBox chbSaveContentGPL;
		private CheckGroupBox cgbSaveRAW;
		private TextBox txbRAWName;
		private Label lbRAWName;
		private CheckGroupBox cgbGSEContent;
		private TextBox txbGSEName;
		private Label lbGSEName;
		private CheckBox chbGSESamplesInfo;
		private CheckBox chbGSEInfo;
		private CheckBox chbGSERawInfo;
		private Label lbGSECode;
		private Label lbGCTCode;
		private GroupBox gbGCTOptionals;
		private TextBox txbGCTDesc;
		private Label lbGCTDesc;
		private Label lbGCTOrganism;
		private TextBox txbGCTOrganism;
		private Label lbGCTArrayType;
		private TextBox txbGCTArrayType;
		private TextBox txbGCTName;
		private Label lbGCTName;
		private CheckGroupBox cgbSaveAnnot;
		private Label lbAnnotPackages;
		private CheckedListBox clsbAnnotPkgs;
		private DocControl docControlGSE;
		private DocControl docControlCustom;

		public bool SaveSeries
		{
			get
			{
				return this.cgbSaveSeries.Checked;
			}
		}

		public bool SaveSeries_AsGSE
		{
			get
			{
				// The constructor removes the GSE tab for custom tables or empty series info, so
				// in those cases this is false and the custom-table tab is the one selected.
				return this.tbctrlSaveSeries.SelectedTab == this.tpgSaveAsGSE;
			}
		}

		public bool SaveSeries_SaveData
		{
			get
			{
				return this.cgbGSEContent.Checked;
			}
		}

		public bool SaveSeries_GSEInfo
		{
			get
			{
				return this.chbGSEInfo.Checked;
			}
		}

		public bool SaveSeries_SamplesInfo
		{
			get
			{
				return this.chbGSESamplesInfo.Checked;
			}
		}

		public bool SaveSeries_RawInfo
		{
			get
			{
				return this.chbGSERawInfo.Checked;
			}
		}

		public string SaveSeries_FormatName
		{
			get
			{
				// Strips every non-word character, so "My Format-1" becomes "MyFormat1".
				return Regex.Replace(this.txbGSEName.Text, "\\W", "");
			}
		}

		public string SaveCT_Name
		{
			get
			{
				return this.txbGCTName.Text;
			}
		}

		public string SaveCT_ArrayType
		{
			get
			{
				return this.txbGCTArrayType.Text;
			}
		}

		public string SaveCT_Organism
		{
			get
			{
				return this.txbGCTOrganism.Text;
			}
		}

		public string SaveCT_Desc
		{
			get
			{
				return this.txbGCTDesc.Text;
			}
		}

		public bool SaveSamples
		{
			get
			{
				return this.cgbSaveSepSmps.Checked;
			}
		}

		public bool SaveSamples_EmbedInfo
		{
			get
			{
				return this.chbEmbedGSMInfo.Checked;
			}
		}

		public bool SaveGPL
		{
			get
			{
				return this.cgbSaveGPL.Checked;
			}
		}

		public bool SaveGPL_Info
		{
			get
			{
				return this.chbSaveInfoGPL.Checked;
			}
		}

		public bool SaveGPL_Content
		{
			get
			{
				return this.chbSaveContentGPL.Checked;
			}
		}

		public bool SaveRaw
		{
			get
			{
				return this.cgbSaveRAW.Checked;
			}
		}

		public string SaveRaw_Name
		{
			get
			{
				return this.txbRAWName.Text;
			}
		}

		public bool SaveAnnot
		{
			get
			{
				// A checked group with no package ticked still reports false, so callers can skip
				// annotation saving without inspecting the list.
				return this.cgbSaveAnnot.Checked && this.clsbAnnotPkgs.CheckedItems.Count != 0;
			}
		}

		public IEnumerable<string> SaveAnnot_Names
		{
			get
			{
				// Yields only the checked items that are strings, in list order.
				return this.clsbAnnotPkgs.CheckedItems.OfType<string>();
			}
		}

		private PageControl PageControl { get; }

		/// <summary>
		/// The GSE documentation comes first and is also the primary one.
		/// </summary>
		public IEnumerable<DocControl> GetDocumentations()
		{
			yield return this.docControlGSE;
			yield return this.docControlCustom;
			yield break;
		}

		public DocControl PrimaryDocumentation => this.docControlGSE;

		private SaveInLib()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Among session-based options, the samples metadata checkbox is both checked and enabled
		/// only when sample info exists, while the individual-samples group and its embed checkbox
		/// are merely enabled by the same test. The GPL, raw and annotation groups follow the
		/// platform matrix, the raw matrix and the local R package paths. Each annotation package
		/// is added pre-checked.
		/// </summary>
		public SaveInLib(AnalysisSession session, PageControl pageControl)
			: this()
		{
			this._session = session;
			this.PageControl = pageControl;

			// The second test is short-circuited, so the series matrix is not checked when the
			// library call returns false.
			if (this.PageControl.LoadLibraryIfNotExists(true) && session.HasSeriesMatrix)
			{
				var isCustomTable = session.PreAnalysisType == PreAnalysisType.CustomTable;
				if (isCustomTable || session.Data.SeriesInfo.IsEmpty)
				{
					// The GSE options are unchecked before their tab is removed, so their
					// properties report false even though the controls are no longer shown.
					this.setCtrlsEnabledChecked(false, chbGSEInfo, chbGSERawInfo, chbGSESamplesInfo, cgbGSEContent);
					this.tbctrlSaveSeries.TabPages.Remove(this.tpgSaveAsGSE);
				}

				if (isCustomTable)
				{
					this.setCtrlsEnabledChecked(false, chbEmbedGSMInfo, chbSaveContentGPL, chbSaveInfoGPL, cgbSaveSepSmps, cgbSaveGPL, cgbSaveRAW, cgbSaveAnnot);
					// Returning here leaves the sample, platform, raw and annotation sections
					// disabled and unchecked for custom tables.
					return;
				}

				// Individual samples
				this.cgbSaveSepSmps.Enabled = this.chbEmbedGSMInfo.Enabled = this.setCtrlsEnabledChecked(!session.Data.SamplesInfo.IsEmpty, this.chbGSESamplesInfo);

				// GPL
				this.setCtrlsEnabledChecked(session.HasPlatformMatrix, this.cgbSaveGPL);

				// Raw
				this.setCtrlsEnabledChecked(session.HasRawMatrix, this.cgbSaveRAW);

				// Annotation packages
				if (this.setCtrlsEnabledChecked(session.LocalRPackagePaths.Any(), this.cgbSaveAnnot))
					foreach (var annot in session.LocalRPackagePaths.Keys)
						this.clsbAnnotPkgs.Items.Add(annot, true);
			}
			else
				this.Controls.Clear();
		}

		/// <summary>
		/// Sets Enabled, and Checked for checkbox-like controls, to the same flag. It returns that
		/// flag so callers can chain on it. For example, HasRawMatrix false leaves the raw group
		/// disabled and unchecked.
		/// </summary>
		private bool setCtrlsEnabledChecked(bool checkedEnabled, params Control[] controls)
		{
			foreach (var c in controls)
				switch (c)
				{
					case CheckBox chb:
						chb.Enabled = chb.Checked = checkedEnabled;
						break;
					case CheckGroupBox chgb:
						chgb.Enabled = chgb.Checked = checkedEnabled;
						break;
					default:
						c.Enabled = checkedEnabled;
						break;
				}
			return checkedEnabled;
		}

		// Draw TabPage Headers like RadioButtons
		private void tbctrlSaveSeries_DrawItem(object sender, DrawItemEventArgs e)
		{
			// The tab control is owner-drawn, so each header is drawn as a radio button whose
			// checked state follows the selected index.
			var state = this.tbctrlSaveSeries.SelectedIndex == e.Index ? RadioButtonState.CheckedNormal : RadioButtonState.UncheckedNormal;
			var glyphSize = RadioButtonRenderer.GetGlyphSize(e.Graphics, state);
			// The caption starts 6 px past the glyph. A 13 px glyph moves the text 19 px right and
			// shrinks its width by 19.
			var spacingWidth = glyphSize.Width + 6;
			RadioButtonRenderer.DrawRadioButton(e.Graphics, new System.Drawing.Point(e.Bounds.X + 3, e.Bounds.Y + 3),
						new System.Drawing.Rectangle(e.Bounds.X + spacingWidth, e.Bounds.Y, e.Bounds.Width - spacingWidth, e.Bounds.Height),
						this.tbctrlSaveSeries.TabPages[e.Index].Text, this.Font, TextFormatFlags.VerticalCenter, false, state);
		}

		protected override void Dispose(bool disposing)
		{
			// The components container owns both documentation controls created with it, so
			// disposing it releases them.
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the defaults: series, GPL and GSE content start checked, and samples, raw and
		/// annotation start unchecked. It also hooks DrawItem for the fixed-size owner-drawn tabs.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			var componentResourceManager = new ComponentResourceManager(typeof(GEAP.Forms.Dialog.Library.SaveInLib));
			this.docControlCustom = new DocControl(this.components);
			this.tpgSaveAsCustom = new TabPage();
			this.gbGCTOptionals = new GroupBox();
			this.txbGCTDesc = new TextBox();
			this.lbGCTDesc = new Label();
			this.lbGCTOrganism = new Label();
			this.txbGCTOrganism = new TextBox();
			this.lbGCTArrayType = new Label();
			this.txbGCTArrayType = new TextBox();
			this.txbGCTName = new TextBox();
			this.lbGCTName = new Label();
			this.lbGCTCode = new Label();
			this.bCancel = new Button();
			this.bOK = new Button();
			this.cgbSaveSeries = new CheckGroupBox();
			this.tbctrlSaveSeries = new TabControl();
			this.tpgSaveAsGSE = new TabPage();
			this.cgbGSEContent = new CheckGroupBox();
			this.txbGSEName = new TextBox();
			this.lbGSEName = new Label();
			this.chbGSERawInfo = new CheckBox();
			this.chbGSESamplesInfo = new CheckBox();
			this.lbGSECode = new Label();
			this.chbGSEInfo = new CheckBox();
			this.cgbSaveSepSmps = new CheckGroupBox();
			this.chbEmbedGSMInfo = new CheckBox();
			this.cgbSaveGPL = new CheckGroupBox();
			this.chbSaveInfoGPL = new CheckBox();
			this.chbSaveContentGPL = new CheckBox();
			this.lbGPLCode = new Label();
			this.cgbSaveRAW = new CheckGroupBox();
			this.txbRAWName = new TextBox();
			this.lbRAWName = new Label();
			this.cgbSaveAnnot = new CheckGroupBox();
			this.clsbAnnotPkgs = new CheckedListBox();
			this.lbAnnotPackages = new Label();
			this.docControlGSE = new DocControl(this.components);
			((ISupportInitialize)this.docControlCustom).BeginInit();
			this.tpgSaveAsCustom.SuspendLayout();
			this.gbGCTOptionals.SuspendLayout();
			this.cgbSaveSeries.SuspendLayout();
			this.tbctrlSaveSeries.SuspendLayout();
			this.tpgSaveAsGSE.SuspendLayout();
			this.cgbGSEContent.SuspendLayout();
			this.cgbSaveSepSmps.SuspendLayout();
			this.cgbSaveGPL.SuspendLayout();
			this.cgbSaveRAW.SuspendLayout();
			this.cgbSaveAnnot.SuspendLayout();
			((ISupportInitialize)this.docControlGSE).BeginInit();
			base.SuspendLayout();
			this.docControlCustom.ContainerControl= this;
			this.docControlCustom.ContainingTabPage = (TabPage)this.tpgSaveAsCustom;
			this.docControlCustom.CustomID = "saveinlib-gct";
			this.docControlCustom.DefocusMargin = new System.Windows.Forms.Padding(3);
			this.docControlCustom.DefocusNonContentArea = true;
			this.docControlCustom.DocumentPath = "refguide/ansession/libopts";
			DocLegend docLegend1 = new DocLegend();
			docLegend1.AssociatedControl = null;
			docLegend1.Height = 20;
			docLegend1.LabelBorderColor = System.Drawing.Color.White;
			docLegend1.Name = (string)null;
			docLegend1.Title.English = "Newly created custom table identifier";
			docLegend1.Width = 256;
			docLegend1.X = 28;
			docLegend1.Y = 57;
			DocLegend docLegend2 = new DocLegend();
			docLegend2.AssociatedControl = null;
			docLegend2.Height = 20;
			docLegend2.LabelBorderColor = System.Drawing.Color.White;
			docLegend2.Name = (string)null;
			docLegend2.Title.English = "Table name";
			docLegend2.Width = 256;
			docLegend2.X = 28;
			docLegend2.Y = 81;
			DocLegend docLegend3 = new DocLegend();
			docLegend3.AssociatedControl = null;
			docLegend3.Height = 20;
			docLegend3.LabelBorderColor = System.Drawing.Color.White;
			docLegend3.Name = (string)null;
			docLegend3.Title.English = "Array type (e.g. Expression Profiling by Array)";
			docLegend3.Width = 240;
			docLegend3.X = 36;
			docLegend3.Y = 129;
			DocLegend docLegend4 = new DocLegend();
			docLegend4.AssociatedControl = null;
			docLegend4.Height = 20;
			docLegend4.LabelBorderColor = System.Drawing.Color.White;
			docLegend4.Name = (string)null;
			docLegend4.Title.English = "Organism";
			docLegend4.Width = 240;
			docLegend4.X = 36;
			docLegend4.Y = 153;
			DocLegend docLegend5 = new DocLegend();
			docLegend5.AssociatedControl = null;
			docLegend5.Height = 177;
			docLegend5.LabelBorderColor = System.Drawing.Color.White;
			docLegend5.Name = (string)null;
			docLegend5.Title.English = "Description";
			docLegend5.Width = 240;
			docLegend5.X = 36;
			docLegend5.Y = 181;
			this.docControlCustom.Elements.Add((DocElement)docLegend1);
			this.docControlCustom.Elements.Add((DocElement)docLegend2);
			this.docControlCustom.Elements.Add((DocElement)docLegend3);
			this.docControlCustom.Elements.Add((DocElement)docLegend4);
			this.docControlCustom.Elements.Add((DocElement)docLegend5);
			this.tpgSaveAsCustom.Controls.Add((Control)this.gbGCTOptionals);
			this.tpgSaveAsCustom.Controls.Add((Control)this.txbGCTName);
			this.tpgSaveAsCustom.Controls.Add((Control)this.lbGCTName);
			this.tpgSaveAsCustom.Controls.Add((Control)this.lbGCTCode);
			componentResourceManager.ApplyResources((object)this.tpgSaveAsCustom, "tpgSaveAsCustom");
			this.tpgSaveAsCustom.Name = "tpgSaveAsCustom";
			this.tpgSaveAsCustom.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.gbGCTOptionals, "gbGCTOptionals");
			this.gbGCTOptionals.Controls.Add((Control)this.txbGCTDesc);
			this.gbGCTOptionals.Controls.Add((Control)this.lbGCTDesc);
			this.gbGCTOptionals.Controls.Add((Control)this.lbGCTOrganism);
			this.gbGCTOptionals.Controls.Add((Control)this.txbGCTOrganism);
			this.gbGCTOptionals.Controls.Add((Control)this.lbGCTArrayType);
			this.gbGCTOptionals.Controls.Add((Control)this.txbGCTArrayType);
			this.gbGCTOptionals.Name = "gbGCTOptionals";
			this.gbGCTOptionals.TabStop = false;
			this.txbGCTDesc.AcceptsReturn = true;
			componentResourceManager.ApplyResources((object)this.txbGCTDesc, "txbGCTDesc");
			this.txbGCTDesc.Name = "txbGCTDesc";
			componentResourceManager.ApplyResources((object)this.lbGCTDesc, "lbGCTDesc");
			this.lbGCTDesc.Name = "lbGCTDesc";
			componentResourceManager.ApplyResources((object)this.lbGCTOrganism, "lbGCTOrganism");
			this.lbGCTOrganism.Name = "lbGCTOrganism";
			componentResourceManager.ApplyResources((object)this.txbGCTOrganism, "txbGCTOrganism");
			this.txbGCTOrganism.Name = "txbGCTOrganism";
			componentResourceManager.ApplyResources((object)this.lbGCTArrayType, "lbGCTArrayType");
			this.lbGCTArrayType.Name = "lbGCTArrayType";
			componentResourceManager.ApplyResources((object)this.txbGCTArrayType, "txbGCTArrayType");
			this.txbGCTArrayType.Name = "txbGCTArrayType";
			componentResourceManager.ApplyResources((object)this.txbGCTName, "txbGCTName");
			this.txbGCTName.Name = "txbGCTName";
			componentResourceManager.ApplyResources((object)this.lbGCTName, "lbGCTName");
			this.lbGCTName.Name = "lbGCTName";
			componentResourceManager.ApplyResources((object)this.lbGCTCode, "lbGCTCode");
			this.lbGCTCode.Name = "lbGCTCode";
			componentResourceManager.ApplyResources((object)this.bCancel, "bCancel");
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.Name = "bCancel";
			this.bCancel.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.bOK, "bOK");
			this.bOK.DialogResult = DialogResult.OK;
			this.bOK.Name = "bOK";
			this.bOK.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.cgbSaveSeries, "cgbSaveSeries");
			this.cgbSaveSeries.Checked = true;
			this.cgbSaveSeries.CheckState = CheckState.Checked;
			this.cgbSaveSeries.CheckTextColor = SystemColors.ControlText;
			this.cgbSaveSeries.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
			this.cgbSaveSeries.Controls.Add((Control)this.tbctrlSaveSeries);
			this.cgbSaveSeries.Name = "cgbSaveSeries";
			componentResourceManager.ApplyResources((object)this.tbctrlSaveSeries, "tbctrlSaveSeries");
			this.tbctrlSaveSeries.Controls.Add((Control)this.tpgSaveAsGSE);
			this.tbctrlSaveSeries.Controls.Add((Control)this.tpgSaveAsCustom);
			this.tbctrlSaveSeries.DrawMode = TabDrawMode.OwnerDrawFixed;
			this.tbctrlSaveSeries.Name = "tbctrlSaveSeries";
			this.tbctrlSaveSeries.SelectedIndex = 0;
			this.tbctrlSaveSeries.SizeMode = TabSizeMode.Fixed;
			this.tbctrlSaveSeries.DrawItem += new DrawItemEventHandler(this.tbctrlSaveSeries_DrawItem);
			this.tpgSaveAsGSE.Controls.Add((Control)this.cgbGSEContent);
			this.tpgSaveAsGSE.Controls.Add((Control)this.chbGSERawInfo);
			this.tpgSaveAsGSE.Controls.Add((Control)this.chbGSESamplesInfo);
			this.tpgSaveAsGSE.Controls.Add((Control)this.lbGSECode);
			this.tpgSaveAsGSE.Controls.Add((Control)this.chbGSEInfo);
			componentResourceManager.ApplyResources((object)this.tpgSaveAsGSE, "tpgSaveAsGSE");
			this.tpgSaveAsGSE.Name = "tpgSaveAsGSE";
			this.tpgSaveAsGSE.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.cgbGSEContent, "cgbGSEContent");
			this.cgbGSEContent.CheckBoxVisible = false;
			this.cgbGSEContent.Checked = true;
			this.cgbGSEContent.CheckState = CheckState.Checked;
			this.cgbGSEContent.CheckTextColor = SystemColors.ControlText;
			this.cgbGSEContent.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
			this.cgbGSEContent.Controls.Add((Control)this.txbGSEName);
			this.cgbGSEContent.Controls.Add((Control)this.lbGSEName);
			this.cgbGSEContent.Name = "cgbGSEContent";
			componentResourceManager.ApplyResources((object)this.txbGSEName, "txbGSEName");
			this.txbGSEName.Name = "txbGSEName";
			componentResourceManager.ApplyResources((object)this.lbGSEName, "lbGSEName");
			this.lbGSEName.Name = "lbGSEName";
			componentResourceManager.ApplyResources((object)this.chbGSERawInfo, "chbGSERawInfo");
			this.chbGSERawInfo.Checked = true;
			this.chbGSERawInfo.CheckState = CheckState.Checked;
			this.chbGSERawInfo.Name = "chbGSERawInfo";
			this.chbGSERawInfo.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.chbGSESamplesInfo, "chbGSESamplesInfo");
			this.chbGSESamplesInfo.Checked = true;
			this.chbGSESamplesInfo.CheckState = CheckState.Checked;
			this.chbGSESamplesInfo.Name = "chbGSESamplesInfo";
			this.chbGSESamplesInfo.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.lbGSECode, "lbGSECode");
			this.lbGSECode.Name = "lbGSECode";
			componentResourceManager.ApplyResources((object)this.chbGSEInfo, "chbGSEInfo");
			this.chbGSEInfo.Checked = true;
			this.chbGSEInfo.CheckState = CheckState.Checked;
			this.chbGSEInfo.Name = "chbGSEInfo";
			this.chbGSEInfo.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.cgbSaveSepSmps, "cgbSaveSepSmps");
			this.cgbSaveSepSmps.Checked = false;
			this.cgbSaveSepSmps.CheckState = CheckState.Unchecked;
			this.cgbSaveSepSmps.CheckTextColor = SystemColors.ControlText;
			this.cgbSaveSepSmps.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
			this.cgbSaveSepSmps.Controls.Add((Control)this.chbEmbedGSMInfo);
			this.cgbSaveSepSmps.Name = "cgbSaveSepSmps";
			componentResourceManager.ApplyResources((object)this.chbEmbedGSMInfo, "chbEmbedGSMInfo");
			this.chbEmbedGSMInfo.Name = "chbEmbedGSMInfo";
			this.chbEmbedGSMInfo.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.cgbSaveGPL, "cgbSaveGPL");
			this.cgbSaveGPL.Checked = true;
			this.cgbSaveGPL.CheckState = CheckState.Checked;
			this.cgbSaveGPL.CheckTextColor = SystemColors.ControlText;
			this.cgbSaveGPL.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
			this.cgbSaveGPL.Controls.Add((Control)this.chbSaveInfoGPL);
			this.cgbSaveGPL.Controls.Add((Control)this.chbSaveContentGPL);
			this.cgbSaveGPL.Controls.Add((Control)this.lbGPLCode);
			this.cgbSaveGPL.Name = "cgbSaveGPL";
			componentResourceManager.ApplyResources((object)this.chbSaveInfoGPL, "chbSaveInfoGPL");
			this.chbSaveInfoGPL.Checked = true;
			this.chbSaveInfoGPL.CheckState = CheckState.Checked;
			this.chbSaveInfoGPL.Name = "chbSaveInfoGPL";
			this.chbSaveInfoGPL.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.chbSaveContentGPL, "chbSaveContentGPL");
			this.chbSaveContentGPL.Checked = true;
			this.chbSaveContentGPL.CheckState = CheckState.Checked;
			this.chbSaveContentGPL.Name = "chbSaveContentGPL";
			this.chbSaveContentGPL.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources((object)this.lbGPLCode, "lbGPLCode");
			this.lbGPLCode.Name = "lbGPLCode";
			componentResourceManager.ApplyResources((object)this.cgbSaveRAW, "cgbSaveRAW");
			this.cgbSaveRAW.Checked = false;
			this.cgbSaveRAW.CheckState = CheckState.Unchecked;
			this.cgbSaveRAW.CheckTextColor = SystemColors.ControlText;
			this.cgbSaveRAW.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
			this.cgbSaveRAW.Controls.Add((Control)this.txbRAWName);
			this.cgbSaveRAW.Controls.Add((Control)this.lbRAWName);
			this.cgbSaveRAW.Name = "cgbSaveRAW";
			componentResourceManager.ApplyResources((object)this.txbRAWName, "txbRAWName");
			this.txbRAWName.Name = "txbRAWName";
			componentResourceManager.ApplyResources((object)this.lbRAWName, "lbRAWName");
			this.lbRAWName.Name = "lbRAWName";
			componentResourceManager.ApplyResources((object)this.cgbSaveAnnot, "cgbSaveAnnot");
			this.cgbSaveAnnot.Checked = false;
			this.cgbSaveAnnot.CheckState = CheckState.Unchecked;
			this.cgbSaveAnnot.CheckTextColor = SystemColors.ControlText;
			this.cgbSaveAnnot.CheckTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
			this.cgbSaveAnnot.Controls.Add((Control)this.clsbAnnotPkgs);
			this.cgbSaveAnnot.Controls.Add((Control)this.lbAnnotPackages);
			this.cgbSaveAnnot.Name = "cgbSaveAnnot";
			componentResourceManager.ApplyResources((object)this.clsbAnnotPkgs, "clsbAnnotPkgs");
			this.clsbAnnotPkgs.CheckOnClick = true;
			this.clsbAnnotPkgs.FormattingEnabled = true;
			this.clsbAnnotPkgs.Name = "clsbAnnotPkgs";
			componentResourceManager.ApplyResources((object)this.lbAnnotPackages, "lbAnnotPackages");
			this.lbAnnotPackages.Name = "lbAnnotPackages";
			this.docControlGSE.ContainerControl = this;
			this.docControlGSE.ContainingTabPage = (TabPage)this.tpgSaveAsGSE;
			this.docControlGSE.CustomID = "saveinlib-gse";
			this.docControlGSE.DefocusMargin = new System.Windows.Forms.Padding(3);
			this.docControlGSE.DocumentPath = "refguide/ansession/libopts";
			DocLegend docLegend6 = new DocLegend();
			docLegend6.AssociatedControl = null;
			docLegend6.Height = 21;
			docLegend6.LabelBorderColor = System.Drawing.Color.White;
			docLegend6.Name = (string)null;
			docLegend6.Title.English = "Save as Series";
			docLegend6.Width = 124;
			docLegend6.X = 20;
			docLegend6.Y = 29;
			DocLegend docLegend7 = new DocLegend();
			docLegend7.AssociatedControl = this.docControlCustom;
			docLegend7.Height = 21;
			docLegend7.Hyperlink = "#saveinlib-gct";
			docLegend7.LabelBorderColor = System.Drawing.Color.White;
			docLegend7.Name = (string)null;
			docLegend7.Title.English = "Save as Custom Table";
			docLegend7.Width = 132;
			docLegend7.X = 156;
			docLegend7.Y = 29;
			DocLegend docLegend8 = new DocLegend();
			docLegend8.AssociatedControl = null;
			docLegend8.Height = 53;
			docLegend8.LabelBorderColor = System.Drawing.Color.White;
			docLegend8.Name = (string)null;
			docLegend8.Title.English = "Format name";
			docLegend8.Width = 260;
			docLegend8.X = 28;
			docLegend8.Y = 77;
			DocLegend docLegend9 = new DocLegend();
			docLegend9.AssociatedControl = null;
			docLegend9.Height = 17;
			docLegend9.LabelAlign = System.Drawing.ContentAlignment.MiddleRight;
			docLegend9.LabelBorderColor = System.Drawing.Color.White;
			docLegend9.Name = (string)null;
			docLegend9.Title.English = "Include GEO series metadata";
			docLegend9.Width = 184;
			docLegend9.X = 26;
			docLegend9.Y = 141;
			DocLegend docLegend10 = new DocLegend();
			docLegend10.AssociatedControl = null;
			docLegend10.Height = 17;
			docLegend10.LabelAlign = System.Drawing.ContentAlignment.MiddleRight;
			docLegend10.LabelBorderColor = System.Drawing.Color.White;
			docLegend10.Name = (string)null;
			docLegend10.Title.English = "Include GEO sample metadata";
			docLegend10.Width = 184;
			docLegend10.X = 26;
			docLegend10.Y = 165;
			DocLegend docLegend11 = new DocLegend();
			docLegend11.AssociatedControl = null;
			docLegend11.Height = 17;
			docLegend11.LabelAlign = System.Drawing.ContentAlignment.MiddleRight;
			docLegend11.LabelBorderColor = System.Drawing.Color.White;
			docLegend11.Name = (string)null;
			docLegend11.Title.English = "Include Raw data and treatment info";
			docLegend11.Width = 184;
			docLegend11.X = 26;
			docLegend11.Y = 189;
			DocLegend docLegend12 = new DocLegend();
			docLegend12.AssociatedControl = null;
			docLegend12.Height = 64;
			docLegend12.LabelAlign = System.Drawing.ContentAlignment.MiddleRight;
			docLegend12.LabelBorderColor = System.Drawing.Color.White;
			docLegend12.Name = (string)null;
			componentResourceManager.ApplyResources((object)docLegend12, "docLegend12");
			docLegend12.Title.English = "Save samples individually";
			docLegend12.Width = 288;
			docLegend12.X = 312;
			docLegend12.Y = 8;
			DocLegend docLegend13 = new DocLegend();
			docLegend13.AssociatedControl = null;
			docLegend13.Height = 104;
			docLegend13.LabelAlign = System.Drawing.ContentAlignment.MiddleRight;
			docLegend13.LabelBorderColor = System.Drawing.Color.White;
			docLegend13.Name = (string)null;
			componentResourceManager.ApplyResources((object)docLegend13, "docLegend13");
			docLegend13.Title.English = "Save platform";
			docLegend13.Width = 288;
			docLegend13.X = 312;
			docLegend13.Y = 80;
			DocLegend docLegend14 = new DocLegend();
			docLegend14.AssociatedControl = null;
			docLegend14.Height = 64;
			docLegend14.LabelAlign = System.Drawing.ContentAlignment.TopRight;
			docLegend14.LabelBorderColor = System.Drawing.Color.White;
			docLegend14.Name = (string)null;
			componentResourceManager.ApplyResources((object)docLegend14, "docLegend14");
			docLegend14.Title.English = "Raw data matrix";
			docLegend14.Width = 288;
			docLegend14.X = 312;
			docLegend14.Y = 192;
			DocLegend docLegend15 = new DocLegend();
			docLegend15.AssociatedControl = null;
			docLegend15.Height = 113;
			docLegend15.LabelAlign = System.Drawing.ContentAlignment.TopRight;
			docLegend15.LabelBorderColor = System.Drawing.Color.White;
			docLegend15.Name = (string)null;
			componentResourceManager.ApplyResources((object)docLegend15, "docLegend15");
			docLegend15.Title.English = "Save annotation package for Raw data";
			docLegend15.Width = 288;
			docLegend15.X = 312;
			docLegend15.Y = 264;
			this.docControlGSE.Elements.Add((DocElement)docLegend6);
			this.docControlGSE.Elements.Add((DocElement)docLegend7);
			this.docControlGSE.Elements.Add((DocElement)docLegend8);
			this.docControlGSE.Elements.Add((DocElement)docLegend9);
			this.docControlGSE.Elements.Add((DocElement)docLegend10);
			this.docControlGSE.Elements.Add((DocElement)docLegend11);
			this.docControlGSE.Elements.Add((DocElement)docLegend12);
			this.docControlGSE.Elements.Add((DocElement)docLegend13);
			this.docControlGSE.Elements.Add((DocElement)docLegend14);
			this.docControlGSE.Elements.Add((DocElement)docLegend15);
			componentResourceManager.ApplyResources((object)this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add((Control)this.cgbSaveAnnot);
			this.Controls.Add((Control)this.cgbSaveRAW);
			this.Controls.Add((Control)this.cgbSaveGPL);
			this.Controls.Add((Control)this.cgbSaveSepSmps);
			this.Controls.Add((Control)this.bOK);
			this.Controls.Add((Control)this.cgbSaveSeries);
			this.Controls.Add((Control)this.bCancel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveInLib";
			((ISupportInitialize)this.docControlCustom).EndInit();
			this.tpgSaveAsCustom.ResumeLayout(false);
			this.tpgSaveAsCustom.PerformLayout();
			this.gbGCTOptionals.ResumeLayout(false);
			this.gbGCTOptionals.PerformLayout();
			this.cgbSaveSeries.ResumeLayout(false);
			this.cgbSaveSeries.PerformLayout();
			this.tbctrlSaveSeries.ResumeLayout(false);
			this.tpgSaveAsGSE.ResumeLayout(false);
			this.tpgSaveAsGSE.PerformLayout();
			this.cgbGSEContent.ResumeLayout(false);
			this.cgbGSEContent.PerformLayout();
			this.cgbSaveSepSmps.ResumeLayout(false);
			this.cgbSaveSepSmps.PerformLayout();
			this.cgbSaveGPL.ResumeLayout(false);
			this.cgbSaveGPL.PerformLayout();
			this.cgbSaveRAW.ResumeLayout(false);
			this.cgbSaveRAW.PerformLayout();
			this.cgbSaveAnnot.ResumeLayout(false);
			this.cgbSaveAnnot.PerformLayout();
			((ISupportInitialize)this.docControlGSE).EndInit();
			base.ResumeLayout(false);
		}
	}
}
