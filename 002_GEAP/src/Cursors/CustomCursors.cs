/*
 * Provides custom cursors loaded from .cur files embedded as assembly resources. Each public
 * cursor is created once when the class is first used and shared afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GEAP.Cursors
{
    public static class CustomCursors
    {
        //https://docs.microsoft.com/windows/win32/menurc/cursor-resource
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern IntPtr LoadCursorFromFile(string str);
        
        /// <summary>
        /// The resource name is built as GEAP.Cursors.&lt;name&gt;.cur; a missing resource throws
        /// NullReferenceException, which during static initialization surfaces on the first access
        /// to any cursor.
        /// </summary>
        private static Cursor fromName(string name)
        {
            using (var stream = Assembly.GetExecutingAssembly().
                                         GetManifestResourceStream("GEAP.Cursors." + name + ".cur"))
            {
                return new Cursor(stream ?? throw new NullReferenceException());
            }
        }
        private static Cursor fromByteArray(byte[] array)
        {
            using (var mem = new MemoryStream(array))
            {
                return new Cursor(mem);
            }
        }
        
        /// <summary>
        /// Initialized once in the static initializer and shared by every caller, so callers should
        /// not dispose them.
        /// </summary>
        public static Cursor ZoomIn   { get; } = fromName("ZoomIn");
        public static Cursor ZoomOut  { get; } = fromName("ZoomOut");
        public static Cursor GrabOpen { get; } = fromName("GrabOpen");
        public static Cursor GrabClosed {get; } = fromName("GrabClosed");
    }
}
