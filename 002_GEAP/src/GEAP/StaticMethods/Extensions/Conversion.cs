/*
 * Converts images to and from Base64 text by passing the bytes through an in-memory stream, saving
 * in the caller's chosen format when encoding.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
namespace GEAP.StaticMethods.Extensions
{
    public static class Conversion
    {
        public static Image Base64ToImage(this string base64String)
        {
            byte[] imageBytes = Convert.FromBase64String(base64String);
            // Not disposed here, because GDI+ needs the stream to stay open for the lifetime of
            // the returned Image.
            MemoryStream _mem = new MemoryStream(imageBytes, 0, imageBytes.Length);
            return Image.FromStream(_mem, true);
        }
        public static string ImageToBase64(this Image image, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);
                return Convert.ToBase64String(ms.ToArray());
            }
        } 
    }
}
