/*
 * Stores a titled set of differential-expression comparison results for one analysis session. The
 * object itself, with its title, summary table, filters and chart image, is serialized as a header
 * blob. The NonSerialized result set goes into a separate tables blob, so a header can be read
 * without the full results. FromEntryID and FromRowEntry rebuild the header and set DiffExpID,
 * LoadFullTables then fills Results, and SaveComparisonResults writes both blobs and registers the
 * collection in the session. Dispose disposes each result and clears the references, after which
 * Results throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GEAP.Data;
using GEAP.Data.DB.Projects;
using System.Data;
using System.Data.SQLite;
using GEAP.Transcriptome;
using System.IO;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TrAnSys.Extensions.Data;

namespace GEAP.Data.DB.Projects
{
    [Serializable]
    partial class DiffExpResultCollection : IDisposable
    {
        public string Title { get; private set; } = string.Empty;
        public long DiffExpID { get; private set; }
        /// <summary>
        /// Not serialized, so a deserialized copy does not carry the disposed state.
        /// </summary>
        [NonSerialized]
        private bool _disposed = false;
        public bool IsDisposed { get { return _disposed; } }
        public int ResultsCount { get; private set; }
        public string[][] SummaryTable { get; set; }

        public List<DataTables.DataFrames.DataFilterAttribute> AttributeFilters { get; set; }
        public List<DataTables.DataFrames.DataFilterValue> ValueFilters { get; set; }

        private byte[] _imageData;
        /// <summary>
        /// OptionalField lets header blobs saved without this field still deserialize, leaving it
        /// false.
        /// </summary>
        [OptionalField]
        private bool _isTemporal;

        public bool IsTemporal { get { return _isTemporal; } set { _isTemporal = value; } }


        /// <summary>
        /// Not part of the header blob; LoadFullTables assigns it from the tables blob.
        /// </summary>
        [NonSerialized]
        private HashSet<ComparisonResult> _results;

        public HashSet<ComparisonResult> Results
        {
            get
            {
                if (_disposed) throw new ObjectDisposedException(Title);
                return _results; }
        }

        public DiffExpResultCollection()
        {
            _results = new HashSet<ComparisonResult>();
            AttributeFilters = new List<DataTables.DataFrames.DataFilterAttribute>();
            ValueFilters = new List<DataTables.DataFrames.DataFilterValue>();
        }

        /// <summary>
        /// Reads only the header for one ID with SingleRow. If no row matches, the callback never
        /// runs and null is returned.
        /// </summary>
        public static DiffExpResultCollection FromEntryID(ProjectManager manager, long difexpID)
        {
            DiffExpResultCollection entryObj=null;
            var query = string.Format("SELECT section_id, difexp_headers FROM {0} WHERE difexp_id = {1}", 
                ProjectManager.TB_DIFEXP_RESULTS, difexpID);
            manager.DBReadResults(query, reader =>
            {
                entryObj = DataFormatManagement.DeserializeObject<DiffExpResultCollection>((byte[])reader["difexp_headers"], true);
                entryObj.DiffExpID = difexpID;
            }, CommandBehavior.SingleRow);
            return entryObj;
        }

        public static DiffExpResultCollection FromRowEntry(SQLiteDataReader reader)
        {
            // The reader must supply both difexp_headers and difexp_id.
            var entryObj = DataFormatManagement.DeserializeObject<DiffExpResultCollection>((byte[])reader["difexp_headers"], true);
            entryObj.DiffExpID = Convert.ToInt64(reader["difexp_id"]);
            return entryObj;
        }

        /// <summary>
        /// The header fields are set before serializing so that they go into the header blob.
        /// ResultsCount records the size, so a header alone can report how many results exist.
        /// </summary>
        public long SaveComparisonResults(string title, string[][] summaryTable, Chart chart, ProjectManager manager, AnalysisSession session)
        {
            // Setting data references
            Title = title;
            SummaryTable = summaryTable;
            var ms = new MemoryStream();
            // Control.Invoke runs SaveImage on the chart's thread and blocks until the PNG is in
            // the stream.
            chart.Invoke((MethodInvoker)delegate { chart.SaveImage(ms, ChartImageFormat.Png); });
            _imageData = ms.ToArray();
            ResultsCount = _results.Count;

            // Serializing objects
            var difexpHeaderData = DataFormatManagement.SerializeObject(this, true);
            var difexpTablesData = DataFormatManagement.SerializeObject(_results, true);

            // Writing to database
            ColumnParameter insOrReplaceId = new InsertOrReplaceParameter
                (
                    "difexp_id", 
                    ProjectManager.TB_DIFEXP_RESULTS,
                    ("section_id", string.Format("{0}", session.SessionID)),
                    ("difexp_title", title)
                );
            // The ID parameter inlines a subquery for the difexp_id of the row with the same
            // section and title, so saving again under that pair reuses its ID.
            ColumnParameter secID = new ColumnParameter("section_id", session.SessionID);
            ColumnParameter diffTit = new ColumnParameter("difexp_title", title);
            ColumnParameter diffHead = new ColumnParameter("difexp_headers", difexpHeaderData);
            ColumnParameter diffTables = new ColumnParameter("difexp_tables", difexpTablesData);

            // The returned ID becomes DiffExpID and the key in the session's DiffExpResults,
            // replacing any entry under that ID.
            DiffExpID = manager.DBInsOrReplace(ProjectManager.TB_DIFEXP_RESULTS, insOrReplaceId,  secID, diffTit, diffHead, diffTables);
            session.DiffExpResults[DiffExpID] = this;
            return DiffExpID;
        }

        public void LoadFullTables(ProjectManager manager)
        {
            var query = string.Format("SELECT difexp_tables FROM {0} WHERE difexp_id = {1}",
                ProjectManager.TB_DIFEXP_RESULTS, DiffExpID);
            var data = manager.DBGetValue<byte[]>(query);
            // Replaces _results wholesale; the earlier result objects are not disposed here.
            _results = DataFormatManagement.DeserializeObject<HashSet<ComparisonResult>>(data, true);
        }

        public System.Drawing.Image GetImage()
        {
            // The decoded image is cached in _imageBuffer, and decoding runs through
            // WaitWindow.DoAsync before the field is returned.
            if (_imageBuffer == null)
            {
                WaitWindow.DoAsync(() =>
                {
                    _imageBuffer = DataFormatManagement.GetImageFromByteArray(_imageData);
                });
            }
            return _imageBuffer;
        }

        /// <summary>
        /// Deletes the row through the session's parent project manager and removes the session
        /// entry; this object is not disposed.
        /// </summary>
        public void Delete(AnalysisSession session)
        {
            var cmd = string.Format("DELETE FROM {0} WHERE difexp_id = {1}", ProjectManager.TB_DIFEXP_RESULTS, DiffExpID);
            session.ParentProject.Manager.DBNonQuery(cmd);
            session.DiffExpResults.Remove(DiffExpID);
            GC.Collect();
        }

        public void Dispose()
        {
            // The flag is set first, so Results throws from here on; a second call passes the null
            // check and does nothing more.
            _disposed = true;
            if(_results != null)
            {
                // ToArray copies the set, so the loop does not enumerate the live set while
                // disposing.
                foreach (var r in _results.ToArray()) r.Dispose();
            }
            _results = null;
            ValueFilters = null;
            AttributeFilters = null;
            SummaryTable = null;
        }
    }
}
