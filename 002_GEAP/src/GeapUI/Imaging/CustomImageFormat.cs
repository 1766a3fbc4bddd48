using System.IO;

namespace GeapUI.Imaging
{
    /// <summary>
    /// A format whose writing is not GDI+'s nor SVG's: it saves the image of a device itself.
    /// </summary>
    public abstract class CustomImageFormat : SaveImageFormat
    {
        protected CustomImageFormat(string name, string shortName, string mimeType, params string[] extensions)
            : base(name, shortName, mimeType, extensions)
        {
        }

        public abstract void SaveImage(Stream stream, ISaveImageDevice device, SaveImageOptions options);
    }
}
