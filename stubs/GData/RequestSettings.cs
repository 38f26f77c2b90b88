// Stands in for the GData client's GDataCredentials and RequestSettings (Google.GData.Client):
// the ClientLogin token and the requests that carry it.
using System;
using System.Net;

namespace Google.GData.Client
{
    public class GDataCredentials
    {
        public GDataCredentials(string clientToken)
        {
            ClientToken = clientToken;
        }

        public string ClientToken { get; set; }
        public string AccountType { get; set; }
    }

    public class RequestSettings
    {
        public RequestSettings(string applicationName, GDataCredentials credentials)
        {
            Application = applicationName;
            Credentials = credentials;
        }

        public string Application { get; private set; }
        public GDataCredentials Credentials { get; private set; }
        public bool UseSSL { get; set; }

        /// <summary>
        /// An unsent request for targetUri carrying the token. WebRequest.Create applies
        /// WebRequest.DefaultWebProxy, so the program's proxy setting holds.
        /// </summary>
        public HttpWebRequest CreateHttpWebRequest(string serviceName, string httpMethod, Uri targetUri)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(targetUri);
            request.Method = httpMethod;
            request.Headers.Add("Authorization", "GoogleLogin auth=" + Credentials.ClientToken);
            return request;
        }
    }
}
