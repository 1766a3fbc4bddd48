using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Forms.Dialog;
using GEAP.Forms.Dialog.DiffExp;
using GEAP.Properties;

namespace GEAP.Controls.Features
{
    /// <summary>
    /// Control para visualização dos filtros aplicados em
    /// <see cref="GEAP.Classes.Base.DataFrames.DataFrame"/> de uma
    /// lista de <see cref="ComparisonResult"/>.
    /// </summary>
    public class DataFrameFilterControl : UserControl
    {
        #region [ CONSTANTS ]
        //

        /// <summary>
        /// Nome da coluna que representa fold-changes (logFC) em <see cref="ComparisonResult"/>.
        /// </summary>
        private const string LOGFCFILTERNAME = "logFC";

        /// <summary>
        /// Nome da coluna que representa o valor-P corrigido (adj.P.Val) em <see cref="ComparisonResult"/>.
        /// </summary>
        private const string ADJPVALFILTERNAME = "adj.P.Val";

        /// <summary>
        /// Nome da coluna que representa o valor-P (P.Value) em <see cref="ComparisonResult"/>.
        /// </summary>
        private const string PVALFILTERNAME = "P.Value";

        //
        #endregion
        #region [ FIELDS ]
        //

        /// <summary>
        /// Reflete se fold-changes (logFC) estão sendo filtrados.
        /// </summary>
        private bool _filterFC;

        /// <summary>
        /// Reflete se valores-P (P.Value) ou o valor-P corrigido estão sendo filtrados.
        /// </summary>
        private bool _filterPVal;

        /// <summary>
        /// Reflete se o valor-P especificado é maior que o filtro, ou menor.
        /// </summary>
        private bool _isPValGreater;

        /// <summary>
        /// Filtros que estão sendo aplicados a <see cref="ComparisonResult.ResultsData"/>.
        /// </summary>
        private List<DataFilterAttribute> _attributeFilters;

        /// <summary>
        /// Filtros que estão sendo aplicados a <see cref="ComparisonResult.ResultsData"/>.
        /// </summary>
        private List<DataFilterValue> _valueFilters;

        /// <summary>
        /// Filtros especiais que estão na lista de filtros aplicados.
        /// </summary>
        private readonly HashSet<DataFilterValue> _specialFilters;

        /// <summary>
        /// Current displayed comparison result.
        /// </summary>
        private ComparisonResult _currentCompResult;

        /// <summary>
        /// Every result in this collection gets the filters that bFilters_Click builds, not only
        /// the displayed one.
        /// </summary>
        private GEAP.Classes.Base.Data.DB.Entries.Projects.DiffExpResultCollection _compResults;
        //
        #endregion
        #region [ PROPERTIES ]
        //

        /// <summary>
        /// Comparison result currently displayed.
        /// </summary>
        [Browsable(false)]
        internal ComparisonResult CurrentComparisonResult
        {
            set
            {
                _currentCompResult = value;
            }
        }

        /// <summary>
        /// Collection of all comparison results. One ComparisonResult might be assigned into <see cref="CurrentComparisonResult"/>.
        /// </summary>
        [Browsable(false)]
        internal Classes.Base.Data.DB.Entries.Projects.DiffExpResultCollection ComparisonResults
        {
            set
            {
                // The current result is set before the filters are copied. The filter setters call
                // UpdateCurrentFilters, which reads _currentCompResult to find the logFC and
                // p-value columns.
                _compResults = value;
                if (_currentCompResult == null)
                {
                    _currentCompResult = value?.FirstOrDefault();
                }

                // When the collection has no filters, the control keeps the filter lists it
                // already holds.
                if (_compResults != null && _compResults.HasFilters)
                {
                    AttributeFilters = _compResults.AttributeFilters.ToList();
                    ValueFilters = _compResults.ValueFilters.ToList();
                }
            }
        }

        /// <summary>
        /// Lista dos filtros de atributos aplicados no control. Se for nulo, tenta
        /// recuperar de <see cref="_compResults"/>.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<DataFilterAttribute> AttributeFilters
        {
            get { return _attributeFilters ?? _compResults.AttributeFilters; }

            internal set
            {
                _attributeFilters = value.ToList();

                // This adds rows to the list box without clearing it.
                UpdateCurrentFilters(_attributeFilters);
            }
        }

        /// <summary>
        /// Lista dos filtros de valores aplicados no control. Se for nulo, tenta
        /// recuperar de <see cref="_compResults"/>.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<DataFilterValue> ValueFilters
        {
            get { return _valueFilters ?? _compResults.ValueFilters; }

            internal set
            {
                _valueFilters = value.ToList();
                // Special filters must be members of the current value list, otherwise the Except
                // in bFilters_Click would test against stale entries.
                _specialFilters.Clear();

                UpdateCurrentFilters(_valueFilters);
            }
        }

        //
        #endregion
        #region [ FIELDS ]
        //

        private bool _isFCAbsolute = true;

        /// <summary>
        /// The defaults (|logFC| &gt; 1, corrected p &lt; 0.05) are what the dialog shows the first
        /// time it opens.
        /// </summary>
        private bool _isFCGreater = true;

        private bool _isPValCorrected = true;

        private float _valuePVal = 0.05f;

        private float _valueFC = 1f;

        //
        #endregion
        #region [ EVENTS ]
        //

        /// <summary>
        /// Aciona quando os filtros são mudados. Indica se o filtro foi aplicado ou removido.
        /// </summary>
        public event EventHandler<bool> FiltersChanged = (b, c) => { };

        //
        #endregion
        #region [ CONSTRUCTORS ]
        //

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public DataFrameFilterControl()
        {
            _valueFilters = new List<DataFilterValue>();
            _attributeFilters = new List<DataFilterAttribute>();
            _specialFilters = new HashSet<DataFilterValue>();
            InitializeComponent();
        }

        //
        #endregion
        #region [ EVENTHANDLERS ]
        //

        public void UpdateCurrentFilters()
        {
            // Rebuilds the list with value filters listed before attribute filters. Special
            // filters are re-identified only while their flags are still false.
            lsbFilters.BeginUpdate();
            lsbFilters.Items.Clear();

            _specialFilters.Clear();
            UpdateCurrentFilters(ValueFilters);
            UpdateCurrentFilters(AttributeFilters);

            lsbFilters.EndUpdate();
        }

        /// <summary>
        /// Atualiza a listbox de filtros com nova lista de filtros.
        /// </summary>
        /// <param name="filters">Filtros aplicados.</param>
        protected void UpdateCurrentFilters(IEnumerable<DataFilter> filters)
        {
            if (filters != null)
            {
                // -1 marks a column that is absent from the displayed table.
                int colLogFC = -1;
                int colPVal = -1;

                // Apenas faça checagem se a tabela em display tem colunas de logFC e colunas de pvalue.
                var diffExpRanges = new[] { DataFilterValueType.GreaterThan, DataFilterValueType.LessThan };
                // Column lookup runs only while at least one special filter is still unidentified.
                // Once both flags are set, the -1 indexes are never compared.
                if (!_filterFC || !_filterPVal)
                {
                    DataFrame df = _currentCompResult?.ResultsData;
                    if (df != null)
                    {
                        if (df.ColumnNames.Contains(LOGFCFILTERNAME))
                        {
                            colLogFC = df.GetColumnIndex(LOGFCFILTERNAME);
                        }

                        // adj.P.Val takes precedence over P.Value, so only one p-value column is
                        // ever recognised.
                        if (df.ColumnNames.Contains(ADJPVALFILTERNAME))
                        {
                            colPVal = df.GetColumnIndex(ADJPVALFILTERNAME);
                        }
                        else if (df.ColumnNames.Contains(PVALFILTERNAME))
                        {
                            colPVal = df.GetColumnIndex(PVALFILTERNAME);
                        }
                    }
                }

                // Identifica os filtros especiais de valor-P e logFC e mostra todos os filtros na lista
                foreach (var filter in filters)
                {
                    // Only the first matching filter of each kind becomes special, because the
                    // flag stays true after the first hit.
                    if (!_filterFC && filter.ColumnIndex == colLogFC)
                    {
                        // Only GreaterThan/LessThan filters count as special. Other filter types
                        // on the same column are listed as ordinary filters.
                        if (filter is DataFilterValue diffExpLogFC && diffExpRanges.Contains(diffExpLogFC.FilterType))
                        {
                            _filterFC = true;
                            _isFCAbsolute = diffExpLogFC.CheckAbsolute;
                            _isFCGreater = diffExpLogFC.FilterType == DataFilterValueType.GreaterThan;
                            _specialFilters.Add(diffExpLogFC);
                        }
                    }

                    if (!_filterPVal && filter.ColumnIndex == colPVal)
                    {
                        if (filter is DataFilterValue diffExpPVal && diffExpRanges.Contains(diffExpPVal.FilterType))
                        {
                            _filterPVal = true;
                            // For p-value filters the CheckAbsolute slot carries the "corrected"
                            // flag, the same way bFilters_Click builds them.
                            _isPValCorrected = diffExpPVal.CheckAbsolute;
                            _isPValGreater = diffExpPVal.FilterType == DataFilterValueType.GreaterThan;
                            _specialFilters.Add(diffExpPVal);
                        }
                    }

                    lsbFilters.Items.Add(filter.FilterText);
                }
            }
        }

        /// <summary>
        /// Abre o <see cref="FilterColumnsDialog"/> para aplicar filtragem de dados.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bFilters_Click(object sender, EventArgs e)
        {
            // Nothing to filter while no result with data is displayed.
            if (_currentCompResult?.ResultsData == null)
            {
                return;
            }

            DataFrame resData = _currentCompResult.ResultsData;
            var vals = resData.ColumnNames.Select(cn => (cn, resData.GetColumnIndex(cn), resData.ValueColNames.Contains(cn)));
            // Special filters are left out of the list given to the dialog because their state
            // goes in through the FC/p-value flags and values. They are rebuilt after OK, so
            // passing them would duplicate them.
            using (FilterColumnsDialog filtDlg = new FilterColumnsDialog(vals, 
                ValueFilters.Except(_specialFilters), AttributeFilters,
                _filterFC, _isFCAbsolute, _filterPVal, _isFCGreater, _isPValGreater, _isPValCorrected, _valueFC, _valuePVal))
            {
                if (filtDlg.ShowDialog() == DialogResult.OK)
                {
                    // Dialog state is taken over only when the user confirms with OK.
                    _filterFC = filtDlg.FilterFC;
                    _filterPVal = filtDlg.FilterPVal;
                    _isFCGreater = filtDlg.IsFCGreaterThan;
                    _isFCAbsolute = filtDlg.IsFCAbsolute;
                    _isPValGreater = filtDlg.IsPValGreaterThan;
                    _isPValCorrected = filtDlg.IsPValCorrected;

                    _valueFC = filtDlg.ValueFC;
                    _valuePVal = filtDlg.ValuePVal;

                    _valueFilters = filtDlg.GetValueFilters().ToList();
                    _attributeFilters = filtDlg.GetAttributeFilters().ToList();

                    _specialFilters.Clear();

                    // Every result's plots are redrawn at these fixed bounds.
                    Rectangle plotBounds = new Rectangle(0, 0, 364, 284);
                    using (WaitWindow waitDlg = new WaitWindow())
                    {
                        DataFrame df = _currentCompResult.ResultsData;

                        // Aplica filtros de p-value e FC apenas se estiverem ativos
                        // e se a tabela possui as colunas de FC e de pvalue.
                        if (_filterPVal)
                        {
                            // No p-value filter is added when the table lacks both p-value
                            // columns, even though _filterPVal stays true.
                            if (df.ValueColNames.Contains(PVALFILTERNAME) || df.ValueColNames.Contains(ADJPVALFILTERNAME))
                            {
                                // If "corrected" was chosen but the table has no adj.P.Val column,
                                // this falls back to the raw P.Value column.
                                _isPValCorrected &= df.ValueColNames.Contains(ADJPVALFILTERNAME);
                                // Both special filters are inserted at index 0, and logFC goes in
                                // after p-value. The final order is logFC, then p-value, then the
                                // dialog's own filters.
                                _valueFilters.Insert(0, new DataFilterValue(_valuePVal,
                                    _isPValCorrected ? df.GetColumnIndex(ADJPVALFILTERNAME) : df.GetColumnIndex(PVALFILTERNAME),
                                    _isPValGreater ? DataFilterValueType.GreaterThan : DataFilterValueType.LessThan,
                                    _isPValCorrected, andLogic: true));
                                // Setting FilterText here makes the list show "P-Value < 0.05"
                                // instead of a generic description.
                                _valueFilters[0].FilterText = GetFilterTextPVal(_valueFilters[0]);
                                _specialFilters.Add(_valueFilters[0]);
                            }
                        }

                        if (_filterFC)
                        {
                            if (df.ValueColNames.Contains(LOGFCFILTERNAME))
                            {
                                _valueFilters.Insert(0, new DataFilterValue(_valueFC,
                                    df.GetColumnIndex(LOGFCFILTERNAME),
                                    _isFCGreater ? DataFilterValueType.GreaterThan : DataFilterValueType.LessThan,
                                    _isFCAbsolute, true));
                                _valueFilters[0].FilterText = GetFilterTextLogFC(_valueFilters[0]);
                                _specialFilters.Add(_valueFilters[0]);
                            }
                        }

                        waitDlg.AddWork(args =>
                        {
                            // Column indexes were taken from the displayed result's frame, so
                            // every result in the collection is expected to share that column
                            // layout.
                            foreach (ComparisonResult compResult in _compResults)
                            {
                                df = compResult.ResultsData;

                                // Aplica os novos filtros de valor + de texto em todos os DataFrames.
                                df.SetFilters(_valueFilters.Cast<DataFilter>().Concat(_attributeFilters));

                                // Recalcula níveis de expressão e protótipos. Atualiza max/min.
                                compResult.GetExpressionLevels(true, out var _, out var _, out var _);

                                // Sincroniza a disposição de grids +  Atualiza os plots.
                                compResult.PlotDisplayData.TransferRenderIndexesFrom(df);
                                compResult.UpdatePlots(plotBounds);
                            }

                            // The summary table is refreshed once, after every result has been
                            // refiltered.
                            _compResults.UpdateSummaryTable();
                            // OK is what makes the list refresh and the event fire below.
                            return DialogResult.OK;
                        }, false);

                        // The list and the event are updated only when the work returns OK.
                        if (waitDlg.ShowDialog() == DialogResult.OK)
                        {
                            lsbFilters.Items.Clear();
                            // The group box is enabled only while at least one filter exists.
                            gbFilters.Enabled = _valueFilters.Count + _attributeFilters.Count() > 0;

                            // Both flags are already set, so these calls only list the filters and
                            // keep the special entries added above.
                            UpdateCurrentFilters(_valueFilters);
                            UpdateCurrentFilters(_attributeFilters);
                            // True means filters were applied.
                            FiltersChanged(this, true);
                        }

                        return;
                    }
                }
            }
        }

        #region [ UI Elements ]

        /// <summary>
        /// Obtém o texto de apresentação de um filtro de valor-P.
        /// </summary>
        /// <param name="filterPVal"></param>
        /// <returns></returns>
        internal static string GetFilterTextPVal(DataFilterValue filterPVal)
        {
            bool pvalIsCorr = filterPVal.CheckAbsolute;
            bool isGreater = filterPVal.FilterType == DataFilterValueType.GreaterThan;
            double pvalValue = filterPVal.Evaluator;
            string text = GeapSDK.Language.LanguageManaging.Eng("Valor-p" + (pvalIsCorr ? " corrigido" : ""),
                                                                (pvalIsCorr ? "Corrected " : "") + "P-Value");

            // Four decimals, then trailing zeros and the dot are trimmed. 0.05 gives "0.0500",
            // shown as "0.05"; 1 gives "1"; values under 0.00005 show as "0".
            return text + (isGreater ? " > " : " < ") + string.Format("{0:0.0000}", pvalValue).TrimEnd('0').TrimEnd('.');
        }

        /// <summary>
        /// Obtém o texto de apresentação de um filtro logFC.
        /// </summary>
        /// <param name="filterFC"></param>
        /// <returns></returns>
        internal static string GetFilterTextLogFC(DataFilterValue filterFC)
        {
            bool logFCIsAbs = filterFC.CheckAbsolute;
            double logFCValue = filterFC.Evaluator;
            bool isGreater = filterFC.FilterType == DataFilterValueType.GreaterThan;

            // Three decimals, trimmed the same way. 1 gives "logFC (Abs) > 1" and 1.5 gives "1.5".
            return LOGFCFILTERNAME + (logFCIsAbs ? " (Abs)" : "") + (isGreater ? " > " : " < ") + string.Format("{0:0.000}", logFCValue).TrimEnd('0').TrimEnd('.');
        }

        #region [ Designer ]
        //

        private IContainer components;

        private GroupBox gbFilters;

        private ListBox lsbFilters;

        private Button bFilters;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataFrameFilterControl));
            gbFilters = new GroupBox();
            lsbFilters = new ListBox();
            bFilters = new Button();
            gbFilters.SuspendLayout();
            SuspendLayout();
            // 
            // gbFilters
            // 
            resources.ApplyResources(gbFilters, "gbFilters");
            gbFilters.Controls.Add(lsbFilters);
            gbFilters.Name = "gbFilters";
            gbFilters.TabStop = false;
            // 
            // lsbFilters
            // 
            resources.ApplyResources(lsbFilters, "lsbFilters");
            lsbFilters.BorderStyle = BorderStyle.None;
            lsbFilters.FormattingEnabled = true;
            lsbFilters.Name = "lsbFilters";
            lsbFilters.SelectionMode = SelectionMode.None;
            // 
            // bFilters
            // 
            resources.ApplyResources(bFilters, "bFilters");
            bFilters.Image = Resources.filter;
            bFilters.Name = "bFilters";
            bFilters.UseVisualStyleBackColor = true;
            bFilters.Click += new EventHandler(bFilters_Click);
            // 
            // DataFrameFilterControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gbFilters);
            Controls.Add(bFilters);
            Name = "DataFrameFilterControl";
            gbFilters.ResumeLayout(false);
            ResumeLayout(false);
        }

        //
        #endregion
        #endregion
        //
        #endregion
    }
}
