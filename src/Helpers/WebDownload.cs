/*
 * Web client that sets a configurable timeout on each request as it is created. The default is
 * 120000 ms, which is two minutes.
 */
using System.Net;

namespace WDTeenyInstaller.Helpers
{
    public class WebDownload : WebClient
    {
        /// <summary>
        /// Time in milliseconds
        /// </summary>
        public int Timeout { get; set; }

        public WebDownload() : this(120000) { }

        public WebDownload(int timeout)
        {
            this.Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(System.Uri address)
        {
            var request = (HttpWebRequest)base.GetWebRequest(address);
            // The timeout is read each time a request is built, so changing Timeout affects only
            // later requests.
            if (request != null)
                request.Timeout = this.Timeout;
            return request;
        }
    }
}
