// Part of the GEO and Bioconductor stand-in (see GeoServer.cs): the HTTP side of www.ncbi.nlm.nih.gov and bioconductor.org.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace GeoStandIn
{
    internal sealed class HttpStandIn : LocalListener
    {
        private readonly string _root;
        private readonly int _ftpPort;

        public HttpStandIn(string root, int port, int ftpPort) : base(port)
        {
            _root = root;
            _ftpPort = ftpPort;
        }

        protected override void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            string host = "127.0.0.1", line;
            // Only the request line and the Host header are read, and any request body is ignored.
            // Each connection answers one request and is closed, as the Connection: close header
            // says, where HTTP/1.1 would otherwise keep it open for further requests.
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
            {
                if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                {
                    host = line.Substring(5).Trim();
                }
            }
            if (request.Length < 2)
            {
                return;
            }
            Page page;
            try
            {
                page = request[0] == "GET" || request[0] == "HEAD"
                    ? answer(new Uri("http://" + host + request[1]))
                    : new Page(405, "text/plain", "Only GET and HEAD are answered.");
            }
            catch (Exception ex)
            {
                page = new Page(500, "text/plain", ex.ToString());
            }
            Console.WriteLine($"HTTP {request[0]} {request[1]} -> {page.Status}");
            string head = $"HTTP/1.1 {page.Status} {reason(page.Status)}\r\nContent-Type: {page.Type}\r\n" +
                          $"Content-Length: {page.Body.Length}\r\nConnection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            if (request[0] == "GET")
            {
                stream.Write(page.Body, 0, page.Body.Length);
            }
        }

        private Page answer(Uri uri)
        {
            Dictionary<string, string> query = parseQuery(uri.Query);
            switch (uri.AbsolutePath)
            {
                case "/geo/query/acc.cgi":
                    return GeoPages.Accession(_root, query, $"ftp://{uri.Host}:{_ftpPort}/geo");
                case "/sites/GDSbrowser":
                    return GeoPages.DataSetBrowser(_root, query.TryGetValue("acc", out string gds) ? gds : "");
            }
            string file = Path.GetFullPath(Path.Combine(_root, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/')));
            if (!file.StartsWith(_root + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
            {
                return new Page(404, "text/plain", "Not found: " + uri.AbsolutePath);
            }
            string ext = Path.GetExtension(file);
            return new Page(200, ext == ".gz" || ext == ".tar" ? "application/octet-stream" : "text/plain",
                            File.ReadAllBytes(file));
        }

        private static Dictionary<string, string> parseQuery(string query)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                values[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
            return values;
        }

        private static string reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                default: return "Internal Server Error";
            }
        }
    }

    /// <summary>
    /// An HTTP answer.
    /// </summary>
    internal sealed class Page
    {
        public Page(int status, string type, byte[] body)
        {
            Status = status;
            Type = type;
            Body = body;
        }

        public Page(int status, string type, string text) : this(status, type + "; charset=utf-8", new UTF8Encoding(false).GetBytes(text)) { }

        public int Status { get; }
        public string Type { get; }
        public byte[] Body { get; }
    }
}
