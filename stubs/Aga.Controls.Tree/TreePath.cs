// Stand-in for Aga.Controls.Tree's TreePath and TreeIndexPath (the TreeViewAdv library is not served): the path of a
// model node from the root, as ITreeModel (first commit) takes it.
using System.Linq;

namespace Aga.Controls.Tree
{
    /// <summary>The model nodes from the top level down to a node; empty for the root.</summary>
    internal class TreePath
    {
        public static readonly TreePath Empty = new TreePath(new object[0]);

        private readonly object[] _path;

        public TreePath(object[] fullPath)
        {
            _path = fullPath;
        }

        public TreePath(TreePath parent, object node)
        {
            _path = parent._path.Concat(new[] { node }).ToArray();
        }

        public object LastNode => _path.Length > 0 ? _path[_path.Length - 1] : null;

        public bool IsEmpty()
        {
            return _path.Length == 0;
        }
    }

    /// <summary>The child indexes from the root down to a node.</summary>
    internal class TreeIndexPath
    {
        public TreeIndexPath(params int[] indexes)
        {
            Indexes = indexes;
        }

        public int[] Indexes { get; }
    }
}
