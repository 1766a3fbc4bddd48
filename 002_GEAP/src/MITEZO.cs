/*
 * Draws a WinForms button from a grey border texture cut into a three-by-three grid, tinting it
 * per state through a GDI+ colour matrix, and opens a page when clicked. Property setters and the
 * size, text, font and fore-colour handlers rebuild a cached bitmap in paintBufferedImage. The
 * mouse, focus and enabled handlers instead choose which of five precomputed matrices
 * resetImageAttributes puts into _imageAttributes. OnPaint draws only the cached bitmaps through
 * those attributes and falls back to the base button while no texture is set. A click with
 * PageChangeType set finds or creates a page of that type on the enclosing PageControl, raises
 * SettingPage, and switches page unless a handler cancelled.
 */
using System;
using GeapCommon.Conversion;
using GeapSDK.Language;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GeapUI.Paging;

using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Graphics = System.Drawing.Graphics;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;

namespace GEAP.Controls.Improved {
	/// <summary>
	/// Represents an enhanced button featuring textured borders and page navigation.
	/// </summary>
	[DefaultEvent("SettingPage"),ToolboxBitmap(typeof(Button),"ButtonWithDesign.bmp"),ToolboxItem(true)]
	public partial class ButtonForPages : GeapUI.Controls.ButtonForPagesBase {
		#region Fields
		/// <summary>
		/// Width and height of one cell of the three-by-three grid the texture is cut into;
		/// Size.Empty while no texture is set.
		/// </summary>
		private Size _borderTileSize;
		/// <summary>
		/// Last parent size and location seen by periodicPaint, compared on each tick to detect
		/// that the parent moved or resized.
		/// </summary>
		private Size _parentSize;
		private Point _parentPosition;
		private Color _borderColorNormal;
		private Color _borderColorMouseOver;
		private Color _borderColorPushed;
		private Color _borderColorInactive;
		private Color _borderColorChecked;
		/// <summary>
		/// Five-by-five rows for a ColorMatrix, one per visual state, kept in step with the
		/// matching colour, with BorderColorBlendType and with Transparency by
		/// createColorMatrixItems.
		/// </summary>
		private float[][] _colorMatrixNormal;
		private float[][] _colorMatrixMouseOver;
		private float[][] _colorMatrixPushed;
		private float[][] _colorMatrixInactive;
		private float[][] _colorMatrixChecked;
		private int _transparency;
		/// <summary>
		/// True between a left press and the next mouse-up; it makes the pushed matrix and the
		/// sunken drawing eligible.
		/// </summary>
		private bool _mousePressed;
		private bool _fillWithBorderTemplate;
		/// <summary>
		/// Set by the first left press and not cleared anywhere here; the checked colour and the
		/// focus rectangle only appear after it.
		/// </summary>
		private bool _clickedOnce;
		private bool _mouseOver;
		private bool _showBordersIfFocused;
		private bool _pageChangeActive;
		private ImageAttributes _imageAttributes;
		private Timer _timer;
		private BlendType _blendType;
		private PageDisplayResult _displayResult;
		private string _displayResultCommand;
		/// <summary>
		/// Fraction of the size the face shrinks by while pressed, from 0 to 0.4; Deepth exposes it
		/// as a whole percentage.
		/// </summary>
		private float _deepth;
		private Type _pageChangeType;
		private int _pagesBefore;
		#endregion
		#region Hidden Properties
		[Browsable(false)]
		public new FlatStyle FlatStyle { get { return FlatStyle.Flat; } set { base.FlatStyle = value; } }
		/// <summary>
		/// The type converter offers types derived from Page; onPageSet builds an instance of the
		/// chosen type through a constructor taking the two default titles and the parent
		/// PageControl.
		/// </summary>
		[TypeConverter(typeof(InheritanceConverter<Page>)),Browsable(true),Category("Page Machinery"),Description("Tipo de página que será escolhida após o clique neste botão.")]
		public Type PageChangeType {
			get { return _pageChangeType; }
			set { _pageChangeType = value; }
		}
		[Browsable(true),Category("Page Machinery"),Description("Quantas páginas irão retroceder durante a troca de página.")]
		public int PagesBefore {
			get { return _pagesBefore; }
			set { _pagesBefore = value; }
		}
		/// <summary>
		/// Its default text becomes the title of a page that onPageSet has to create; it is not
		/// used when an existing page is reused.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),Browsable(true),Category("Page Machinery"),Description("Título da página-alvo, se esta for nova.")]
		public LanguageText NewPageTitle { get; set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),Browsable(true),Category("Page Machinery"),Description("Sub-título da página-alvo, se esta for nova.")]
		public LanguageText NewPageShortTitle { get; set; }
		#endregion
		#region Properties
		[Browsable(true),Category("Borders Texture"),Description("Textura da borda.\nUse uma textura cinza, de preferência caso queira que a cor seja modificada depois.")]
		public Image BorderTexture {
			get { return _borderTexture; }
			// Each cell is a third of the texture, truncated, so a 30x30 texture gives 10x10
			// cells; a 31x31 one also gives 10x10 and leaves the last row and column outside the
			// cells.
			set {
				_borderTexture = value;
				if (value != null) {
					_borderTileSize = new Size(_borderTexture.Width / 3, _borderTexture.Height / 3);
					// The bitmap is rebuilt before the attributes because resetImageAttributes
					// ends with Invalidate, so the repaint sees the new bitmap.
					paintBufferedImage();
					resetImageAttributes();
				} else
					_borderTileSize = Size.Empty;
			}
		}
		[Browsable(true),Category("Borders Texture"),Description("Cor normal da borda.")]
		public Color BorderColorNormal {
			get { return _borderColorNormal; }
			// Setting a colour rebuilds only its own matrix, using the current blend type and
			// transparency, and then re-selects the active state.
			set {
				_borderColorNormal = value;
				_colorMatrixNormal = createColorMatrixItems(value);
				resetImageAttributes();
			}
		}
		[Browsable(true),Category("Borders Texture"),Description("Cor da borda enquanto o botão é pressionado.")]
		public Color BorderColorPushed {
			get { return _borderColorPushed; }
			set {
				_borderColorPushed = value;
				_colorMatrixPushed = createColorMatrixItems(value);
				resetImageAttributes();
			}
		}
		[Browsable(true),Category("Borders Texture"),Description("Cor da borda quando o botão está desabilitado.")]
		public Color BorderColorInactive {
			get { return _borderColorInactive; }
			set {
				_borderColorInactive = value;
				_colorMatrixInactive = createColorMatrixItems(value);
				resetImageAttributes();
			}
		}
		[Browsable(true),Category("Borders Texture"),Description("Cor da borda quando o botão está em foco.")]
		public Color BorderColorChecked {
			get { return _borderColorChecked; }
			set {
				_borderColorChecked = value;
				_colorMatrixChecked = createColorMatrixItems(value);
				resetImageAttributes();
			}
		}
		[Browsable(true),Category("Borders Texture"),Description("Cor da borda quando o mouse está por cima do botão.")]
		public Color BorderColorMouseOver {
			get { return _borderColorMouseOver; }
			set {
				_borderColorMouseOver = value;
				_colorMatrixMouseOver = createColorMatrixItems(value);
				resetImageAttributes();
			}
		}
		[Browsable(true),Category("Borders Texture"),Description("Transparência do botão, de 0 (opaco) a 100% (invisível)")]
		public int Transparency {
			get { return _transparency; }
			// The value is clamped to 0..100, so 150 is stored as 100 and -5 as 0.
			set {
				if (value < 0)
					_transparency = 0;
				else if (value > 100)
					_transparency = 100;
				else
					_transparency = value;
				// All five matrices carry the alpha factor 1 - transparency/100, so they are
				// rebuilt; 25 gives 0.75 alpha.
				recreateColorMatrices();
					
				paintBufferedImage();
				resetImageAttributes();
			}
		}
		[Browsable(false)]
		public bool MousePressed {
			get { return _mousePressed; }
			set { _mousePressed = value; }
		}
		[Browsable(true),Category("Borders Texture"),Description("Se verdadeiro, preenche o botão com a textura padrão.")]
		public bool FillWithBorderTemplate {
			get { return _fillWithBorderTemplate; }
			// Changes what the cached bitmap contains, so it is redrawn; the colour matrices stay
			// the same.
			set {
				_fillWithBorderTemplate = value;
				paintBufferedImage();
			}
		}
		[Browsable(true),Category("Borders Texture"),Description("Se verdadeiro, desenha bordas toda vez que houver foco neste botão.")]
		public bool ShowBordersIfFocused {
			get { return _showBordersIfFocused; }
			set { _showBordersIfFocused = value; }
		}
		[Browsable(true),Category("Borders Texture"),Description("Método de alteração de cores da borda, na ocasião de cores customizadas.")]
		public BlendType BorderColorBlendType {
			get { return _blendType; }
			// The blend type decides how every colour becomes a matrix, so all five are
			// regenerated.
			set {
				_blendType = value;
				recreateColorMatrices();
				resetImageAttributes();
			}
		}
		[DefaultValue(2),Browsable(true),Category("Borders Texture"),Description("Demonstra a altura (profundidade) do botão, sendo seu efeito aparente toda vez que é pressionado.")]
		public int Deepth {
			// Stored as a fraction and reported back as a percentage, so the default 0.02 reads as
			// 2.
			get { return (int)Math.Round(_deepth * 100.0f); }
			set {
				// Values above 40 are capped at 0.4 and negatives become 0; 15 is stored as 0.15.
				if (value > 40)
					_deepth = 0.4f;
				else if (value < 0)
					_deepth = 0;
				else
					_deepth = value / 100.0f;
			}
		}
		[DefaultValue(PageDisplayResult.None),Browsable(true),Category("Behavior"),Description("Indica se o botão executará um comando de troca de página ao ser pressionado.")]
		public PageDisplayResult DisplayResult {
			get { return _displayResult; }
			set {
				_displayResult = value;
			}
		}
		[DefaultValue(""),Browsable(true),Category("Behavior"),Description("Caso o botão esteja programado para executar uma troca de página, essa propriedade oferece um comando adicional durante esta troca.")]
		public string DisplayResultCommand {
			get { return _displayResultCommand; }
			set { _displayResultCommand = value; }
		}
		[Browsable(false)]
		public bool PageChangeActive {
			get { return _pageChangeActive; }
			set { _pageChangeActive = value; }
		}
		[DefaultValue(null),Browsable(true),Category("Appearance"),Description("Imagem que aparece quando o mouse passa sobre o botão.")]
		public Image MouseOverImage {
			get { return _mouseOverImage; }
			set {
				_mouseOverImage = value;
				paintBufferedImage();
			}
		}
		[Browsable(false)]
		private Page ParentPage {
			// Walks up the parent chain to the nearest ancestor that is a Page and returns null
			// when none is found.
			get {
				Control c = Parent;
				while (c != null && !(c is Page))
					c = c.Parent;
				return c as Page;
			}
		}
		#endregion
		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonForPages"/> class.
		/// </summary>
		public ButtonForPages() {
			// Both titles start with the same two-argument LanguageText; the designer serialises
			// their content over these defaults.
			NewPageTitle = new LanguageText("Page","Page");
			NewPageShortTitle = new LanguageText("Page","Page");

			// An empty handler is attached so onPageSet can raise SettingPage without checking for
			// null.
			SettingPage += (c,d) => { };
			base.FlatStyle = FlatStyle.Flat;

			_borderTexture = null;
			_borderTileSize = Size.Empty;
			// These setters build the matrices with whatever _blendType and _transparency hold at
			// this point; their resetImageAttributes calls do nothing yet because the texture is
			// still null.
			BorderColorNormal = Color.White;
			BorderColorPushed = Color.Gray;
			BorderColorInactive = Color.LightGray;
			BorderColorChecked = Color.CornflowerBlue;
			BorderColorMouseOver = Color.DarkGray;

			_mousePressed = false;
			_fillWithBorderTemplate = true;
			_clickedOnce = false;
			_mouseOver = false;
			_showBordersIfFocused = true;
			_pageChangeActive = true;
			_transparency = 0;
			_deepth = 0.02f;
			_imageAttributes = new ImageAttributes();
			_blendType = BlendType.Darken;
			_displayResult = PageDisplayResult.None;
			_displayResultCommand = "";
			DoubleBuffered = true;

			_bufferedTexture = null;
			_bufferedImageOverTexture = null;
			_mouseOverImage = null;
			_bufferedMouseOverImage = null;

			_parentSize = Size.Empty;
			_parentPosition = Point.Empty;

			// Polls the parent every 250 ms, because this control gets no event of its own when
			// its parent moves or resizes.
			_timer = new Timer();
			_timer.Interval = 250;
			_timer.Tick += periodicPaint;
			_timer.Start();
		}
		private void periodicPaint(object sender,EventArgs e) {
			// Only a real change triggers a repaint, and the stored size and position are then
			// updated so the next tick compares against them.
			if (Parent != null) {
				if (Parent.Size != _parentSize || Parent.Location != _parentPosition) {
					Invalidate();
					_parentSize = Parent.Size;
					_parentPosition = Parent.Location;
				}
			}
		}

		#region Events
		/// <summary>
		/// Occurs when the page is supposed to be changed.
		/// </summary>
		[Category("Page Setup")]
		public event EventHandler<PageChangeEventArgs> SettingPage;
		/// <summary>
		/// The precedence is: disabled gives inactive; otherwise hovering without a press gives
		/// mouse-over, else a focused control after a first click gives checked, else normal. A
		/// press while the cursor is still inside the client area then overrides with pushed, so
		/// dragging out of the button while holding shows the earlier choice. The old attributes
		/// are disposed and replaced rather than edited, and the control is invalidated.
		/// </summary>
		private void resetImageAttributes() {
			if (_borderTexture != null) {
				float[][] newValue;
				if (Enabled) {
					if (_mouseOver && !_mousePressed) {
						Color color = _borderColorMouseOver;
						newValue = _colorMatrixMouseOver;
					} else if (_clickedOnce && Focused) {
						Color color = _borderColorChecked;
						newValue = _colorMatrixChecked;
					} else {
						Color color = _borderColorNormal;
						newValue = _colorMatrixNormal;
					}
					if (_mousePressed)
						if (ClientRectangle.Contains(PointToClient(MousePosition))) {
							Color color = _borderColorPushed;
							newValue = _colorMatrixPushed;
						}
				} else {
					Color color = _borderColorInactive;
					newValue = _colorMatrixInactive;
				}
				ColorMatrix clrMatrix = new ColorMatrix(newValue);
				if (_imageAttributes != null)
					_imageAttributes.Dispose();
				_imageAttributes = new ImageAttributes();
				_imageAttributes.SetColorMatrix(clrMatrix,ColorMatrixFlag.Default,ColorAdjustType.Bitmap);
				Invalidate();
			}
		}
		/// <summary>
		/// Renders the texture as a nine-slice frame at the current client size, plus centred
		/// copies of Image and MouseOverImage and the text, into bitmaps that OnPaint only tints
		/// and blits. Nothing is done while no texture is set.
		/// </summary>
		private void paintBufferedImage() {
			if (_borderTexture != null) {
				_bufferedTexture = new Bitmap(ClientRectangle.Width,ClientRectangle.Height);
				if (Image != null)
					_bufferedImageOverTexture = new Bitmap(ClientRectangle.Width,ClientRectangle.Height);
				if (_mouseOverImage != null)
					_bufferedMouseOverImage = new Bitmap(ClientRectangle.Width,ClientRectangle.Height);
				#region Creating borders
				using (Graphics g = Graphics.FromImage(_bufferedTexture)) {
					// Top-left of the bottom-right cell on the control: a 100x40 client with 10x10
					// cells gives (90,30). invBorderTexSize is the same corner in the texture,
					// (20,20) for a 30x30 texture.
					Point invTileSize = new Point(ClientRectangle.Width - _borderTileSize.Width,ClientRectangle.Height - _borderTileSize.Height);
					Point invBorderTexSize = new Point(_borderTexture.Width - _borderTileSize.Width,_borderTexture.Height - _borderTileSize.Height);
					#region Create background fill
					if (_fillWithBorderTemplate) {
						// The middle cell is tiled over the interior between the four corners.
						using (TextureBrush brush = new TextureBrush(_borderTexture,new Rectangle(new Point(_borderTileSize.Width,_borderTileSize.Height),_borderTileSize))) {
							brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
							// The tile origin is shifted by the remainder of the client size over
							// the cell size; a 105-wide client with 10-wide cells shifts it by 5.
							brush.TranslateTransform(ClientRectangle.Size.Width % _borderTileSize.Width,ClientRectangle.Size.Height % _borderTileSize.Height);
							g.FillRectangle(brush,new Rectangle(_borderTileSize.Width,_borderTileSize.Height,invTileSize.X - _borderTileSize.Width,invTileSize.Y - _borderTileSize.Height));
						}
					}
					#endregion
					#region Create corners
					// Corners are copied one-to-one from the texture's corner cells, top-left,
					// top-right, bottom-left, bottom-right.
					g.DrawImage(_borderTexture,new Rectangle(new Point(0,0),_borderTileSize),0,0,_borderTileSize.Width,_borderTileSize.Height,GraphicsUnit.Pixel);
					g.DrawImage(_borderTexture,new Rectangle(new Point(invTileSize.X,0),_borderTileSize),invBorderTexSize.X,0,_borderTileSize.Width,_borderTileSize.Height,GraphicsUnit.Pixel);
					g.DrawImage(_borderTexture,new Rectangle(new Point(0,invTileSize.Y),_borderTileSize),0,invBorderTexSize.Y,_borderTileSize.Width,_borderTileSize.Height,GraphicsUnit.Pixel);
					g.DrawImage(_borderTexture,new Rectangle(invTileSize,_borderTileSize),invBorderTexSize.X,invBorderTexSize.Y,_borderTileSize.Width,_borderTileSize.Height,GraphicsUnit.Pixel);
					#endregion
					#region Create sides
					// Each edge tiles its matching edge cell along the span between two corners;
					// the bottom and right edges get the same remainder shift as the interior.
					using (TextureBrush brush = new TextureBrush(_borderTexture,new Rectangle(new Point(_borderTileSize.Width,0),_borderTileSize))) {
						brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
						g.FillRectangle(brush,new Rectangle(_borderTileSize.Width,0,invTileSize.X - _borderTileSize.Width,_borderTileSize.Height));
					}
					using (TextureBrush brush = new TextureBrush(_borderTexture,new Rectangle(new Point(_borderTileSize.Width,invBorderTexSize.Y),_borderTileSize))) {
						brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
						brush.TranslateTransform(ClientRectangle.Size.Width % _borderTileSize.Width,ClientRectangle.Size.Height % _borderTileSize.Height);
						g.FillRectangle(brush,new Rectangle(_borderTileSize.Width,invTileSize.Y,invTileSize.X - _borderTileSize.Width,_borderTileSize.Height));
					}
					using (TextureBrush brush = new TextureBrush(_borderTexture,new Rectangle(new Point(0,_borderTileSize.Height),_borderTileSize))) {
						brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
						g.FillRectangle(brush,new Rectangle(0,_borderTileSize.Height,_borderTileSize.Width,invTileSize.Y - _borderTileSize.Height));
					}
					using (TextureBrush brush = new TextureBrush(_borderTexture,new Rectangle(new Point(invBorderTexSize.X,_borderTileSize.Height),_borderTileSize))) {
						brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
						brush.TranslateTransform(ClientRectangle.Size.Width % _borderTileSize.Width,ClientRectangle.Size.Height % _borderTileSize.Height);
						g.FillRectangle(brush,new Rectangle(invTileSize.X,_borderTileSize.Height,_borderTileSize.Width,invTileSize.Y - _borderTileSize.Height));
					}
					#endregion
					#endregion
					#region Create inner text
					// Text area is the client rectangle minus Padding, the same rectangle OnPaint
					// draws into.
					Rectangle r = new Rectangle(ClientRectangle.X + Padding.Left,ClientRectangle.Y + Padding.Top,Width - Padding.Left - Padding.Right,Height - Padding.Top - Padding.Bottom);
					bool _moveImage = false;
					// Text is measured wrapped to the padded width so the images can be lifted by
					// half of the text height.
					Size stringSize = g.MeasureString(Text,Font,r.Width).ToSize();
					if (Image != null && _bufferedImageOverTexture != null)
						using (Graphics gi = Graphics.FromImage(_bufferedImageOverTexture)) {
							gi.Clear(Color.Transparent);
							// The image is centred horizontally and centred vertically less half
							// the text height, so the image and the text below it form one centred
							// block.
							gi.DrawImage(Image,new Rectangle(new Point(Width / 2 - Image.Width / 2,Height / 2 - Image.Height / 2 - stringSize.Height / 2),Image.Size));
							_moveImage = true;
						}
					if (_mouseOverImage != null && _bufferedMouseOverImage != null)
						using (Graphics gi = Graphics.FromImage(_bufferedMouseOverImage)) {
							gi.Clear(Color.Transparent);
							gi.DrawImage(_mouseOverImage,new Rectangle(new Point(Width / 2 - _mouseOverImage.Width / 2,Height / 2 - _mouseOverImage.Height / 2 - stringSize.Height / 2),_mouseOverImage.Size));
							_moveImage = true;
						}
					// Moves the text area's top down while keeping its bottom: a 32-pixel image
					// and 16-pixel text give 16+4=20, and Offset plus Inflate move the top by 40
					// and reduce the height by 40.
					if (_moveImage && Image != null) {
						r.Offset(0,Image.Height / 2 + stringSize.Height / 4);
						r.Inflate(0,-(Image.Height / 2 + stringSize.Height / 4));
					}
					if (!string.IsNullOrEmpty(Text)) {
						StringFormat strFormat = new StringFormat();
						strFormat.FormatFlags = StringFormatFlags.LineLimit;
						// ContentAlignment uses 1/2/4 for the top row, 16/32/64 for the middle and
						// 256/512/1024 for the bottom, so values up to 4 are top, up to 255
						// middle, and the rest bottom.
						strFormat.LineAlignment = (((int)TextAlign <= 4) ? StringAlignment.Near : (((int)TextAlign <= 255) ? StringAlignment.Center : StringAlignment.Far));
						// Left-column values map to Near, right-column values to Far, and centre
						// values to Center.
						strFormat.Alignment = (new int[3] { 1,16,256 }).Contains((int)TextAlign) ? StringAlignment.Near : ((new int[3] { 4,64,1024 }).Contains((int)TextAlign) ? StringAlignment.Far : StringAlignment.Center);
						using (SolidBrush drawBrush = new SolidBrush(ForeColor))
							g.DrawString(Text,Font,drawBrush,r,strFormat);
						// A second copy is drawn one pixel right and down in black at alpha 25,
						// over the first.
						r.Offset(1,1);
						using (SolidBrush drawBrush = new SolidBrush(Color.FromArgb(25,0,0,0)))
							g.DrawString(Text,Font,drawBrush,r,strFormat);
					}
					#endregion
				}
			}
		}
		#endregion
		/// <summary>
		/// Darken multiplies each channel by colour/255, so a grey texture pixel under Gray (128)
		/// is scaled by about 0.502 and White leaves it unchanged. The other blend type multiplies
		/// by 255/colour, so 128 gives about 1.99. The alpha row applies Transparency in both
		/// cases, and the fifth row keeps the matrix affine.
		/// </summary>
		private float[][] createColorMatrixItems(Color clr) {
			float[][] colorMatrixArray;
			if (_blendType == BlendType.Darken)
				colorMatrixArray = new float[][] {
					new float[] {clr.R / 255.0f,0,0,0,0},
					new float[] {0,clr.G / 255.0f,0,0,0},
					new float[] {0,0,clr.B / 255.0f,0,0},
					new float[] {0,0,0,1 - _transparency / 100.0f,0},
					new float[] {0,0,0,0,1}
				};
			else
				colorMatrixArray = new float[][] {
					new float[] {255.0f / clr.R,0,0,0,0},
					new float[] {0,255.0f / clr.G,0,0,0},
					new float[] {0,0,255.0f / clr.B,0,0},
					new float[] {0,0,0,1 - _transparency / 100.0f,0},
					new float[] {0,0,0,0,1}
				};
			return colorMatrixArray;
		}
		/// <summary>
		/// Used when a setting that feeds every matrix changes; the individual colour setters
		/// rebuild only their own.
		/// </summary>
		private void recreateColorMatrices() {
			_colorMatrixNormal = createColorMatrixItems(_borderColorNormal);
			_colorMatrixPushed = createColorMatrixItems(_borderColorPushed);
			_colorMatrixInactive = createColorMatrixItems(_borderColorInactive);
			_colorMatrixMouseOver = createColorMatrixItems(_borderColorMouseOver);
			_colorMatrixChecked = createColorMatrixItems(_borderColorChecked);
		}
		/// <summary>
		/// Occurs when this button was clicked.
		/// </summary>
		private void onPageSet() {
			// With ForceCreateNewPage false an existing page of the type is reused when
			// GetPageByType finds one; otherwise a new one is built with the default titles and
			// this PageControl.
			PageControl parent = ParentPage.ParentPageControl;
			PageBase page = (ForceCreateNewPage ? null : parent.GetPageByType(_pageChangeType)) ?? (Page)(Activator.CreateInstance(_pageChangeType,NewPageTitle.GetDefault,NewPageShortTitle.GetDefault,parent));
			// Handlers may set Cancel on these arguments to stop the page switch.
			PageChangeEventArgs args = new PageChangeEventArgs(page,false);
			SettingPage(this,args);
			if (!args.Cancel)
				parent.SetPage(page,_pagesBefore);
		}

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			resetImageAttributes();
		}
		protected override void OnMouseDown(MouseEventArgs mevent) {
			base.OnMouseDown(mevent);
			// Only the left button counts; a repeated down while already pressed is ignored.
			if (mevent.Button == MouseButtons.Left)
				if (!_mousePressed) {
					_mousePressed = true;
					// The attributes are re-selected before _clickedOnce is set, so this press
					// already shows pushed even on the first click.
					resetImageAttributes();
					_clickedOnce = true;
				}
		}
		protected override void OnMouseUp(MouseEventArgs mevent) {
			base.OnMouseUp(mevent);
			if (_mousePressed) {
				_mousePressed = false;
				resetImageAttributes();
			}
		}
		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			_mouseOver = true;
			resetImageAttributes();
		}
		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			_mouseOver = false;
			resetImageAttributes();
		}
		protected override void OnClick(EventArgs e) {
			// The base click is raised first, and the page switch only runs when a target type is
			// configured.
			base.OnClick(e);
			if (_pageChangeType != null)
				onPageSet();
		}
		/// <summary>
		/// Focus affects the checked colour and the focus rectangle, so both focus changes
		/// re-select the attributes.
		/// </summary>
		protected override void OnLostFocus(EventArgs e) {
			base.OnLostFocus(e);
			resetImageAttributes();
		}
		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);
			resetImageAttributes();
		}
		/// <summary>
		/// The cached bitmaps have the size of the client area, so they are rebuilt whenever it
		/// changes.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			paintBufferedImage();
		}
		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			paintBufferedImage();
		}
		protected override void OnFontChanged(EventArgs e) {
			base.OnFontChanged(e);
			paintBufferedImage();
		}
		protected override void OnForeColorChanged(EventArgs e) {
			base.OnForeColorChanged(e);
			paintBufferedImage();
		}
		/// <summary>
		/// Draws nothing of its own until both the texture and its cached bitmap exist, and uses
		/// the base button painting until then.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pevent) {
			if (_borderTexture != null && _bufferedTexture != null) {
				SuspendLayout();
				Rectangle r = new Rectangle(ClientRectangle.X + Padding.Left,ClientRectangle.Y + Padding.Top,Width - Padding.Left - Padding.Right,Height - Padding.Top - Padding.Bottom);
				using (SolidBrush brush = new SolidBrush(BackColor)) {
					pevent.Graphics.FillRectangle(brush,pevent.ClipRectangle);					
				}
				// The sunken look needs a press that began on this control while the cursor is
				// still over it.
				if (_clickedOnce && _mouseOver && _mousePressed) {
					// The full-size background copy uses the pushed matrix with RGB scaled by
					// 0.75, so it reads darker than the face drawn on top.
					using (ImageAttributes bufferedAttr = (ImageAttributes)_imageAttributes.Clone()) {
						ColorMatrix currMatrix = new ColorMatrix(_colorMatrixPushed);
						currMatrix.Matrix00 *= 0.75f;
						currMatrix.Matrix11 *= 0.75f;
						currMatrix.Matrix22 *= 0.75f;
						bufferedAttr.ClearColorMatrix();
						bufferedAttr.SetColorMatrix(currMatrix,ColorMatrixFlag.Default,ColorAdjustType.Bitmap);
						pevent.Graphics.DrawImage(_bufferedTexture,r,0,0,_bufferedTexture.Width,_bufferedTexture.Height,GraphicsUnit.Pixel,bufferedAttr);
					}

					// The vertical shrink is multiplied by width/height so both margins come out
					// similar; 100x40 with depth 0.02 scales by 0.98 across and 0.95 down.
					float proportion = (float)ClientRectangle.Width / (float)ClientRectangle.Height;
					pevent.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
					pevent.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
					pevent.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
					pevent.Graphics.ScaleTransform(1.0f - _deepth,1.0f - (_deepth * proportion));
					pevent.Graphics.TranslateTransform((_deepth / 2.0f) * r.Width,(_deepth / 2.0f) * proportion * r.Height);
					pevent.Graphics.DrawImage(_bufferedTexture,r,0, 0, _bufferedTexture.Width, _bufferedTexture.Height, GraphicsUnit.Pixel, _imageAttributes);
					if (_mouseOver && _mouseOverImage != null)
						pevent.Graphics.DrawImage(_bufferedMouseOverImage,r,0,0,_bufferedTexture.Width,_bufferedTexture.Height,GraphicsUnit.Pixel);
					else if (_bufferedImageOverTexture != null)
						pevent.Graphics.DrawImage(_bufferedImageOverTexture,r,0,0,_bufferedTexture.Width,_bufferedTexture.Height,GraphicsUnit.Pixel);
					// The transform is reset so the focus rectangle below is drawn at full size.
					pevent.Graphics.ResetTransform();
				} else {
					pevent.Graphics.DrawImage(_bufferedTexture,r,0,0,_bufferedTexture.Width,_bufferedTexture.Height,GraphicsUnit.Pixel,_imageAttributes);
					if (_mouseOver && _mouseOverImage != null)
						pevent.Graphics.DrawImage(_bufferedMouseOverImage,r,0,0,_bufferedTexture.Width,_bufferedTexture.Height,GraphicsUnit.Pixel);
					else if (_bufferedImageOverTexture != null)
						pevent.Graphics.DrawImage(_bufferedImageOverTexture,r,0,0,_bufferedTexture.Width,_bufferedTexture.Height,GraphicsUnit.Pixel);
				}
				// Draws a 4-pixel frame in FlatAppearance.BorderColor, then a faint dashed 1-pixel
				// rectangle 8 pixels further in at alpha 40.
				if (_showBordersIfFocused && _clickedOnce && Focused)
					using (Pen pen = new Pen(FlatAppearance.BorderColor,4)) {
						pevent.Graphics.DrawRectangle(pen,r);
						r.Inflate(-8,-8);
						pen.Width = 1;
						pen.Color = Color.FromArgb(40,pen.Color.R,pen.Color.G,pen.Color.B);
						pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
						pevent.Graphics.DrawRectangle(pen,r);
					}
				ResumeLayout();
			} else
				base.OnPaint(pevent);
		}
	}

	/// <summary>
	/// Values for DisplayResult; this class only stores the chosen value.
	/// </summary>
	public enum PageDisplayResult
	{
		None,
		OK,
		SendToBack,
		Other
	}

	public enum PageChangeOptions
	{
		Add,
		Return,
		Replace
	}
}
