using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeapUI.Dialogs;

namespace GeapUI.Imaging
{
    public static class SaveImageHelpers
    {
        /// <summary>
        /// Asks the user for a file and one of the formats <paramref name="device"/> supports (the one of
        /// <paramref name="options"/> offered first), then saves the device there while a
        /// <typeparamref name="TWindow"/> waits for it. <paramref name="options"/> keeps the chosen format and name.
        /// </summary>
        /// <returns><see cref="DialogResult.OK"/> when the image was saved.</returns>
        public static DialogResult SaveImageByDialog<TWindow>(this ISaveImageDevice device, SaveImageOptions options)
            where TWindow : IAsyncWindow, new()
        {
            List<SaveImageFormat> formats = device.GetSupportedFormats()?.Where(fmt => !fmt.IsMemoryOnlyType).ToList();
            if (formats == null || formats.Count == 0)
            {
                return DialogResult.Cancel;
            }

            using (var dialog = new SaveFileDialog())
            {
                dialog.RestoreDirectory = true;
                dialog.OverwritePrompt = true;
                dialog.AddExtension = true;
                dialog.Filter = string.Join("|", formats.Select(fmt =>
                {
                    string patterns = string.Join(";", fmt.Extensions.Select(ext => "*." + ext));
                    return $"{fmt.Name} ({patterns})|{patterns}";
                }));
                dialog.FilterIndex = System.Math.Max(formats.IndexOf(options.ImageFormat), 0) + 1;
                dialog.FileName = options.FileName ?? "";

                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return DialogResult.Cancel;
                }

                options.ImageFormat = formats[dialog.FilterIndex - 1];
                options.FileName = Path.GetFileNameWithoutExtension(dialog.FileName);
                string fileName = dialog.FileName;

                using (var window = new TWindow())
                {
                    return window.InvokeAsync(() => device.Save(fileName, options));
                }
            }
        }
    }
}
