/*
 * Builds a borderless, topmost window centred on the screen, with a logo, a title and a subtitle
 * on a fixed dark background and a status line under them. The constructor creates every control
 * at a fixed position. Only the status label is kept in a field, because the Status property is
 * the one thing that changes after construction. Setting Status repaints that label at once.
 */
using System.Drawing;
using System.Windows.Forms;
using GEAP.Properties;

namespace GEAP.Forms.Credits
{
    /// <summary>
    /// The window shown while GEAP starts: the program's logo and name, and the step of the start being run.
    /// </summary>
    public class SplashScreen : Form
    {
        /// <summary>
        /// Kept as a field so that Status can read and rewrite the label after the constructor has
        /// run.
        /// </summary>
        private readonly Label lbStatus;

        public SplashScreen()
        {
            var pbLogo = new PictureBox
            {
                Name = "pbLogo", Image = Resources.LogoGeneric, SizeMode = PictureBoxSizeMode.Zoom,
                Location = new Point(20, 20), Size = new Size(120, 120), BackColor = Color.Transparent,
            };
            var lbTitle = new Label
            {
                Name = "lbTitle", Text = "GEAP", AutoSize = false, Location = new Point(150, 30), Size = new Size(250, 50),
                Font = new Font(FontFamily.GenericSansSerif, 28f, FontStyle.Bold), ForeColor = Color.White,
                BackColor = Color.Transparent,
            };
            var lbSubtitle = new Label
            {
                Name = "lbSubtitle", Text = "Gene Expression Analysis Platform", AutoSize = false,
                Location = new Point(152, 85), Size = new Size(250, 40), ForeColor = Color.Gainsboro,
                BackColor = Color.Transparent,
            };
            // Sits below the logo, which spans y=20 to y=140, and runs across both columns: 380 px
            // from x=20 leaves 20 px to the 420 px right edge.
            lbStatus = new Label
            {
                Name = "lbStatus", AutoSize = false, Location = new Point(20, 160), Size = new Size(380, 20),
                ForeColor = Color.White, BackColor = Color.Transparent,
            };
            Controls.AddRange(new Control[] { pbLogo, lbTitle, lbSubtitle, lbStatus });
            BackColor = Color.FromArgb(24, 64, 96);
            ClientSize = new Size(420, 200);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Name = "SplashScreen";
            Text = "GEAP";
        }

        /// <summary>The step of the start being run, shown at once (the start runs on the window's thread).</summary>
        public string Status
        {
            get => lbStatus.Text;
            set
            {
                lbStatus.Text = value;
                // Refresh paints the label synchronously. A normal paint message would only be
                // handled once the thread returns to its message loop.
                lbStatus.Refresh();
            }
        }
    }
}
