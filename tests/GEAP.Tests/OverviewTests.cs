/*
 * Runs jobs from the Analysis overview against a session loaded from GSE90010's series matrix.
 * xUnit builds the class anew for each test, so the constructor creates a fresh session every
 * time. It switches the code builder to auto-append, reads the matrix into a temporary
 * ExpressionSet, appends it to the session and sets the session's expression matrix. All tests
 * share one R console and its Dir through the class fixture. The tests cover series info
 * rendering, tables read from R, and text, RDS and explorer exports. They also cover the column
 * order shown by DataFrameView, rerunning the generated R script, the read-only properties dialog
 * and plugin discovery.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GEAP.Classes.Base.Data;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog;
using GEAP.RMachinery;
using GEAP.StaticMethods.Locals;
using GeapSDK.Language;
using Microsoft.CSharp;
using REnvironment.Objects;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// The Analysis overview's jobs on a session holding GSE90010's series matrix, loaded as the GEO
    /// supplier loads it: the matrix read into a temporary ExpressionSet that FileLoadPars appends to the session.
    /// </summary>
    public class OverviewTests : IClassFixture<RCommandsConsole>
    {
        /// <summary>
        /// The path is built from the repository root rather than from this source file's location.
        /// </summary>
        private static readonly string _seriesMatrix = Path.Combine(StartedGeap.RepoDir, "tests/GEAP.Tests/data/overview/GSE90010_series_matrix.txt");

        private readonly RCommandsConsole _r;
        private readonly AnalysisSession _session;

        public OverviewTests(RCommandsConsole r)
        {
            _r = r;
            _session = new AnalysisSession(true);
            // The temporary R variable is disposed when the block ends, so later steps rely only
            // on the session's own R names.
            using (var eset = RCommands.CreateTempVar("eset"))
            {
                // Auto-append is turned on before the read and append, so these steps can appear
                // in GenerateRCode; the script test looks for rgeap::read.gse.matrix.
                codeBuilder().GetType().GetProperty("AutoAppendMode").SetValue(codeBuilder(), true);
                RCommands.ReadGSEMatrix(eset, _seriesMatrix, true);
                new FileLoadPars(_session, null).AppendSeriesData(eset, false);
            }
            // The table and export tests read R_SeriesMatrix_Name, so it is set from the session's
            // ExpressionSet before any test runs.
            RCommands.SetExprsMatrix(_session.R_SeriesMatrix_Name, _session.R_ESet_Name);
        }

        [Fact]
        public void SeriesInformationRendersIntoTheGridTheTabCopiesAndExports()
        {
            // As GetSeriesInfoDialog fills it from the "!Series_... = value" lines, and the Series tab renders it.
            foreach (var line in File.ReadLines(_seriesMatrix).Where(l => l.StartsWith("!Series_")))
            {
                // Splitting on the first tab only yields the key, then the remainder. The
                // remainder is split again into one value per sample, with surrounding quotes
                // trimmed.
                var parts = line.Split(new[] { '\t' }, 2);
                foreach (var value in parts[1].Split('\t'))
                    _session.Data.SeriesInfo.IncrementInfo("GSE90010", parts[0], value.Trim('"'), "\n");
            }
            using (var grid = new DataGridView { AllowUserToAddRows = false }) // as the page's dgSeries
            {
                _session.Data.SeriesInfo.RenderToGrid(grid);

                // The grid gets an Info column for the keys, then one column per series ID.
                Assert.Equal(new[] { "Info", "GSE90010" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                var title = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "!Series_title");
                Assert.Equal("Stand-in: p53 activation in MCF-7 cells (BeadChip 90001)", title.Cells[1].Value);
            }
        }

        [Fact]
        public void TheFullTableHoldsTheSeriesMatrixFromR()
        {
            var table = _session.LoadTableFromR(_session.R_SeriesMatrix_Name);

            // The table holds six samples as columns and 130 probes as rows. The first cell is
            // parsed with the invariant culture and compared to four decimals.
            Assert.Equal(new[] { "GSM90011", "GSM90012", "GSM90013", "GSM90014", "GSM90015", "GSM90016" }, table.ColumnNames);
            Assert.Equal(130, table.RowCount);
            Assert.Equal("ILMN_9000001", table.RowNames[0]);
            Assert.Equal(7.9303, Convert.ToDouble(table.GetCellValue(0, 0), CultureInfo.InvariantCulture), 4);
        }

        [Fact]
        public void AnExportedTextTableReadsBackAsTheSeriesMatrix()
        {
            var file = Path.Combine(_r.Dir, "series.txt");

            // Options are passed as name/value tuples; here ("format", "txt") asks for a text
            // table.
            RCommands.WriteMatrix(file, _session.R_SeriesMatrix_Name, ("format", "txt"));

            var lines = File.ReadAllLines(file);
            // The file has 131 lines: a header plus 130 probes. The header's first cell is an
            // empty quoted name for the row-name column. Strings are quoted and numbers are not.
            Assert.Equal(131, lines.Length);
            Assert.Equal("\"\"\t\"GSM90011\"\t\"GSM90012\"\t\"GSM90013\"\t\"GSM90014\"\t\"GSM90015\"\t\"GSM90016\"", lines[0]);
            Assert.Equal("\"ILMN_9000001\"\t7.9303\t8.156\t8.0855\t10.6826\t10.641\t10.3766", lines[1]);
        }

        [Fact]
        public void ATableExportedFromTheDataTableExplorerKeepsItsNumbers()
        {
            // A platform table with Entrez gene IDs, written as the explorer's Export all writes each table.
            RCommands.AssignVariable("platform", "data.frame(ENTREZ_GENE_ID = c(100001, 100101), VALUE = c(7.9303, 8.156), row.names = c('ILMN_9000001', 'ILMN_9000002'))");
            // getSaveTableHandler is private and static. Given the table and a format provider, it
            // returns an Action<string> that writes the table to the path it receives.
            var save = (Action<string>)typeof(FullTableDialog).GetMethod("getSaveTableHandler", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { _session.LoadTableFromR("platform"), CultureOptions.DefaultFormatProvider });
            var file = Path.Combine(_r.Dir, "platform.txt");

            save(file);

            // The row names become an ID column, fields are tab separated and unquoted, and the
            // whole-number IDs keep no decimal part.
            Assert.Equal(new[] { "ID\tENTREZ_GENE_ID\tVALUE", "ILMN_9000001\t100001\t7.9303", "ILMN_9000002\t100101\t8.156" }, File.ReadAllLines(file));
        }

        [Fact]
        public void TheDataTableExplorerExportsTheColumnsShownInTheOrderShown()
        {
            // The explorer's Export writes its table view's header and rows, here after the user hid B, moved A last and C first.
            RCommands.AssignVariable("platform", "data.frame(A = c(1, 2), B = c(3, 4), C = c(5, 6), row.names = c('p1', 'p2'))");
            using (var form = new Form())
            using (var view = new DataFrameView { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();
                view.BindToSource(_session.LoadTableFromR("platform"));
                // Columns are 0 ID, 1 A, 2 B and 3 C. Hiding B and swapping the display indexes of
                // A and C leaves ID, C, A on screen.
                view.Columns[2].Visible = false;
                view.Columns[1].DisplayIndex = 3;
                view.Columns[3].DisplayIndex = 1;

                Assert.Equal(new[] { "ID", "C", "A" }, view.DisplayedColNames);
                // The first displayed row is p1, followed by its C value 5 and its A value 1.
                Assert.Equal(new[] { "p1", "5", "1" }, view.GetDisplayedCellValuesEnumerable().First());
            }
        }

        [Fact]
        public void OneSampleExportsAsItsOwnRdsFile()
        {
            // The RDS export of individual samples saves a column of the series matrix, not a whole object.
            var file = Path.Combine(_r.Dir, "GSM90014.rds");

            // drop=FALSE keeps the subset a 130×1 matrix instead of a plain vector. Its first
            // value, 10.6826, is GSM90014's, the fourth sample in the exported text line.
            RCommands.SaveRObject(_session.R_SeriesMatrix_Name + "[,\"GSM90014\",drop=FALSE]", file, true);
            RCommands.LoadRObject("back", file);

            Assert.Equal(new[] { "130", "1" }, RCommands.GetStringArray("dim(back)", 5));
            Assert.Equal(new[] { "10.6826" }, RCommands.GetStringArray("back[1, 1]", 5));
        }

        [Fact]
        public void TheGeneratedScriptRebuildsTheSessionsExpressionSet()
        {
            var script = Path.Combine(_r.Dir, "session_source_code.R");
            var reference = Path.Combine(_r.Dir, "eset.rds");
            // The reference is saved from the live session, so the script's result is compared
            // against the session as it is now.
            RCommands.SaveRObject(_session.R_ESet_Name, reference);

            // The script is the generated code plus a check that its SeriesExpressionSet has the
            // same exprs as the reference; any mismatch makes stopifnot end Rscript with an error.
            File.WriteAllText(script, _session.GenerateRCode() +
                $"\nref <- readRDS('{reference}')\nstopifnot(isTRUE(all.equal(exprs(SeriesExpressionSet), exprs(ref))))\n");
            var run = Process.Start(new ProcessStartInfo("Rscript", $"--vanilla \"{script}\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            });
            // Standard error is read to its end before WaitForExit, and its text becomes the
            // assertion message if the exit code is non-zero.
            string errors = run.StandardError.ReadToEnd();
            run.WaitForExit();

            Assert.Contains("rgeap::read.gse.matrix", File.ReadAllText(script));
            Assert.True(run.ExitCode == 0, errors);
        }

        [Fact]
        public void SessionPropertiesShowTheSessionReadOnly()
        {
            using (var dialog = new SessionProperties())
            {
                // The Session property's setter is non-public, so it is set by reflection, as the
                // dialog's own caller would set it.
                typeof(SessionProperties).GetProperty("Session", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, _session);

                var grid = dialog.Controls.OfType<ReadOnlyPropertyGrid>().Single();
                Assert.Same(_session, grid.SelectedObject);
                // The session type must carry ReadOnlyAttribute.Yes, so the property grid shows it
                // without editing.
                Assert.Contains(ReadOnlyAttribute.Yes, TypeDescriptor.GetAttributes(_session).Cast<Attribute>());
            }
        }

        [Fact]
        public void PluginManagerFindsTheFormsOfTheUsersPlugins()
        {
            Directory.CreateDirectory(Directories.UserPluginsDir);
            var dll = Path.Combine(Directories.UserPluginsDir, "OverviewTestPlugin.dll");
            // The plugin is compiled into the user plugins folder at run time, referencing only
            // System and Windows Forms. It is deleted in finally whatever the assertion's outcome.
            var options = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll" }, dll);
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                "public class OverviewTestPlugin : System.Windows.Forms.Form { }");
            Assert.False(compiled.Errors.HasErrors);
            try
            {
                var manager = new PluginManager();
                manager.SearchForPlugins();

                // The manager is expected to list the compiled Form subclass among Plugins,
                // matched by type name.
                Assert.Contains(manager.Plugins, t => t.Name == "OverviewTestPlugin");
            }
            finally
            {
                File.Delete(dll);
            }
        }

        /// <summary>
        /// CodeBuilder is non-public, so it is read by reflection; the constructor calls this twice
        /// to set AutoAppendMode.
        /// </summary>
        private object codeBuilder() =>
            typeof(AnalysisSession).GetProperty("CodeBuilder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_session);
    }
}
