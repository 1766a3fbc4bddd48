/*
 * Supplies the tooltip text for a given tree node.
 */
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
	interface IToolTipProvider
	{
		string GetToolTip(TreeNodeAdv node);
	}
}
