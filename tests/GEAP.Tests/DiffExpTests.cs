/*
 * Runs differential-expression comparisons through R on a small series matrix and checks the
 * results. Single, multiple and temporal comparisons must find exactly the probes the data was
 * built to change. The p-value and logFC filters must keep only those probes, and the results
 * summary must pair each gene with its logFC. The class fixture provides the R console. Each test
 * instance reads the matrix into its own session's expression set. Private members of the
 * comparison pages are reached by reflection, so that the comparisons are built the way the pages
 * build them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Pages.Comparisons;
using GEAP.RMachinery;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// Differential expression on data/diffexp/GSE99000_series_matrix.txt: 3 time points x 3 samples;
    /// 120 probes; day 0 -> day 1: P001-P004 up, P005-P008 down; day 1 -> day 2: P009-P012 up, P013-P016 down (2 log2 units each).
    /// Comparisons are built and run as the comparison pages build and run them.
    /// </summary>
    public class DiffExpTests : IClassFixture<RCommandsConsole>
    {
        /// <summary>
        /// These are the binding flags used to reach ComparisonMultiple's private _groups field and
        /// its prepareComparisons method.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private static readonly string[] _day1Up = { "P001", "P002", "P003", "P004" }, _day1Down = { "P005", "P006", "P007", "P008" };
        private static readonly string[] _day2Up = { "P009", "P010", "P011", "P012" }, _day2Down = { "P013", "P014", "P015", "P016" };
        private readonly AnalysisSession _session = new AnalysisSession(false);

        public DiffExpTests(RCommandsConsole r)
        {
            // xUnit makes a new instance for each test, so the stored matrix is read again before
            // every test. This also undoes the NA-edited copy one test loads.
            RCommands.ReadGSEMatrix(_session.R_ESet_Name, Path.Combine(StartedGeap.RepoDir, "tests/GEAP.Tests/data/diffexp/GSE99000_series_matrix.txt"), true);
        }

        [Fact]
        public void SingleComparisonFindsTheGenesUpAndDownFromDay0ToDay1()
        {
            // The helper turns sample numbers 4 to 6 into GSM99004 to GSM99006 (day 1) and 1 to 3
            // into the day 0 samples. The experiment group comes first, so a positive logFC means
            // higher on day 1.
            var comp = new Comparison("Results: Experiment VS Control", _session.R_ESet_Name, group("exp", 4, 5, 6), group("ctrl", 1, 2, 3));

            var result = ComparisonResult.GetResultsFrom(comp, new ComparisonParameters(), _session);

            Assert.Equal(120, result.ProbeCount);
            assertChanged(result, _day1Up, _day1Down);
        }

        [Fact]
        public void MultipleComparisonInTheModeThePageStartsWithComparesEachGroupWithItsOwnControl()
        {
            var page = new ComparisonMultiple(null, null, null);
            // This is the page's private list of comparisons. Adding to it here stands in for the
            // user adding groups on the page.
            var groups = (BindingList<Comparison>)typeof(ComparisonMultiple).GetField("_groups", Private).GetValue(page);
            groups.Add(new Comparison("Day 1", _session.R_ESet_Name, group("d1", 4, 5, 6), group("d0", 1, 2, 3)));
            groups.Add(new Comparison("Day 2", _session.R_ESet_Name, group("d2", 7, 8, 9), group("d1", 4, 5, 6)));

            // prepareComparisons is invoked on that list to get the comparisons the page would
            // run.
            var comps = (List<Comparison>)typeof(ComparisonMultiple).GetMethod("prepareComparisons", Private).Invoke(page, new object[] { groups });
            var results = comps.Select(c => ComparisonResult.GetResultsFrom(c, new ComparisonParameters(), _session)).ToList();

            Assert.Equal(new[] { "Day 1", "Day 2" }, results.Select(r => r.Name));
            Assert.All(results, r => Assert.True(RCommands.RVarExists(r.ID), r.ID)); // as the platform columns are read for them
            assertChanged(results[0], _day1Up, _day1Down);
            assertChanged(results[1], _day2Up, _day2Down);
        }

        [Fact]
        public void TemporalComparisonComparesEachTimePointWithThePreviousOne()
        {
            // ComparisonSequence is a private nested type, so it is created with Activator and
            // filled through IList.
            var seqType = typeof(ComparisonTemporal).GetNestedType("ComparisonSequence", BindingFlags.NonPublic);
            var sequence = (IList)Activator.CreateInstance(seqType, "Sequence 1");
            sequence.Add(group("Day 0", 1, 2, 3));
            sequence.Add(group("Day 1", 4, 5, 6));
            sequence.Add(group("Day 2", 7, 8, 9));

            // From three time points GetComparisons yields two comparisons, each point against the
            // one before, named "A => B" as the assertion below expects.
            var comps = ((IEnumerable<Comparison>)seqType.GetMethod("GetComparisons").Invoke(sequence, new object[] { _session })).ToList();
            var results = comps.Select(c => ComparisonResult.GetResultsFrom(c, new ComparisonParameters(), _session)).ToList();

            Assert.Equal(new[] { "Day 0 => Day 1", "Day 1 => Day 2" }, results.Select(r => r.Name));
            assertChanged(results[0], _day1Up, _day1Down);
            assertChanged(results[1], _day2Up, _day2Down);
        }

        [Fact]
        public void PValueAndAbsoluteLogFCFiltersLeaveOnlyTheChangedGenes()
        {
            var result = ComparisonResult.GetResultsFrom(
                new Comparison("Day 2 VS Day 1", _session.R_ESet_Name, group("d2", 7, 8, 9), group("d1", 4, 5, 6)), new ComparisonParameters(), _session);

            // The filters ComparisonMethods.ApplyDefaultFilters and FilterColumnsDialog set: adj. p-value < 0.05, |logFC| > 1.
            result.ResultsData.SetFilters(new DataFilter[]
            {
                new DataFilterValue(0.05, result.GetPValColumnIndex(), DataFilterValueType.LessThan, false, true),
                new DataFilterValue(1, result.GetLogFCColumnIndex(), DataFilterValueType.GreaterThan, true, true),
            });
            // With the filters set, 4 probes are up and 4 are down, and the remaining 112 of the
            // 120 probes count as other.
            result.GetExpressionLevels(true, out int up, out int down, out int other);

            // The displayed rows are expected in matrix order: the four up probes P009 to P012,
            // then the four down probes P013 to P016.
            Assert.Equal(_day2Up.Concat(_day2Down), result.ResultsData.DisplayedRowIndexes.Select(i => result.ResultsData.RowNames[i]));
            Assert.Equal((4, 4, 112), (up, down, other));
        }

        [Fact]
        public void TheSingleComparisonSummaryShowsEachGeneBesideItsOwnLogFC()
        {
            // P001 has no values (NA in its series matrix), so it has no logFC; the summary of the results page leaves it out.
            string matrix = Path.Combine(Path.GetTempPath(), "GSE99000_series_matrix.txt");
            // This writes a copy of the matrix to the temp folder with P001's nine sample values
            // replaced by NA, then loads that copy in place of the stored one.
            File.WriteAllLines(matrix, File.ReadLines(Path.Combine(StartedGeap.RepoDir, "tests/GEAP.Tests/data/diffexp/GSE99000_series_matrix.txt"))
                                           .Select(l => l.StartsWith("\"P001\"") ? "\"P001\"" + string.Concat(Enumerable.Repeat("\tNA", 9)) : l));
            RCommands.ReadGSEMatrix(_session.R_ESet_Name, matrix, true);
            var result = ComparisonResult.GetResultsFrom(
                new Comparison("Results: Experiment VS Control", _session.R_ESet_Name, group("exp", 4, 5, 6), group("ctrl", 1, 2, 3)), new ComparisonParameters(), _session);
            var collection = new DiffExpResultCollection();
            collection.Results[result.ID] = result;

            var data = result.ResultsData;
            // Skip(1) drops the summary table's header row.
            var rows = collection.SummaryTable.Skip(1).ToList();
            Assert.Equal(12, rows.Count);
            // Each row's gene name may be wrapped in parentheses, so they are trimmed before the
            // name is looked up. The second cell must equal that gene's logFC formatted with the
            // invariant culture.
            Assert.All(rows, row => Assert.Equal(row[1], data.GetValue(data.RowNames.ToList().IndexOf(row[0].Trim('(', ')')), result.GetLogFCColumnIndex())
                                                             .ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }

        private static void assertChanged(ComparisonResult result, IEnumerable<string> up, IEnumerable<string> down)
        {
            var data = result.ResultsData;
            int logFC = result.GetLogFCColumnIndex(), adjP = result.GetPValColumnIndex();
            // The cutoffs match the filter test: adjusted p below 0.05 and absolute logFC above 1.
            // Both the expected and the found IDs are sorted, so row order does not matter.
            var significant = Enumerable.Range(0, result.ProbeCount).Where(i => data.GetValue(i, adjP) < 0.05 && Math.Abs(data.GetValue(i, logFC)) > 1).ToList();
            Assert.Equal(up.OrderBy(id => id), significant.Where(i => data.GetValue(i, logFC) > 0).Select(i => data.RowNames[i]).OrderBy(id => id));
            Assert.Equal(down.OrderBy(id => id), significant.Where(i => data.GetValue(i, logFC) < 0).Select(i => data.RowNames[i]).OrderBy(id => id));
        }

        private static SampleGroup group(string name, params int[] samples)
        {
            var g = new SampleGroup(name, name);
            foreach (int s in samples)
            {
                // Sample number s becomes the ID GSM9900s, so 4 gives GSM99004, and every sample
                // belongs to the series GSE99000.
                g.Samples.Add(new Sample($"GSM9900{s}", $"GSM9900{s}", null, "GSE99000"));
            }
            return g;
        }
    }
}
