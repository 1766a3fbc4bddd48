// Stand-in for TarCs (TarReader, TarException; not served): extracts a tar archive by handing on to SharpZipLib.
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Tar;

namespace TarCs
{
    public class TarReader
    {
        private readonly Stream _tarStream;

        public TarReader(Stream tarStream)
        {
            _tarStream = tarStream;
        }

        /// <summary>Extracts every entry of the archive under <paramref name="destDirectory"/> (made if missing).</summary>
        /// <exception cref="TarException">The stream is not a valid tar archive.</exception>
        public void ReadToEnd(string destDirectory)
        {
            Directory.CreateDirectory(destDirectory);
            try
            {
                using (TarArchive archive = TarArchive.CreateInputTarArchive(_tarStream, Encoding.UTF8))
                {
                    archive.IsStreamOwner = false;
                    archive.ExtractContents(destDirectory);
                }
            }
            catch (ICSharpCode.SharpZipLib.Tar.TarException ex)
            {
                throw new TarException(ex.Message, ex);
            }
        }
    }

    public class TarException : Exception
    {
        public TarException(string message, Exception innerException) : base(message, innerException) { }
    }
}
