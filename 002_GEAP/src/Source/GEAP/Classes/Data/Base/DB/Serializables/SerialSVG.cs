/*
 * Keeps an SVG document together with a bitmap rendering of it, for data-contract storage, drawing
 * and export. The bitmap in _image and _bitmap is rendered at construction or after
 * deserialization, while the document is what gets stored: OnSerializing resets the recorded
 * original size and writes the XML into _imgData using the system default encoding, and
 * OnDeserialized decodes with that same encoding, drops path elements without path data, and
 * re-renders. Draw and SaveBase resize the document; SaveBase puts the size back afterwards, but
 * Draw leaves it at the last rectangle, and OnSerializing resets it before writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using GeapUI.Drawing;
using GeapUI.Imaging;
using HtmlAgilityPack;
using Svg;

namespace GEAP.Classes.Base.Data.DB.Serializables {
    [DataContract(Name = "SerialSvg", Namespace = "http://geap/serial/v03")]
    class SerialSVG : SerialImage {
        private SerialSVG() : this((SvgDocument)null) {
        }

        /// <summary>
        /// The base class receives the rendered bitmap, or null when no document is given.
        /// </summary>
        public SerialSVG(SvgDocument svgDoc) : base(svgDoc?.Draw()) {
            _svgDoc = svgDoc;

            if (svgDoc != null)
                _originalSize = new SizeF(svgDoc.Width.Value, svgDoc.Height.Value);

            // The as cast yields null when the base image is not a Bitmap.
            _bitmap = _image as Bitmap;
        }

        public Bitmap
            Bitmap {
            get { return _bitmap; }
        }

        private static Encoding getEncoding() {
            // Reading and writing both go through this helper, so stored bytes decode with the
            // encoding they were written in; Encoding.Default depends on the system.
            return Encoding.Default;
        }

        protected override ImageFormat GetFormat() {
            return ImageFormat.Png;
        }

        protected override void OnDeserialized(Stream stream) {
            _svgDoc = SvgDocument.Open(sanitizeXml(getEncoding()
                                                     .GetString(_imgData)));

            _svgDoc.ShapeRendering = SvgShapeRendering.Auto;

            _originalSize = new SizeF(_svgDoc.Width.Value, _svgDoc.Height.Value);

            Bitmap imgRender;

            // If rendering throws ArgumentException, a blank bitmap of the original size is used;
            // sizes are truncated, so 120.7 x 80.2 gives 120 x 80.
            try {
                imgRender =_svgDoc.Draw();
            } catch(ArgumentException) {
                imgRender = new Bitmap((int)_originalSize.Width,(int)_originalSize.Height);
            }

            _image = _bitmap = imgRender;
        }

        /// <summary>
        /// Loads the file, strips path elements without path data, and only then hands the XML to
        /// the SVG parser.
        /// </summary>
        internal static SvgDocument SafeOpenDocument(string fileName) {
            var xdoc = new XmlDocument();
            xdoc.Load(fileName);

            sanitizeXml(xdoc);

            return SvgDocument.Open(xdoc);
        }

        private static void sanitizeXml(XmlDocument xdoc) {
            // The matches are copied into a list first because GetElementsByTagName returns a live
            // list that would shift as nodes are removed.
            var nodes = xdoc.GetElementsByTagName("path")
                            .OfType<XmlElement>()
                            .Where(nd => nd.LocalName.Equals("path") && String.IsNullOrWhiteSpace(nd.GetAttribute("d")))
                            .ToList();

            foreach (var nd in nodes)
                nd.ParentNode?.RemoveChild(nd);
        }

        private static XmlDocument sanitizeXml(string xmlData) {
            var xdoc = new XmlDocument();
            xdoc.LoadXml(xmlData);
            sanitizeXml(xdoc);
            return xdoc;
        }

        protected override void OnSerializing() {
            // Puts back the size recorded at load, so the stored XML does not carry the size of
            // the last draw.
            _svgDoc.Width  = _originalSize.Width;
            _svgDoc.Height = _originalSize.Height;

            using (var memory = new MemoryStream()) {
                using (var xml = new XmlTextWriter(memory, getEncoding())) {
                    xml.WriteStartDocument();
                    _svgDoc.Write(xml);
                    xml.WriteEndDocument();
                    // Close flushes the writer before the bytes are read; MemoryStream.ToArray
                    // still works after the stream is closed.
                    xml.Close();
                    _imgData = memory.ToArray();
                }
            }
        }

        public override void Draw(Graphics g, Rectangle rect) {
            // The document is resized to the rectangle and the origin shifted to its corner, then
            // shifted back; an ArgumentException while drawing is swallowed and nothing is drawn.
            if (_svgDoc != null && rect.IsDrawable()) {
                _svgDoc.Width  = rect.Width;
                _svgDoc.Height = rect.Height;
                g.TranslateTransform(rect.X,rect.Y);
                try {
                    _svgDoc?.Draw(g, rect.Size);
                } catch (ArgumentException) {}
                g.TranslateTransform(-rect.X, -rect.Y);
            }
        }

        public override IEnumerable<SaveImageFormat> GetSupportedFormats() {
            // Offers every format except memory-only ones.
            return SaveImageFormat.Defaults
                .GetAll()
                .Where(fmt => !fmt.IsMemoryOnlyType);
        }

        protected override void SaveBase(Stream stream, SaveImageOptions options) {
            if (_svgDoc == null)
                return;

            // A zero width or height writes nothing and leaves the document size untouched.
            if (options.OutputSize.Width == 0 ||
                options.OutputSize.Height == 0)
                return;

            var original_width  = _svgDoc.Width;
            var original_height = _svgDoc.Height;

            _svgDoc.Width  = options.OutputSize.Width;
            _svgDoc.Height = options.OutputSize.Height;

            // SVG output writes the resized XML as UTF-8; native formats render through
            // SvgRenderHandler; any other format writes nothing.
            if (options.ImageFormat is SvgImageFormat) {
                using (var writer = new XmlTextWriter(stream, Encoding.UTF8))
                    _svgDoc.Write(writer);
            } else {
                var fmt = options.ImageFormat as NativeImageFormat;
                if (fmt != null) {
                    using(var hdlr = ControlGraphicsHandler.Create(options.OutputSize)) {
                        var drhdlr = new SvgRenderHandler(_svgDoc, hdlr);
                        fmt.SaveDrawableComponent(stream, drhdlr, options);
                    }
                }
            }

            // Puts back the size held before this save.
            _svgDoc.Width  = original_width;
            _svgDoc.Height = original_height;
        }

        protected override SerialImage Copy() {
            // The copy's constructor reads its original size from the document's current Width and
            // Height.
            return new SerialSVG((SvgDocument)_svgDoc.DeepCopy());
        }

        /// <summary>
        /// Non-SVG formats go to the base implementation; for SVG the serialized markup replaces
        /// the target node inline.
        /// </summary>
        internal override void SaveForWeb(ref HtmlNode targetNode, SaveImageOptions options) {
            if (!options.ImageFormat.Equals(SvgImageFormat.Instance)) {
                base.SaveForWeb(ref targetNode, options);
                return;
            }

            var newNode = HtmlNode.CreateNode(Encoding.UTF8.GetString(GetSerializedContents(options)));

            // Attributes of the target node overwrite same-named attributes on the new root
            // element.
            foreach (var attr in targetNode.GetAttributes())
                newNode.SetAttributeValue(attr.Name, attr.Value);

            var parent = targetNode.ParentNode;
            // The ref node is only swapped when the target has a parent; otherwise it is left
            // unchanged.
            if (parent != null) {
                parent.ReplaceChild(newNode, targetNode);
                targetNode = newNode;
            }
        }
    }
}
