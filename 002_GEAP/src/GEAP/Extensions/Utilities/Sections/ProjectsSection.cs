/*
 * Lists the saved projects and opens or creates one. Assigning CurrentProjects from the parent
 * page control rebuilds the list, once on load and again when the page is returned to from the
 * stack. Clicking an entry stores it in _selectedProject and clicks the hidden open button, whose
 * SettingPage handler hands the project to the target OpenedProject page. The new-project button
 * does the same after a dialog, and an entry's delete button removes the project after
 * confirmation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GEAP.Classes.Base.Data.DB;
using GEAP.Classes.Base.Data.DB.Entries.Projects;
using GEAP.Controls.Improved;
using GEAP.Forms.Dialog;
using GeapSDK.Language;
using GeapUI.Paging;

namespace GEAP.Pages.Projects
{
  /// <summary>
  /// A <see cref="Page"/> with all elements to manage projects.
  /// </summary>
  public sealed class ProjectsSection : Page
  {
    private ProjectManager _currentProjects;
    /// <summary>
    /// Set by projSelected just before the open button is clicked, and read by
    /// bOpenProject_SettingPage to decide whether navigation goes ahead.
    /// </summary>
    private Project _selectedProject;

    private System.ComponentModel.IContainer components;
    private ListFlowPanel flpProjectList;
    private ButtonForPages bNewProject;
    private ButtonForPages bOpenProject;

    /// <summary>
    /// All saved projects found
    /// </summary>
    internal ProjectManager CurrentProjects
    {
      get => _currentProjects;
      set
      {
        _currentProjects = value;

        // A null value skips the rebuild, so the list keeps its previous entries; otherwise the
        // list is cleared and filled with one entry per project.
        if (!(_currentProjects is null))
        {
          flpProjectList.Controls.Clear();

          foreach (var item in _currentProjects.Projects.Values)
            addProjectItemInContainer(item);
        }
      }
    }

    /// <summary>
    /// Create a instance of <see cref="Page"/>.
    /// </summary>
    /// <param name="Title">Title that appears at the top of the page</param>
    /// <param name="ShortTitle">The title that appears in the menu of pages, on the left</param>
    /// <param name="ParentControl">The parent PageControl</param>
    public ProjectsSection(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl) => InitializeComponent();

    /// <summary>
    /// Executed when created
    /// </summary>
    /// <param name="e">Contains the parameters of this event</param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      CurrentProjects = ParentPageControl.CurrentProjects;
    }

    /// <summary>
    /// This method make a copy of a project in an element of a list
    /// </summary>
    /// <param name="proj">The project to duplicate in the list</param>
    private void addProjectItemInContainer(Project proj)
    {
      // Each entry sends clicks and delete requests back to this page, so selection and deletion
      // stay handled here.
      var itb = new Pages.Projects.ProjectEntry(proj);
      itb.ProjectEntryClicked += projSelected;
      itb.DeleteButtonPressed += deleteProject;

      flpProjectList.Controls.Add(itb);
    }

    /// <summary>
    /// Create a new project
    /// </summary>
    private void bNewProject_SettingPage(object sender, PageChangeEventArgs e)
    {
      // Navigation is cancelled up front, so closing the dialog without OK keeps the user on this
      // page; it is allowed only after the project is built.
      e.Cancel = true;
      using (var dlg = new NewProjectDialog(ProjectDialogMode.NewProject, true))
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          var proj = new Project(CurrentProjects)
          {
            Title = dlg.ProjectName,
            Author = dlg.Authors
          };

          // The new project is given to the parent control and to the target page before
          // navigation, so the opened page has it when shown.
          e.TargetPage.Title = dlg.ProjectName;
          ParentPageControl.CurrentProject = proj;
          (e.TargetPage as Pages.Projects.OpenedProject).CurrentProject = proj;
          e.Cancel = false;
        }
    }

    /// <summary>
    /// Delete a existing project
    /// </summary>
    /// <param name="entry">The entry to delete</param>
    private void deleteProject(object sender, Pages.Projects.ProjectEntry entry)
    {
      // Button2 (No) is the default, so pressing Enter keeps the project.
      if (MessageBox.Show
        (
          LanguageManaging.Eng("Esta ação causará a deleção do projeto '" + entry.Project.Title + "' e todas as suas dependências. \nDeseja continuar?",
          "This action will erase the entire project named '" + entry.Project.Title + "' and all its dependencies. \nContinue anyways?"),
          LanguageManaging.Eng("Deletar projeto", "Delete project"),
          MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
          MessageBoxDefaultButton.Button2)
        == DialogResult.Yes)
      {
        // Files are deleted in the background, then the project is removed from the manager by its
        // ID and its entry from the list.
        WaitWindow.DoAsync(entry.Project.Delete);
        _currentProjects.Projects.Remove(entry.Project.ProjectID);
        flpProjectList.Controls.Remove(entry);
      }
    }

    /// <summary>
    /// Selects the project when clicking on
    /// </summary>
    private void projSelected(object sender, Project e)
    {
      _selectedProject = e;
      if (!(_selectedProject is null))
      {
        // PerformClick raises Click only when the button can be selected, which needs it visible;
        // it is hidden again afterwards.
        bOpenProject.Visible = true;
        bOpenProject.PerformClick();
        bOpenProject.Visible = false;
      }
    }

    /// <summary>
    /// Open a project only if it's selected
    /// </summary>
    private void bOpenProject_SettingPage(object sender, PageChangeEventArgs e)
    {
      // Cancel is assigned inside the condition: with no selection navigation is cancelled;
      // otherwise sessions load and the project is passed on.
      if (!(e.Cancel = (_selectedProject is null)))
      {
        WaitWindow.DoAsync(_selectedProject.LoadSessions);

        ParentPageControl.CurrentProject = _selectedProject;
        (e.TargetPage as Pages.Projects.OpenedProject).CurrentProject = _selectedProject;
        e.TargetPage.Title = _selectedProject.Title;
      }
    }

    /// <summary>
    /// Reloads the currents projects
    /// </summary>
    public override bool OnPageChangeByStack()
    {
      // Refreshes the list when the page comes back from the stack, so projects created or deleted
      // elsewhere show up.
      CurrentProjects = ParentPageControl.CurrentProjects;
      return base.OnPageChangeByStack();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Both buttons target OpenedProject; their SettingPage handlers supply the project before the
    /// page change.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectsSection));
      flpProjectList = new ListFlowPanel();
      bOpenProject = new ButtonForPages();
      bNewProject = new ButtonForPages();
      SuspendLayout();
      // 
      // flpProjectList
      // 
      resources.ApplyResources(flpProjectList, "flpProjectList");
      flpProjectList.BackColor = Color.White;
      flpProjectList.BorderStyle = BorderStyle.FixedSingle;
      flpProjectList.Name = "flpProjectList";
      // 
      // bOpenProject
      // 
      resources.ApplyResources(bOpenProject, "bOpenProject");
      bOpenProject.BorderColorBlendType = ButtonForPages.BlendType.Darken;
      bOpenProject.BorderColorChecked = Color.CornflowerBlue;
      bOpenProject.BorderColorInactive = Color.LightGray;
      bOpenProject.BorderColorMouseOver = Color.DarkGray;
      bOpenProject.BorderColorNormal = Color.White;
      bOpenProject.BorderColorPushed = Color.Gray;
      bOpenProject.BorderTexture = null;
      bOpenProject.FillWithBorderTemplate = true;
      SetHelpTextEnglish(bOpenProject, "");
      SetHelpTextPtBR(bOpenProject, "");
      bOpenProject.Name = "bOpenProject";
      bOpenProject.NewPageShortTitle.English = "Project";
      bOpenProject.NewPageShortTitle.Portuguese = "Projeto";
      bOpenProject.NewPageTitle.English = "Project";
      bOpenProject.NewPageTitle.Portuguese = "Projeto";
      bOpenProject.PageChangeActive = true;
      bOpenProject.PageChangeType = typeof(Pages.Projects.OpenedProject);
      bOpenProject.PagesBefore = 0;
      bOpenProject.ShowBordersIfFocused = true;
      bOpenProject.Transparency = 0;
      bOpenProject.UseVisualStyleBackColor = true;
      bOpenProject.SettingPage += bOpenProject_SettingPage;
      // 
      // bNewProject
      // 
      resources.ApplyResources(bNewProject, "bNewProject");
      bNewProject.BackColor = SystemColors.Control;
      bNewProject.BorderColorBlendType = ButtonForPages.BlendType.Darken;
      bNewProject.BorderColorChecked = Color.FromArgb(224, 224, 224);
      bNewProject.BorderColorInactive = Color.LightGray;
      bNewProject.BorderColorMouseOver = Color.FromArgb(128, 255, 128);
      bNewProject.BorderColorNormal = Color.FromArgb(192, 255, 192);
      bNewProject.BorderColorPushed = Color.Lime;
      bNewProject.BorderTexture = Properties.Resources.BorderButton01;
      bNewProject.FillWithBorderTemplate = true;
      bNewProject.ForeColor = Color.FromArgb(0, 64, 64);
      SetHelpTextEnglish(bNewProject, "");
      SetHelpTextPtBR(bNewProject, "");
      bNewProject.Image = Properties.Resources.ProjectAdd_Inactive;
      bNewProject.MouseOverImage = Properties.Resources.ProjectAdd;
      bNewProject.Name = "bNewProject";
      bNewProject.NewPageShortTitle.English = "Project";
      bNewProject.NewPageShortTitle.Portuguese = "Projeto";
      bNewProject.NewPageTitle.English = "Project";
      bNewProject.NewPageTitle.Portuguese = "Projeto";
      bNewProject.PageChangeActive = true;
      bNewProject.PageChangeType = typeof(Pages.Projects.OpenedProject);
      bNewProject.PagesBefore = 0;
      bNewProject.ShowBordersIfFocused = true;
      bNewProject.Transparency = 0;
      bNewProject.UseVisualStyleBackColor = false;
      bNewProject.SettingPage += bNewProject_SettingPage;
      // 
      // ProjectsSection
      // 
      resources.ApplyResources(this, "$this");
      Controls.Add(bOpenProject);
      Controls.Add(bNewProject);
      Controls.Add(flpProjectList);
      Name = "ProjectsSection";
      ResumeLayout(false);
    }
  }
}
