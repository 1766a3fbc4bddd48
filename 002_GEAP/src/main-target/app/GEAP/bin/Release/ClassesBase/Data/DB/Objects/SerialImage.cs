using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using GeapUI.Imaging;
using Image = System.Drawing.Image;

using HtmlNode = HtmlAgilityPack.HtmlNode;

namespace GEAP.Classes.Base.Data.DB.Serializables
{
    [DataContract(Name = "SerialImage", Namespace = "http://geap/serial/v03")]
    public abstract partial class SerialImage : ISaveImageDevice, IDisposable
    {
        /// <summary>
        /// Holds encoded bytes only between serializing and the serialized or deserialized
        /// callback. It is null at all other times.
        /// </summary>
        [DataMember(Name = "imgdata")]
        protected byte[] _imgData;
        [IgnoreDataMember]
        private bool _isDisposed;

        /// <summary>
        /// Gets the image format.
        /// </summary>
        /// <returns>The format of the image;on deserialization, it is used to recreate the inner image.</returns>
        protected abstract ImageFormat GetFormat();

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        protected abstract SerialImage Copy();

        /// <summary>
        /// Raised when the image data to rewrite on deserialization is get.
        /// </summary>
        protected abstract void OnDeserialized(Stream stream);

        public abstract IEnumerable<SaveImageFormat> GetSupportedFormats();

        protected abstract void SaveBase(Stream stream, SaveImageOptions options);

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SerialImage"/> class.
        /// </summary>
        /// <param name="image">The image to serialize.</param>
        protected SerialImage(Image image) => _image = image;

        /// <summary>
        /// Prevents a default instance of the <see cref="T:SerialImage"/> class from being created.
        /// </summary>
        private SerialImage() : this(null)
        {
        }

        /// <summary>
        /// Returns the inner managed image as a serializable image.
        /// </summary>
        public virtual Image Image => _image;

        /// <summary>
        /// Gets the value indicating if the resource has been disposed, and should not be used anymore.
        /// </summary>
        public bool IsDisposed => _isDisposed;

        /// <summary>
        /// Returns a new instance of the <see cref="SerialImage"/> class from a file.
        /// </summary>
        /// <param name="fileName">The file name to create a new image from.</param>
        /// <returns>A serializable serial image instance.</returns>
        public static SerialImage FromFile(string fileName)
        {
            // The extension is lower-cased, so ".EMF" matches too. Any other extension, or none,
            // goes through Image.FromFile.
            switch (Path.GetExtension(fileName)?.ToLowerInvariant())
            {
                case ".wmf":
                case ".emf":
                    // The file is read into memory first, so the Metafile is built over a
                    // MemoryStream rather than the file. The stream is not disposed here because
                    // the metafile is created from it.
                    var bin = File.ReadAllBytes(fileName);
                    var ms = new MemoryStream(bin);
                    var mf = new Metafile(ms);
                    return new SerialMetafile(mf);
                case ".svg":
                    return new SerialSVG(SerialSVG.SafeOpenDocument(fileName));
            }

            return FromImage(Image.FromFile(fileName));
        }

        /// <summary>
        /// Returns a new instance of the <see cref="SerialImage"/> class from a managed image instance.
        /// </summary>
        /// <param name="image">The managed image to wrap.</param>
        /// <returns>A serializable serial image instance.</returns>
        public static SerialImage FromImage(Image image)
        {
            switch (image)
            {
                case Bitmap bmp:
                    return new SerialBitmap(bmp);
                case Metafile mf:
                    return new SerialMetafile(mf);
            }

            // Image types other than Bitmap or Metafile give null, and callers must handle that.
            return null;
        }

        /// <summary>
        /// Implicitly converts a serialized image to a managed <see cref="Image"/> instance.
        /// </summary>
        /// <param name="obj">The serial image instance.</param>
        /// <returns>The inner represented managed image.</returns>
        public static implicit operator Image(SerialImage obj) => obj?.Image;

        /// <summary>
        /// Disposes the current image.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                // The flag is set before the image is released, so later serialization callbacks
                // return early.
                _isDisposed = true;
                _imgData = null;
                _image?.Dispose();
            }
        }

        /// <summary>
        /// Raised when the object has been serialized to only keep only the inner image format for size optimization.
        /// </summary>
        protected virtual void OnSerialized() => _imgData = null;

        /// <summary>
        /// Only the five raster formats below write a file. Any other format, or a missing image,
        /// returns false without writing.
        /// </summary>
        public virtual bool SaveImage(string outputFile, System.Drawing.Imaging.ImageFormat format, Size size)
        {
            if (Image == null)
                return false;

            ImageFormat[] formats = { ImageFormat.Bmp,
                                      ImageFormat.Jpeg,
                                      ImageFormat.Png,
                                      ImageFormat.Tiff,
                                      ImageFormat.Gif };

            if (formats.Contains(format))
            {
                // The image is drawn at the top-left corner without scaling onto a canvas of the
                // given size. Anything past that size is cut off.
                using (var bmp = new Bitmap(size.Width, size.Height))
                using (var g = Graphics.FromImage(bmp))
                {
                    // no interpolation here... just normal draw
                    g.DrawImageUnscaled(Image, Point.Empty);
                    bmp.Save(outputFile, format);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Raised when the object is being serialized to store it's image contents.
        /// </summary>
        protected virtual void OnSerializing()
        {
            var ms = new MemoryStream();
            // The encoding uses GetFormat, so OnDeserialized can rebuild the image from the same
            // bytes.
            Image.Save(ms, GetFormat());
            _imgData = ms.ToArray();
        }

        [OnDeserialized]
        private void deserialized(StreamingContext context)
        {
            if (_isDisposed)
                return;

            // If no image existed when serializing, _imgData stayed null and there is nothing to
            // rebuild.
            if (_imgData == null)
                return;

            // The buffer is wrapped read-only. The subclass gets the stream and is not handed the
            // byte array.
            var ms = new MemoryStream(_imgData, false); // stand alone, disposable stream
            OnDeserialized(ms);
            _imgData = null; // no need for it anymore
        }

        [OnSerialized]
        private void serialized(StreamingContext context)
        {
            if (_isDisposed)
                return;

            OnSerialized();
        }

        [OnSerializing]
        private void serializing(StreamingContext context)
        {
            if (_isDisposed)
                return;

            // With no image, OnSerializing is skipped and no bytes are stored.
            if (Image == null)
                return;

            OnSerializing();
        }

        /// <summary>
        /// Draws the current image to the target <see cref="Graphics"/> to be displayed as it would belong in the target area.
        /// </summary>
        /// <param name="g">The target drawing surface.</param>
        /// <param name="rect">The target area to draw.</param>
        public virtual void Draw(Graphics g, Rectangle rect)
        {
            if (Image != null)
                g.DrawImage(Image, rect);
        }

        /// <summary>
        /// Draws the current image without scaling it, but clipping the target rectangle area.
        /// </summary>
        /// <param name="g">The target graphics device.</param>
        /// <param name="clip">The clipping area.</param>
        public virtual void DrawUnscaledAndClipped(Graphics g, Rectangle clip)
        {
            if (Image != null)
                g.DrawImageUnscaledAndClipped(Image, clip);
        }

        /// <summary>
        /// Saves the image to the target file and format.
        /// </summary>
        /// <param name="fileName">The target file to store.</param>
        /// <param name="options">The options to apply when saving the object.</param>
        public void Save(string fileName, SaveImageOptions options = null)
        {
            // FileMode.Create truncates any existing file. FileShare.Read lets other readers open
            // it while it is written.
            using (var f = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                Save(f, options);
        }

        /// <summary>
        /// Saves the image to the target file and format.
        /// </summary>
        /// <param name="stream">The target stream to write to.</param>
        /// <param name="options">The options to apply when saving the object.</param>
        public void Save(Stream stream, SaveImageOptions options = null)
        {
            // Defaults are the image's own size, a white background and the first supported
            // format. GetSupportedFormats must yield at least one format, or First throws.
            if (options == null)
            {
                options = SaveImageOptions.Default;
                options.OutputSize = GetImageSize();
                options.BackgroundColor = Color.White;
                options.ImageFormat = GetSupportedFormats().First();
            }

            // Custom formats write the stream themselves. Every other format goes to the subclass
            // through SaveBase.
            if (options.ImageFormat is CustomImageFormat format)
                format.SaveImage(stream, this, options);
            else
                SaveBase(stream, options);
        }

        internal virtual void SaveForWeb(ref HtmlNode targetNode, SaveImageOptions options)
        {
            string mime = options.ImageFormat.MimeType;
            string imgdata = System.Convert.ToBase64String(GetSerializedContents(options));
            // The bytes are embedded as a data URI, so the HTML node needs no external file.
            targetNode.SetAttributeValue("src", "data:" + mime + ";base64, " + imgdata);
        }

        protected byte[] GetSerializedContents(SaveImageOptions options)
        {
            var ms = new MemoryStream();
            Save(ms, options);
            return ms.ToArray();
        }

        protected virtual Size GetImageSize()
        {
            // With no inner image, 256x256 is used as the output size.
            return _image?.Size ?? new Size(256, 256);
        }
    }
}
