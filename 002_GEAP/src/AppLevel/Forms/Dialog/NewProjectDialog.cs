/*
 * Builds a name-entry dialog that shows only the rows the ProjectDialogMode flags ask for, stacks
 * them from the top and sizes the window to fit them. Each shown box re-runs updateOK on every
 * edit, so OK stays enabled only while every required name, trimmed, is non-empty. The caller
 * reads the trimmed names through the properties once the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GeapSDK.Language;

namespace GEAP.Forms.Dialog
{
    /// <summary>
    /// Asks the names of what is about to be saved in the projects: a new project (with its authors), a session, an analysis.
    /// </summary>
    public class NewProjectDialog : DialogFormBase
    {
        /// <summary>
        /// Kept so updateOK can tell which names are required after construction.
        /// </summary>
        private readonly ProjectDialogMode _mode;

        /// <param name="mode">The names to ask for.</param>
        /// <param name="sendPerform">When true, Enter in a name box performs the OK button.</param>
        public NewProjectDialog(ProjectDialogMode mode, bool sendPerform)
        {
            _mode = mode;
            // Must run first, because the rows below refer to the labels and boxes it creates.
            InitializeComponent();

            // Rows in display order; project and authors share the NewProject flag, so they always
            // appear together.
            var rows = new (ProjectDialogMode mode, Label label, TextBox box)[]
            {
                (ProjectDialogMode.NewProject, lbProject, txbProject),
                (ProjectDialogMode.NewProject, lbAuthors, txbAuthors),
                (ProjectDialogMode.NewSession, lbSession, txbSession),
                (ProjectDialogMode.NewAnalysis, lbAnalysis, txbAnalysis)
            };
            // Example: NewProject|NewSession shows three rows at y 12, 42 and 72, and y ends at
            // 102, giving a client height of 144.
            int y = 12;
            foreach (var (rowMode, label, box) in rows)
            {
                // HasFlag lets one mode combine several names.
                bool asked = mode.HasFlag(rowMode);
                label.Visible = box.Visible = asked;
                if (!asked)
                    continue;
                // The label sits 3 px lower than its box so that their text lines up.
                label.Location = new Point(12, y + 3);
                box.Location = new Point(120, y);
                // Only shown boxes hook TextChanged, so hidden boxes never affect OK.
                box.TextChanged += (s, e) => updateOK();
                y += 30;
            }
            // The buttons are anchored to the bottom with a 10 px margin, so they end up 6 px
            // under the last row.
            ClientSize = new Size(360, y + 42);

            // Without sendPerform, Enter does not confirm the dialog.
            AcceptButton = sendPerform ? bOK : null;
            // The title follows the broadest flag: project first, then session, then analysis.
            Text = mode.HasFlag(ProjectDialogMode.NewProject) ? LanguageManaging.Eng("Novo projeto", "New project")
                 : mode.HasFlag(ProjectDialogMode.NewSession) ? LanguageManaging.Eng("Nova sessão", "New session")
                 : LanguageManaging.Eng("Nova análise", "New analysis");
            // With the boxes still empty, OK starts disabled whenever any name is required.
            updateOK();
        }

        public string ProjectName
        {
            // Trimmed, so a name of only spaces counts as empty in updateOK.
            get => txbProject.Text.Trim();
            set => txbProject.Text = value;
        }

        public string Authors
        {
            get => txbAuthors.Text.Trim();
            set => txbAuthors.Text = value;
        }

        public string SessionName
        {
            get => txbSession.Text.Trim();
            set => txbSession.Text = value;
        }

        public string AnalysisName
        {
            get => txbAnalysis.Text.Trim();
            set => txbAnalysis.Text = value;
        }

        // The names asked for must be given (the authors may stay empty).
        private void updateOK()
        {
            // Each clause passes when its name is not asked for or is non-empty; the authors are
            // never checked.
            bOK.Enabled = (!_mode.HasFlag(ProjectDialogMode.NewProject) || ProjectName.Length > 0)
                          && (!_mode.HasFlag(ProjectDialogMode.NewSession) || SessionName.Length > 0)
                          && (!_mode.HasFlag(ProjectDialogMode.NewAnalysis) || AnalysisName.Length > 0);
        }

        #region Designer

        private Label lbProject;
        private Label lbAuthors;
        private Label lbSession;
        private Label lbAnalysis;
        private TextBox txbProject;
        private TextBox txbAuthors;
        private TextBox txbSession;
        private TextBox txbAnalysis;
        private Button bOK;
        private Button bCancel;

        private void InitializeComponent()
        {
            lbProject = new Label { AutoSize = true, Name = "lbProject", Text = LanguageManaging.Eng("Projeto:", "Project:") };
            lbAuthors = new Label { AutoSize = true, Name = "lbAuthors", Text = LanguageManaging.Eng("Autores:", "Authors:") };
            lbSession = new Label { AutoSize = true, Name = "lbSession", Text = LanguageManaging.Eng("Sessão:", "Session:") };
            lbAnalysis = new Label { AutoSize = true, Name = "lbAnalysis", Text = LanguageManaging.Eng("Análise:", "Analysis:") };
            txbProject = new TextBox { Name = "txbProject", Size = new Size(228, 20), TabIndex = 0 };
            txbAuthors = new TextBox { Name = "txbAuthors", Size = new Size(228, 20), TabIndex = 1 };
            txbSession = new TextBox { Name = "txbSession", Size = new Size(228, 20), TabIndex = 2 };
            txbAnalysis = new TextBox { Name = "txbAnalysis", Size = new Size(228, 20), TabIndex = 3 };
            bOK = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK, Name = "bOK", Size = new Size(90, 26), TabIndex = 4, Text = "OK" };
            bCancel = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Name = "bCancel", Size = new Size(90, 26), TabIndex = 5, Text = LanguageManaging.Eng("Cancelar", "Cancel") };
            SuspendLayout();
            ClientSize = new Size(360, 162);
            bOK.Location = new Point(162, 126);
            bCancel.Location = new Point(258, 126);
            Controls.AddRange(new Control[] { lbProject, txbProject, lbAuthors, txbAuthors, lbSession, txbSession, lbAnalysis, txbAnalysis, bOK, bCancel });
            CancelButton = bCancel;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "NewProjectDialog";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
