using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using GEAP.RMachinery;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// Array quality metrics as the Overview page runs them: RCommands.QMetricsAnalyze on the session's
    /// expression set (or on the columns of its matrix when samples are left out) gives QualityResults.
    /// </summary>
    public class QualityTests : IClassFixture<RCommandsConsole>
    {
        private readonly RCommandsConsole _r;

        public QualityTests(RCommandsConsole r) => _r = r;

        /// <summary>
        /// CallerFilePath gives this source file's path at compile time, so the data is found next
        /// to it whatever the working folder. Backslashes become '/' because the path goes into an
        /// R string, where '\' escapes.
        /// </summary>
        private static string dataFile(string name, [CallerFilePath] string source = "")
            => Path.Combine(Path.GetDirectoryName(source), "data", "quality", name).Replace('\\', '/');

        private static object get(object obj, string property)
            => obj.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);

        private Dictionary<string, List<int>> analyze(string expObj, bool doLog)
        {
            var method = typeof(RCommands).GetMethod("QMetricsAnalyze", BindingFlags.NonPublic | BindingFlags.Static);
            object results = method.Invoke(null, new object[] { null, expObj, Path.Combine(_r.Dir, "qmetrics"), doLog,
                new string[0], Color.White, Color.DarkBlue });
            Assert.NotNull(get(results, "ImageHeatMap"));
            Assert.NotNull(get(results, "ImageMsd"));
            // One entry per array title. ToDictionary throws on a repeated title.
            return ((IEnumerable)get(results, "SummaryTable")).Cast<object>()
                .ToDictionary(row => (string)get(row, "Title"), row => (List<int>)get(row, "Outliers"));
        }

        private static void loadSeries()
        {
            // GSE90010's six arrays (log2 values); the fifth, GSM90015, is shrunk, shifted and noisy.
            RCommands.AssignVariable("qmatrix", $"as.matrix(read.delim('{dataFile("GSE90010_outlier_series_matrix.txt")}', comment.char = '!', row.names = 1))");
            RCommands.AssignVariable("qtable", "as.data.frame(qmatrix)");
            RCommands.DataFrameToESet("qeset", "qtable");
        }

        [Fact]
        public void SummaryMarksTheArrayMadeAnOutlier()
        {
            loadSeries();

            var summary = analyze("qeset", false);

            // One row per array, with the tests that mark it (0: distances between arrays, 1: boxplots, 2: MA plots).
            Assert.Equal(new[] { 0, 1 }, summary["GSM90015"]);
            Assert.All(summary.Where(row => row.Key != "GSM90015"), row => Assert.Empty(row.Value));
        }

        [Fact]
        public void LeavingTheOutlierOutOfTheIncludedSamplesClearsTheSummary()
        {
            loadSeries();

            // The page's expression when some samples are excluded: the matrix's columns, logged as the dialog asks.
            var summary = analyze("2^qmatrix[, c(\"GSM90011\", \"GSM90012\", \"GSM90013\", \"GSM90014\", \"GSM90016\")]", true);

            Assert.All(summary.Values, outliers => Assert.Empty(outliers));
        }
    }
}
