/*
 * Tree selection modes: a single node, many nodes, or many nodes that share one parent.
 */
using System;

namespace Aga.Controls.Tree
{
	enum TreeSelectionMode
	{
		Single,
		Multi,
		MultiSameParent
	}
}
