/*
 * Represents a rectangular document element with a position, size, border width and optional fill
 * and stroke colours, drawn inside a DocControl. All geometry lives in one Rectangle. Each setter
 * returns early on an unchanged value; otherwise it raises OnNotifyChanging before writing and
 * OnNotifyParent afterwards. Colours that are left unset fall back to the parent control's
 * defaults, and the ShouldSerialize methods keep those inherited values out of designer output.
 * Rendering fills the rectangle with AreaColor and an outline pen; for SVG output the same drawing
 * is wrapped in a pushed and popped group.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GeapCommon.Extensions;
using GeapUI.Drawing;

namespace GEAP.Classes.Base.Documentation
{
    /// <summary>
    /// Provides framework for definite area element inside a <see cref="DocControl"/>.
    /// </summary>
    public abstract class DocAreaElement : DocElement
    {
        /// <summary>
        /// Null means no explicit colour, so AreaColor falls back to the parent control's
        /// DefaultAreaColor, or to Transparent when there is no parent.
        /// </summary>
        private Color? _areaColor = null;
        private int _borderWidth = 1;
        /// <summary>
        /// Holds every coordinate: X, Y, Left, Top, Right, Bottom, Width, Height and Bounds all
        /// read or write this one rectangle, which starts as 32 by 32 at the origin.
        /// </summary>
        private Rectangle _innerRect = new Rectangle(0, 0, 32, 32);
        /// <summary>
        /// Null means no explicit colour, so StrokeColor falls back to the parent's
        /// DefaultStrokeColor, or to Black when there is no parent.
        /// </summary>
        private Color? _strokeColor = null;

        protected DocAreaElement()
        {
            // Redirect has no setter, so it is created once here and edited in place; the designer
            // serializes its contents rather than the reference.
            Redirect = new DocRedirect();
        }

        [DefaultValue("")] [Browsable(true)] [Category("Links")]
        public virtual string Hyperlink { get; set; } = "";

        [DefaultValue(true)] [Browsable(true)] [Category("Appearance")]
        public virtual bool Visible { get; set; } = true;


        [Category("Appearance")]
        public virtual Color AreaColor
        {
            get => _areaColor ?? ParentControl?.DefaultAreaColor ?? Color.Transparent;
            set
            {
                // An equal value returns before any notification. Otherwise the changing notice
                // comes before the write and the parent is told afterwards, so listeners see the
                // old value first.
                if (_areaColor == value) return;

                OnNotifyChanging();
                _areaColor = value;
                OnNotifyParent();
            }
        }

        [DefaultValue(1)]
        [Category("Appearance")]
        public int BorderWidth
        {
            get => _borderWidth;
            set
            {
                // The value is clamped before the comparison, so setting -3 while the width is
                // already 0 changes nothing and raises no notifications.
                value = value.ClampMin(0);
                if (_borderWidth == value) return;

                OnNotifyChanging();
                _borderWidth = value;
                OnNotifyParent();
            }
        }

        /// <summary>
        /// Gets the <see cref="Y"/> +  <see cref="Height"/>.
        /// </summary>
        [Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Bottom
        {
            get => _innerRect.Bottom;
            set
            {
                // Moving the bottom edge normally keeps Y and resizes Height. For example, with Y
                // 10 and Height 20 the bottom is 30, and setting Bottom to 50 adds 20, giving
                // Height 40.
                if (_innerRect.Bottom == value) return;

                OnNotifyChanging();
                if (value < Top)
                {
                    _innerRect.Height = 0;
                    _innerRect.Y = Top - value;
                }
                else _innerRect.Height += value - _innerRect.Bottom;

                OnNotifyParent();
            }
        }

        [Browsable(false)]
        public Rectangle Bounds => _innerRect;

        /// <summary>
        /// An element renders only when the base allows it, it is Visible or running under the
        /// designer process, and its rectangle passes DrawingForms.IsDrawable.
        /// </summary>
        protected override bool CanRenderElement => base.CanRenderElement && (Visible || IsDesignMode) && IsDrawable();

        [Category("Coordinates")]
        public int Height
        {
            get => _innerRect.Height;
            set
            {
                if (_innerRect.Height == value) return;

                OnNotifyChanging();
                _innerRect.Height = value;
                OnNotifyParent();
            }
        }

        [Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Left
        {
            get => _innerRect.Left;
            set
            {
                if (_innerRect.X == value) return;

                OnNotifyChanging();
                // Moves the left edge while the right edge stays put. For example, X 10, Width 30
                // and Left 15 give X 15 and Width 25; moving the left edge past the right edge
                // leaves Width at 0.
                var delta = value - _innerRect.X;
                _innerRect.X = value;
                _innerRect.Width = (_innerRect.Width - delta).ClampMin(0);
                OnNotifyParent();
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))] [Category("Links")] [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DocRedirect Redirect { get; }

        [Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Right
        {
            get => _innerRect.Right;
            set
            {
                // Moving the right edge normally keeps X and resizes Width. For example, X 20 and
                // Width 30 give a right edge of 50, and setting Right to 70 adds 20, giving Width
                // 50.
                if (_innerRect.Right == value) return;

                OnNotifyChanging();
                if (value < Left)
                {
                    _innerRect.Width = 0;
                    _innerRect.X = Left - value;
                }
                else _innerRect.Width += value - _innerRect.Right;

                OnNotifyParent();
            }
        }

        [Category("Appearance")]
        public virtual Color StrokeColor
        {
            get => _strokeColor ?? ParentControl?.DefaultStrokeColor ?? Color.Black;
            set
            {
                if (_strokeColor == value) return;

                OnNotifyChanging();
                _strokeColor = value;
                OnNotifyParent();
            }
        }

        [Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Top
        {
            get => _innerRect.Top;
            set
            {
                if (_innerRect.Y == value) return;

                OnNotifyChanging();
                // Moves the top edge while the bottom stays put. For example, Y 10, Height 40 and
                // Top 25 give Y 25 and Height 25; moving the top edge past the bottom leaves
                // Height at 0.
                var delta = value - _innerRect.Y;
                _innerRect.Y = value;
                _innerRect.Height = (_innerRect.Height - delta).ClampMin(0);
                OnNotifyParent();
            }
        }

        [Category("Coordinates")]
        public int Width
        {
            get => _innerRect.Width;
            set
            {
                if (_innerRect.Width == value) return;

                OnNotifyChanging();
                _innerRect.Width = value;
                OnNotifyParent();
            }
        }

        [Category("Coordinates")]
        public int X
        {
            get => _innerRect.X;
            set
            {
                if (_innerRect.X == value) return;

                OnNotifyChanging();
                // Unlike Left, X shifts the whole rectangle and keeps Width unchanged.
                _innerRect.X = value;
                OnNotifyParent();
            }
        }

        [Category("Coordinates")]
        public int Y
        {
            get => _innerRect.Y;
            set
            {
                if (_innerRect.Y == value) return;

                OnNotifyChanging();
                // Unlike Top, Y shifts the whole rectangle and keeps Height unchanged.
                _innerRect.Y = value;
                OnNotifyParent();
            }
        }

        /// <summary>
        /// True when the current process is named devenv. This lets elements with Visible set to
        /// false still pass CanRenderElement there.
        /// </summary>
        private protected bool IsDesignMode =>
            Process.GetCurrentProcess().ProcessName == "devenv";

        public static implicit operator Rectangle(DocAreaElement elem)
        {
            return elem._innerRect;
        }

        public bool Contains(Point point)
        {
            return _innerRect.Contains(point);
        }

        public bool IsDrawable()
        {
            return DrawingForms.IsDrawable(_innerRect);
        }

        public void ResetAreaColor()
        {
            // Clears the override so that the AreaColor getter falls back to the parent default
            // again.
            _areaColor = null;
        }

        public void ResetStrokeColor()
        {
            _strokeColor = null;
        }

        public void SetBounds(Rectangle localBounds)
        {
            // The notifications carry the Bounds name because the whole rectangle is replaced at
            // once rather than through the single-value setters.
            OnNotifyChanging(nameof(Bounds));

            //To be safe
            if (localBounds.X < 0) localBounds.X = 0;
            if (localBounds.Y < 0) localBounds.Y = 0;

            // Negative X or Y values were zeroed just above, so (-5, 3, 10, 10) is stored as (0,
            // 3, 10, 10); width and height are taken as given.
            _innerRect = localBounds;

            OnNotifyParent(nameof(Bounds));
        }

        public bool ShouldSerializeAreaColor()
        {
            // True only for an explicit colour that differs from the parent's default. With no
            // parent, the comparison is against null, so any explicit colour is serialized.
            return _areaColor is Color c && c != ParentControl?.DefaultAreaColor;
        }

        public bool ShouldSerializeStrokeColor()
        {
            // Same rule as ShouldSerializeAreaColor, applied to the stroke override and the
            // parent's DefaultStrokeColor.
            return _strokeColor is Color c && c != ParentControl?.DefaultStrokeColor;
        }

        public Rectangle ToRectangle() => _innerRect;

        protected override void OnRenderingElement(IDrawingHandler handler, DocRenderElementArgs args)
        {
            // SVG output takes its own path and returns, so the contents are drawn once, inside
            // the group pushed by OnRenderingSvgBegin.
            base.OnRenderingElement(handler, args);

            //Handle svg
            if (handler is SvgDrawHandler inst)
            {
                OnRenderingSvg(inst, args);
                return;
            }

            OnRenderingElementContents(handler, args);
        }

        protected virtual void OnRenderingElementContents(IDrawingHandler handler, DocRenderElementArgs args)
        {
            // The brush and pen from args are recoloured for this element before drawing.
            // UsePenIfValid passes null instead of the pen when the stroke is fully transparent or
            // has zero width.
            args.Brush.Color = AreaColor;
            args.Pen.Color = StrokeColor;

            handler.FillRectangle(args.Brush, UsePenIfValid(args.Pen, StrokeColor, BorderWidth), ToRectangle());
        }
        protected virtual void OnRenderingSvg(SvgDrawHandler handler, DocRenderElementArgs args)
        {
            // Begin and End must bracket the contents so that every PushGroup is matched by a
            // PopGroup.
            OnRenderingSvgBegin(handler, args);
            OnRenderingElementContents(handler, args);
            OnRenderingSvgEnd(handler, args);
        }
        protected virtual void OnRenderingSvgBegin(SvgDrawHandler handler, DocRenderElementArgs args)
        {
            handler.PushGroup().CustomAttributes.Add("class", "doc-control-area displayonhover");
        }
        protected virtual void OnRenderingSvgEnd(SvgDrawHandler handler, DocRenderElementArgs args)
        {
            handler.PopGroup();
        }
        protected Pen UsePenIfValid(Pen pen, Color color, int width)
        {
            // Returns null for a missing pen, a colour with zero alpha or a zero width. Otherwise
            // it sets the shared pen's colour, width and Outset alignment and returns that same
            // pen.
            if (pen == null || color.A.IsZero() || width.IsZero()) return null;

            pen.Color = color;
            pen.Width = width;
            pen.Alignment = PenAlignment.Outset;
            return pen;
        }
    }
}
