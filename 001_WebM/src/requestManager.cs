/*
 * Sends the program's network requests and turns the replies into its data. For Webmaster Tools
 * these are HTML pages, CSV downloads and GWT-RPC posts; for verification, sitemaps and messages
 * they are Atom feed and API calls; the rest are rank services, search result pages, site
 * monitoring and link crawling. Most reads go through getResponseString, which registers each
 * request with the runningRequest of its kind, so the matching stop method can abort it from
 * another thread; every read that can be stopped first calls begin on its kind to clear an earlier
 * stop. The client used by getMessagesUsingAPI is kept in messagesRequest and reused by
 * readMessageUsingAPI, so messages must be read before one is marked read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using Google.GData.Client;
using Google.WebmasterTools;

namespace WebM
{
    /// <summary>
    /// Every request the program sends. Requests are made with WebRequest.Create, so the proxy set by
    /// Settings.setProxy applies, and wait at most Settings.timeout. Google requests carry the token the
    /// Connect window stored (Settings.getLoginToken).
    /// </summary>
    public static class requestManager
    {
        /// <summary>
        /// Callback of startSiteMonitor, which passes exactly one non-null argument: the response
        /// of a test that answered, or the exception of one that failed. A successful response is
        /// disposed as soon as the call returns, so a handler must read it during the call.
        /// </summary>
        public delegate void getWebResponses(HttpWebResponse rs, WebException ex);

        /// <summary>
        /// Base of the Webmaster Tools pages, CSV downloads, GWT services and sites feed built
        /// here; it ends in "/", so the parts appended to it have no leading slash.
        /// </summary>
        private const string webmasterToolsUrl = "https://www.google.com/webmasters/tools/";

        /// <summary>
        /// The request of one kind now under way. stop aborts it, and every later request of the same
        /// run then fails at once, until the next run calls begin.
        /// </summary>
        private class runningRequest
        {
            /// <summary>
            /// The request last registered by set, which stop aborts; null after begin until the
            /// next set.
            /// </summary>
            private HttpWebRequest request;
            /// <summary>
            /// Set by stop and cleared only by begin, so a stop that lands between two requests of
            /// one run still cancels the later one.
            /// </summary>
            private bool stopped;

            /// <summary>
            /// Called at the start of a run: clears a stop left from the last run and forgets its
            /// request.
            /// </summary>
            public void begin()
            {
                // The same lock in all three methods keeps a stop from slipping in between the
                // stopped check in set and the store of the request.
                lock (this)
                {
                    stopped = false;
                    request = null;
                }
            }

            public void set(HttpWebRequest rq)
            {
                lock (this)
                {
                    // Throwing RequestCanceled gives the caller the same status as an aborted
                    // request, so isStopped treats both alike.
                    if (stopped)
                        throw new WebException("Request stopped", WebExceptionStatus.RequestCanceled);
                    request = rq;
                }
            }

            /// <summary>
            /// The flag is set before aborting, so a request registered right after this still
            /// fails in set.
            /// </summary>
            public void stop()
            {
                lock (this)
                {
                    stopped = true;
                    // Aborting makes the blocked GetResponse or read throw WebException with
                    // status RequestCanceled.
                    if (request != null)
                        request.Abort();
                }
            }
        }

        /// <summary>
        /// One tracker per kind of work, so stopping one kind leaves the others running. rankRQ is
        /// shared by the Google, Alexa and Compete rank reads, and stopping it ends whichever of
        /// them is under way.
        /// </summary>
        private static runningRequest sitemapsRQ = new runningRequest();
        private static runningRequest searchQueriesRQ = new runningRequest();
        private static runningRequest linksRQ = new runningRequest();
        private static runningRequest keywordsRQ = new runningRequest();
        private static runningRequest crawlErrorsRQ = new runningRequest();
        private static runningRequest rankRQ = new runningRequest();
        private static runningRequest urlListRQ = new runningRequest();
        private static runningRequest urlExistsRQ = new runningRequest();
        private static runningRequest searchEngineRQ = new runningRequest();
        private static runningRequest siteMonitorRQ = new runningRequest();

        // The client of the last messages read; reading a message later goes through it.
        private static WebmasterToolsRequest messagesRequest;

        #region Requests
        /// <summary>
        /// cookies may be null, and then the request keeps no cookies; only the search engine reads
        /// pass a jar.
        /// </summary>
        public static HttpWebRequest createHttpWebRequest(string url, Settings appSettings, CookieContainer cookies, string method = "GET")
        {
            // WebRequest.Create picks the handler from the url's scheme, so a url that is not HTTP
            // or HTTPS fails the cast.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = appSettings.timeout;
            request.CookieContainer = cookies;
            request.Method = method;
            return request;
        }

        /// <summary>
        /// Built fresh on each call from the current token, so a new login takes effect on the next
        /// request.
        /// </summary>
        private static RequestSettings getRequestSettings(Settings appSettings)
        {
            RequestSettings settings = new RequestSettings("WebM", new GDataCredentials(appSettings.getLoginToken()));
            settings.Credentials.AccountType = "HOSTED_OR_GOOGLE";
            settings.UseSSL = true;
            return settings;
        }

        public static WebmasterToolsRequest getWebmasterToolsRequest(Settings appSettings)
        {
            return new WebmasterToolsRequest(getRequestSettings(appSettings));
        }

        /// <summary>
        /// A Webmaster Tools request carrying the stored token.
        /// </summary>
        private static HttpWebRequest createGoogleRequest(string url, string method, Settings appSettings)
        {
            HttpWebRequest request = getRequestSettings(appSettings).CreateHttpWebRequest("sitemaps", method, new Uri(url));
            // The version header goes on every Google request. The timeout is set here because
            // this request is built by the GData settings and not by createHttpWebRequest.
            request.Headers.Add("GData-Version", "2");
            request.Timeout = appSettings.timeout;
            return request;
        }

        /// <summary>
        /// Sends the request (with data as UTF-8 body when not null) as the current request of kind, and
        /// returns the reply text. A non-2xx reply throws WebException.
        /// </summary>
        private static string getResponseString(HttpWebRequest request, string data, runningRequest kind)
        {
            // Registered before the body is written, so a run that is already stopped throws here
            // before anything is sent. kind null, as in site verification and sitemap delete,
            // leaves the request unstoppable.
            if (kind != null)
                kind.set(request);
            if (data != null)
            {
                // ContentLength must be the byte count, not the character count: "é" is one char
                // but two UTF-8 bytes.
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }
            try
            {
                // Reads the whole body. A 4xx or 5xx reply makes GetResponse throw WebException
                // with status ProtocolError instead.
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (WebException ex)
            {
                // Frees the connection of an error reply.
                if (ex.Response != null)
                    ex.Response.Close();
                // throw; keeps the original exception and its status, so callers can still tell a
                // stop from a failure through isStopped.
                throw;
            }
        }

        /// <summary>
        /// True both for a request aborted by stop and for one refused by runningRequest.set after
        /// a stop.
        /// </summary>
        private static bool isStopped(Exception ex)
        {
            return ex is WebException && ((WebException)ex).Status == WebExceptionStatus.RequestCanceled;
        }
        #endregion Requests

        #region Webmaster Tools CSV
        /// <summary>
        /// Splits one CSV line into its fields, unquoted ("" stands for ") and trimmed.
        /// </summary>
        public static string[] getColumnsFromCSV(string line)
        {
            List<string> columns = new List<string>();
            StringBuilder column = new StringBuilder();
            // While quoted is set, commas belong to the field.
            bool quoted = false;
            // Example: a, "b ""c""",d gives a, b "c" and d. Inside quotes a doubled quote appends
            // one " and skips the second; every other quote only toggles quoted. An empty line
            // gives one empty field, and a trailing comma gives an empty last field.
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"')
                {
                    if (quoted && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        column.Append('"');
                        i++;
                    }
                    else
                        quoted = !quoted;
                }
                else if (line[i] == ',' && !quoted)
                {
                    // Trim also drops a trailing \r left by splitting the download on \n alone.
                    columns.Add(column.ToString().Trim());
                    // Setting Length to 0 reuses the builder for the next field.
                    column.Length = 0;
                }
                else
                    column.Append(line[i]);
            }
            // The last field has no comma after it, so it is added after the loop.
            columns.Add(column.ToString().Trim());
            return columns.ToArray();
        }

        /// <summary>
        /// Downloads a Webmaster Tools CSV and returns its rows after the header line.
        /// </summary>
        private static List<string[]> getCSVRows(string url, Settings appSettings, runningRequest kind)
        {
            List<string[]> rows = new List<string[]>();
            // RemoveEmptyEntries drops empty lines; the Trim check below also drops lines holding
            // only whitespace, such as a lone \r.
            string[] lines = getResponseString(createGoogleRequest(url, "GET", appSettings), null, kind).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Index 0 is the header and is skipped, so a download with only a header gives an
            // empty list.
            for (int i = 1; i < lines.Length; i++)
                if (lines[i].Trim() != "")
                    rows.Add(getColumnsFromCSV(lines[i]));
            return rows;
        }

        /// <summary>
        /// Reads the security token from the download link in a Webmaster Tools page, then downloads the
        /// CSV the link leads to.
        /// </summary>
        private static List<string[]> getCSVRowsUsingPage(Settings appSettings, string siteTitle, string page, string download, string pageExtra, string downloadExtra, runningRequest kind)
        {
            // Both the page and the download run under this kind, so a single stop ends either of
            // them.
            kind.begin();
            // pageExtra goes only on the page address and downloadExtra only on the download
            // address. siteTitle is inserted as given, and it must match its form in the page text
            // for the marker to be found.
            string res = HttpUtility.HtmlDecode(getResponseString(createGoogleRequest(webmasterToolsUrl + page + "?hl=en&siteUrl=" + siteTitle + pageExtra, "GET", appSettings), null, kind));
            // In the page the link sits inside script, with '=' and '&' written as \x3d and \x26.
            string marker = "/webmasters/tools/" + download + "?hl\\x3den\\x26siteUrl\\x3d" + siteTitle + "\\x26security_token\\x3d";
            if (!res.Contains(marker))
                throw new Exception("No Security Token found!");
            // Takes the text after the first marker. The token then ends at the next \x escape or
            // double quote: for ...\x3dABC\x26... it is ABC.
            string securityToken = res.Split(new string[] { marker }, StringSplitOptions.None)[1];
            securityToken = securityToken.Split(new string[] { "\\x" }, StringSplitOptions.None)[0].Split('"')[0];
            return getCSVRows(webmasterToolsUrl + download + "?hl=en&siteUrl=" + siteTitle + "&security_token=" + securityToken + downloadExtra, appSettings, kind);
        }

        /// <summary>
        /// Posts a GWT-RPC call of the Webmaster Tools sitemaps pages and returns the reply.
        /// </summary>
        private static string postGWT(Settings appSettings, string service, string siteTitle, string data, runningRequest kind)
        {
            // Every call carries the GWT content type, the module base and permutation headers,
            // and a Referer of the sitemap list page; the header values and the payload are sent
            // as given.
            HttpWebRequest request = createGoogleRequest(webmasterToolsUrl + "gwt/" + service, "POST", appSettings);
            request.ContentType = "text/x-gwt-rpc; charset=utf-8";
            request.Accept = "*/*";
            request.Referer = webmasterToolsUrl + "sitemap-list?hl=en&siteUrl=" + siteTitle;
            request.Headers.Add("x-gwt-module-base", webmasterToolsUrl + "gwt/");
            request.Headers.Add("x-gwt-permutation", "C83D7A392707ACA2A9E9F567F083264A");
            return getResponseString(request, data, kind);
        }

        public static SitemapsClass getSitemapsUsingCSVLink(Settings appSettings, string siteTitle)
        {
            // Both the GWT post and the CSV download run under sitemapsRQ, so a stop ends either.
            sitemapsRQ.begin();
            // A fixed GWT request with only the service base and siteTitle inserted.
            string res = postGWT(appSettings, "SITEMAPS_READ", siteTitle, "7|0|11|" + webmasterToolsUrl + "gwt/|37FE97323D405B2D9C2BE9EFF51878B3|com.google.crawl.wmconsole.fe.feature.gwt.sitemaps.shared.SitemapsService|getDataForMainPage|com.google.crawl.wmconsole.fe.feature.gwt.common.shared.FeatureContext/2156265033|Z|/webmasters/tools|com.google.crawl.wmconsole.fe.feature.gwt.config.FeatureKey/497977451|en|" + siteTitle + "|com.google.crawl.wmconsole.fe.base.PermissionLevel/2330262508|1|2|3|4|3|5|6|6|5|7|8|5|9|10|11|5|1|1|", sitemapsRQ);
            if (!res.Contains("security_token="))
                throw new Exception("No Security Token found!");
            // The token runs from after "security_token=" to the next double quote.
            string securityToken = res.Split(new string[] { "security_token=" }, StringSplitOptions.None)[1].Split('"')[0];

            SitemapsClass sitemaps = new SitemapsClass();
            // The order matches the column pairs: kind k has submitted in c[7 + 2k] and indexed in
            // c[8 + 2k], so News uses c[13] and c[14]. A row with fewer than 15 fields throws
            // IndexOutOfRangeException and ends the read.
            string[] kinds = { "Web", "Images", "Video", "News" };
            foreach (string[] c in getCSVRows(webmasterToolsUrl + "sitemaps-dl?hl=en&siteUrl=" + siteTitle + "&security_token=" + securityToken, appSettings, sitemapsRQ))
            {
                // Columns: Sitemap, Type, Processed, Submitted, Submitted by me, Number of warnings,
                // Number of errors, then Submitted and Indexed for Web, Images, Video and News.
                int warnings, errors, submitted = 0, indexed = 0, count;
                // TryParse leaves 0 for an empty or non-numeric field, so a missing number counts
                // as 0 and does not fail.
                int.TryParse(c[5], out warnings);
                int.TryParse(c[6], out errors);
                string items = "";
                for (int k = 0; k < kinds.Length; k++)
                {
                    // A kind is listed only when its submitted count is positive. Example: Web
                    // 20/15, Images 0/0, Video empty, News 5/3 gives items "Web, News", submitted
                    // 25 and indexed 18.
                    if (int.TryParse(c[7 + 2 * k], out count) && count > 0)
                        items += (items == "" ? "" : ", ") + kinds[k];
                    // When the parse failed, TryParse has set count to 0, so nothing is added.
                    submitted += count;
                    int.TryParse(c[8 + 2 * k], out count);
                    indexed += count;
                }
                // The CSV gives only the number of issues, not the issues themselves.
                sitemaps.sitemaps.Add(new SitemapsClass.SitemapStruct(c[0], c[1], c[2], c[4], (warnings + errors).ToString(), items, submitted.ToString(), indexed.ToString(), new List<SitemapsClass.SitemapStruct.issuesStruct>()));
            }
            return sitemaps;
        }

        public static SearchQueriesClass getSearchQueriesUsingCSVLink(Settings appSettings, string siteTitle, DateTime from, DateTime to)
        {
            // Each row keeps the query, impressions, clicks, their changes, and the average
            // position with its change; the CTR columns 5 and 6 are not taken.
            SearchQueriesClass searchQueries = new SearchQueriesClass(from, to);
            // The same range goes on the page and the download. Dates are written as eight digits
            // (year, month, day), and region is left without a value.
            string range = "&prop=ALL&region&db=" + from.ToString("yyyyMMdd") + "&de=" + to.ToString("yyyyMMdd");
            // Columns: Query, Impressions, Change, Clicks, Change, CTR, Change, Avg. position, Change.
            foreach (string[] c in getCSVRowsUsingPage(appSettings, siteTitle, "top-search-queries", "top-search-queries-dl", range, range, searchQueriesRQ))
                searchQueries.serachQueries.Add(new SearchQueriesClass.SerachQueriesStruct(c[0], c[1], c[2], c[3], c[4], c[7], c[8]));
            return searchQueries;
        }

        public static LinksClass getLinksUsingCSVLink(Settings appSettings, string siteTitle)
        {
            // Each row becomes domain, link count and linked-page count, all kept as text.
            LinksClass links = new LinksClass();
            // Columns: Domains, Links, Linked pages.
            foreach (string[] c in getCSVRowsUsingPage(appSettings, siteTitle, "external-links-domain", "external-links-domain-dl", "", "", linksRQ))
                links.links.Add(new LinksClass.LinksStruct(c[0], c[1], c[2]));
            return links;
        }

        public static KeywordsClass getKeywordsUsingCSVLink(Settings appSettings, string siteTitle)
        {
            // The page and the download have different names. Occurrences go through
            // Convert.ToInt32, so a non-numeric count throws FormatException and ends the read.
            // Every keyword gets type Internal and two empty text fields.
            KeywordsClass keywords = new KeywordsClass();
            // Columns: Keyword, Occurrences, Variants encountered, Top URLs.
            foreach (string[] c in getCSVRowsUsingPage(appSettings, siteTitle, "keywords", "content-words-dl", "", "", keywordsRQ))
                keywords.keywords.Add(new KeywordsClass.KeywordStruct(c[0], KeywordsClass.KeywordStruct.KeywordTypes.Internal, Convert.ToInt32(c[1]), "", "", c[2]));
            // Runs once, after every row is in the list.
            keywords.refreshMaxOccurrence();
            return keywords;
        }

        public static CrawlErrorsClass getCrawlErrorsUsingCSVLink(Settings appSettings, string siteTitle)
        {
            // "&type=0" goes only on the download. Each row keeps URL, response code and the
            // Detected column; News Error is skipped.
            CrawlErrorsClass crawlErrors = new CrawlErrorsClass();
            // Columns: URL, Response Code, News Error, Detected, Category.
            foreach (string[] c in getCSVRowsUsingPage(appSettings, siteTitle, "crawl-errors", "crawl-errors-dl", "", "&type=0", crawlErrorsRQ))
                crawlErrors.crawlErrors.Add(new CrawlErrorsClass.CrawlErrorsStruct(c[0], c[1], c[3]));
            return crawlErrors;
        }

        /// <summary>
        /// Each stop affects only its own kind and stays in force until that kind's next read calls
        /// begin.
        /// </summary>
        public static void stopGetSitemapsRQ()
        {
            sitemapsRQ.stop();
        }

        public static void stopGetSearchQueriesRQ()
        {
            searchQueriesRQ.stop();
        }

        public static void stopGetLinksRQ()
        {
            linksRQ.stop();
        }

        public static void stopGetKeywordsRQ()
        {
            keywordsRQ.stop();
        }

        public static void stopGetCrawlErrorsRQ()
        {
            crawlErrorsRQ.stop();
        }
        #endregion Webmaster Tools CSV

        #region Sitemaps
        /// <summary>
        /// Submits the sitemap and returns the entry the service created.
        /// </summary>
        public static Sitemap addSitemap(Settings appSettings, string siteTitle, string sitemapUrl, SitemapsClass.SitemapStruct.SitemapTypes type)
        {
            Sitemap sitemap = new Sitemap();
            // The type is the enum member's name. The entry's Id is the sitemap address, and its
            // category marks it as a regular sitemap.
            sitemap.SitemapType = type.ToString();
            sitemap.Categories.Add(new AtomCategory("http://schemas.google.com/webmasters/tools/2007#sitemap-regular", new AtomUri("http://schemas.google.com/g/2005#kind")));
            sitemap.Id = sitemapUrl;
            // siteTitle is URL-encoded once here. The call is tied to no runningRequest, so it
            // can't be stopped, and its exceptions reach the caller.
            return getWebmasterToolsRequest(appSettings).AddSitemap(HttpUtility.UrlEncode(siteTitle), sitemap);
        }

        public static bool deleteSitemap(Settings appSettings, string siteTitle, string sitemapUrl)
        {
            // Sent with no runningRequest, so it can't be stopped. The payload is a fixed GWT
            // request with siteTitle and sitemapUrl inserted.
            string res = postGWT(appSettings, "SITEMAPS_EDIT", siteTitle, "7|0|14|" + webmasterToolsUrl + "gwt/|38445C8FA977E52E871413EB27B44BD5|com.google.crawl.wmconsole.fe.feature.gwt.sitemaps.shared.SitemapsActionService|bulkDeleteSitemaps|com.google.crawl.wmconsole.fe.feature.gwt.common.shared.FeatureContext/2156265033|java.util.Collection|/webmasters/tools|com.google.crawl.wmconsole.fe.feature.gwt.config.FeatureKey/497977451|en|" + siteTitle + "|com.google.crawl.wmconsole.fe.base.PermissionLevel/2330262508|java.util.ArrayList/4159755760|java.lang.String/2004016611|" + sitemapUrl + "|1|2|3|4|2|5|6|5|7|8|5|9|10|11|5|12|1|13|14|", null);
            // Success is a reply starting with //OK in any case. Any other reply gives false,
            // while a failed request throws.
            return res.ToUpper().StartsWith("//OK");
        }
        #endregion Sitemaps

        #region Site verification
        /// <summary>
        /// PUTs the site entry, asking for verification by verificationMethod when not null, and returns
        /// whether the reply says the site is verified.
        /// </summary>
        private static bool putSiteInfo(Settings appSettings, SiteClass site, string verificationMethod)
        {
            HttpWebRequest request = createGoogleRequest(webmasterToolsUrl + "feeds/sites/" + HttpUtility.UrlEncode(HttpUtility.UrlEncode(site.siteTitle)), "PUT", appSettings);
            // The site's stored etag goes with the PUT in an Etag header.
            request.Headers.Add("Etag", site.etag);
            request.ContentType = "application/atom+xml";
            string data = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n";
            data += "<atom:entry xmlns:atom=\"http://www.w3.org/2005/Atom\" xmlns:wt=\"http://schemas.google.com/webmasters/tools/2007\">\n";
            // SecurityElement.Escape keeps &, <, > and quotes in the title from breaking the XML.
            data += "  <atom:id>" + System.Security.SecurityElement.Escape(site.siteTitle) + "</atom:id>\n";
            data += "  <atom:category scheme='http://schemas.google.com/g/2005#kind' term='http://schemas.google.com/webmasters/tools/2007#site-info'/>\n";
            // Without a method the PUT only reads back the status, which is how
            // testIfSiteIsVerified uses it.
            if (verificationMethod != null)
                data += "  <wt:verification-method type=\"" + verificationMethod + "\" in-use=\"true\"/>\n";
            data += "</atom:entry>";
            // Verified only when the reply contains that exact element text. Any other reply gives
            // false, while an error status throws from getResponseString.
            return getResponseString(request, data, null).Contains("<wt:verified>true</wt:verified>");
        }

        /// <summary>
        /// False also when the request fails; the failure is logged.
        /// </summary>
        public static bool testIfSiteIsVerified(Settings appSettings, SiteClass site)
        {
            try
            {
                return putSiteInfo(appSettings, site, null);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error testing verification of site " + site.siteTitle);
                return false;
            }
        }

        /// <summary>
        /// Sets site.isVerified from the reply. True means the request went through.
        /// </summary>
        public static bool verifyHTML(Settings appSettings, SiteClass site)
        {
            // Exceptions from the PUT are not caught here; they reach the caller and leave
            // site.isVerified as it was.
            site.isVerified = putSiteInfo(appSettings, site, SiteClass.VerificationMethodStruct.html.name);
            return true;
        }

        public static bool verifyMetatag(Settings appSettings, SiteClass site)
        {
            // Same as verifyHTML, but asks for the metatag method.
            site.isVerified = putSiteInfo(appSettings, site, SiteClass.VerificationMethodStruct.metatag.name);
            return true;
        }
        #endregion Site verification

        #region Messages
        /// <summary>
        /// An empty list when the messages can't be read; the failure is logged.
        /// </summary>
        public static MessagesClass getMessagesUsingAPI(Settings appSettings)
        {
            MessagesClass messages = new MessagesClass();
            try
            {
                // Kept for readMessageUsingAPI, which sends updates through this client; each read
                // replaces it.
                messagesRequest = getWebmasterToolsRequest(appSettings);
                foreach (Messages entry in messagesRequest.GetMessages().Entries)
                {
                    // The date is kept as ToString text in the current culture.
                    MessagesClass.MessageStruct message = new MessagesClass.MessageStruct(entry.Date.ToString(), entry.Subject, entry.Body, entry.Read, entry.Id);
                    // The service entry is kept with the struct because marking read and deleting
                    // both need it.
                    message.message = entry;
                    messages.messages.Add(message);
                }
            }
            catch (Exception ex)
            {
                // Messages added before a failure stay in the returned list.
                LogFile.writeLogFile(ex, "Error reading messages");
            }
            return messages;
        }

        /// <summary>
        /// Marks the message read on the service. On failure the message comes back unchanged.
        /// </summary>
        public static MessagesClass.MessageStruct readMessageUsingAPI(MessagesClass.MessageStruct message)
        {
            try
            {
                // Read is set on the entry before Update, so after a failed update the entry keeps
                // Read true while message.read keeps its old value. If no messages were read yet,
                // messagesRequest is null; that failure is caught and logged.
                message.message.Read = true;
                Messages entry = messagesRequest.Update(message.message);
                // message.read takes what the service returned, not the true that was asked for.
                message.read = entry.Read;
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error marking message " + message.subject + " as read");
            }
            return message;
        }

        public static bool deleteMessageUsingAPI(Settings appSettings, MessagesClass.MessageStruct message)
        {
            try
            {
                // A new client is built for the delete, and the entry's EditUri names what to
                // delete.
                getWebmasterToolsRequest(appSettings).Delete(new Uri(message.message.EditUri), null);
                return true;
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error deleting message " + message.subject);
                return false;
            }
        }
        #endregion Messages

        #region Site ranks
        /// <summary>
        /// Reads four bytes from index as a little-endian number: bytes 1, 2, 0, 0 give 1 + 2·256 =
        /// 513.
        /// </summary>
        private static uint getUInt(byte[] data, int index)
        {
            return (uint)(data[index] + (data[index + 1] << 8) + (data[index + 2] << 16) + (data[index + 3] << 24));
        }

        /// <summary>
        /// The uint arithmetic wraps modulo 2^32. Every shift and its order is part of the
        /// checksum, so any change alters every result.
        /// </summary>
        private static void mix(ref uint a, ref uint b, ref uint c)
        {
            a -= b; a -= c; a ^= c >> 13;
            b -= c; b -= a; b ^= a << 8;
            c -= a; c -= b; c ^= b >> 13;
            a -= b; a -= c; a ^= c >> 12;
            b -= c; b -= a; b ^= a << 16;
            c -= a; c -= b; c ^= b >> 5;
            a -= b; a -= c; a ^= c >> 3;
            b -= c; b -= a; b ^= a << 10;
            c -= a; c -= b; c ^= b >> 15;
        }

        /// <summary>
        /// The toolbar checksum of "info:" + site: "6" followed by the Jenkins hash of the text.
        /// </summary>
        public static string getCheckSum(string site)
        {
            // Encoding.ASCII turns each non-ASCII character into '?' before hashing.
            byte[] url = Encoding.ASCII.GetBytes("info:" + site);
            // The three seeds are part of the checksum; changing them changes every result.
            uint a = 0x9E3779B9, b = 0x9E3779B9, c = 0xE6359A60;
            int k = 0;
            // Whole 12-byte blocks are mixed in first. "info:example.com" is 16 bytes: one block
            // covers bytes 0 to 11, and k ends at 12.
            for (; url.Length - k >= 12; k += 12)
            {
                a += getUInt(url, k);
                b += getUInt(url, k + 4);
                c += getUInt(url, k + 8);
                mix(ref a, ref b, ref c);
            }
            // The low byte of c holds the length; the last bytes fill a, b and the rest of c.
            c += (uint)url.Length;
            // In that example the four bytes left over are p 0 to 3 and all go into a. A tail byte
            // at p 8 lands at shift 8 in c, above the length byte.
            for (int i = k; i < url.Length; i++)
            {
                int p = i - k;
                if (p < 4) a += (uint)url[i] << (8 * p);
                else if (p < 8) b += (uint)url[i] << (8 * (p - 4));
                else c += (uint)url[i] << (8 * (p - 7));
            }
            mix(ref a, ref b, ref c);
            return "6" + c;
        }

        /// <summary>
        /// The delta, increase and decrease are taken against previousRank when it had a rank.
        /// </summary>
        public static SiteClass.SiteRank getGooglePR(string siteTitle, SiteClass.SiteRank previousRank, Settings appSettings)
        {
            rankRQ.begin();
            // The checksum must be of the same siteTitle that goes in q.
            string res = getResponseString(createHttpWebRequest("http://toolbarqueries.google.com/tbr?client=navclient-auto&ch=" + getCheckSum(siteTitle) + "&features=Rank&q=info:" + siteTitle, appSettings, null), null, rankRQ);
            // The reply is "Rank_1:1:<PR>"; no number means no rank.
            int rank;
            // For "Rank_1:1:4\n", the last piece after ':' is "4\n", which is cut at \n to 4. A
            // reply with no number, an empty one included, gives a SiteRank with no rank.
            if (!int.TryParse(res.Split(':')[res.Split(':').Length - 1].Split('\n')[0], out rank))
                return new SiteClass.SiteRank(0, 0, false, SiteClass.SiteRank.RankTypes.GooglePageRank, false, false);
            // Example: previous 3, now 4 gives delta 1, marked as an increase. Without a previous
            // rank, delta is 0 and neither flag is set.
            long delta = previousRank.hasRank ? rank - previousRank.rank : 0;
            return new SiteClass.SiteRank(rank, delta, true, SiteClass.SiteRank.RankTypes.GooglePageRank, delta > 0, delta < 0);
        }

        public static SiteClass.SiteRank getAlexaRank(string siteTitle, Settings appSettings)
        {
            rankRQ.begin();
            // siteTitle is inserted into the query unencoded.
            string res = getResponseString(createHttpWebRequest("http://data.alexa.com/data?cli=10&url=" + siteTitle, appSettings, null), null, rankRQ);
            XmlReader reader = XmlReader.Create(new StringReader(res));
            if (!xmlHelp.readNextStringElement(reader, "POPULARITY"))
                return new SiteClass.SiteRank(0, 0, false, SiteClass.SiteRank.RankTypes.AlexaRank, false, false);
            // A missing TEXT attribute gives 0, since Convert.ToInt32 of null is 0; a non-numeric
            // one throws FormatException.
            long rank = Convert.ToInt32(reader.GetAttribute("TEXT"));
            long delta = 0;
            // The DELTA of a later RANK element, if there is one, is the change: -120 sets the
            // decrease flag.
            if (xmlHelp.readNextStringElement(reader, "RANK"))
                delta = Convert.ToInt32(reader.GetAttribute("DELTA"));
            return new SiteClass.SiteRank(rank, delta, true, SiteClass.SiteRank.RankTypes.AlexaRank, delta > 0, delta < 0);
        }

        public static SiteClass.SiteRank getCompeteRank(string siteTitle, Settings appSettings)
        {
            rankRQ.begin();
            string res = getResponseString(createHttpWebRequest("http://siteanalytics.compete.com/" + SiteClass.getSimpleSiteTitleWithoutWWW(siteTitle) + "/?metric=rank", appSettings, null), null, rankRQ);
            string heading = "<h3>Rank <span class=\"note\">(by UVs)</span></h3>";
            // The rank is the first h4 after the heading, e.g. "#1,234".
            long rank = 0;
            // With the heading present, piece 1 is the text after it, and splitting that on <h4>
            // and </h4> makes piece 1 the first h4's text. Without the heading there is one piece,
            // and the method returns no rank.
            string[] h4 = res.Split(new string[] { heading }, StringSplitOptions.None);
            if (h4.Length > 1)
            {
                res = h4[1];
                h4 = res.Split(new string[] { "<h4>", "</h4>" }, StringSplitOptions.None);
            }
            // "#1,234" becomes 1234 once # and the commas are dropped.
            if (h4.Length < 2 || !long.TryParse(h4[1].Trim().Replace("#", "").Replace(",", ""), out rank))
                return new SiteClass.SiteRank(0, 0, false, SiteClass.SiteRank.RankTypes.CompeteRank, false, false);
            // The month-to-month move is optional: a positive or a negative span in the m2m item.
            long move = 0;
            if (res.Contains("<li class=\"m2m\">"))
            {
                // res is the text after the heading; piece 1 of this split is taken as the m2m
                // item's content.
                res = res.Split(new string[] { "<li class=\"m2m\">", "</li>" }, StringSplitOptions.None)[1];
                string[] positive = res.Split(new string[] { "<span class=\"delta-positive move\">" }, StringSplitOptions.None);
                string[] negative = res.Split(new string[] { "<span class=\"delta-negative move\">" }, StringSplitOptions.None);
                // Example: a positive span holding " 1,500 " gives 1500, and the same number in
                // the negative span gives -1500. A move that doesn't parse stays 0.
                if (positive.Length > 1)
                    long.TryParse(positive[1].Split(new string[] { "</span>" }, StringSplitOptions.None)[0].Trim().Replace(",", ""), out move);
                else if (negative.Length > 1 && long.TryParse(negative[1].Split(new string[] { "</span>" }, StringSplitOptions.None)[0].Trim().Replace(",", ""), out move))
                    move = -move;
            }
            return new SiteClass.SiteRank(rank, move, true, SiteClass.SiteRank.RankTypes.CompeteRank, move > 0, move < 0);
        }

        public static void stopGetRankRQ()
        {
            rankRQ.stop();
        }
        #endregion Site ranks

        #region Search engines
        /// <summary>
        /// The results of one search page: the text after each result marker. Bold tags are removed
        /// after HTML decoding when decode is set.
        /// </summary>
        private static string[] getSearchResults(string page, string marker, bool decode)
        {
            // Because tags are removed after decoding, tags written as &lt;b&gt; in the source are
            // removed too.
            if (decode)
                page = HttpUtility.HtmlDecode(page).Replace("<b>", "").Replace("</b>", "");
            // Split always gives at least one piece: three markers give four pieces and three
            // results, and no marker gives an empty array.
            string[] pieces = page.Split(new string[] { marker }, StringSplitOptions.None);
            // Piece 0 is the page before the first result.
            string[] results = new string[pieces.Length - 1];
            Array.Copy(pieces, 1, results, 0, results.Length);
            return results;
        }

        /// <summary>
        /// The site's rank for the keyword: the count request gives the results per page, then the
        /// pages are read until the site is found or Settings.maxWatchedKeywordPosition is passed.
        /// pageUrl is followed by the 0-based offset of the page's first result plus firstOffset, or by
        /// the 1-based page number when firstOffset is -1.
        /// </summary>
        private static int getKeywordPosition(Settings appSettings, string countUrl, string countAfter, string pageUrl, int firstOffset, string marker, bool decode, Func<string, bool> isSite, CookieContainer jar, string referer)
        {
            searchEngineRQ.begin();
            try
            {
                // Read once for the whole search.
                int maxPosition = appSettings.maxWatchedKeywordPosition;
                HttpWebRequest request = createHttpWebRequest(countUrl, appSettings, jar);
                request.Referer = referer;
                string page = getResponseString(request, null, searchEngineRQ);
                // The count page is cut after the first countAfter text, so only markers past it
                // are counted; a page without that text is an error.
                if (countAfter != null)
                {
                    if (!page.Contains(countAfter))
                        throw new Exception("No Search Results List found in page source");
                    page = page.Split(new string[] { countAfter }, StringSplitOptions.None)[1];
                }
                // The count page only sets the page size. Its results are not checked for the
                // site, and the pages below start again from offset 0.
                int count = getSearchResults(page, marker, decode).Length;

                // Example with count 10 and maxPosition 50: offsets are 0, 10, 20, 30, 40. With
                // firstOffset 0 the address ends in 0, 10, …; with 1 it ends in 1, 11, …; with -1
                // it ends in page numbers 1 to 5. A count of 0 skips the loop.
                for (int offset = 0; count > 0 && offset < maxPosition; offset += count)
                {
                    // Called before every page request, the first one included.
                    appSettings.safeToInterruptSleepBetweenRequests();
                    request = createHttpWebRequest(pageUrl + (firstOffset < 0 ? offset / count + 1 : offset + firstOffset), appSettings, jar);
                    request.Referer = referer;
                    string[] results = getSearchResults(getResponseString(request, null, searchEngineRQ), marker, decode);
                    // A match at index 3 on the page at offset 20 is position 24. A position past
                    // maxPosition, such as 28 with a maximum of 25, is reported as
                    // greaterThenMaxSearched.
                    for (int i = 0; i < results.Length; i++)
                        if (isSite(results[i]))
                            return offset + i + 1 <= maxPosition ? offset + i + 1 : (int)KeywordsWatcherClass.positionValues.greaterThenMaxSearched;
                    // A page with fewer results is the last one.
                    if (results.Length < count)
                        break;
                }
                // Reached when the pages up to maxPosition, or up to a short last page, held no
                // match.
                return (int)KeywordsWatcherClass.positionValues.greaterThenMaxSearched;
            }
            catch (Exception ex)
            {
                // A stopped search keeps the old position and shows no error; other failures are
                // logged and give errorPositionValue.
                if (isStopped(ex))
                    return (int)KeywordsWatcherClass.positionValues.keepOldPositionValue;
                LogFile.writeLogFile(ex, "Error getting keyword position from " + countUrl);
                return (int)KeywordsWatcherClass.positionValues.errorPositionValue;
            }
        }

        public static int getGoogleKeywordPosition(Settings appSettings, string keyword, string siteTitle)
        {
            // EscapeDataString encodes spaces as %20 and encodes reserved characters, so the
            // keyword fits in the query.
            string word = Uri.EscapeDataString(keyword);
            return getKeywordPosition(appSettings, "https://www.google.com/search?q=" + word, "<ol>",
                "http://www.google.com/search?q=" + word + "&btnG=Search&start=", 0,
                "<li class=\"g\"><h3 class=\"r\"><a href=\"/url?q=", false,
                r => r.StartsWith(SiteClass.getFullSiteTitleWithoutWWW(siteTitle)) || r.StartsWith(SiteClass.getFullSiteTitleWithWWW(siteTitle)),
                new CookieContainer(), null);
        }

        public static int getYahooKeywordPosition(Settings appSettings, string keyword, string siteTitle)
        {
            // Yahoo pages use b= with 1-based offsets. The text after each url span, up to the
            // first "</span>" or "/", is compared with the host.
            string word = Uri.EscapeDataString(keyword);
            return getKeywordPosition(appSettings, "http://search.yahoo.com/search?p=" + word + "&ei=UTF-8", null,
                "http://search.yahoo.com/search?p=" + word + "&ei=UTF-8&pstart=1&b=", 1,
                "<span class=url>", true,
                r => isSimpleSiteTitle(r.Split(new string[] { "</span>", "/" }, StringSplitOptions.RemoveEmptyEntries), siteTitle),
                new CookieContainer(), null);
        }

        public static int getBingKeywordPosition(Settings appSettings, string keyword, string siteTitle)
        {
            string word = Uri.EscapeDataString(keyword);
            // The jar is shared by the count and page requests, so these cookies, and any set by
            // the replies, go with every request.
            CookieContainer jar = new CookieContainer();
            // The market cookies fix the language and region of the result page.
            jar.Add(new Cookie("_FS", "mkt=en-WW&ui=#en-US", "/", ".bing.com"));
            jar.Add(new Cookie("_FP", "mkt=en-WW", "/", ".bing.com"));
            return getKeywordPosition(appSettings, "http://www.bing.com/search?q=" + word, null,
                "http://www.bing.com/search?q=" + word + "&first=", 1,
                "<div class=\"sb_tlst\"><h3><a href=\"", true,
                r => r.StartsWith(SiteClass.getFullSiteTitleWithoutWWW(siteTitle)) || r.StartsWith(SiteClass.getFullSiteTitleWithWWW(siteTitle)),
                jar, null);
        }

        public static int getAOLKeywordPosition(Settings appSettings, string keyword, string siteTitle)
        {
            string word = Uri.EscapeDataString(keyword);
            // AOL's page= takes page numbers (firstOffset -1). The marker spans line breaks, so
            // the result text starts with whitespace before href, and Trim removes it. The aol
            // home page is the Referer of every request.
            return getKeywordPosition(appSettings, "http://search.aol.com/aol/search?q=" + word, null,
                "http://search.aol.com/aol/search?q=" + word + "&page=", -1,
                "<h3 class=\"hac\">\n<a rel=\"f:url\" class=\"find\" target='_blank'\n", true,
                r => r.Trim().StartsWith("href=\"" + SiteClass.getFullSiteTitleWithoutWWW(siteTitle)) || r.Trim().StartsWith("href=\"" + SiteClass.getFullSiteTitleWithWWW(siteTitle)),
                new CookieContainer(), "http://www.aol.com/");
        }

        public static int getAskKeywordPosition(Settings appSettings, string keyword, string siteTitle)
        {
            string word = Uri.EscapeDataString(keyword);
            // Ask uses page=0 for the count page, then page numbers from 1. The host is the text
            // before the first "/".
            return getKeywordPosition(appSettings, "http://www.ask.com/web?q=" + word + "&page=0", null,
                "http://www.ask.com/web?q=" + word + "&page=", -1,
                "class=\"txt3 attrib\">", true,
                r => isSimpleSiteTitle(r.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries), siteTitle),
                new CookieContainer(), null);
        }

        /// <summary>
        /// Whether the first of the pieces is the site's host, with or without www.
        /// </summary>
        private static bool isSimpleSiteTitle(string[] pieces, string siteTitle)
        {
            // An exact string match, so a different case or a port in the host makes it fail.
            return pieces.Length > 0 && (pieces[0] == SiteClass.getSimpleSiteTitleWithoutWWW(siteTitle) || pieces[0] == SiteClass.getSimpleSiteTitleWithWWW(siteTitle));
        }

        public static void stopGetSearchEngineKeywordPositionRQ()
        {
            searchEngineRQ.stop();
        }
        #endregion Search engines

        #region Site monitoring
        /// <summary>
        /// Runs the site's tests (testsCount requests, testsBetweenTime apart, each waiting at most
        /// testTimeout) and sets the monitor's status, response time and status time; every response or
        /// error also goes to writeWebResponses. A stopped run leaves the monitor unchanged.
        /// </summary>
        public static void startSiteMonitor(SiteClass site, getWebResponses writeWebResponses, Settings appSettings)
        {
            // The monitor is changed only at the end, so a stop part-way leaves all its fields as
            // before.
            SiteMonitor monitor = site.site_monitor;
            siteMonitorRQ.begin();
            SiteMonitor.Status status = SiteMonitor.Status.NotTested;
            float responseTime = 0;
            int responses = 0;
            List<string> messages = new List<string>();
            // A testsCount of 0 skips the loop: status stays NotTested and response time 0, while
            // statusAt still gets the current time.
            for (int i = 0; i < monitor.testsCount; i++)
            {
                // The pause comes between tests, never before the first.
                if (i > 0)
                    Settings.safeToInterruptSleep(monitor.testsBetweenTime);
                // testStatus is set on both paths and is never Varies, so once status becomes
                // Varies it stays: Good, Good, Timeout gives Varies.
                SiteMonitor.Status testStatus;
                // site.siteTitle is the test address, and the monitor's own timeout replaces
                // Settings.timeout.
                HttpWebRequest request = createHttpWebRequest(site.siteTitle, appSettings, null);
                request.Timeout = monitor.testTimeout;
                request.ReadWriteTimeout = monitor.testTimeout;
                DateTime start = DateTime.Now;
                try
                {
                    // Registered inside try, so a run already stopped returns through the catch
                    // and leaves the monitor untouched.
                    siteMonitorRQ.set(request);
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        // The whole body is read before the time is taken, so the response time
                        // includes the download.
                        string content = new StreamReader(response.GetResponseStream()).ReadToEnd();
                        // Only answered tests add to the time: 0.4 s and 0.6 s plus one timeout
                        // average to 0.5 s.
                        responseTime += (float)(DateTime.Now - start).TotalSeconds;
                        responses++;
                        testStatus = SiteMonitor.Status.Good;
                        // With content testing on, a missing text marks the test BadContent
                        // although the reply succeeded.
                        if (monitor.useTestContent && !content.Contains(monitor.textForTestContent))
                            testStatus = SiteMonitor.Status.BadContent;
                        messages.Add("Response Code: " + response.StatusCode);
                        // Called inside using, so the handler sees the response before it is
                        // disposed.
                        if (writeWebResponses != null)
                            writeWebResponses(response, null);
                    }
                }
                catch (Exception ex)
                {
                    if (isStopped(ex))
                        return;
                    // Other failures are wrapped so the handler always gets a WebException; a
                    // wrapped one has status UnknownError and counts as Error.
                    WebException webEx = ex as WebException ?? new WebException(ex.Message, ex);
                    // Only a Timeout status counts as Timeout; an error status such as 404 comes
                    // as ProtocolError and counts as Error.
                    testStatus = webEx.Status == WebExceptionStatus.Timeout ? SiteMonitor.Status.Timeout : SiteMonitor.Status.Error;
                    messages.Add(webEx.Message);
                    if (writeWebResponses != null)
                        writeWebResponses(null, webEx);
                    // Closed after the handler has run, freeing the connection.
                    if (webEx.Response != null)
                        webEx.Response.Close();
                }
                // Tests that disagree make the status Varies.
                status = i == 0 || status == testStatus ? testStatus : SiteMonitor.Status.Varies;
            }

            monitor.status = status;
            monitor.responseTime = responses > 0 ? responseTime / responses : 0;
            // SiteMonitor.doEraseHistoryOlder parses exactly this format.
            monitor.statusAt = DateTime.Now.ToString("dd.MM.yyyy HH:mm", new System.Globalization.CultureInfo("en-GB"));
            // The history item copies the final values and joins the per-test messages with "; ".
            if (monitor.keepHistory)
            {
                SiteMonitor.historyItem item = new SiteMonitor.historyItem();
                item.status = monitor.status;
                item.statusAt = monitor.statusAt;
                item.responseTime = monitor.responseTime;
                item.responseMessage = string.Join("; ", messages.ToArray());
                monitor.history.Add(item);
            }
        }

        public static void stopSiteMonitor()
        {
            siteMonitorRQ.stop();
        }
        #endregion Site monitoring

        #region Site links
        /// <summary>
        /// The full address the url redirects to, or null when it does not redirect or can't be reached.
        /// </summary>
        public static string siteRedirectedTo(string url, Settings appSettings)
        {
            try
            {
                HttpWebRequest request = createHttpWebRequest(url, appSettings, null);
                // Redirects are not followed, so the 3xx reply itself is read.
                request.AllowAutoRedirect = false;
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex)
                {
                    // An error status still carries a response whose headers are read. With no
                    // response, as after a DNS failure, the exception goes to the outer catch and
                    // is logged.
                    response = (HttpWebResponse)ex.Response;
                    if (response == null)
                        throw;
                }
                using (response)
                {
                    string location = response.Headers["Location"];
                    // Only a 3xx status with a Location header counts.
                    if ((int)response.StatusCode >= 300 && (int)response.StatusCode < 400 && location != null)
                    {
                        string redirectedTo = new Uri(new Uri(url), location).ToString();
                        if (redirectedTo != url)
                            return redirectedTo;
                    }
                }
            }
            catch (Exception ex)
            {
                // Also catches a malformed url thrown by new Uri.
                LogFile.writeLogFile(ex, "Error checking redirect of " + url);
            }
            return null;
        }

        /// <summary>
        /// Whether the url answers with a 2xx status (redirects followed).
        /// </summary>
        public static bool urlExists(string url, Settings appSettings)
        {
            urlExistsRQ.begin();
            try
            {
                HttpWebRequest request = createHttpWebRequest(url, appSettings, null);
                // The body is read in full and discarded; redirects are followed.
                getResponseString(request, null, urlExistsRQ);
                return true;
            }
            catch
            {
                // Any failure, a stop and an error status included, gives false, and nothing is
                // logged.
                return false;
            }
        }

        public static void stopUrlExistsRQ()
        {
            urlExistsRQ.stop();
        }

        /// <summary>
        /// Reads the page at url and returns the links (a href) in it to the same site that are not yet in
        /// linksFound, adding them to linksFound. count is the number of such links in the page, whether
        /// new or not. A page that fails gives null, with the reason in error and the response, if any,
        /// in rs.
        /// </summary>
        public static List<string> getUrlListForBaseUrl(string url, Settings appSettings, List<string> linksFound, out int count, out HttpWebResponse rs, out string error)
        {
            // The out values are set first, so every return, the failing ones included, leaves
            // them defined.
            count = 0;
            rs = null;
            error = null;
            urlListRQ.begin();
            try
            {
                HttpWebRequest request = createHttpWebRequest(url, appSettings, null);
                // Registered here because the body is read directly rather than through
                // getResponseString. A run already stopped throws into the catch.
                urlListRQ.set(request);
                string content;
                Uri page;
                // rs stays assigned after the using ends, so the caller receives it closed.
                using (rs = (HttpWebResponse)request.GetResponse())
                {
                    content = new StreamReader(rs.GetResponseStream()).ReadToEnd();
                    // ResponseUri is the address after redirects, so relative links resolve
                    // against the final page and must match its host.
                    page = rs.ResponseUri;
                }

                List<string> links = new List<string>();
                List<string> newLinks = new List<string>();
                // The pattern takes each a tag's href value up to the first quote, space or >: <a
                // class="x" href="/about?id=2#top"> gives /about?id=2#top.
                foreach (Match match in Regex.Matches(content, "<a\\s[^>]*?href\\s*=\\s*[\"']?([^\"'\\s>]+)", RegexOptions.IgnoreCase))
                {
                    Uri link;
                    // HtmlDecode turns &amp; into &. Links to another host, including the www or
                    // non-www form of this one, and schemes such as mailto are skipped.
                    if (!Uri.TryCreate(page, HttpUtility.HtmlDecode(match.Groups[1].Value), out link) || link.Host.ToLower() != page.Host.ToLower() || (link.Scheme != Uri.UriSchemeHttp && link.Scheme != Uri.UriSchemeHttps))
                        continue;
                    string address = link.GetLeftPart(UriPartial.Query);
                    // links removes repeats within this page, so count is the number of distinct
                    // same-site addresses in it.
                    if (links.Contains(address))
                        continue;
                    links.Add(address);
                    // linksFound is the caller's list, kept across pages, so each address is
                    // returned as new only once.
                    if (!linksFound.Contains(address))
                    {
                        linksFound.Add(address);
                        newLinks.Add(address);
                    }
                }
                count = links.Count;
                return newLinks;
            }
            catch (Exception ex)
            {
                // An error status leaves its response in rs, closed, so the caller can see what
                // the server answered.
                if (ex is WebException && ((WebException)ex).Response != null)
                {
                    rs = (HttpWebResponse)((WebException)ex).Response;
                    rs.Close();
                }
                // A stop also ends here, with the cancel message in error and null returned.
                error = ex.Message;
                return null;
            }
        }

        public static void stopGetUrlListForBaseUrlRQ()
        {
            urlListRQ.stop();
        }
        #endregion Site links
    }
}
