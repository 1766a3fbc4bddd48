// Command line of the GEO and Bioconductor stand-in (see GeoServer.cs).
using System;
using System.IO;
using System.Threading;

namespace GeoStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 3 || !int.TryParse(args[1], out int httpPort) || !int.TryParse(args[2], out int ftpPort))
            {
                Console.Error.WriteLine("usage: geo-server <data folder> <http port> <ftp port>");
                return 2;
            }
            using (new GeoServer(args[0], httpPort, ftpPort))
            {
                Console.WriteLine($"GEO and Bioconductor stand-in on http://127.0.0.1:{httpPort} and " +
                                  $"ftp://127.0.0.1:{ftpPort}, serving {Path.GetFullPath(args[0])} (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
