/*
 * Model contract for a tree: callers get children and leaf status by tree path and find objects by
 * index path, and the model raises events when nodes change, are inserted or removed, or the
 * structure changes.
 */
using System;
using System.Collections.Generic;

namespace Aga.Controls.Tree
{
	interface ITreeModel
	{
		System.Collections.IEnumerable GetChildren(TreePath treePath);
		bool IsLeaf(TreePath treePath);
		object FindChildByIndexPath(TreeIndexPath indexPath);

		event EventHandler<TreeModelEventArgs> NodesChanged;
		event EventHandler<TreeModelEventArgs> NodesInserted;
		event EventHandler<TreeModelEventArgs> NodesRemoved;
		event EventHandler<TreePathEventArgs> StructureChanged;
	}
}
