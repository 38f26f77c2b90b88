// Stands in for the GData client's WebmasterToolsRequest (Google.WebmasterTools): the Webmaster
// Tools feeds (sites, sitemaps, messages) over HTTP with the token of its RequestSettings.
// Every call throws WebException on a non-2xx reply.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Google.GData.Client;

namespace Google.WebmasterTools
{
    public class WebmasterToolsRequest
    {
        private readonly RequestSettings settings;

        public WebmasterToolsRequest(RequestSettings settings)
        {
            this.settings = settings;
        }

        private string FeedsUrl
        {
            get { return (settings.UseSSL ? "https" : "http") + "://www.google.com/webmasters/tools/feeds/"; }
        }

        public Feed<Sites> GetSites()
        {
            return new Feed<Sites>(Send("GET", new Uri(FeedsUrl + "sites/"), null, null));
        }

        public Feed<Messages> GetMessages()
        {
            return new Feed<Messages>(Send("GET", new Uri(FeedsUrl + "messages/"), null, null));
        }

        /// <summary>POSTs the new site; returns the entry the service created.</summary>
        public Sites AddSite(Sites site)
        {
            return Feed<Sites>.Parse(Send("POST", new Uri(FeedsUrl + "sites/"), site, null));
        }

        /// <summary>siteId is the site URL encoded once. Returns the entry the service created.</summary>
        public Sitemap AddSitemap(string siteId, Sitemap sitemap)
        {
            return Feed<Sitemap>.Parse(Send("POST", new Uri(FeedsUrl + siteId + "/sitemaps/"), sitemap, null));
        }

        /// <summary>PUTs the message entry (e.g. after setting Read) to its edit link; returns the stored entry.</summary>
        public Messages Update(Messages message)
        {
            return Feed<Messages>.Parse(Send("PUT", new Uri(message.EditUri), message, null));
        }

        /// <summary>DELETE targetUrl; eTag, when not null, is sent as If-Match.</summary>
        public void Delete(Uri targetUrl, string eTag)
        {
            Send("DELETE", targetUrl, null, eTag);
        }

        /// <summary>Sends the request with the entry as body, if any; returns the reply's root element, or null when the reply is empty.</summary>
        private XElement Send(string method, Uri target, Entry body, string eTag)
        {
            HttpWebRequest request = settings.CreateHttpWebRequest("sitemaps", method, target);
            request.Headers.Add("GData-Version", "2");
            if (eTag != null)
                request.Headers.Add("If-Match", eTag);
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body.AtomEntry.Element.ToString(SaveOptions.DisableFormatting));
                request.ContentType = "application/atom+xml";
                request.ContentLength = data.Length;
                using (Stream s = request.GetRequestStream())
                    s.Write(data, 0, data.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string reply = reader.ReadToEnd();
                return reply.Trim() == "" ? null : XElement.Parse(reply);
            }
        }
    }
}
