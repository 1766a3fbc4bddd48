/*
 * Builds four shared cursors from .cur files embedded in the assembly, and loads each one once
 * when the class is first used.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GEAP.CursorResources
{
    public static class CustomCursors
    {
        [DllImport("user32.dll", EntryPoint = "LoadCursorFromFile", CharSet = CharSet.Auto, SetLastError = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern IntPtr LoadCursorFromFile( string str);

        /// <summary>
        /// Static initializers run the first time any member is used. If one resource is missing,
        /// the whole type fails to initialize, so none of the cursors can be used.
        /// </summary>
        public static Cursor ZoomIn { get; } = fromName("ZoomIn");
        public static Cursor ZoomOut { get; } = fromName("ZoomOut");
        public static Cursor GrabOpen { get; } = fromName("GrabOpen");
        public static Cursor GrabClosed { get; } = fromName("GrabClosed");



        /// <summary>
        /// Resource names follow the pattern "GEAP.CursorResources.&lt;name&gt;.cur", so "ZoomIn"
        /// must be embedded as GEAP.CursorResources.ZoomIn.cur. A missing resource gives a null
        /// stream, which is turned into an exception here.
        /// </summary>
        private static Cursor fromName( string name )
        {
            using ( var curs = Assembly.GetExecutingAssembly().GetManifestResourceStream("GEAP.CursorResources." + name + ".cur") )
            {
                if ( curs == null )
                    throw new NullReferenceException();
                return new Cursor(curs);
            }
        }
        private static Cursor fromByteArray( byte[] array )
        {
            using ( var mem = new MemoryStream(array) )
            {
                return new Cursor(mem);
            }
        }

    }
}
