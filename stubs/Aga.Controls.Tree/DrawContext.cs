// Stand-in for the fields of Aga.Controls.Tree's DrawContext (the TreeViewAdv library is not served); the first commit
// holds its properties (002_GEAP/src/Classes/Tree/DrawContext.cs).
using System.Drawing;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
    internal partial struct DrawContext
    {
        private Graphics _graphics;
        private Rectangle _bounds;
        private Font _font;
        private DrawSelectionMode _drawSelection;
        private bool _drawFocus;
        private NodeControl _currentEditorOwner;
        private bool _enabled;
    }
}
