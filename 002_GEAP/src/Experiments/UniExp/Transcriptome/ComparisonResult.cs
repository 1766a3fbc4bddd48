using DataTables.Charts;
using DataTables.DataFrames;
using GEAP.Charts;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static GeapUI.Drawing.DrawingForms;
using static TrAnSys.Extensions.Math.MathHelper;

namespace GEAP.Transcriptome
{
    /// <summary>
    /// Classe que captura alguns resultados de comparações.
    /// </summary>
    [Serializable()]
    internal class ComparisonResult : Comparison, IDisposable
    {
        /// <summary>
        /// Título da comparação (utilizado na exibição dos resultados).
        /// </summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// Cria a partir de uma comparação.
        /// </summary>
        private ComparisonResult(Comparison baseComparison) :
            base(baseComparison.Name, baseComparison.MatrixObjectName, baseComparison.ExperimentGroup, baseComparison.ControlGroup)
        {
            // Cria o quadro de dados em branco.
            ResultsData = new DataFrame();
            // Both frames start empty, so ProbeCount is 0 until GetResultsFrom appends the R
            // results.
            PlotDisplayData = new DataFrame();
        }

        /// <summary>
        /// Dados de plotagem.
        /// </summary>
        public DataFrame PlotDisplayData { get; }

        /// <summary>
        /// Quantidade de genes atualmente superexpressos.
        /// </summary>
        public int CurrentOverexpressedCount { get; private set; }

        /// <summary>
        /// Quantidade de genes atualmente subexpressos.
        /// </summary>
        public int CurrentUnderexpressedCount { get; private set; }

        /// <summary>
        /// Quantidade de probes/genes presentes na matriz dessa comparação.
        /// </summary>
        public int ProbeCount { get { return ResultsData.RowCount; } }

        /// <summary>
        /// Resultados da matriz de probes.
        /// </summary>
        public DataFrame ResultsData { get; }

        /// <summary>
        /// Buffer para a imagem da plotagem de dispersão.
        /// </summary>
        internal ImageBuffer ScatterPlotBuffer { get; private set; }

        /// <summary>
        /// Buffer para a imagem da plotagem de vulcão.
        /// </summary>
        internal ImageBuffer VolcanoPlotBuffer { get; private set; }

        /// <summary>
        /// Recupera resultados a partir de uma comparação.
        /// </summary>
        public static ComparisonResult GetResultsFrom(Comparison comparison, bool doLog2, string adjMethod)
        {
            // Adquire os resultados da comparação.
            var cul = Thread.CurrentThread.CurrentCulture;
            // The invariant culture keeps the numbers exchanged with R in one fixed format. The
            // caller's culture is kept in cul and put back just before returning.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            ComparisonResult result = new ComparisonResult(comparison);

            // These queries are lazy; the sample IDs are read only when the command string is
            // built below.
            var test = from smp in comparison.ExperimentGroup.Samples select smp.ID;
            var control = from smp in comparison.ControlGroup.Samples select smp.ID;

            // Escapa o texto para uso em literais de string no R.
            string escapeR(string s) => s?.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'");

            // Cria a função c(<array>) no idioma R.
            string arrayToVector(System.Collections.Generic.IEnumerable<string> arr) => $"c(\"{string.Join("\", \"", arr.Select(escapeR))}\")";

            // The result is assigned in R to a variable named after the comparison ID, so that ID
            // must be a valid R name. With test IDs a and b, the vector is c("a", "b"), and doLog2
            // true becomes TRUE. Quotes and backslashes are escaped so an ID cannot end the string
            // literal early.
            string cmd = $"{comparison.ID} <- diffExpr({comparison.MatrixObjectName}, {arrayToVector(test)}, {arrayToVector(control)}, {doLog2.ToString().ToUpper()}, adjMethod = '{escapeR(adjMethod)}')";
            // When the command fails, R's output becomes the exception message.
            if (!RCommands.RConsole.TryCommand(cmd, out string execResult))
                throw new InvalidOperationException(execResult);

            // Obtém os resultados da matriz.
            var results = RCommands.TransferMatrixLines($"{comparison.ID}[['results']]");
            // The column names go in as the first line, ahead of the data rows, so the frame
            // receives its header first.
            results.Insert(0, RCommands.RConsole.GetConsoleCommandOutput($"names({comparison.ID}[['results']])"));

            // Obtém os resultados da matriz de plotagem.
            var plotResults = RCommands.TransferMatrixLines($"{comparison.ID}[['displayvalues']]");
            plotResults.Insert(0, RCommands.RConsole.GetConsoleCommandOutput($"names({comparison.ID}[['displayvalues']])"));

            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            // Cria o objeto e insere os dados de resultados da expressão diferencial, e de plotagem.
            result.ResultsData.AppendData(results, new string[] { "\t" }, false, true, true);
            // Both frames are read as tab-separated text, matching the lines transferred from R.
            result.PlotDisplayData.AppendData(plotResults, new string[] { "\t" }, false, true, true);

            // Counting over all rows, without the filter, gives the Current*Count properties their
            // first values. The returned numbers are not used here.
            result.GetExpressionLevels(false, out var overs, out var unders, out var _);
            Thread.CurrentThread.CurrentCulture = cul;

            return result;
        }

        /// <summary>
        /// Recupera resultados a partir de uma comparação.
        /// </summary>
        public static ComparisonResult GetResultsFrom(Comparison comparison, string adjMethod) =>
            GetResultsFrom(comparison, true, adjMethod);

        /// <summary>
        /// Cria os buffers das plotagens.
        /// </summary>
        public void CreatePlots(Rectangle totalArea, Padding innerMargin)
        {
            // The scatter buffer is not set to null, because it is always replaced just below.
            if (ScatterPlotBuffer != null)
                ScatterPlotBuffer.Dispose();

            if (VolcanoPlotBuffer != null)
            {
                // The volcano buffer is set to null because it is rebuilt only when a p-value
                // column exists. This keeps a disposed buffer from staying reachable.
                VolcanoPlotBuffer.Dispose();
                VolcanoPlotBuffer = null;
            }

            ScatterPlotBuffer = createPlot(totalArea, innerMargin, PlotDisplayData, PlotType.Scatter);

            // caso existam as colunas adjPVal ou PValue...
            if (ResultsData.GetColumnIndex("adj.P.Val") >= 0 || ResultsData.GetColumnIndex("P.Value") >= 0)
                VolcanoPlotBuffer = createPlot(totalArea, innerMargin, PlotDisplayData, PlotType.Volcano);
        }

        /// <summary>
        /// Retorna a expressão dos genes e faz a mesma distinção nos dados.
        /// </summary>
        /// <param name="overexpressed">Recupera a quantidade de genes superexpressos.</param>
        /// <param name="underexpressed">Recupera a quantidade de genes subexpressos.</param>
        public void GetExpressionLevels(bool includeFilter, out int overexpressed, out int underexpressed, out int uncategorized)
        {
            var colFC = ResultsData.GetColumnIndex("logFC");

            overexpressed = 0;
            underexpressed = 0;

            var count = ResultsData.RowCount;
            // With the filter on, only the rows in RenderIndexes are counted. Without it, every
            // row from 0 to RowCount - 1 is counted.
            var rng = includeFilter ? (System.Collections.Generic.IEnumerable<int>)ResultsData.RenderIndexes : Enumerable.Range(0, count);

            // A logFC of exactly 0 counts as overexpressed.
            foreach (var rowIdx in rng)
                if (ResultsData.GetValue(rowIdx, colFC) >= 0)
                    overexpressed++;
                else
                    underexpressed++;

            // These are rows left out by the filter. With 100 rows and 60 rendered, 40 are
            // uncategorized. Without the filter this is always 0.
            uncategorized = count - (overexpressed + underexpressed);

            CurrentOverexpressedCount = overexpressed;
            CurrentUnderexpressedCount = underexpressed;
        }

        /// <summary>
        /// CreatePlots must run first: this only redraws buffers that already exist.
        /// </summary>
        public void UpdatePlots(Rectangle totalArea, Padding innerMargin)
        {
            updatePlot(ScatterPlotBuffer, totalArea, innerMargin, PlotDisplayData, PlotType.Scatter);

            // Plota os resultados.
            // caso existam as colunas adjPVal ou PValue...
            if (ResultsData.GetColumnIndex("adj.P.Val") >= 0 || ResultsData.GetColumnIndex("P.Value") >= 0)
                updatePlot(VolcanoPlotBuffer, totalArea, innerMargin, PlotDisplayData, PlotType.Volcano);
        }

        /// <summary>
        /// Cria os buffers das plotagens.
        /// </summary>
        /// <param name="totalArea">Área com  espaçamento determinado no plot do conteúdo gráfico.</param>
        /// <param name="innerMargin">Margem interna usada nos eixos.</param>
        /// <param name="dataSource">Quadro de dados fonte.</param>
        /// <param name="type">Tipo do gráfico.</param>
        private ImageBuffer createPlot(Rectangle totalArea, Padding innerMargin, DataFrame dataSource, PlotType type)
        {
            // Expande um pouco a área (a área emoldura exatamente o buffer).
            totalArea = ExpandAllSides(totalArea, Padding: new Padding(-4, -12, -8, 0));

            // Both bitmaps take the size of the expanded area. A width or height of zero or less
            // makes the Bitmap constructor throw.
            Bitmap frontBuffer = new Bitmap(totalArea.Width, totalArea.Height);
            Bitmap backBuffer = new Bitmap(totalArea.Width, totalArea.Height);
            frontBuffer.MakeTransparent(); backBuffer.MakeTransparent();

            // Scatter plots use ctrl on X and exp on Y. Volcano plots use logFC on X and nlogpval
            // on Y.
            getPlotConfigs(dataSource, type, out int colX, out int colY);

            // Cria o mapeamento de modo que seja permitida a animação.
            ImageBuffer plot = new ImageBuffer(ID, dataSource, backBuffer, frontBuffer, colX, colY);
            // Creation draws every row. For 3 rows this is {0, 1, 2}.
            int[] renderedOrIgnored = Enumerable.Range(0, dataSource.RowCount).ToArray();

            // Both images are drawn through the same plot.Map, so a point has the same position in
            // either buffer.
            using (Graphics gFore = Graphics.FromImage(frontBuffer))
                PlotMethods.PlotOnBuffer(gFore, type, true, dataSource, plot.Map, renderedOrIgnored, totalArea, innerMargin);

            using (Graphics gBack = Graphics.FromImage(backBuffer))
                PlotMethods.PlotOnBuffer(gBack, type, false, dataSource, plot.Map, renderedOrIgnored, totalArea, innerMargin);

            return plot;
        }

        /// <summary>
        /// Recupera as configurações de cada tipo de plotagem.
        /// </summary>
        private void getPlotConfigs(DataFrame dataSource, PlotType type, out int colX, out int colY)
        {
            colX = dataSource.GetColumnIndex(type == PlotType.Scatter ? "ctrl" : "logFC");
            colY = dataSource.GetColumnIndex(type == PlotType.Scatter ? "exp" : "nlogpval");
        }

        /// <summary>
        /// Efetua a atualização da plotagem para exibição.
        /// </summary>
        private void updatePlot(ImageBuffer buffer, Rectangle totalArea, Padding innerMargin, DataFrame dataSource, PlotType type)
        {
            // Expande um pouco a área (a área emoldura exatamente o buffer).
            totalArea = ExpandAllSides(totalArea, Padding: new Padding(-4, -12, -8, 0));

            getPlotConfigs(dataSource, type, out int colX, out int colY);

            // Only the front buffer is redrawn, and only with the rows currently in RenderIndexes.
            // The back buffer keeps the image drawn at creation.
            using (Graphics gFore = Graphics.FromImage(buffer.FrontBuffer))
                PlotMethods.PlotOnBuffer(
                    gFore, type, false, dataSource, buffer.Map,
                    dataSource.RenderIndexes.ToArray(), totalArea, innerMargin);
        }

        private bool scatterPredicate(float x, float y) => y / x > 1f;
        private bool volcanoPredicate(float x, float y) => x > 0f;

        private bool _disposedValue = false;

        public void Dispose() { Dispose(true); }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (!_disposedValue)
            {
                // Only the two plot buffers are released, and only when called from Dispose().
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
