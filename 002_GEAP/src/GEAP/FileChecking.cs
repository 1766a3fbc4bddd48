/*
 * Declares the callback signature that receives one file-checking argument object.
 */
using RalvoNor.Extensions.IO;

namespace GEAP.FileChecking
{
    public delegate void FileCheckingHandler(FileCheckingArgs args);
}
