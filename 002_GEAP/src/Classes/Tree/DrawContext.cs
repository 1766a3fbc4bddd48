/*
 * Groups the state for one draw call as read/write properties: the target Graphics, bounds, font,
 * selection mode, focus flag, current editor owner and enabled flag. Because DrawContext is a
 * struct, a copy passed by value is independent, so setting a property on the copy leaves the
 * caller's instance unchanged.
 */
using System.Drawing;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
	internal partial struct DrawContext
	{
		public Graphics	Graphics
		{
			get {return _graphics;}
			set {_graphics = value;}
		}

		public Rectangle Bounds
		{
			get {return _bounds;}
			set {_bounds = value;}
		}

		public Font Font
		{
			get {return _font;}
			set {_font = value;}
		}

		public DrawSelectionMode DrawSelection
		{
			get {return _drawSelection;}
			set {_drawSelection = value;}
		}

		public bool	DrawFocus
		{
			get {return _drawFocus;}
			set {_drawFocus = value;}
		}

		public NodeControl CurrentEditorOwner
		{
			get {return _currentEditorOwner;}
			set {_currentEditorOwner = value;}
		}

		public bool	Enabled 
		{
			get {return _enabled;}
			set {_enabled = value;}
		}
	}
}
