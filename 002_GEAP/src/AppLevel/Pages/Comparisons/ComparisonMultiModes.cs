/*
 * Builds a bordered popup panel of five radio buttons stacked top to bottom, each with a tooltip
 * that describes its comparison mode, and checks the first one. SelectedMode returns the position
 * of the checked button, which stands for the ComparisonMode value. The array order must therefore
 * follow that enum.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeapSDK.Language;

namespace GEAP.Pages.Comparisons
{
    /// <summary>
    /// Content of the popup where the mode of a multiple comparison is chosen: one radio button per
    /// <see cref="ComparisonMultiple.ComparisonMode"/>, in the order of their values.
    /// </summary>
    public class ComparisonMultiModes : UserControl
    {
        /// <summary>
        /// The position of each button is its mode value.
        /// </summary>
        private readonly RadioButton[] _modes;

        public ComparisonMultiModes()
        {
            _modes = new[]
            {
                createMode(LanguageManaging.Eng("Um por grupo", "One per group"),
                    LanguageManaging.Eng("Cada grupo é comparado com o seu próprio controle.", "Each group is compared with its own control.")),
                createMode(LanguageManaging.Eng("Primeiro controle", "First control"),
                    LanguageManaging.Eng("Todos os grupos são comparados com o controle do primeiro grupo.", "Every group is compared with the control of the first group.")),
                createMode(LanguageManaging.Eng("Lateral", "Lateral"),
                    LanguageManaging.Eng("Cada grupo também é comparado com o grupo seguinte.", "Each group is also compared with the next group.")),
                createMode(LanguageManaging.Eng("Cruzado", "Crossed"),
                    LanguageManaging.Eng("Os experimentos de cada grupo também são comparados com os controles dos outros grupos.", "The experiments of each group are also compared with the controls of the other groups.")),
                createMode(LanguageManaging.Eng("Combinatório", "Combinatorial"),
                    LanguageManaging.Eng("Todas as combinações acima.", "All the combinations above.")),
            };
            // Starting checked keeps SelectedMode from being -1; the buttons share one container,
            // so checking another one clears this.
            _modes[0].Checked = true;

            SuspendLayout();
            // Example: with buttons of height h, they sit at 6, 8+h, 10+2h and so on, and the
            // panel is as tall as the final y plus 4.
            int y = 6;
            foreach (var mode in _modes)
            {
                mode.Location = new Point(8, y);
                y += mode.Height + 2;
                Controls.Add(mode);
            }
            BackColor = SystemColors.Window;
            BorderStyle = BorderStyle.FixedSingle;
            // The width is fixed at 180 px, whatever the button texts.
            Size = new Size(180, y + 4);
            ResumeLayout(false);
        }

        /// <summary>Index (the <see cref="ComparisonMultiple.ComparisonMode"/> value) of the chosen mode.</summary>
        public int SelectedMode => System.Array.FindIndex(_modes, mode => mode.Checked);

        /// <summary>
        /// Each button gets its own ToolTip, which is disposed together with this control through
        /// the Disposed event.
        /// </summary>
        private RadioButton createMode(string text, string description)
        {
            var mode = new RadioButton { Text = text, AutoSize = true };
            var toolTip = new ToolTip();
            toolTip.SetToolTip(mode, description);
            Disposed += (s, e) => toolTip.Dispose();
            return mode;
        }
    }
}
