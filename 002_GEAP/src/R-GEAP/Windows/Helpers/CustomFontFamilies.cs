using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace GEAP.Classes.Helpers
{
    /// <summary>
    /// Provides a way to use custom font families (<see cref="System.Drawing.FontFamily"/>) on
    /// Windows Forms in .NET, with PrivateFontCollections.
    /// </summary>
    /// <example>
    /// It's purpose is fairly simple, but with at least three (3) lines of code in a different
    /// place, in order to use the PrivateFontCollections.
    /// <para>As font information is passed in a byte array, indexes are blocked from changing with
    /// functions adding or removing fonts.</para>
    /// <para>An additional pitfall is that the initialization code on the deriving class must
    /// initialize a new instance of the <see cref="CustomFontFamily"/> object instance with
    /// your font's data encoded into a source file as you like (but header+data+terminator).</para>
    /// <code>
    /// class MyForm : Form
    /// {
    ///     private CustomFontFamily _fonts;
    ///     public MyForm() // Add this to the class constructor
    ///     {
    ///         _fonts = new CustomFontFamily(fontData);
    ///         Font = _fonts[0, 10];
    ///     }
    /// }
    /// </code>
    /// </example>
    public class CustomFontFamily : IDisposable
    {
        #region Fields and indexers
        /// <summary>
        /// Instancia local da <seealso cref="PrivateFontCollection"/>.
        /// </summary>
        private PrivateFontCollection _fonts;

        /// <summary>
        /// Obtém uma instância da <see cref="Font"/> para a <see cref="FontFamily"/> no índice do
        /// recurso indicado com os parâmetros fornecidos.
        /// </summary>
        /// <param name="index">O identificador da fonte desejada.</param>
        public Font this[int index, float size = 16, FontStyle style = FontStyle.Regular] =>
            new Font(_fonts.Families[index], size, style);
        #endregion

        /// <summary>
        /// Initializes the <see cref="PrivateFontCollection"/> and adds each font in the resources
        /// to use on Windows Forms in .NET.
        /// </summary>
        /// <param name="resources">
        /// <see cref="byte"/>[][] structured data containing the true font headers and data. Add
        /// each one according to the index you require it to be generated.
        /// </param>
        /// <exception cref="NullReferenceException">A font data array is null.</exception>
        public CustomFontFamily(params byte[][] resources)
        {
            // Each resource is loaded in array order. An empty array leaves the collection without
            // families, so any indexer access then throws.
            _fonts = new PrivateFontCollection();

            // A null resources array, or a null entry, throws here or at res.Length. Entries
            // before a null entry are already loaded when that happens.
            foreach (var res in resources)
            {
                // AddMemoryFont takes an unmanaged pointer and a length, not a managed array, so
                // each font's bytes are first copied into a buffer of exactly res.Length bytes.
                IntPtr pointer = Marshal.AllocCoTaskMem(res.Length);
                Marshal.Copy(res, 0, pointer, res.Length);
                _fonts.AddMemoryFont(pointer, res.Length); // To use .ttf fonts with the default designer components, install them on Windows too!
                Marshal.FreeCoTaskMem(pointer);
            }
        }

        /// <summary>
        /// Finalizes this instance.
        /// </summary>
        ~CustomFontFamily() { Dispose(false); }

        #region IDisposable Support
        bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue turns every call after the first into a no-op, whether it came from
            // Dispose or from the finalizer.
            if (!disposedValue)
            {
                // The finalizer passes false, so the families and the collection are released only
                // through an explicit Dispose.
                if (disposing)
                {
                    // The families are disposed before the collection that produced them.
                    foreach (var f in _fonts.Families)
                        f.Dispose();
                    _fonts.Dispose();
                }

                disposedValue = true;
            }
        }

        // Releases the font families and their collection.
        public void Dispose()
        {
            // Do not modify this. Put cleanup code in Dispose(...).
            Dispose(true);
        }
        #endregion
    }
}
