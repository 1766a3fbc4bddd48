using System.Collections.Generic;
using System.IO;

namespace GeapUI.Imaging
{
    /// <summary>
    /// Something that can be saved as an image.
    /// </summary>
    public interface ISaveImageDevice
    {
        /// <summary>
        /// The formats it can be saved in, the preferred first.
        /// </summary>
        IEnumerable<SaveImageFormat> GetSupportedFormats();

        void Save(string fileName, SaveImageOptions options = null);

        void Save(Stream stream, SaveImageOptions options = null);
    }
}
