/*
 * Helpers for the comparison pages. They build a deferred loading step that pulls platform
 * annotation columns from R into every comparison result. They fill a small sample-info grid and
 * draw pie and stacked charts of over- and under-expressed counts. They also build a "view as"
 * menu whose items relabel the session samples from the experiment's sample info and then refresh
 * the bound controls, and they apply the default p-value and logFC filters from the settings. The
 * menu items and their click handler share one regex and the tag format built in
 * SamplesInfo_Options_Initialize, so that method must run before any item is clicked.
 */
using GeapSDK.Language;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Enums.DiffExp;
using GeapSDK.Classes.Controls;
using GeapUI.Charts.DataCharts;
using GeapCommon.Text;
using GEAP.Forms.Dialog;
using GEAP.Controls.Features;
using GEAP.Classes.Base.DataFrames;
using static System.Windows.Forms.DialogResult;
using GeapCommon.Extensions;
using System.Windows.Forms;

namespace GEAP.Pages.Comparisons
{
    internal static class ComparisonMethods
    {
        #region MVVM MEthods
        /// <summary>
        /// Nothing runs here. The returned function captures the three sequences and enumerates
        /// them only when the loading window invokes it.
        /// </summary>
        public static Func<LoadingWindow.ProcessArgs, DialogResult> GetPlatformColumnsAppendMethod(IEnumerable<ComparisonResult> results, AnalysisSession session, IEnumerable<string> gplColumns)
        {
            return (args) => {
                #region Platform matrix Info
                // With no requested platform columns the step returns OK at once, without
                // reporting progress or calling R.
                if (!gplColumns.Any())
                    return OK;

                void fillPlatformCols()
                {
                    DataFrame platformDataFrame = new DataFrame();

                    // The columns are extracted once, using the ID of the first result only, and
                    // that one frame is then shared with every result. For this reason results
                    // must not be empty when the step runs.
                    var platformColumnsDF = RMachinery.RCommands.ESetExtractMatchingPlatformCols(results.First().ID, session.R_PlatformMatrix_Name, gplColumns.ToArray());
                    platformDataFrame.AppendData(platformColumnsDF, true);

                    // A null or empty candidate means no symbol column was found, so the display
                    // names of the results stay unchanged.
                    var symbolColName = Comparison.GetCandidateNameForSymbolsColumn(gplColumns);

                    bool hasSymbols = !string.IsNullOrEmpty(symbolColName);

                    // Share the new attributes to the Comparison Results
                    foreach (var compResult in results)
                    {
                        // Both the table data and the plot data receive the attributes, so the
                        // grid and the plot show the same annotation columns.
                        compResult.ResultsData.ShareAttributes(platformDataFrame, true);
                        compResult.PlotDisplayData.ShareAttributes(platformDataFrame, true);
                        if (hasSymbols)
                        {
                            compResult.ResultsData.SetColumnAsDisplayNames(symbolColName);
                            compResult.PlotDisplayData.SetColumnAsDisplayNames(symbolColName);
                        }
                    }
                }

                // Progress is reported at 90 before the extraction, which is the only work this
                // step performs.
                args.ReportWorkProgress(90, LanguageManaging.Eng("Gerando tabelas de atributos", "Building attribute tables"));

                fillPlatformCols();

                #endregion
                return OK;
            };
        }
        #endregion

        private const string CHRSINFOKEY = "!Sample_characteristics";
        private const string INDEXINFOKEY = "__INDEX__";

        /// <summary>
        /// Fills the one-column grid with a summary of the list box selection: a count for a
        /// multi-selection, details for one sample, or a grey prompt when nothing valid is
        /// selected.
        /// </summary>
        public static void SampleSelectedMethod(DataGridView dgSamplesInfo, GeapUI.Controls.BindingListBox lsb)
        {
            dgSamplesInfo.Rows.Clear();
            if (lsb.SelectedItems.Count > 1)
            {
                dgSamplesInfo.Rows.Add(string.Format(LanguageManaging.Eng("Múltiplas amostras ({0})", "Multiple samples ({0})"), lsb.SelectedItems.Count));
                // The single message row is stretched to the full client height and centred, so it
                // works as a placeholder.
                dgSamplesInfo.Rows[0].Height = dgSamplesInfo.ClientSize.Height;
                dgSamplesInfo.Rows[0].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            else
            {
                if (lsb.IndexExists(lsb.SelectedIndex))
                {
                    var type = lsb.ItemAt(lsb.SelectedIndex) as Sample;

                    // Everything from the first underscore onward is removed, so a column ID such
                    // as "S12_rep1" is shown as "S12".
                    dgSamplesInfo.Rows.Add(Regex.Replace(type.ColumnID, "_.*", ""));

                    // The concatenation is empty only when both Title and Series are null or
                    // empty. In that case the ID row is shown alone as a centred placeholder.
                    var notFound = type?.Title + type?.Series;

                    if (string.IsNullOrEmpty(notFound))
                    {
                        dgSamplesInfo.Rows[0].Height = dgSamplesInfo.ClientSize.Height;
                        dgSamplesInfo.Rows[0].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        // Otherwise the display name and the series are added as extra rows, each
                        // only when non-empty.
                        if (!string.IsNullOrEmpty(type.DisplayName)) dgSamplesInfo.Rows.Add($"{type.DisplayName}");
                        if (!string.IsNullOrEmpty(type.Series)) dgSamplesInfo.Rows.Add($"{type.Series}");
                    }
                }
                else
                {
                    dgSamplesInfo.Rows.Add(LanguageManaging.Eng("Selecione uma amostra", "Select a sample"));
                    dgSamplesInfo.Rows[0].Height = dgSamplesInfo.ClientSize.Height;
                    dgSamplesInfo.Rows[0].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgSamplesInfo.Rows[0].Cells[0].Style.ForeColor = Color.DarkGray;
                }
            }
        }

        /// <summary>
        /// Comparison IDs are the group ID of the same base name with a "geapComp_" prefix.
        /// </summary>
        public static string CreateComparisonID(string baseName)
        {
            return "geapComp_" + CreateGroupID(baseName);
        }
        public static string CreateGroupID(string baseName)
        {
            return NameIDComparer.GetDefaultID(baseName);
        }
        
        /// <summary>
        /// The over and under slices are always added, even when their counts are zero. The
        /// non-relevant count becomes a slice or only a legend entry, depending on the flags.
        /// </summary>
        internal static void UpdatePieChart(PieChart chart, ComparisonResult result, bool explicitLegends = true, bool showNonRelevants = false)
        {
            // With explicitLegends false the text is just the count, such as "12". Otherwise it
            // reads, in English, "Overexpressed Values: 12".
            string makeLegend(string ptBR, string eng, int count)
            {
                if (!explicitLegends)
                {
                    return $"{count}";
                }
                return $"{LanguageManaging.Eng(ptBR, eng)}: {count}";
            }

            // The chart is cleared before the null check, so a null result leaves an empty chart.
            chart.ClearData();

            if (result is null)
                return;

            chart.BeginUpdate();

            int o = result.CurrentOverexpressedCount;
            int u = result.CurrentUnderexpressedCount;
            int t = o + u;

            var overSlice = chart.AddSlice(o, Color.FromArgb(0xC0, 0, 0), makeLegend("Valores Super-Expressos", "Overexpressed Values", o));
            overSlice.TextColor = Color.FromArgb(0xFF, 0xDC, 0xDC);
            overSlice.BorderColor = Color.FromArgb(0x40, 0, 0);

            var underSlice = chart.AddSlice(u, Color.FromArgb(0, 0, 0xC0), makeLegend("Valores Sub-Expressos", "Under-expressed Values", u));
            underSlice.BorderColor = Color.Navy;

            // Example: ProbeCount 1000, o 30 and u 20 give t 50 and n 950.
            int n = result.ProbeCount - t;

            // When t is 0 the grey slice is drawn even if showNonRelevants is false. With
            // ProbeCount 1000 that is a single slice of 1000.
            if ((showNonRelevants && n > 0) || t == 0)
            {
                var sDiscarded = chart.AddSlice(n, Color.Gray, makeLegend("Sem relevância estatística", "No statistical relevance", n));
                sDiscarded.TextColor = Color.FromArgb(0x40, 0x40, 0x40);
                sDiscarded.BorderColor = Color.FromArgb(0x20, 0x20, 0x20);
            }
            else if (n > 0)
            {
                var lDiscarded = chart.AddLegend(makeLegend("Sem relevância estatística", "No statistical relevance", n), Color.Gray);
                lDiscarded.TextColor = Color.FromArgb(0x40, 0x40, 0x40);
                lDiscarded.BorderColor = Color.FromArgb(0x20, 0x20, 0x20);
                
            }

            // The total probe legend is always added, whichever branch ran.
            var totalLegend = chart.AddLegend(makeLegend("Nº total de sondas", "Total probe count", result.ProbeCount), Color.White);
            totalLegend.TextColor = Color.FromArgb(0x20, 0x20, 0x20);

            chart.EndUpdate();
        }

        /// <summary>
        /// The comparison type is taken from the collection. A null collection gives Single, and
        /// the full overload then only clears the chart.
        /// </summary>
        internal static void UpdateStackedChart(StackedChart chart, DiffExpResultCollection compResults, bool showNonRelevants = false) => UpdateStackedChart(chart, compResults, compResults?.ComparisonType ?? ComparisonType.Single, showNonRelevants);

        /// <summary>
        /// Replaces all Results, Series and Axis data in the chart.
        /// </summary>
        /// <param name="compResults"></param>
        /// <param name="compType"></param>
        /// <param name="showNonRelevants"></param>
        internal static void UpdateStackedChart(StackedChart chart, IEnumerable<ComparisonResult> compResults, ComparisonType compType, bool showNonRelevants = false)
        {
            // Clearing first means null or empty input leaves the chart empty instead of showing
            // stale series.
            chart.ClearData();

            if (compResults is null || !compResults.Any())
                return;

            chart.BeginUpdate();

            // Each series holds one value per result in enumeration order. The X labels below use
            // the same order, so position i in every array refers to the same result.
            var overSeries = chart.AddSeries(LanguageManaging.Eng("Valores Super-expressos", "Overexpressed Values"), Color.FromArgb(0xC0, 0, 0), compResults.Select(res => res.CurrentOverexpressedCount).ToArray());
            overSeries.TextColor = Color.FromArgb(0xFF, 0xDC, 0xDC);

            chart.AddSeries(LanguageManaging.Eng("Valores Sub-expressos", "Under-expressed Values"), Color.FromArgb(0, 0, 0xC0), compResults.Select(res => res.CurrentUnderexpressedCount).ToArray());

            // Per-result non-relevant counts. This series is added only when requested and when at
            // least one count is non-zero.
            var v = compResults.Select(res => res.ProbeCount - (res.CurrentOverexpressedCount + res.CurrentUnderexpressedCount)).ToArray();
            if (showNonRelevants)
            {
                if (v.Any(x => !x.IsZero()))
                {
                    chart.AddSeries(LanguageManaging.Eng("Sem relevância estatística", "No statistical relevance"), Color.Gray, v);
                }
            }

            // The total legend shows the largest ProbeCount among the results, not their sum.
            chart.AddLegend($"{LanguageManaging.Eng("Nº total de sondas", "Total probe count")}: {compResults.Max(r => r.ProbeCount)}", Color.White);

            chart.AddXLabels(compResults.Select(res => res.DisplayName).ToArray());

            // Multiple uses bars and Temporal uses stacked areas. Any other type leaves the
            // chart's current layer type unchanged.
            switch (compType)
            {
                case ComparisonType.Multiple:
                    chart.StackedLayerType = typeof(BarChartLayer);
                    break;
                case ComparisonType.Temporal:
                    chart.StackedLayerType = typeof(StackedAreaChartLayer);
                    break;
            }

            chart.EndUpdate();
        }
        
        /// <summary>
        /// Matches "name: value" on each line of a multi-line characteristics text. The name stops
        /// at the first colon, one optional whitespace character may follow, and the value may not
        /// contain a colon. "tissue: liver" gives ch "tissue" and val "liver", while "time: 10:30"
        /// does not match at all.
        /// </summary>
        static readonly Regex _sampleChPattern = new Regex(@"^(?<ch>[^\:\n\r]+?)\:(?:\s)?(?<val>[^\:\n\r]+?)$", RegexOptions.Multiline | RegexOptions.Compiled);

        /// <summary>
        /// The menu is populated only when the number of distinct sample accession IDs equals the
        /// number of SamplesInfo keys. Otherwise no items are added.
        /// </summary>
        public static void SamplesInfo_Options_Initialize(AnalysisSession currentSession, ExperimentData currentGeoData, ToolStripMenuItem verComoToolStripMenuItem, params Control[] ctrls)
        {
            if (currentGeoData.Samples.Select(s => s.AccessionID).Distinct().ToArray().Length == currentGeoData.SamplesInfo.Keys.Count)
            {
                var infonames = currentGeoData.SamplesInfo.GetAllInfoNames(true);

                #region Sample CHS building

                string[] chnames = new string[0];
                bool chexists = false;

                if (infonames is not null)
                {
                    // Characteristic names come from the first sample key's characteristics text
                    // only. A name that appears only in other samples gets no submenu item.
                    if (infonames.Any() && infonames.Contains(CHRSINFOKEY))
                    {
                        chnames = _sampleChPattern
                            .Matches(currentGeoData.SamplesInfo[currentGeoData.SamplesInfo.Keys[0], CHRSINFOKEY])
                            .Cast<Match>()
                            .Where(m => m.Success)
                            .Select(m => m.Groups["ch"].Value)
                            .ToArray();
                        chexists = chnames.Any();
                    }
                }

                #endregion

                // One handler is shared by all items. Each item carries its selection in Tag,
                // which is the only thing the handler reads from the sender.
                var eventhandler = new EventHandler((s, e) => { VerComo_TSMI_Click(s, currentSession, currentGeoData, verComoToolStripMenuItem, ctrls); });


                // The index item is inserted at position 0 so that it sits above the info items
                // added below.
                var withIndexInfo = new ToolStripMenuItem("(Index)")
                {
                    Tag = INDEXINFOKEY
                };
                withIndexInfo.Click += eventhandler;
                verComoToolStripMenuItem.DropDownItems.Insert(0, withIndexInfo);

                foreach (var _info in infonames)
                {
                    var info = _info;
                    // Labels are derived from the raw info name while Tag keeps the raw name.
                    // "!Sample_source_name" becomes "source name" before SemiCapitalize.
                    if (info.Equals("!Sample_title", StringComparison.OrdinalIgnoreCase))
                        info = "Sample title";
                    ToolStripMenuItem tsmi = new ToolStripMenuItem(info.Replace("!Sample_", "").Replace("_", " ").SemiCapitalize()) { Tag = _info };

                    verComoToolStripMenuItem.DropDownItems.Add(tsmi);

                    // The characteristics item becomes a submenu parent with no click handler of
                    // its own. Each child is tagged "key\nname", which the handler splits on the
                    // newline.
                    if (_info.Equals(CHRSINFOKEY, StringComparison.OrdinalIgnoreCase) && chexists)
                    {
                        foreach (var ch in chnames)
                        {
                            ToolStripMenuItem tsmi_ = new ToolStripMenuItem(ch.SemiCapitalize()) { Tag = $"{_info}\n{ch}" };
                            tsmi_.Click += eventhandler;
                            tsmi.DropDownItems.Add(tsmi_);
                        }
                    }
                    else tsmi.Click += eventhandler;
                }
            }
        }

        /// <summary>
        /// Recursively clears every check mark under the menu, so that afterward only the clicked
        /// item is checked.
        /// </summary>
        private static void uncheckAllSubToolStripItems(ToolStripMenuItem tsmi)
        {
            if (tsmi.HasDropDownItems)
            {
                foreach (ToolStripMenuItem item in tsmi.DropDownItems.OfType<ToolStripMenuItem>())
                {
                    item.Checked = false;
                    uncheckAllSubToolStripItems(item);
                }
            }
        }

        /// <summary>
        /// Validates the sender and its tag, moves the check mark, rewrites the DisplayName of
        /// every session sample according to the tag, and then pushes the new names into the listed
        /// controls.
        /// </summary>
        public static void VerComo_TSMI_Click(object sender, AnalysisSession currentSession, ExperimentData currentGeoData, ToolStripMenuItem verComoToolStripMenuItem, params Control[] ctrls)
        {
            if (currentSession is not null && currentGeoData is not null && sender is ToolStripMenuItem _tsmi && _tsmi.Tag is string field && !string.IsNullOrWhiteSpace(field))
            {                
                uncheckAllSubToolStripItems(verComoToolStripMenuItem);
                _tsmi.Checked = true;
                var args = field.Split('\n');
                var samples = currentSession.Samples.ToList();
                // Positional fallback: the sample's index in the session list selects the
                // SamplesInfo key at the same index. An index past the end yields a null key.
                string getSmpInfoBySmpIndex(Sample sample) => currentGeoData.SamplesInfo[currentGeoData.SamplesInfo.Keys.ElementAtOrDefault(samples.IndexOf(sample)), field];

                // Only the first tag segment selects the case. A bare characteristics key without
                // a name falls through to the default case.
                switch(args.FirstOrDefault())
                {
                    default:
                        {
                            // Tries the sample's own info for the field first, then the positional
                            // lookup, then the column ID.
                            samples.ForEach(s => s.DisplayName = currentGeoData.GetSampleInfo(s, field).OrIfEmpty(getSmpInfoBySmpIndex(s), s.ColumnID));
                        }
                        break;
                    // An empty first segment occurs only for a tag starting with a newline. No
                    // name changes, but the controls are still refreshed below.
                    case "":
                        break;
                    case "ID":
                        samples.ForEach(s => s.DisplayName = s.ColumnID);
                        break;
                    case "Title":
                        samples.ForEach(s => s.DisplayName = s.Title);
                        break;
                    case CHRSINFOKEY when args.Length > 1:
                        var chtype = args[1];
                        samples.ForEach(s =>
                        {
                            // Missing info becomes "?", which contains no colon, so the regex
                            // finds nothing and the name falls back to the IDs.
                            string chinfo = currentGeoData.GetSampleInfo(s, CHRSINFOKEY).OrIfEmpty("?");
                            
                            // Takes the value of the first line whose name equals chtype exactly
                            // and case-sensitively. For "tissue: liver\nage: 5" with chtype "age",
                            // the result is "5". With no such line the result is an empty string.
                            var m = _sampleChPattern.Matches(chinfo).Cast<Match>().FirstOrDefault(match => match.Success && match.Groups["ch"].Value.Equals(chtype))?.Groups["val"].Value ?? "";

                            s.DisplayName = m.OrIfEmpty(s.ColumnID, s.AccessionID);
                        });
                        break;
                    case INDEXINFOKEY:
                        // Samples are numbered from 1 in session order.
                        samples.Select((s, i) => (s, i + 1)).ForEach(t =>
                        {
                            var (s, i) = t;
                            s.DisplayName = $"{i}";
                        });
                        break;
                }

                foreach (var ctrl in ctrls)
                {
                    switch (ctrl)
                    {
                        default: break;
                        // Resetting the bindings makes the list box reread each sample's
                        // DisplayName.
                        case GeapUI.Controls.BindingListBox lsb:
                            if (lsb.DataSource is BindingList<Sample> sl)
                            {
                                sl.ResetBindings();
                            }
                            break;
                        case DataGridView dgv:
                            // Grids are updated only when they have both a colIndex and a colTitle
                            // column.
                            var colIndex = dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Name.Equals("colIndex"));
                            var colTitle = dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Name.Equals("colTitle"));
                            if (colIndex is not null && colTitle is not null)
                            {
                                foreach (DataGridViewRow row in dgv.Rows.Cast<DataGridViewRow>())
                                {
                                    // The index cell is 1-based. After the decrement it indexes
                                    // currentGeoData.Samples, not the session list, and
                                    // out-of-range or non-numeric values are skipped.
                                    var s_i = row.Cells[colIndex.Index].Value.ToString();
                                    if (int.TryParse(s_i, out var index))
                                    {
                                        index--;
                                        if (index.IsBetween(0, currentGeoData.Samples.Count - 1))
                                            row.Cells[colTitle.Index].Value = currentGeoData.Samples[index].DisplayName;
                                    }
                                }
                            }
                            break;
                    }
                }

                // A full repaint pass runs after all data updates, so each control draws the new
                // names.
                foreach (var ctrl in ctrls)
                {
                    ctrl.Invalidate();
                    ctrl.Update();
                    ctrl.Refresh();
                }
            }
        }

        /// <summary>
        /// Builds filters from the user settings and applies them only when filtering is enabled.
        /// If neither target column exists, the result is left untouched.
        /// </summary>
        internal static void ApplyDefaultFilters(ComparisonResult compResult)
        {
            if (!Properties.Settings.Default.DifExpFilterEnabled)
                return;

            double filLogFC_threshold = (double)Properties.Settings.Default.DiffExpFilterLogFC;
            double filPval_threshold = (double)Properties.Settings.Default.DifExpFilterPVal;

            var filters = new List<DataFilterValue>();

            var pvalCol = compResult.GetPValColumnIndex();

            // The p-value filter is added only for a threshold below 1 and when the result has a
            // p-value column.
            if (filPval_threshold < 1 && pvalCol >= 0)
            {
                var filPval = new DataFilterValue(filPval_threshold, pvalCol, DataFilterValueType.LessThan, false, true);
                filPval.FilterText = DataFrameFilterControl.GetFilterTextPVal(filPval);
                filters.Add(filPval);
            }
            // The same variable is reused for the logFC column index.
            pvalCol = compResult.GetLogFCColumnIndex(); 
            
            // Unlike the p-value filter, the logFC filter is added whenever its column exists,
            // whatever the threshold.
            if (pvalCol >= 0)
            {
                var filLogFC = new DataFilterValue(filLogFC_threshold, pvalCol, DataFilterValueType.GreaterThan, true, true);
                filLogFC.FilterText = DataFrameFilterControl.GetFilterTextLogFC(filLogFC);
                filters.Add(filLogFC);
            }

            if (filters.Any())
            {
                // The filters are set on the table data, and the plot data then copies its render
                // indexes. The expression levels are recomputed last, after both are filtered, and
                // the output counts are not used here.
                compResult.ResultsData.SetFilters(filters);

                // Copy the Results filter to the PlotDisplaydata
                compResult.PlotDisplayData.TransferRenderIndexesFrom(compResult.ResultsData);

                // Store in Compresult
                compResult.GetExpressionLevels(true, out var over, out var under, out _);
            }
        }
    }
}
