using System;
using System.Net;

namespace GEAP.Classes.Helpers
{
    /// <summary>
    /// GEAP's <see cref="WebClient"/>, with additional connection attributes, such as
    /// Timeout control, which is defined through the settings made by the user and stored
    /// internally.
    /// </summary>
    internal class GeoWebClient : WebClient
    {
        /// <summary>
        /// Initializes a new instance of <see cref="GeoWebClient"/>.
        /// </summary>
        public GeoWebClient() { }

        /// <summary>
        /// Maps the address of the web request destination and metadata.
        /// </summary>
        /// <param name="address">The destination address of the request.</param>
        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            // Timeout is in milliseconds, so the setting is multiplied by 1000. The int cast
            // applies before the multiplication, so a setting of 2.5 becomes 2 and then 2000 ms.
            request.Timeout = 1000 * (int)Properties.Settings.Default.WebConDuration;
            return request;
        }
    }
}
