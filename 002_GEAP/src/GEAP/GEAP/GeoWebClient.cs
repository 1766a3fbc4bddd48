/*
 * Extends WebClient so each request it creates gets a timeout from the WebConDuration setting.
 */
using System;
using System.Net;

namespace GEAP
{
    class GeoWebClient : WebClient
    {
        public GeoWebClient() : base() { }
        protected override WebRequest GetWebRequest(Uri address)
        {
            var result = base.GetWebRequest(address);
            // Timeout takes milliseconds, so a setting of 5 gives 5000.
            result.Timeout = 1000 * (int)Properties.Settings.Default.WebConDuration; //convert 
            return result;
        }
    }
}
