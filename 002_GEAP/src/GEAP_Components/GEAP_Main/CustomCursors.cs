/*
 * Loads cursors from .cur files embedded in the assembly as GEAP.Cursors.<name>.cur. Each public
 * property is built once, when the class is first used.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GEAP
{
    public static class CustomCursors
    {
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern IntPtr LoadCursorFromFile(string str);
        /// <summary>
        /// The resource stream is disposed as soon as the Cursor has been built from it.
        /// </summary>
        private static Cursor FromName(string name) { using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream($"GEAP.Cursors.{name}.cur")) return new Cursor(s); }
        private static Cursor FromByteArray(byte[] array) { using (MemoryStream s = new MemoryStream(array)) return new Cursor(s); }

        /// <summary>
        /// The part after "GEAP.Cursors." in the resource name must match the string given here.
        /// </summary>
        public static Cursor ZoomIn { get; } = FromName("ZoomIn");
        public static Cursor ZoomOut { get; } = FromName("ZoomOut");
        public static Cursor GrabOpen { get; } = FromName("GrabOpen");
        public static Cursor GrabClosed { get; } = FromName("GrabClosed");
    }
}
