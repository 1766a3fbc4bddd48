/*
 * Holds an SvgDocument together with a raster rendering of it, which the base class receives as
 * its image. The document's size at load time is kept in _originalSize because Draw resizes the
 * document for each target rectangle. OnSerializing writes the document back at that size, so
 * stored data is independent of the last draw. Stored data is SVG XML in Encoding.Default, and
 * OnDeserialized parses it from _imgData. Saving writes XML for the SVG format, or renders through
 * a graphics handler for native formats.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GEAP.StaticMethods.Locals;
using GeapUI.Drawing;
using GeapUI.Imaging;
using LOLDB.DataStorage.Serialization;
using Svg;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using SizeF = System.Drawing.SizeF;

namespace GEAP.Classes.Base.Data.DB.Serializables
{
    [DataContract(Name = "SerialSvg", Namespace = "http://geap/serial/v03")]
    class SerialSVG : SerialImage
    {
        private SerialSVG() : this((SvgDocument)null)
        {
        }
        /// <summary>
        /// The base receives the document's rendered bitmap, or null for no document, and _bitmap
        /// is then taken from that same base image.
        /// </summary>
        public SerialSVG(SvgDocument svgDoc) : base(svgDoc?.Draw())
        {
            _svgDoc = svgDoc;
            // Width.Value and Height.Value are taken as plain numbers, in whatever units the
            // document declares.
            if (svgDoc != null) _originalSize = new SizeF(svgDoc.Width.Value, svgDoc.Height.Value);
            _bitmap = _image as Bitmap;
        }
        public Bitmap Bitmap => _bitmap;
        
        private static Encoding getEncoding()
        {
            // The same encoding is used for writing and reading _imgData, so both directions
            // agree; SaveBase writes UTF-8 instead.
            return Encoding.Default;
        }
        
        protected override ImageFormat GetFormat()
        {
            return ImageFormat.Png;
        }
        protected override void OnDeserialized(Stream stream)
        {
            var temp = new XmlDocument();
            // The stream argument is not read; the XML comes from _imgData decoded with
            // getEncoding.
            temp.LoadXml(getEncoding().GetString(_imgData));
            _svgDoc = SvgDocument.Open(temp);
            _originalSize = new SizeF(_svgDoc.Width.Value, _svgDoc.Height.Value);
            _image = _bitmap = _svgDoc.Draw();
        }
        protected override void OnSerializing()
        {
            // Undoes any size set by Draw, so the XML is always written at the size recorded at
            // load.
            _svgDoc.Width = _originalSize.Width;
            _svgDoc.Height = _originalSize.Height;
            
            using (var sTmpVec = new MemoryStream())
            {
                using (var xmlTmpWriter = new XmlTextWriter(sTmpVec, getEncoding()))
                {
                    xmlTmpWriter.WriteStartDocument();
                    _svgDoc.Write(xmlTmpWriter);
                    xmlTmpWriter.WriteEndDocument();
                    // Close also closes the MemoryStream, but ToArray still returns its contents
                    // after closing.
                    xmlTmpWriter.Close();
                    _imgData = sTmpVec.ToArray();
                }
            }
        }
        public override void Draw(Graphics g, Rectangle rect)
        {
            if (_svgDoc == null) return;
            if (!rect.IsDrawable()) return;
            
            // Draw mutates the document size; for rect (10,20,300,150) the document becomes
            // 300x150, is drawn at origin after a (10,20) translation, and the translation is then
            // reversed.
            _svgDoc.Width = rect.Width;
            _svgDoc.Height = rect.Height;
            g.TranslateTransform(rect.X, rect.Y);
            _svgDoc?.Draw(g, rect.Size);
            g.TranslateTransform(-rect.X, -rect.Y);
        }
        public override IEnumerable<SaveImageFormat> GetSupportedFormats()
        {
            // Everything except memory-only formats, so SVG, raster and vector files are all
            // offered.
            return SaveImageFormat.Defaults.GetAll().Where(fmt => !fmt.IsMemoryOnlyType);
        }
        protected override void SaveBase(Stream stream, SaveImageOptions options)
        {
            if (_svgDoc == null) return;

            // Saving:
            //      If SVG we just serialize
            //      In another case we need to redraw the image and save it
            if (options.ImageFormat is SvgImageFormat)
            {
                using (var xmlWriter = new XmlTextWriter(stream, Encoding.UTF8))
                    _svgDoc.Write(xmlWriter);
            }
            else
            {
                // A zero output width or height writes nothing for non-SVG formats.
                if (options.OutputSize.Width == 0 || options.OutputSize.Height == 0) return;

                if (options.ImageFormat is NativeImageFormat natFmt)
                {
                    using (var res = ControlGraphicsHandler.Create(options.OutputSize))
                    {
                        // The document is rendered through the handler sized to
                        // options.OutputSize, and the native format saves the result.
                        var svg = new SvgRenderHandler(_svgDoc, res);
                        natFmt.SaveDrawableComponent(stream, svg, options);
                    }
                }
            }
        }
        protected override SerialImage Copy()
        {
            // DeepCopy gives the copy its own document, so later size changes on one do not affect
            // the other.
            return new SerialSVG(_svgDoc.DeepCopy<SvgDocument>());
        }
    }
}
