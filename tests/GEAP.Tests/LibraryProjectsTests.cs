/*
 * Tests GEAP's library file and projects file through a started GEAP that the xunit class fixture
 * shares across the tests. Each test first builds a session the way a loaded series leaves it:
 * series information in SeriesInfo and a 4 by 3 named matrix in R. It then saves that session into
 * the library or into a project. Finally it reads the result back, either through Library.FromFile
 * or ProjectManager.FromFile or by loading the entry into a new session, and checks names,
 * formats, sessions or quality results. The fixture's PageControl and files are shared, so each
 * test uses its own series ID and project title, and its Single lookups then match only what it
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Library;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.IO;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Forms.Dialog.Library;
using GEAP.Pages.Projects;
using GEAP.RMachinery;
using GEAP.StaticMethods.Extensions;
using GEAP.StaticMethods.Locals;
using GEAP.StaticMethods.Locals.FileChecking;
using REnvironment.Objects;
using Xunit;

namespace GEAP.Tests
{
    /// <summary>
    /// The library (User/lib.geaplb) and the projects (User/projs.geappj) of a started GEAP, as the Overview's
    /// 'Save in Library' and 'Save project' buttons and the Projects page use them, read back from their files.
    /// </summary>
    public class LibraryProjectsTests : IClassFixture<StartedGeap>
    {
        /// <summary>
        /// These probe and sample names label the rows and columns of the matrix that loadedSession
        /// puts in R. Tests compare the names read back from R against these arrays.
        /// </summary>
        private static readonly string[] _probes = { "p1", "p2", "p3", "p4" };
        private static readonly string[] _samples = { "GSM1", "GSM2", "GSM3" };

        private readonly StartedGeap _geap;

        public LibraryProjectsTests(StartedGeap geap) => _geap = geap;

        // A session as a loaded series leaves it: its series information and its series matrix in R.
        private AnalysisSession loadedSession(string seriesId)
        {
            // CreateNewSession makes the new session the current one, so reading CurrentSession on
            // the next line returns that new session.
            _geap.PageControl.CreateNewSession();
            var session = _geap.PageControl.CurrentSession;
            session.SeriesID = seriesId;
            // SeriesInfo is indexed by series ID and field key. The title written here is the
            // value that the library entry's Title and the reloaded session are later checked
            // against.
            session.Data.SeriesInfo[seriesId, "!Series_title"] = "Series " + seriesId;
            session.Data.SeriesInfo[seriesId, "!Series_organism"] = "Homo sapiens";
            // The twelve values 1 to 12 fill a matrix of 4 rows and 3 columns, named by _probes
            // and _samples. The tests check only these names, never the values.
            RCommands.SetRObject(new NumericMatrix(Enumerable.Range(1, 12).Select(v => (double)v).ToArray(), 4, 3)
            {
                RowNames = _probes,
                ColumnNames = _samples,
            }, session.R_SeriesMatrix_Name);
            // This runs after the series matrix has been placed in R, leaving the session as a
            // loaded series leaves it. The tests then read sample names from its R_ESet_Name.
            session.ReorganizeRMatrices();
            return session;
        }

        // As 'Save in Library' does with the dialog's defaults (as series, with its information) and a format name.
        private void saveInLibrary(AnalysisSession session)
        {
            // The dialog is never shown. It only carries the save options. Its private format-name
            // box is filled through StartedGeap.Get before SaveFromRToDB reads the dialog, and the
            // using disposes the dialog after the save.
            using (var dialog = new SaveInLib(session, _geap.PageControl))
            {
                ((TextBox)StartedGeap.Get(dialog, "txbGSEName")).Text = "fmt A";
                _geap.PageControl.CurrentLibrary.SaveFromRToDB(session, dialog);
            }
        }

        /// <summary>
        /// Makes a new current session and loads the given entry into it through the library's
        /// ArrayEntryLibCheck. The assert fails the test if LoadFiles reports failure.
        /// </summary>
        private AnalysisSession newSessionLoading(Library library, LibFile entry)
        {
            _geap.PageControl.CreateNewSession();
            var session = _geap.PageControl.CurrentSession;
            Assert.True(library.ArrayEntryLibCheck.LoadFiles(new[] { entry }, new FileLoadPars(session, _geap.PageControl)));
            return session;
        }

        [Fact]
        public void ASessionSavedInTheLibraryAsSeriesIsReadBackFromTheLibraryFile()
        {
            saveInLibrary(loadedSession("GSE91001"));

            // Reading the library again from Directories.DefaultLibPath checks what was written to
            // disk, not the library object held in memory.
            var library = Library.FromFile(Directories.DefaultLibPath);
            // Single throws if the name matches no entry or more than one. That is why each test
            // saves under a series ID that no other test uses.
            var entry = library.ArrayEntries.Values.Single(e => e.EntryName == "GSE91001");
            Assert.Equal("Series GSE91001", entry.Title);
            Assert.Equal(FileCheck.InfoType.Series, entry.InfoType);
            // Started from the library as the Library page's Open does: the library check loads the entry into a new session.
            var newSession = newSessionLoading(library, entry);
            // The sample and probe names must match those that loadedSession put in R. This shows
            // the matrix travelled through the library file into the new session's ExpressionSet.
            Assert.Equal(_samples, RCommands.GetSampleNames(newSession.R_ESet_Name));
            Assert.Equal(_probes, RCommands.RowNames(newSession.R_ESet_Name, 10));
            Assert.Equal("Series GSE91001", newSession.Data.SeriesInfo["GSE91001", "!Series_title"]);
        }

        [Fact]
        public void DeletingTheCurrentFormatOfAnEntryLeavesItNoFormatToLoad()
        {
            saveInLibrary(loadedSession("GSE91008"));
            // This reads the in-memory current library, not the file. The cast to GeoEntryFile
            // gives access to its formats.
            var entry = (GeoEntryFile)_geap.PageControl.CurrentLibrary.ArrayEntries.Values.Single(e => e.EntryName == "GSE91008");
            var format = entry.CurrentFormat;

            format.Delete(); // as the entry's Formats dialog deletes the selected format

            // saveInLibrary stored one format, so once that format is deleted the entry has no
            // formats, reports no full content and has no current format.
            Assert.Empty(entry.Formats);
            Assert.False(entry.HasFullContent);
            Assert.Null(entry.CurrentFormat);
        }

        [Fact]
        public void StoredBinaryDataIsBuiltAgainOnlyFromGeapsOwnTypes()
        {
            var infoTypes = new Dictionary<string, FileCheck.InfoType> { ["GSE91001"] = FileCheck.InfoType.Series };
            // A dictionary of a GEAP enum must round-trip through SerializeObject and
            // DeserializeObject unchanged. Assert.Equal compares the dictionaries entry by entry.
            // The untyped DeserializeObject of a serialized StringBuilder, by contrast, must throw
            // SerializationException.
            Assert.Equal(infoTypes, infoTypes.SerializeObject().DeserializeObject<Dictionary<string, FileCheck.InfoType>>());
            // Data of a type that GEAP never stores, as a file that someone else made may hold.
            Assert.Throws<SerializationException>(() => new StringBuilder("GSE91001").SerializeObject().DeserializeObject());
        }

        [Fact]
        public void ALibraryEntryThatAClosedSessionLoadedLoadsAgainIntoTheNextSession()
        {
            saveInLibrary(loadedSession("GSE91005"));
            var library = _geap.PageControl.CurrentLibrary;
            var entry = library.ArrayEntries.Values.Single(e => e.EntryName == "GSE91005");
            // The first load succeeds while the entry is fresh. After it, the entry is disposed as
            // a closed session would dispose it.
            newSessionLoading(library, entry);
            entry.Dispose(); // as a closed session does with the files it loaded

            library.RenewChecking(); // as the next session's check of its input files does
            // After RenewChecking, the disposed entry must load again. newSessionLoading asserts
            // that LoadFiles succeeds, and the sample names show the data arrived.
            var next = newSessionLoading(library, entry);
            Assert.Equal(_samples, RCommands.GetSampleNames(next.R_ESet_Name));
        }

        [Fact]
        public void ASessionWithoutPlatformSavedInANewProjectIsReadBackWithItsExpressionSet()
        {
            // Loading the projects first gives CurrentProjects a manager that the new Project can
            // be attached to.
            Assert.True(_geap.PageControl.LoadProjects(false));
            var session = loadedSession("GSE91003");
            // This checks the precondition the test is about: the session has no platform matrix.
            Assert.False(session.HasPlatformMatrix);
            var project = new Project(_geap.PageControl.CurrentProjects) { Title = "Project 1", Author = "Tester" };
            // The project is saved before the session, because SaveSession takes the project that
            // the session goes into.
            project.SaveProject();
            session.SessionName = "Session 1";
            session.SaveSession(project);
            // Removing both R objects means the later checks can pass only if
            // StartFullSessionFromDB rebuilds them from the stored data, not from objects left
            // over in R.
            RCommands.RemoveRVars(new[] { session.R_ESet_Name, session.R_SeriesMatrix_Name });

            // The projects file is read again here, so the project and its session come from disk.
            var readProject = ProjectManager.FromFile(Directories.DefaultProjsPath).Projects.Values.Single(p => p.Title == "Project 1");
            // LoadSessions fills Sessions. The Single on the next line then asserts that exactly
            // one session was stored in the project.
            readProject.LoadSessions();
            var readSession = readProject.Sessions.Values.Single();
            Assert.Equal("Session 1", readSession.SessionName);
            Assert.Equal("GSE91003", readSession.SeriesID);
            readSession.StartFullSessionFromDB();
            Assert.Equal(_samples, RCommands.GetSampleNames(readSession.R_ESet_Name));
            Assert.Equal(_probes, RCommands.RowNames(readSession.R_SeriesMatrix_Name, 10));
        }

        [Fact]
        public void ADeletedProjectIsGoneFromTheProjectsFileWithItsSessions()
        {
            Assert.True(_geap.PageControl.LoadProjects(false));
            var projects = _geap.PageControl.CurrentProjects;
            var project = new Project(projects) { Title = "Project 2", Author = "Tester" };
            project.SaveProject();
            var session = loadedSession("GSE91004");
            session.SessionName = "Session 2";
            // SaveSession returns the stored session's id. The query after the delete looks that
            // id up in geap_sessions.
            var sessionId = session.SaveSession(project);

            project.Delete();

            var reopened = ProjectManager.FromFile(Directories.DefaultProjsPath);
            Assert.DoesNotContain(reopened.Projects.Values, p => p.Title == "Project 2");
            // COUNT(*) is read as a long. A count of 0 shows the session's row went with the
            // project, not only the project's entry.
            Assert.Equal(0L, reopened.DBGetValue<long>($"SELECT COUNT(*) FROM geap_sessions WHERE session_id = {sessionId}"));
        }

        /// <summary>
        /// CallerFilePath fills source at compile time with this file's path, so the quality data
        /// is found in a data/quality folder beside it. Backslashes become forward slashes because
        /// the path is placed inside an R string literal.
        /// </summary>
        private static string qualityFile(string name, [CallerFilePath] string source = "")
            => Path.Combine(Path.GetDirectoryName(source), "data", "quality", name).Replace('\\', '/');

        [Fact]
        public void QualityResultsOfASessionSavedInAProjectAreReadBackWithTheSession()
        {
            Assert.True(_geap.PageControl.LoadProjects(false));
            var session = loadedSession("GSE91006");
            // GSE90010's six arrays, as quality metrics need more than the four probes above.
            string matrix = qualityFile("GSE90010_outlier_series_matrix.txt");
            // read.delim skips lines starting with '!' (the series-matrix header lines) and takes
            // row names from the first column. as.matrix then turns the data frame into the matrix
            // that replaces the four-probe one.
            RCommands.AssignVariable(session.R_SeriesMatrix_Name, $"as.matrix(read.delim('{matrix}', comment.char = '!', row.names = 1))");
            // The session's R matrices are rebuilt from the replaced series matrix before the
            // quality analysis reads R_ESet_Name.
            session.ReorganizeRMatrices();
            // As the Overview's 'Quality metrics' leaves them: on the session that the results page saves in a project.
            session.QualityResults = RCommands.QMetricsAnalyze(null, session.R_ESet_Name, session.QualityFolder, false,
                new string[0], Color.Yellow, Color.Blue);
            // QualityResults is set on the session before SaveSession, so the results are stored
            // with that session in the project.
            var project = new Project(_geap.PageControl.CurrentProjects) { Title = "Project 3", Author = "Tester" };
            project.SaveProject();
            session.SessionName = "Session 3";
            session.SaveSession(project);

            var readProject = ProjectManager.FromFile(Directories.DefaultProjsPath).Projects.Values.Single(p => p.Title == "Project 3");
            readProject.LoadSessions();
            var results = readProject.Sessions.Values.Single().QualityResults;
            // There is one summary row per array, in the file's sample order. The six titles must
            // all survive the save and reload.
            Assert.Equal(new[] { "GSM90011", "GSM90012", "GSM90013", "GSM90014", "GSM90015", "GSM90016" }, results.SummaryTable.Select(row => row.Title));
            // The outlier values of GSM90015 must come back exactly as the analysis gave them, and
            // the heat map image must come back as well.
            Assert.Equal(new[] { 0, 1 }, results.SummaryTable.Single(row => row.Title == "GSM90015").Outliers);
            Assert.NotNull(results.ImageHeatMap);
        }

        [Fact]
        public void DeletingTheSelectedSessionOfAnOpenedProjectLeavesNoSessionToLoad()
        {
            Assert.True(_geap.PageControl.LoadProjects(false));
            var project = new Project(_geap.PageControl.CurrentProjects) { Title = "Project 4", Author = "Tester" };
            project.SaveProject();
            var session = loadedSession("GSE91007");
            session.SessionName = "Session 4";
            session.SaveSession(project);
            // The page is given the saved project directly through CurrentProject rather than
            // opening it from the projects file. The using disposes the page at the end.
            using (var page = new OpenedProject("Project 4", "Project 4", _geap.PageControl) { CurrentProject = project })
            {
                page.SelectedSession = session;

                // bDelete_Click is private, so reflection calls it with a null sender and empty
                // event arguments, as a click on the button would.
                typeof(OpenedProject).GetMethod("bDelete_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });

                // 'Load session' and 'Delete' act on the selected session: the deleted one is no longer it.
                Assert.Null(page.SelectedSession);
                // The deletion also removed the session from the Project object that the page
                // holds.
                Assert.Empty(project.Sessions);
            }
        }
    }
}
