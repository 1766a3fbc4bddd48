/*
 * Describes the SQLite schema of a projects file as attributed string constants, and creates or
 * opens such a file while keeping its projects in a dictionary keyed by project ID. SetColumns and
 * SetConstraint turn their arguments into SQL fragments, and Order attaches a number to each table
 * constant. CreateNew makes an empty database file and then generates the tables. FromFile checks
 * the existing table info and then loads every row of geap_projects. Dispose disposes each loaded
 * project before clearing the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GeapSDK.Language;
using static GEAP.StaticMethods.Locals.Directories;

namespace GEAP.Classes.Base.Data.DB
{
    [AttributeUsage(AttributeTargets.Field)]
    internal class SetColumnsAttribute : Attribute
    {
        public string JointValues { get; } = null;

        public bool UseRowID { get; set; } = false;

        public SetColumnsAttribute(params string[] columnsInSQL)
        {
            // Joins the column definitions with ", ", so ("proj_id INTEGER", "title TEXT") becomes
            // "proj_id INTEGER, title TEXT".
            this.JointValues = string.Join(", ", columnsInSQL);
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    internal class SetConstraintAttribute : Attribute
    {
        public string SQLValue { get; } = null;

        public SetConstraintAttribute(string sourceColumn,
            string targetTable) : this(sourceColumn, targetTable, sourceColumn)
        { }

        public SetConstraintAttribute(string sourceColumn,
            string targetTable, string targetColumn)
        {
            // Every fragment begins with a comma and a space. For example, ("proj_id",
            // "geap_projects") gives ", FOREIGN KEY(proj_id) REFERENCES geap_projects(proj_id) ON
            // UPDATE CASCADE ON DELETE CASCADE".
            this.SQLValue = ", FOREIGN KEY(" + sourceColumn + ") REFERENCES " + targetTable + "(" + targetColumn + ") ON UPDATE CASCADE ON DELETE CASCADE";
        }

        public SetConstraintAttribute(string primaryKeyColumn) 
            : this(primaryKeyColumn, false) { }

        public SetConstraintAttribute(string primaryKeyColumn, bool asUnique)
        {
            // asUnique picks UNIQUE instead of PRIMARY KEY for the same text, which may name
            // several columns such as "proj_id, session_title".
            if (asUnique)
                this.SQLValue = ", UNIQUE(" + primaryKeyColumn + ")";
            else
                this.SQLValue = ", PRIMARY KEY(" + primaryKeyColumn + ")";
        }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class OrderAttribute : Attribute
    {
        /// <summary>
        /// When no argument is given, CallerLineNumber fills in the source line of the attribute
        /// use. The tables here pass explicit values that rise from 22 to 47 in declaration order.
        /// </summary>
        readonly int _order;

        // This is a positional argument
        public OrderAttribute([CallerLineNumber] int order = 0)
        {
            this._order = order;
        }

        public int Order { get { return this._order; } }
    }

    public class ProjectManager : DataManagerBase, IDisposable
    {
        /// <summary>
        /// FromFile adds one entry per row it reads; CreateNew leaves the dictionary empty.
        /// </summary>
        public Dictionary<long, Project> Projects { get; }


        /// <summary>
        /// Makes sure Dispose disposes the projects only once.
        /// </summary>
        bool _isDisposed = false;


        public const string COL_SESSION_ID = "session_id";

        private const string COL_SESSION_ID_INSTANCE = "session_id INTEGER";

        #region Tables

        /// <summary>
        /// General projects table
        /// </summary>
        [SetConstraint("proj_id")]
        [SetColumns("proj_id INTEGER",
            "title TEXT",
            "date_create DATETIME",
            "date_up DATETIME", "authors TEXT NULL",
            UseRowID = true)]
        [Order(22)]
        public const string TB_PROJECTS = "geap_projects";

        /// <summary>
        /// User sessions table
        /// </summary>
        [SetConstraint("proj_id", TB_PROJECTS)]
        [SetConstraint("proj_id, session_title", true)]
        [SetConstraint("session_id")]
        [SetColumns(COL_SESSION_ID_INSTANCE,
            "proj_id INTEGER",
            "session_title TEXT",
            "session_data BLOB",
            UseRowID = true)]
        [Order(27)]
        public const string TB_SESSIONS = "geap_sessions";

        /// <summary>
        /// session_id is both the primary key and a foreign key to geap_sessions, so each session
        /// has at most one row here. The key is declared to cascade on update and delete.
        /// </summary>
        [SetConstraint(COL_SESSION_ID, TB_SESSIONS)]
        [SetConstraint(COL_SESSION_ID)]
        [SetColumns(COL_SESSION_ID_INSTANCE, 
            "expinfodata BLOB")]
        [Order(34)]
        public const string TB_SESSION_EXPDATA = "geap_session_expdata";

        /// <summary>
        /// User saved differencial expressions analysis tables
        /// </summary>
        [SetConstraint("difexp_id")]
        [SetConstraint(COL_SESSION_ID, TB_SESSIONS)]
        [SetConstraint("session_id, difexp_title", true)]
        [SetColumns("difexp_id INTEGER",
            COL_SESSION_ID_INSTANCE,
            "difexp_title TEXT",
            "difexp_headers BLOB",
            "difexp_tables BLOB",
            UseRowID = true)]
        [Order(40)]
        public const string TB_DIFEXP_RESULTS = "geap_difexp_results";

        /// <summary>
        /// Uses the same key layout as geap_session_expdata: at most one row per session, tied to
        /// geap_sessions.
        /// </summary>
        [Order(47)]
        [SetColumns(COL_SESSION_ID_INSTANCE, "rdata BLOB")]
        [SetConstraint(COL_SESSION_ID)]
        [SetConstraint(COL_SESSION_ID, TB_SESSIONS)]
        public const string TB_SESSION_RDATA = "geap_session_rdata";

        #endregion


        public ProjectManager(string filePath) : base(filePath)
        {
            this.Projects = new Dictionary<long, Project>();
        }


        public static ProjectManager CreateNew(string filePath)
        {
            GetOrCreateDirectoryForFile(filePath);
            // CreateFile writes an empty database file. The availability check then confirms that
            // it can be opened for reading and writing before any table is made.
            SQLiteConnection.CreateFile(filePath);
            if (IsFileAvailable(filePath, FileAccess.ReadWrite) == false)
                throw new IOException(LanguageManaging.Eng("Não é possível criar o arquivo de projetos no caminho",
                    "Could not create projects file through the path") + ": \"" + filePath + "\"");

            ProjectManager projs = new ProjectManager(filePath);
            // Only a new file gets its tables generated here; FromFile does not call
            // GenerateNewTables.
            projs.GenerateNewTables();
            return projs;
        }

        public static ProjectManager FromFile(string filePath)
        {
            // Only read access is required here, unlike CreateNew.
            if (IsFileAvailable(filePath, FileAccess.Read) == false)
                throw new IOException(LanguageManaging.Eng("Não é possível abrir o arquivo de projetos no caminho",
                    "Could not open the projects file through the path") + ": \n\"" + filePath + "\"");

            ProjectManager projs = new ProjectManager(filePath);
            projs.CheckAndGetTableInfoFields();
            string sql = "SELECT proj_id, title, date_create, date_up, authors FROM geap_projects";
            projs.DBReadResults(sql, reader =>
            {
                Project next = Project.FromRowEntry(projs, reader);
                // The indexer assigns rather than adds, so a repeated ProjectID replaces the
                // earlier entry instead of throwing.
                projs.Projects[next.ProjectID] = next;
            });
            return projs;
        }


        public void Dispose()
        {
            if (_isDisposed == false)
            {
                _isDisposed = true;

                // Dispose all projects
                foreach (var p in this.Projects.Values)
                    p.Dispose();

                // Clearing after disposal leaves no disposed project reachable through Projects.
                this.Projects.Clear();
            }
        }
    }
}
