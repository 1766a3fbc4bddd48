/*
 * Text-only tool strip button tied to one comparison result, named from its ID and labelled with
 * its display name; a null result throws.
 */
using GEAP.Classes.Base.Transcriptome;
using System;
using System.Windows.Forms;

namespace GEAP.Classes.Helpers
{
  internal class ToolStripComparisonButton : ToolStripButton
  {
    public ComparisonResult ComparisonResult { get; }

    public ToolStripComparisonButton( ComparisonResult compResult )
    {
      ComparisonResult = compResult ?? throw new ArgumentNullException( "compResult" );

      this.Name = "tscb" + compResult.ID;
      this.Text = compResult.DisplayName;
      this.DisplayStyle = ToolStripItemDisplayStyle.Text;
    }
  }
}
