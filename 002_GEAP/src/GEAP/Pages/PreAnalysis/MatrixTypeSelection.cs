using GEAP.Classes.Base.Documentation;
using GEAP.Controls.Improved;
using GEAP.Pages.Analyses;
using GeapUI.Paging;

namespace GEAP.Pages.PreAnalysis
{
  /// <summary>
  /// Guides the user to select the type of the preanalysis they want to load. 
  /// </summary>
  public sealed partial class MatrixTypeSelection : Page
  {
    /// <summary>
    /// Initializes new instance of the <see cref="MatrixTypeSelection"/> class.
    /// </summary>
    /// <param name="Title">Page title seen in the breadcrump.</param>
    /// <param name="ShortTitle">Shows in the current path box, at the top.</param> 
    /// <param name="ParentControl">Your parent <see cref="PageControl"/>.</param>
    public MatrixTypeSelection(string Title, string ShortTitle, PageControl ParentControl = null) : base(Title, ShortTitle, ParentControl)
    {
      InitializeComponent();
    }

    /// <summary>
    /// Shows the restore button only when a previous session is available.
    /// </summary>
    protected override void OnPageShown()
    {
      base.OnPageShown();

      bRestore.Visible = this.getSessionIsAvailable();
    }

    private bool getSessionIsAvailable()
    {
      // The null check must come first. Short-circuiting keeps IsDisposed and HasExpressionSet
      // from being read on a null session.
      return CurrentSession != null && !CurrentSession.IsDisposed && CurrentSession.HasExpressionSet;
    }

    private void bRestore_SettingPage(object sender, PageChangeEventArgs e)
    {
      // Checked again when the button fires, because visibility is only set when the page is shown
      // and the session may have changed since.
      if (getSessionIsAvailable())
      {
        // If the target page is not an AnalysisOverview, the cast gives null and nothing is
        // rendered.
        if ((e.TargetPage as AnalysisOverview) is var analysis && analysis != null)
        {
          analysis.RenderGeoInfo();
        }
      }
    }

    /// <summary>
    /// Name of the page in the documentation.
    /// </summary>
    public sealed override string DefaultPageName => "Pre-analysis";

    /// <summary>
    ///  Caption of the page in the documentation.
    /// </summary>
    public sealed override string DefaultPageCaption => "Pre-analysis";
  }

}
