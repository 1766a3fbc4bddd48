// Stand-in for the NCBI GEO and Bioconductor servers GEAP downloads from, on this machine:
//   HTTP  www.ncbi.nlm.nih.gov  /geo/query/acc.cgi?acc=…&targ=…&form=…&view=…  and  /sites/GDSbrowser?acc=GDS…
//         bioconductor.org      /packages/<version>/{bioc,data/annotation}/src/contrib/{PACKAGES,<pkg>_<v>.tar.gz}, /config.yaml
//   FTP   ftp.ncbi.nlm.nih.gov  /geo/{series,samples,platforms,datasets}/XXXnnn/<ID>/{matrix,soft,suppl}/
// Everything is answered from one folder of GEO-style files (data/, written by make-data.py).
using System;
using System.IO;

namespace GeoStandIn
{
    /// <summary>
    /// The HTTP and FTP stand-ins, listening on local ports and answering from a data folder.
    /// </summary>
    public sealed class GeoServer : IDisposable
    {
        private readonly HttpStandIn _http;
        private readonly FtpStandIn _ftp;

        public GeoServer(string dataDir, int httpPort, int ftpPort)
        {
            string root = Path.GetFullPath(dataDir).TrimEnd(Path.DirectorySeparatorChar);
            _ftp = new FtpStandIn(root, ftpPort);
            _http = new HttpStandIn(root, httpPort, ftpPort);
        }

        public void Dispose()
        {
            _http.Stop();
            _ftp.Stop();
        }
    }
}
