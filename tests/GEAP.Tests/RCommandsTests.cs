/*
 * Provides one R console per test class and checks RCommands against it. RCommandsConsole makes a
 * unique temporary folder and creates the internal console type through its non-public
 * constructor. It starts R in that folder and publishes the console through MainWindow.RConsole,
 * where RCommands finds it. Dispose undoes these steps in reverse. The tests push a data frame and
 * turn it into an ExpressionSet, run a limma comparison on planted fold changes, and save and
 * reload part of an R session.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GEAP.Classes.Base.Transcriptome;
using GEAP.RMachinery;
using REnvironment.Objects;
using RGeapAPI;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// One R console, started as MainWindow starts it and given to RCommands through MainWindow.RConsole
    /// (RGeapConsole and MainWindow are internal and the setter private, hence the reflection).
    /// </summary>
    public sealed class RCommandsConsole : IDisposable
    {
        /// <summary>
        /// The static property's PropertyType gives the internal console type. Because the property
        /// is static, SetValue and GetValue take null as the target.
        /// </summary>
        private static readonly PropertyInfo _mainConsole =
            typeof(RCommands).Assembly.GetType("GEAP.MainWindow").GetProperty("RConsole", BindingFlags.Public | BindingFlags.Static);

        private readonly RGeapAPIConsole _console;

        /// <summary>
        /// Each fixture gets its own folder name from a GUID in "N" form, 32 hex digits without
        /// hyphens.
        /// </summary>
        public string Dir { get; } = Path.Combine(Path.GetTempPath(), "rcommands-" + Guid.NewGuid().ToString("N"));

        public RCommandsConsole()
        {
            Directory.CreateDirectory(Dir);
            // The true argument lets Activator use the console type's non-public constructor.
            _console = (RGeapAPIConsole)Activator.CreateInstance(_mainConsole.PropertyType, true);
            _console.WorkingDirectory = Dir;
            _console.Start("/usr/lib/R/bin/R");
            // RCommands reaches R through this static property, so it is set only once R has
            // started.
            _mainConsole.SetValue(null, _console);
        }

        public void Dispose()
        {
            // The property is cleared before the console is disposed, and the folder is removed
            // recursively last.
            _mainConsole.SetValue(null, null);
            _console.Dispose();
            Directory.Delete(Dir, true);
        }
    }

    public class RCommandsTests : IClassFixture<RCommandsConsole>
    {
        private readonly RCommandsConsole _r;

        public RCommandsTests(RCommandsConsole r) => _r = r;

        [Fact]
        public void ATableBecomesAnExpressionSetWithItsPlatformColumns()
        {
            // The table has one text column, gene, and two numeric columns, s1 and s2. The test
            // expects only the numeric ones to become samples and the text column to come back as
            // platform data.
            var table = new RDataFrame { RowNames = new StringVector(new[] { "p1", "p2", "p3" }) };
            table["gene"] = new StringVector(new[] { "A", "B", "C" });
            table["s1"] = new NumericVector(new[] { 1.0, 2, 3 });
            table["s2"] = new NumericVector(new[] { 4.0, 5, 6 });
            RCommands.SetRObject(table, "table");

            RCommands.DataFrameToESet("eset", "table");
            RCommands.AssignPlatformData("platf", "eset");

            Assert.Equal("ExpressionSet", RCommands.GetObjClass("eset"));
            Assert.Equal(new[] { "s1", "s2" }, RCommands.GetSampleNames("eset"));
            Assert.Equal(new[] { "p1", "p2", "p3" }, RCommands.RowNames("eset", 10));
            Assert.Equal(new[] { "A", "B", "C" }, ((StringVector)RCommands.GetRObject<RDataFrame>("platf")["gene"]).Values);
        }

        [Fact]
        public void LimmaComparisonFindsTheGenesGoingUpAndDown()
        {
            // 100 genes around 2^8 in 6 samples; g1-g3 are 8 times higher and g4-g6 8 times lower in s1-s3.
            var noise = new Random(7);
            // Values are stored column by column, at index col*100+row, for a 100×6 matrix. The
            // fixed seed 7 makes every run draw the same noise.
            var values = new double[100 * 6];
            for (int col = 0; col < 6; col++)
                for (int row = 0; row < 100; row++)
                {
                    // In s1 to s3, rows 0–2 are multiplied by 8 and rows 3–5 by 1/8. For example,
                    // g1 in s1 is about 2^(8±0.2)×8, near 2^11, while every other cell stays near
                    // 2^8.
                    var fold = col < 3 && row < 3 ? 8 : col < 3 && row < 6 ? 1 / 8.0 : 1;
                    values[col * 100 + row] = Math.Pow(2, 8 + 0.4 * (noise.NextDouble() - 0.5)) * fold;
                }
            var samples = new[] { "s1", "s2", "s3", "s4", "s5", "s6" };
            RCommands.SetRObject(new NumericMatrix(values, 100, 6)
            {
                RowNames = Enumerable.Range(1, 100).Select(i => "g" + i).ToArray(),
                ColumnNames = samples,
            }, "m");

            // The first three samples are compared with the last three, using default
            // ComparisonParameters.
            RCommands.DiffExpCompare("cmp", "m", samples.Take(3).ToArray(), samples.Skip(3).ToArray(), new ComparisonParameters());
            var results = RCommands.DiffExpResultsData("cmp");

            var ids = ((StringVector)results["ID"]).Values;
            var logFC = ((NumericVector)results["logFC"]).Values;
            var adjP = ((NumericVector)results["adj.P.Val"]).Values;
            // Genes with an adjusted p-value below 0.05 are split by the sign of logFC. The
            // assertions expect exactly g1–g3 up and g4–g6 down, in the order the results list
            // them.
            var significant = Enumerable.Range(0, ids.Length).Where(i => adjP[i] < 0.05).ToList();
            Assert.Equal(new[] { "g1", "g2", "g3" }, significant.Where(i => logFC[i] > 0).Select(i => ids[i]));
            Assert.Equal(new[] { "g4", "g5", "g6" }, significant.Where(i => logFC[i] < 0).Select(i => ids[i]));
        }

        [Fact]
        public void ASavedSessionBringsBackOnlyItsVariables()
        {
            var file = Path.Combine(_r.Dir, "session.RData");
            RCommands.AssignVariable("kept", "c(a = 1.5, b = 2.5)");
            RCommands.AssignVariable("other", "1");

            // Only "kept" is written to the file. Both variables are then removed, so after
            // loading, only "kept" can exist again.
            RCommands.SaveSession(file, "kept");
            RCommands.RemoveRVars(new[] { "kept", "other" });
            RCommands.LoadSession(file);

            Assert.True(RCommands.RVarExists("kept"));
            Assert.False(RCommands.RVarExists("other"));
            Assert.Equal(new[] { "a", "b" }, RCommands.GetStringArray("names(kept)", 10));
        }
    }
}
