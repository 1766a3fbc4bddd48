/*
 * Wraps a GDI+ Metafile as a serializable image whose format is the metafile's own raw format.
 * Most paths re-encode through autoSerialize. It serializes with the NativeImageFormat matching
 * that raw format and then rebuilds _metafile from the produced bytes, so after serializing or
 * saving the held metafile is a new object. SaveBase converts through serializeBase, which returns
 * those bytes for the same format, renders to a bitmap for raster targets, and otherwise converts
 * and then restores the metafile. SaveImage falls back to writing EMF bytes when the base save
 * declines.
 */
using GEAP.StaticMethods.Locals;
using GeapUI.Drawing;
using GeapUI.Imaging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace GEAP.Classes.Base.Data.DB.Serializables
{
    [DataContract(Name = "SerialMetafile", Namespace = "http://geap/serial/v03")]
    class SerialMetafile : SerialImage
    {
        /// <summary>
        /// Starts with no metafile until OnDeserialized creates one from the stream.
        /// </summary>
        private SerialMetafile() : this((Metafile)null)
        {
        }
        public SerialMetafile(Metafile metafile) : base(metafile)
        {
            _metafile = metafile;
        }
        public static implicit operator SerialMetafile(Metafile img) => new SerialMetafile(img);

        protected override ImageFormat GetFormat()
        {
            // Returns the metafile's RawFormat, so a metafile must be loaded before this is
            // called.
            return _metafile.RawFormat;
        }
        protected override void OnDeserialized(Stream stream)
        {
            _image = _metafile = new Metafile(stream);
        }
        protected override void OnSerializing()
        {
            // Stores the re-encoded bytes; as a side effect autoSerialize also replaces _metafile
            // with a copy rebuilt from them.
            _imgData = autoSerialize();
        }

        public override IEnumerable<SaveImageFormat> GetSupportedFormats()
        {
            // Accepts native and custom formats; SaveBase below only writes for native ones.
            return SaveImageFormat.Defaults.GetAll().
                                   Where(fmt => fmt is NativeImageFormat || fmt is CustomImageFormat);
        }
        protected override void SaveBase(Stream stream, SaveImageOptions options)
        {
            if (_metafile == null) return;
            
            // Custom formats pass the filter above but write nothing here.
            if (options.ImageFormat is NativeImageFormat natFmt)
            {
                // Supports all formats (we can write in a bitmap)
                var imgBuf = serializeBase(natFmt, options);
                stream.Write(imgBuf, 0, imgBuf.Length);
            }
        }
        public override bool SaveImage(string outputFile, ImageFormat format, Size size)
        {
            // Saving with specific dimensions (resizing raster type, new metafile type)
            var sizeExt = base.SaveImage(outputFile, format, size);
            // The base implementation is tried first; only when it reports failure does the
            // metafile-specific fallback run.
            if (sizeExt) return true;
            
            // Soporte only metafile types
            if (Image == null) return false;
            // MemoryBmp counts as an accepted source format, but it is rejected below as a target.
            var metaFmts = new[]
            {
                ImageFormat.Emf, ImageFormat.Wmf, ImageFormat.MemoryBmp
            };
            if (!metaFmts.Contains(Image.RawFormat)) return false;
            // Both Emf and Wmf targets reach this branch, and both get EMF bytes from
            // serializeEmf.
            if (metaFmts.Contains(format) && !format.Equals(ImageFormat.MemoryBmp))
            {
                // Saving default file
                var mtRData = serializeEmf();
                File.WriteAllBytes(outputFile, mtRData);
                return true;
            }
            return false;
        }

        private byte[] serializeBase(NativeImageFormat destFormat, SaveImageOptions options)
        {
            // autoSerialize runs before the comparison, so the metafile is re-encoded and reloaded
            // even when conversion follows; it throws InvalidDataException for a non-native source
            // format.
            var natFmt = NativeImageFormat.FromImageFormat(GetFormat());
            var resizedBuffer = autoSerialize();
            
            // Same format, no conversion needed
            if (natFmt.Equals(destFormat)) return resizedBuffer;
            
            // Serializing
            if (destFormat.IsRasterType && DrawingForms.IsDrawable(options.OutputSize))
            {
                // Raster targets with a drawable output size are rendered at that size instead of
                // being converted directly.
                return resizeRaster(_metafile, options, destFormat);
            }
            // SerializeImage takes _metafile by reference, so restore then rebuilds _metafile from
            // the pre-conversion bytes, leaving the held image in its source format.
            var dstBuffer = destFormat.SerializeImage(ref _metafile);
            restore(resizedBuffer);
            return dstBuffer;
        }
        private byte[] resizeRaster(Metafile metafile, SaveImageOptions options, NativeImageFormat destFormat)
        {
            // Starts as the full output size; a drawable metafile size replaces it with the size
            // FitInsideRectangle returns, moved to the origin.
            var sizedRect = new Rectangle(0, 0, options.OutputSize.Width, options.OutputSize.Height);
            if (DrawingForms.IsDrawable(metafile.Size))
            {
                sizedRect = DrawingForms.FitInsideRectangle(DrawingForms.ToRectangle(metafile.Size), sizedRect).
                                         Size.
                                         ToRectangle();
            }
            
            // Paint callback: prepares the graphics state, then draws the metafile scaled into
            // sizedRect.
            void src(object sender, PaintEventArgs pe)
            {
                initGraphics(pe.Graphics);
                pe.Graphics.DrawImage(metafile, sizedRect);
            }

            void initGraphics(Graphics g)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                // The background is cleared inside initGraphics, so the fill happens before
                // DrawImage on every paint.
                g.Clear(options.BackgroundColor);
            }

            // The handler and the rendered bitmap are both disposed after the bytes are produced,
            // so only the byte array leaves this method.
            using (var res = ControlGraphicsHandler.Create(sizedRect, sizedRect, src))
            {
                using (var bmp = res.CreateRenderedBitmap())
                {
                    // The bitmap is copied to an Image local so it can be passed by reference.
                    Image dbmp = bmp;
                    return destFormat.SerializeImage(ref dbmp);
                }
            }
        }
        // Reconstructs metafile image
        private byte[] autoSerialize()
        {
            // Getting source format, we can't return a metafile for this resizing...
            var srcFmt = GetFormat();
            var natFmt = NativeImageFormat.FromImageFormat(srcFmt);

            // The exception message carries the format GUID, since no native format was found for
            // it.
            if (natFmt == null) throw new
                InvalidDataException(string.Format("Not serializable format ({0})", srcFmt.Guid));
            
            // The serializer may change _metafile through ref, so restore reloads it from the same
            // bytes that are returned.
            byte[] buffer = natFmt.SerializeImage(ref _metafile);
            restore(buffer);
            return buffer;
        }
        private void restore(byte[] imgData)
        {
            // The previous metafile is disposed before the rebuilt one replaces it in both fields.
            _metafile?.Dispose();
            var mstr = new MemoryStream(imgData);
            _image = _metafile = new Metafile(mstr);
        }
        private byte[] serializeEmf()
        {
            // Same steps as autoSerialize followed by restore, but always encoding as EMF whatever
            // the source format.
            var sizedBuffer = NativeImageFormat.Emf.SerializeImage(ref _metafile);
            _metafile?.Dispose();
            var mstr = new MemoryStream(sizedBuffer);
            _image = _metafile = new Metafile(mstr);
            return sizedBuffer;
        }
        protected override SerialImage Copy()
        {
            // Requires a loaded metafile; Clone returns object, hence the cast.
            return new SerialMetafile((Metafile)_metafile.Clone());
        }
    }
}
