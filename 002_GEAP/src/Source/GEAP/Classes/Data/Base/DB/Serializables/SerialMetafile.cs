/*
 * Wraps a GDI+ Metafile for data-contract storage and for export to other image formats. Before
 * serializing, the metafile is encoded in its own raw format into _imgData, and deserialization
 * rebuilds it from the stream. Because NativeImageFormat.SerializeImage receives the metafile by
 * reference, each encode of it is followed by disposing the current object and reloading it from
 * bytes, keeping _image and _metafile on the same live instance. SaveBase handles native targets
 * by returning the bytes unchanged, rasterizing to a fitted size, or converting, while SaveImage
 * adds a direct EMF write when the base class declines.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using GeapUI.Drawing;
using GeapUI.Imaging;
using System.Drawing;
using System.Drawing.Imaging;

namespace GEAP.Classes.Base.Data.DB.Serializables {
    [DataContract(Name = "SerialMetafile", Namespace = "http://geap/serial/v03")]
    class SerialMetafile : SerialImage {
        /// <summary>
        /// The cast picks the Metafile overload, so this instance starts with no metafile.
        /// </summary>
        private SerialMetafile() : this((Metafile)null) {
        }

        public SerialMetafile(Metafile metafile) : base(metafile) {
            _metafile = metafile;
        }

        public static implicit operator SerialMetafile(Metafile img) {
            return new SerialMetafile(img);
        }

        protected override ImageFormat GetFormat() {
            // Reads RawFormat from the held metafile, so a metafile must be set before this is
            // called.
            return _metafile.RawFormat;
        }

        protected override void OnDeserialized(Stream stream) {
            _image = _metafile = new Metafile(stream);
        }

        protected override void OnSerializing() {
            // Stores freshly encoded bytes; autoSerialize also reloads the metafile from those
            // same bytes.
            _imgData = autoSerialize();
        }

        public override IEnumerable<SaveImageFormat> GetSupportedFormats() {
            // Offers native formats and custom formats, vector or raster.
            return SaveImageFormat.Defaults
                .GetAll()
                .Where(fmt => fmt is NativeImageFormat
                       || fmt is CustomImageFormat);
        }

        protected override void SaveBase(Stream stream, SaveImageOptions options) {
            if (_metafile == null)
                return;

            var ifmt = options.ImageFormat as NativeImageFormat;

            // Any other format writes nothing.
            if (ifmt != null) {
                var data = serializeBase(ifmt, options);
                stream.Write(data, 0, data.Length);
            }
        }

        public override bool SaveImage(string outputFile, ImageFormat format, Size size) {
            // The base class gets the first attempt; the code below only runs when it returns
            // false.
            if (base.SaveImage(outputFile, format, size))
                return true;

            ImageFormat[] unique_fmts = {
                ImageFormat.Emf,
                   ImageFormat.Wmf,
                   ImageFormat.MemoryBmp
            };

            if (Image == null)
                return false;

            // Only images whose raw format is EMF, WMF or MemoryBmp take this fallback.
            if (!unique_fmts.Contains(Image.RawFormat))
                return false;

            if (unique_fmts.Contains(format)) {
                // A MemoryBmp target falls through to false; an EMF or WMF target gets the bytes
                // produced by serializeEmf.
                if (!format.Equals(ImageFormat.MemoryBmp)) {
                    var data = serializeEmf();
                    File.WriteAllBytes(outputFile, data);
                    return true;
                }
            }

            return false;
        }

        private byte[] serializeBase(NativeImageFormat destFormat, SaveImageOptions options) {
            // autoSerialize runs next and throws InvalidDataException when the raw format has no
            // native counterpart, so this_fmt is non-null by the comparison.
            var this_fmt = NativeImageFormat.FromImageFormat(GetFormat());
            var img_data = autoSerialize();

            // Same format as the target: the encoded bytes are returned as they are and OutputSize
            // is ignored.
            if (this_fmt.Equals(destFormat))
                return img_data;

            // Raster targets with a drawable output size are rendered to a bitmap; vector targets,
            // or undrawable sizes, fall through to direct conversion.
            if (destFormat.IsRasterType && GeapUI.Drawing
                                              .DrawingForms.IsDrawable(options.OutputSize)) {
                return resizeRaster(_metafile, 
                                    options, 
                                    destFormat);
            }

            // try to serialize data
            var data = destFormat.SerializeImage(ref _metafile);

            // Reloads from the bytes in the original format, so the held metafile goes back to its
            // own format after conversion.
            restore(img_data);

            return data;
        }

        /// <summary>
        /// Renders the metafile onto a bitmap and encodes that bitmap in the target format.
        /// </summary>
        private byte[] resizeRaster(Metafile metafile, SaveImageOptions options,
            NativeImageFormat destFormat) {
            // fild drawable size
            var sizedRect = new Rectangle(0,
                                          0,
                                          options.OutputSize.Width,
                                          options.OutputSize.Height);

            // When the metafile has a drawable size, the target is narrowed with
            // FitInsideRectangle against the output rectangle and only the size of the result is
            // kept; otherwise the full output size is used.
            if (metafile.Size.IsDrawable())
                sizedRect = metafile.Size.ToRectangle().FitInsideRectangle(sizedRect)
                                   .Size.ToRectangle();

            // create images to serialize

            using (var gc = ControlGraphicsHandler.Create(sizedRect,
                                                          sizedRect,
                                                          (sender, pe) => {
                                                              // The paint callback clears to the background colour
                                                              // and then draws the metafile stretched over
                                                              // sizedRect.
                                                              var g = pe.Graphics;

                                                              g.InterpolationMode =
                                                                  InterpolationMode.HighQualityBilinear;
                                                              g.CompositingQuality =
                                                                  CompositingQuality.HighQuality;
                                                              g.SmoothingMode =
                                                                  SmoothingMode.HighQuality;
                                                              g.TextRenderingHint =
                                                                  TextRenderingHint.AntiAliasGridFit;
                                                              g.Clear(options.BackgroundColor);
                                                              // draw image
                                                              pe.Graphics
                                                                .DrawImage(metafile, sizedRect);
                                                          })) {
                using (var bmp = gc.CreateRenderedBitmap()) {
                    // SerializeImage takes a ref Image, and a Bitmap variable cannot be passed
                    // there by ref, so it is assigned to an Image local first.
                    Image img  = bmp;

                    return destFormat.SerializeImage(ref img);
                }
            }
        }

        /// <summary>
        /// Encodes the metafile in its own raw format, throwing InvalidDataException with the
        /// format Guid when no native format matches.
        /// </summary>
        private byte[] autoSerialize() {
            var fmt = GetFormat();

            var ifmt = NativeImageFormat.FromImageFormat(fmt);

            if (ifmt == null)
                throw new InvalidDataException($"Not serializable format ({fmt.Guid})");

            var data = ifmt.SerializeImage(ref _metafile);

            restore(data);

            return data;
        }

        private void restore(byte[] imgData) {
            // The old metafile is disposed before being replaced; the null check covers an empty
            // instance.
            _metafile?.Dispose();

            var stream = new MemoryStream(imgData);
            _image = _metafile = new Metafile(stream);
        }

        private byte[] serializeEmf() {
            // Always encodes as EMF, whatever the raw format was, and then reloads from that data.
            var data = NativeImageFormat.Emf.SerializeImage(ref _metafile);
            _metafile?.Dispose();
            var stream = new MemoryStream(data);
            _image = _metafile = new Metafile(stream);
            return data;
        }

        protected override SerialImage Copy() {
            return new SerialMetafile((Metafile)_metafile.Clone());
        }
    }
}
