/*
 * Drives the R layer against a real R process. Each test starts its own RGeapAPIConsole on the
 * fixed R executable and disposes it when the test ends. The tests check how console output and
 * messages come back, how an R error surfaces, how data frames and matrices round-trip with R-side
 * checks, how a temporary variable is cleaned up, and how RCodeBuilder turns tracked calls into a
 * script that R can then run.
 */
using System.Collections.Generic;
using System.Linq;
using REnvironment;
using REnvironment.Objects;
using RGeapAPI;
using RGeapAPI.CodeGeneration;
using Xunit;

namespace GEAP.Tests
{
	public class RLayerTests
	{
		// Debian's R; the program reaches the same through Data/platform (Directories.RDirExe).
		private const string RExe = "/usr/lib/R/bin/R";

		/// <summary>
		/// Each call starts a separate R process. Callers wrap it in using so it is disposed at the
		/// end of the test and no R state is shared between tests.
		/// </summary>
		private static RGeapAPIConsole startR()
		{
			var console = new RGeapAPIConsole();
			console.Start(RExe);
			return console;
		}

		[Fact]
		public void CommandOutputComesBackWithItsMessages()
		{
			using (var r = startR())
			{
				// The expected order puts the message after the printed result, even though
				// message() ran before 1 + 1 printed.
				var lines = r.GetCommandOutputLines("cat('first\\n'); message('a note'); 1 + 1").ToList();
				Assert.Equal(new[] { "first", "[1] 2", "a note" }, lines);
				// A character vector comes back as its elements joined by tabs, with no [1] prefix
				// and no quotes.
				Assert.Equal("x\ty\tz", r.GetConsoleCommandOutput("c('x', 'y', 'z')"));
			}
		}

		[Fact]
		public void RErrorIsRaisedAndRStaysAlive()
		{
			using (var r = startR())
			{
				// LongRunCommands raises an RException carrying R's error text, while RunCommand
				// reports a failing command as false; the last assertion shows the same session
				// still answers.
				var ex = Assert.Throws<RException>(() => r.LongRunCommands("stop('broken input')"));
				Assert.Contains("broken input", ex.Message);
				Assert.False(r.RunCommand("log(-1:'a')"));
				Assert.Equal(3, r.GetSingleValue<int>("1L + 2L"));
			}
		}

		[Fact]
		public void DataFrameAndMatrixRoundTrip()
		{
			using (var r = startR())
			{
				var df = new RDataFrame { RowNames = new StringVector(new[] { "p1", "p2", "p3" }) };
				// The non-ASCII letters, embedded quotes, a null that R must count as NA, and a
				// tab exercise escaping in both directions.
				df["gene"] = new StringVector(new[] { "ação \"x\"", null, "tab\there" });
				df["value"] = new NumericVector(new[] { 0.1, double.NaN, -2.5e-8 });
				df["count"] = new IntegerVector(new[] { 7, 8, 9 });
				df["group"] = new Factor(new[] { "ctrl", "exp", "ctrl" });
				df["flag"] = new LogicalVector(new[] { true, false, true });
				r.SetRObject(df, "df");
				Assert.Equal("factor", r.GetSingleValue<string>("class(df$group)"));
				Assert.Equal(1, r.GetSingleValue<int>("sum(is.na(df$gene))"));
				// 'ação "x"' is 8 characters (4 letters, a space, quote, x, quote), so R must
				// count characters rather than UTF-8 bytes.
				Assert.Equal(8, r.GetSingleValue<int>("nchar(df['p1', 'gene'])"));

				var back = r.GetRObject<RDataFrame>("df");
				Assert.Equal(new[] { "p1", "p2", "p3" }, back.RowNames.Values);
				Assert.Equal(new[] { "gene", "value", "count", "group", "flag" }, back.Columns.Select(c => c.Name));
				Assert.Equal(new[] { "ação \"x\"", null, "tab\there" }, ((StringVector)back["gene"]).Values);
				Assert.Equal(new[] { 0.1, double.NaN, -2.5e-8 }, ((NumericVector)back["value"]).Values);
				Assert.Equal(new[] { 7, 8, 9 }, ((IntegerVector)back["count"]).Values);
				Assert.Equal(new[] { "ctrl", "exp", "ctrl" }, ((Factor)back["group"]).GetValues());
				Assert.Equal(new[] { true, false, true }, ((LogicalVector)back["flag"]).Values);

				var m = new NumericMatrix(new[] { 1.0, 2, 3, 4, 5, 6 }, 2, 3)
				{
					RowNames = new[] { "r1", "r2" },
					ColumnNames = new[] { "a", "b", "c" },
				};
				r.SetRObject(m, "m");
				// t() swaps the dimnames along with the shape, so the row and column names trade
				// places in m2.
				r.AssignVariable("m2", "t(m) * 10");
				var m2 = r.GetRObject<NumericMatrix>("m2");
				Assert.Equal(3, m2.RowCount);
				Assert.Equal(new[] { "a", "b", "c" }, m2.RowNames);
				Assert.Equal(new[] { "r1", "r2" }, m2.ColumnNames);
				// The value 6 sits at the last row and second column of the transposed 3x2 matrix;
				// times 10 gives 60, so the indexer is zero-based.
				Assert.Equal(60, m2[2, 1]);
				Assert.Null(r.GetRObject<RObject>("no.such.variable"));
			}
		}

		[Fact]
		public void TempVarIsRemovedOnDispose()
		{
			using (var r = startR())
			{
				string name;
				using (var tmp = new RTempVar(r, "tmp_df"))
				{
					// RTempVar converts to its R variable name; the name is kept so its existence
					// can be checked after disposal.
					name = tmp;
					r.AssignVariable(tmp, "data.frame(x = 1:3)");
					Assert.Equal(3, r.GetSingleValue<int>($"nrow({tmp})"));
				}
				Assert.False(r.GetSingleValue<bool>($"exists('{name}')"));
			}
		}

		[Fact]
		public void BuilderCollectsTheLinesOfTrackedCalls()
		{
			using (var r = startR())
			using (var builder = new RCodeBuilder(r))
			{
				var callers = new List<string>();
				// The handler runs before each line is appended. It records the caller, cancels
				// the call named Ignored, and adds a numbered comment; the third call gives no
				// name, so the test method's own name is reported.
				builder.CodeLineAppending += (s, e) =>
				{
					callers.Add(e.CallingMethodName);
					e.CancelAppend = e.CallingMethodName == "Ignored";
					e.AddComments("step " + callers.Count);
				};
				r.TrackCall(new RCodeDirectAssign("x", "c(1, 2, 3)"), new[] { "stats" }, "ReadTXT2ESet");
				r.TrackCall(new RCodeDirectCall("rm(list = ls())"), null, "Ignored");
				r.TrackCall(new RCodeArgumentsAssignment("y", "sum", RArg.Call("", "x"), (RArg)("na.rm", true)));

				Assert.Equal(new[] { "ReadTXT2ESet", "Ignored", nameof(BuilderCollectsTheLinesOfTrackedCalls) }, callers);
				Assert.Equal(new[] { "stats" }, builder.RequiredPackages);
				// "# step 2" is absent because cancelling the append drops its comment as well.
				Assert.Equal(new[] { "# step 1", "x <- c(1, 2, 3)", "# step 3", "y <- sum(x, na.rm = TRUE)" },
					builder.CodeLines.Select(l => l.Format()));

				r.LongRunCommands(builder.GetFormattedText());
				// The generated script sums 1, 2 and 3, giving 6.
				Assert.Equal(6, r.GetSingleValue<double>("y"));
			}
		}
	}
}
