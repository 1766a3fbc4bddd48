// Stand-in for Microsoft.VisualBasic's Computer.FileSystem (Debian's Mono does not ship Microsoft.VisualBasic):
// copies a folder's tree.
using System.IO;

namespace Microsoft.VisualBasic.Devices
{
    public class Computer
    {
        public FileSystemProxy FileSystem { get; } = new FileSystemProxy();
    }

    public class FileSystemProxy
    {
        /// <summary>Copies the files and folders of <paramref name="sourceDirectoryName"/> into
        /// <paramref name="destinationDirectoryName"/> (made if missing); a file already there is not overwritten.</summary>
        public void CopyDirectory(string sourceDirectoryName, string destinationDirectoryName)
        {
            if (!Directory.Exists(sourceDirectoryName))
                throw new DirectoryNotFoundException(sourceDirectoryName);
            Directory.CreateDirectory(destinationDirectoryName);
            foreach (string file in Directory.GetFiles(sourceDirectoryName))
                File.Copy(file, Path.Combine(destinationDirectoryName, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(sourceDirectoryName))
                CopyDirectory(dir, Path.Combine(destinationDirectoryName, Path.GetFileName(dir)));
        }
    }
}
