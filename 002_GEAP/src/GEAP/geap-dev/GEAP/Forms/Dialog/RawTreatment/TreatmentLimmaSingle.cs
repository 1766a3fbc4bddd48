/*
 * Builds the options dialog for single-channel Limma raw-data treatment, where each of four
 * drop-downs is bound to a list of key/label pairs. The constructor fills the lists through the
 * overridable OnPopulatingLists and then binds them, so the string properties can read and write
 * the selected keys. The factory methods set those properties and mark the options as given, which
 * stops OnLoad from applying its default selections. The two SelectedIndexChanged handlers show
 * the NormExp and cyclic-loess choices only for the background or normalization entry at a fixed
 * list position.
 */
using GEAP.Classes.Base.Documentation;
using GEAP.Pages.Analyses;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static GeapSDK.Language.LanguageManaging;

namespace GEAP.Forms.Dialog.RawTreatment
{
    /// <summary>
    /// Treatment form for Limma (single channel)
    /// </summary>
    public partial class TreatmentLimmaSingle : DialogFormBase, IDocProvider
    {
        /// <summary>
        /// Options for background correction
        /// </summary>
        protected BindingList<KeyValuePair<string, string>> _bgCorrectList;

        /// <summary>
        /// Options for normalization
        /// </summary>
        protected BindingList<KeyValuePair<string, string>> _normalizeList;

        /// <summary>
        /// Options for normexp convolution model
        /// </summary>
        protected BindingList<KeyValuePair<string, string>> _normExpList;

        /// <summary>
        /// Options for cyclic lowless normalization
        /// </summary>
        protected BindingList<KeyValuePair<string, string>> _cyclicList;

        /// <summary>
        /// Whether options were given when the dialog was created
        /// </summary>
        private bool _optionsGiven;

        /// <summary>
        /// Background correction method
        /// </summary>
        public virtual string BgCorrection
        {
            get
            {
                // Returns the selected key, or the first key in the list when nothing yields a
                // string; an empty list gives null.
                return (cmbBgCorrect.SelectedValue as string) ?? _bgCorrectList.FirstOrDefault().Key;
            }
            set
            {
                // Matching ignores case, so "NormExp" selects the "normexp" entry; a value that
                // matches no key is passed on as an empty string.
                cmbBgCorrect.SelectedValue = _bgCorrectList.FirstOrDefault(opt => opt.Key.Equals(value, StringComparison.InvariantCultureIgnoreCase)).Key ?? string.Empty;
            }
        }

        /// <summary>
        /// Normalization method
        /// </summary>
        public virtual string NormMethod
        {
            get
            {
                return (cmbNorm.SelectedValue as string) ?? _normalizeList.FirstOrDefault().Key;
            }
            set
            {
                cmbNorm.SelectedValue = _normalizeList.FirstOrDefault(opt => opt.Key.Equals(value, StringComparison.InvariantCultureIgnoreCase)).Key ?? string.Empty;
            }
        }

        /// <summary>
        /// NormExp convolution method
        /// </summary>
        public string NormExpMethod
        {
            get
            {
                return (cmbNormExp.SelectedValue as string) ?? _normExpList.FirstOrDefault().Key;
            }
            set
            {
                cmbNormExp.SelectedValue = _normExpList.FirstOrDefault(opt => opt.Key.Equals(value, StringComparison.InvariantCultureIgnoreCase)).Key ?? string.Empty;
            }
        }

        /// <summary>
        /// Cyclic Lowless normalization method
        /// </summary>
        public string CyLoessMethod
        {
            get
            {
                return (cmbCyclic.SelectedValue as string) ?? _cyclicList.FirstOrDefault().Key;
            }
            set
            {
                cmbCyclic.SelectedValue = _cyclicList.FirstOrDefault(opt => opt.Key.Equals(value, StringComparison.InvariantCultureIgnoreCase)).Key ?? string.Empty;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TreatmentLimmaSingle() : base()
        {
            InitializeComponent();
            _bgCorrectList = new BindingList<KeyValuePair<string, string>>();
            _normalizeList = new BindingList<KeyValuePair<string, string>>();
            _normExpList = new BindingList<KeyValuePair<string, string>>();
            _cyclicList = new BindingList<KeyValuePair<string, string>>();
            // Lists are filled before they become DataSource, so an override of OnPopulatingLists
            // sees empty lists and the combo boxes receive complete ones.
            OnPopulatingLists();
            cmbBgCorrect.DataSource = _bgCorrectList;
            cmbNorm.DataSource = _normalizeList;
            cmbNormExp.DataSource = _normExpList;
            cmbCyclic.DataSource = _cyclicList;
            cmbBgCorrect.DisplayMember = cmbNorm.DisplayMember = cmbNormExp.DisplayMember = cmbCyclic.DisplayMember = "Value";
            // Key is the stored value and Value is the shown label; the property getters rely on
            // SelectedValue being the key string.
            cmbBgCorrect.ValueMember = cmbNorm.ValueMember = cmbNormExp.ValueMember = cmbCyclic.ValueMember = "Key";
        }

        /// <summary>
        /// Initiate dialog
        /// </summary>
        public static TreatmentLimmaSingle CreateDialog(string bgCorrect, string norm, string normExp, string cycLoess)
        {
            // The object initializer runs after the constructor, so the setters already search the
            // populated, bound lists.
            var dialog = new TreatmentLimmaSingle()
            {
                BgCorrection = bgCorrect,
                NormMethod = norm,
                NormExpMethod = normExp,
                CyLoessMethod= cycLoess
            };
            // Tells OnLoad to keep these selections instead of replacing them with its defaults.
            dialog._optionsGiven = true;
            dialog.bStartTreat.Text = "OK";
            // Eng is given Portuguese text first and English text second, as in every call in this
            // class.
            dialog.Text = Eng("Tratamento Estatístico de Arranjos", "Statistical Treatment Between Arrays");
            return dialog;
        }

        /// <summary>
        /// Initiate dialog to treat matrix
        /// </summary>
        public static TreatmentLimmaSingle CreateDialogForMatrix()
        {
            // Defaults: no background correction, quantile normalization, saddle NormExp and fast
            // cyclic loess.
            return CreateDialogForMatrix("none", "quantile", "saddle", "fast");
        }

        /// <summary>
        /// Initiate dialog to treat matrix
        /// </summary>
        public static TreatmentLimmaSingle CreateDialogForMatrix(string bgCorrect, string norm, string normExp, string cycLoess)
        {
            var dialog = CreateDialog(bgCorrect, norm, normExp, cycLoess);
            // The background list is cut down to two entries after CreateDialog has already
            // selected bgCorrect in the full list, and clearing the bound list drops that
            // selection.
            dialog._bgCorrectList.Clear();
            dialog.AddToList(dialog._bgCorrectList, ("none", Eng("Nenhum", "None")),
                ("normexp", Eng("Modelo de Convolução Normal+Exponencial (normexp)", "Normal+Exponential Convolution (normexp)")));
            // Reselects within the reduced list; for example "normexp" lands at index 1 and shows
            // the NormExp controls, while "subtract" no longer matches and becomes an empty
            // string.
            dialog.BgCorrection = bgCorrect;
            return dialog;
        }

        /// <summary>
        /// Called when lists are populated
        /// </summary>
        protected virtual void OnPopulatingLists()
        {
            // Entry order matters: the handlers test positions, so "normexp" must stay at index 1
            // here and in any override.
            AddToList(_bgCorrectList, ("auto", Eng("Automático", "Automatic")),
                ("normexp", Eng("Modelo de Convolução Normal+Exponencial (normexp)", "Normal+Exponential Convolution (normexp)")),
                ("subtract", Eng("Subtrair com o Fundo (subtract)", "Subtract with Background (subtract)")),
                ("half", Eng("Diferença do Fundo Maior ou Igual a 0.5 (half)", "Background Difference Greater or Equal than 0.5 (half)")),
                ("minimum", Eng("Diferença do Fundo Corrigida em Mínimo Positivo (minimum)", "Background Difference Corrected to Positive Minimum (minimum)")),
                ("movingmin", Eng("Mínimo de Fundo Entre Vizinhos (movingmin)", "Minimum Background between Neighborhood (movingmin)")),
                ("edwards", Eng("Edwards (edwards)", "Edwards")),
                ("none", Eng("Nenhum", "None")));
            // "cyclicloess" must stay at index 2 for cmbExpressoNorm_SelectedIndexChanged, and
            // OnLoad picks index 1 ("quantile") as the default.
            AddToList(_normalizeList, ("scale", Eng("Escala (scale)", "Scale")),
                ("quantile", Eng("Quantis (quantile)", "Quantiles")),
                ("cyclicloess", Eng("Regressão Polinomial Local Cíclica (cyclicloess)", "Cyclic Lowless")),
                ("none", Eng("Nenhuma", "None")));
            AddToList(_normExpList, ("saddle", "Saddle"),
                ("mle", "MLE"),
                ("rma", "RMA"),
                ("rma75", "RMA75"));
            AddToList(_cyclicList, ("fast", Eng("Rápido (fast)", "Fast")),
                ("affy", "Affymetrix (affy)"),
                ("pairs", Eng("Pares (pairs)", "Pairs")));
        }

        /// <summary>
        /// Helper
        /// </summary>
        protected void AddToList(BindingList<KeyValuePair<string, string>> list, params (string, string)[] entries)
        {
            // Entries are appended in the given order with no duplicate check; the property
            // setters pick the first matching key.
            foreach ((string key, string val) in entries)
            {
                list.Add(new KeyValuePair<string, string>(key, val));
            }
        }

        /// <summary>
        /// Load options
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Runs the base load first, then applies defaults only when no factory method supplied
            // options.
            base.OnLoad(e);
            if (_optionsGiven)
            {
                return;
            }
            cmbBgCorrect.SelectedItem = _bgCorrectList.FirstOrDefault();
            // Skip(1) picks the second entry, quantile with the built-in list; a list with fewer
            // than two entries gives a default pair with a null key.
            cmbNorm.SelectedItem = _normalizeList.Skip(1).FirstOrDefault();
            cmbNormExp.SelectedItem = _normExpList.FirstOrDefault();
            cmbCyclic.SelectedItem = _cyclicList.FirstOrDefault();
        }

        /// <summary>
        /// Changed background correction method
        /// </summary>
        private void cmbExpressoBgCorrect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is "normexp" in both the full and the reduced background list, so the
            // NormExp choice shows only for that method.
            lbNormExp.Visible = cmbNormExp.Visible = cmbBgCorrect.SelectedIndex == 1;
        }

        /// <summary>
        /// Changed normalization method
        /// </summary>
        private void cmbExpressoNorm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is "cyclicloess" in the built-in list, so the cyclic-loess choice shows only
            // when that normalization is selected.
            lbCyclic.Visible = cmbCyclic.Visible = cmbNorm.SelectedIndex == 2;
        }

        #region IDocProvider

        /// <inheritdoc/>
        public DocControl PrimaryDocumentation
        {
            get
            {
                // Returns the documentation control created by InitializeComponent, holding the
                // five legends placed over this dialog.
                return docControlDlg;
            }
        }

        /// <inheritdoc/>
        public IEnumerable<DocControl> GetDocumentations()
        {
            // Yields exactly one control, the same one PrimaryDocumentation returns.
            yield return PrimaryDocumentation;
        }

        #endregion
    }
}
