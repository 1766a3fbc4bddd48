/*
 * Wraps a raster Bitmap as a serializable image and keeps the base class's _image and its own
 * _bitmap pointing at the same object. It reports PNG as its format. Deserialization rebuilds the
 * bitmap from the incoming stream. Saving either writes the bitmap as it is, or first redraws it
 * into a new bitmap of the requested output size.
 */
using GEAP.StaticMethods.Locals;
using GeapUI.Drawing;
using GeapUI.Imaging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace GEAP.Classes.Base.Data.DB.Serializables
{
    [DataContract(Name = "SerialBmp", Namespace = "http://geap/serial/v03")]
    class SerialBitmap : SerialImage
    {
        /// <summary>
        /// Starts with no bitmap; _bitmap stays null until OnDeserialized assigns one.
        /// </summary>
        private SerialBitmap() : this((Bitmap)null)
        {
        }
        public SerialBitmap(Bitmap bitmap) : base(bitmap)
        {
            _bitmap = bitmap;
        }
        public Bitmap Bitmap => _bitmap;

        public static implicit operator SerialBitmap(Bitmap img) => new SerialBitmap(img);

        protected override ImageFormat GetFormat()
        {
            return ImageFormat.Png;
        }
        protected override void OnDeserialized(Stream stream)
        {
            // Both fields are set together so the base class and this class see the same decoded
            // bitmap.
            _image = _bitmap = new Bitmap(stream);
        }
        protected override Size GetImageSize()
        {
            // Requires a loaded bitmap; with _bitmap null, reading Size throws.
            return _bitmap.Size;
        }

        public override IEnumerable<SaveImageFormat> GetSupportedFormats()
        {
            // Keeps only formats that are raster and not vector.
            return SaveImageFormat.Defaults.GetAll().Where(fmt => fmt.IsRasterType && !fmt.IsVectorType);
        }
        protected override SerialImage Copy()
        {
            return new SerialBitmap((Bitmap)_bitmap.Clone());
        }
        protected override void SaveBase(Stream stream, SaveImageOptions options)
        {
            // Nothing is written when there is no bitmap or the target format is not a
            // NativeImageFormat.
            if (_bitmap == null) return;
            if (!(options.ImageFormat is NativeImageFormat natFmt)) return;
            
            // Saving normally
            if (options.OutputSize.Equals(GetImageSize()))
            {
                // Sizes match, for example 100x50 requested for a 100x50 bitmap, so the pixels are
                // saved without redrawing.
                natFmt.SaveImage(_bitmap, stream);
                return;
            }
            
            // Resizing and then saving
            using (var tmpBmp = new Bitmap(options.OutputSize.Width, options.OutputSize.Height))
            {
                using (var g = Graphics.FromImage(tmpBmp))
                {
                    // Cleanup redundant data
                    g.Clear(options.BackgroundColor);
                    
                    // Resize image and centralize it
                    var rectSrc = new Rectangle(Point.Empty, _bitmap.Size);
                    // The whole source is drawn across the whole output rectangle, so a 100x50
                    // bitmap saved at 200x200 is stretched 2x horizontally and 4x vertically.
                    var rectDest = new Rectangle(Point.Empty, options.OutputSize);
                    
                    // High-quality interpolation, compositing and antialiasing are set before
                    // DrawImage so the scaled copy is smoothed.
                    g.InterpolationMode = InterpolationMode.High;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawImage(_bitmap, rectDest, rectSrc, GraphicsUnit.Pixel);
                }
                
                // Saving
                natFmt.SaveImage(tmpBmp, stream);
            }
        }
    }
}
