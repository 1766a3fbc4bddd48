/*
 * Shows the metadata of the current GEO session on a page: a header, an overview box for the
 * series, and a tab control with a read-only grid each for series, samples, platform and raw info.
 * Each grid can be copied to the clipboard or exported as tab-separated text. The page can also
 * save the session into a project or library, and it can start a quality-metrics run in R.
 * RenderGeoInfo must run after CurrentSession is set, because it rebuilds the tabs from
 * CurrentSession.Data. The quality run is driven by bQualityMetrics' SettingPage event: it either
 * fills the target ResultsQualityMetrics page or cancels the page change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TrAnSys.Extensions.Text;
using TrAnSys.Extensions.Data;
using TrAnSys.GenericDialogs;
using GEAP.Pages.Projects;
using GEAP.Data.DB.Projects;
using GEAP.Transcriptome;

namespace GEAP
{
    public sealed partial class AnalysisOverview : Page
    {
        /// <summary>
        /// Backing field for the project that saves go to; the Load handler fills it from the
        /// parent page control through the property, so the menu item follows it.
        /// </summary>
        Project _currentProject;
        internal Project CurrentProject
        {
            get { return _currentProject; }
            set
            {
                _currentProject = value;
                // The assignment inside the condition enables the "current project" menu item only
                // when a project exists and shows that project's title; when the value is null the
                // item is disabled and its old text is left as it was.
                if (projetoAtualToolStripMenuItem.Enabled = _currentProject != null)
                    projetoAtualToolStripMenuItem.Text = _currentProject.Title;
            }
        }

        /// <summary>
        /// Handles the quality dialog's three outcomes. OK runs the R analysis and fills the target
        /// page. Retry, when the session holds stored results, reuses them without running R. Any
        /// other outcome cancels the page change.
        /// </summary>
        void qmetrics(PageChangeEventArgs e)
        {
            using (var qmdlg = new QualityAnalysisDialog(CurrentSession.Samples))
            {
                // Restore is offered only when an earlier run has stored its results on the
                // session, as done further down.
                qmdlg.RestoreEnabled = CurrentSession?.QualityResults != null;
                if (qmdlg.ShowDialog() == DialogResult.OK)
                {
                    // The prompt repeats while invalid values remain. Yes removes the lines and
                    // loops back to check again, No leaves the lines in place and goes on, and
                    // Cancel leaves the method before any R work.
                    while (CurrentSession.HasInvalidValues)
                    {
                        DialogResult answer = MessageBox.Show(
                            LanguageManaging.Eng(
"Aviso: A matriz de dados possui valores inválidos (infinitos ou NaN), e todas linhas contendo valores inválidos não poderão ser analisadas.\n" +
"Deseja remover permanentemente as linhas inválidas?\n\n" +
"Sim: Remover permanentemente\n" +
"Não: Apenas ignorar estas linhas", 
"Warning: The data matrix has invalid (infinite or NaN) values, whose linas cannot be evaluated.\n" +
"Would you like to permanently remove the invalid lines?\n" +
"Yes: Remove permanently\n" +
"No: Just ignore these lines"),
                            LanguageManaging.Eng("Linhas inválidas", "Invalid lines"),
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        if (answer == DialogResult.Cancel)
                            return;
                        if (answer == DialogResult.Yes)
                            WaitWindow.DoAsync(() => CurrentSession.RemoveAllArrayInvalidLines());
                        else if (answer == DialogResult.No)
                            break;
                    }
                    // The dialog's choices are read into locals here; the work lambdas below
                    // capture these values.
                    List<Sample> incSamples = qmdlg.IncludedSamples;
                    bool doLog = qmdlg.DoLog;
                    Color nearColor = qmdlg.NearColor;
                    Color farColor = qmdlg.FarColor;
                    string fileImg11 = "", fileImg12 = "", fileImg13 = "",
                        fileImg21 = "", fileImg22 = "", fileImg23 = "",
                        fileImg31 = "", fileImg32 = "",
                        fileImg4 = "";
                    string[] results = null;
                    using (var loadWindow = new LoadingWindow())
                    {
                        loadWindow.AddWork((args) =>
                        {
                            // Sets the R variables the quality script reads. Booleans become R
                            // literals: true gives "True", then "TRUE". Colour channels are scaled
                            // to 0..1, so R=255 gives 1 and 128 gives about 0.50196. The invariant
                            // culture keeps a decimal point, which R vector syntax needs; a
                            // Portuguese culture would write a comma.
                            RCommands.RConsole.LongRunCommands(
                                                       args,
                                                       "incSamples = " + RCommands.AsRVector(incSamples.Select(s => s.ID)),
                                                       "doLogQMetrics = " + doLog.ToString().ToUpperInvariant(),
                                                       string.Format(CultureInfo.InvariantCulture, "rgbNear = c({0}, {1}, {2})", nearColor.R / 255f, nearColor.G / 255f, nearColor.B / 255f),
                                                       string.Format(CultureInfo.InvariantCulture, "rgbFar = c({0}, {1}, {2})", farColor.R / 255f, farColor.G / 255f, farColor.B / 255f),
                                                       "SeriesExpressionSet = " + CurrentSession.R_ESet_Name,
                                                       "SeriesMatrix = " + CurrentSession.R_SeriesMatrix_Name);
                            return DialogResult.OK;
                        });
                        // The three steps run in order. Variable setup comes first, then the
                        // QualityMetrics script, then reading back the variables that script
                        // leaves in the R console.
                        loadWindow.AddRScript(RMethods.QualityMetrics, 100);
                        loadWindow.AddWork((args) =>
                        {
                            // summaryResults is read as one string per result. The loop below
                            // pairs entry i with incSamples[i], so it depends on the script
                            // keeping the order of the included samples.
                            results = RCommands.RConsole.GetConsoleCommandOutput<string>("summaryResults");
                            fileImg11 = RCommands.RConsole.GetConsoleCommandOutput("img11");
                            fileImg12 = RCommands.RConsole.GetConsoleCommandOutput("img12");
                            fileImg13 = RCommands.RConsole.GetConsoleCommandOutput("img13");
                            fileImg21 = RCommands.RConsole.GetConsoleCommandOutput("img21");
                            fileImg22 = RCommands.RConsole.GetConsoleCommandOutput("img22");
                            fileImg23 = RCommands.RConsole.GetConsoleCommandOutput("img23");
                            fileImg31 = RCommands.RConsole.GetConsoleCommandOutput("img31");
                            fileImg32 = RCommands.RConsole.GetConsoleCommandOutput("img32");
                            fileImg4 = RCommands.RConsole.GetConsoleCommandOutput("img4");
                            return DialogResult.OK;
                        });
                        // The target page is filled only when the loading window ends with OK; any
                        // other end cancels the page change, so no half-filled results page is
                        // shown.
                        if (loadWindow.ShowDialog() == DialogResult.OK)
                        {
                            ResultsQualityMetrics rqm = e.TargetPage as ResultsQualityMetrics;
                            rqm.SetImage11(fileImg11);
                            rqm.SetImage12(fileImg12);
                            rqm.SetImage13(fileImg13);
                            rqm.SetImage21(fileImg21);
                            rqm.SetImage22(fileImg22);
                            rqm.SetImage23(fileImg23);
                            rqm.SetImage31(fileImg31);
                            rqm.SetImage32(fileImg32);
                            rqm.SetImage4(fileImg4);
                            // t pairs each summary line with its sample, and rows are numbered
                            // from 1. The first result becomes row 1 with the title of
                            // incSamples[0], the second becomes row 2 with incSamples[1].
                            int t = 0;
                            foreach (var res in results)
                                rqm.AddSummaryRow(t + 1, incSamples[t++].Title, res);
                            // Storing the results on the session is what enables the Restore path
                            // on the next run.
                            CurrentSession.QualityResults = rqm.Results;
                            rqm.CurrentProject = CurrentProject;
                        }
                        else e.Cancel = true;
                    }
                }
                else if (qmdlg.DialogResult == DialogResult.Retry && CurrentSession?.QualityResults != null)
                {
                    // Restore path: the page is given the stored results instead of images and
                    // rows produced by a new R run.
                    ResultsQualityMetrics rqm = e.TargetPage as ResultsQualityMetrics;
                    rqm.Results = CurrentSession.QualityResults;
                    rqm.CurrentProject = CurrentProject;
                    e.Cancel = false;
                }
                else
                    e.Cancel = true;
            }
        }

        public DataGridView SeriesTable
        {
            get { return dgSeries; }
        }

        public DataGridView SamplesTable
        {
            get { return dgSamples; }
        }

        public DataGridView PlatformTable
        {
            get { return dgPlatform; }
        }

        /// <summary>
        /// InitializeComponent builds the controls and wires the event handlers; nothing is shown
        /// until RenderGeoInfo is called.
        /// </summary>
        public AnalysisOverview(string Title, string ShortTitle, PageControl ParentControl = null)
            : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the tabs from scratch. Actions always comes first, then Series, Samples,
        /// Platform and Raw in that order, each only when its info is not empty, so the tab order
        /// never changes. The header starts as SeriesID and may be replaced twice below.
        /// </summary>
        public void RenderGeoInfo()
        {
            GeoData gd = CurrentSession.Data;
            tbctrlActionsInfos.TabPages.Clear();
            tbctrlActionsInfos.TabPages.Add(tpgActions);
            lbHeader.Text = CurrentSession.SeriesID;
            // The overview label and group box are shown only when series info exists; the same
            // value decides whether the series block runs.
            if (lbOverview.Visible =
                gbOverview.Visible = !gd.SeriesInfo.IsEmpty)
            {
                gd.SeriesInfo.RenderToGrid(dgSeries);
                tbctrlActionsInfos.TabPages.Add(tpgSeries);
                // The detail fields are read from the first series key only, while the header
                // lists every key. For keys "A" and "B" the header reads "A, B", but the title,
                // organism and dates come from "A".
                string ln = gd.SeriesInfo.Keys.First();
                lbHeader.Text = String.Join(", ", gd.SeriesInfo.Keys);
                lbTitle.Text = gd.SeriesInfo[ln, "!Series_title"];
                lbOrganism.Text = gd.SeriesInfo[ln, "!Series_platform_organism"];
                lbPlatform.Text = gd.SeriesInfo[ln, "!Series_platform_id"];
                // When the platform organism field is blank, the sample organism field of the same
                // series is used instead.
                if (String.IsNullOrWhiteSpace(lbOrganism.Text))
                    lbOrganism.Text = gd.SeriesInfo[ln, "!Series_sample_organism"];
                lbSubmissionDate.Text = gd.SeriesInfo[ln, "!Series_submission_date"];
                lbUpdateDate.Text = gd.SeriesInfo[ln, "!Series_last_update_date"];
                rtxbSummary.Text = gd.SeriesInfo[ln, "!Series_summary"];
            }
            if (!gd.SamplesInfo.IsEmpty)
            {
                gd.SamplesInfo.RenderToGrid(dgSamples);
                tbctrlActionsInfos.TabPages.Add(tpgSamples);
                // The header is rebuilt from the samples only when the session has no SeriesID.
                // Distinct series IDs are used first, then platform IDs; both are compared
                // ignoring case, so "A" and "a" count once. With neither, the header is left
                // empty.
                if (String.IsNullOrEmpty(CurrentSession.SeriesID))
                {
                    HashSet<string> series = gd.SamplesInfo.SearchDistinctEntries("!Sample_series_id", StringComparison.OrdinalIgnoreCase);
                    if (!series.Any())
                        series = gd.SamplesInfo.SearchDistinctEntries("!Sample_platform_id", StringComparison.OrdinalIgnoreCase);
                    if (!series.Any())
                        lbHeader.Text = "";
                    else
                        lbHeader.Text = String.Join(", ", series);
                }
            }
            if (!gd.PlatformInfo.IsEmpty)
            {
                tbctrlActionsInfos.TabPages.Add(tpgPlatform);
                gd.PlatformInfo.RenderToGrid(dgPlatform);
            }
            if (!gd.RawInfo.IsEmpty)
            {
                tbctrlActionsInfos.TabPages.Add(tpgRaw);
                gd.RawInfo.RenderToGrid(dgRAW);
            }
        }

        /// <summary>
        /// Adds or removes a tab according to include; if the tab is already in the wanted state,
        /// nothing happens.
        /// </summary>
        private void moveTabPage(bool include, TabPage tp)
        {
            if (include && !tbctrlActionsInfos.Contains(tp))
                tbctrlActionsInfos.TabPages.Add(tp);
            else if (!include && tbctrlActionsInfos.Contains(tp))
                tbctrlActionsInfos.TabPages.Remove(tp);
        }

        /// <summary>
        /// Shared by all four grids. Only column 0, the key column, is reformatted: the "!Series_",
        /// "!Sample_" or "!Platform_" prefix is removed before the two text helpers run, so
        /// "!Series_title" reaches them as "title". Copy and export read FormattedValue, so they
        /// carry these cleaned keys.
        /// </summary>
        private void cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.Value =
                    StringEdition.RemoveUnderLine(
                                    StringEdition.SemiCapitalize(
                                        System.Text.RegularExpressions.Regex.Replace(e.Value.ToString(), "!(?:Series|Sample|Platform)_", "")));
            }
        }

        /// <summary>
        /// The project is assigned through the property rather than the field, so the save menu
        /// item is enabled and titled to match.
        /// </summary>
        private void AnalysisOverview_Load(object sender, EventArgs e)
        {
            CurrentProject = ParentPageControl.CurrentProject;
        }

        /// <summary>
        /// With no samples the page change is cancelled at once; otherwise qmetrics decides whether
        /// the results page opens.
        /// </summary>
        private void bQualityMetrics_SettingPage(object sender, PageChangeEventArgs e)
        {
            if (CurrentSession.Data.Samples.Count <= 0)
                e.Cancel = true;
            else
                qmetrics(e);
        }

        private void bSessionProperties_Click(object sender, EventArgs e)
        {
            using (var dlg = new Dialogs.SessionProperties { Session = CurrentSession })
                dlg.ShowDialog();
        }

        /// <summary>
        /// Saves the session into the current project. A saved session keeps its name; otherwise
        /// the default is "Session", renamed against the names already in the project.
        /// </summary>
        private void projetoAtualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentProject != null && CurrentSession != null)
            {
                var session = CurrentSession;
                string[] sessionnames = _currentProject.Sessions.Values.Select(s => s.SessionName).ToArray();
                string sessionname = session.IsSaved ? session.SessionName : "Session".RenameNextIfExists(sessionnames);
                // The dialog is shown only while the session has no name. It ends when the user
                // picks an unused name, confirms an overwrite with Yes, or cancels, which leaves
                // the method. Answering No reopens the dialog with the duplicate name filled in.
                while (string.IsNullOrEmpty(session.SessionName))
                {
                    using (var nsdlg = new NewProjectDialog(ProjectDialogMode.NewSession, true))
                    {
                        nsdlg.SessionName = sessionname;
                        if (nsdlg.ShowDialog() == DialogResult.OK)
                        {
                            sessionname = nsdlg.SessionName;
                            if (sessionnames.Contains(sessionname, StringComparer.Ordinal))
                            {
                                DialogResult answer = MessageBox.Show(
                                    LanguageManaging.Eng(
                                           @"O projeto atual já possui uma seção com o nome '" + sessionname + "'.\n" +
                                           "Deseja sobreescrever o registro da seção referente?",
                                           @"The current project already contains a section named '" + sessionname + "'. \n" +
                                           "Would like to overwrite this section?"),
                                    LanguageManaging.Eng("Sobreescrever Seção", "Overwrite Section"),
                                    MessageBoxButtons.YesNoCancel,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button2);
                                if (answer == DialogResult.Yes)
                                    break;
                                if (answer == DialogResult.Cancel)
                                    return;
                            }
                            else
                                break;
                        }
                        else return;
                    }
                }
                // The chosen name is written back to the session before the save below.
                session.SessionName = sessionname;
                Project currProj = CurrentProject;
                WaitWindow.DoAsync(() =>
                {
                    // A ProjectID of 0 is treated as a project not yet stored, so the project is
                    // saved before the session is attached to it.
                    if (currProj.ProjectID == 0)
                        currProj.SaveProject();
                    session.SaveSession(_currentProject);
                });
            }
        }

        /// <summary>
        /// Creates a project and saves the session into it. The projects list is loaded first if
        /// needed, and a single dialog asks for the project name, the authors and the session name.
        /// </summary>
        private void novoProjetoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PageControl.LoadProjectsIfNotExists(true))
            {
                if (CurrentSession != null)
                {
                    var projects = PageControl.CurrentProjects;
                    var session = CurrentSession;
                    using (var saveSessionDlg = new NewProjectDialog(ProjectDialogMode.NewProject | ProjectDialogMode.NewSession, true))
                        if (saveSessionDlg.ShowDialog() == DialogResult.OK)
                        {
                            Project proj = null;
                            WaitWindow.DoAsync(() =>
                            {
                                proj = new Project(projects) { Title = saveSessionDlg.ProjectName, Author = saveSessionDlg.Authors };
                                proj.SaveProject();
                                session.SessionName = saveSessionDlg.SessionName;
                                session.SaveSession(proj);
                            });
                            // Both this page and the parent page control take the new project, so
                            // later clicks on the split button save into it.
                            CurrentProject = proj;
                            ParentPageControl.CurrentProject = proj;
                        }
                }
            }
        }

        /// <summary>
        /// The main part of the split button saves into the current project when one exists;
        /// otherwise it goes through creating a new one.
        /// </summary>
        private void sbSaveProj_ButtonClick(object sender, EventArgs e)
        {
            if (_currentProject != null)
                projetoAtualToolStripMenuItem_Click(sender, e);
            else
                novoProjetoToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Loads the library if needed, then asks how to save the session. The copy from R into the
        /// database runs under a wait window.
        /// </summary>
        private void bSaveToLib_Click(object sender, EventArgs e)
        {
            if (PageControl.LoadLibraryIfNotExists(true))
                using (var svdlg = new Dialogs.Library.SaveInLib(CurrentSession))
                    if (svdlg.ShowDialog() == DialogResult.OK)
                    {
                        var lib = PageControl.CurrentLibrary;
                        var session = CurrentSession;
                        using (var wdlg = new WaitWindow())
                        {
                            wdlg.AddWork(delegate
                            {
                                lib.SaveFromRToDB(session, svdlg);
                            });
                            wdlg.ShowDialog();
                        }
                    }
        }

        private void bExportAll_Click(object sender, EventArgs e)
        {
            using (var expdlg = new Dialogs.ExportTablesDialog(CurrentSession))
                expdlg.ShowDialog();
        }

        private void bCopySeries_Click(object sender, EventArgs e)
        {
            gridViewToClipBoard(dgSeries);
        }

        private void bCopySamples_Click(object sender, EventArgs e)
        {
            gridViewToClipBoard(dgSamples);
        }

        private void bCopyPlatform_Click(object sender, EventArgs e)
        {
            gridViewToClipBoard(dgPlatform);
        }

        private void bCopyRaw_Click(object sender, EventArgs e)
        {
            gridViewToClipBoard(dgRAW);
        }

        /// <summary>
        /// Rows are joined with tabs and lines with newlines. No header row is added and cell
        /// newlines are kept, unlike exportGridView. Cells are read through FormattedValue, so the
        /// key column appears as cellFormatting shows it.
        /// </summary>
        private void gridViewToClipBoard(DataGridView dgv)
        {
            Clipboard.SetText(
                string.Join(Environment.NewLine,
                    dgv.Rows.Cast<DataGridViewRow>()
                            .Select(r => string.Join("\t", r.Cells.Cast<DataGridViewCell>()
                                                                  .Select(c => c.FormattedValue.ToString())))));
        }

        /// <summary>
        /// Writes the grid as a tab-separated text file, with a header line taken from the column
        /// header texts.
        /// </summary>
        private void exportGridView(DataGridView dgv)
        {
            using (var sfd = new SaveFileDialog())
            {
                sfd.RestoreDirectory = true;
                sfd.Filter = LanguageManaging.Eng("Arquivos de Texto|*.txt", "Text File|*.txt");
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Newlines inside cells are replaced with spaces, so each grid row stays one
                    // line in the file.
                    var lines = dgv.Rows.Cast<DataGridViewRow>()
                                        .Select(
                                            r => string.Join("\t", r.Cells.Cast<DataGridViewCell>()
                                                        .Select(
                                                            c => c.FormattedValue.ToString().Replace("\n", " "))))
                                        .ToList();
                    lines.Insert(0, string.Join("\t", dgv.Columns.Cast<DataGridViewColumn>()
                                                .Select(c => c.HeaderText)));
                    // The path and the finished lines are taken into locals before the write, so
                    // the background work touches neither the dialog nor the grid.
                    string filePath = sfd.FileName;
                    WaitWindow.DoAsync(()=> File.WriteAllLines(filePath, lines));
                }
            }
        }

        private void bExportSeries_Click(object sender, EventArgs e)
        {
            exportGridView(dgSeries);
        }

        private void bExportSamples_Click(object sender, EventArgs e)
        {
            exportGridView(dgSamples);
        }

        private void bExportPlatform_Click(object sender, EventArgs e)
        {
            exportGridView(dgPlatform);
        }

        private void bExportRaw_Click(object sender, EventArgs e)
        {
            exportGridView(dgRAW);
        }
    }
}
