// Part of the GEO and Bioconductor stand-in (see GeoServer.cs): a loopback TCP listener serving each client on its own thread.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GeoStandIn
{
    internal abstract class LocalListener
    {
        private readonly TcpListener _listener;

        protected LocalListener(int port)
        {
            // This binds only the loopback address, so unlike the public servers it stands in for,
            // only this machine can connect.
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(accept) { IsBackground = true }.Start();
        }

        public void Stop() => _listener.Stop();

        protected abstract void Serve(TcpClient client);

        private void accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            using (client)
                            {
                                Serve(client);
                            }
                        }
                        catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
                        {
                            // the client went away
                        }
                    });
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
                // stopped
            }
        }
    }
}
