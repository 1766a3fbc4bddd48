using System;
using System.Drawing;

namespace GEAP.Pages.Comparisons
{
    partial class ComparisonTemporal
    {
        /// <summary>Font of the sample counts drawn beside the groups.</summary>
        private readonly Font _smallFont;

        /// <summary>Removes the selected sequence and selects the one that takes its place.</summary>
        private void sequenceRemoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int ind = lsbSequences.SelectedIndex;
            if (ind < 0 || ind >= _sequences.Count)
                return;

            _sequences.RemoveAt(ind);
            if (_sequences.Count == 0)
            {
                CurrentSequence = null;
                return;
            }
            lsbSequences.SelectedIndex = Math.Min(ind, _sequences.Count - 1);
        }
    }
}
