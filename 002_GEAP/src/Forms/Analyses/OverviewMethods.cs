/*
 * Saves analysis sessions from the overview page into projects through dialogs and a wait window.
 * One path saves the current session into an existing project, asking for a unique session name
 * first when the session has none. The other creates a new project from a dialog and stores the
 * session in it. Each path saves the project before the session.
 */
using System;
using System.Linq;

using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Classes.Base.Transcriptome;
using GEAP.Forms.Dialog;

using GeapCommon.Handlers.GlobalNotification;

using GeapSDK.Language;

namespace GEAP.Pages.Analyses
{
    static class OverviewMethods
    {
        /// <summary>
        /// Salvar projeto.
        /// </summary>
        public static void SaveProjectCurrent(Project currentProject, AnalysisSession currentSession)
        {
            if (currentProject == null)
                return;

            if (currentSession == null)
                return;

            var session = currentSession;

            // Snapshot of existing session names, used both to suggest a free default name and to
            // detect name clashes below.
            var sessions = currentProject.Sessions.Values.Select(s => s.SessionName).ToArray();
            // A saved session keeps its name; otherwise the default is the next unused "Session"
            // name derived from the snapshot.
            var selName = session.IsSaved
                        ? session.SessionName
                        : GeapCommon.Extensions.Collections.RenameNextIfExists("Session", sessions, StringComparison.Ordinal, 2, false, "");

            // The dialog appears only when the session has no name. This loop never sets the name
            // itself, so it ends only through break or return.
            while (String.IsNullOrEmpty(session.SessionName))
            {
                using (var saveSessionDlg = new NewProjectDialog(ProjectDialogMode.NewSession, sendPerform: true) { SessionName = selName })
                {
                    if (saveSessionDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return;

                    selName = saveSessionDlg.SessionName;

                    // A clash asks whether to overwrite: Yes accepts the name, No reopens the
                    // dialog with the typed name as default, and Cancel aborts without saving.
                    if (sessions.Contains(selName, StringComparer.Ordinal))
                    {
                        var overwriteResult = System.Windows.Forms.MessageBox.Show(
                            text: $"O projeto atual já possui uma seção com o nome '{selName}'.\nDeseja sobreescrever o registro da seção referente?"
                                .Eng($"The current project already contains a section named '{selName}'. \nWould like to overwrite this section?"),
                                caption: "Sobreescrever Seção".Eng("Overwrite Section"),
                                buttons: System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                                icon: System.Windows.Forms.MessageBoxIcon.Warning,
                                defaultButton: System.Windows.Forms.MessageBoxDefaultButton.Button2);

                        if (overwriteResult == System.Windows.Forms.DialogResult.Yes)
                            break;
                        else if (overwriteResult == System.Windows.Forms.DialogResult.No)
                            continue;
                        else if (overwriteResult == System.Windows.Forms.DialogResult.Cancel)
                            return;
                    }
                    else
                        break;
                }
            }

            session.SessionName = selName;

            var currProj = currentProject;
            Forms.Dialog.WaitWindow.DoAsync((Action)(() =>
            {
                // A ProjectID of zero is treated as a project not yet stored, so it is saved first
                // so the session can be saved against it.
                if (currProj.ProjectID == 0)
                    currProj.SaveProject();
                session.SaveSession(currentProject);
            }));
        }

        public static bool SaveProjectNew(ProjectManager projects, AnalysisSession session, out Project newProj)
        {
            // Stays null on every failure path, so callers should check the return value.
            newProj = null;

            using (var saveSessionDlg = new NewProjectDialog(ProjectDialogMode.NewProject | ProjectDialogMode.NewSession, sendPerform: true))
            {
                if (saveSessionDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;

                Project proj = null;
                // The project is built and saved before the session is named and saved into it. A
                // non-OK result from the wait window counts as failure.
                if (Forms.Dialog.WaitWindow.DoAsync((Action)(() =>
                {
                    proj = new Project(projects)
                    {
                        Title = saveSessionDlg.ProjectName,
                        Author = saveSessionDlg.Authors
                    };
                    proj.SaveProject();

                    session.SessionName = saveSessionDlg.SessionName;
                    session.SaveSession(proj);
                })) != System.Windows.Forms.DialogResult.OK)
                    return false;

                // The project is handed out only after the wait window reports OK.
                newProj = proj;
                return true;
            }
        }
    }
}
