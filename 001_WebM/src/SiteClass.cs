/*
 * Holds what the program knows about one site (its Google Webmaster Tools entry, verification
 * data, FTP server, ranks, watched keywords and monitoring state) and keeps the local part of it
 * in one XML file per user and site. Each constructor creates the sub-objects, builds
 * site_localInfoPath from the site title and then calls readSiteInfo. readSiteInfo runs six
 * readers, and each one reopens that file and loads its section only when the stored Title matches
 * siteTitle. writeSiteInfo rewrites the whole file from the current fields, while the three
 * narrower write methods first rebuild the site from disk and swap in a single section. The
 * verify_, refresh and sitemap methods call requestManager inside try blocks that log failures
 * rather than rethrow them.
 */
using System;
using System.Collections.Generic;
using Google.GData.WebmasterTools;
using Google.WebmasterTools;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace WebM
{
    /// <summary>
    /// Most members are public fields that callers read and replace directly. setGoogleSiteInfo can
    /// change siteTitle later, but site_localInfoPath and the six title variants are computed only
    /// in the constructors, so they keep the values derived at construction.
    /// </summary>
    public class SiteClass
    {
        #region Site Info Definitions
        /// <summary>
        /// Site address as it came from Google or the caller. It is the key compared with the
        /// decoded Title in the local file, and the input to every title variant and to
        /// site_localInfoPath.
        /// </summary>
        public string siteTitle;
        /// <summary>
        /// Set from the Google entry by setGoogleSiteInfo or passed to the third constructor; this
        /// class only stores it and forwards it to new instances.
        /// </summary>
        public string etag;
        /// <summary>
        /// Gates the five Webmaster Tools refresh methods. It comes from the entry's Verified text
        /// and is overwritten by testIfVerified.
        /// </summary>
        public bool isVerified;
        /// <summary>
        /// Per-site copies of the static html and metatag descriptors. VerificationMethodStruct is
        /// a struct, so setting .value on these copies never changes the shared static descriptors.
        /// </summary>
        public VerificationMethodStruct site_htmlVMS;
        public VerificationMethodStruct site_metatagVMS;
        /// <summary>
        /// FTP access used to place or edit the verification file. Its server, path, user and
        /// password are what the Server element stores.
        /// </summary>
        public ServerClass site_FTPserver;
        /// <summary>
        /// The sitemaps, search queries, links, keywords and crawl errors start empty, are replaced
        /// only by the refresh methods and are never written to the local file.
        /// </summary>
        public SitemapsClass site_sitemaps;
        public SearchQueriesClass site_searchQueries;
        public LinksClass site_links;
        public KeywordsClass site_keywords;
        public CrawlErrorsClass site_crawlErrors;
        /// <summary>
        /// All three ranks start as placeholders with rank 0 and hasRank false. Only the Google
        /// PageRank is saved to and read from the local file.
        /// </summary>
        public SiteRank site_alexaRank;
        public SiteRank site_googlePRRank;
        public SiteRank site_competeRank;
        /// <summary>
        /// Watched keywords with their per-engine positions, dates and search depths, saved under
        /// the WatchedKeywords element.
        /// </summary>
        public KeywordsWatcherClass site_watchedKeywords;
        /// <summary>
        /// Holds the monitoring settings, last status and history, which are saved in the
        /// Site_Monitoring_Settings, Site_Monitoring_Last_Status and Site_History elements.
        /// </summary>
        public SiteMonitor site_monitor;
        /// <summary>
        /// Every read and write method in this class opens this path, so each constructor sets it
        /// before calling readSiteInfo.
        /// </summary>
        public string site_localInfoPath;
        public string simpleTitle;
        public string fullTitle;
        public string simpleTitleWithWWW;
        public string fullTitleWithWWW;
        public string simpleTitleWithoutWWW;
        public string fullTitleWithoutWWW;
        public bool site_initialized = false;
        /// <summary>
        /// site_localInfoInitialized becomes true when readSiteInfo finishes, whether or not the
        /// file existed. The server, monitor settings and monitor status flags are set at the start
        /// of their readers, so they mean a read was attempted, not that data was loaded.
        /// </summary>
        public bool site_localInfoInitialized = false;
        public bool site_serverInfoInitialized = false;
        public bool site_monitorSettingsInitialized = false;
        public bool site_monitorStatusInitialized = false;

        /// <summary>
        /// Pairs a Google verification method name with a display message and, once known, the
        /// value Google supplied for this site.
        /// </summary>
        public struct VerificationMethodStruct
        {
            public string name, message, value;

            public VerificationMethodStruct(string name, string message)
            {
                this.name = name;
                this.message = message;
                // value starts as null, and canUseHtmlVerificationMethod and
                // canUseMetaTagVerificationMethod treat null as the method being unavailable.
                this.value = null;
            }

            /// <summary>
            /// Matches on name and message only, so a copy whose value has been filled in still
            /// matches the static descriptor it was copied from.
            /// </summary>
            public bool isMethod(VerificationMethodStruct method)
            {
                if (name == method.name && message == method.message)
                    return true;
                return false;
            }

            /// <summary>
            /// Compares only the name, case-sensitively; html.isMethod("htmlpage") is true and
            /// html.isMethod("HtmlPage") is false.
            /// </summary>
            public bool isMethod(string name)
            {
                if (this.name == name)
                    return true;
                return false;
            }

            /// <summary>
            /// These are public static fields, not readonly. Assigning one to an instance field
            /// copies the struct, which lets each site carry its own value.
            /// </summary>
            public static VerificationMethodStruct none = new VerificationMethodStruct("none", "Don't verify");
            public static VerificationMethodStruct html = new VerificationMethodStruct("htmlpage", "HTML page");
            public static VerificationMethodStruct metatag = new VerificationMethodStruct("metatag", "Meta tag");
        }
        #endregion Site Info Definitions

        /// <summary>
        /// Creates the sub-objects, derives the storage path from siteTitle, loads local data and
        /// computes the title variants, in that order. This constructor does not assign siteTitle
        /// itself.
        /// </summary>
        public SiteClass(Settings appSettings)
        {
            // Each constructor body sits in an empty catch, so an exception at any step leaves
            // every later field at its default with no log entry.
            try
            {
                site_htmlVMS = VerificationMethodStruct.html;
                site_metatagVMS = VerificationMethodStruct.metatag;
                site_FTPserver = new ServerClass();
                site_keywords = new KeywordsClass();
                site_sitemaps = new SitemapsClass();
                site_crawlErrors = new CrawlErrorsClass();
                site_searchQueries = new SearchQueriesClass();
                site_links = new LinksClass();
                // Placeholder rank: rank 0, delta 0, hasRank false, no increase or decrease, and
                // dated now by the six-argument SiteRank constructor.
                site_alexaRank = new SiteRank(0, 0, false, SiteRank.RankTypes.AlexaRank, false, false);
                site_competeRank = new SiteRank(0, 0, false, SiteRank.RankTypes.CompeteRank, false, false);
                site_googlePRRank = new SiteRank(0, 0, false, SiteRank.RankTypes.GooglePageRank, false, false);
                site_watchedKeywords = new KeywordsWatcherClass();
                site_monitor = new SiteMonitor(appSettings);
                site_localInfoPath = Application.StartupPath + "\\" + appSettings.user + "\\Sites\\" + getSimpleSiteTitle(siteTitle) + ".xml";
                // Runs after site_localInfoPath is set, because each reader opens that path and
                // loads data only when the stored Title equals siteTitle.
                readSiteInfo(appSettings);
                simpleTitle = getSimpleSiteTitle(siteTitle);
                simpleTitleWithoutWWW = getSimpleSiteTitleWithoutWWW(siteTitle);
                simpleTitleWithWWW = getSimpleSiteTitleWithWWW(siteTitle);
                fullTitle = getFullSiteTitle(siteTitle);
                fullTitleWithoutWWW = getFullSiteTitleWithoutWWW(siteTitle);
                fullTitleWithWWW = getFullSiteTitleWithWWW(siteTitle);
            }
            catch { }
        }
        /// <summary>
        /// Builds a site from a Google Webmaster Tools entry. setGoogleSiteInfo runs first so that
        /// siteTitle is set before readSiteInfo compares it with the stored Title.
        /// </summary>
        public SiteClass(Sites site, Settings appSettings)
        {
            try
            {
                setGoogleSiteInfo(site);
                site_FTPserver = new ServerClass();
                site_keywords = new KeywordsClass();
                site_sitemaps = new SitemapsClass();
                site_crawlErrors = new CrawlErrorsClass();
                site_searchQueries = new SearchQueriesClass();
                site_links = new LinksClass();
                site_alexaRank = new SiteRank(0, 0, false, SiteRank.RankTypes.AlexaRank, false, false);
                site_competeRank = new SiteRank(0, 0, false, SiteRank.RankTypes.CompeteRank, false, false);
                site_googlePRRank = new SiteRank(0, 0, false, SiteRank.RankTypes.GooglePageRank, false, false);
                site_watchedKeywords = new KeywordsWatcherClass();
                site_monitor = new SiteMonitor(appSettings);
                // Uses site.Title, which after setGoogleSiteInfo is the same string as siteTitle.
                site_localInfoPath = Application.StartupPath + "\\" + appSettings.user + "\\Sites\\" + getSimpleSiteTitle(site.Title) + ".xml"; 
                readSiteInfo(appSettings);
                simpleTitle = getSimpleSiteTitle(site.Title);
                simpleTitleWithoutWWW = getSimpleSiteTitleWithoutWWW(site.Title);
                simpleTitleWithWWW = getSimpleSiteTitleWithWWW(site.Title);
                fullTitle = getFullSiteTitle(site.Title);
                fullTitleWithoutWWW = getFullSiteTitleWithoutWWW(site.Title);
                fullTitleWithWWW = getFullSiteTitleWithWWW(site.Title);
            }
            catch { }
        }
        /// <summary>
        /// Builds a site from known values. The three partial write methods use it to load this
        /// site's saved state into a temporary instance.
        /// </summary>
        public SiteClass(string siteTitle, string etag, bool isVerified,
            VerificationMethodStruct htmlpage, VerificationMethodStruct metatag, Settings appSettings)
        {
            try
            {
                this.siteTitle = siteTitle;
                this.etag = etag;
                this.isVerified = isVerified;
                site_htmlVMS = VerificationMethodStruct.html;
                site_metatagVMS = VerificationMethodStruct.metatag;
                // These assignments replace the defaults set just above, so the caller's
                // descriptors, including their value (which may be null), decide what the canUse
                // properties report.
                site_htmlVMS = htmlpage;
                site_metatagVMS = metatag;
                site_FTPserver = new ServerClass();
                site_keywords = new KeywordsClass();
                site_sitemaps = new SitemapsClass();
                site_crawlErrors = new CrawlErrorsClass();
                site_searchQueries = new SearchQueriesClass();
                site_links = new LinksClass();
                site_alexaRank = new SiteRank(0, 0, false, SiteRank.RankTypes.AlexaRank, false, false);
                site_competeRank = new SiteRank(0, 0, false, SiteRank.RankTypes.CompeteRank, false, false);
                site_googlePRRank = new SiteRank(0, 0, false, SiteRank.RankTypes.GooglePageRank, false, false);
                site_watchedKeywords = new KeywordsWatcherClass();
                site_monitor = new SiteMonitor(appSettings);
                site_localInfoPath = Application.StartupPath + "\\" + appSettings.user + "\\Sites\\" + getSimpleSiteTitle(siteTitle) + ".xml"; 
                readSiteInfo(appSettings);
                simpleTitle = getSimpleSiteTitle(siteTitle);
                simpleTitleWithoutWWW = getSimpleSiteTitleWithoutWWW(siteTitle);
                simpleTitleWithWWW = getSimpleSiteTitleWithWWW(siteTitle);
                fullTitle = getFullSiteTitle(siteTitle);
                fullTitleWithoutWWW = getFullSiteTitleWithoutWWW(siteTitle);
                fullTitleWithWWW = getFullSiteTitleWithWWW(siteTitle);
            }
            catch { }
        }
        /// <summary>
        /// Copies the title, ETag and verification state from a Google entry and refills the two
        /// verification descriptors. It does not recompute site_localInfoPath or the title
        /// variants.
        /// </summary>
        public void setGoogleSiteInfo(Sites site)
        {
            siteTitle = site.Title;
            etag = site.ETag;

            // Only the exact string "true" counts; "True", an empty string or null all give false.
            if (site.Verified == "true")
                isVerified = true;
            else 
                isVerified = false;

            // Resetting to the static descriptors clears any value left from an earlier entry, so
            // a method missing from the new entry ends with value null.
            site_htmlVMS = VerificationMethodStruct.html;
            site_metatagVMS = VerificationMethodStruct.metatag;
            // Scans the entry's verification-method extensions in the Webmaster Tools 2007
            // namespace. If a type appears more than once, the last non-null value wins, and types
            // other than htmlpage and metatag are ignored.
            foreach (VerificationMethod vm in site.AtomEntry.FindExtensions("verification-method", "http://schemas.google.com/webmasters/tools/2007"))
            {
                if (vm.Type == "htmlpage")
                {
                    if (vm.Value != null)
                    {
                        site_htmlVMS.value = vm.Value;
                    }
                }
                else if (vm.Type == "metatag")
                {
                    if (vm.Value != null)
                    {
                        site_metatagVMS.value = vm.Value;
                    }
                }
            }
        }

        #region Writting Local Info
        /// <summary>
        /// Saves all site Information in local Sites XML file
        /// </summary>
        /// <param name="appSettings">application settings</param>
        /// <returns>true if success</returns>
        public bool writeSiteInfo(Settings appSettings)
        {
            try
            {
                // Creates the per-user Sites folder on the first save.
                if (!Directory.Exists(Path.GetDirectoryName(site_localInfoPath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(site_localInfoPath));
                // Creates or empties the file, so each save replaces the whole file rather than
                // merging into it.
                File.Create(site_localInfoPath).Close();
                XmlWriterSettings settings = new XmlWriterSettings();
                // Fragment conformance lets the writer start without an XML declaration; the
                // content is still a single Site root element.
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                using (XmlWriter writer = XmlWriter.Create(site_localInfoPath, settings))
                {
                    // Writes a Site element holding Title, Server, GooglePageRank,
                    // WatchedKeywords, Site_Monitoring_Settings, Site_Monitoring_Last_Status and
                    // Site_History, separated by newline whitespace. Each reader looks for one of
                    // these names after matching Title.
                    writer.WriteStartElement("Site");
                    writer.WriteWhitespace("\n");

                    writer.WriteStartElement("Title");
                    // Most values pass through encodeSiteInfo here and decodeSiteInfo when read.
                    // The exceptions are the test content text and everything in Site_History (its
                    // attributes and its items), which are written and read as plain text, so both
                    // sides must change together.
                    writer.WriteValue(appSettings.encodeSiteInfo(siteTitle));
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");

                    writer.WriteStartElement("Server");
                    writer.WriteAttributeString("Name", appSettings.encodeSiteInfo(site_FTPserver.server));
                    writer.WriteAttributeString("Path", appSettings.encodeSiteInfo(site_FTPserver.fileFolderPath));
                    writer.WriteAttributeString("User", appSettings.encodeSiteInfo(site_FTPserver.serverUser));
                    // The password is read out through getServerPassword and restored through
                    // setServerPassword, so its stored form is whatever those two and
                    // encodeSiteInfo produce.
                    writer.WriteAttributeString("Password", appSettings.encodeSiteInfo(site_FTPserver.getServerPassword(appSettings)));
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");

                    // The element name is the enum name GooglePageRank, which the reader looks up
                    // the same way. delta is not written, and the Alexa and Compete ranks are not
                    // saved.
                    writer.WriteStartElement(SiteRank.RankTypes.GooglePageRank.ToString());
                    writer.WriteAttributeString("Rank", appSettings.encodeSiteInfo(site_googlePRRank.rank.ToString()));
                    writer.WriteAttributeString("Increase", appSettings.encodeSiteInfo(site_googlePRRank.increase.ToString()));
                    writer.WriteAttributeString("Decrease", appSettings.encodeSiteInfo(site_googlePRRank.decrease.ToString()));
                    // Both DateTime.ToString here and Convert.ToDateTime in the reader use the
                    // current culture, so a file saved under one culture may fail to parse under
                    // another.
                    writer.WriteAttributeString("Date", appSettings.encodeSiteInfo(site_googlePRRank.date.ToString()));
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");

                    writer.WriteStartElement("WatchedKeywords");
                    // Each keyword becomes a Keyword element holding its text followed by one
                    // element per engine. No whitespace is written inside Keyword, because the
                    // reader walks those children with plain Read calls and stops at the first
                    // non-element node.
                    foreach (KeywordsWatcherClass.WKeywordClass kw in site_watchedKeywords.watchedKeywords)
                    {
                        writer.WriteWhitespace("\n");

                        writer.WriteStartElement("Keyword");
                        writer.WriteValue(appSettings.encodeSiteInfo(kw.keyword));
                        // Engines with a negative position are left out. With GooglePosition 3 and
                        // BingPosition -1, only a Google child with text 3 is written.
                        if (kw.GooglePosition >= 0)
                        {
                            // Engine element names are the searchEngines enum names, which the
                            // reader matches with the same ToString calls. They are written in the
                            // order Google, Yahoo, Bing, Ask, AOL, but the reader accepts any
                            // order.
                            writer.WriteStartElement(KeywordsWatcherClass.searchEngines.Google.ToString());
                            writer.WriteAttributeString("Searched", appSettings.encodeSiteInfo(kw.maxGoogleSearched.ToString()));
                            writer.WriteAttributeString("Date", appSettings.encodeSiteInfo(kw.GoogleDate));
                            writer.WriteValue(appSettings.encodeSiteInfo(kw.GooglePosition.ToString()));
                            writer.WriteEndElement();
                        }
                        if (kw.YahooPosition >= 0)
                        {
                            writer.WriteStartElement(KeywordsWatcherClass.searchEngines.Yahoo.ToString());
                            writer.WriteAttributeString("Searched", appSettings.encodeSiteInfo(kw.maxYahooSearched.ToString()));
                            writer.WriteAttributeString("Date", appSettings.encodeSiteInfo(kw.YahooDate));
                            writer.WriteValue(appSettings.encodeSiteInfo(kw.YahooPosition.ToString()));
                            writer.WriteEndElement();
                        }
                        if (kw.BingPosition >= 0)
                        {
                            writer.WriteStartElement(KeywordsWatcherClass.searchEngines.Bing.ToString());
                            writer.WriteAttributeString("Searched", appSettings.encodeSiteInfo(kw.maxBingSearched.ToString()));
                            writer.WriteAttributeString("Date", appSettings.encodeSiteInfo(kw.BingDate));
                            writer.WriteValue(appSettings.encodeSiteInfo(kw.BingPosition.ToString()));
                            writer.WriteEndElement();
                        }
                        if (kw.AskPosition >= 0)
                        {
                            writer.WriteStartElement(KeywordsWatcherClass.searchEngines.Ask.ToString());
                            writer.WriteAttributeString("Searched", appSettings.encodeSiteInfo(kw.maxAskSearched.ToString()));
                            writer.WriteAttributeString("Date", appSettings.encodeSiteInfo(kw.AskDate));
                            writer.WriteValue(appSettings.encodeSiteInfo(kw.AskPosition.ToString()));
                            writer.WriteEndElement();
                        }
                        if (kw.AOLPosition >= 0)
                        {
                            writer.WriteStartElement(KeywordsWatcherClass.searchEngines.AOL.ToString());
                            writer.WriteAttributeString("Searched", appSettings.encodeSiteInfo(kw.maxAOLSearched.ToString()));
                            writer.WriteAttributeString("Date", appSettings.encodeSiteInfo(kw.AOLDate));
                            writer.WriteValue(appSettings.encodeSiteInfo(kw.AOLPosition.ToString()));
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteWhitespace("\n");
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");

                    writer.WriteStartElement("Site_Monitoring_Settings");
                    writer.WriteAttributeString("Use_Refresh", appSettings.encodeSiteInfo(site_monitor.useRefresh.ToString()));
                    writer.WriteAttributeString("Refresh_Rate", appSettings.encodeSiteInfo(site_monitor.refresh.refreshRate.ToString()));
                    writer.WriteAttributeString("Refresh_Every", appSettings.encodeSiteInfo(site_monitor.refresh.refreshEvery.ToString()));                    
                    writer.WriteAttributeString("Tests_Count", appSettings.encodeSiteInfo(site_monitor.testsCount.ToString()));
                    writer.WriteAttributeString("Tests_Between_Time", appSettings.encodeSiteInfo(site_monitor.testsBetweenTime.ToString()));
                    writer.WriteAttributeString("Test_Timeout", appSettings.encodeSiteInfo(site_monitor.testTimeout.ToString()));
                    writer.WriteAttributeString("Use_Test_Content", appSettings.encodeSiteInfo(site_monitor.useTestContent.ToString()));
                    // The test content is written as raw element text without encoding, and
                    // readSiteMonitoringSettings reads it back the same way.
                    writer.WriteValue(site_monitor.textForTestContent);
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");

                    writer.WriteStartElement("Site_Monitoring_Last_Status");
                    // Stores the last monitoring result: its time, its response time and the text
                    // from getStatusText, which the reader turns back into a status with
                    // getStatusType.
                    writer.WriteAttributeString("Status_At", appSettings.encodeSiteInfo(site_monitor.statusAt));
                    writer.WriteAttributeString("Response_Time", appSettings.encodeSiteInfo(site_monitor.responseTime.ToString()));
                    writer.WriteValue(appSettings.encodeSiteInfo(SiteMonitor.getStatusText(site_monitor.status)));
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");

                    writer.WriteStartElement("Site_History");
                    // The history has its own try, so a failure here does not abort the save, and
                    // the Site_History element is still closed below.
                    try
                    {
                        writer.WriteAttributeString("Keep_History", site_monitor.keepHistory.ToString());
                        writer.WriteAttributeString("Erase_History_Older", site_monitor.eraseHistoryOlder.ToString());

                        // Prunes the history through doEraseHistoryOlder before writing, so the
                        // file gets whatever list remains after that call.
                        site_monitor.doEraseHistoryOlder();
                        foreach (SiteMonitor.historyItem item in site_monitor.history)
                        {
                            // An exception while writing one item is swallowed, and the loop moves
                            // on to the next item.
                            try
                            {
                                writer.WriteStartElement("Item");
                                writer.WriteAttributeString("Date", item.statusAt);
                                writer.WriteAttributeString("Status", SiteMonitor.getStatusText(item.status));
                                writer.WriteAttributeString("Response_Time", item.responseTime.ToString());
                                writer.WriteValue(item.responseMessage);
                                writer.WriteEndElement();
                                writer.WriteWhitespace("\n");
                            }
                            catch { }
                        }
                    }
                    catch { }
                    writer.WriteEndElement();
                    writer.WriteWhitespace("\n");

                    // Closes the Site root; Close flushes the output to the file.
                    writer.WriteEndElement();
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an unwritable folder, is logged with the simple title and
                // reported as false.
                LogFile.writeLogFile(ex, "Error: Writing Site Info for " + getSimpleSiteTitle(siteTitle));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Saves FTP Server Information for current site in local Sites XML file
        /// </summary>
        /// <param name="appSettings">application settings</param>
        /// <returns>true if success</returns>
        public bool writeSiteFTPServerInfo(Settings appSettings)
        {
            try
            {
                // Rebuilds this site from disk through the third constructor, which reads every
                // saved section into the new instance, and then swaps in only this instance's FTP
                // server. The save then updates the server data while the keywords, rank and
                // monitoring sections stay as they were in the file, not as they are in memory.
                SiteClass localSite = new SiteClass(siteTitle, etag, isVerified,
                    site_htmlVMS, site_metatagVMS, appSettings);
                localSite.site_FTPserver = site_FTPserver;
                // Returns writeSiteInfo's result; the catch turns any other exception during the
                // rebuild into false.
                return localSite.writeSiteInfo(appSettings);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Saves Watched Keywords Information for current site in local Sites XML file
        /// </summary>
        /// <param name="appSettings">application settings</param>
        /// <returns>true if success</returns>
        public bool writeSiteWatchedKeywordsInfo(Settings appSettings)
        {
            try
            {
                // Same pattern as writeSiteFTPServerInfo: only the watched keywords come from
                // memory, and every other section comes from the saved file.
                SiteClass localSite = new SiteClass(siteTitle, etag, isVerified,
                    site_htmlVMS, site_metatagVMS, appSettings);
                localSite.site_watchedKeywords = site_watchedKeywords;
                return localSite.writeSiteInfo(appSettings);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Saves Monitoring Information for current site in local Sites XML file
        /// </summary>
        /// <param name="appSettings">application settings</param>
        /// <returns>true if success</returns>
        public bool writeSiteMonitoringInfo(Settings appSettings)
        {
            try
            {
                // Same pattern again: only the monitor (its settings, last status and history)
                // comes from memory.
                SiteClass localSite = new SiteClass(siteTitle, etag, isVerified,
                    site_htmlVMS, site_metatagVMS, appSettings);
                localSite.site_monitor = site_monitor;
                return localSite.writeSiteInfo(appSettings);
            }
            catch
            {
                return false;
            }
        }
        #endregion Writting Local Info

        #region Reading Local Info
        /// <summary>
        /// Runs the six section readers one after another. Each opens site_localInfoPath itself, so
        /// a failure in one section does not stop the others, and their true/false results are
        /// ignored here.
        /// </summary>
        public void readSiteInfo(Settings appSettings)
        {
            readSiteFTPServerInfo(appSettings);
            readSiteGooglePageRankInfo(appSettings);
            readSiteWatchedKeywordsInfo(appSettings);
            readSiteMonitoringSettings(appSettings);
            readSiteMonitoringLastStatus(appSettings);
            readSiteMonitoringHistory(appSettings);
            site_localInfoInitialized = true;
        }
        /// <summary>
        /// Reads FTP Server Information for current site in from local Sites XML file
        /// </summary>
        /// <returns></returns>
        public bool readSiteFTPServerInfo(Settings appSettings)
        {
            try
            {
                // Set before the file check, so it is true even when no file exists or the read
                // fails.
                site_serverInfoInitialized = true;
                // A missing file returns false and leaves the server fields as they were.
                if (File.Exists(site_localInfoPath))
                {
                    using (XmlReader reader = XmlReader.Create(site_localInfoPath))
                    {
                        // Every reader starts the same way: it finds Title, decodes it and
                        // compares it with siteTitle exactly and case-sensitively. On a mismatch
                        // nothing is loaded, but the method still returns true.
                        string title = xmlHelp.readValueForNextStringElement(reader, "Title");
                        if (title != null && siteTitle == appSettings.decodeSiteInfo(title))
                        {
                            if (xmlHelp.readNextStringElement(reader, "Server"))
                            {
                                // GetAttribute returns null for a missing attribute, and that null
                                // is handed to decodeSiteInfo.
                                site_FTPserver.server = appSettings.decodeSiteInfo(reader.GetAttribute("Name"));
                                site_FTPserver.fileFolderPath = appSettings.decodeSiteInfo(reader.GetAttribute("Path"));
                                site_FTPserver.serverUser = appSettings.decodeSiteInfo(reader.GetAttribute("User"));
                                site_FTPserver.setServerPassword(appSettings.decodeSiteInfo(reader.GetAttribute("Password")), appSettings);
                            }
                        }
                        reader.Close();
                        // True means the file was opened, not that a Server element was found.
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error: Reading Site FTP Server Info for " + getSimpleSiteTitle(siteTitle));
                return false;
            }
        }
        /// <summary>
        /// Reads Google PageRank Information for current site in from local Sites XML file
        /// </summary>
        /// <returns></returns>
        public bool readSiteGooglePageRankInfo(Settings appSettings)
        {
            try
            {
                if (File.Exists(site_localInfoPath))
                {
                    using (XmlReader reader = XmlReader.Create(site_localInfoPath))
                    {
                        string title = xmlHelp.readValueForNextStringElement(reader, "Title");
                        if (title != null && siteTitle == appSettings.decodeSiteInfo(title))
                        {
                            // If the element is present, the rank is marked as present and its
                            // fields are replaced. If it is absent, hasRank becomes false while
                            // rank, the flags and the date keep their old values.
                            if (xmlHelp.readNextStringElement(reader, SiteRank.RankTypes.GooglePageRank.ToString()))
                            {
                                site_googlePRRank.hasRank = true;
                                site_googlePRRank.type = SiteRank.RankTypes.GooglePageRank;
                                // rank is a long in memory but is parsed with Convert.ToInt32, so
                                // a stored value outside the Int32 range throws. The outer catch
                                // then logs it and returns false, keeping the hasRank and type set
                                // just above.
                                site_googlePRRank.rank = Convert.ToInt32(appSettings.decodeSiteInfo(reader.GetAttribute("Rank")));
                                site_googlePRRank.increase = Convert.ToBoolean(appSettings.decodeSiteInfo(reader.GetAttribute("Increase")));
                                site_googlePRRank.decrease = Convert.ToBoolean(appSettings.decodeSiteInfo(reader.GetAttribute("Decrease")));
                                site_googlePRRank.date = Convert.ToDateTime(appSettings.decodeSiteInfo(reader.GetAttribute("Date")));
                            }
                            else
                                site_googlePRRank.hasRank = false;
                        }
                        reader.Close();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error: Reading Site Google PageRank Info for " + getSimpleSiteTitle(siteTitle));
                return false;
            }
        }
        /// <summary>
        /// Reads Keywords Information for current site in from local Sites XML file
        /// </summary>
        /// <returns></returns>
        public bool readSiteWatchedKeywordsInfo(Settings appSettings)
        {
            try
            {
                if (File.Exists(site_localInfoPath))
                {
                    using (XmlReader reader = XmlReader.Create(site_localInfoPath))
                    {
                        string title = xmlHelp.readValueForNextStringElement(reader, "Title");
                        if (title != null && siteTitle == appSettings.decodeSiteInfo(title))
                        {
                            // The code after each successful call treats the reader as positioned
                            // on a Keyword start tag.
                            if (xmlHelp.readNextStringElement(reader, "WatchedKeywords"))
                                while (xmlHelp.readNextStringElement(reader, "Keyword"))
                                {
                                    // A failure anywhere in one keyword drops the rest of that
                                    // keyword, and the loop goes on to the next Keyword the helper
                                    // finds.
                                    try
                                    {
                                        // Moves onto the keyword's text node. The Read after the
                                        // lookup then moves onto the first engine child, or onto
                                        // the Keyword end tag if no engine was written.
                                        reader.Read();
                                        string keyword = appSettings.decodeSiteInfo(reader.Value);
                                        // Adds an entry only when the indexer finds none for this
                                        // text, so a repeated read or a duplicate Keyword in the
                                        // file does not create a second entry.
                                        if (site_watchedKeywords[keyword] == null)
                                            site_watchedKeywords.watchedKeywords.Add(new KeywordsWatcherClass.WKeywordClass(keyword));

                                        KeywordsWatcherClass.WKeywordClass wk = site_watchedKeywords[keyword];
                                        reader.Read();
                                        // Loops while on an engine element. For a Google element
                                        // with text 3, the attributes are read on the start tag,
                                        // Read moves to the text 3, Read moves to the Google end
                                        // tag, and the Read at the bottom moves to the next engine
                                        // or to the Keyword end tag, which ends the loop.
                                        while (reader.NodeType == XmlNodeType.Element) 
                                        {
                                            if (reader.Name == KeywordsWatcherClass.searchEngines.Google.ToString()) 
                                            {
                                                // Each engine has its own try, so a bad number
                                                // leaves that engine's remaining fields unchanged
                                                // and the loop carries on from wherever the reader
                                                // stopped.
                                                try
                                                {
                                                    wk.maxGoogleSearched = Convert.ToInt32(appSettings.decodeSiteInfo(reader.GetAttribute("Searched")));
                                                    wk.GoogleDate = appSettings.decodeSiteInfo(reader.GetAttribute("Date"));
                                                    reader.Read();
                                                    wk.GooglePosition = Convert.ToInt32(appSettings.decodeSiteInfo(reader.Value));
                                                    reader.Read();
                                                }
                                                catch { }
                                            }
                                            else if (reader.Name == KeywordsWatcherClass.searchEngines.Yahoo.ToString()) 
                                            {
                                                try
                                                {
                                                    wk.maxYahooSearched = Convert.ToInt32(appSettings.decodeSiteInfo(reader.GetAttribute("Searched")));
                                                    wk.YahooDate = appSettings.decodeSiteInfo(reader.GetAttribute("Date"));
                                                    reader.Read();
                                                    wk.YahooPosition = Convert.ToInt32(appSettings.decodeSiteInfo(reader.Value));
                                                    reader.Read();
                                                }
                                                catch { }
                                            }
                                            else if (reader.Name == KeywordsWatcherClass.searchEngines.Bing.ToString()) 
                                            {
                                                try
                                                {
                                                    wk.maxBingSearched = Convert.ToInt32(appSettings.decodeSiteInfo(reader.GetAttribute("Searched")));
                                                    wk.BingDate = appSettings.decodeSiteInfo(reader.GetAttribute("Date"));
                                                    reader.Read();
                                                    wk.BingPosition = Convert.ToInt32(appSettings.decodeSiteInfo(reader.Value));
                                                    reader.Read();
                                                }
                                                catch { }
                                            }
                                            else if (reader.Name == KeywordsWatcherClass.searchEngines.AOL.ToString()) 
                                            {
                                                try
                                                {
                                                    wk.maxAOLSearched = Convert.ToInt32(appSettings.decodeSiteInfo(reader.GetAttribute("Searched")));
                                                    wk.AOLDate = appSettings.decodeSiteInfo(reader.GetAttribute("Date"));
                                                    reader.Read();
                                                    wk.AOLPosition = Convert.ToInt32(appSettings.decodeSiteInfo(reader.Value));
                                                    reader.Read();
                                                }
                                                catch { }
                                            }
                                            else if (reader.Name == KeywordsWatcherClass.searchEngines.Ask.ToString())
                                            {
                                                try
                                                {
                                                    wk.maxAskSearched = Convert.ToInt32(appSettings.decodeSiteInfo(reader.GetAttribute("Searched")));
                                                    wk.AskDate = appSettings.decodeSiteInfo(reader.GetAttribute("Date"));
                                                    reader.Read();
                                                    wk.AskPosition = Convert.ToInt32(appSettings.decodeSiteInfo(reader.Value));
                                                    reader.Read();
                                                }
                                                catch { }
                                            }
                                            reader.Read();
                                        }
                                        // Stores the entry back through the indexer setter.
                                        site_watchedKeywords[keyword] = wk;
                                        // Steps past the Keyword end tag so the next search for
                                        // Keyword starts after this one.
                                        reader.Read();
                                    }
                                    catch { }
                                }
                        }
                        reader.Close();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error: Reading Site Watched Keywords Info for " + getSimpleSiteTitle(siteTitle));
                return false;
            }
        }
        /// <summary>
        /// Reads Monitoring Settings Information for current site in from local Sites XML file
        /// </summary>
        /// <returns></returns>
        public bool readSiteMonitoringSettings(Settings appSettings)
        {
            try
            {
                site_monitorSettingsInitialized = true;
                if (File.Exists(site_localInfoPath))
                {
                    using (XmlReader reader = XmlReader.Create(site_localInfoPath))
                    {
                        string title = xmlHelp.readValueForNextStringElement(reader, "Title");
                        if (title != null && siteTitle == appSettings.decodeSiteInfo(title))
                        {
                            if (xmlHelp.readNextStringElement(reader, "Site_Monitoring_Settings"))
                            {
                                site_monitor.useRefresh = xmlHelp.readAttribute(reader, "Use_Refresh", appSettings, site_monitor.useRefresh);
                                site_monitor.refresh.refreshRate = xmlHelp.readAttribute(reader, "Refresh_Rate", appSettings, site_monitor.refresh.refreshRate);
                                Settings.refresh.RefreshEvery rEvery = xmlHelp.readAttribute(reader, "Refresh_Every", appSettings, site_monitor.refresh.refreshEvery);
                                // A stored unit of none is not applied; the monitor keeps its
                                // current refreshEvery.
                                if(rEvery != Settings.refresh.RefreshEvery.none)
                                    site_monitor.refresh.refreshEvery = rEvery;
                                // Called only after the refresh flag, rate and unit are loaded,
                                // and before the test-content values are read.
                                site_monitor.resetTimeLeftTillRefresh();
                                site_monitor.useTestContent = xmlHelp.readAttribute(reader, "Use_Test_Content", appSettings, site_monitor.useTestContent);

                                // Moves from the start tag to its content. Only a text node is
                                // taken, as raw text, to match the unencoded write.
                                reader.Read();
                                if (reader.HasValue && reader.NodeType == XmlNodeType.Text)
                                {
                                    site_monitor.textForTestContent = reader.Value;
                                    if (site_monitor.textForTestContent == null)
                                        site_monitor.textForTestContent = "";
                                }
                            }
                        }
                        reader.Close();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error: Reading Site Monitoring Settings for " + getSimpleSiteTitle(siteTitle));
                return false;
            }
        }
        /// <summary>
        /// Reads Monitoring Last Status Information for current site in from local Sites XML file
        /// </summary>
        /// <returns></returns>
        public bool readSiteMonitoringLastStatus(Settings appSettings)
        {
            try
            {
                site_monitorStatusInitialized = true;
                if (File.Exists(site_localInfoPath))
                {
                    using (XmlReader reader = XmlReader.Create(site_localInfoPath))
                    {
                        string title = xmlHelp.readValueForNextStringElement(reader, "Title");
                        if (title != null && siteTitle == appSettings.decodeSiteInfo(title))
                        {
                            if (xmlHelp.readNextStringElement(reader, "Site_Monitoring_Last_Status"))
                            {
                                // Status_At and the status text are decoded. Response_Time is
                                // parsed as a culture-dependent double and narrowed to float.
                                site_monitor.statusAt = appSettings.decodeSiteInfo(reader.GetAttribute("Status_At"));
                                site_monitor.responseTime = (float)Convert.ToDouble(appSettings.decodeSiteInfo(
                                    reader.GetAttribute("Response_Time")));
                                // Moves to the element's text, which holds the encoded status
                                // text.
                                reader.Read();
                                site_monitor.status = SiteMonitor.getStatusType(appSettings.decodeSiteInfo(
                                    reader.Value));
                            }
                        }
                        reader.Close();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error: Reading Site Monitoring Last Status for " + getSimpleSiteTitle(siteTitle));
                return false;
            }
        }
        /// <summary>
        /// Reads Monitoring History Information for current site in from local Sites XML file
        /// </summary>
        /// <returns></returns>
        public bool readSiteMonitoringHistory(Settings appSettings)
        {
            try
            {
                // The history is replaced with an empty list before anything else, so a missing
                // file, a Title mismatch or a read error all leave an empty history rather than
                // the old one.
                site_monitor.history = new List<SiteMonitor.historyItem>();
                if (File.Exists(site_localInfoPath))
                {
                    using (XmlReader reader = XmlReader.Create(site_localInfoPath))
                    {
                        string title = xmlHelp.readValueForNextStringElement(reader, "Title");
                        if (title != null && siteTitle == appSettings.decodeSiteInfo(title))
                        {
                            if (xmlHelp.readNextStringElement(reader, "Site_History"))
                            {
                                // These two attributes are stored unencoded. If an attribute is
                                // missing, GetAttribute gives null, Convert.ToBoolean(null) gives
                                // false and Convert.ToInt32(null) gives 0.
                                site_monitor.keepHistory = Convert.ToBoolean(reader.GetAttribute("Keep_History"));
                                site_monitor.eraseHistoryOlder = Convert.ToInt32(reader.GetAttribute("Erase_History_Older"));

                                // Reads items until the helper finds no further Item element.
                                while (xmlHelp.readNextStringElement(reader, "Item", XmlNodeType.Element))
                                {
                                    SiteMonitor.historyItem item = new SiteMonitor.historyItem();
                                    // A field that fails to parse stops filling this item, but the
                                    // item is still added with whatever fields were set before the
                                    // failure.
                                    try
                                    {
                                        item.statusAt = reader.GetAttribute("Date");
                                        item.status = SiteMonitor.getStatusType(reader.GetAttribute("Status"));
                                        item.responseTime = (float)Convert.ToDouble(reader.GetAttribute("Response_Time"));
                                        // Moves to the Item's text node, which holds the response
                                        // message.
                                        reader.Read();
                                        item.responseMessage = reader.Value;
                                    }
                                    catch { }

                                    site_monitor.history.Add(item);
                                }
                            }
                        }
                        
                        reader.Close();
                        return true;
                    }
                }
                
                return false;
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error: Reading Site Monitoring History for " + getSimpleSiteTitle(siteTitle));
                return false;
            }
        }
        #endregion Reading Local Info

        #region Verifing Site’s Ownership

        /// <summary>
        /// True once a value exists for the htmlpage method. In this class that value comes from
        /// setGoogleSiteInfo or from the descriptor passed to the third constructor.
        /// </summary>
        public bool canUseHtmlVerificationMethod
        {
            get
            {
                if (site_htmlVMS.value != null)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Same rule as above, for the metatag descriptor.
        /// </summary>
        public bool canUseMetaTagVerificationMethod
        {
            get
            {
                if (site_metatagVMS.value != null)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Verifies site Ownership using HTML method
        /// </summary>
        /// <param name="appSettings">application settings</param>
        /// <param name="addFTPServerFile">if true it adds HTML file to FTP Server</param>
        public void verify_html(Settings appSettings, bool addFTPServerFile)
        {
            try
            {
                // With addFTPServerFile set, the verification file is placed on the FTP server
                // first, but only when the configured folder tests good and the file is not
                // already there.
                if (addFTPServerFile)
                {
                    ServerClass.ServerResponse response = site_FTPserver.testServerFolder(appSettings,
                            site_FTPserver.fileFolderPath);
                    
                    if (response.isGood)
                    {
                        // With fileFolderPath "www" and value "g1.html", the test checks
                        // "www/g1.html"; with an empty folder it checks "g1.html".
                        if (site_FTPserver.fileFolderPath != "")
                            response = site_FTPserver.testServerFile(appSettings,
                            site_FTPserver.fileFolderPath + "/" + site_htmlVMS.value);
                        else
                            response = site_FTPserver.testServerFile(appSettings,
                            site_htmlVMS.value);

                        if (!response.isGood)
                        {
                            // The upload path joins folder and name with a backslash, for example
                            // "www\g1.html", and the file content is "google-site-verification:
                            // g1.html".
                            response = site_FTPserver.uploadHtmlFile(appSettings,
                                site_FTPserver.fileFolderPath + "\\" + site_htmlVMS.value,
                                "google-site-verification: " + site_htmlVMS.value);

                            if (!response.isGood)
                            {
                                LogFile.writeLogFile("Upload HTML file to " + site_FTPserver.getFullPath
                                    + " Failed:" + Environment.NewLine + response.errorMessage, "Verifing Site " + siteTitle);
                            }
                            else
                                LogFile.writeLogFile("Upload HTML file to " + site_FTPserver.getFullPath
                                    + " Succeeded", "Verifing Site " + siteTitle);
                        }
                    }
                    else
                        LogFile.writeLogFile(response.errorMessage, "Upload HTML file to FTP Server skipped for Verifing Site using HTML method");
                }
                // The verification request runs whether the upload succeeded, failed or was
                // skipped. A false result becomes an exception so that the catch below logs it.
                if (!requestManager.verifyHTML(appSettings, this))
                    throw new Exception("Bad Web Request or Timeout");
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error: Verifing Site using HTML method");
            }
        }
        /// <summary>
        /// Verifies site Ownership using METATAG method
        /// </summary>
        /// <param name="appSettings">application settings</param>
        /// <param name="modifyFTPServerFile">if true it modifies HTML file to FTP Server</param>
        public void verify_metaTag(Settings appSettings, bool modifyFTPServerFile)
        {
            try
            {
                // With modifyFTPServerFile set, the meta tag value is written into the server's
                // HTML file through modifyHtmlFile, but only after testServerFile on
                // fileFolderPath reports success.
                if (modifyFTPServerFile)
                {
                    ServerClass.ServerResponse response = site_FTPserver.testServerFile(appSettings,
                            site_FTPserver.fileFolderPath);
                    
                    if (response.isGood)
                    {
                        response = site_FTPserver.modifyHtmlFile(appSettings, site_metatagVMS.value, true);
                        if (!response.isGood)
                        {
                            LogFile.writeLogFile("Modify HTML file " + site_FTPserver.getFullPath
                                    + " Failed:" + Environment.NewLine + response.errorMessage, "Verifing Site " + siteTitle);
                        }
                        else
                            LogFile.writeLogFile("Modify HTML file " + site_FTPserver.getFullPath
                                    + " Succeeded:" + Environment.NewLine, "Verifing Site " + siteTitle);
                    }
                    else
                        LogFile.writeLogFile(response.errorMessage, "Modify HTML file on FTP Server skipped for Verifing Site using META TAG method");
                }
                // As in verify_html, the request runs regardless of the FTP step, and a false
                // result ends up in the log.
                if (!requestManager.verifyMetatag(appSettings, this))
                    throw new Exception("Bad Web Request or Timeout");
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error: Verifing Site using Meta Tag method");
            }
        }
        /// <summary>
        /// Tests whether current Site Ownership is verified
        /// </summary>
        /// <param name="appSettings">application settings</param>
        public void testIfVerified(Settings appSettings)
        {
            // Exceptions from this call are not caught here. Its result replaces isVerified, which
            // the refresh methods check.
            isVerified = requestManager.testIfSiteIsVerified(appSettings, this);
        }
        #endregion Verifing Site’s Ownership

        #region Simple/Full site title
        public static string getSimpleSiteTitle(string Title)
        {
            string result = Title;
            if (result.ToLower().StartsWith("http://"))
                result = result.Remove(0, 7);
            else if (result.ToLower().StartsWith("https://"))
                result = result.Remove(0, 8);
            result = result.Split('/')[0];
            return result;
        }
        public static string getFullSiteTitle(string Title)
        {
            string result = getSimpleSiteTitle(Title);
            result = result.Insert(0, "http://");
            result = result + "/";
            return result;
        }
        public static string getSimpleSiteTitleWithWWW(string Title)
        {
            string result = getSimpleSiteTitle(Title);
            if (!result.ToLower().StartsWith("www."))
                result = result.Insert(0, "www.");
            return result;
        }
        public static string getSimpleSiteTitleWithoutWWW(string Title)
        {
            string result = getSimpleSiteTitle(Title);
            if (result.ToLower().StartsWith("www."))
                result = result.Remove(0, 4);
            return result;
        }
        /// <summary>
        /// Passing the simple form back through getFullSiteTitle works because getSimpleSiteTitle
        /// leaves a string with no scheme and no path unchanged.
        /// </summary>
        public static string getFullSiteTitleWithWWW(string Title)
        {
            return getFullSiteTitle(getSimpleSiteTitleWithWWW(Title));
        }
        public static string getFullSiteTitleWithoutWWW(string Title)
        {
            return getFullSiteTitle(getSimpleSiteTitleWithoutWWW(Title));
        }
        #endregion Simple/Full site title

        #region Refresh SitemapsClass
        /// <summary>
        /// Refreshes current Site Sitemaps Collection from Google Webmaster Tools
        /// </summary>
        /// <param name="appSettings">application settings</param>
        public void refreshSiteSitemaps(Settings appSettings)
        {
            try
            {
                // Unverified sites are skipped without a log entry, and the existing collection
                // stays as it is.
                if (isVerified)
                {
                    // The whole collection object is replaced, and isUpdated is set only after the
                    // call returns, so a failed request leaves the old collection and its flag
                    // untouched.
                    site_sitemaps = requestManager.getSitemapsUsingCSVLink(appSettings, siteTitle);
                    site_sitemaps.isUpdated = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error refreshing sitemaps for site " + getSimpleSiteTitle(siteTitle));
            }
        }
        /// <summary>
        /// Refreshes current Site Search Queries Collection from Google Webmaster Tools
        /// </summary>
        /// <param name="appSettings">application settings</param>
        public void refreshSiteSearchQueries(Settings appSettings)
        {
            try
            {
                // Reuses the currentFrom and currentTo range of the existing collection, so the
                // new result covers the same range the old one held.
                if (isVerified)
                    site_searchQueries = requestManager.getSearchQueriesUsingCSVLink(appSettings, siteTitle,
                        site_searchQueries.currentFrom, site_searchQueries.currentTo);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error refreshing search quesries for site " + getSimpleSiteTitle(siteTitle));
            }
        }
        /// <summary>
        /// Refreshes current Site Links Collection from Google Webmaster Tools
        /// </summary>
        /// <param name="appSettings">application settings</param>
        public void refreshSiteLinks(Settings appSettings)
        {
            try
            {
                if (isVerified)
                    site_links = requestManager.getLinksUsingCSVLink(appSettings, siteTitle);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error refreshing links for site " + getSimpleSiteTitle(siteTitle));
            }
        }
        /// <summary>
        /// Refreshes current Site Keywords Collection from Google Webmaster Tools
        /// </summary>
        /// <param name="appSettings">application settings</param>
        public void refreshSiteKeywords(Settings appSettings)
        {
            try
            {
                if (isVerified)
                    site_keywords = requestManager.getKeywordsUsingCSVLink(appSettings, siteTitle);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error refreshing keywords for site " + getSimpleSiteTitle(siteTitle));
            }
        }
        /// <summary>
        /// Refreshes current Site Crawl Errors Collection from Google Webmaster Tools
        /// </summary>
        /// <param name="appSettings">application settings</param>
        public void refreshSiteCrawlErrors(Settings appSettings)
        {
            try
            {
                if (isVerified)
                    site_crawlErrors = requestManager.getCrawlErrorsUsingCSVLink(appSettings, siteTitle);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error refreshing crawl errors for site " + getSimpleSiteTitle(siteTitle));
            }
        }
        /// <summary>
        /// Refreshes current Site Rank from Alexa.com
        /// </summary>
        /// <param name="appSettings">application settings</param>
        public void refreshAlexaSiteRank(Settings appSettings)
        {
            try
            {
                // Rank refreshes do not check isVerified; the returned SiteRank replaces the
                // stored one.
                site_alexaRank = requestManager.getAlexaRank(siteTitle, appSettings);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error refreshing Alexa Rank for site " + getSimpleSiteTitle(siteTitle));
            }
        }
        /// <summary>
        /// Refreshes current Site Compete Rank from Compete.com
        /// </summary>
        /// <param name="appSettings">application settings</param>
        public void refreshCompeteRank(Settings appSettings)
        {
            try
            {
                site_competeRank = requestManager.getCompeteRank(siteTitle, appSettings);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error refreshing Compete Rank for site " + getSimpleSiteTitle(siteTitle));
            }
        }
        /// <summary>
        /// Refreshes current Site Google PageRank
        /// </summary>
        /// <param name="appSettings">application settings</param>
        public void refreshGooglePRRank(Settings appSettings)
        {
            try
            {
                // Unlike the other two ranks, the current PageRank is passed in as well, as a copy
                // because SiteRank is a struct.
                site_googlePRRank = requestManager.getGooglePR(siteTitle, site_googlePRRank, appSettings);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error refreshing Google PageRank for site " + getSimpleSiteTitle(siteTitle));
            }
        }

        /// <summary>
        /// Stops current Site Refreshing
        /// </summary>
        public void stopSiteRefresh()
        {
            // Asks requestManager to stop each kind of request in turn: sitemaps, search queries,
            // links, keywords, crawl errors and ranks.
            requestManager.stopGetSitemapsRQ();
            requestManager.stopGetSearchQueriesRQ();
            requestManager.stopGetLinksRQ();
            requestManager.stopGetKeywordsRQ();
            requestManager.stopGetCrawlErrorsRQ();
            requestManager.stopGetRankRQ();
        }
        /// <summary>
        /// Stops current Site Sitemaps Collection Refreshing
        /// </summary>
        public void stopRefreshSitemaps()
        {
            requestManager.stopGetSitemapsRQ();
            // This is the only stop method that also clears a collection's isUpdated flag.
            site_sitemaps.isUpdated = false;
        }
        /// <summary>
        /// Stops current Site Search Queries Collection Refreshing
        /// </summary>
        public void stopRefreshSearchQueries()
        {
            requestManager.stopGetSearchQueriesRQ();
        }
        /// <summary>
        /// Stops current Site Links Collection Refreshing
        /// </summary>
        public void stopRefreshLinks()
        {
            requestManager.stopGetLinksRQ();
        }
        /// <summary>
        /// Stops current Site Keywords Collection Refreshing
        /// </summary>
        public void stopRefreshKeywords()
        {
            requestManager.stopGetKeywordsRQ();
        }
        /// <summary>
        /// Stops current Site Crawl Errors Collection Refreshing
        /// </summary>
        public void stopRefreshCrawlErrors()
        {
            requestManager.stopGetCrawlErrorsRQ();
        }
        /// <summary>
        /// Stops current Site Rank Refreshing
        /// </summary>
        public void stopRefreshRank()
        {
            requestManager.stopGetRankRQ();
        }
        #endregion Refresh SitemapsClass

        #region Submit/Add Sitemap
        /// <summary>
        /// Adds web Sitemap to current Site Sitemaps from Google Webmaster Tools
        /// </summary>
        /// <param name="appSettings">application settings</param>
        /// <param name="sitemapUrl">Sitemap Url</param>
        /// <returns></returns>
        public bool addSitemap(Settings appSettings, string sitemapUrl)
        {
            try
            {
                // The time is taken before the request. The add counts as a success only if the
                // returned entry's Updated time is at or after it, so the result depends on that
                // timestamp not being earlier than the local clock reading.
                DateTime addTime = DateTime.Now;
                if (requestManager.addSitemap(appSettings, siteTitle, sitemapUrl,
                    SitemapsClass.SitemapStruct.SitemapTypes.WEB).Updated >= addTime)
                {
                    // Marks the cached sitemaps as out of date; refreshSiteSitemaps sets the flag
                    // back to true.
                    site_sitemaps.isUpdated = false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Errors end here, including a null result from requestManager.addSitemap (which
                // throws on .Updated), and the method returns false.
                LogFile.writeLogFile(ex, "Error adding Sitemap " + sitemapUrl + " for site " + siteTitle);
            }
            return false;
        }
        /// <summary>
        /// Deletes Sitemap from current Site Sitemaps Collection on Google Webmaster Tools.
        /// </summary>
        /// <param name="appSettings">application settings</param>
        /// <param name="sitemapUrl">Sitemap Url</param>
        public bool deleteSitemap(Settings appSettings, string sitemapUrl)
        {
            bool result = false;
            try
            {
                // On success the cached sitemaps are marked out of date, as in addSitemap; any
                // exception is logged and reported as false.
                if (requestManager.deleteSitemap(appSettings, siteTitle, sitemapUrl))
                {
                    site_sitemaps.isUpdated = false;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Error deleting Sitemap " + sitemapUrl + " for site " + siteTitle);
                result = false;
            }
            return result;
        }
        #endregion Submit/Add Cite

        #region Get Real Site Address from Redurection
        /// <summary>
        /// Gets Site Redurected to from current Site Adress.
        /// </summary>
        /// <param name="appSettings">application settings</param>
        /// <returns>redurected if success</returns>
        public string siteRedirectedTo(Settings appSettings)
        {
            return requestManager.siteRedirectedTo(fullTitle, appSettings);
        }
        #endregion

        #region RANK STRUCTURE
        /// <summary>
        /// Site Rank Struct
        /// </summary>
        public struct SiteRank
        {
            /// <summary>
            /// Rank types for performance check
            /// </summary>
            public enum RankTypes { AlexaRank, CompeteRank, GooglePageRank };
            /// <summary>
            /// Rank Type: GooglePageRisType, CompetRankType or AlexaRankType
            /// </summary>
            public RankTypes type;
            /// <summary>
            /// Flag: Has Rank or not
            /// </summary>
            public bool hasRank;
            /// <summary>
            /// current Site Rak
            /// </summary>
            public long rank;
            /// <summary>
            /// Delta value from previous check
            /// </summary>
            public long delta;
            /// <summary>
            /// Flag: Has been increased or not
            /// </summary>
            public bool increase;
            /// <summary>
            /// Flag: Has been decreased or not
            /// </summary>
            public bool decrease;
            /// <summary>
            /// Rank check date
            /// </summary>
            public DateTime date;
            /// <summary>
            /// Site Rank constructor with specified parameters
            /// </summary>
            /// <param name="rank">Site rank for this check</param>
            /// <param name="delta">Site rank delta value</param>
            /// <param name="hasRank">Flag: has rank or not</param>
            /// <param name="type">Rank Type</param>
            /// <param name="increase">Flag: has Site Rank been increased or not</param>
            /// <param name="decrease">Flag: has Site Rank been decreased or not</param>
            public SiteRank(long rank, long delta, bool hasRank, RankTypes type, bool increase, bool decrease)
            {
                this.rank = rank;
                this.delta = delta;
                this.hasRank = hasRank;
                this.type = type;
                this.increase = increase;
                this.decrease = decrease;
                // Stamps the current time. The placeholder ranks made by the SiteClass
                // constructors keep their creation time until a refresh or
                // readSiteGooglePageRankInfo replaces it.
                date = DateTime.Now;
            }
            /// <summary>
            /// Site Rank constructor with specified parameters
            /// </summary>
            /// <param name="rank">Site rank for this check</param>
            /// <param name="delta">Site rank delta value</param>
            /// <param name="hasRank">Flag: has rank or not</param>
            /// <param name="type">Rank Type</param>
            /// <param name="increase">Flag: has Site Rank been increased or not</param>
            /// <param name="decrease">Flag: has Site Rank been decreased or not</param>
            /// <param name="date">Rank check date/time</param>
            public SiteRank(long rank, long delta, bool hasRank, RankTypes type, bool increase, bool decrease, DateTime date)
            {
                this.rank = rank;
                this.delta = delta;
                this.hasRank = hasRank;
                this.type = type;
                this.increase = increase;
                this.decrease = decrease;
                // Keeps the time the caller supplies instead of stamping the current time.
                this.date = date;
            }
        }
        #endregion RANK STRUCTURE
    }
}
