/*
 * Manages a projects database file. The table-name constants carry attributes for each table's
 * columns and constraints, and the Projects map caches loaded projects by ID. CreateNew makes an
 * empty SQLite file, checks that it can be read and written, and generates the tables. FromFile
 * checks read access, checks the table info, then reads every project row into Projects. Sections
 * carry a proj_id, while difexp results and section R data carry a section_id.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using GEAP.Data.DB.Projects;
using System.IO;
using GEAP.Data;

namespace GEAP.Data
{
    public class ProjectManager : DataManagerBase
    {
        /// <summary>
        /// The [Order] attributes record source lines, so the four tables are ordered as projects,
        /// sections, difexp results and section rdata.
        /// </summary>
        [SetColumns("proj_id INTEGER",
            "title TEXT",
            "date_create DATETIME",
            "date_up DATETIME",
            "date_ac DATETIME",
            "authors TEXT NULL", UseRowID = true)]
        [SetConstraint("proj_id")]
        [Order]
        public const string TB_PROJECTS = "geap_projects";
        /// <summary>
        /// SetConstraint appears in three forms here: a single column, a column pair with true, and
        /// a column together with another table's name, which is TB_PROJECTS in this case.
        /// </summary>
        [SetConstraint("section_id")]
        [SetConstraint("proj_id, section_title", true)]
        [SetColumns("section_id INTEGER",
            "proj_id INTEGER",
            "section_title TEXT",
            "section_data BLOB",
            "section_content BLOB", UseRowID = true)]
        [SetConstraint("proj_id", TB_PROJECTS)]
        [Order]
        public const string TB_SECTIONS = "geap_sections";
        [SetConstraint("section_id, difexp_title", true)]
        [SetConstraint("section_id", TB_SECTIONS)]
        [SetConstraint("difexp_id")]
        [SetColumns("difexp_id INTEGER",
            "section_id INTEGER",
            "difexp_title TEXT",
            "difexp_headers BLOB",
            "difexp_tables BLOB", UseRowID = true)]
        [Order]
        public const string TB_DIFEXP_RESULTS = "geap_difexp_results";
        /// <summary>
        /// Unlike the other three tables, this one does not set UseRowID; its section_id appears
        /// both as a constraint column and alongside TB_SECTIONS.
        /// </summary>
        [SetConstraint("section_id", TB_SECTIONS)]
        [SetColumns("section_id INTEGER", "rdata BLOB")]
        [SetConstraint("section_id")]
        [Order]
        public const string TB_SECTION_RDATA = "geap_section_rdata";


        /// <summary>
        /// Filled by FromFile and by Project.SaveProject, and keyed by proj_id.
        /// </summary>
        public Dictionary<long, Project> Projects { get; }

        public ProjectManager(string filePath):base(filePath)
        {
            Projects = new Dictionary<long, Project>();
        }

        public static ProjectManager CreateNew(string filePath)
        {
            // The file is created before the check, so the check tests the new file; on failure,
            // an IOException carrying the path is thrown and no tables are generated.
            SQLiteConnection.CreateFile(filePath);
            if(!Directories.IsFileAvailable(filePath, FileAccess.Write | FileAccess.Read))
            {
                throw new IOException(LanguageManaging.Eng("Não é possível criar o arquivo de projetos no caminho", "Could not create projects file through the path") + ": \"" + filePath + "\"");
            }
            var projs = new ProjectManager(filePath);
            projs.GenerateNewTables();
            return projs;
        }

        public static ProjectManager FromFile(string filePath)
        {
            // Unlike CreateNew, opening needs only read access.
            if (!Directories.IsFileAvailable(filePath, FileAccess.Read))
            {
                throw new IOException(LanguageManaging.Eng("Não é possível abrir o arquivo de projetos no caminho", "Could not open the projects file through the path") + ": \n\"" + filePath + "\"");
            }
            var projs = new ProjectManager(filePath);
            projs.CheckAndGetTableInfoFields();
            // Selects the six columns that Project.FromRowEntry reads; if proj_id repeats, the
            // later row replaces the earlier one in Projects.
            var query = "SELECT proj_id, title, date_create, date_up, date_ac, authors FROM geap_projects";
            projs.DBReadResults(query, reader =>
            {
                var proj = Project.FromRowEntry(projs, reader);
                projs.Projects[proj.ProjectID] = proj;
            });

            return projs;
        }

    }
}
