/*
 * Builds SVG elements from drawing-handler calls. A stack of containers starts with the document
 * itself. PushGroup, PushLayer, OpenTag and OpenCustomTag add an element to the current container
 * and make it current; the pops, or disposing the returned scope, take it off again, and the
 * document itself is never popped. Each drawn shape takes its fill and stroke from the brush and
 * pen. It is then added to the current container with one matrix made from the accumulated
 * rotations and translations plus DrawingOffset. Containers get no transform. Text is placed from
 * font metrics to match GDI+ alignment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Svg;
using Svg.Pathing;
using Svg.Transforms;

namespace GeapUI.Drawing
{
    /// <summary>
    /// A drawing handler that adds SVG elements to an <see cref="SvgDocument"/>: what is drawn becomes shapes and
    /// texts, layers become groups.
    /// </summary>
    public class SvgDrawHandler : IDrawingHandler
    {
        /// <summary>
        /// The bottom entry is always the document, because every pop checks that more than one
        /// entry remains.
        /// </summary>
        private readonly Stack<SvgElement> _containers = new Stack<SvgElement>();
        /// <summary>
        /// Rotations and translations accumulate here and apply to shapes drawn later, not to
        /// containers. Unlike in the Graphics handler, PopLayer does not restore the transform, so
        /// it stays in effect across groups.
        /// </summary>
        private readonly Matrix _transform = new Matrix();

        public SvgDrawHandler(SvgDocument document)
        {
            Document = document;
            _containers.Push(document);
        }

        public SvgDocument Document { get; }

        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Added to every coordinate drawn (after the transformations).
        /// </summary>
        public PointF DrawingOffset { get; set; }

        /// <summary>
        /// Adds a group and makes it the container of what is drawn next, until <see cref="PopGroup"/>.
        /// </summary>
        public SvgGroup PushGroup()
        {
            var group = new SvgGroup();
            push(group);
            return group;
        }

        /// <summary>
        /// Ends the group (or tag) opened last.
        /// </summary>
        public void PopGroup()
        {
            // Ends the current container. When only the document is left, the call does nothing.
            if (_containers.Count > 1)
            {
                _containers.Pop();
            }
        }

        public void PushLayer() => PushGroup();

        public void PopLayer() => PopGroup();

        /// <summary>
        /// Adds an element of type <typeparamref name="T"/> that holds what is drawn until the returned object is
        /// disposed.
        /// </summary>
        public IDisposable OpenTag<T>() where T : SvgElement, new()
        {
            var tag = new T();
            push(tag);
            // The scope pops only if its tag is still on top. If a group opened inside it is still
            // open, disposing the scope leaves the stack unchanged.
            return new TagScope(this, tag);
        }

        /// <summary>
        /// Adds an element named <paramref name="name"/> (such as "a") that holds what is drawn until the returned
        /// object is disposed.
        /// </summary>
        public IDisposable OpenCustomTag(out SvgElement tag, string name)
        {
            // The element carries only its name; the caller sets its attributes through the out
            // parameter.
            tag = new SvgUnknownElement(name);
            push(tag);
            return new TagScope(this, tag);
        }

        public void FillRectangle(Brush brush, Pen pen, Rectangle rect)
        {
            add(new SvgRectangle
            {
                X = rect.X,
                Y = rect.Y,
                Width = rect.Width,
                Height = rect.Height
            }, brush, pen);
        }

        public void FillPie(Brush brush, Pen pen, Rectangle rect, float startAngle, float sweepAngle)
        {
            if (!rect.IsDrawable() || sweepAngle == 0)
            {
                return;
            }

            float rx = rect.Width / 2f, ry = rect.Height / 2f;
            var center = new PointF(rect.X + rx, rect.Y + ry);
            // In SVG, an arc whose start and end points coincide draws nothing. A sweep of 360
            // degrees or more is therefore drawn as a whole ellipse.
            if (Math.Abs(sweepAngle) >= 360)
            {
                add(new SvgEllipse { CenterX = center.X, CenterY = center.Y, RadiusX = rx, RadiusY = ry }, brush, pen);
                return;
            }

            // Returns the point at this parametric angle on the ellipse. Because y points down,
            // positive angles turn clockwise. For example, a rectangle (0, 0, 100, 50) at 90
            // degrees gives (50, 50).
            PointF pointAt(float angle)
            {
                double radians = angle * Math.PI / 180;
                return new PointF(center.X + rx * (float)Math.Cos(radians), center.Y + ry * (float)Math.Sin(radians));
            }

            PointF start = pointAt(startAngle), end = pointAt(startAngle + sweepAngle);
            var path = new SvgPath { PathData = new SvgPathSegmentList() };
            // The path goes from the centre in a line to the arc's start, along the arc, then
            // closes back to the centre, forming a wedge.
            path.PathData.Add(new SvgMoveToSegment(center));
            path.PathData.Add(new SvgLineSegment(center, start));
            // The large-arc flag is set when the sweep is over 180 degrees, and the sweep flag
            // follows the sign. For example, a sweep of 270 gives Large and Positive.
            path.PathData.Add(new SvgArcSegment(start, rx, ry, 0,
                                                Math.Abs(sweepAngle) > 180 ? SvgArcSize.Large : SvgArcSize.Small,
                                                sweepAngle > 0 ? SvgArcSweep.Positive : SvgArcSweep.Negative, end));
            path.PathData.Add(new SvgClosePathSegment());
            add(path, brush, pen);
        }

        public void FillPolygon(Brush brush, Pen pen, PointF[] points)
        {
            if (points.Length < 3)
            {
                return;
            }

            // The SVG point list is flat, so each point is added as its x followed by its y.
            var polygon = new SvgPolygon { Points = new SvgPointCollection() };
            foreach (PointF point in points)
            {
                polygon.Points.Add(point.X);
                polygon.Points.Add(point.Y);
            }
            add(polygon, brush, pen);
        }

        public void DrawLine(Pen pen, PointF from, PointF to)
        {
            // With a null brush, add sets the fill to none, so only the stroke of the line shows.
            add(new SvgLine { StartX = from.X, StartY = from.Y, EndX = to.X, EndY = to.Y }, null, pen);
        }

        public void DrawString(string text, Pen pen, Brush brush, FontFamily family, int style, float emSize, Rectangle layout, StringFormat format)
        {
            addText(text, pen, brush, family, (FontStyle)style, emSize, layout, format);
        }

        public void DrawString(string text, Font font, Brush brush, PointF point, StringFormat format)
        {
            // The empty layout makes alignment relative to the point itself. With Center on both
            // axes, x is point.X and the line's middle sits at point.Y, because top = point.Y −
            // lineHeight / 2.
            addText(text, null, brush, font.FontFamily, font.Style, emSizeInPixels(font), new RectangleF(point, SizeF.Empty), format);
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF layout, StringFormat format)
        {
            addText(text, null, brush, font.FontFamily, font.Style, emSizeInPixels(font), layout, format);
        }

        /// <summary>
        /// The SVG holds no text metrics, so the text is measured with GDI+ on a 1×1 bitmap.
        /// </summary>
        public SizeF MeasureString(string text, Font font, Size layoutArea)
        {
            using (var surface = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(surface))
            {
                return graphics.MeasureString(text, font, layoutArea);
            }
        }

        public void RotateTransform(float angle, MatrixOrder order) => _transform.Rotate(angle, order);

        public void TranslateTransform(float dx, float dy, MatrixOrder order) => _transform.Translate(dx, dy, order);

        public void ResetTransform() => _transform.Reset();

        /// <summary>
        /// Converts points to pixels at 96 per inch, so 12 pt becomes 16 px.
        /// </summary>
        private static float emSizeInPixels(Font font) => font.SizeInPoints * 96f / 72f;

        private void addText(string text, Pen pen, Brush brush, FontFamily family, FontStyle style, float emSize, RectangleF layout, StringFormat format)
        {
            // Null or empty text adds no element.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // A null format means near alignment on both axes, which places the text at the top
            // left of the layout.
            StringAlignment horizontal = format?.Alignment ?? StringAlignment.Near;
            StringAlignment vertical = format?.LineAlignment ?? StringAlignment.Near;
            // Font metrics are in design units and are scaled by emSize / emHeight. For example,
            // with an em height of 2000, a cell ascent of 1800 and emSize 20, the ascent is 18.
            float emHeight = family.GetEmHeight(style);
            float ascent = emSize * family.GetCellAscent(style) / emHeight;
            float lineHeight = emSize * family.GetLineSpacing(style) / emHeight;

            float x = horizontal == StringAlignment.Near ? layout.Left
                    : horizontal == StringAlignment.Center ? layout.Left + layout.Width / 2
                    : layout.Right;
            // Only one line is accounted for: the vertical position centres or bottom-aligns a
            // single line height.
            float top = vertical == StringAlignment.Near ? layout.Top
                      : vertical == StringAlignment.Center ? layout.Top + (layout.Height - lineHeight) / 2
                      : layout.Bottom - lineHeight;

            // SVG places y at the baseline, so the ascent is added to the top of the line.
            var svgText = new SvgText(text)
            {
                X = new SvgUnitCollection { x },
                Y = new SvgUnitCollection { top + ascent },
                FontFamily = family.Name,
                FontSize = emSize,
                FontWeight = style.HasFlag(FontStyle.Bold) ? SvgFontWeight.Bold : SvgFontWeight.Normal,
                FontStyle = style.HasFlag(FontStyle.Italic) ? SvgFontStyle.Italic : SvgFontStyle.Normal,
                TextAnchor = horizontal == StringAlignment.Near ? SvgTextAnchor.Start
                           : horizontal == StringAlignment.Center ? SvgTextAnchor.Middle
                           : SvgTextAnchor.End
            };
            add(svgText, brush, pen);
        }

        private void push(SvgElement element)
        {
            // Adds the element to the current container first, then makes it the container for
            // what comes next.
            _containers.Peek().Children.Add(element);
            _containers.Push(element);
        }

        /// <summary>
        /// Adds a drawn element to the current container, transformed by the current transformation and offset
        /// (containers are not transformed, so transformations do not add up).
        /// </summary>
        private void addDrawn(SvgElement element)
        {
            // Works on a copy, so adding the offset does not change the accumulated transform.
            // Appending the offset means it applies after the rotations and translations.
            using (Matrix matrix = _transform.Clone())
            {
                matrix.Translate(DrawingOffset.X, DrawingOffset.Y, MatrixOrder.Append);
                // Leaves out the transform attribute when it would change nothing.
                if (!matrix.IsIdentity)
                {
                    element.Transforms = new SvgTransformCollection { new SvgMatrix(matrix.Elements.ToList()) };
                }
            }
            _containers.Peek().Children.Add(element);
        }

        private void add(SvgVisualElement element, Brush brush, Pen pen)
        {
            // Only a solid brush gives a colour; any other brush leaves the shape unfilled. Alpha
            // is moved into the opacity because the colour itself is written as plain RGB.
            if (brush is SolidBrush solid)
            {
                element.Fill = new SvgColourServer(Color.FromArgb(solid.Color.R, solid.Color.G, solid.Color.B));
                element.FillOpacity = solid.Color.A / 255f;
            }
            else
            {
                element.Fill = SvgPaintServer.None;
            }

            if (pen != null)
            {
                element.Stroke = new SvgColourServer(Color.FromArgb(pen.Color.R, pen.Color.G, pen.Color.B));
                element.StrokeOpacity = pen.Color.A / 255f;
                element.StrokeWidth = pen.Width;
                // A dash array is written only for dashed pens; solid pens get none.
                if (pen.DashStyle != DashStyle.Solid)
                {
                    element.StrokeDashArray = dashes(pen);
                }
            }
            addDrawn(element);
        }

        private static SvgUnitCollection dashes(Pen pen)
        {
            // GDI+ dash lengths are in pen widths, so each length is multiplied by the width. For
            // example, DashDot at width 2 gives 6, 2, 2, 2.
            float w = pen.Width;
            float[] pattern;
            switch (pen.DashStyle)
            {
                case DashStyle.Dot:
                    pattern = new[] { w, w };
                    break;
                case DashStyle.DashDot:
                    pattern = new[] { 3 * w, w, w, w };
                    break;
                case DashStyle.DashDotDot:
                    pattern = new[] { 3 * w, w, w, w, w, w };
                    break;
                case DashStyle.Custom:
                    pattern = pen.DashPattern.Select(d => d * w).ToArray();
                    break;
                // Any other dash style gets a dash three widths long followed by a gap of one
                // width.
                default:
                    pattern = new[] { 3 * w, w };
                    break;
            }

            var units = new SvgUnitCollection();
            units.AddRange(pattern.Select(d => new SvgUnit(d)));
            return units;
        }

        private sealed class TagScope : IDisposable
        {
            private readonly SvgDrawHandler _handler;
            private readonly SvgElement _tag;

            public TagScope(SvgDrawHandler handler, SvgElement tag)
            {
                _handler = handler;
                _tag = tag;
            }

            public void Dispose()
            {
                // Pops only when its own tag is on top and more than the document remains, so
                // disposing the scope twice pops at most once.
                if (_handler._containers.Count > 1 && _handler._containers.Peek() == _tag)
                {
                    _handler._containers.Pop();
                }
            }
        }
    }
}
