/*
 * Represents one geap_projects row and the analysis sessions under it. FromRowEntry fills the
 * columns only; sessions stay empty until LoadSessions queries geap_sessions for this project id
 * and rebuilds the dictionary. SaveProject upserts the row, takes back the id, and registers the
 * project in the manager's Projects map. Dispose disposes the loaded sessions once.
 */
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.Transcriptome;
using GEAP.StaticMethods.Extensions;
using GeapCommon.Data;
using REnvironment.PackageRequest.Environment;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using GEAP.Forms.UInterface.Common;
using GEAP.Forms.Main;

namespace GEAP.Classes.Base.Data.DB.Entries.Projects
{
    public class Project : IDisposable
    {

        #region [ PROPERTIES ]


        public long ProjectID { get; private set; }

        public string Title { get; set; }

        public string Author { get; set; }

        public ProjectManager Manager { get; }

        public DateTime DateUpdate { get; set; }

        public DateTime DateCreate { get; set; }

        public Dictionary<long, AnalysisSession> Sessions { get; private set; }

        #endregion

        #region [ VARIABLES ]

        bool _isDisposed;

        #endregion

        #region [ CONSTRUCTOR ]

        public Project(ProjectManager manager)
        {
            Manager = manager;
            Title = Author = string.Empty;
            // Both dates start at the same local DateTime.Now.
            DateUpdate = DateCreate = DateTime.Now;
            Sessions = new Dictionary<long, AnalysisSession>();
        }

        #endregion

        #region [ METHODS ]

        public static Project FromRowEntry(ProjectManager manager, SQLiteDataReader reader)
        {
            return new Project(manager)
            {
                ProjectID = Convert.ToInt64(reader["proj_id"]),
                Title = Convert.ToString(reader["title"]),
                DateCreate = Convert.ToDateTime(reader["date_create"]),
                DateUpdate = Convert.ToDateTime(reader["date_up"]),
                Author = Convert.ToString(reader["authors"])
            };
        }

        public void LoadSessions()
        {
            var sql = $"SELECT session_id, session_data FROM geap_sessions WHERE proj_id = {ProjectID}";
            // Existing sessions are disposed and cleared before the new query result replaces the
            // dictionary. ToDictionary throws if two rows give the same SessionID.
            if (Sessions != null && Sessions.Any()) disposeAllSessions();
            Sessions = Manager.DBGetResults(sql,
                reader => AnalysisSession.FromRowEntry(this, reader))
            .ToDictionary(kv => kv.SessionID, kv => kv);
        }

        public long SaveProject()
        {
            // For an unsaved project (id ≤ 0), no proj_id column is supplied; otherwise the
            // current id is passed so that the existing row is targeted.
            ColumnParameter col0 = ProjectID > 0 ? new ColumnParameter("proj_id", ProjectID) : null;
            ColumnParameter col1 = new ColumnParameter("title", Title);
            ColumnParameter col2 = new ColumnParameter("date_create", DateCreate);
            ColumnParameter col3 = new ColumnParameter("date_up", DateUpdate);
            ColumnParameter col4 = new ColumnParameter("authors", Author);
            // The id returned by the upsert is written back to ProjectID and used as the key in
            // Manager.Projects.
            var id = ProjectID = Manager.DBInsOrReplace(
                "geap_projects",
                col0, col1, col2, col3, col4
                );
            Manager.Projects[id] = this;
            return id;
        }

        /// <summary>
        /// Removes only the database row; the entry in Manager.Projects and the loaded sessions are
        /// left as they are.
        /// </summary>
        public void Delete()
        {
            var sql = $"DELETE FROM geap_projects WHERE proj_id = {ProjectID}";
            Manager.DBNonQuery(sql);
            GC.Collect();
        }

        public void Dispose()
        {
            // Repeated calls return early, so sessions are disposed only once.
            if (_isDisposed) return;
            _isDisposed = true;
            disposeAllSessions();
        }

        private void disposeAllSessions()
        {
            foreach (var session in Sessions)
                session.Value.Dispose();
            Sessions.Clear();
        }

        #endregion

    }
}
