/*
 * Enums for how tree selection is drawn and for node positions Inside, Before or After.
 */
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
	enum DrawSelectionMode
	{
		None,
		Active,
		Inactive,
		FullRowSelect
	}
	enum NodePosition
	{
		Inside,
		Before,
		After,
	}
}
