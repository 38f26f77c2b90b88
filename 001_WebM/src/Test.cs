/*
 * Runs live checks against a webmaster console, its data feeds and several public search and
 * ranking services. Each public test returns a bool: true when the check passes, and false or an
 * exception when it does not. Authenticated calls get a login token from getLoginToken, which
 * getHttpWebRequest or getWebmasterToolsRequest wrap into GData request settings. A new token is
 * fetched on every such call, so one test can log in two or three times. The report tests load an
 * HTML page or RPC reply, cut a security_token out of it, download a CSV with that token and
 * compare the CSV's header row with a fixed column list.
 */
using System;
using System.Net;
using System.IO;
using Google.WebmasterTools;
using Google.GData.Client;

namespace WebM {
    /// <summary>
    /// Has only static methods and no fields, so tests share no state between calls; every
    /// authenticated test takes the account user and password again.
    /// </summary>
    public class Test {
        #region Beginning auth methods
        /// <summary>
        /// Sends a ClientLogin request with the credentials in the query string and an empty body,
        /// reads the whole text reply, and returns the text after the first '=' on its third line.
        /// Example: a reply whose third line is 'Auth=abc' gives 'abc'. Only the text between the
        /// first and second '=' of that line is kept.
        /// </summary>
        private static string getLoginToken(string user, string password) {
            //the GData WebmasterTools client does not have authentication methods (security reasons probably)
            //so we need to get the auth token somehow
            try {
                // User and password are URL-encoded so that characters such as '&', '+' or '='
                // cannot split the query. The service parameter names the service the token is
                // issued for.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://www.google.com/accounts/ClientLogin?accountType=HOSTED_OR_GOOGLE&Email=" + System.Web.HttpUtility.UrlEncode(user) + "&Passwd=" + System.Web.HttpUtility.UrlEncode(password) + "&service=sitemaps&source=test-WebM-1.0");
                request.KeepAlive = true;
                request.ContentType = "application/x-www-form-urlencoded";
                request.Headers.Add("GData-Version", "2");
                request.ContentLength = 0;
                //necessary for obtaining a response

                string responseFromServer;
                // The response and reader are disposed before parsing, so the connection is
                // released even when the parse below throws.
                using (WebResponse res = request.GetResponse())
                using (StreamReader reader = new StreamReader(res.GetResponseStream()))
                    responseFromServer = reader.ReadToEnd();
                // A reply with fewer than three lines, or a third line with no '=', throws
                // IndexOutOfRangeException here or on the next line, and the catch below wraps it.
                string[] responseLines = (responseFromServer).Split("\n".ToCharArray());
                //the token is expected on the third line of the response
                return responseLines[2].Split("=".ToCharArray())[1];
            }
            catch (Exception ex) {
                // The caught exception is kept as InnerException, so callers see HTTP errors and
                // parse errors under one message.
                throw new Exception("GetLoginToken Exception", ex);
            }
        }

        /// <summary>
        /// Builds a raw HttpWebRequest for uri through the GData settings that hold a new token.
        /// The library is asked for a GET and Method is then overwritten, so callers get the PUT,
        /// POST or GET they pass. Each call logs in again.
        /// </summary>
        private static HttpWebRequest getHttpWebRequest(Uri uri, string method, string user, string password) {
            RequestSettings settings = new RequestSettings("WebM", new GDataCredentials(getLoginToken(user, password)));
            // Matches the accountType sent in getLoginToken, so the token and the settings
            // describe the same kind of account.
            settings.Credentials.AccountType = "HOSTED_OR_GOOGLE";
            settings.UseSSL = true;
            // The verb passed here is replaced by the method argument two lines below.
            HttpWebRequest request1 = settings.CreateHttpWebRequest("sitemap", "GET", (Uri)uri);
            // GData protocol version 2 is the version that exposes entry ETags, which
            // testIfSiteIsVerified reads through getSiteEtag.
            request1.Headers.Add("GData-Version", "2");
            request1.Method = method;
            return request1;
        }

        /// <summary>
        /// Wraps a new token in a library WebmasterToolsRequest for typed feed calls such as sites,
        /// messages and sitemaps. Its settings are the same as in getHttpWebRequest.
        /// </summary>
        private static WebmasterToolsRequest getWebmasterToolsRequest(string user, string password) {
            RequestSettings settings = new RequestSettings("WebM", new GDataCredentials(getLoginToken(user, password)));
            settings.Credentials.AccountType = "HOSTED_OR_GOOGLE";
            settings.UseSSL = true;
            WebmasterToolsRequest request = new WebmasterToolsRequest(settings);
            return request;
        }
        #endregion

        #region Site read methods
        private static Sites getSite(string site, string user, string password) {
            try {
                // Each call logs in and reads the feed again. Only the entries returned by
                // GetSites are scanned.
                foreach (Sites itemSites in getWebmasterToolsRequest(user, password).GetSites().Entries) {
                    if (itemSites.Title == site)
                        return itemSites;
                }
                return null;
            }
            catch (Exception ex) {
                // Login and feed failures are wrapped again with the site in the message.
                throw new Exception("GetSite " + site + " Exception", ex);
            }
        }

        /// <summary>
        /// Returns null when no entry's Title equals the site. That null then becomes the If-Match
        /// header value in testIfSiteIsVerified.
        /// </summary>
        private static string getSiteEtag(string site, string user, string password) {
            try {
                // Does the same lookup as getSite but returns the entry's ETag, the version tag
                // that the PUT in testIfSiteIsVerified sends as If-Match.
                foreach (Sites itemSites in getWebmasterToolsRequest(user, password).GetSites().Entries) {
                    if (itemSites.Title == site)
                        return itemSites.ETag;
                }
                return null;
            }
            catch (Exception ex) {
                throw new Exception("GetSiteEtag " + site + " Exception", ex);
            }
        }
        #endregion

        #region Site verification test
        public static bool testIfSiteIsVerified(string site, string user, string password) {
            HttpWebRequest request2 = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/feeds/sites/" + System.Web.HttpUtility.UrlEncode(System.Web.HttpUtility.UrlEncode(site))), "PUT", user, password);
            // If-Match makes the PUT depend on the entry's current ETag. Under HTTP rules a stale
            // tag is refused, and that refusal reaches the caller as a WebException from
            // GetResponse.
            request2.Headers.Add("If-Match", getSiteEtag(site, user, password));
            request2.ContentType = "application/atom+xml";
            string requestData = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n";
            requestData += "<atom:entry xmlns:atom=\"http://www.w3.org/2005/Atom\" xmlns:wt=\"http://schemas.google.com/webmasters/tools/2007\">\n";
            // The entry id is the plain site string, not the encoded form used in the URL.
            requestData += "  <atom:id>" + site + "</atom:id>\n";
            requestData += "  <atom:category scheme='http://schemas.google.com/g/2005#kind' term='http://schemas.google.com/webmasters/tools/2007#site-info'/>\n";
            requestData += "</atom:entry>";
            // The body must be written and the stream closed before GetResponse is called. No
            // ContentLength is set for this request.
            StreamWriter writer = new StreamWriter(request2.GetRequestStream());
            writer.Write(requestData);
            writer.Close();
            // requestData is reused to hold the reply text.
            using (WebResponse res = request2.GetResponse())
            using (StreamReader reader = new StreamReader(res.GetResponseStream()))
                requestData = reader.ReadToEnd();
            // This is a plain substring test, so any other prefix, spacing or case of that element
            // counts as not verified.
            if (requestData.Contains("<wt:verified>true</wt:verified>")) return true;
            return false;
        }
        #endregion

        #region GetMessages test
        /// <summary>
        /// Passes when the messages call returns any non-null object, even one with no entries.
        /// Exceptions from the login or the call are not caught here.
        /// </summary>
        public static bool testGetMessages(string user, string password) {
            if (getWebmasterToolsRequest(user, password).GetMessages() != null) return true;
            return false;
        }
        #endregion

        #region Sitemap tests
        /// <summary>
        /// Calls the console's GWT-RPC sitemaps service the way its web page does and takes a
        /// security_token from the reply. It then downloads the sitemap list CSV with that token
        /// and requires a header of exactly 15 named columns. It returns true or throws; it never
        /// returns false.
        /// </summary>
        public static bool testGetSitemaps(string site, string user, string password) {
            HttpWebRequest request2 = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/gwt/SITEMAPS_READ"), "POST", user, password);
            request2.ContentType = "text/x-gwt-rpc; charset=utf-8";
            request2.Accept = "*/*";
            request2.Referer = "https://www.google.com/webmasters/tools/sitemap-list?hl=en&siteUrl=" + site;
            // The x-gwt headers and the text/x-gwt-rpc content type mark the body as a GWT-RPC
            // call under the module base URL.
            request2.Headers.Add("x-gwt-module-base", "https://www.google.com/webmasters/tools/gwt/");
            request2.Headers.Add("x-gwt-permutation", "C83D7A392707ACA2A9E9F567F083264A");

            // The body is a pipe-delimited GWT-RPC message sent verbatim except for site, which is
            // spliced in as the tenth string of its table. The fixed text around site must keep
            // its exact field layout.
            string strData = "7|0|11|https://www.google.com/webmasters/tools/gwt/|37FE97323D405B2D9C2BE9EFF51878B3|com.google.crawl.wmconsole.fe.feature.gwt.sitemaps.shared.SitemapsService|getDataForMainPage|com.google.crawl.wmconsole.fe.feature.gwt.common.shared.FeatureContext/2156265033|Z|/webmasters/tools|com.google.crawl.wmconsole.fe.feature.gwt.config.FeatureKey/497977451|en|" + site + "|com.google.crawl.wmconsole.fe.base.PermissionLevel/2330262508|1|2|3|4|3|5|6|6|5|7|8|5|9|10|11|5|1|1|";
            // This is a character count. Because StreamWriter writes UTF-8, it equals the byte
            // count only while strData is all ASCII.
            request2.ContentLength = strData.Length;
            // Disposing the writer closes the request stream, which must happen before
            // GetResponse.
            using (StreamWriter writer = new StreamWriter(request2.GetRequestStream())) {
                writer.Write(strData);
                writer.Flush();
            }
            string res;
            using (WebResponse response = request2.GetResponse())
                res = (new StreamReader(response.GetResponseStream())).ReadToEnd();
            // Splitting on the marker gives more than one piece only when 'security_token='
            // occurs. The token is the text after its first occurrence, up to the next double
            // quote. Example: '...security_token=abc"...' gives 'abc'.
            if (res.Split(new string[] { "security_token=" }, StringSplitOptions.None).Length > 1) {
                string securityToken = res.Split(new string[] { "security_token=" }, StringSplitOptions.None)[1];
                securityToken = securityToken.Split('"')[0];
                // The token is put into the query as it was cut, without encoding. Building this
                // request is the third login of the test.
                request2 = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/sitemaps-dl?hl=en&siteUrl=" + site + "&security_token=" + securityToken), "GET", user, password);
                using (WebResponse response = request2.GetResponse())
                    res = (new StreamReader(response.GetResponseStream())).ReadToEnd();
                // Only the first non-empty line, the header, is parsed by
                // requestManager.getColumnsFromCSV. An empty download leaves no element, so
                // indexing [0] throws.
                string[] csvColumns = requestManager.getColumnsFromCSV(res.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);//column names are succesfully extracted
                // The header must match in count, order and exact case. Any difference throws
                // 'Table Format Changed!'.
                if ((csvColumns.Length == 15 &&
                    csvColumns[0] == "Sitemap" &&
                    csvColumns[1] == "Type" &&
                    csvColumns[2] == "Processed" &&
                    csvColumns[3] == "Submitted" &&
                    csvColumns[4] == "Submitted by me" &&
                    csvColumns[5] == "Number of warnings" &&
                    csvColumns[6] == "Number of errors" &&
                    csvColumns[7] == "Submitted Web" &&
                    csvColumns[8] == "Indexed Web" &&
                    csvColumns[9] == "Submitted Images" &&
                    csvColumns[10] == "Indexed Images" &&
                    csvColumns[11] == "Submitted Video" &&
                    csvColumns[12] == "Indexed Video" &&
                    csvColumns[13] == "Submitted News" &&
                    csvColumns[14] == "Indexed News") == false) throw new Exception("Table Format Changed!");
            }
            else throw new Exception("No Security Token found!");
            return true;
        }

        /// <summary>
        /// Builds a WEB sitemap entry whose Id is the sitemap URL and submits it through the
        /// library for the URL-encoded site. Success means the library returned a non-null entry.
        /// </summary>
        public static bool testAddSitemap(string site, string sitemapURL, string user, string password) {
            Sitemap sitemap = new Sitemap();
            WebmasterToolsRequest request = getWebmasterToolsRequest(user, password);
            sitemap.SitemapType = "WEB";
            // The kind category types the Atom entry as a regular sitemap.
            sitemap.Categories.Add(new AtomCategory("http://schemas.google.com/webmasters/tools/2007#sitemap-regular", new AtomUri("http://schemas.google.com/g/2005#kind")));
            sitemap.Id = sitemapURL;
            // The site is encoded once here, while testIfSiteIsVerified encodes it twice when it
            // builds the URL by hand. The returned entry replaces the local one.
            sitemap = request.AddSitemap(System.Web.HttpUtility.UrlEncode(site), sitemap);
            if (sitemap != null) return true;
            return false;
        }

        /// <summary>
        /// Removes a sitemap through the console's GWT-RPC bulk-delete call, sending a one-element
        /// list that holds sitemapURL. Success is a reply that starts with '//OK', in any case.
        /// </summary>
        public static bool testDeleteSitemap(string site, string sitemapURL, string user, string password) {
            HttpWebRequest request2 = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/gwt/SITEMAPS_EDIT"), "POST", user, password);
            request2.Accept = "*/*";
            request2.Headers.Add("x-gwt-module-base", "https://www.google.com/webmasters/tools/gwt/");
            request2.Headers.Add("x-gwt-permutation", "C83D7A392707ACA2A9E9F567F083264A");
            request2.ContentType = "text/x-gwt-rpc; charset=utf-8";
            request2.Referer = "https://www.google.com/webmasters/tools/sitemap-list?hl=en&siteUrl=" + site;
            // Site is the tenth string and sitemapURL the last. The ArrayList and String type
            // names just before sitemapURL describe the one-element list that carries it.
            string strData = "7|0|14|https://www.google.com/webmasters/tools/gwt/|38445C8FA977E52E871413EB27B44BD5|com.google.crawl.wmconsole.fe.feature.gwt.sitemaps.shared.SitemapsActionService|bulkDeleteSitemaps|com.google.crawl.wmconsole.fe.feature.gwt.common.shared.FeatureContext/2156265033|java.util.Collection|/webmasters/tools|com.google.crawl.wmconsole.fe.feature.gwt.config.FeatureKey/497977451|en|" + site + "|com.google.crawl.wmconsole.fe.base.PermissionLevel/2330262508|java.util.ArrayList/4159755760|java.lang.String/2004016611|" + sitemapURL + "|1|2|3|4|2|5|6|5|7|8|5|9|10|11|5|12|1|13|14|";
            // As in testGetSitemaps, the character count is used as the byte length.
            request2.ContentLength = strData.Length;
            using (StreamWriter writer = new StreamWriter(request2.GetRequestStream())) {
                writer.Write(strData);
                writer.Flush();
            }
            string res;
            using (WebResponse response = request2.GetResponse())
                res = (new StreamReader(response.GetResponseStream())).ReadToEnd();
            // ToUpper makes the prefix check case-insensitive. A reply with any other start, such
            // as an error reply, gives false rather than an exception.
            if (res.ToUpper().StartsWith("//OK")) return true;
            return false;
        }

        /// <summary>
        /// Adds a sitemap and then deletes the same one. A false from either step becomes an
        /// exception, so both kinds of failure reach the caller the same way, wrapped as 'Add
        /// Sitemap Error' or 'Delete Sitemap Error'. If the add fails, the delete is never tried.
        /// </summary>
        public static bool testAddDeleteSitemap(string site, string sitemapURL, string user, string password) {
            try {
                if (testAddSitemap(site, sitemapURL, user, password) == false) throw new Exception("FALSE");
            }
            catch (Exception ex) {
                throw new Exception("Add Sitemap Error", ex);
            }
            try {
                if (testDeleteSitemap(site, sitemapURL, user, password) == false) throw new Exception("FALSE");
            }
            catch (Exception ex) {
                throw new Exception("Delete Sitemap Error", ex);
            }
            return true;
        }
        #endregion

        #region Site dimensions tests
        /// <summary>
        /// Loads the top-search-queries page for the date range and finds the CSV download link in
        /// it. It takes that link's security_token, downloads the CSV for the same range and
        /// requires 9 header columns. The dates are put into both URLs as given.
        /// </summary>
        public static bool testGetSearchQueries(string site, string fromYYYYMMDD, string toYYYYMMDD, string user, string password) {
            HttpWebRequest request = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/top-search-queries?hl=en&siteUrl=" + site + "&prop=ALL&region&db=" + fromYYYYMMDD + "&de=" + toYYYYMMDD), "GET", user, password);
            string resString = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
            // HtmlDecode turns entities such as '&amp;' back into characters before the marker
            // search. Backslash-x escapes are not entities, so they are left as they are.
            resString = System.Web.HttpUtility.HtmlDecode(resString);
            if (resString.Split(new string[] { "/webmasters/tools/top-search-queries-dl?hl\\x3den\\x26siteUrl\\x3d" + site + "\\x26security_token\\x3d" }, StringSplitOptions.None).Length > 1) {
                resString = resString.Split(new string[] { "/webmasters/tools/top-search-queries-dl?hl\\x3den\\x26siteUrl\\x3d" + site + "\\x26security_token\\x3d" }, StringSplitOptions.None)[1];
                // The token ends at the next backslash-x escape; the next line then also cuts at a
                // double quote. Each cut keeps the first piece, so whichever delimiter comes first
                // ends the token.
                resString = resString.Split(new string[] { "\\x" }, StringSplitOptions.None)[0];
                resString = resString.Split('"')[0];
                // The download repeats the range, so the CSV covers the same dates as the page.
                request = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/top-search-queries-dl?hl=en" + "&siteUrl=" + site + "&security_token=" + resString + "&prop=ALL&region&db=" + fromYYYYMMDD + "&de=" + toYYYYMMDD), "GET", user, password);
                resString = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
                string[] csvColumns = requestManager.getColumnsFromCSV(resString.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);//column names are succesfully extracted
                // Three columns are all named 'Change' and are told apart only by their positions
                // 2, 4 and 6.
                if ((csvColumns.Length == 9 &&
                    csvColumns[0] == "Query" &&
                    csvColumns[1] == "Impressions" &&
                    csvColumns[2] == "Change" &&
                    csvColumns[3] == "Clicks" &&
                    csvColumns[4] == "Change" &&
                    csvColumns[5] == "CTR" &&
                    csvColumns[6] == "Change" &&
                    csvColumns[7] == "Avg. position" &&
                    csvColumns[8] == "Change") == false) throw new Exception("Table Format Changed!");
            }
            else throw new Exception("No Security Token found!");
            return true;
        }

        /// <summary>
        /// Follows the same page, token and CSV flow as testGetSearchQueries for the external
        /// linking domains report, with no date range. Exactly the three columns below are
        /// required.
        /// </summary>
        public static bool testGetLinks(string site, string user, string password) {
            HttpWebRequest request = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/external-links-domain?hl=en&siteUrl=" + site), "GET", user, password);
            string resString = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
            resString = System.Web.HttpUtility.HtmlDecode(resString);
            if (resString.Split(new string[] { "/webmasters/tools/external-links-domain-dl?hl\\x3den\\x26siteUrl\\x3d" + site + "\\x26security_token\\x3d" }, StringSplitOptions.None).Length > 1) {
                resString = resString.Split(new string[] { "/webmasters/tools/external-links-domain-dl?hl\\x3den\\x26siteUrl\\x3d" + site + "\\x26security_token\\x3d" }, StringSplitOptions.None)[1];
                resString = resString.Split(new string[] { "\\x" }, StringSplitOptions.None)[0];
                resString = resString.Split('"')[0];
                request = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/external-links-domain-dl" + "?hl=en&siteUrl=" + site + "&security_token=" + resString), "GET", user, password);
                resString = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
                string[] csvColumns = requestManager.getColumnsFromCSV(resString.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);//column names are succesfully extracted
                if ((csvColumns.Length == 3 &&
                    csvColumns[0] == "Domains" &&
                    csvColumns[1] == "Links" &&
                    csvColumns[2] == "Linked pages") == false) throw new Exception("Table Format Changed!");
            }
            else throw new Exception("No Security Token found!");
            return true;
        }

        /// <summary>
        /// Follows the same flow, but the marker searched for and the file downloaded are
        /// 'content-words-dl', not 'keywords'. Four columns are required.
        /// </summary>
        public static bool testGetKeywords(string site, string user, string password) {
            HttpWebRequest request = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/keywords?hl=en&siteUrl=" + site), "GET", user, password);
            string resString = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
            resString = System.Web.HttpUtility.HtmlDecode(resString);
            if (resString.Split(new string[] { "/webmasters/tools/content-words-dl?hl\\x3den\\x26siteUrl\\x3d" + site + "\\x26security_token\\x3d" }, StringSplitOptions.None).Length > 1) {
                resString = resString.Split(new string[] { "/webmasters/tools/content-words-dl?hl\\x3den\\x26siteUrl\\x3d" + site + "\\x26security_token\\x3d" }, StringSplitOptions.None)[1];
                resString = resString.Split(new string[] { "\\x" }, StringSplitOptions.None)[0];
                resString = resString.Split('"')[0];
                request = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/content-words-dl" + "?hl=en&siteUrl=" + site + "&security_token=" + resString), "GET", user, password);
                resString = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
                string[] csvColumns = requestManager.getColumnsFromCSV(resString.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);//column names are succesfully extracted
                if ((csvColumns.Length == 4 &&
                    csvColumns[0] == "Keyword" &&
                    csvColumns[1] == "Occurrences" &&
                    csvColumns[2] == "Variants encountered" &&
                    csvColumns[3] == "Top URLs") == false) throw new Exception("Table Format Changed!");
            }
            else throw new Exception("No Security Token found!");
            return true;
        }

        /// <summary>
        /// Follows the same flow for the crawl errors report. The CSV request adds type=0 as a
        /// fixed parameter, and five columns are required.
        /// </summary>
        public static bool testGetCrawlErrors(string site, string user, string password) {
            HttpWebRequest request = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/crawl-errors?hl=en&siteUrl=" + site), "GET", user, password);
            string resString = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
            resString = System.Web.HttpUtility.HtmlDecode(resString);
            if (resString.Split(new string[] { "/webmasters/tools/crawl-errors-dl?hl\\x3den\\x26siteUrl\\x3d" + site + "\\x26security_token\\x3d" }, StringSplitOptions.None).Length > 1) {
                resString = resString.Split(new string[] { "/webmasters/tools/crawl-errors-dl?hl\\x3den\\x26siteUrl\\x3d" + site + "\\x26security_token\\x3d" }, StringSplitOptions.None)[1];
                resString = resString.Split(new string[] { "\\x" }, StringSplitOptions.None)[0];
                resString = resString.Split('"')[0];
                request = getHttpWebRequest(new Uri("https://www.google.com/webmasters/tools/crawl-errors-dl" + "?hl=en&siteUrl=" + site + "&security_token=" + resString + "&type=0"), "GET", user, password);
                resString = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
                string[] csvColumns = requestManager.getColumnsFromCSV(resString.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);//column names are succesfully extracted
                if ((csvColumns.Length == 5 &&
                    csvColumns[0] == "URL" &&
                    csvColumns[1] == "Response Code" &&
                    csvColumns[2] == "News Error" &&
                    csvColumns[3] == "Detected" &&
                    csvColumns[4] == "Category") == false) throw new Exception("Table Format Changed!");
            }
            else throw new Exception("No Security Token found!");
            return true;
        }
        #endregion

        #region Site popularity tests
        /// <summary>
        /// Queries the toolbar rank endpoint, using a checksum of the site from
        /// requestManager.getCheckSum. It takes the text after the last ':' of the reply, up to the
        /// first newline, and parses it as an integer. Example: a reply 'x:y:5\n' gives 5. An empty
        /// reply or non-numeric text throws FormatException. Any call that completes returns true.
        /// </summary>
        public static bool testGetGooglePR(string site) {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://toolbarqueries.google.com/tbr?client=navclient-auto&ch=" + requestManager.getCheckSum(site) + "&features=Rank&q=info:" + site);
            string resString = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
            Int64 googlePR;
            googlePR = Convert.ToInt32(resString.Split(':')[resString.Split(':').Length - 1].Split('\n')[0]);
            return true;
        }
        /// <summary>
        /// Reads the XML reply with xmlHelp.readNextStringElement on one reader. It returns false
        /// when no POPULARITY element is found and throws when POPULARITY is present but no RANK
        /// element follows. Otherwise it returns true once the TEXT and DELTA attributes have been
        /// converted.
        /// </summary>
        public static bool testGetAlexaRank(string site) {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://data.alexa.com/data?cli=10&url=" + site);
            using (WebResponse response = request.GetResponse())
            using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(response.GetResponseStream())) {
                if (xmlHelp.readNextStringElement(xmlReader, "POPULARITY")) {
                    // A missing TEXT attribute is null, which Convert.ToInt32 turns into 0 instead
                    // of throwing. Non-numeric text throws FormatException. DELTA on RANK follows
                    // the same rule.
                    long globalRank = Convert.ToInt32(xmlReader.GetAttribute("TEXT"));
                    if (xmlHelp.readNextStringElement(xmlReader, "RANK")) {
                        Int64 delta = Convert.ToInt32(xmlReader.GetAttribute("DELTA"));
                    }
                    else throw new Exception("Rank information was not found in XML response");
                }
                else return false;
                return true;
            }
        }
        /// <summary>
        /// Scrapes the rank page for the site name that SiteClass.getSimpleSiteTitleWithoutWWW
        /// gives. It returns false when the rank heading is missing or when the number in the first
        /// h4 after it fails to parse. A missing or unreadable delta block still returns true.
        /// </summary>
        public static bool testGetCompeteRank(string site) {
            int rank, globalRankMove;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://siteanalytics.compete.com/" + SiteClass.getSimpleSiteTitleWithoutWWW(site) + "/?metric=rank");
            string requestData = (new StreamReader(request.GetResponse().GetResponseStream())).ReadToEnd();
            if (requestData.Contains("<h3>Rank <span class=\"note\">(by UVs)</span></h3>")) {
                // Keeps the text after the first rank heading, so the later searches look only
                // there.
                requestData = requestData.Split(new string[] { "<h3>Rank <span class=\"note\">(by UVs)</span></h3>" }, StringSplitOptions.None)[1];
                if (requestData.Contains("<h4>")) {
                    // Splitting on both '<h4>' and '</h4>' makes piece 1 the text inside the first
                    // h4. Example: ' #1,234 ' becomes '1,234' after Trim and '#' removal, then
                    // 1234 after ',' removal.
                    try { rank = Convert.ToInt32(requestData.Split(new string[] { "<h4>", "</h4>" }, StringSplitOptions.None)[1].Trim().Replace("#", "").Replace(",", "")); }
                    catch { return false; }
                }
                // Narrows the text to what lies between the first m2m list item tag and the next
                // '</li>'.
                if (requestData.Contains("<li class=\"m2m\">")) {
                    //uv
                    requestData = requestData.Split(new string[] { "<li class=\"m2m\">", "</li>" }, StringSplitOptions.None)[1];
                    // The positive-delta span is read first. If that fails, the negative-delta
                    // span is read and negated. If both fail, the move is ignored.
                    try {
                        //pozitiv
                        globalRankMove = Convert.ToInt32(requestData.Split(new string[] { "<span class=\"delta-positive move\">" }, StringSplitOptions.None)[1].Split(new string[] { "</span>" }, StringSplitOptions.None)[0].Trim().Replace(",", ""));
                    }
                    catch {
                        // Control comes here when the positive span is missing
                        // (IndexOutOfRangeException) or its text is not a number
                        // (FormatException). Example: a negative span holding ' 12 ' gives -12.
                        try {
                            //negativ
                            globalRankMove = -1 * Convert.ToInt32(requestData.Split(new string[] { "<span class=\"delta-negative move\">" }, StringSplitOptions.None)[1].Split(new string[] { "</span>" }, StringSplitOptions.None)[0].Trim().Replace(",", ""));
                        }
                        catch {
                            //nemiscat
                        }
                    }
                }
                // Reached whether or not an h4 or a delta block was found.
                return true;
            }
            else return false;
        }
        #endregion

        #region Search Engine Ranking Tests
        #region Google Ranking
        /// <summary>
        /// Runs one search for word and returns how many pieces the text after the first
        /// '&lt;ol&gt;' splits into at the result-link marker; callers use this as the page step.
        /// With RemoveEmptyEntries, a section with text before 10 markers gives 11 pieces, and a
        /// section that opens with a marker gives 10. Cookies from this reply are stored in jar for
        /// the caller. Word is inserted unencoded.
        /// </summary>
        private static int getGooglePageNr(string word, CookieContainer jar) {
            try {
                int rez = 0;
                WebResponse response1 = null;
                HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create("https://www.google.com/search?q=" + word);
                request2.CookieContainer = jar;
                using (WebResponse res = response1 = request2.GetResponse()) {
                    string resString = (new StreamReader(res.GetResponseStream())).ReadToEnd();
                    if (resString.Contains("<ol>")) {
                        // Piece 1 is the text after the first '<ol>' up to the second one. If the
                        // page itself starts with '<ol>', RemoveEmptyEntries drops the empty lead,
                        // so piece 1 lies after the second '<ol>'.
                        resString = resString.Split(new string[] { "<ol>" }, StringSplitOptions.RemoveEmptyEntries)[1];
                        string[] rquot = resString.Split(new string[] { "<li class=\"g\"><h3 class=\"r\"><a href=\"/url?q=" }, StringSplitOptions.RemoveEmptyEntries);
                        rez = rquot.Length;
                    }
                    else throw new Exception("Get Google Page Nr Error" + Environment.NewLine + "No Search Results List found in page source");
                }
                return rez;
            }
            catch (Exception ex) {
                throw new Exception("Get Google Page Nr Error", ex);
            }
        }
        /// <summary>
        /// Pages through results with start=position, a 0-based offset, stepping by the count from
        /// getGooglePageNr. Returns true when the first result link that starts with the site's
        /// full URL (with or without www) is at position+i ≤ maxPosition. Example: step 11,
        /// position 11, i=3 gives 14, which passes for maxPosition 20.
        /// </summary>
        public static bool getGoogleKeywordPosition(string site, string keyword, int maxPosition) {
            int position = 0;
            CookieContainer jar2 = new CookieContainer();
            int pgnr = getGooglePageNr(keyword, jar2);
            WebResponse response = null;
            do {
                // Waits 10 ms before each page request.
                System.Threading.Thread.Sleep(10);
                HttpWebRequest request3 = (HttpWebRequest)WebRequest.Create("http://www.google.com/search?q=" + keyword + "&btnG=Search&start=" + position);
                request3.CookieContainer = jar2;
                response = request3.GetResponse();
                string resString = (new StreamReader(response.GetResponseStream())).ReadToEnd();
                response.Close();
                // Checks the whole page cheaply before splitting; the per-result StartsWith test
                // below decides the match.
                if (resString.Contains(SiteClass.getFullSiteTitleWithoutWWW(site)) || resString.Contains(SiteClass.getFullSiteTitleWithWWW(site))) {
                    string[] rquot = resString.Split(new string[] { "<li class=\"g\"><h3 class=\"r\"><a href=\"/url?q=" }, StringSplitOptions.RemoveEmptyEntries);
                    // i starts at 1 because piece 0 is normally the text before the first result
                    // marker.
                    for (int i = 1; i < rquot.Length; i++) {
                        if (rquot[i].StartsWith(SiteClass.getFullSiteTitleWithoutWWW(site)) || rquot[i].StartsWith(SiteClass.getFullSiteTitleWithWWW(site))) {
                            //found It Position
                            if (position + i <= maxPosition) return true;
                            // The first matching result decides. A match past maxPosition ends the
                            // search with false instead of looking further.
                            return false;
                        }
                    }
                }
                //move to next search results page
                position = position + pgnr;
            } while (position < maxPosition);
            return false;
        }
        #endregion

        #region Yahoo Ranking
        /// <summary>
        /// Runs one search and counts the pieces of the whole decoded page split at the display-URL
        /// span, with bold tags removed first. The caller uses this count as its page step.
        /// </summary>
        private static int getYahooPageNr(string word, CookieContainer jar) {
            try {
                int rez = 0;
                WebResponse response1 = null;
                HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create("http://search.yahoo.com/search?p=" + word + "&ei=UTF-8");
                request2.CookieContainer = jar;
                using (WebResponse res = response1 = request2.GetResponse()) {
                    string resString = (new StreamReader(res.GetResponseStream())).ReadToEnd();
                    resString = System.Web.HttpUtility.HtmlDecode(resString).Replace("<b>", "").Replace("</b>", "");
                    string[] restrans = resString.Split(new string[] { "<span class=url>" }, StringSplitOptions.RemoveEmptyEntries);
                    rez = restrans.Length;
                }
                return rez;
            }
            catch (Exception ex) {
                throw new Exception("Get Yahoo Page Nr Error", ex);
            }
        }
        /// <summary>
        /// Here positions are 1-based (b=1 is the first result), so the rank is position+i-1.
        /// Example: with step 11 the second page starts at b=12, and i=2 gives rank 13. A result
        /// matches when the text before its first '/' or '&lt;/span&gt;' equals one of the two
        /// SiteClass forms of the site.
        /// </summary>
        public static bool getYahooKeywordPosition(string site, string keyword, int maxPosition) {
            int position = 1;
            WebResponse response = null;
            CookieContainer jar2 = new CookieContainer();
            int pgnr = getYahooPageNr(keyword, jar2);
            do {
                System.Threading.Thread.Sleep(10);
                HttpWebRequest request3 = (HttpWebRequest)WebRequest.Create("http://search.yahoo.com/search?p=" + keyword + "&ei=UTF-8&pstart=1&b=" + position);
                request3.CookieContainer = jar2;
                response = request3.GetResponse();
                string resString = (new StreamReader(response.GetResponseStream())).ReadToEnd();
                response.Close();
                // The quick check runs on the raw page; the decoded text with bold tags removed is
                // used only for the per-result match.
                if (resString.Contains(SiteClass.getSimpleSiteTitleWithoutWWW(site)) || resString.Contains(SiteClass.getSimpleSiteTitleWithWWW(site))) {
                    // Removing the bold tags lets a highlighted URL compare equal to the plain
                    // name.
                    resString = System.Web.HttpUtility.HtmlDecode(resString).Replace("<b>", "").Replace("</b>", "");
                    string[] restrans = resString.Split(new string[] { "<span class=url>" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i < restrans.Length; i++) {
                        string opHref = restrans[i].Split(new string[] { "</span>", "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        if (opHref == SiteClass.getSimpleSiteTitleWithoutWWW(site) || opHref == SiteClass.getSimpleSiteTitleWithWWW(site)) {
                            //found It Position
                            if (position + i - 1 <= maxPosition) return true;
                            return false;
                        }
                    }
                }
                //move to next search results page
                position = position + pgnr;
            } while (position < maxPosition);
            return false;
        }
        #endregion

        #region Bing Ranking
        /// <summary>
        /// Adds two market cookies to jar before the search. getBingKeywordPosition adds the same
        /// two cookies before it calls this method.
        /// </summary>
        private static int getBingPageNr(string word, CookieContainer jar) {
            try {
                int rez = 0;
                jar.Add(new Cookie("_FS", "mkt=en-WW&ui=#en-US", "/", ".bing.com"));
                jar.Add(new Cookie("_FP", "mkt=en-WW", "/", ".bing.com"));
                WebResponse response1 = null;
                HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create("http://www.bing.com/search?q=" + word);
                request2.CookieContainer = jar;
                using (WebResponse res = response1 = request2.GetResponse()) {
                    string resString = (new StreamReader(res.GetResponseStream())).ReadToEnd();
                    resString = System.Web.HttpUtility.HtmlDecode(resString).Replace("<b>", "").Replace("</b>", "");
                    string[] restrans = resString.Split(new string[] { "<div class=\"sb_tlst\"><h3><a href=\"" }, StringSplitOptions.RemoveEmptyEntries);
                    rez = restrans.Length;
                }
                return rez;
            }
            catch (Exception ex) {
                throw new Exception("Get Bing Page Nr Error", ex);
            }
        }
        public static bool getBingKeywordPosition(string site, string keyword, int maxPosition) {
            int position = 1;
            CookieContainer jar = new CookieContainer();
            jar.Add(new Cookie("_FS", "mkt=en-WW&ui=#en-US", "/", ".bing.com"));
            jar.Add(new Cookie("_FP", "mkt=en-WW", "/", ".bing.com"));
            int pgnr = getBingPageNr(keyword, jar);
            WebResponse response = null;
            do {
                System.Threading.Thread.Sleep(10);
                HttpWebRequest request3 = (HttpWebRequest)WebRequest.Create("http://www.bing.com/search?q=" + keyword + "&first=" + position);
                request3.CookieContainer = jar;
                response = request3.GetResponse();
                string resString = (new StreamReader(response.GetResponseStream())).ReadToEnd();
                response.Close();
                if (resString.Contains(SiteClass.getFullSiteTitleWithoutWWW(site)) || resString.Contains(SiteClass.getFullSiteTitleWithWWW(site))) {
                    resString = System.Web.HttpUtility.HtmlDecode(resString).Replace("<b>", "").Replace("</b>", "");
                    string[] restrans = resString.Split(new string[] { "<div class=\"sb_tlst\"><h3><a href=\"" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i < restrans.Length; i++)
                        if (restrans[i].StartsWith(SiteClass.getFullSiteTitleWithoutWWW(site)) || restrans[i].StartsWith(SiteClass.getFullSiteTitleWithWWW(site))) {
                            //found It Position
                            if (position + i - 1 <= maxPosition) return true;
                            return false;
                        }
                }
                //move to next search results page
                position = position + pgnr;
            } while (position < maxPosition);
            return false;
        }
        #endregion

        #region AOL
        /// <summary>
        /// Sends a referer header and counts the pieces of the decoded page split at the result
        /// heading marker. The marker includes literal newlines, so any change in the page's
        /// spacing changes the count.
        /// </summary>
        private static int getAOLPageNr(string word, CookieContainer jar) {
            try {
                int rez = 0;
                WebResponse response1 = null;
                HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create("http://search.aol.com/aol/search?q=" + word);
                request2.CookieContainer = jar;
                request2.Referer = "http://www.aol.com/";
                using (WebResponse res = response1 = request2.GetResponse()) {
                    string resString = (new StreamReader(res.GetResponseStream())).ReadToEnd();
                    resString = System.Web.HttpUtility.HtmlDecode(resString).Replace("<b>", "").Replace("</b>", "");
                    string[] restrans = resString.Split(new string[] { "<h3 class=\"hac\">\n<a rel=\"f:url\" class=\"find\" target='_blank'\n" }, StringSplitOptions.RemoveEmptyEntries);
                    rez = restrans.Length;
                }
                return rez;
            }
            catch (Exception ex) {
                throw new Exception("Get AOL Page Nr Error", ex);
            }
        }
        /// <summary>
        /// Here position is a page number (page=1, 2, ...) that grows by one, so the rank is
        /// (position-1)*pgnr+i. Example: page 3 with a step of 11 and i=2 gives 24. The loop
        /// compares the page number with maxPosition, so at most maxPosition-1 pages are read when
        /// the site is not found.
        /// </summary>
        public static bool getAOLKeywordPosition(string site, string keyword, int maxPosition) {
            int position = 1;
            CookieContainer jar = new CookieContainer();
            int pgnr = getAOLPageNr(keyword, jar);
            WebResponse response = null;
            do {
                System.Threading.Thread.Sleep(10);
                HttpWebRequest request3 = (HttpWebRequest)WebRequest.Create("http://search.aol.com/aol/search?q=" + keyword + "&page=" + position);
                request3.CookieContainer = jar;
                request3.Referer = "http://www.aol.com/";
                response = request3.GetResponse();
                string resString = (new StreamReader(response.GetResponseStream())).ReadToEnd();
                response.Close();
                if (resString.Contains(SiteClass.getFullSiteTitleWithoutWWW(site)) || resString.Contains(SiteClass.getFullSiteTitleWithWWW(site))) {
                    resString = System.Web.HttpUtility.HtmlDecode(resString).Replace("<b>", "").Replace("</b>", "");
                    string[] restrans = resString.Split(new string[] { "<h3 class=\"hac\">\n<a rel=\"f:url\" class=\"find\" target='_blank'\n" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i < restrans.Length; i++)
                        if (restrans[i].Trim().StartsWith("href=\"" + SiteClass.getFullSiteTitleWithoutWWW(site)) || restrans[i].Trim().StartsWith("href=\"" + SiteClass.getFullSiteTitleWithWWW(site))) {
                            //found It Position
                            if ((position - 1) * pgnr + i <= maxPosition) return true;
                            // The first matching result decides, even when its rank is past
                            // maxPosition.
                            return false;
                        }
                }
                //move to next search results page
                position++;
            } while (position < maxPosition);
            return false;
        }
        #endregion

        #region Ask
        /// <summary>
        /// Asks for page=0 to measure the step. Its pieces are split at the attribution class
        /// marker after decoding and removing bold tags.
        /// </summary>
        private static int getAskPageNr(string word, CookieContainer jar) {
            try {
                int rez = 0;
                WebResponse response1 = null;
                HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create("http://www.ask.com/web?q=" + word + "&page=" + 0);
                request2.CookieContainer = jar;
                using (WebResponse res = response1 = request2.GetResponse()) {
                    string resString = (new StreamReader(res.GetResponseStream())).ReadToEnd();
                    resString = System.Web.HttpUtility.HtmlDecode(resString).Replace("<b>", "").Replace("</b>", "");
                    string[] restrans = resString.Split(new string[] { "class=\"txt3 attrib\">" }, StringSplitOptions.RemoveEmptyEntries);
                    rez = restrans.Length;
                }
                return rez;
            }
            catch (Exception ex) {
                throw new Exception("Get Ask Page Nr Error", ex);
            }
        }
        /// <summary>
        /// Uses page numbers like the AOL search and the same rank formula, (position-1)*pgnr+i.
        /// The loop bound is inclusive, so page maxPosition itself is read.
        /// </summary>
        public static bool getAskKeywordPosition(string site, string keyword, int maxPosition) {
            int position = 1;
            CookieContainer jar = new CookieContainer();
            int pgnr = getAskPageNr(keyword, jar);
            WebResponse response = null;
            do {
                System.Threading.Thread.Sleep(10);
                HttpWebRequest request3 = (HttpWebRequest)WebRequest.Create("http://www.ask.com/web?q=" + keyword + "&page=" + position);
                request3.CookieContainer = jar;
                response = request3.GetResponse();
                string resString = (new StreamReader(response.GetResponseStream())).ReadToEnd();
                response.Close();
                if (resString.Contains(SiteClass.getSimpleSiteTitleWithoutWWW(site)) || resString.Contains(SiteClass.getSimpleSiteTitleWithWWW(site))) {
                    resString = System.Web.HttpUtility.HtmlDecode(resString).Replace("<b>", "").Replace("</b>", "");
                    string[] restrans = resString.Split(new string[] { "class=\"txt3 attrib\">" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i < restrans.Length; i++) {
                        string opHref = restrans[i].Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        if (opHref == SiteClass.getSimpleSiteTitleWithoutWWW(site) || opHref == SiteClass.getSimpleSiteTitleWithWWW(site)) {
                            //found It Position
                            if ((position - 1) * pgnr + i <= maxPosition) return true;
                            // A match past maxPosition ends the search with false.
                            return false;
                        }
                    }
                }
                //move to next search results page
                position++;
            } while (position <= maxPosition);
            return false;
        }
        #endregion
        #endregion
    }
}
