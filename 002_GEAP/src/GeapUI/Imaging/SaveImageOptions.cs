using System.Drawing;

namespace GeapUI.Imaging
{
    /// <summary>
    /// How an image is saved: its format, size, background and (suggested) file name.
    /// </summary>
    public class SaveImageOptions
    {
        public SaveImageOptions()
        {
        }

        /// <summary>
        /// A copy of <paramref name="other"/>, or the default options if it is null.
        /// </summary>
        public SaveImageOptions(SaveImageOptions other)
        {
            if (other != null)
            {
                OutputSize = other.OutputSize;
                ImageFormat = other.ImageFormat;
                BackgroundColor = other.BackgroundColor;
                FileName = other.FileName;
            }
        }

        /// <summary>
        /// New default options: no size nor format chosen yet, white background.
        /// </summary>
        public static SaveImageOptions Default => new SaveImageOptions();

        public Size OutputSize { get; set; }

        /// <summary>
        /// The format to save in; null when not chosen yet.
        /// </summary>
        public SaveImageFormat ImageFormat { get; set; }

        public Color BackgroundColor { get; set; } = Color.White;

        /// <summary>
        /// The file name (without folder nor extension) offered when the user picks the file.
        /// </summary>
        public string FileName { get; set; } = "";
    }
}
