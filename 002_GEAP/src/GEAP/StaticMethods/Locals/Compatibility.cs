/*
 * Groups platform-dependent helpers: a Windows check, slicing a resource image strip into an
 * ImageList, and running a shell command through cmd.exe or bash while blocking until it exits.
 */
using GeapSDK.Runtime;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace GEAP.StaticMethods.Locals
{
    internal static class Compatibility
    {
        public static bool IsWindows => GeapRuntime.IsWindows;

        /// <summary>
        /// Replaces the list's contents with tiles cut from a horizontal strip whose height is the
        /// tile height.
        /// </summary>
        public static void ImportResourceBitmapToImageList(
            ComponentResourceManager resources,
            string resourceName,
            ImageList imgList)
        {
            // Both the image collection and any designer-loaded stream are cleared, so only the
            // sliced tiles remain.
            imgList.Images.Clear();
            imgList.ImageStream = null;

            using (Bitmap imageSheet = (Bitmap)resources.GetObject(resourceName))
            {
                // Depth and size are fixed before the first Add, so every tile is stored as 32-bit
                // with alpha at the same size.
                imgList.ColorDepth = ColorDepth.Depth32Bit;

                int imageSize = imageSheet.Height;
                // Example: a 40×16 strip gives 40 / 16 = 2 images and pixelWidth 40 / 2 = 20, so
                // two 20×16 tiles. A 100×16 strip gives six 16-pixel tiles, and its last 4 columns
                // are dropped. A height of 0, or a strip narrower than it is tall, divides by
                // zero.
                int imagesPerRow = imageSheet.Width / imageSize;

                // force pixel width that divides evenly
                int pixelWidth = imageSheet.Width / imagesPerRow;
                imgList.ImageSize = new Size(pixelWidth, imageSize);

                for (int i = 0; i < imagesPerRow; i++)
                {
                    // Each tile is drawn onto a fresh, cleared ARGB bitmap, so transparent pixels
                    // of the strip stay transparent.
                    Bitmap bmp = new Bitmap(pixelWidth, imageSize, PixelFormat.Format32bppArgb);

                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.Transparent);

                        g.CompositingMode = CompositingMode.SourceOver;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.CompositingQuality = CompositingQuality.HighQuality;

                        Rectangle source = new Rectangle(
                            i * pixelWidth,
                            0,
                            pixelWidth,
                            imageSize
                        );

                        g.DrawImage(
                            imageSheet,
                            new Rectangle(0, 0, pixelWidth, imageSize),
                            source,
                            GraphicsUnit.Pixel
                        );
                    }

                    imgList.Images.Add(bmp);
                }
            }
        }

        /// <summary>
        /// Runs the text through "cmd /c" with no window, blocks until it ends and returns its exit
        /// code. Output is not captured.
        /// </summary>
        public static int ExecuteWindowsBatch( string command )
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("cmd.exe", "/c " + command)
            {
                CreateNoWindow = true,
                UseShellExecute = false
            };
            using (Process proc = Process.Start(startInfo))
            {
                proc.WaitForExit();
                return proc.ExitCode;
            }
        }
        public static int ExecuteUnixBash( string command )
        {
            // Each double quote is doubled and the whole command is wrapped in quotes, so it
            // reaches bash as the single argument after -c.
            command = command.Replace("\"", "\"\"");
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = "/bin/bash",
                Arguments = "-c \"" + command + "\"",
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process proc = Process.Start(startInfo))
            {
                proc.WaitForExit();
                return proc.ExitCode;
            }
        }
    }
}
