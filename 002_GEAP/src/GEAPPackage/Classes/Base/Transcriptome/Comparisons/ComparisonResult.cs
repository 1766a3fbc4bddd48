/*
 * Runs a comparison in R and holds its outcome: a results table, plot coordinates, over- and
 * underexpressed counts and two plot image buffers. GetResultsFrom builds a result from a
 * Comparison, runs the R commands keyed by the comparison ID, copies the returned data into
 * DataFrames, applies the default filters and records the counts. CreatePlots allocates the
 * scatter buffer, and the volcano buffer when a p-value column exists; UpdatePlots only redraws
 * those existing buffers, so it needs CreatePlots first. Dispose releases both buffers, and
 * GenerateCodeLine emits the equivalent R assignment for code export.
 */
namespace GEAP.Classes.Base.Transcriptome
{
    using GEAP.Classes.Base.Charts;
    using GEAP.Classes.Base.DataFrames;
    using GEAP.Enums.DiffExp;
    using GEAP.RMachinery;
    using GEAP.StaticMethods.Extensions;
    using REnvironment.Objects;
    using RGeapAPI.CodeGeneration;
    using RGeapAPI.RGEAP;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Windows.Forms;
    using GEAP.Pages.Comparisons;
    using GeapCommon.Extensions;
    using System.Globalization;

    [DataContract(Name = "DifExpCompRes", Namespace = "http://geap/serial/v03")]
    internal class ComparisonResult : Comparison, IDisposable
    {
        /// <summary>
        /// Tag attached to the code-builder event raised in GetResultsFrom.
        /// </summary>
        internal const string CODEBUILDTAG = "diffexp";

        private bool _disposedValue;

        [DataMember(Name = "title")]
        public string Title { get; set; } = string.Empty;
        [DataMember(Name = "dfresults")]
        public DataFrame ResultsData { get; private set; }
        [DataMember(Name = "dfplotdisplay")]
        public DataFrame PlotDisplayData { get; private set; }
        [DataMember(Name = "countover")]
        public int CurrentOverexpressedCount { get; private set; }
        [DataMember(Name = "countunder")]
        public int CurrentUnderexpressedCount { get; private set; }
        [DataMember(Name = "plotvolcano")]
        internal ImageBuffer VolcanoPlotBuffer { get; private set; }
        [DataMember(Name = "plotscatter")]
        internal ImageBuffer ScatterPlotBuffer { get; private set; }
        /// <summary>
        /// Counts every result row, regardless of the display filter.
        /// </summary>
        public int ProbeCount => ResultsData.RowCount;
        public string DisplayName => StringEdition.OrIfEmpty(Title, Name, ID);

        /// <summary>
        /// Passes the groups returned by CopySamplesWithoutParents rather than the source
        /// comparison's group objects.
        /// </summary>
        private ComparisonResult(Comparison baseComparison)
            : base(baseComparison.Name, baseComparison.MatrixObjectName, 
                  baseComparison.ExperimentGroup.CopySamplesWithoutParents(), 
                  baseComparison.ControlGroup.CopySamplesWithoutParents())
        {
            ResultsData = new DataFrame();
            PlotDisplayData = new DataFrame();
            ComparisonGroup = baseComparison.ComparisonGroup;
            // Needed because the base constructor computed ID before ComparisonGroup was copied;
            // this adds the group suffix.
            UpdateID();
        }

        /// <summary>
        /// Builds "ID &lt;- call" from the session's expression-set name, the two groups' column
        /// IDs and the parameters as named R arguments, with a leading "rgeap::" stripped from the
        /// call text.
        /// </summary>
        public RCodeLine GenerateCodeLine(ComparisonParameters pars, AnalysisSession session)
        {
            var ebayesMthd = pars.EBayesMethod.GetValueText();
            var pAdjMethod = pars.PAdjustMethod.GetValueText();
            var command = FormatCommand.DiffExprCompare(session.R_ESet_Name, this.ExperimentGroup.ToColumnIDArray(), this.ControlGroup.ToColumnIDArray(), ebayesMthd, 
                ("do.log2", pars.DoLog2), ("adjust.method", pAdjMethod),
                ("lfc", pars.MinSignificantLogFC));


            return new RCodeDirectAssign(ID, command.ReplaceStart("rgeap::", "", StringComparison.Ordinal));
        }
        public static ComparisonResult GetResultsFrom(Comparison comparison, ComparisonParameters compPars, AnalysisSession session)
        {
            #region Thread configuration
            // The invariant culture is kept through the R calls, filtering and counting, then the
            // user's culture is restored before returning.
            var ct = Thread.CurrentThread;
            var userCulture = ct.CurrentCulture;
            ct.CurrentCulture = CultureInfo.InvariantCulture;
            #endregion

            ComparisonResult newCompResult = new ComparisonResult(comparison);
            var experimental = comparison.ExperimentGroup.ToColumnIDArray();
            var control = comparison.ControlGroup.ToColumnIDArray();

            // Only when a session is given; the R commands below run either way. The callback tags
            // the generated code and comments it with the display name.
            session?.CodeBuilder.FireOnCallingMethodName("DiffExprCompare", (o, e) =>
            {
                e.AddComments(newCompResult.DisplayName ?? "");
                e.Tag = CODEBUILDTAG;
            });
            // The R side stores its output under comparison.ID, and the next two calls read the
            // results table and plot matrix back by that same key.
            RCommands.DiffExpCompare(comparison.ID, comparison.MatrixObjectName, experimental, control, compPars);
            RDataFrame resultsDF = RCommands.DiffExpResultsData(comparison.ID);
            NumericMatrix plotDispData = RCommands.DiffExpPlotData(comparison.ID);
            newCompResult.ResultsData.AppendData(resultsDF, false);
            newCompResult.PlotDisplayData.AppendData(plotDispData);

            // Only a first column named exactly "ID" is dropped; an "ID" column elsewhere stays.
            if (newCompResult.ResultsData.ColumnNames.FirstOrDefault() == "ID")
            {
                newCompResult.ResultsData.RemoveColumn(0);
            }

            ct.CurrentCulture = CultureInfo.InvariantCulture;
            // Counts are taken over the rows left visible by the default filters; the out values
            // are discarded because the counts are also stored in the Current*Count properties.
            ComparisonMethods.ApplyDefaultFilters(newCompResult);
            newCompResult.GetExpressionLevels(true, out int ovExp, out int unExp, out int unResCat);
            ct.CurrentCulture = userCulture;

            return newCompResult;
        }

        /// <summary>
        /// Existing buffers are disposed first. The scatter plot is always rebuilt, while the
        /// volcano buffer stays null when the results lack both p-value columns.
        /// </summary>
        public void CreatePlots(Rectangle totalArea, Padding innerMargin)
        {
            ScatterPlotBuffer?.Dispose();
            VolcanoPlotBuffer?.Dispose();
            VolcanoPlotBuffer = null;

            ScatterPlotBuffer = createPlot(totalArea, innerMargin, this.PlotDisplayData, PlotType.Scatter);
            if (GetPValColumnIndex() >= 0)
            {
                VolcanoPlotBuffer = createPlot(totalArea, innerMargin, PlotDisplayData, PlotType.Volcano);
            }
        }

        /// <summary>
        /// A row whose logFC is zero or above counts as overexpressed and any other row as
        /// underexpressed. With the filter, hidden rows count as uncategorized: 100 rows with 30
        /// shown, 20 of them non-negative, give 20, 10 and 70. Without the filter uncategorized is
        /// 0.
        /// </summary>
        public void GetExpressionLevels(bool includeFilter, out int overexpressed, out int underexpressed, out int uncategorized)
        {
            var logFcIdx = GetLogFCColumnIndex();
            var totalRows = ResultsData.RowCount;
            overexpressed = 0;
            underexpressed = 0;

            IEnumerable<int> enum1;
            if (!includeFilter) { enum1 = Enumerable.Range(0, totalRows); } 
            else
            {
                var filt = ResultsData.DisplayedRowIndexes;
                enum1 = filt;
            }
            foreach (var i in enum1)
            {
                var val = ResultsData.GetValue(i, logFcIdx);
                if (val >= 0)
                {
                    overexpressed++;
                }
                else { underexpressed++; }
            }
            uncategorized = totalRows - (overexpressed + underexpressed);
            CurrentOverexpressedCount = overexpressed;
            CurrentUnderexpressedCount = underexpressed;
        }

        public bool TryGetSymbolsColumnName(out string colName)
        {
            colName = null;
            // False when there are no results or no column name qualifies.
            if (ResultsData == null) { return false; }
            colName = Comparison.GetCandidateNameForSymbolsColumn(ResultsData.AttributeColNames);
            return colName.IsNotEmpty();
        }

        public IReadOnlyList<string> GetSymbolsColumn(out string colName)
        {
            if(!TryGetSymbolsColumnName(out colName))
            {
                // Row names stand in for symbols when no symbol column is found, with colName left
                // null.
                return this.ResultsData.RowNames;
            }
            return this.ResultsData.GetAttributesColumn(colName);
        }

        /// <summary>
        /// Redraws only the front buffers of the buffers built by CreatePlots; no buffer is
        /// allocated here.
        /// </summary>
        public void UpdatePlots(Rectangle totalArea)
        {
            updatePlot(ScatterPlotBuffer, totalArea, PlotDisplayData, PlotType.Scatter);
            if (GetPValColumnIndex() >= 0)
            {
                updatePlot(VolcanoPlotBuffer, totalArea, PlotDisplayData, PlotType.Volcano);
            }
        }

        internal int GetLogFCColumnIndex() => ResultsData.GetColumnIndex("logFC");
        /// <summary>
        /// Adjusted p-values take precedence over raw ones; -1 means neither column exists.
        /// </summary>
        internal int GetPValColumnIndex()
        {
            int index;
            if ((index = ResultsData.GetColumnIndex("adj.P.Val")) >= 0)
            {
                return index;
            }
            if ((index = ResultsData.GetColumnIndex("P.Value")) >= 0)
            {
                return index;
            }
            return -1;
        }

        /// <summary>
        /// Creates a buffer pair for plot displa in the comparison result.
        /// </summary>
        /// <param name="totalArea">Total Drawing frame for the plot image.</param>
        /// <param name="innerMargin">Inner margin for drawing in normal resolution.</param>
        /// <param name="type">Type of the plot.</param>
        /// <returns>New image buffer pair (partially initialized).</returns>
        private ImageBuffer createPlot(Rectangle totalArea, Padding innerMargin,
            DataFrame dataSource, PlotType type)
        {
            // Both bitmaps take the full area size, so totalArea needs a positive width and height
            // for Bitmap to accept it.
            var nextBuffer = new Bitmap(totalArea.Width, totalArea.Height);
            var frontBackBuffer = new Bitmap(totalArea.Width, totalArea.Height);
            nextBuffer.MakeTransparent();
            frontBackBuffer.MakeTransparent();
            getPlotConfigs(dataSource, type, out var colX, out var colY, out var xAxisText, out var yAxisText);
            var buffPlot = new ImageBuffer(ID, dataSource, frontBackBuffer, nextBuffer, colX, colY);
            var plotData = getPlotOptions(totalArea);
            buffPlot.RedrawBuffers(plotData, type);
            return buffPlot;
        }

        /// <summary>
        /// Restores the display names after loading, since the symbol column choice is derived from
        /// the results data rather than stored.
        /// </summary>
        [OnDeserialized] private void deserialized(StreamingContext context)
        {
            GetSymbolsColumn(out string symbolColName);
            ResultsData?.SetColumnAsDisplayNames(symbolColName);
        }

        private void getPlotConfigs(DataFrame dataSource, PlotType type,
            out int colX, out int colY, out string xAxisText, out string yAxisText)
        {
            // Scatter plots control against experiment means; volcano plots logFC against the
            // "nlogpval" column, both read from the plot display data, not the results table.
            colX = dataSource.GetColumnIndex(type == PlotType.Scatter ? "ctrl" : "logFC");
            colY = dataSource.GetColumnIndex(type == PlotType.Scatter ? "exp" : "nlogpval");
            xAxisText = type == PlotType.Scatter ? "Control" : "logFC";
            yAxisText = type == PlotType.Scatter ? "Experiment" : "p-value";
        }

        private DrawDynamicPlotOptions getPlotOptions(Rectangle totalArea)
        {
            return new DrawDynamicPlotOptions()
            {
                PlotDrawBounds = totalArea,
            };
        }

        private bool scatterPredicate(float x, float y) => y / x > 1;

        private void updatePlot(ImageBuffer buffer, Rectangle totalArea, DataFrame dataSource, PlotType type)
        {
            getPlotConfigs(dataSource, type, out var colX, out var colY, out var xAxisText, out var yAxisText);
            var dispOptions = getPlotOptions(totalArea);
            buffer.RedrawFrontBuffer(dispOptions, type);
        }

        private bool volcanoPredicate(float x, float y) => x > 0;

        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Only the first call does any work; with disposing false nothing is released, but the
        /// object is still marked disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    ScatterPlotBuffer?.Dispose();
                    VolcanoPlotBuffer?.Dispose();
                }
                _disposedValue = true;
            }
        }
    }
}
