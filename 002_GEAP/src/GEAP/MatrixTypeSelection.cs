/*
 * Offers buttons that each open another page; bRestore shows only while the current session is
 * live and holds a series matrix, and on switching it has the overview page render its GEO info.
 */
using System.Windows.Forms;

namespace GEAP
{
    public sealed partial class MatrixTypeSelection : Page
    {
        public MatrixTypeSelection(string Title, string ShortTitle, PageControl ParentControl = null)
            : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();
        }

        protected override void OnPageShown()
        {
            base.OnPageShown();

            bRestore.Visible = getSessionIsAvailable();
        }
        private bool getSessionIsAvailable()
        {
            // Null is tested first so the disposed check never runs on a missing session.
            return (CurrentSession != null) && !CurrentSession.IsDisposed && CurrentSession.HasSeriesMatrix;
        }

        private void bRestore_SettingPage(object sender, PageChangeEventArgs e)
        {
            if (getSessionIsAvailable())
            {
                // Only an AnalysisOverview target is prepared; any other target passes unchanged.
                if (e.TargetPage is AnalysisOverview _tAnalysisOverviewPage)
                    _tAnalysisOverviewPage.RenderGeoInfo();
            }
        }
    }
}
