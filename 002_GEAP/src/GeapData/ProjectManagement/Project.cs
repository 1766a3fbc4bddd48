/*
 * Represents one project row and its analysis sessions, bound to the ProjectManager that reads and
 * writes it. FromRowEntry builds a project from a projects-table reader. LoadSessions replaces
 * Sessions with the project's section rows, keyed by SessionID. SaveProject writes the row and
 * registers it in the manager's Projects map, and Delete removes the row. The manager and sessions
 * fields are NonSerialized, so neither is part of a serialized copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using GEAP.IO;
using System.Data.SQLite;
using GEAP.Transcriptome;

namespace GEAP.Data.DB.Projects
{
    [Serializable]
    public class Project
    {
        [NonSerialized]
        private ProjectManager _manager;
        [NonSerialized]
        private Dictionary<long, AnalysisSession> _sessions;

        public long ProjectID { get; private set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public ProjectManager Manager { get { return _manager; } }
        public DateTime DateUpdate { get; set; }
        public DateTime DateCreate { get; set; }
        public DateTime DateLastAccess { get; set; }
        public Dictionary<long, AnalysisSession> Sessions { get { return _sessions; } }

        /// <summary>
        /// A new project has ID 0, empty strings and the current time in all three dates; ID 0
        /// makes SaveProject send no proj_id.
        /// </summary>
        public Project(ProjectManager manager)
        {
            _manager = manager;
            Title = Author = string.Empty;
            DateCreate = DateLastAccess = DateUpdate = DateTime.Now;
            _sessions = new Dictionary<long, AnalysisSession>();
        }

        /// <summary>
        /// The reader needs proj_id, title, the three date columns and authors; Convert.ToString
        /// turns a NULL authors value into an empty string.
        /// </summary>
        public static Project FromRowEntry(ProjectManager manager, SQLiteDataReader reader)
        {
            return new Project(manager)
            {
                ProjectID = Convert.ToInt64(reader["proj_id"]),
                Title = Convert.ToString(reader["title"]),
                DateCreate = Convert.ToDateTime(reader["date_create"]),
                DateUpdate = Convert.ToDateTime(reader["date_up"]),
                DateLastAccess = Convert.ToDateTime(reader["date_ac"]),
                Author = Convert.ToString(reader["authors"])
            };
        }

        public void LoadSessions()
        {
            var query = string.Format("SELECT section_id, section_data FROM {0} WHERE proj_id = {1}",
                ProjectManager.TB_SECTIONS, ProjectID);
            // The old dictionary is replaced, not merged, and ToDictionary throws if two rows give
            // the same SessionID.
            _sessions = Manager.DBGetResults(query, reader=>AnalysisSession.FromRowEntry(this,reader)).ToDictionary(kv => kv.SessionID, kv => kv);
        }

        public long SaveProject()
        {
            // With no ID yet, the proj_id parameter is null; a positive ID is written explicitly.
            ColumnParameter secID = ProjectID > 0 ? new ColumnParameter("proj_id", ProjectID) : null;
            ColumnParameter title = new ColumnParameter("title", Title);
            ColumnParameter crDate = new ColumnParameter("date_create", DateCreate);
            ColumnParameter upDate = new ColumnParameter("date_up", DateUpdate);
            // The row is stamped with the current time as its last access, while DateLastAccess on
            // this object stays unchanged.
            ColumnParameter acDate = new ColumnParameter("date_ac", DateTime.Now);
            ColumnParameter auth = new ColumnParameter("authors", Author);

            ProjectID = Manager.DBInsOrReplace(ProjectManager.TB_PROJECTS, secID, title, crDate, upDate, acDate, auth);
            Manager.Projects[ProjectID] = this;
            return ProjectID;
        }

        public void Delete()
        {
            // Only the projects row is deleted; the manager's Projects map and this object's
            // Sessions keep their entries.
            var cmd = string.Format("DELETE FROM {0} WHERE proj_id = {1}", ProjectManager.TB_PROJECTS, ProjectID);
            Manager.DBNonQuery(cmd);
            GC.Collect();
        }
    }
}
