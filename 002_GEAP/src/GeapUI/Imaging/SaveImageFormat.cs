using System.Collections.Generic;
using System.Linq;
using GeapSDK.Runtime;

namespace GeapUI.Imaging
{
    /// <summary>
    /// A format images can be saved in.
    /// </summary>
    public abstract class SaveImageFormat
    {
        protected SaveImageFormat(string name, string shortName, string mimeType, params string[] extensions)
        {
            Name = name;
            ShortName = shortName;
            MimeType = mimeType;
            Extensions = extensions;
        }

        /// <summary>
        /// The formats this program saves in.
        /// </summary>
        public static DefaultFormats Defaults { get; } = new DefaultFormats();

        /// <summary>
        /// The long name, as in "Portable Network Graphics".
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The short name, as in "PNG".
        /// </summary>
        public string ShortName { get; }

        public string MimeType { get; }

        /// <summary>
        /// The file extensions (without dot), the usual one first.
        /// </summary>
        public IReadOnlyList<string> Extensions { get; }

        /// <summary>
        /// Whether the format stores pixels.
        /// </summary>
        public abstract bool IsRasterType { get; }

        /// <summary>
        /// Whether the format stores shapes.
        /// </summary>
        public abstract bool IsVectorType { get; }

        /// <summary>
        /// Whether the format only exists in memory, so it is not saved to files.
        /// </summary>
        public virtual bool IsMemoryOnlyType => false;

        /// <summary>
        /// The formats this program saves in.
        /// </summary>
        public sealed class DefaultFormats
        {
            internal DefaultFormats()
            {
            }

            public NativeImageFormat Png => NativeImageFormat.Png;

            /// <summary>
            /// All the formats: the GDI+ ones this system's GDI+ can write (Windows Metafiles only on Windows) and SVG.
            /// </summary>
            public IEnumerable<SaveImageFormat> GetAll()
            {
                return NativeImageFormat.All
                    .Where(fmt => !fmt.IsVectorType || GeapRuntime.IsWindows)
                    .Cast<SaveImageFormat>()
                    .Concat(new[] { SvgImageFormat.Instance });
            }
        }
    }
}
