/*
 * Extends the single-channel limma treatment dialog with dual-channel options. It replaces the
 * background-correction choices, appends three quantile normalisation methods and fills a list of
 * A/M matrix choices bound to a drop-down. OptionMA reads and writes that drop-down by option key,
 * not by display text. Each option pairs a key with a label from LanguageManaging.Eng, which is
 * given Portuguese and English text.
 */
using GeapSDK.Database.Tables;
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace GEAP.Forms.Dialog.RawTreatment
{
    public partial class TreatmentLimmaDual : TreatmentLimmaSingle
    {
        #region Fields
        /// <summary>
        /// Key is the option code returned by OptionMA; Value is the label shown in
        /// cmbSelectedMatrix.
        /// </summary>
        private BindingList<KeyValuePair<string, string>> _optionMAList;
        #endregion
        #region Constructors
        public TreatmentLimmaDual()
        {
            this.InitializeComponent();
            // The combo shows each entry's Value, while SelectedValue yields its Key.
            cmbSelectedMatrix.DataSource = _optionMAList;
            cmbSelectedMatrix.DisplayMember = "Value";
            cmbSelectedMatrix.ValueMember = "Key";
        }
        #endregion
        #region Properties
        public string OptionMA
        {
            // Falls back to the first option's key when nothing is selected; with an empty list
            // that key is null.
            get => (cmbSelectedMatrix.SelectedValue as string) ?? _optionMAList.FirstOrDefault().Key;
            // Matches case-insensitively, so "m" selects "M". An unknown key such as "x" finds the
            // default pair, whose null Key becomes an empty string.
            set => cmbSelectedMatrix.SelectedValue = _optionMAList.FirstOrDefault((KeyValuePair<string, string> opt) => opt.Key.Equals(value, StringComparison.OrdinalIgnoreCase)).Key ?? string.Empty;
        }
        #endregion
        #region Protected Instance Methods
        protected override void OnPopulatingLists()
        {
            base.OnPopulatingLists();
            // A new list is created on every call, so repeated calls do not accumulate A/M
            // entries.
            _optionMAList = new BindingList<KeyValuePair<string, string>>();
            // Cleared so that only none and normexp remain after the base options, whereas
            // _normalizeList below is appended to.
            this._bgCorrectList.Clear();
            this.AddToList(_bgCorrectList, new ValueTuple<string, string>[]
            {
                new ValueTuple<string, string>("none", LanguageManaging.Eng("Nenhum","None")),
                new ValueTuple<string, string>("normexp", LanguageManaging.Eng("Modelo de Convolução Normal+Exponencial (normexp)", "Normal+Exponential Convolution (normexp)"))
            });
            this.AddToList(_normalizeList, new ValueTuple<string, string>[]
            {
                new ValueTuple<string, string>("Aquantile", LanguageManaging.Eng("Quantis para proporções Log (Aquantile)", "Quantiles for Log ratios (Aquantile)")),
                new ValueTuple<string, string>("Gquantile", LanguageManaging.Eng("Quantis para iluminação verde (Gquantile)", "Quantiles for green luminescence (Gquantile)")),
                new ValueTuple<string, string>("Rquantile", LanguageManaging.Eng("Quantis para iluminação vermelha (Rquantile)", "Quantiles for red luminescence (Rquantile)"))
            });
            this.AddToList(_optionMAList, new ValueTuple<string, string>[]
            {
                new ValueTuple<string, string>("A", LanguageManaging.Eng("A (log₂ das médias de expressão)", "A (log₂ of mean expression)")),
                new ValueTuple<string, string>("M", LanguageManaging.Eng("M (log₂ das razões de expressão)", "M (log₂ of expression ratio)"))
            });
        }
        #endregion
    }
}
