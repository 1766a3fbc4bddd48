using GEAP.StaticMethods.Locals;
using GeapSDK.Language;
using System;
using System.IO;
using System.IO.Compression;

namespace GEAP.StaticMethods.Extensions
{
    /// <summary>
    /// Class that handles compression methods.
    /// </summary>
    public static class Compression
    {
        /// <summary>
        /// Gzip signuare storage
        /// </summary>
        private const ushort GZIP_SIGNATURE = 0x8B1F;

        /// <summary>
        /// Decompress a GZ packed file.
        /// </summary>
        /// <param name="fileToDecompress">Info regarding file path and etc.</param>
        public static void DecompressGZ(FileInfo fileToDecompress)
        {
            // Disposing the GZipStream below also closes this stream, so the outer using only
            // repeats a close that is harmless.
            using (var fileStream = fileToDecompress.OpenRead())
            {
                string currentFileName = fileToDecompress.FullName;

                // Drops the last extension, or appends a suffix when there is none:
                // "C:\data\report.csv.gz" becomes "C:\data\report.csv", and "C:\data\archive"
                // becomes "C:\data\archiveContent".
                string newFileName = (fileToDecompress.Extension.Length > 0) ? currentFileName.Remove(currentFileName.Length - fileToDecompress.Extension.Length) : currentFileName + "Content";

                // File.Create overwrites any existing file with the derived name.
                using (var outFileStream = File.Create(newFileName))
                {
                    using (var decompressionStream = new GZipStream(fileStream, CompressionMode.Decompress))
                    {
                        decompressionStream.CopyTo(outFileStream);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Decompress a GZ pack file into a path without extension.
        /// </summary>
        /// <param name="filePath">File path and name.</param>
        /// <param name="deleteAfter">Will the original file be deleted?</param>
        public static void DecompressGZ(ref string filePath, bool deleteAfter = false)
        {
            string contentFailExtracted = Directories.GetFullPathWithoutExtension(filePath, "_extract");

            // FileShare.Read lets other readers open the archive during decompression but blocks
            // writers.
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (var outFileStream = new FileStream(contentFailExtracted, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    using (var decompressionStream = new GZipStream(fileStream, CompressionMode.Decompress))
                    {
                        try
                        {
                            decompressionStream.CopyTo(outFileStream);
                        }
                        catch (Exception ex)
                        {
                            // Any failure during the copy is rethrown as an IOException that names
                            // the file and keeps the cause as InnerException.
                            throw createCompressionException(filePath, ex);
                        }
                    }
                }
            }

            // The delete runs only after every stream above is closed, because the input is opened
            // without FileShare.Delete and its handle would block the delete.
            if (deleteAfter)
            {
                Directories.DeleteFileIfAvailable(filePath);
            }

            // The caller's path now points at the output, which lets TarToFiles chain from it.
            // This is reached only when decompression succeeded.
            filePath = contentFailExtracted;
        }

        /// <summary>
        /// A simple way to inspect if a file is a gzip-archived file by examining the first two bytes of the data stream
        /// Note that this Overload will change the Position of the stream, so it might be pertinent to save off the stream's position and reset it when done
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static bool IsGZipFile(FileStream stream)
        {
            // Streams of 4 bytes or fewer always return false, even though only 4 bytes are read.
            if (stream == null || stream.Length <= 4)
            {
                return false;
            }

            byte[] data = new byte[4];

            int numBytes = 4;
            int currentOffset = 0;

            // Read may return fewer bytes than requested, so it loops until 4 bytes arrive. A zero
            // return means the stream ended first.
            while (numBytes > 0)
            {
                int read = stream.Read(data, currentOffset, numBytes);
                if (read == 0)
                {
                    return false;
                }
                numBytes -= read;
                currentOffset += read;
            }

            // BitConverter.ToString gives uppercase hex pairs joined by hyphens, so bytes
            // 0x50,0x4B,0x03,0x04 give "50-4B-03-04". This match returns true as well as the gzip
            // check.
            return BitConverter.ToString(data) == "50-4B-03-04" || isGZipCompressedData(data);
        }

        /// <summary>
        /// A simple way to inspect if a file is a gzip-archived file by examining the first two bytes of the data stream
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsGZipFile(string fileName)
        {
            // FileShare.ReadWrite allows the check even while another process holds the file open
            // for writing.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The position change made by the overload does not matter here, because the
                // stream is disposed right after.
                return IsGZipFile(stream);
            }
        }

        /// <summary>
        /// Check whether selected file is a zipped file, comparing it's signature.
        /// </summary>
        /// <param name="data">Bytes from the opened file.</param>
        /// <returns>True, if selected file is a zip file / False, otherwise.</returns>
        private static bool isGZipCompressedData(byte[] data)
        {
            if (data == null || data.Length < 2)
            {
                return false;
            }

            // BitConverter uses machine byte order. On little-endian hosts, bytes 0x1F,0x8B read
            // as 0x8B1F.
            return BitConverter.ToUInt16(data, 0) == GZIP_SIGNATURE;
        }

        /// <summary>
        /// Decompress a TAR pack file into a path without extension.
        /// </summary>
        /// <param name="filePath">File path and name.</param>
        /// <param name="deleteAfter">Will the original file be deleted?</param>
        public static void DecompressTar(ref string filePath, bool deleteAfter = false)
        {
            string contentFailExtracted = Directories.GetFullPathWithoutExtension(filePath, "_extract");

            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                var tarReader = new TarCs.TarReader(fileStream);

                try
                {
                    tarReader.ReadToEnd(contentFailExtracted);
                }
                catch (Exception ex)
                {
                    throw createCompressionException(filePath, ex);
                }
            }

            // The delete runs after the using block, so the input handle is already closed.
            if (deleteAfter)
            {
                File.Delete(filePath);
            }

            filePath = contentFailExtracted;
        }

        /// <summary>
        /// Decompress a tar pack file and creates the decompressed files and subfolders (the same way it was packed).
        /// </summary>
        /// <param name="filePath">File path and name.</param>
        /// <param name="files">Files generate.</param>
        /// <param name="dirs">Subfolder generated.</param>
        /// <param name="deleteAfter">State if original file must be deleted.</param>
        public static void TarToFiles(string filePath, out string[] files, out string[] dirs, bool deleteAfter = false)
        {
            // filePath is passed by ref, so after this call it holds the extraction path that the
            // next two lines use as a directory.
            DecompressTar(ref filePath, deleteAfter);
            Directories.SafeMoveFilesAndSubDirs(filePath, Path.GetDirectoryName(filePath), out files, out dirs);
            // A non-recursive Directory.Delete throws unless the move above left the folder empty.
            Directory.Delete(filePath);
        }

        /// <summary>
        /// Just a way to create de IO Exception and pass it forth.
        /// </summary>
        /// <param name="filePath">File info file path.</param>
        /// <param name="ex">Previous exception.</param>
        /// <returns>The exception to be thrown forth.</returns>
        private static IOException createCompressionException(string filePath, Exception ex)
        {
            var fileEx = new IOException(
                LanguageManaging.Eng("Erro durante a extração do arquivo", "Error while decompressing the following file") + ":\n" + Path.GetFileName(filePath) + "\n\n" + ex.Message, ex);

            // Uses the inner exception's type name, such as "InvalidDataException".
            LocalMethods.SetExceptionTitle(fileEx, ex.GetType().Name);

            return fileEx;
        }

        /// <summary>
        /// Decompress a ZIP packed file and creates the files and folder the way it was originaly.
        /// </summary>
        /// <param name="filePath">File location (full path).</param>
        /// <param name="files">File generated (path).</param>
        /// <param name="dirs">Subfolders generated (path).</param>
        /// <param name="deleteAfter">State if the original ZIP file must be deleted.</param>
        public static void ZipToFiles(string filePath, out string[] files, out string[] dirs, bool deleteAfter = false)
        {
            // For "C:\in\pack.zip", the suffixes "_zip" and then "_extract" go onto whatever path
            // GetFullPathWithoutExtension returns.
            string decompPath = $"{Directories.GetFullPathWithoutExtension(filePath, "_zip")}_extract";

            try
            {
                // This overload does not overwrite files and throws if an entry's target file
                // already exists.
                ZipFile.ExtractToDirectory(filePath, decompPath);
            }
            catch (Exception ex)
            {
                throw createCompressionException(filePath, ex);
            }

            // This is reached only when extraction succeeded, because any failure above throws.
            if (deleteAfter)
            {
                File.Delete(filePath);
            }

            Directories.SafeMoveFilesAndSubDirs(decompPath, Path.GetDirectoryName(filePath), out files, out dirs);
            Directory.Delete(decompPath);
        }

        /// <summary>
        /// Compress in-memory bytes.
        /// </summary>
        /// <param name="data">bytes to compress.</param>
        /// <returns>compressed bytes</returns>
        public static byte[] CompressBytes(this byte[] data)
        {
            var mStream = new MemoryStream();

            // The DeflateStream must be disposed before ToArray so that it flushes its final
            // block. ToArray still works after the stream closes mStream.
            using (var zipStream = new DeflateStream(mStream, CompressionLevel.Optimal))
            {
                zipStream.Write(data, 0, data.Length);
            }

            // The output is raw deflate with no gzip header. DecompressBytes is its counterpart.
            return mStream.ToArray();
        }

        /// <summary>
        /// Decompress in-memory bytes.
        /// </summary>
        /// <param name="data">compressed bytes.</param>
        /// <returns>original bytes.</returns>
        public static byte[] DecompressBytes(this byte[] data)
        {
            // A null array throws ArgumentNullException here.
            var msData = new MemoryStream(data);
            var decompStream = new MemoryStream();

            using (var zipStream = new DeflateStream(msData, CompressionMode.Decompress))
            {
                // CopyTo runs before disposal. decompStream is not wrapped by the deflate stream,
                // so it stays readable afterwards.
                zipStream.CopyTo(decompStream);
            }

            return decompStream.ToArray();
        }

        /// <summary>
        /// Compresses a text (UTF-8).
        /// </summary>
        public static byte[] Zip(string text) => System.Text.Encoding.UTF8.GetBytes(text).CompressBytes();

        /// <summary>
        /// Decompresses a text compressed by <see cref="Zip"/>.
        /// </summary>
        public static string Unzip(byte[] data) => System.Text.Encoding.UTF8.GetString(data.DecompressBytes());
    }
}
