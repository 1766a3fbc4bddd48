/*
 * Shows a project's title and its author and dates in one bordered row. A click anywhere on the
 * row except the delete button raises ProjectEntryClicked with the project. The delete button
 * raises DeleteButtonPressed with the entry itself, so the listener can remove the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GeapSDK.Language;

namespace GEAP.Pages.Projects
{
    /// <summary>
    /// One project in the list of the projects page: a click on it opens the project, its button deletes it.
    /// </summary>
    public class ProjectEntry : UserControl
    {
        public ProjectEntry(Project project)
        {
            Project = project;
            InitializeComponent();
            lbTitle.Text = project.Title;
            lbInfo.Text = LanguageManaging.Eng("Autores: ", "Authors: ") + project.Author + "    "
                        + LanguageManaging.Eng("Criado: ", "Created: ") + project.DateCreate.ToShortDateString() + "    "
                        + LanguageManaging.Eng("Atualizado: ", "Updated: ") + project.DateUpdate.ToShortDateString();
            // The handlers go on both labels as well as the control, because a click or hover over
            // a label reaches only the label. The row then reacts the same everywhere except on
            // the button.
            foreach (Control ctrl in new Control[] { this, lbTitle, lbInfo })
            {
                // The sender is ignored and the entry's own Project is always passed.
                ctrl.Click += (s, e) => ProjectEntryClicked(this, Project);
                ctrl.MouseEnter += (s, e) => BackColor = Color.AliceBlue;
                ctrl.MouseLeave += (s, e) => BackColor = Color.White;
            }
        }

        /// <summary>
        /// The project shown.
        /// </summary>
        public Project Project { get; }

        /// <summary>
        /// Raised when the entry is clicked, with its project.
        /// </summary>
        public event EventHandler<Project> ProjectEntryClicked = delegate { };

        /// <summary>
        /// Raised when the delete button of the entry is pressed.
        /// </summary>
        public event EventHandler<ProjectEntry> DeleteButtonPressed = delegate { };

        #region Designer

        private Label lbTitle;
        private Label lbInfo;
        private Button bDelete;

        private void InitializeComponent()
        {
            lbTitle = new Label();
            lbInfo = new Label();
            bDelete = new Button();
            SuspendLayout();
            // 
            // lbTitle
            // 
            lbTitle.AutoEllipsis = true;
            lbTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbTitle.Font = new Font("Trebuchet MS", 11F, FontStyle.Bold);
            lbTitle.ForeColor = Color.FromArgb(0, 64, 64);
            lbTitle.Location = new Point(6, 4);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(440, 22);
            // 
            // lbInfo
            // 
            lbInfo.AutoEllipsis = true;
            lbInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbInfo.ForeColor = Color.DimGray;
            lbInfo.Location = new Point(8, 28);
            lbInfo.Name = "lbInfo";
            lbInfo.Size = new Size(438, 18);
            // 
            // bDelete
            // 
            bDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bDelete.Image = Properties.Resources.DeleteItem;
            bDelete.Location = new Point(454, 10);
            bDelete.Name = "bDelete";
            bDelete.Size = new Size(32, 32);
            bDelete.UseVisualStyleBackColor = true;
            bDelete.Click += (s, e) => DeleteButtonPressed(this, this);
            // 
            // ProjectEntry
            // 
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lbTitle);
            Controls.Add(lbInfo);
            Controls.Add(bDelete);
            Cursor = Cursors.Hand;
            Name = "ProjectEntry";
            Size = new Size(492, 52);
            ResumeLayout(false);
        }

        #endregion
    }
}
