/*
 * Shows one project: its dates and author, its list of analysis sessions and, for the selected
 * session, an info tab, a quality tab and a differential-expression tab. Setting CurrentProject
 * fills the header and the session list. Choosing a session in that list sets SelectedSession,
 * which rebuilds the tabs, the samples list and the DE list. The page-change buttons raise
 * SettingPage handlers that either fill the target page or cancel the navigation. Deletions and
 * session loading run inside WaitWindow.DoAsync, and the lists are updated only when that call
 * returns DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Documentation;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog;
using GEAP.Pages.Analyses;
using GEAP.Pages.PreAnalysis;
using GEAP.Pages.Results;
using GEAP.Properties;

using GeapCommon.Extensions;

using GeapSDK.Language;

using GeapUI.Controls;
using GeapUI.Drawing;
using GeapUI.Paging;

namespace GEAP.Pages.Projects
{
    public class OpenedProject : Page
    {
        /// <summary>
        /// Backing field for CurrentProject; refreshSessions reads it, and bOpenSession_SettingPage
        /// passes it to the overview page.
        /// </summary>
        Project _currentProject;

        /// <summary>
        /// May be null; refreshSamples, refreshDiffExp and every button handler check or read it
        /// directly instead of going through the property.
        /// </summary>
        AnalysisSession _selectedSession;

        IContainer components;
        GroupBox gbDateCreate;
        Label lbDateCreate;
        GroupBox gbUpDate;
        Label lbUpDate;
        GroupBox gbAuthor;
        Label lbAuthor;
        Label lbSections;
        ButtonForPages bDelete;
        ButtonForPages bNewSession;
        ListBox lsbSessions;
        TabControl tbctrlSession;
        TabPage tpgSessionInfo;
        TabPage tpgSessionQuality;
        TabPage tpgSessionDiffExp;
        ImageList imageListTpgs;
        Panel panelInfo;
        Panel panelDiffExp;
        Label lbCurrentSession;
        Label lbGPLCode;
        Label lbGSECode;
        DataGridView dgvTreatInfo;
        Label lbTreatInfo;
        Label lbSamples;
        ListBox lsbSamples;
        DataGridViewTextBoxColumn colRawKey;
        DataGridViewTextBoxColumn colRawValue;
        ButtonForPages bOpenSession;
        MetaPictureBox mpbQuality;
        DataGridView dgvQuality;
        ButtonForPages bGetResultsQuality;
        ButtonForPages bGetResultsDiffExp;
        ListBox lsbDiffExpAnalyses;
        ButtonForPages bRemoveDiffExp;
        PictureBox pbDiffExp;
        GroupBox gbDiffExpFilters;
        ListBox lsbDiffExpFilters;
        ButtonForPages bOpenSession2;
        ButtonForPages bOpenSession3;
        Panel panelQuality;
        Label lbSeriesTitle;
        DataGridViewTextBoxColumn colIndex;
        DataGridViewTextBoxColumn colTitle;
        DataGridViewTextBoxColumn colResult;
        DocControl docControlQuality;
        DocControl docControlDifExp;

        internal AnalysisSession SelectedSession
        {
            get => _selectedSession;

            // Drawing is suspended first, so the early return for an unchanged value must resume
            // it or the page would stay frozen.
            set
            {
                DrawingForms.SuspendDrawing(this);

                if (_selectedSession == value)
                {
                    DrawingForms.ResumeDrawing(this);
                    return;
                }

                _selectedSession = value;

                // A session counts as usable only when it is non-null and not disposed;
                // bDelete.Enabled is then reused as that flag for the branch below.
                bDelete.Enabled = lbCurrentSession.Visible = tbctrlSession.Visible = value != null && !value.IsDisposed;

                if (bDelete.Enabled)
                {
                    lbCurrentSession.Text = _selectedSession.SessionName;

                    lbSeriesTitle.Text = LanguageManaging.Eng("Título de Série: ", "Series Title: ") + value.SeriesTitle.OrIfEmpty(LanguageManaging.Eng("(Não informado)", "(Not specified)"));
                    lbGSECode.Text = LanguageManaging.Eng("Código de Série: ", "Series Code: ") + value.SeriesID.OrIfEmpty(LanguageManaging.Eng("(Não informado)", "(Not specified)"));
                    lbGPLCode.Text = LanguageManaging.Eng("Plataforma: ", "Platform Code: ") + value.PlatformID.OrIfEmpty(LanguageManaging.Eng("(Não informado)", "(Not specified)"));

                    bool state;
                    // Chained assignment: the label and the grid are shown only when TreatmentInfo
                    // has entries, and only then are the rows rebuilt; otherwise the old rows stay
                    // but are hidden.
                    lbTreatInfo.Visible = state = dgvTreatInfo.Visible = value.TreatmentInfo.Any();

                    if (state)
                    {
                        dgvTreatInfo.Rows.Clear();

                        foreach (var treatInfo in value.TreatmentInfo)
                        {
                            dgvTreatInfo.Rows.Add(treatInfo.Key, treatInfo.Value);
                        }
                    }

                    // Without quality results the whole quality tab is removed rather than
                    // disabled, so the user cannot reach an empty tab.
                    if (value.QualityResults == null)
                    {
                        if (tbctrlSession.TabPages.Contains(tpgSessionQuality))
                        {
                            tbctrlSession.TabPages.Remove(tpgSessionQuality);
                        }
                    }
                    else
                    {
                        if (!tbctrlSession.TabPages.Contains(tpgSessionQuality))
                        {
                            // Reinserted at index 1 so it sits after the info tab and before the
                            // DE tab; the info tab is never removed here, so index 1 is always
                            // valid.
                            tbctrlSession.TabPages.Insert(1, tpgSessionQuality);
                        }

                        dgvQuality.Rows.Clear();

                        // Each tuple fills the index, title and result columns in that order.
                        foreach ((int, string, string) row in value.QualityResults.SummaryTable)
                        {
                            dgvQuality.Rows.Add(row.Item1, row.Item2, row.Item3);
                        }

                        mpbQuality.AssignMetaFile(value.QualityResults.ImageHeatMap);
                    }
                }

                // These run even for a null session, so clearing the selection also empties the
                // samples and DE lists.
                refreshSamples();
                refreshDiffExp();

                DrawingForms.ResumeDrawing(this);
            }
        }

        internal Project CurrentProject
        {
            get => _currentProject;

            set
            {
                _currentProject = value;

                if (_currentProject != null)
                {
                    // Dates use the current UI culture's short date and short time patterns,
                    // joined by one space.
                    var dtfi = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;

                    string dateToStr(DateTime dateTime) => dateTime.ToString(dtfi.ShortDatePattern) + " " + dateTime.ToString(dtfi.ShortTimePattern);

                    lbDateCreate.Text = dateToStr(value.DateCreate);
                    lbUpDate.Text = dateToStr(value.DateUpdate);
                    lbAuthor.Text = value.Author;
                }

                // Runs even when the project is null, which leaves the session list empty.
                refreshSessions();
            }
        }

        /// <summary>
        /// Yields the page help, then the quality-tab help, then the DE-tab help.
        /// </summary>
        public override IEnumerable<DocControl> GetDocumentations()
        {
            yield return pageDocCtrl;
            yield return docControlQuality;
            yield return docControlDifExp;
        }

        public OpenedProject(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
            DoubleBuffered = true;

            // The tab control is double-buffered separately because the page's DoubleBuffered
            // setting covers only the page itself.
            DrawingForms.SetDoubleBuffered(tbctrlSession);
        }

        void refreshSessions()
        {
            lsbSessions.Items.Clear();

            if (_currentProject != null)
            {
                lsbSessions.BeginUpdate();

                // The items are AnalysisSession objects, not strings;
                // lsbSessions_SelectedValueChanged casts SelectedItem back to a session.
                lsbSessions.Items.AddRange(_currentProject.Sessions.Values.ToArray());

                lsbSessions.DisplayMember = "SessionName";

                lsbSessions.ValueMember = "SessionName";

                lsbSessions.EndUpdate();
            }
        }

        void refreshSamples()
        {
            lsbSamples.Items.Clear();

            if (_selectedSession != null)
            {
                lsbSamples.BeginUpdate();

                lsbSamples.Items.AddRange(_selectedSession.SampleNames.ToArray());

                lsbSamples.EndUpdate();
            }
        }

        void refreshDiffExp()
        {
            lsbDiffExpAnalyses.Items.Clear();

            if (_selectedSession != null)
            {
                lsbDiffExpAnalyses.BeginUpdate();

                // Clearing the list drops any selection, so the filters, image and results button
                // are reset until a DE result is picked again.
                gbDiffExpFilters.Visible = pbDiffExp.Visible = bGetResultsDiffExp.Enabled = false;

                foreach (var diffExpResult in _selectedSession.DiffExpResults.Values)
                {
                    lsbDiffExpAnalyses.Items.Add(diffExpResult);
                }

                lsbDiffExpAnalyses.DisplayMember = "Title";

                lsbDiffExpAnalyses.EndUpdate();
            }
        }

        void lsbSessions_SelectedValueChanged(object sender, EventArgs e)
        {
            // A selection that is not a session, such as none at all, leaves SelectedSession
            // unchanged.
            if (lsbSessions.SelectedItem is AnalysisSession selectedSession)
            {
                SelectedSession = selectedSession;
            }
        }

        void lsbDiffExpAnalyses_SelectedValueChanged(object sender, EventArgs e)
        {
            bool showOrHide;

            if (lsbDiffExpAnalyses.SelectedItem is DiffExpResultCollection diffExpResult && !diffExpResult.IsDisposed)
            {
                showOrHide = true;

                lsbDiffExpAnalyses.BeginUpdate();

                gbDiffExpFilters.Visible = diffExpResult.HasFilters;

                lsbDiffExpFilters.Items.Clear();

                // Attribute filters are listed before value filters.
                foreach (var attrFilter in diffExpResult.AttributeFilters)
                {
                    lsbDiffExpFilters.Items.Add(attrFilter.FilterText);
                }

                foreach (var valFilter in diffExpResult.ValueFilters)
                {
                    lsbDiffExpFilters.Items.Add(valFilter.FilterText);
                }

                pbDiffExp.BackgroundImage = diffExpResult.GetImage();

                // Must be set before the button is clicked, because the button creates a page of
                // this type. Single comparisons open ResultsComparisonSingle and every other type
                // opens ResultsComparisonMultiTemp.
                bGetResultsDiffExp.PageChangeType = diffExpResult.ComparisonType == GEAP.Enums.DiffExp.ComparisonType.Single ? typeof(ResultsComparisonSingle) : typeof(ResultsComparisonMultiTemp);

                lsbDiffExpAnalyses.EndUpdate();
            }

            else
            {
                showOrHide = false;
            }

            // The remove button, filter box, image and results button all follow the same flag, so
            // they appear together only for a live result.
            bRemoveDiffExp.Enabled = gbDiffExpFilters.Visible = pbDiffExp.Visible = bGetResultsDiffExp.Enabled = showOrHide;
        }

        void bRemoveDiffExp_Click(object sender, EventArgs e)
        {
            if (lsbDiffExpAnalyses.SelectedItem is DiffExpResultCollection derc)
            {
                // The default button is No, so pressing Enter does not delete the analysis.
                if (_selectedSession != null && MessageBox.Show(LanguageManaging.Eng("Esta operação apagará todos os dados associados a esta análise: \n" + derc.Title + " \n\nDeseja prosseguir?", "This operation will erase all data related to the following analysis: \n" + derc.Title + " \n\nContinue anyway?"),
                LanguageManaging.Eng("Deletar Análise", "Delete Analysis"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (WaitWindow.DoAsync(() => derc.Delete(_selectedSession)) == DialogResult.OK)
                    {
                        // The item is removed from the list only when the background delete
                        // reports OK.
                        lsbDiffExpAnalyses.Items.Remove(derc);
                    }
                }
            }
        }

        /// <summary>
        /// Hands the session's quality results and parent project to a ResultsQualityMetrics page.
        /// Navigation is cancelled when there are no results or the target page has a different
        /// type.
        /// </summary>
        void bGetResultsQuality_SettingPage(object sender, PageChangeEventArgs e)
        {
            if (_selectedSession?.QualityResults is QualityResults results)
            {
                if(e.TargetPage is ResultsQualityMetrics metrics)
                {
                    metrics.Results = results;
                    metrics.CurrentProject = _selectedSession.ParentProject;
                    return;
                }
            }

            e.Cancel = true;
        }

        void bGetResultsDiffExp_SettingPage(object sender, PageChangeEventArgs e)
        {
            if (lsbDiffExpAnalyses.SelectedItem is DiffExpResultCollection diffExpAnalyseResult)
            {
                // The full tables are loaded under the wait window before the collection is given
                // to the results page.
                WaitWindow.DoAsync(diffExpAnalyseResult.LoadFullTables, ParentPageControl.CurrentProjects);

                if (e.TargetPage is ResultsComparisonBase resultsComparison)
                {
                    diffExpAnalyseResult.OpenedInProject = true;
                    resultsComparison.ComparisonResults = diffExpAnalyseResult;

                    if (resultsComparison is ResultsComparisonMultiTemp multiTemp)
                    {
                        multiTemp.RenderResults();
                    }

                    // A fully loaded session gets this result's code lines stored under the
                    // "diffexp" tag. Otherwise the results page receives the session so it can
                    // load it later.
                    if (SelectedSession != null)
                    {
                        if (SelectedSession.IsFullyLoaded)
                        {
                            SelectedSession.CodeBuilder.AddOrUpdateByTag(diffExpAnalyseResult.GenerateCodeLines(SelectedSession), "diffexp", false);
                        }
                        else
                        {
                            resultsComparison.SetLazyLoadSession(SelectedSession);
                        }
                    }
                }
            }
        }

        void bOpenSession_SettingPage(object sender, PageChangeEventArgs e)
        {
            // Cancelled by default; it is re-enabled only after the session loads successfully and
            // the target is an AnalysisOverview.
            e.Cancel = true;

            if (WaitWindow.DoAsync(() =>
            {
                _selectedSession.StartFullSessionFromDB();
                _selectedSession.RefreshSessionInfo();
            }) == DialogResult.OK)
            {
                if (e.TargetPage is AnalysisOverview ao)
                {
                    // The session is handed to the page control, using SessionUnloadMethod.Unload,
                    // before the overview renders, since RenderGeoInfo runs after it.
                    ParentPageControl.SetSession(_selectedSession, SessionUnloadMethod.Unload);
                    ao.CurrentProject = _currentProject;
                    ao.RenderGeoInfo();
                    e.Cancel = false;
                }
            }
        }

        void bDelete_Click(object sender, EventArgs e)
        {
            // After a successful database delete, assigning null through the setter hides the tabs
            // and empties the samples and DE lists.
            if (_selectedSession != null && WaitWindow.DoAsync(() => _selectedSession.DeleteInDB(true)) == DialogResult.OK)
            {
                lsbSessions.Items.Remove(_selectedSession);
                SelectedSession = null;
            }
        }

        /// <summary>
        /// When this page is shown again from the page stack, the three lists are rebuilt from the
        /// current project and session.
        /// </summary>
        public override void OnPageReopeningByStack()
        {
            base.OnPageReopeningByStack();

            refreshSessions();
            refreshSamples();
            refreshDiffExp();
        }


        public override string DefaultPageName => "My Project";

        public override string DefaultPageCaption => "Project";

        /// <summary>
        /// Names ProjectsSection as this page's default previous page.
        /// </summary>
        public override Type DefaultPreviousPageType => typeof(ProjectsSection);

        /// <summary>
        /// Disposes the components container, which owns the two DocControls and the tab image
        /// list, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. The three open-session buttons share
        /// bOpenSession_SettingPage. bGetResultsDiffExp gets no PageChangeType here; it is assigned
        /// when a DE result is selected.
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
            var docLegend1 = new DocLegend();
            var docLegend2 = new DocLegend();
            var docLegend3 = new DocLegend();
            var docLegend4 = new DocLegend();
            var docLegend5 = new DocLegend();
            var docLegend6 = new DocLegend();
            var docLegend7 = new DocLegend();
            var docLegend11 = new DocLegend();
            var docLegend18 = new DocLegend();
            var docLegend19 = new DocLegend();
            var docLegend20 = new DocLegend();
            var docLegend21 = new DocLegend();
            var docLegend8 = new DocLegend();
            var docLegend9 = new DocLegend();
            var docLegend10 = new DocLegend();
            var docEmptyArea1 = new DocEmptyArea();
            var docEmptyArea2 = new DocEmptyArea();
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            var docLegend12 = new DocLegend();
            var docLegend13 = new DocLegend();
            var docLegend14 = new DocLegend();
            var docLegend15 = new DocLegend();
            var docLegend16 = new DocLegend();
            var docLegend17 = new DocLegend();
            var docEmptyArea3 = new DocEmptyArea();
            var resources = new ComponentResourceManager(typeof(OpenedProject));
            var dataGridViewCellStyle5 = new DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new DataGridViewCellStyle();
            docControlQuality = new DocControl(components);
            tpgSessionQuality = new TabPage();
            panelQuality = new Panel();
            bOpenSession2 = new ButtonForPages();
            bGetResultsQuality = new ButtonForPages();
            dgvQuality = new DataGridView();
            colIndex = new DataGridViewTextBoxColumn();
            colTitle = new DataGridViewTextBoxColumn();
            colResult = new DataGridViewTextBoxColumn();
            mpbQuality = new MetaPictureBox();
            docControlDifExp = new DocControl(components);
            tpgSessionDiffExp = new TabPage();
            panelDiffExp = new Panel();
            bOpenSession3 = new ButtonForPages();
            gbDiffExpFilters = new GroupBox();
            lsbDiffExpFilters = new ListBox();
            pbDiffExp = new PictureBox();
            bGetResultsDiffExp = new ButtonForPages();
            lsbDiffExpAnalyses = new ListBox();
            bRemoveDiffExp = new ButtonForPages();
            gbDateCreate = new GroupBox();
            lbDateCreate = new Label();
            gbUpDate = new GroupBox();
            lbUpDate = new Label();
            gbAuthor = new GroupBox();
            lbAuthor = new Label();
            lbSections = new Label();
            lsbSessions = new ListBox();
            tbctrlSession = new TabControl();
            tpgSessionInfo = new TabPage();
            panelInfo = new Panel();
            bOpenSession = new ButtonForPages();
            lsbSamples = new ListBox();
            dgvTreatInfo = new DataGridView();
            colRawKey = new DataGridViewTextBoxColumn();
            colRawValue = new DataGridViewTextBoxColumn();
            lbGPLCode = new Label();
            lbTreatInfo = new Label();
            lbSamples = new Label();
            lbSeriesTitle = new Label();
            lbGSECode = new Label();
            imageListTpgs = new ImageList(components);
            lbCurrentSession = new Label();
            bDelete = new ButtonForPages();
            bNewSession = new ButtonForPages();
            ((ISupportInitialize)pageDocCtrl).BeginInit();
            ((ISupportInitialize)docControlQuality).BeginInit();
            tpgSessionQuality.SuspendLayout();
            panelQuality.SuspendLayout();
            ((ISupportInitialize)dgvQuality).BeginInit();
            ((ISupportInitialize)mpbQuality).BeginInit();
            ((ISupportInitialize)docControlDifExp).BeginInit();
            tpgSessionDiffExp.SuspendLayout();
            panelDiffExp.SuspendLayout();
            gbDiffExpFilters.SuspendLayout();
            ((ISupportInitialize)pbDiffExp).BeginInit();
            gbDateCreate.SuspendLayout();
            gbUpDate.SuspendLayout();
            gbAuthor.SuspendLayout();
            tbctrlSession.SuspendLayout();
            tpgSessionInfo.SuspendLayout();
            panelInfo.SuspendLayout();
            ((ISupportInitialize)dgvTreatInfo).BeginInit();
            SuspendLayout();
            // 
            // pageDocCtrl
            // 
            pageDocCtrl.ContainingTabPage = tpgSessionInfo;
            pageDocCtrl.CustomID = "openedproj";
            pageDocCtrl.DocTitle.English = "Project Information";
            pageDocCtrl.DocTitle.Portuguese = "Page";
            pageDocCtrl.DocumentPath = "refguide/datastorage/openedproj";
            docLegend1.AssociatedControl = null;
            docLegend1.Description.English = "Project header displaying the date and author names.";
            docLegend1.Height = 40;
            docLegend1.LabelBorderColor = Color.White;
            docLegend1.Name = null;
            resources.ApplyResources(docLegend1, "docLegend1");
            docLegend1.Title.English = "Project header";
            docLegend1.Width = 684;
            docLegend1.X = 7;
            docLegend1.Y = 8;
            docLegend2.AssociatedControl = null;
            docLegend2.Description.English = "Redirects to the preanalysis page.";
            docLegend2.Height = 32;
            docLegend2.LabelBorderColor = Color.White;
            docLegend2.Name = null;
            resources.ApplyResources(docLegend2, "docLegend2");
            docLegend2.Title.English = "New Session";
            docLegend2.Width = 120;
            docLegend2.X = 8;
            docLegend2.Y = 82;
            docLegend3.AssociatedControl = null;
            docLegend3.Description.English = "List of saved sessions in this project. The session information is displayed by selecting one item in this list.";
            docLegend3.Height = 244;
            docLegend3.LabelBorderColor = Color.White;
            docLegend3.Name = null;
            resources.ApplyResources(docLegend3, "docLegend3");
            docLegend3.Title.English = "Session list";
            docLegend3.Width = 120;
            docLegend3.X = 8;
            docLegend3.Y = 119;
            docLegend4.AssociatedControl = null;
            docLegend4.Description.English = "Deletes the selected session in the list.";
            docLegend4.Height = 24;
            docLegend4.LabelBorderColor = Color.White;
            docLegend4.Name = null;
            resources.ApplyResources(docLegend4, "docLegend4");
            docLegend4.Title.English = "Delete session";
            docLegend4.Width = 120;
            docLegend4.X = 8;
            docLegend4.Y = 368;
            docLegend5.AssociatedControl = null;
            docLegend5.Description.English = "Title of the selected session in the list.";
            docLegend5.Height = 32;
            docLegend5.LabelBorderColor = Color.White;
            docLegend5.Name = null;
            resources.ApplyResources(docLegend5, "docLegend5");
            docLegend5.Title.English = "Selected Session title";
            docLegend5.Width = 544;
            docLegend5.X = 144;
            docLegend5.Y = 52;
            docLegend6.AssociatedControl = null;
            docLegend6.Description.English = "Basic information about the processed datasets.";
            docLegend6.Height = 40;
            docLegend6.LabelBorderColor = Color.White;
            docLegend6.Name = null;
            resources.ApplyResources(docLegend6, "docLegend6");
            docLegend6.Title.English = "Information tab";
            docLegend6.Width = 176;
            docLegend6.X = 144;
            docLegend6.Y = 88;
            docLegend7.AssociatedControl = docControlQuality;
            docLegend7.Description.English = "Last saved quality analysis results. Not available in the absence of saved results.";
            docLegend7.Height = 40;
            docLegend7.Hyperlink = "#projs-qualitytab";
            docLegend7.LabelBorderColor = Color.White;
            docLegend7.Name = null;
            resources.ApplyResources(docLegend7, "docLegend7");
            docLegend7.Title.English = "Quality analysis tab";
            docLegend7.Width = 176;
            docLegend7.X = 328;
            docLegend7.Y = 90;
            docLegend11.AssociatedControl = docControlDifExp;
            docLegend11.Description.English = "Saved differential expression analysis results. Not available in the absence of saved results.";
            docLegend11.Height = 40;
            docLegend11.Hyperlink = "#projs-detab";
            docLegend11.LabelBorderColor = Color.White;
            docLegend11.Name = null;
            resources.ApplyResources(docLegend11, "docLegend11");
            docLegend11.Title.English = "DE Results tab";
            docLegend11.Width = 176;
            docLegend11.X = 510;
            docLegend11.Y = 90;
            docLegend18.AssociatedControl = null;
            docLegend18.Description.English = "Contains the Series's title, identifier and platform.";
            docLegend18.Height = 72;
            docLegend18.LabelBorderColor = Color.White;
            docLegend18.Name = null;
            resources.ApplyResources(docLegend18, "docLegend18");
            docLegend18.Title.English = "Dataset basic information";
            docLegend18.Width = 336;
            docLegend18.X = 152;
            docLegend18.Y = 144;
            docLegend19.AssociatedControl = null;
            docLegend19.Description.English = "Table of parameters used for statistical treatment during preanalysis.\r\nNot displayed in absence of these parameters.";
            docLegend19.Height = 160;
            docLegend19.LabelBorderColor = Color.White;
            docLegend19.Name = null;
            resources.ApplyResources(docLegend19, "docLegend19");
            docLegend19.Title.English = "Treatment information";
            docLegend19.Width = 336;
            docLegend19.X = 152;
            docLegend19.Y = 216;
            docLegend20.AssociatedControl = null;
            docLegend20.Description.English = "List of sample names contained in this session.";
            docLegend20.Height = 200;
            docLegend20.LabelBorderColor = Color.White;
            docLegend20.Name = null;
            resources.ApplyResources(docLegend20, "docLegend20");
            docLegend20.Title.English = "Samples list";
            docLegend20.Width = 184;
            docLegend20.X = 496;
            docLegend20.Y = 136;
            docLegend21.AssociatedControl = null;
            docLegend21.Description.English = "Reloads the session and its contents.";
            docLegend21.Height = 32;
            docLegend21.LabelBorderColor = Color.White;
            docLegend21.Name = null;
            resources.ApplyResources(docLegend21, "docLegend21");
            docLegend21.Redirect.Target = typeof(AnalysisOverview);
            docLegend21.Title.English = "Load session";
            docLegend21.Width = 176;
            docLegend21.X = 502;
            docLegend21.Y = 348;
            pageDocCtrl.Elements.Add(docLegend1);
            pageDocCtrl.Elements.Add(docLegend2);
            pageDocCtrl.Elements.Add(docLegend3);
            pageDocCtrl.Elements.Add(docLegend4);
            pageDocCtrl.Elements.Add(docLegend5);
            pageDocCtrl.Elements.Add(docLegend6);
            pageDocCtrl.Elements.Add(docLegend7);
            pageDocCtrl.Elements.Add(docLegend11);
            pageDocCtrl.Elements.Add(docLegend18);
            pageDocCtrl.Elements.Add(docLegend19);
            pageDocCtrl.Elements.Add(docLegend20);
            pageDocCtrl.Elements.Add(docLegend21);
            // 
            // docControlQuality
            // 
            docControlQuality.ContainerControl = this;
            docControlQuality.ContainingTabPage = tpgSessionQuality;
            docControlQuality.CustomID = "projs-qualitytab";
            docControlQuality.DefocusMargin = new Padding(3);
            docControlQuality.DefocusNonContentArea = true;
            docControlQuality.DocTitle.English = "Quality analysis results";
            docControlQuality.DocumentPath = "refguide/datastorage/openedproj";
            docLegend8.AssociatedControl = null;
            docLegend8.Description.English = "List of samples used in the current quality analysis. The last column indicates which samples showed statistical outliers.";
            docLegend8.Height = 240;
            docLegend8.LabelBorderColor = Color.White;
            docLegend8.Name = null;
            resources.ApplyResources(docLegend8, "docLegend8");
            docLegend8.Title.English = "Samples list";
            docLegend8.Width = 208;
            docLegend8.X = 150;
            docLegend8.Y = 140;
            docLegend9.AssociatedControl = null;
            docLegend9.Description.English = "The caption of the first section of quality results (i.e., the distance between arrays).";
            docLegend9.Height = 184;
            docLegend9.LabelBorderColor = Color.White;
            docLegend9.Name = null;
            resources.ApplyResources(docLegend9, "docLegend9");
            docLegend9.Title.English = "Quality results caption";
            docLegend9.Width = 312;
            docLegend9.X = 366;
            docLegend9.Y = 140;
            docLegend10.AssociatedControl = null;
            docLegend10.Description.English = "Loads the quality analysis results. This action will not load the session itself.";
            docLegend10.Height = 32;
            docLegend10.LabelBorderColor = Color.White;
            docLegend10.Name = null;
            resources.ApplyResources(docLegend10, "docLegend10");
            docLegend10.Title.English = "Confer results";
            docLegend10.Width = 176;
            docLegend10.X = 502;
            docLegend10.Y = 348;
            docEmptyArea1.CauseDefocus = true;
            docEmptyArea1.Height = 40;
            docEmptyArea1.Name = null;
            docEmptyArea1.Width = 176;
            docEmptyArea1.X = 144;
            docEmptyArea1.Y = 88;
            docEmptyArea2.CauseDefocus = true;
            docEmptyArea2.Height = 40;
            docEmptyArea2.Name = null;
            docEmptyArea2.Width = 176;
            docEmptyArea2.X = 512;
            docEmptyArea2.Y = 88;
            docControlQuality.Elements.Add(docLegend8);
            docControlQuality.Elements.Add(docLegend9);
            docControlQuality.Elements.Add(docLegend10);
            docControlQuality.Elements.Add(docEmptyArea1);
            docControlQuality.Elements.Add(docEmptyArea2);
            // 
            // tpgSessionQuality
            // 
            resources.ApplyResources(tpgSessionQuality, "tpgSessionQuality");
            tpgSessionQuality.Controls.Add(panelQuality);
            tpgSessionQuality.Name = "tpgSessionQuality";
            tpgSessionQuality.UseVisualStyleBackColor = true;
            // 
            // panelQuality
            // 
            resources.ApplyResources(panelQuality, "panelQuality");
            panelQuality.Controls.Add(bOpenSession2);
            panelQuality.Controls.Add(bGetResultsQuality);
            panelQuality.Controls.Add(dgvQuality);
            panelQuality.Controls.Add(mpbQuality);
            panelQuality.Name = "panelQuality";
            // 
            // bOpenSession2
            // 
            resources.ApplyResources(bOpenSession2, "bOpenSession2");
            bOpenSession2.BackColor = SystemColors.Control;
            bOpenSession2.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bOpenSession2.BorderColorChecked = Color.FromArgb(224, 224, 224);
            bOpenSession2.BorderColorInactive = Color.LightGray;
            bOpenSession2.BorderColorMouseOver = Color.FromArgb(128, 255, 128);
            bOpenSession2.BorderColorNormal = Color.FromArgb(192, 255, 192);
            bOpenSession2.BorderColorPushed = Color.Lime;
            bOpenSession2.BorderTexture = Resources.BorderButton01;
            bOpenSession2.FillWithBorderTemplate = true;
            bOpenSession2.ForeColor = Color.FromArgb(0, 64, 0);
            SetHelpTextEnglish(bOpenSession2, "");
            SetHelpTextPtBR(bOpenSession2, "");
            bOpenSession2.MousePressed = false;
            bOpenSession2.Name = "bOpenSession2";
            bOpenSession2.NewPageShortTitle.English = "Overview";
            bOpenSession2.NewPageShortTitle.Portuguese = "Geral";
            bOpenSession2.NewPageTitle.English = "Overview";
            bOpenSession2.NewPageTitle.Portuguese = "Visão Geral";
            bOpenSession2.PageChangeActive = true;
            bOpenSession2.PageChangeType = typeof(AnalysisOverview);
            bOpenSession2.ShowBordersIfFocused = true;
            bOpenSession2.Transparency = 0;
            bOpenSession2.UseVisualStyleBackColor = false;
            bOpenSession2.SettingPage += bOpenSession_SettingPage;
            // 
            // bGetResultsQuality
            // 
            resources.ApplyResources(bGetResultsQuality, "bGetResultsQuality");
            bGetResultsQuality.BackColor = SystemColors.Control;
            bGetResultsQuality.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bGetResultsQuality.BorderColorChecked = Color.FromArgb(224, 224, 224);
            bGetResultsQuality.BorderColorInactive = Color.LightGray;
            bGetResultsQuality.BorderColorMouseOver = Color.FromArgb(128, 255, 255);
            bGetResultsQuality.BorderColorNormal = Color.FromArgb(192, 255, 255);
            bGetResultsQuality.BorderColorPushed = Color.Turquoise;
            bGetResultsQuality.BorderTexture = Resources.BorderButton01;
            bGetResultsQuality.FillWithBorderTemplate = true;
            bGetResultsQuality.ForeColor = Color.FromArgb(0, 64, 64);
            SetHelpTextEnglish(bGetResultsQuality, "");
            SetHelpTextPtBR(bGetResultsQuality, "");
            bGetResultsQuality.MousePressed = false;
            bGetResultsQuality.Name = "bGetResultsQuality";
            bGetResultsQuality.NewPageShortTitle.English = "Results";
            bGetResultsQuality.NewPageShortTitle.Portuguese = "Resultados";
            bGetResultsQuality.NewPageTitle.English = "Quality Analysis - Results";
            bGetResultsQuality.NewPageTitle.Portuguese = "Análise de Qualidade - Resultados";
            bGetResultsQuality.PageChangeActive = true;
            bGetResultsQuality.PageChangeType = typeof(ResultsQualityMetrics);
            bGetResultsQuality.ShowBordersIfFocused = true;
            bGetResultsQuality.Transparency = 0;
            bGetResultsQuality.UseVisualStyleBackColor = false;
            bGetResultsQuality.SettingPage += bGetResultsQuality_SettingPage;
            // 
            // dgvQuality
            // 
            resources.ApplyResources(dgvQuality, "dgvQuality");
            dgvQuality.AllowUserToAddRows = false;
            dgvQuality.AllowUserToDeleteRows = false;
            dgvQuality.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.ButtonFace;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.ControlLight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dgvQuality.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvQuality.BackgroundColor = SystemColors.Window;
            dgvQuality.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvQuality.Columns.AddRange(new DataGridViewColumn[] { colIndex, colTitle, colResult });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.ButtonFace;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvQuality.DefaultCellStyle = dataGridViewCellStyle2;
            SetHelpTextEnglish(dgvQuality, "");
            SetHelpTextPtBR(dgvQuality, "");
            dgvQuality.Name = "dgvQuality";
            dgvQuality.ReadOnly = true;
            dgvQuality.RowHeadersVisible = false;
            // 
            // colIndex
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            colIndex.DefaultCellStyle = dataGridViewCellStyle3;
            colIndex.DividerWidth = 2;
            resources.ApplyResources(colIndex, "colIndex");
            colIndex.Name = "colIndex";
            colIndex.ReadOnly = true;
            // 
            // colTitle
            // 
            colTitle.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colTitle.FillWeight = 300F;
            resources.ApplyResources(colTitle, "colTitle");
            colTitle.Name = "colTitle";
            colTitle.ReadOnly = true;
            // 
            // colResult
            // 
            colResult.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new Font("Arial Black", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            colResult.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(colResult, "colResult");
            colResult.Name = "colResult";
            colResult.ReadOnly = true;
            // 
            // mpbQuality
            // 
            resources.ApplyResources(mpbQuality, "mpbQuality");
            mpbQuality.EnableViewer = false;
            SetHelpTextEnglish(mpbQuality, "");
            SetHelpTextPtBR(mpbQuality, "");
            mpbQuality.Name = "mpbQuality";
            mpbQuality.OriginalProportion = new Size(0, 0);
            mpbQuality.PaintOffset = new Padding(5, 5, 2, 2);
            mpbQuality.TabStop = false;
            // 
            // docControlDifExp
            // 
            docControlDifExp.ContainerControl = this;
            docControlDifExp.ContainingTabPage = tpgSessionDiffExp;
            docControlDifExp.CustomID = "projs-detab";
            docControlDifExp.DefocusMargin = new Padding(3);
            docControlDifExp.DocTitle.English = "Differential expression results";
            docControlDifExp.DocumentPath = "refguide/datastorage/openedproj";
            docLegend12.AssociatedControl = null;
            docLegend12.Description.English = "List of DE results in this session.";
            docLegend12.Height = 212;
            docLegend12.LabelBorderColor = Color.White;
            docLegend12.Name = null;
            resources.ApplyResources(docLegend12, "docLegend12");
            docLegend12.Title.English = "List of DE results";
            docLegend12.Width = 142;
            docLegend12.X = 152;
            docLegend12.Y = 140;
            docLegend13.AssociatedControl = null;
            docLegend13.Description.English = "List of filters applied on the results table.";
            docLegend13.Height = 200;
            docLegend13.LabelBorderColor = Color.White;
            docLegend13.Name = null;
            resources.ApplyResources(docLegend13, "docLegend13");
            docLegend13.Title.English = "Applied filters";
            docLegend13.Width = 144;
            docLegend13.X = 302;
            docLegend13.Y = 140;
            docLegend14.AssociatedControl = null;
            docLegend14.Description.English = "The caption of the selected result represented as a pie chart for single comparisons, bar plots for multiple comparisons, and stacked plots for temporal comparisons.";
            docLegend14.Height = 200;
            docLegend14.LabelBorderColor = Color.White;
            docLegend14.Name = null;
            resources.ApplyResources(docLegend14, "docLegend14");
            docLegend14.Title.English = "DE results caption";
            docLegend14.Width = 224;
            docLegend14.X = 454;
            docLegend14.Y = 140;
            docLegend15.AssociatedControl = null;
            docLegend15.Description.English = "Removes the selected result";
            docLegend15.Height = 24;
            docLegend15.LabelBorderColor = Color.White;
            docLegend15.Name = null;
            resources.ApplyResources(docLegend15, "docLegend15");
            docLegend15.Title.English = "Remove result";
            docLegend15.Width = 142;
            docLegend15.X = 152;
            docLegend15.Y = 357;
            docLegend16.AssociatedControl = null;
            docLegend16.Description.English = "Loads the entire session and its contents. Required to edit the results or perform further analyses using them.";
            docLegend16.Height = 32;
            docLegend16.LabelBorderColor = Color.White;
            docLegend16.Name = null;
            resources.ApplyResources(docLegend16, "docLegend16");
            docLegend16.Title.English = "Load session";
            docLegend16.Width = 128;
            docLegend16.X = 366;
            docLegend16.Y = 348;
            docLegend17.AssociatedControl = null;
            docLegend17.Description.English = "Loads the selected DE analysis results. If the session is not loaded, this action will only enable inspecting the results, but not performing further analyses.";
            docLegend17.Height = 32;
            docLegend17.LabelBorderColor = Color.White;
            docLegend17.Name = null;
            resources.ApplyResources(docLegend17, "docLegend17");
            docLegend17.Title.English = "Confer results";
            docLegend17.Width = 176;
            docLegend17.X = 502;
            docLegend17.Y = 348;
            docEmptyArea3.CauseDefocus = true;
            docEmptyArea3.Height = 40;
            docEmptyArea3.Name = null;
            docEmptyArea3.Width = 363;
            docEmptyArea3.X = 144;
            docEmptyArea3.Y = 88;
            docControlDifExp.Elements.Add(docLegend12);
            docControlDifExp.Elements.Add(docLegend13);
            docControlDifExp.Elements.Add(docLegend14);
            docControlDifExp.Elements.Add(docLegend15);
            docControlDifExp.Elements.Add(docLegend16);
            docControlDifExp.Elements.Add(docLegend17);
            docControlDifExp.Elements.Add(docEmptyArea3);
            // 
            // tpgSessionDiffExp
            // 
            resources.ApplyResources(tpgSessionDiffExp, "tpgSessionDiffExp");
            tpgSessionDiffExp.Controls.Add(panelDiffExp);
            tpgSessionDiffExp.Name = "tpgSessionDiffExp";
            tpgSessionDiffExp.UseVisualStyleBackColor = true;
            // 
            // panelDiffExp
            // 
            resources.ApplyResources(panelDiffExp, "panelDiffExp");
            panelDiffExp.Controls.Add(bOpenSession3);
            panelDiffExp.Controls.Add(gbDiffExpFilters);
            panelDiffExp.Controls.Add(pbDiffExp);
            panelDiffExp.Controls.Add(bGetResultsDiffExp);
            panelDiffExp.Controls.Add(lsbDiffExpAnalyses);
            panelDiffExp.Controls.Add(bRemoveDiffExp);
            panelDiffExp.Name = "panelDiffExp";
            // 
            // bOpenSession3
            // 
            resources.ApplyResources(bOpenSession3, "bOpenSession3");
            bOpenSession3.BackColor = SystemColors.Control;
            bOpenSession3.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bOpenSession3.BorderColorChecked = Color.FromArgb(224, 224, 224);
            bOpenSession3.BorderColorInactive = Color.LightGray;
            bOpenSession3.BorderColorMouseOver = Color.FromArgb(128, 255, 128);
            bOpenSession3.BorderColorNormal = Color.FromArgb(192, 255, 192);
            bOpenSession3.BorderColorPushed = Color.Lime;
            bOpenSession3.BorderTexture = Resources.BorderButton01;
            bOpenSession3.FillWithBorderTemplate = true;
            bOpenSession3.ForeColor = Color.FromArgb(0, 64, 0);
            SetHelpTextEnglish(bOpenSession3, "");
            SetHelpTextPtBR(bOpenSession3, "");
            bOpenSession3.MousePressed = false;
            bOpenSession3.Name = "bOpenSession3";
            bOpenSession3.NewPageShortTitle.English = "Overview";
            bOpenSession3.NewPageShortTitle.Portuguese = "Geral";
            bOpenSession3.NewPageTitle.English = "Overview";
            bOpenSession3.NewPageTitle.Portuguese = "Visão Geral";
            bOpenSession3.PageChangeActive = true;
            bOpenSession3.PageChangeType = typeof(AnalysisOverview);
            bOpenSession3.ShowBordersIfFocused = true;
            bOpenSession3.Transparency = 0;
            bOpenSession3.UseVisualStyleBackColor = false;
            bOpenSession3.SettingPage += bOpenSession_SettingPage;
            // 
            // gbDiffExpFilters
            // 
            resources.ApplyResources(gbDiffExpFilters, "gbDiffExpFilters");
            gbDiffExpFilters.Controls.Add(lsbDiffExpFilters);
            SetHelpTextEnglish(gbDiffExpFilters, "");
            SetHelpTextPtBR(gbDiffExpFilters, "");
            gbDiffExpFilters.Name = "gbDiffExpFilters";
            gbDiffExpFilters.TabStop = false;
            // 
            // lsbDiffExpFilters
            // 
            resources.ApplyResources(lsbDiffExpFilters, "lsbDiffExpFilters");
            lsbDiffExpFilters.BorderStyle = BorderStyle.None;
            lsbDiffExpFilters.FormattingEnabled = true;
            SetHelpTextEnglish(lsbDiffExpFilters, "");
            SetHelpTextPtBR(lsbDiffExpFilters, "");
            lsbDiffExpFilters.Name = "lsbDiffExpFilters";
            lsbDiffExpFilters.SelectionMode = SelectionMode.None;
            // 
            // pbDiffExp
            // 
            resources.ApplyResources(pbDiffExp, "pbDiffExp");
            SetHelpTextEnglish(pbDiffExp, "");
            SetHelpTextPtBR(pbDiffExp, "");
            pbDiffExp.Name = "pbDiffExp";
            pbDiffExp.TabStop = false;
            // 
            // bGetResultsDiffExp
            // 
            resources.ApplyResources(bGetResultsDiffExp, "bGetResultsDiffExp");
            bGetResultsDiffExp.BackColor = SystemColors.Control;
            bGetResultsDiffExp.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bGetResultsDiffExp.BorderColorChecked = Color.FromArgb(224, 224, 224);
            bGetResultsDiffExp.BorderColorInactive = Color.LightGray;
            bGetResultsDiffExp.BorderColorMouseOver = Color.FromArgb(128, 255, 255);
            bGetResultsDiffExp.BorderColorNormal = Color.FromArgb(192, 255, 255);
            bGetResultsDiffExp.BorderColorPushed = Color.Turquoise;
            bGetResultsDiffExp.BorderTexture = Resources.BorderButton01;
            bGetResultsDiffExp.FillWithBorderTemplate = true;
            bGetResultsDiffExp.ForeColor = Color.FromArgb(0, 64, 64);
            SetHelpTextEnglish(bGetResultsDiffExp, "");
            SetHelpTextPtBR(bGetResultsDiffExp, "");
            bGetResultsDiffExp.MousePressed = false;
            bGetResultsDiffExp.Name = "bGetResultsDiffExp";
            bGetResultsDiffExp.NewPageShortTitle.English = "Results";
            bGetResultsDiffExp.NewPageShortTitle.Portuguese = "Resultados";
            bGetResultsDiffExp.NewPageTitle.English = "Differential Expression - Results";
            bGetResultsDiffExp.NewPageTitle.Portuguese = "Expressão Diferencial - Resultados";
            bGetResultsDiffExp.PageChangeActive = true;
            bGetResultsDiffExp.ShowBordersIfFocused = true;
            bGetResultsDiffExp.Transparency = 0;
            bGetResultsDiffExp.UseVisualStyleBackColor = false;
            bGetResultsDiffExp.SettingPage += bGetResultsDiffExp_SettingPage;
            // 
            // lsbDiffExpAnalyses
            // 
            resources.ApplyResources(lsbDiffExpAnalyses, "lsbDiffExpAnalyses");
            lsbDiffExpAnalyses.FormattingEnabled = true;
            SetHelpTextEnglish(lsbDiffExpAnalyses, "");
            SetHelpTextPtBR(lsbDiffExpAnalyses, "");
            lsbDiffExpAnalyses.Name = "lsbDiffExpAnalyses";
            lsbDiffExpAnalyses.SelectedValueChanged += lsbDiffExpAnalyses_SelectedValueChanged;
            // 
            // bRemoveDiffExp
            // 
            resources.ApplyResources(bRemoveDiffExp, "bRemoveDiffExp");
            bRemoveDiffExp.BackColor = SystemColors.Control;
            bRemoveDiffExp.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bRemoveDiffExp.BorderColorChecked = Color.FromArgb(224, 224, 224);
            bRemoveDiffExp.BorderColorInactive = Color.LightGray;
            bRemoveDiffExp.BorderColorMouseOver = Color.FromArgb(245, 126, 46);
            bRemoveDiffExp.BorderColorNormal = Color.FromArgb(255, 184, 124);
            bRemoveDiffExp.BorderColorPushed = Color.Chocolate;
            bRemoveDiffExp.BorderTexture = Resources.BorderButton01;
            bRemoveDiffExp.FillWithBorderTemplate = true;
            bRemoveDiffExp.ForeColor = Color.FromArgb(64, 32, 0);
            SetHelpTextEnglish(bRemoveDiffExp, "");
            SetHelpTextPtBR(bRemoveDiffExp, "");
            bRemoveDiffExp.MousePressed = false;
            bRemoveDiffExp.Name = "bRemoveDiffExp";
            bRemoveDiffExp.PageChangeActive = true;
            bRemoveDiffExp.ShowBordersIfFocused = true;
            bRemoveDiffExp.Transparency = 0;
            bRemoveDiffExp.UseVisualStyleBackColor = false;
            bRemoveDiffExp.Click += bRemoveDiffExp_Click;
            // 
            // gbDateCreate
            // 
            resources.ApplyResources(gbDateCreate, "gbDateCreate");
            gbDateCreate.Controls.Add(lbDateCreate);
            gbDateCreate.ForeColor = SystemColors.ControlDarkDark;
            SetHelpTextEnglish(gbDateCreate, "");
            SetHelpTextPtBR(gbDateCreate, "");
            gbDateCreate.Name = "gbDateCreate";
            gbDateCreate.TabStop = false;
            // 
            // lbDateCreate
            // 
            resources.ApplyResources(lbDateCreate, "lbDateCreate");
            lbDateCreate.ForeColor = SystemColors.ControlDark;
            SetHelpTextEnglish(lbDateCreate, "");
            SetHelpTextPtBR(lbDateCreate, "");
            lbDateCreate.Name = "lbDateCreate";
            // 
            // gbUpDate
            // 
            resources.ApplyResources(gbUpDate, "gbUpDate");
            gbUpDate.Controls.Add(lbUpDate);
            gbUpDate.ForeColor = SystemColors.ControlDarkDark;
            SetHelpTextEnglish(gbUpDate, "");
            SetHelpTextPtBR(gbUpDate, "");
            gbUpDate.Name = "gbUpDate";
            gbUpDate.TabStop = false;
            // 
            // lbUpDate
            // 
            resources.ApplyResources(lbUpDate, "lbUpDate");
            lbUpDate.ForeColor = SystemColors.ControlDark;
            SetHelpTextEnglish(lbUpDate, "");
            SetHelpTextPtBR(lbUpDate, "");
            lbUpDate.Name = "lbUpDate";
            // 
            // gbAuthor
            // 
            resources.ApplyResources(gbAuthor, "gbAuthor");
            gbAuthor.Controls.Add(lbAuthor);
            gbAuthor.ForeColor = SystemColors.ControlDarkDark;
            SetHelpTextEnglish(gbAuthor, "");
            SetHelpTextPtBR(gbAuthor, "");
            gbAuthor.Name = "gbAuthor";
            gbAuthor.TabStop = false;
            // 
            // lbAuthor
            // 
            resources.ApplyResources(lbAuthor, "lbAuthor");
            lbAuthor.ForeColor = SystemColors.ControlDark;
            SetHelpTextEnglish(lbAuthor, "");
            SetHelpTextPtBR(lbAuthor, "");
            lbAuthor.Name = "lbAuthor";
            // 
            // lbSections
            // 
            resources.ApplyResources(lbSections, "lbSections");
            SetHelpTextEnglish(lbSections, "");
            SetHelpTextPtBR(lbSections, "");
            lbSections.Name = "lbSections";
            // 
            // lsbSessions
            // 
            resources.ApplyResources(lsbSessions, "lsbSessions");
            lsbSessions.FormattingEnabled = true;
            SetHelpTextEnglish(lsbSessions, "");
            SetHelpTextPtBR(lsbSessions, "");
            lsbSessions.Name = "lsbSessions";
            lsbSessions.SelectedValueChanged += lsbSessions_SelectedValueChanged;
            // 
            // tbctrlSession
            // 
            resources.ApplyResources(tbctrlSession, "tbctrlSession");
            tbctrlSession.Controls.Add(tpgSessionInfo);
            tbctrlSession.Controls.Add(tpgSessionQuality);
            tbctrlSession.Controls.Add(tpgSessionDiffExp);
            tbctrlSession.ImageList = imageListTpgs;
            tbctrlSession.Name = "tbctrlSession";
            tbctrlSession.SelectedIndex = 0;
            tbctrlSession.SizeMode = TabSizeMode.Fixed;
            // 
            // tpgSessionInfo
            // 
            resources.ApplyResources(tpgSessionInfo, "tpgSessionInfo");
            tpgSessionInfo.Controls.Add(panelInfo);
            tpgSessionInfo.Name = "tpgSessionInfo";
            tpgSessionInfo.UseVisualStyleBackColor = true;
            // 
            // panelInfo
            // 
            resources.ApplyResources(panelInfo, "panelInfo");
            panelInfo.BackColor = SystemColors.Control;
            panelInfo.Controls.Add(bOpenSession);
            panelInfo.Controls.Add(lsbSamples);
            panelInfo.Controls.Add(dgvTreatInfo);
            panelInfo.Controls.Add(lbGPLCode);
            panelInfo.Controls.Add(lbTreatInfo);
            panelInfo.Controls.Add(lbSamples);
            panelInfo.Controls.Add(lbSeriesTitle);
            panelInfo.Controls.Add(lbGSECode);
            panelInfo.Name = "panelInfo";
            // 
            // bOpenSession
            // 
            resources.ApplyResources(bOpenSession, "bOpenSession");
            bOpenSession.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bOpenSession.BorderColorChecked = Color.FromArgb(224, 224, 224);
            bOpenSession.BorderColorInactive = Color.LightGray;
            bOpenSession.BorderColorMouseOver = Color.FromArgb(128, 255, 128);
            bOpenSession.BorderColorNormal = Color.FromArgb(192, 255, 192);
            bOpenSession.BorderColorPushed = Color.Lime;
            bOpenSession.BorderTexture = Resources.BorderButton01;
            bOpenSession.FillWithBorderTemplate = true;
            bOpenSession.ForeColor = Color.FromArgb(0, 64, 0);
            SetHelpTextEnglish(bOpenSession, "");
            SetHelpTextPtBR(bOpenSession, "");
            bOpenSession.MousePressed = false;
            bOpenSession.Name = "bOpenSession";
            bOpenSession.NewPageShortTitle.English = "Overview";
            bOpenSession.NewPageShortTitle.Portuguese = "Geral";
            bOpenSession.NewPageTitle.English = "Overview";
            bOpenSession.NewPageTitle.Portuguese = "Visão Geral";
            bOpenSession.PageChangeActive = true;
            bOpenSession.PageChangeType = typeof(AnalysisOverview);
            bOpenSession.ShowBordersIfFocused = true;
            bOpenSession.Transparency = 0;
            bOpenSession.UseVisualStyleBackColor = false;
            bOpenSession.SettingPage += bOpenSession_SettingPage;
            // 
            // lsbSamples
            // 
            resources.ApplyResources(lsbSamples, "lsbSamples");
            lsbSamples.FormattingEnabled = true;
            SetHelpTextEnglish(lsbSamples, "");
            SetHelpTextPtBR(lsbSamples, "");
            lsbSamples.Name = "lsbSamples";
            // 
            // dgvTreatInfo
            // 
            resources.ApplyResources(dgvTreatInfo, "dgvTreatInfo");
            dgvTreatInfo.AllowUserToAddRows = false;
            dgvTreatInfo.AllowUserToDeleteRows = false;
            dgvTreatInfo.AllowUserToResizeColumns = false;
            dgvTreatInfo.AllowUserToResizeRows = false;
            dgvTreatInfo.BackgroundColor = SystemColors.Control;
            dgvTreatInfo.BorderStyle = BorderStyle.None;
            dgvTreatInfo.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.ControlLight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.WindowFrame;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            dgvTreatInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            dgvTreatInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvTreatInfo.ColumnHeadersVisible = false;
            dgvTreatInfo.Columns.AddRange(new DataGridViewColumn[] { colRawKey, colRawValue });
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle6.ForeColor = SystemColors.ControlDarkDark;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.ControlLight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.WindowFrame;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            dgvTreatInfo.DefaultCellStyle = dataGridViewCellStyle6;
            SetHelpTextEnglish(dgvTreatInfo, "");
            SetHelpTextPtBR(dgvTreatInfo, "");
            dgvTreatInfo.Name = "dgvTreatInfo";
            dgvTreatInfo.ReadOnly = true;
            dgvTreatInfo.RowHeadersVisible = false;
            dgvTreatInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // colRawKey
            // 
            colRawKey.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colRawKey.FillWeight = 80F;
            resources.ApplyResources(colRawKey, "colRawKey");
            colRawKey.Name = "colRawKey";
            colRawKey.ReadOnly = true;
            // 
            // colRawValue
            // 
            colRawValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(colRawValue, "colRawValue");
            colRawValue.Name = "colRawValue";
            colRawValue.ReadOnly = true;
            // 
            // lbGPLCode
            // 
            resources.ApplyResources(lbGPLCode, "lbGPLCode");
            SetHelpTextEnglish(lbGPLCode, "");
            SetHelpTextPtBR(lbGPLCode, "");
            lbGPLCode.Name = "lbGPLCode";
            // 
            // lbTreatInfo
            // 
            resources.ApplyResources(lbTreatInfo, "lbTreatInfo");
            SetHelpTextEnglish(lbTreatInfo, "");
            SetHelpTextPtBR(lbTreatInfo, "");
            lbTreatInfo.Name = "lbTreatInfo";
            // 
            // lbSamples
            // 
            resources.ApplyResources(lbSamples, "lbSamples");
            SetHelpTextEnglish(lbSamples, "");
            SetHelpTextPtBR(lbSamples, "");
            lbSamples.Name = "lbSamples";
            // 
            // lbSeriesTitle
            // 
            resources.ApplyResources(lbSeriesTitle, "lbSeriesTitle");
            lbSeriesTitle.AutoEllipsis = true;
            SetHelpTextEnglish(lbSeriesTitle, "");
            SetHelpTextPtBR(lbSeriesTitle, "");
            lbSeriesTitle.Name = "lbSeriesTitle";
            // 
            // lbGSECode
            // 
            resources.ApplyResources(lbGSECode, "lbGSECode");
            SetHelpTextEnglish(lbGSECode, "");
            SetHelpTextPtBR(lbGSECode, "");
            lbGSECode.Name = "lbGSECode";
            // 
            // imageListTpgs
            // 
            imageListTpgs.ImageStream = (ImageListStreamer)resources.GetObject("imageListTpgs.ImageStream");
            imageListTpgs.TransparentColor = Color.Transparent;
            imageListTpgs.Images.SetKeyName(0, "PieChart.png");
            imageListTpgs.Images.SetKeyName(1, "QualityCheck.png");
            imageListTpgs.Images.SetKeyName(2, "InfoCircle.png");
            // 
            // lbCurrentSession
            // 
            resources.ApplyResources(lbCurrentSession, "lbCurrentSession");
            lbCurrentSession.AutoEllipsis = true;
            SetHelpTextEnglish(lbCurrentSession, "");
            SetHelpTextPtBR(lbCurrentSession, "");
            lbCurrentSession.Name = "lbCurrentSession";
            // 
            // bDelete
            // 
            resources.ApplyResources(bDelete, "bDelete");
            bDelete.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bDelete.BorderColorChecked = Color.FromArgb(224, 224, 224);
            bDelete.BorderColorInactive = Color.LightGray;
            bDelete.BorderColorMouseOver = Color.FromArgb(255, 124, 124);
            bDelete.BorderColorNormal = Color.FromArgb(255, 96, 96);
            bDelete.BorderColorPushed = Color.FromArgb(255, 64, 64);
            bDelete.BorderTexture = Resources.BorderButton01;
            bDelete.FillWithBorderTemplate = true;
            bDelete.ForeColor = Color.FromArgb(64, 0, 0);
            SetHelpTextEnglish(bDelete, "");
            SetHelpTextPtBR(bDelete, "");
            bDelete.MousePressed = false;
            bDelete.Name = "bDelete";
            bDelete.PageChangeActive = true;
            bDelete.ShowBordersIfFocused = true;
            bDelete.Transparency = 0;
            bDelete.UseVisualStyleBackColor = false;
            bDelete.Click += bDelete_Click;
            // 
            // bNewSession
            // 
            resources.ApplyResources(bNewSession, "bNewSession");
            bNewSession.BorderColorBlendType = ButtonForPagesBase.BlendType.Darken;
            bNewSession.BorderColorChecked = Color.FromArgb(224, 224, 224);
            bNewSession.BorderColorInactive = Color.LightGray;
            bNewSession.BorderColorMouseOver = Color.FromArgb(192, 255, 255);
            bNewSession.BorderColorNormal = Color.FromArgb(200, 224, 255);
            bNewSession.BorderColorPushed = Color.DodgerBlue;
            bNewSession.BorderTexture = Resources.BorderButton01;
            bNewSession.FillWithBorderTemplate = true;
            bNewSession.ForeColor = Color.MidnightBlue;
            SetHelpTextEnglish(bNewSession, "");
            SetHelpTextPtBR(bNewSession, "");
            bNewSession.MousePressed = false;
            bNewSession.Name = "bNewSession";
            bNewSession.NewPageShortTitle.English = "Array Types";
            bNewSession.NewPageShortTitle.Portuguese = "Tipos de Arranjo";
            bNewSession.NewPageTitle.English = "Select Array Type";
            bNewSession.NewPageTitle.Portuguese = "Selecionar Tipo de Arranjo";
            bNewSession.PageChangeActive = true;
            bNewSession.PageChangeType = typeof(MatrixTypeSelection);
            bNewSession.ShowBordersIfFocused = true;
            bNewSession.Transparency = 0;
            bNewSession.UseVisualStyleBackColor = false;
            // 
            // OpenedProject
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(tbctrlSession);
            Controls.Add(lsbSessions);
            Controls.Add(bDelete);
            Controls.Add(bNewSession);
            Controls.Add(lbCurrentSession);
            Controls.Add(lbSections);
            Controls.Add(gbAuthor);
            Controls.Add(gbUpDate);
            Controls.Add(gbDateCreate);
            Name = "OpenedProject";
            ((ISupportInitialize)pageDocCtrl).EndInit();
            ((ISupportInitialize)docControlQuality).EndInit();
            tpgSessionQuality.ResumeLayout(false);
            panelQuality.ResumeLayout(false);
            ((ISupportInitialize)dgvQuality).EndInit();
            ((ISupportInitialize)mpbQuality).EndInit();
            ((ISupportInitialize)docControlDifExp).EndInit();
            tpgSessionDiffExp.ResumeLayout(false);
            panelDiffExp.ResumeLayout(false);
            gbDiffExpFilters.ResumeLayout(false);
            ((ISupportInitialize)pbDiffExp).EndInit();
            gbDateCreate.ResumeLayout(false);
            gbDateCreate.PerformLayout();
            gbUpDate.ResumeLayout(false);
            gbUpDate.PerformLayout();
            gbAuthor.ResumeLayout(false);
            gbAuthor.PerformLayout();
            tbctrlSession.ResumeLayout(false);
            tpgSessionInfo.ResumeLayout(false);
            panelInfo.ResumeLayout(false);
            panelInfo.PerformLayout();
            ((ISupportInitialize)dgvTreatInfo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
