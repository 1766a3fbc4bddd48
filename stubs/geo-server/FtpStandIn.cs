// Part of the GEO and Bioconductor stand-in (see GeoServer.cs): the FTP side of ftp.ncbi.nlm.nih.gov (anonymous, passive
// mode, read only), listing and sending the files of the data folder as FtpWebRequest and WebClient ask for them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GeoStandIn
{
    internal sealed class FtpStandIn : LocalListener
    {
        private readonly string _root;

        public FtpStandIn(string root, int port) : base(port)
        {
            _root = root;
        }

        protected override void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            var reader = new StreamReader(stream, new UTF8Encoding(false));
            var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
            IPAddress local = ((IPEndPoint)client.Client.LocalEndPoint).Address;
            string cwd = "/";
            TcpListener passive = null;
            try
            {
                writer.WriteLine("220 GEO stand-in FTP server ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int space = line.IndexOf(' ');
                    string command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
                    string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
                    Console.WriteLine($"FTP {(command == "PASS" ? "PASS ***" : line)}");
                    string path = resolve(cwd, command == "LIST" || command == "NLST"
                        ? string.Join(" ", arg.Split(' ').Where(a => !a.StartsWith("-", StringComparison.Ordinal)))
                        : arg);
                    string file = Path.Combine(_root, path.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
                    switch (command)
                    {
                        case "USER":
                            writer.WriteLine("331 Anonymous login ok, send your e-mail address as password");
                            break;
                        case "PASS":
                            writer.WriteLine("230 Anonymous access granted");
                            break;
                        case "SYST":
                            writer.WriteLine("215 UNIX Type: L8");
                            break;
                        case "FEAT":
                            writer.WriteLine("211-Features:\r\n EPSV\r\n MDTM\r\n PASV\r\n SIZE\r\n UTF8\r\n211 End");
                            break;
                        case "OPTS":
                        case "NOOP":
                        case "MODE":
                        case "STRU":
                            writer.WriteLine("200 OK");
                            break;
                        // Any TYPE is acknowledged, yet RETR always sends the file's bytes
                        // unchanged, so ASCII mode gets none of the line-ending conversion that
                        // RFC 959 describes.
                        case "TYPE":
                            writer.WriteLine($"200 Type set to {arg}");
                            break;
                        case "PWD":
                        case "XPWD":
                            writer.WriteLine($"257 \"{cwd}\" is the current directory");
                            break;
                        case "CWD":
                        case "XCWD":
                        case "CDUP":
                            path = command == "CDUP" ? resolve(cwd, "..") : path;
                            if (Directory.Exists(Path.Combine(_root, path.TrimStart('/'))))
                            {
                                cwd = path;
                                writer.WriteLine($"250 Directory changed to {cwd}");
                            }
                            else
                            {
                                writer.WriteLine($"550 {path}: No such file or directory");
                            }
                            break;
                        case "PASV":
                        case "EPSV":
                            passive?.Stop();
                            passive = new TcpListener(local, 0);
                            passive.Start();
                            int port = ((IPEndPoint)passive.LocalEndpoint).Port;
                            writer.WriteLine(command == "EPSV"
                                ? $"229 Entering Extended Passive Mode (|||{port}|)"
                                : $"227 Entering Passive Mode ({string.Join(",", local.GetAddressBytes())},{port >> 8},{port & 255})");
                            break;
                        case "SIZE":
                        case "MDTM":
                            if (File.Exists(file))
                            {
                                writer.WriteLine(command == "SIZE"
                                    ? $"213 {new FileInfo(file).Length}"
                                    : $"213 {File.GetLastWriteTimeUtc(file).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}");
                            }
                            else
                            {
                                writer.WriteLine($"550 {path}: No such file");
                            }
                            break;
                        case "LIST":
                        case "NLST":
                        case "RETR":
                            if (passive == null)
                            {
                                writer.WriteLine("425 Use PASV or EPSV first");
                                break;
                            }
                            bool isDir = Directory.Exists(file);
                            if (command == "RETR" ? !File.Exists(file) : !isDir && !File.Exists(file))
                            {
                                writer.WriteLine($"550 {path}: No such file or directory");
                                break;
                            }
                            writer.WriteLine(command == "RETR"
                                ? $"150 Opening BINARY mode data connection for {Path.GetFileName(file)} ({new FileInfo(file).Length} bytes)"
                                : "150 Here comes the directory listing");
                            using (TcpClient data = passive.AcceptTcpClient())
                            using (NetworkStream dataStream = data.GetStream())
                            {
                                if (command == "RETR")
                                {
                                    using (FileStream source = File.OpenRead(file))
                                    {
                                        source.CopyTo(dataStream);
                                    }
                                }
                                else
                                {
                                    FileSystemInfo[] entries = isDir
                                        ? new DirectoryInfo(file).GetFileSystemInfos().OrderBy(e => e.Name, StringComparer.Ordinal).ToArray()
                                        : new FileSystemInfo[] { new FileInfo(file) };
                                    string text = string.Concat(entries.Select(e => (command == "LIST" ? listLine(e) : e.Name) + "\r\n"));
                                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                                    dataStream.Write(bytes, 0, bytes.Length);
                                }
                            }
                            passive.Stop();
                            passive = null;
                            writer.WriteLine("226 Transfer complete");
                            break;
                        case "QUIT":
                            writer.WriteLine("221 Goodbye");
                            return;
                        default:
                            writer.WriteLine($"502 {command} not implemented");
                            break;
                    }
                }
            }
            finally
            {
                passive?.Stop();
            }
        }

        // An "ls -l" line as NCBI's server writes it.
        private static string listLine(FileSystemInfo entry)
        {
            bool dir = entry is DirectoryInfo;
            DateTime t = entry.LastWriteTimeUtc;
            string when = t.ToString("MMM", CultureInfo.InvariantCulture) + " " + t.Day.ToString(CultureInfo.InvariantCulture).PadLeft(2) + " " +
                          (t > DateTime.UtcNow.AddMonths(-6) ? t.ToString("HH:mm", CultureInfo.InvariantCulture) : " " + t.Year);
            return string.Format(CultureInfo.InvariantCulture, "{0}   {1} ftp      anonymous {2,12} {3} {4}",
                                 dir ? "dr-xr-xr-x" : "-r--r--r--", dir ? 2 : 1, dir ? 4096 : ((FileInfo)entry).Length, when, entry.Name);
        }

        // The absolute path of arg seen from cwd, with "." and ".." resolved (never above the root).
        private static string resolve(string cwd, string arg)
        {
            var parts = new System.Collections.Generic.List<string>();
            foreach (string part in ((arg.StartsWith("/", StringComparison.Ordinal) ? "" : cwd) + "/" + arg).Split('/'))
            {
                if (part == "..")
                {
                    if (parts.Count > 0)
                    {
                        parts.RemoveAt(parts.Count - 1);
                    }
                }
                else if (part.Length > 0 && part != ".")
                {
                    parts.Add(part);
                }
            }
            return "/" + string.Join("/", parts);
        }
    }
}
