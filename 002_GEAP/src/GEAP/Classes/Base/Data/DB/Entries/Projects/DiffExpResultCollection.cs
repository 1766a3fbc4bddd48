/*
 * Holds the comparison results of one differential expression run, keyed by name, and persists
 * them in geap_difexp_results as two blobs. The headers blob is this object itself: title,
 * filters, parameters, summary table, chart image and count. The tables blob is the
 * CompResCollection. FromEntryID and FromRowEntry deserialize only the headers, leaving Results as
 * an empty collection until LoadFullTables reads the tables. SaveComparisonResults renders the
 * chart to a PNG, serializes both parts, upserts the row and registers the object in the session.
 * Unload and Dispose release the loaded results.
 */
using GEAP.Classes.Base.DataFrames;
using GEAP.Classes.Base.Data.DB.Serializables;
using GEAP.Classes.Base.Transcriptome;
using GEAP.StaticMethods.Extensions;
using GeapUI.Charts;
using RGeapAPI.CodeGeneration;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using GEAP.Forms.UInterface.Common;
using GeapCommon.Animations.Wait;
using GeapCommon.Extensions;
using GeapSDK.Language;
using UMsg = GEAP.Properties.Resources;
using System.Runtime.Serialization;
using System.Drawing;
using System.IO;
using REnvironment.LogBase;
using System.Data;
using GeapUI.Imaging;
using REnvironment.PackageRequest.Environment;
using REnvironment.ObjectNameLib;
using GeapUI.Tables;
using GEAP.StaticMethods.Extensions.Coloring;
using GEAP.Forms.UInterface.Objects;
using GEAP.Classes.UInterface.MenuItems;
using REnvironment.Language;
using REnvironment.PackageRequest.SIM;
using System.Windows.Forms;
using REnvironment.Plotting;
using GeapCommon.AnimatedControls;
using GEAP.Enums.DiffExp;
using System.Drawing.Imaging;
using GEAP.Forms.Main;

namespace GEAP.Classes.Base.Data.DB.Entries.Projects
{
    /// <summary>
    /// The contract name and namespace identify stored headers blobs; changing them stops existing
    /// rows from deserializing.
    /// </summary>
    [DataContract(Name = "DiffExpResList", Namespace = "http://geap/serial/v03")]
    class DiffExpResultCollection : IReadOnlyList<ComparisonResult>, IDisposable
    {
        #region [ PROPERTIES ]

        [IgnoreDataMember]
        public bool OpenedInProject { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; private set; } = string.Empty;

        [DataMember(Name = "filtersattr", Order = 2)]
        public List<DataFilterAttribute> AttributeFilters { get; set; }

        [DataMember(Name = "comptype")]
        public ComparisonType ComparisonType { get; set; }

        /// <summary>
        /// Falls back to _serialCount only when _results is null, which happens after Unload or
        /// Dispose; a freshly deserialized header holds an empty collection instead.
        /// </summary>
        public int Count => _results?.Count ?? _serialCount;

        [DataMember(Name = "entryid")]
        public long DiffExpID { get; private set; }

        /// <summary>
        /// Throws after Dispose, which sets both filter lists to null.
        /// </summary>
        public bool HasFilters => AttributeFilters.Any() || ValueFilters.Any();

        public bool IsDisposed => _disposed;

        [IgnoreDataMember]
        public OrderedDictionary<string, ComparisonResult> Results
        {
            // Throws once disposed, but after Unload alone it returns null.
            get
            {
                if (!_disposed) return _results;
                throw new ObjectDisposedException(Title);
            }
        }

        [IgnoreDataMember]
        public ComparisonParameters Parameters
        {
            get => _parameters;
            // Assigning null stores fresh default parameters, so the property is never null
            // through this setter.
            set => _parameters = value ?? new ComparisonParameters();
        }

        [IgnoreDataMember]
        public string[][] SummaryTable
        {
            // Built on first read and cached; headers that were deserialized carry their stored
            // table, so no generation happens for them unless UpdateSummaryTable is called.
            get => _summaryTable ?? (_summaryTable = generateSummaryTable());
            private set => _summaryTable = value;
        }

        [DataMember(Name = "filtersval", Order = 2)]
        public List<DataFilterValue> ValueFilters { get; set; }

        #endregion

        #region [ SERIAL VARIABLES ]

        [DataMember(Name = "imgcaption")]
        SerialImage _caption;

        [DataMember(Name = "compcount")]
        int _serialCount;

        [DataMember(Name = "summarytable")]
        string[][] _summaryTable;

        [DataMember(Name = "comppars")]
        ComparisonParameters _parameters;

        /// <summary>
        /// Gives the tables blob its own contract name, separate from the headers contract.
        /// </summary>
        [DataContract(Name = "CompResDict", Namespace = "http://geap/serial/v03")]
        class CompResCollection : OrderedDictionary<string, ComparisonResult>
        {

        }

        #endregion

        #region [ NON-SERIAL VARIABLES ]

        [IgnoreDataMember]
        bool _disposed;

        [IgnoreDataMember]
        CompResCollection _results;

        #endregion

        #region [ INDEXERS ]

        public ComparisonResult this[int index] => Results[index];

        #endregion

        #region [ CONSTRUCTORS ]

        public DiffExpResultCollection()
        {
            initialize();
            _parameters = new ComparisonParameters();
        }

        #endregion

        #region [ METHODS ]

        /// <summary>
        /// Returns null when no row matches; only the headers are read, so call LoadFullTables
        /// before using the results.
        /// </summary>
        public static DiffExpResultCollection FromEntryID(ProjectManager manager, long difexpID)
        {
            DiffExpResultCollection entryObj = null;
            var sql = $"SELECT session_id, difexp_headers FROM " +
                      $"geap_difexp_results WHERE difexp_id = {difexpID}";
            manager.DBReadResults(sql, reader =>
            {
                entryObj = ((byte[])reader["difexp_headers"]).DeserializeContract<DiffExpResultCollection>();
                entryObj.DiffExpID = difexpID;
            }, CommandBehavior.SingleRow);
            return entryObj;
        }

        /// <summary>
        /// The reader must expose difexp_headers and difexp_id; the id is not part of the
        /// serialized headers and is set here.
        /// </summary>
        public static DiffExpResultCollection FromRowEntry(SQLiteDataReader reader)
        {
            var header = ((byte[])reader["difexp_headers"]).DeserializeContract<DiffExpResultCollection>();
            header . DiffExpID = Convert.ToInt64(reader["difexp_id"]);
            return header;
        }

        /// <summary>
        /// Deletes the database row first, then removes the entry from the session's map.
        /// </summary>
        public void Delete(AnalysisSession session)
        {
            var sql = $"DELETE FROM geap_difexp_results WHERE difexp_id = {DiffExpID}";
            session.ParentProject.Manager.DBNonQuery(sql);
            session.DiffExpResults.Remove(DiffExpID);
            GC.Collect();
        }

        /// <summary>
        /// Safe to call twice: the flag returns early. After it runs, Results throws and the filter
        /// lists and summary table are null.
        /// </summary>
        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            Unload();
            _caption?.Dispose();
            ValueFilters = null;
            AttributeFilters = null;
            SummaryTable = null;
        }

        public void Unload()
        {
            if (_results == null) return;
            // Iterates over a snapshot array so that disposing results cannot disturb the
            // collection being walked.
            foreach (var res in _results.Values.ToArray()) res.Dispose();
            _results = null;
        }

        public IEnumerator<ComparisonResult> GetEnumerator() => Results.Select(r => r.Value).GetEnumerator();

        /// <summary>
        /// The non-generic enumerator yields whatever Results' own enumerator yields, not just the
        /// values that the generic one returns.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => Results.GetEnumerator();

        public Image GetImage() => _caption?.Image;

        /// <summary>
        /// Needs DiffExpID to be set (by FromEntryID, FromRowEntry or a save); the deserialized
        /// collection replaces _results.
        /// </summary>
        public void LoadFullTables(ProjectManager manager)
        {
            var sql = $"SELECT difexp_tables FROM geap_difexp_results WHERE difexp_id = {DiffExpID}";
            _results = manager.DBGetValue<byte[]>(sql).DeserializeContract<CompResCollection>();
        }

        /// <summary>
        /// Title and SummaryTable are set before serializing so that the stored headers include
        /// them. The returned id is the database key, which is also used in session.DiffExpResults.
        /// </summary>
        public long SaveComparisonResults(string title, string[][] summaryTable, ChartBase chart, ProjectManager manager, AnalysisSession session)
        {
            Title = title;
            SummaryTable = summaryTable;

            var ms = new MemoryStream();
            // The chart is saved through Invoke so that rendering runs on the control's thread.
            // The output is a PNG at the chart's client size with a white background.
            chart.Invoke(new MethodInvoker(() => chart.Save(ms, new SaveImageOptions
            {
                BackgroundColor = Color.White,
                OutputSize = chart.ClientSize,
                ImageFormat = SaveImageFormat.Defaults.Png
            })));
            _caption = new SerialBitmap(new Bitmap(ms));

            var headData = this.SerializeContract();
            var tableData = _results.SerializeContract();
            _serialCount = _results.Count;
            // The id column is built from the session id and title, and is passed to
            // DBInsOrReplace together with the four data columns.
            ColumnParameter id = new InsertOrReplaceParameter("difexp_id", "geap_difexp_results",
            ("session_id", $"{session.SessionID}"),
            ("difexp_title", title));
            ColumnParameter col0 = new ColumnParameter("session_id", session.SessionID);
            ColumnParameter col1 = new ColumnParameter("difexp_title", title);
            ColumnParameter col2 = new ColumnParameter("difexp_headers", headData);
            ColumnParameter col3 = new ColumnParameter("difexp_tables", tableData);

            DiffExpID = manager.DBInsOrReplace("geap_difexp_results", id, col0, col1, col2, col3);
            session.DiffExpResults[DiffExpID] = this;

            return DiffExpID;
        }

        /// <summary>
        /// The data contract deserializer does not run constructors, so this recreates the filter
        /// lists and an empty results collection before stored members are read.
        /// </summary>
        [OnDeserializing]
        void deserializing(StreamingContext context) => initialize();

        /// <summary>
        /// Headers stored without parameters still end up with a non-null default.
        /// </summary>
        [OnDeserialized]
        void deserialized(StreamingContext context)
        {
            if (_parameters == null) _parameters = new ComparisonParameters();
        }

        internal void UpdateSummaryTable()
        {
            _summaryTable = generateSummaryTable();
        }

        /// <summary>
        /// With one result, it lists the 6 lowest and 6 highest non-NaN logFC values, lowest first.
        /// For example, with 20 values, rows 1–6 are the smallest and rows 7–12 the largest. With
        /// fewer than 12 values the two ends overlap and rows repeat; with 4 values, Take(6) and
        /// Skip(-2) each return all 4, giving 8 rows. With zero or several results, it gives one
        /// row per result with its over- and underexpressed counts, so zero results yield only the
        /// header row.
        /// </summary>
        string[][] generateSummaryTable()
        {
            var summary = new string[1][];
            if (Results.Count == 1)
            {
                var result = Results.First().Value;
                double percentFirst = 6;
                // Floor and ceiling of 6 are both 6, so both ends take six rows.
                int topN = (int)Math.Floor(percentFirst),
                    bottomN = (int)Math.Ceiling(percentFirst);
                var valsCol = result.ResultsData.GetValuesColumn("logFC").ToArray();
                var valsOrder = valsCol.Select((v, i) => (v, i)).Where(vi => !Double.IsNaN(vi.v)).OrderBy(vi => vi.v).Select(vi => vi.i).ToArray();
                var bothEnds = valsOrder.Take(topN).Concat(valsOrder.Skip(valsOrder.Length - bottomN)).ToArray();
                string attrColName;
                var colAttr = result.GetSymbolsColumn(out attrColName);
                var rowNms = result.ResultsData.RowNames;
                if (string.IsNullOrEmpty(attrColName))
                    attrColName = LanguageManaging.Eng("Sonda", "Probe");
                summary[0] = new[] { attrColName, "logFC" };
                return summary.Concat(bothEnds.Select(i => new[]
                {
                    colAttr[i].OrIfEmpty(new []{ $"({rowNms[i]})" }),
                    valsCol[i].ToString(System.Globalization.CultureInfo.InvariantCulture)
                })).ToArray();
            }
            else
            {
                summary[0] = new[]
                {
                    LanguageManaging.Eng("Comparação", "Comparison"),
                    LanguageManaging.Eng("Super", "Over"),
                    LanguageManaging.Eng("Sub", "Under"),
                };
                return summary.Concat(Results.Select(res => new[]
                {
                    res.Value.DisplayName,
                    res.Value.CurrentOverexpressedCount.ToString(),
                    res.Value.CurrentUnderexpressedCount.ToString()
                })).ToArray();
            }
        }

        /// <summary>
        /// Lazily evaluated, so _results is read only when enumerated. It yields nothing for an
        /// empty set; otherwise it yields a header comment, then a comment and a code line per
        /// result, all using the shared Parameters.
        /// </summary>
        internal IEnumerable<RCodeLine> GenerateCodeLines(AnalysisSession session)
        {
            if (!_results.Any()) yield break;
            yield return new RCommentLine("Differential Expression Analysis - " + ComparisonType.GetDisplayText()) { BlankLinesBefore = 1 };
            foreach (var res in _results.Values)
            {
                yield return new RCommentLine(res.DisplayName ?? "") { BlankLinesBefore = 1 };
                yield return res.GenerateCodeLine(Parameters, session);
            }
        }

        #endregion

        #region [ PRIVATE METHODS ]

        private void initialize()
        {
            _results = new CompResCollection();
            AttributeFilters = new List<DataFilterAttribute>();
            ValueFilters = new List<DataFilterValue>();
        }

        #endregion

    }
}
