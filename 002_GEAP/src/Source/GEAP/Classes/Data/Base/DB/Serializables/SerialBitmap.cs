/*
 * Wraps a GDI+ bitmap so it can be stored through data contracts as PNG, overriding SerialImage
 * hooks to supply the format and size, rebuild the bitmap from the deserialized stream, copy it
 * and save it. Saving writes the bitmap as it is when the requested size equals its own, and
 * otherwise draws it stretched onto a new canvas cleared to the background colour. Only raster
 * formats that are not also vector formats are offered for export.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using GeapUI.Drawing;
using GeapUI.Imaging;

namespace GEAP.Classes.Base.Data.DB.Serializables {
    [DataContract(Name = "SerialBmp", Namespace = "http://geap/serial/v03")]
    class SerialBitmap : SerialImage {
        /// <summary>
        /// The cast picks the Bitmap overload, so this instance starts with no bitmap.
        /// </summary>
        private SerialBitmap() : this((Bitmap)null) {
        }

        public SerialBitmap(Bitmap bitmap) : base(bitmap) {
            _bitmap = bitmap;
        }

        public Bitmap
            Bitmap {
            get { return _bitmap; }
        }

        public static implicit operator SerialBitmap(Bitmap img) {
            return new SerialBitmap(img);
        }

        protected override ImageFormat GetFormat() {
            return ImageFormat.Png;
        }

        protected override void OnDeserialized(Stream stream) {
            // Both the base image field and the typed field are set to the same decoded bitmap, so
            // either view sees it.
            _image = _bitmap = new Bitmap(stream);
        }

        protected override Size GetImageSize() {
            return _bitmap.Size;
        }

        public override IEnumerable<SaveImageFormat> GetSupportedFormats() {
            return SaveImageFormat.Defaults
                .GetAll()
                .Where(fmt => fmt.IsRasterType && !fmt.IsVectorType);
        }

        protected override SerialImage Copy() {
            return new SerialBitmap((Bitmap)_bitmap.Clone());
        }

        protected override void SaveBase(Stream stream, SaveImageOptions options) {
            if (_bitmap == null)
                return;

            // Formats that are not NativeImageFormat are skipped and nothing is written.
            var ifmt = options.ImageFormat as NativeImageFormat;

            if (ifmt == null)
                return;

            // An 800x600 bitmap requested at 800x600 is saved directly; at 400x300 it goes through
            // the redraw below.
            if (options.OutputSize.Equals(GetImageSize()))
                ifmt.SaveImage(_bitmap, stream);
            else {
                using (var bmp = new Bitmap(options.OutputSize.Width, options.OutputSize.Height)) {
                    using (var g = Graphics.FromImage(bmp)) {
                        g.Clear(options.BackgroundColor);

                        var rect1 = new Rectangle(Point.Empty,
                                                  _bitmap.Size);
                        var rect2 = new Rectangle(Point.Empty,
                                                  options.OutputSize);

                        g.InterpolationMode    = InterpolationMode.High;
                        g.CompositingQuality   = CompositingQuality.HighQuality;
                        g.SmoothingMode        = SmoothingMode.AntiAlias;

                        // The whole source rectangle is stretched to fill the output, so the
                        // aspect ratio is not kept: 800x600 into 400x400 halves the width but
                        // scales the height by two thirds.
                        g.DrawImage(_bitmap,
                                    rect2,
                                    rect1,
                                    GraphicsUnit.Pixel);
                    }

                    // Saving happens after the Graphics object is disposed, so all drawing on the
                    // canvas is finished first.
                    ifmt.SaveImage(bmp, stream);
                }
            }
        }
    }
}
