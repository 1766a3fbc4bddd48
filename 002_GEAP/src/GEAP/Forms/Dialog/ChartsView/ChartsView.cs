using System.Windows.Forms;

namespace GEAP.Forms.Dialog
{
    /// <summary>
    /// View that shows the statistics of the loaded sample
    /// and the comparisons of two or more samples
    /// </summary>
    public partial class ChartsView : DialogFormBase
    {
        public ChartsView()
        {
            // Control fields stay null until this runs, so keep it first.
            InitializeComponent();
        }
    }
}
