/*
 * A Windows Forms dialog that collects the input and settings for a Gene Ontology enrichment run.
 * Assigning Parameters ties the combo boxes, numeric fields, checkbox and radio button to one
 * GOParameters object. It also fills the comparison checklist and the identifier-column list from
 * the results, and loads the organism list. Later filter and checklist changes are written back
 * into that same object. The OK button is switched on or off both by the identifier-column
 * selection and by the annotation source. Callers read the file path, column and organism
 * properties after the dialog closes, and two DocControls, one per tab, supply its documentation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GeapCommon.Extensions;

using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.SysBio;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls;
using GEAP.Controls.Features;
using GEAP.Controls.Improved;
using GEAP.Enums;
using GEAP.Enums.GO;
using GEAP.Forms.Dialog.DiffExp;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Helpers;

using GeapSDK.Language;

using TypeCheckerCore;

namespace GEAP.Forms.Dialog.GO {
    public class GeneOntologyInputDialog : DialogFormBase, IDocProvider {

        #region Fields

        /// <summary>
        /// Feeds cmbOrgDb from AvailableOrganisms; kept in a field so the previous instance can be
        /// disposed when Parameters is assigned again.
        /// </summary>
        private BindingSource _orgDictBindSrc;
        /// <summary>
        /// Object that the controls edit; null until Parameters is set, which is why the filter
        /// handler checks it first.
        /// </summary>
        private GOParameters _parameters;

        #endregion

        #region GUI Variables

        private System.ComponentModel.IContainer components = null;
        private Button bOK;
        private Button bCancel;
        private TabControl tabControl;
        private TabPage tpgInput;
        private TabPage tpgParameters;
        private ComboBox cmbIDType;
        private ComboBox cmbIDCol;
        private Label lbIDType;
        private Label lbIDCol;
        private DataFrameFilterControl dataFrameFilterControl;
        private Label lbFilterGenes;
        private GroupBox gbOrganism;
        private RadioButton rbOrgDb;
        private ComboBox cmbOrgDb;
        private RadioButton rbCustomAnnot;
        private Label lbOrgDbStatus;
        private Label label1;
        private ComboBox cmbPValCorrect;
        private ComboBox cmbStatTest;
        private Label lbPValCorrect;
        private NumericUpDown numPValueCutoff;
        private Label lbPValueCutoff;
        private ComboBox cmbIdGeneRefSet;
        private Label lbIdGeneRefSet;
        private CheckBox chbGenPlotForRes;
        private Label lbCustomAnnotStatus;
        private Panel panelOrgDb;
        private ComboBox cmbOrgDbOntologySubset;
        private Label lbOrgDbOntologySubset;
        private CheckedListBox clsbIncCompResults;
        private Label lbIncludedComparisons;
        private NumericUpDown numMinReqGOTerm;
        private Label lbMinReqGOTerm;
        private ComboBox cmbAlgorithm;
        private Label lbAlgorithm;
        private DocControl docControlInput;
        private DocControl docControlPars;
        private FileDirectoryBar fileDirectoryBar;

        #endregion

        public GeneOntologyInputDialog() {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Read from the bar whichever radio button is checked, so it can be empty when the
        /// organism database option is used.
        /// </summary>
        public string CustomAnnotFilePath => fileDirectoryBar.FileName;

        /// <summary>
        /// Null when no column is selected.
        /// </summary>
        public string SelectedIDColumn => cmbIDCol.SelectedItem?.ToString();

        /// <summary>
        /// The organism combo is bound to key/value pairs; the nullable cast yields null when
        /// nothing is selected, otherwise the Key, which is also the combo's ValueMember.
        /// </summary>
        public string SelectedOrganismDb =>
            ((KeyValuePair<string, string>?)cmbOrgDb.SelectedItem)?.Key;


        /// <summary>
        /// Write-only; assigning null only clears the field and leaves the controls unchanged, and
        /// any exception raised while binding is shown to the user rather than passed to the
        /// caller.
        /// </summary>
        internal GOParameters Parameters {
            set {
                _parameters = value;
                if (_parameters != null) {
                    try {
                        updateParameters();
                    }
                    catch (Exception ex) {
                        ex.ShowAsError();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds the file filter at run time, skipped in the designer. The first entry lists every
        /// extension, each with a .gz variant; one further "Key|*.ext;*.ext.gz" entry follows per
        /// extension.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if (DesignMode || this.IsDesignMode()) {
                return;
            }
            fileDirectoryBar.ExtensionFilter =
                string.Join("|",
                    new[] {
                        LanguageManaging.Eng(
                            "Formatos suportados de anotação GO",
                            "Supported GO annotations"),
                        string.Join(";", GOParameters.CustomAnnotExtensions.Values.Select(v => $"*.{v};*.{v}.gz"))
                    }.Concat(
                        GOParameters.CustomAnnotExtensions.Select(
                            kv => $"{kv.Key}|*.{kv.Value};*.{kv.Value}.gz")));
        }

        private bool HasParameters => _parameters != null;

        /// <summary>
        /// Copies the control's current filters into Results as fresh lists, so later edits in the
        /// control do not alter them; changes before parameters exist are ignored.
        /// </summary>
        private void dataFrameFilterControl_FiltersChanged(object sender, bool e) {
            if (_parameters?.Results == null) {
                return;
            }
            _parameters.Results.AttributeFilters =
                dataFrameFilterControl.AttributeFilters.ToList();
            _parameters.Results.ValueFilters =
                dataFrameFilterControl.ValueFilters.ToList();
        }

        /// <summary>
        /// Relies on list item i matching Results item i. ItemCheck fires before the state changes,
        /// so NewValue is the state being applied. An index of -1 is ignored.
        /// </summary>
        void toggleResults(object s, ItemCheckEventArgs i) {
            if (i.Index != -1) {
                _parameters.IncludedResults[i.Index] =
                    i.NewValue == CheckState.Checked;
            }
        }
        /// <summary>
        /// Bindings come first, then the checklist is filled, and only then is toggleResults
        /// attached. Removing the handler before adding it keeps it from being attached twice when
        /// Parameters is set again.
        /// </summary>
        private void updateParameters() {
            cmbIDType.Connect<IdentifierType>()
                .To(_parameters, nameof(_parameters.IdentifierType));
            cmbOrgDbOntologySubset.Connect<OntologySubset>()
                .To(_parameters, nameof(_parameters.OntologySubset));
            cmbStatTest.Connect<TestTypes>()
                .To(_parameters, nameof(_parameters.TestType));
            cmbAlgorithm.Connect<AlgorithmTypes>()
                .To(_parameters, nameof(_parameters.AlgorithmType));
            cmbPValCorrect.Connect<PValueAdjustMethod>()
                .To(_parameters, nameof(_parameters.PValAdjustMethod));
            numPValueCutoff
                .Connect(nameof(numPValueCutoff.Value))
                .To(_parameters, nameof(_parameters.PValCutoff));
            numMinReqGOTerm
                .Connect(nameof(numMinReqGOTerm.Value))
                .To(_parameters, nameof(_parameters.MinReqGenesPerGOTerm));
            cmbIdGeneRefSet.Connect<IdentifierRefSet>()
                .To(_parameters, nameof(_parameters.IdReferenceSet));
            chbGenPlotForRes
                .Connect()
                .To(_parameters, nameof(_parameters.GenerateResultsPlot));
            rbCustomAnnot
                .Connect(nameof(rbCustomAnnot.Checked))
                .To(_parameters, nameof(_parameters.IsCustomAnnotation));
            clsbIncCompResults.BeginUpdate();
            foreach (ComparisonResult cp in _parameters.Results) {
                clsbIncCompResults.Items.Add(cp.DisplayName, true);
            }
            clsbIncCompResults.EndUpdate();
            clsbIncCompResults.ItemCheck -=
                toggleResults;
            clsbIncCompResults.ItemCheck +=
                toggleResults;
            // Only attribute columns of the first result are offered. The first name containing
            // "symbol" (any case) becomes the default; for columns "ID", "GeneSymbol", maxInd is
            // 1. The handler is then called directly so OK reflects the selection even if the
            // index did not change.
            if (_parameters.Results.Any()) {
                cmbIDCol.BeginUpdate();
                int maxInd = 0, curInd = 0;
                DataFrame fres = _parameters.Results.First().ResultsData;
                foreach (string col in fres.ColumnNames
                    .Where((colnm, j) => fres.Columns[j].IsAttributeType)) {
                    cmbIDCol.Items.Add(col);
                    if (maxInd == 0 && col.ToLowerInvariant().Contains("symbol")) {
                        maxInd = curInd;
                    }
                    curInd++;
                }
                cmbIDCol.EndUpdate();
                cmbIDCol.SelectedIndex =
                    maxInd.ClampMax(cmbIDCol.Items.Count - 1);
                cmbIDCol_SelectedIndexChanged(this, EventArgs.Empty);
            }
            dataFrameFilterControl.ComparisonResults = _parameters.Results;
            // Overrides the designer default, which checks rbCustomAnnot.
            if (_parameters.IsCustomAnnotation) {
                rbCustomAnnot.Checked = true;
            }
            else {
                rbOrgDb.Checked = true;
            }
            // The data source is cleared before the old binding source is disposed, so the combo
            // never points at a disposed source; SelectedValue then picks the entry whose Key
            // equals OrganismDb.
            cmbOrgDb.DataSource = null;
            _orgDictBindSrc?.Dispose();
            cmbOrgDb.DataSource =
                _orgDictBindSrc =
                    new BindingSource(GOParameters.AvailableOrganisms, null);
            cmbOrgDb.ValueMember = "Key";
            cmbOrgDb.DisplayMember = "Value";
            cmbOrgDb.SelectedValue =
                _parameters.OrganismDb;
        }

        private void fileDirectoryBar_TextBoxChanged(object sender, EventArgs e) {
            customAnnotPathChanged();
        }

        /// <summary>
        /// The organism database option always allows OK; the custom option needs a non-blank path.
        /// This overwrites whatever the ID-column handler last set, and the reverse is also true.
        /// </summary>
        private void customAnnotPathChanged() {
            bOK.Enabled = rbOrgDb.Checked ||
                (rbCustomAnnot.Checked &&
                 !string.IsNullOrWhiteSpace(fileDirectoryBar.FileName));
        }

        /// <summary>
        /// rbCustomAnnot has no handler of its own; switching between the two buttons changes
        /// rbOrgDb either way, so this one event covers both directions.
        /// </summary>
        private void rbOrgDb_CheckedChanged(object sender, EventArgs e) {
            customAnnotPathChanged();
        }

        /// <summary>
        /// Sets the displayed decimal places from the precision that GetPrecision reports for the
        /// new value.
        /// </summary>
        private void numPValueCutoff_ValueChanged(object sender, EventArgs e) {
            if (sender is NumericUpDown num) {
                num.DecimalPlaces = num.Value.GetPrecision();
            }
        }

        #region Documentation

        /// <summary>
        /// The input tab's documentation is primary; GetDocumentations also yields the parameters
        /// tab's.
        /// </summary>
        public DocControl PrimaryDocumentation => docControlInput;
        public IEnumerable<DocControl> GetDocumentations() {
            yield return docControlInput;
            yield return docControlPars;
        }

        #endregion

        /// <summary>
        /// Enables OK whenever a column is selected, even if the custom annotation option has no
        /// path yet.
        /// </summary>
        private void cmbIDCol_SelectedIndexChanged(object sender, EventArgs e) {
            bOK.Enabled = cmbIDCol.SelectedIndex != -1;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the two tabs and wires the handlers used above. It also fills the two
        /// DocControls with legends and references. rbCustomAnnot starts checked and the p-value
        /// field starts with two decimal places.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneOntologyInputDialog));
            GEAP.Classes.Base.Documentation.DocLegend docLegend1 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend2 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend3 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend4 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend5 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend6 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend7 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend8 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocEmptyArea docEmptyArea8 = new GEAP.Classes.Base.Documentation.DocEmptyArea();
            GEAP.Classes.Base.Documentation.DocReference docReference5 = new GEAP.Classes.Base.Documentation.DocReference();
            GEAP.Classes.Base.Documentation.DocReference docReference6 = new GEAP.Classes.Base.Documentation.DocReference();
            GEAP.Classes.Base.Documentation.DocLegend docLegend9 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend10 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend11 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend12 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend13 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend14 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocLegend docLegend15 = new GEAP.Classes.Base.Documentation.DocLegend();
            GEAP.Classes.Base.Documentation.DocReference docReference7 = new GEAP.Classes.Base.Documentation.DocReference();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpgInput = new System.Windows.Forms.TabPage();
            this.clsbIncCompResults = new System.Windows.Forms.CheckedListBox();
            this.gbOrganism = new System.Windows.Forms.GroupBox();
            this.panelOrgDb = new System.Windows.Forms.Panel();
            this.cmbOrgDbOntologySubset = new System.Windows.Forms.ComboBox();
            this.cmbOrgDb = new System.Windows.Forms.ComboBox();
            this.lbOrgDbOntologySubset = new System.Windows.Forms.Label();
            this.lbCustomAnnotStatus = new System.Windows.Forms.Label();
            this.lbOrgDbStatus = new System.Windows.Forms.Label();
            this.fileDirectoryBar = new GEAP.Controls.Improved.FileDirectoryBar();
            this.rbCustomAnnot = new System.Windows.Forms.RadioButton();
            this.rbOrgDb = new System.Windows.Forms.RadioButton();
            this.dataFrameFilterControl = new GEAP.Controls.Features.DataFrameFilterControl();
            this.cmbIDType = new System.Windows.Forms.ComboBox();
            this.cmbIDCol = new System.Windows.Forms.ComboBox();
            this.lbIDType = new System.Windows.Forms.Label();
            this.lbIncludedComparisons = new System.Windows.Forms.Label();
            this.lbFilterGenes = new System.Windows.Forms.Label();
            this.lbIDCol = new System.Windows.Forms.Label();
            this.tpgParameters = new System.Windows.Forms.TabPage();
            this.chbGenPlotForRes = new System.Windows.Forms.CheckBox();
            this.numMinReqGOTerm = new System.Windows.Forms.NumericUpDown();
            this.numPValueCutoff = new System.Windows.Forms.NumericUpDown();
            this.cmbIdGeneRefSet = new System.Windows.Forms.ComboBox();
            this.cmbPValCorrect = new System.Windows.Forms.ComboBox();
            this.cmbAlgorithm = new System.Windows.Forms.ComboBox();
            this.cmbStatTest = new System.Windows.Forms.ComboBox();
            this.lbMinReqGOTerm = new System.Windows.Forms.Label();
            this.lbPValueCutoff = new System.Windows.Forms.Label();
            this.lbIdGeneRefSet = new System.Windows.Forms.Label();
            this.lbPValCorrect = new System.Windows.Forms.Label();
            this.lbAlgorithm = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.docControlInput = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.docControlPars = new GEAP.Classes.Base.Documentation.DocControl(this.components);
            this.tabControl.SuspendLayout();
            this.tpgInput.SuspendLayout();
            this.gbOrganism.SuspendLayout();
            this.panelOrgDb.SuspendLayout();
            this.tpgParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinReqGOTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPValueCutoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlPars)).BeginInit();
            this.SuspendLayout();
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Name = "bOK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tpgInput);
            this.tabControl.Controls.Add(this.tpgParameters);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tpgInput
            // 
            this.tpgInput.Controls.Add(this.clsbIncCompResults);
            this.tpgInput.Controls.Add(this.gbOrganism);
            this.tpgInput.Controls.Add(this.dataFrameFilterControl);
            this.tpgInput.Controls.Add(this.cmbIDType);
            this.tpgInput.Controls.Add(this.cmbIDCol);
            this.tpgInput.Controls.Add(this.lbIDType);
            this.tpgInput.Controls.Add(this.lbIncludedComparisons);
            this.tpgInput.Controls.Add(this.lbFilterGenes);
            this.tpgInput.Controls.Add(this.lbIDCol);
            resources.ApplyResources(this.tpgInput, "tpgInput");
            this.tpgInput.Name = "tpgInput";
            this.tpgInput.UseVisualStyleBackColor = true;
            // 
            // clsbIncCompResults
            // 
            this.clsbIncCompResults.FormattingEnabled = true;
            resources.ApplyResources(this.clsbIncCompResults, "clsbIncCompResults");
            this.clsbIncCompResults.Name = "clsbIncCompResults";
            // 
            // gbOrganism
            // 
            resources.ApplyResources(this.gbOrganism, "gbOrganism");
            this.gbOrganism.Controls.Add(this.panelOrgDb);
            this.gbOrganism.Controls.Add(this.lbCustomAnnotStatus);
            this.gbOrganism.Controls.Add(this.lbOrgDbStatus);
            this.gbOrganism.Controls.Add(this.fileDirectoryBar);
            this.gbOrganism.Controls.Add(this.rbCustomAnnot);
            this.gbOrganism.Controls.Add(this.rbOrgDb);
            this.gbOrganism.Name = "gbOrganism";
            this.gbOrganism.TabStop = false;
            // 
            // panelOrgDb
            // 
            this.panelOrgDb.Controls.Add(this.cmbOrgDbOntologySubset);
            this.panelOrgDb.Controls.Add(this.cmbOrgDb);
            this.panelOrgDb.Controls.Add(this.lbOrgDbOntologySubset);
            resources.ApplyResources(this.panelOrgDb, "panelOrgDb");
            this.panelOrgDb.Name = "panelOrgDb";
            // 
            // cmbOrgDbOntologySubset
            // 
            resources.ApplyResources(this.cmbOrgDbOntologySubset, "cmbOrgDbOntologySubset");
            this.cmbOrgDbOntologySubset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrgDbOntologySubset.FormattingEnabled = true;
            this.cmbOrgDbOntologySubset.Name = "cmbOrgDbOntologySubset";
            // 
            // cmbOrgDb
            // 
            resources.ApplyResources(this.cmbOrgDb, "cmbOrgDb");
            this.cmbOrgDb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrgDb.FormattingEnabled = true;
            this.cmbOrgDb.Name = "cmbOrgDb";
            // 
            // lbOrgDbOntologySubset
            // 
            resources.ApplyResources(this.lbOrgDbOntologySubset, "lbOrgDbOntologySubset");
            this.lbOrgDbOntologySubset.Name = "lbOrgDbOntologySubset";
            // 
            // lbCustomAnnotStatus
            // 
            resources.ApplyResources(this.lbCustomAnnotStatus, "lbCustomAnnotStatus");
            this.lbCustomAnnotStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbCustomAnnotStatus.Name = "lbCustomAnnotStatus";
            // 
            // lbOrgDbStatus
            // 
            resources.ApplyResources(this.lbOrgDbStatus, "lbOrgDbStatus");
            this.lbOrgDbStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbOrgDbStatus.Name = "lbOrgDbStatus";
            // 
            // fileDirectoryBar
            // 
            resources.ApplyResources(this.fileDirectoryBar, "fileDirectoryBar");
            this.fileDirectoryBar.ExtensionFilter = "";
            this.fileDirectoryBar.Name = "fileDirectoryBar";
            this.fileDirectoryBar.TextBoxChanged += new System.EventHandler(this.fileDirectoryBar_TextBoxChanged);
            // 
            // rbCustomAnnot
            // 
            resources.ApplyResources(this.rbCustomAnnot, "rbCustomAnnot");
            this.rbCustomAnnot.Checked = true;
            this.rbCustomAnnot.Name = "rbCustomAnnot";
            this.rbCustomAnnot.TabStop = true;
            this.rbCustomAnnot.UseVisualStyleBackColor = true;
            // 
            // rbOrgDb
            // 
            resources.ApplyResources(this.rbOrgDb, "rbOrgDb");
            this.rbOrgDb.Name = "rbOrgDb";
            this.rbOrgDb.UseVisualStyleBackColor = true;
            this.rbOrgDb.CheckedChanged += new System.EventHandler(this.rbOrgDb_CheckedChanged);
            // 
            // dataFrameFilterControl
            // 
            resources.ApplyResources(this.dataFrameFilterControl, "dataFrameFilterControl");
            this.dataFrameFilterControl.Name = "dataFrameFilterControl";
            this.dataFrameFilterControl.FiltersChanged += new System.EventHandler<bool>(this.dataFrameFilterControl_FiltersChanged);
            // 
            // cmbIDType
            // 
            resources.ApplyResources(this.cmbIDType, "cmbIDType");
            this.cmbIDType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIDType.FormattingEnabled = true;
            this.cmbIDType.Name = "cmbIDType";
            // 
            // cmbIDCol
            // 
            resources.ApplyResources(this.cmbIDCol, "cmbIDCol");
            this.cmbIDCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIDCol.FormattingEnabled = true;
            this.cmbIDCol.Name = "cmbIDCol";
            this.cmbIDCol.SelectedIndexChanged += new System.EventHandler(this.cmbIDCol_SelectedIndexChanged);
            // 
            // lbIDType
            // 
            resources.ApplyResources(this.lbIDType, "lbIDType");
            this.lbIDType.Name = "lbIDType";
            // 
            // lbIncludedComparisons
            // 
            resources.ApplyResources(this.lbIncludedComparisons, "lbIncludedComparisons");
            this.lbIncludedComparisons.Name = "lbIncludedComparisons";
            // 
            // lbFilterGenes
            // 
            resources.ApplyResources(this.lbFilterGenes, "lbFilterGenes");
            this.lbFilterGenes.Name = "lbFilterGenes";
            // 
            // lbIDCol
            // 
            resources.ApplyResources(this.lbIDCol, "lbIDCol");
            this.lbIDCol.Name = "lbIDCol";
            // 
            // tpgParameters
            // 
            this.tpgParameters.Controls.Add(this.chbGenPlotForRes);
            this.tpgParameters.Controls.Add(this.numMinReqGOTerm);
            this.tpgParameters.Controls.Add(this.numPValueCutoff);
            this.tpgParameters.Controls.Add(this.cmbIdGeneRefSet);
            this.tpgParameters.Controls.Add(this.cmbPValCorrect);
            this.tpgParameters.Controls.Add(this.cmbAlgorithm);
            this.tpgParameters.Controls.Add(this.cmbStatTest);
            this.tpgParameters.Controls.Add(this.lbMinReqGOTerm);
            this.tpgParameters.Controls.Add(this.lbPValueCutoff);
            this.tpgParameters.Controls.Add(this.lbIdGeneRefSet);
            this.tpgParameters.Controls.Add(this.lbPValCorrect);
            this.tpgParameters.Controls.Add(this.lbAlgorithm);
            this.tpgParameters.Controls.Add(this.label1);
            resources.ApplyResources(this.tpgParameters, "tpgParameters");
            this.tpgParameters.Name = "tpgParameters";
            this.tpgParameters.UseVisualStyleBackColor = true;
            // 
            // chbGenPlotForRes
            // 
            resources.ApplyResources(this.chbGenPlotForRes, "chbGenPlotForRes");
            this.chbGenPlotForRes.Name = "chbGenPlotForRes";
            this.chbGenPlotForRes.UseVisualStyleBackColor = true;
            // 
            // numMinReqGOTerm
            // 
            resources.ApplyResources(this.numMinReqGOTerm, "numMinReqGOTerm");
            this.numMinReqGOTerm.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numMinReqGOTerm.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMinReqGOTerm.Name = "numMinReqGOTerm";
            this.numMinReqGOTerm.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // numPValueCutoff
            // 
            resources.ApplyResources(this.numPValueCutoff, "numPValueCutoff");
            this.numPValueCutoff.DecimalPlaces = 2;
            this.numPValueCutoff.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numPValueCutoff.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPValueCutoff.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            393216});
            this.numPValueCutoff.Name = "numPValueCutoff";
            this.numPValueCutoff.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numPValueCutoff.ValueChanged += new System.EventHandler(this.numPValueCutoff_ValueChanged);
            // 
            // cmbIdGeneRefSet
            // 
            resources.ApplyResources(this.cmbIdGeneRefSet, "cmbIdGeneRefSet");
            this.cmbIdGeneRefSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdGeneRefSet.FormattingEnabled = true;
            this.cmbIdGeneRefSet.Name = "cmbIdGeneRefSet";
            // 
            // cmbPValCorrect
            // 
            resources.ApplyResources(this.cmbPValCorrect, "cmbPValCorrect");
            this.cmbPValCorrect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPValCorrect.FormattingEnabled = true;
            this.cmbPValCorrect.Name = "cmbPValCorrect";
            // 
            // cmbAlgorithm
            // 
            resources.ApplyResources(this.cmbAlgorithm, "cmbAlgorithm");
            this.cmbAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlgorithm.FormattingEnabled = true;
            this.cmbAlgorithm.Name = "cmbAlgorithm";
            // 
            // cmbStatTest
            // 
            resources.ApplyResources(this.cmbStatTest, "cmbStatTest");
            this.cmbStatTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatTest.FormattingEnabled = true;
            this.cmbStatTest.Name = "cmbStatTest";
            // 
            // lbMinReqGOTerm
            // 
            resources.ApplyResources(this.lbMinReqGOTerm, "lbMinReqGOTerm");
            this.lbMinReqGOTerm.Name = "lbMinReqGOTerm";
            // 
            // lbPValueCutoff
            // 
            resources.ApplyResources(this.lbPValueCutoff, "lbPValueCutoff");
            this.lbPValueCutoff.Name = "lbPValueCutoff";
            // 
            // lbIdGeneRefSet
            // 
            resources.ApplyResources(this.lbIdGeneRefSet, "lbIdGeneRefSet");
            this.lbIdGeneRefSet.Name = "lbIdGeneRefSet";
            // 
            // lbPValCorrect
            // 
            resources.ApplyResources(this.lbPValCorrect, "lbPValCorrect");
            this.lbPValCorrect.Name = "lbPValCorrect";
            // 
            // lbAlgorithm
            // 
            resources.ApplyResources(this.lbAlgorithm, "lbAlgorithm");
            this.lbAlgorithm.Name = "lbAlgorithm";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // docControlInput
            // 
            this.docControlInput.ContainerControl = this;
            this.docControlInput.ContainingTabPage = this.tpgInput;
            this.docControlInput.CustomID = "go-input";
            this.docControlInput.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlInput.DocumentPath = "refguide/goanalysis/go-input";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Column used to identify the genes used as input.";
            docLegend1.Height = 37;
            docLegend1.LabelBorderColor = System.Drawing.Color.White;
            docLegend1.Name = null;
            docLegend1.Title.English = "Identifiers column";
            docLegend1.Width = 224;
            docLegend1.X = 20;
            docLegend1.Y = 44;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Type of identifier used as input. Currently, only Gene Symbol and Accession ID " +
    "are available.";
            docLegend2.Height = 37;
            docLegend2.LabelBorderColor = System.Drawing.Color.White;
            docLegend2.Name = null;
            docLegend2.Title.English = "Identifier type";
            docLegend2.Width = 112;
            docLegend2.X = 252;
            docLegend2.Y = 44;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "One or more comparison results to peform the GO analysis";
            docLegend3.Height = 72;
            docLegend3.LabelBorderColor = System.Drawing.Color.White;
            docLegend3.Name = null;
            docLegend3.Title.English = "Included comparison results";
            docLegend3.Width = 344;
            docLegend3.X = 20;
            docLegend3.Y = 92;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Filters the genes to be used as input.";
            docLegend4.Height = 75;
            docLegend4.LabelBorderColor = System.Drawing.Color.White;
            docLegend4.Name = null;
            docLegend4.Redirect.Target = typeof(GEAP.Forms.Dialog.DiffExp.FilterColumnsDialog);
            docLegend4.Title.English = "Filter genes";
            docLegend4.Width = 344;
            docLegend4.X = 20;
            docLegend4.Y = 172;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Choose an organism from a predefined list of GO organism annotations.";
            docLegend5.Height = 17;
            docLegend5.LabelBorderColor = System.Drawing.Color.White;
            docLegend5.Name = null;
            docLegend5.Title.English = "Organism database option";
            docLegend5.Width = 116;
            docLegend5.X = 28;
            docLegend5.Y = 276;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = "List of available organisms. This list corresponds to the available organism pa" +
    "ckages in Bioconductor.";
            docLegend6.Height = 21;
            docLegend6.LabelBorderColor = System.Drawing.Color.White;
            docLegend6.Name = null;
            docLegend6.Title.English = "Selected organism";
            docLegend6.Width = 323;
            docLegend6.X = 28;
            docLegend6.Y = 300;
            docLegend7.AssociatedControl = null;
            docLegend7.Description.English = "Ontology subset to be taken into account. The options are Biological Process (BP" +
    "), Molecular Function (MF), and Cellular Component (CC).";
            docLegend7.Height = 21;
            docLegend7.LabelBorderColor = System.Drawing.Color.White;
            docLegend7.Name = null;
            docLegend7.Title.English = "Ontology subset";
            docLegend7.Width = 152;
            docLegend7.X = 199;
            docLegend7.Y = 329;
            docLegend8.AssociatedControl = null;
            docLegend8.Description.English = "Custom GO annotation used as input. It can be a GAF file available in the Gene Ont" +
    "ology Consortium.";
            docLegend8.Height = 41;
            docLegend8.LabelBorderColor = System.Drawing.Color.White;
            docLegend8.Name = null;
            docLegend8.Title.English = "Custom annotation";
            docLegend8.Width = 329;
            docLegend8.X = 28;
            docLegend8.Y = 364;
            docEmptyArea8.Height = 27;
            docEmptyArea8.Name = "Start";
            docEmptyArea8.Redirect.AppendContents = true;
            docEmptyArea8.Redirect.Target = typeof(GEAP.Forms.Dialog.GO.ResultsGOAnalysis);
            docEmptyArea8.Width = 80;
            docEmptyArea8.X = 104;
            docEmptyArea8.Y = 437;
            this.docControlInput.Elements.Add(docLegend1);
            this.docControlInput.Elements.Add(docLegend2);
            this.docControlInput.Elements.Add(docLegend3);
            this.docControlInput.Elements.Add(docLegend4);
            this.docControlInput.Elements.Add(docLegend5);
            this.docControlInput.Elements.Add(docLegend6);
            this.docControlInput.Elements.Add(docLegend7);
            this.docControlInput.Elements.Add(docLegend8);
            this.docControlInput.Elements.Add(docEmptyArea8);
            docReference5.Authors = "The Gene Ontology Consortium";
            docReference5.Publisher = "Nucleic Acids Research";
            docReference5.ReferenceID = "goconsortium";
            docReference5.Title = "The Gene Ontology Resource: 20 years and still GOing strong";
            docReference5.Url = "https://www.ncbi.nlm.nih.gov/pubmed/30395331";
            docReference5.Year = 2019;
            docReference6.Authors = "Adrian Alexa, Jorg Rahnenfuhrer";
            docReference6.Publisher = "Bioconductor";
            docReference6.ReferenceID = "topgo-pkg";
            docReference6.Title = "topGO: Enrichment Analysis for Gene Ontology";
            docReference6.Url = "https://bioconductor.org/packages/topGO/";
            docReference6.Year = 2020;
            this.docControlInput.References.Add(docReference5);
            this.docControlInput.References.Add(docReference6);
            this.docControlInput.Remarks.English = resources.GetString("resource.English");
            // 
            // docControlPars
            // 
            this.docControlPars.ContainerControl = this;
            this.docControlPars.ContainingTabPage = this.tpgParameters;
            this.docControlPars.CustomID = "go-pars";
            this.docControlPars.DefocusMargin = new System.Windows.Forms.Padding(3);
            this.docControlPars.DocumentPath = "refguide/goanalysis/go-input";
            docLegend9.AssociatedControl = null;
            docLegend9.Description.English = resources.GetString("resource.English1");
            docLegend9.Height = 37;
            docLegend9.LabelBorderColor = System.Drawing.Color.White;
            docLegend9.Name = null;
            docLegend9.Title.English = "Statistical test";
            docLegend9.Width = 344;
            docLegend9.X = 20;
            docLegend9.Y = 44;
            docLegend10.AssociatedControl = null;
            docLegend10.Description.English = resources.GetString("resource.English2");
            docLegend10.Height = 37;
            docLegend10.LabelBorderColor = System.Drawing.Color.White;
            docLegend10.Name = null;
            docLegend10.Title.English = "Algorithm for statistical test";
            docLegend10.Width = 344;
            docLegend10.X = 20;
            docLegend10.Y = 92;
            docLegend11.AssociatedControl = null;
            docLegend11.Description.English = resources.GetString("resource.English3");
            docLegend11.Height = 37;
            docLegend11.LabelBorderColor = System.Drawing.Color.White;
            docLegend11.Name = null;
            docLegend11.Title.English = "Multiple testing correction";
            docLegend11.Width = 344;
            docLegend11.X = 20;
            docLegend11.Y = 140;
            docLegend12.AssociatedControl = null;
            docLegend12.Description.English = "Maximum corrected p-value to consider significance.";
            docLegend12.Height = 32;
            docLegend12.LabelBorderColor = System.Drawing.Color.White;
            docLegend12.Name = null;
            docLegend12.Title.English = "Adjusted p-value cutoff";
            docLegend12.Width = 340;
            docLegend12.X = 22;
            docLegend12.Y = 190;
            docLegend13.AssociatedControl = null;
            docLegend13.Description.English = "Minimum required genes per GO to consider the GO entry significant for the curre" +
    "nt analysis.";
            docLegend13.Height = 32;
            docLegend13.LabelBorderColor = System.Drawing.Color.White;
            docLegend13.Name = null;
            docLegend13.Title.English = "Minimum required genes per GO term";
            docLegend13.Width = 340;
            docLegend13.X = 22;
            docLegend13.Y = 238;
            docLegend14.AssociatedControl = null;
            docLegend14.Description.English = "Choose between testing the genes against the selected genes or all genes in the " +
    "dataset.";
            docLegend14.Height = 37;
            docLegend14.LabelBorderColor = System.Drawing.Color.White;
            docLegend14.Name = null;
            docLegend14.Title.English = "Identifiers reference set";
            docLegend14.Width = 344;
            docLegend14.X = 20;
            docLegend14.Y = 284;
            docLegend15.AssociatedControl = null;
            docLegend15.Description.English = "Check this if rendered plots must be included in the result.";
            docLegend15.Height = 17;
            docLegend15.LabelBorderColor = System.Drawing.Color.White;
            docLegend15.Name = null;
            docLegend15.Title.English = "Generate plots for results";
            docLegend15.Width = 143;
            docLegend15.X = 20;
            docLegend15.Y = 332;
            this.docControlPars.Elements.Add(docLegend9);
            this.docControlPars.Elements.Add(docLegend10);
            this.docControlPars.Elements.Add(docLegend11);
            this.docControlPars.Elements.Add(docLegend12);
            this.docControlPars.Elements.Add(docLegend13);
            this.docControlPars.Elements.Add(docLegend14);
            this.docControlPars.Elements.Add(docLegend15);
            docReference7.Authors = "Adrian Alexa; Jorg Rahnenfuhrer";
            docReference7.Publisher = "Bioconductor";
            docReference7.ReferenceID = "topgo";
            docReference7.Title = "topGO: Enrichment Analysis for Gene Ontology";
            docReference7.Url = "https://bioconductor.org/packages/release/bioc/html/topGO.html";
            docReference7.Year = 2020;
            this.docControlPars.References.Add(docReference7);
            // 
            // GeneOntologyInputDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "GeneOntologyInputDialog";
            this.tabControl.ResumeLayout(false);
            this.tpgInput.ResumeLayout(false);
            this.tpgInput.PerformLayout();
            this.gbOrganism.ResumeLayout(false);
            this.gbOrganism.PerformLayout();
            this.panelOrgDb.ResumeLayout(false);
            this.panelOrgDb.PerformLayout();
            this.tpgParameters.ResumeLayout(false);
            this.tpgParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinReqGOTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPValueCutoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docControlPars)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
