/*
 * Previews a comparison type in a picture box. Hovering one of three buttons picks an image and
 * invalidates the box, and its Paint handler redraws that image centered. All three images are
 * loaded from resources once, in the constructor. _currentImage stays null until the first hover,
 * so until then the box is only cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GEAP.Classes.Base.Data;
using GEAP.Controls.Improved;

namespace GEAP.Pages.Comparisons
{
    public sealed partial class ComparisonTypes : Page
    {
        private ExperimentData _currentGeoData;
        private Image _imgSingle, _imgMulti, _imgTemp, _currentImage;

        public ComparisonTypes(string Title, string ShortTitle, PageControl ParentControl) : base(Title, ShortTitle, ParentControl)
        {
            InitializeComponent();

            _currentGeoData = CurrentSession.Data;
            _imgSingle = Properties.Resources.CompSingle;
            _imgMulti = Properties.Resources.CompMulti;
            _imgTemp = Properties.Resources.CompTemp;
        }

        private void bSeries_MouseEnter(object sender, EventArgs e)
        {
            _currentImage = _imgSingle;
            pbComparisonType.Invalidate();
        }

        private void pbComparisonType_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(pbComparisonType.BackColor);
            if (_currentImage != null)
            {
                var r = pbComparisonType.ClientRectangle;
                // Half the image size is subtracted from the client center. A 200x100 image in a
                // 400x300 box is drawn at (100, 100), unscaled, and an image larger than the box
                // gets negative offsets.
                var size = new Size(_currentImage.Width / 2, _currentImage.Height / 2);
                e.Graphics.DrawImageUnscaled(_currentImage, (r.Width / 2) - size.Width, (r.Height / 2) - size.Height);
            }
        }

        private void bSamples_MouseEnter(object sender, EventArgs e)
        {
            _currentImage = _imgMulti;
            pbComparisonType.Invalidate();
        }

        private void bCustom_MouseEnter(object sender, EventArgs e)
        {
            _currentImage = _imgTemp;
            pbComparisonType.Invalidate();
        }
    }
}
