using System;
using System.Linq;
using System.Windows.Forms;

namespace GEAP
{
    public sealed partial class ResultsQualityMetrics : Page
    {
        private Data.DB.Projects.Project _currentProject;
        internal Data.DB.Projects.Project CurrentProject
        {
            get
            {
                return _currentProject;
            }
            set
            {
                _currentProject = value;
                if (projetoAtualToolStripMenuItem.Enabled = _currentProject != null)
                {
                    projetoAtualToolStripMenuItem.Text = _currentProject.Title;
                }
            }
        }

        private Data.DB.Projects.QualityResults _results;
        internal Data.DB.Projects.QualityResults Results
        {
            get
            {
                return _results;
            }
            set
            {
                _results = value;

                // Set pictures:
                mpbFig11.AssignMetaFile(value.Image11);
                mpbFig12.AssignMetaFile(value.Image12);
                mpbFig13.AssignMetaFile(value.Image13);

                mpbFig21.AssignMetaFile(value.Image21);
                mpbFig22.AssignMetaFile(value.Image22);
                mpbFig23.AssignMetaFile(value.Image23);

                mpbFig31.AssignMetaFile(value.Image31);
                mpbFig32.AssignMetaFile(value.Image32);

                mpbFig4.AssignMetaFile(value.Image4);

                // Set summary:
                gridView.Rows.Clear();
                foreach (var i in value.SummaryTable)
                {
                    var (Index, Title, Result) = ((int, string, string))i;
                    gridView.Rows.Add(Index, Title, Result);
                }
            }
        }

        public void AddSummaryRow(int index, string title, string result)
        {
            gridView.Rows.Add(index, title, result);
            Results.SummaryTable.Add(new Data.DB.Projects.QualitySummaryRow(index, title, result));
        }

        public DataGridView GridView => gridView;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultsQualityMetrics"/> class.
        /// </summary>
        public ResultsQualityMetrics(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            this.InitializeComponent();
            _results = new Data.DB.Projects.QualityResults();

            mpbFig11.Cursor =
            mpbFig12.Cursor =
            mpbFig13.Cursor =

            mpbFig21.Cursor =
            mpbFig22.Cursor =
            mpbFig23.Cursor =

            mpbFig31.Cursor =
            mpbFig32.Cursor =

            mpbFig4.Cursor =
                CustomCursors.ZoomIn;
        }

        #region AssignMetaFile
        public void SetImage11(string fileName)
        {
            mpbFig11.AssignMetaFile(fileName);
            Results.Image11 = mpbFig11.PaintingMetaFile;
        }
        public void SetImage12(string fileName)
        {
            mpbFig12.AssignMetaFile(fileName);
            Results.Image12 = mpbFig12.PaintingMetaFile;
        }
        public void SetImage13(string fileName)
        {
            mpbFig13.AssignMetaFile(fileName);
            Results.Image13 = mpbFig13.PaintingMetaFile;
        }

        public void SetImage21(string fileName)
        {
            mpbFig21.AssignMetaFile(fileName);
            Results.Image21 = mpbFig21.PaintingMetaFile;
        }
        public void SetImage22(string fileName)
        {
            mpbFig22.AssignMetaFile(fileName);
            Results.Image22 = mpbFig22.PaintingMetaFile;
        }
        public void SetImage23(string fileName)
        {
            mpbFig23.AssignMetaFile(fileName);
            Results.Image23 = mpbFig23.PaintingMetaFile;
        }

        public void SetImage31(string fileName)
        {
            mpbFig31.AssignMetaFile(fileName);
            Results.Image31 = mpbFig31.PaintingMetaFile;
        }
        public void SetImage32(string fileName)
        {
            mpbFig32.AssignMetaFile(fileName);
            Results.Image32 = mpbFig32.PaintingMetaFile;
        }

        public void SetImage4(string fileName)
        {
            mpbFig4.AssignMetaFile(fileName);
            Results.Image4 = mpbFig4.PaintingMetaFile;
        }
        #endregion

        /// <summary>
        /// Abre uma janela que permite visualizar o gráfico em detalhes.
        /// </summary>
        private void visualizeImage(object sender, EventArgs e)
        {
            if (sender is MetaPictureBox mpb)
            {
                using (var form = new ImageViewDialog())
                {
                    form.ImageInput = mpb.PaintingMetaFile;
                    form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Salva atualizações no projeto atual sem alterar título.
        /// </summary>
        private void projetoAtualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentProject != null && CurrentSession != null)
            {
                var session = CurrentSession;

                string[] sessions = _currentProject.Sessions.Values.Select(s => s.SessionName).ToArray();
                string sessionName = session.IsSaved ? session.SessionName : TrAnSys.Extensions.Data.Collections.RenameNextIfExists("Session", sessions, StringComparison.Ordinal, 2, false, "");
                // Assigns a valid session name:
                while (string.IsNullOrEmpty(session.SessionName))
                {
                    using (var form = new Pages.Projects.NewProjectDialog(Pages.Projects.ProjectDialogMode.NewSession, true))
                    {
                        form.SessionName = sessionName;
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            sessionName = form.SessionName;
                            // Checks if project contains session name:
                            if (sessions.Contains(sessionName))
                            {
                                var answer = MessageBox.Show(
                                    LanguageManaging.Eng($"O projeto atual já possui uma seção com o nome '{sessionName}'.\nDeseja sobreescrever o registro da seção referente?",
                                                         $"The current project already contains a section named '{ sessionName}'. \nWould like to overwrite this section?"),
                                    LanguageManaging.Eng("Sobreescrever Seção", "Overwrite Section"),
                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                if (answer == DialogResult.Yes)
                                    break;
                                if (answer == DialogResult.No)
                                    continue;
                                if (answer == DialogResult.Cancel)
                                    return;
                            }
                            else break;
                        }
                        else return;
                    }
                }
                // Assigns the new session name:
                session.SessionName = sessionName;
                var currProj = CurrentProject;
                WaitWindow.DoAsync(() =>
                {
                    // Saves the current project, if is unsaved:
                    if (currProj.ProjectID == 0)
                        currProj.SaveProject();
                    // Saves the session:
                    session.SaveSession(_currentProject);
                });
            }
        }

        /// <summary>
        /// Abre uma janela para definição do novo projeto a ser criado e salva aGEAPSession na nova instância de projeto criada.
        /// </summary>
        private void novoProjetoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PageControl.LoadProjectsIfNotExists(true) && CurrentSession != null)
            {
                var projects = PageControl.CurrentProjects;
                var session = CurrentSession;
                using (var saveSessionDlg = new Pages.Projects.NewProjectDialog(Pages.Projects.ProjectDialogMode.NewProject | Pages.Projects.ProjectDialogMode.NewSession, true))
                {
                    if (saveSessionDlg.ShowDialog() == DialogResult.OK)
                    {
                        WaitWindow.DoAsync(() =>
                        {
                            // Create new project:
                            var project = new Data.DB.Projects.Project(projects)
                            {
                                Title = saveSessionDlg.ProjectName,
                                Author = saveSessionDlg.Authors,
                            };
                            project.SaveProject();

                            CurrentProject = project;
                            ParentPageControl.CurrentProject = project;
                            // Saves the session:
                            session.SessionName = saveSessionDlg.SessionName;
                            session.SaveSession(project);
                        });
                    }
                }
            }
        }

        private void projetoAtualToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (PageControl.LoadProjectsIfNotExists(true) && CurrentSession != null)
            {
                var projects = PageControl.CurrentProjects;
                var session = CurrentSession;
                using (var saveSessionDlg = new Pages.Projects.NewProjectDialog(Pages.Projects.ProjectDialogMode.NewProject | Pages.Projects.ProjectDialogMode.NewSession, true))
                {
                    if (saveSessionDlg.ShowDialog() == DialogResult.OK)
                    {
                        WaitWindow.DoAsync(() =>
                        {
                            // Create new project:
                            var project = new Data.DB.Projects.Project(projects)
                            {
                                Title = saveSessionDlg.ProjectName,
                                Author = saveSessionDlg.Authors,
                            };
                            project.SaveProject();

                            CurrentProject = project;
                            ParentPageControl.CurrentProject = project;
                            // Saves the session:
                            session.SessionName = saveSessionDlg.SessionName;
                            session.SaveSession(project);
                        });
                    }
                }
            }
        }

        private void bCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(string.Join(Environment.NewLine,
                    gridView.Rows.Cast<DataGridViewRow>()
                        .Select(r => string.Format(
                            "{0}\t{1}\t{2}", r.Cells[colIndex.Index].Value, r.Cells[colTitle.Index].Value, r.Cells[colResult.Index].Value))
                    ));
        }
    }
}
