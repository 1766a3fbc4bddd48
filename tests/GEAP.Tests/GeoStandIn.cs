/*
 * Starts a local GeoServer that serves the repository's data folder on two free loopback ports,
 * and points GEAP's GEO HTTP and FTP address settings at it. Dispose puts the earlier addresses
 * back before it stops the server.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GeoStandIn;

namespace GEAP.Tests
{
    /// <summary>
    /// The local GEO stand-in (stubs/geo-server) started on free ports, with GEAP's GEO addresses pointed at it until
    /// disposed.
    /// </summary>
    public sealed class GeoStandInServer : IDisposable
    {
        public static readonly string Data = Path.Combine(StartedGeap.RepoDir, "stubs", "geo-server", "data");

        private readonly GeoServer _server;
        /// <summary>
        /// Field initialisers run before the constructor body, so these two fields keep the
        /// addresses that were set before this instance overwrote them.
        /// </summary>
        private readonly string _httpAddress = Properties.Settings.Default.GeoHttpAddress;
        private readonly string _ftpAddress = Properties.Settings.Default.GeoFtpAddress;

        public GeoStandInServer()
        {
            int httpPort = freePort(), ftpPort = freePort();
            _server = new GeoServer(Data, httpPort, ftpPort);
            Properties.Settings.Default.GeoHttpAddress = "http://127.0.0.1:" + httpPort;
            Properties.Settings.Default.GeoFtpAddress = "ftp://127.0.0.1:" + ftpPort;
        }

        public void Dispose()
        {
            Properties.Settings.Default.GeoHttpAddress = _httpAddress;
            Properties.Settings.Default.GeoFtpAddress = _ftpAddress;
            _server.Dispose();
        }

        /// <summary>
        /// Binding to port 0 makes the OS pick a free port. The listener stops at once, so the port
        /// is known to be free only at the moment of this call.
        /// </summary>
        internal static int freePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
