/*
 * Holds the data a webmaster tool shows: sitemap rows built from GData Sitemap entries,
 * search-query and link rows, keywords with a relative significance, crawl errors, watched keyword
 * positions and site-monitor state. Keyword positions come from the static requestManager into
 * WKeywordClass fields, where values from positionValues mark erased, failed or unchanged results.
 * KeywordsWatcherClass finds entries by keyword text and drops one once all five engines are
 * erased. KeywordsClass needs refreshMaxOccurrence after its list changes and before
 * getSignificance is used. SiteMonitor turns its refresh setting into milliseconds, hands checks
 * to requestManager and prunes its history by age.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.WebmasterTools;
using Google.GData.Client;
using System.Windows.Forms;

namespace WebM
{
    /// <summary>
    /// Collects sitemap rows for one site; isUpdated starts true, and clear() sets it back to true
    /// after emptying the list.
    /// </summary>
    public class SitemapsClass
    {
        public List<SitemapStruct> sitemaps = null;
        public bool isUpdated = true;

        public SitemapsClass()
        {
            sitemaps = new List<SitemapStruct>();
        }

        /// <summary>
        /// Empties the existing list in place rather than replacing it, so anything holding the
        /// same list reference sees it empty too.
        /// </summary>
        public void clear()
        {
            sitemaps.Clear();
            isUpdated = true;
        }

        /// <summary>
        /// One sitemap row with every column kept as display text, built either from a GData
        /// Sitemap entry or from stored values.
        /// </summary>
        public struct SitemapStruct
        {
            public enum SitemapTypes { WEB, CODE, VIDEO }

            // from gdata
            private Sitemap sitemap;

            public string name;
            public string type;
            public string processed;
            public string submittedByMe;
            public string issues;
            public string items;
            public string submitted;
            public string indexed;
            public List<issuesStruct> issuesList;

            /// <summary>
            /// Fills name, type, processed and submitted from the entry, with processed being the
            /// text of the entry's Updated value and submitted its URL count. The remaining counts
            /// start as empty strings and issuesList starts as an empty list for later filling.
            /// </summary>
            public SitemapStruct(Sitemap sitemap)
            {
                this.sitemap = sitemap;
                name = sitemap.Title;
                type = sitemap.SitemapType;
                processed = sitemap.Updated.ToString();
                submittedByMe = "";
                issues = "";
                items = "";
                submitted = sitemap.SitemapUrlCount;
                indexed = "";
                issuesList = new List<issuesStruct>();
            }

            /// <summary>
            /// Rebuilds a row from plain values with no source entry, so the sitemap field is null.
            /// issuesList is stored as the same reference that was passed, not a copy, and may be
            /// null.
            /// </summary>
            public SitemapStruct(string name, string type, string processed, string submittedByMe, string issues, string items, string submitted, string indexed, List<issuesStruct> issuesList)
            {
                this.sitemap = null;
                this.name = name;
                this.type = type;
                this.processed = processed;
                this.submittedByMe = submittedByMe;
                this.issues = issues;
                this.submitted = submitted;
                this.indexed = indexed;
                this.items = items;
                this.issuesList = issuesList;
            }


            /// <summary>
            /// One reported sitemap problem, tagged as Error or Warning, with its issue text and
            /// description.
            /// </summary>
            public struct issuesStruct
            {
                public enum issueType { Error, Warning };

                public issueType type;
                public string issue;
                public string description;
                public issuesStruct(issueType type, string issue, string description)
                {
                    this.type = type;
                    this.issue = issue;
                    this.description = description;
                }
            }
        }

    }

    /// <summary>
    /// Query rows plus the date window they cover; both bounds are stored as dates with the time of
    /// day cut off.
    /// </summary>
    public class SearchQueriesClass
    {
        public List<SerachQueriesStruct> serachQueries = null;
        public DateTime currentFrom, currentTo;

        public SearchQueriesClass()
        {
            serachQueries = new List<SerachQueriesStruct>();
            // The default window runs from 38 days before today to 3 days before today, a 35-day
            // span, both based on local time from DateTime.Now.
            currentFrom = DateTime.Now.AddDays(-38).Date;
            currentTo = DateTime.Now.AddDays(-3).Date;
        }

        /// <summary>
        /// Uses the given bounds apart from dropping their time of day; it does not check that from
        /// comes before to.
        /// </summary>
        public SearchQueriesClass(DateTime from, DateTime to)
        {
            serachQueries = new List<SerachQueriesStruct>();
            currentFrom = from.Date;
            currentTo = to.Date;
        } 

        /// <summary>
        /// One query row; every figure, including the change columns, is kept as text.
        /// </summary>
        public struct SerachQueriesStruct
        {
            public string query;
            public string impressions;
            public string impressionsChange;
            public string clicks;
            public string clicksChange;
            public string avgPosition;
            public string positionChange;

            public SerachQueriesStruct(string query, string impressions, string impressionsChange, string clicks, string clicksChange, string avgPosition, string positionChange)
            {
                this.query = query;
                this.impressions = impressions;
                this.impressionsChange = impressionsChange;
                this.clicks = clicks;
                this.clicksChange = clicksChange;
                this.avgPosition = avgPosition;
                this.positionChange = positionChange;
            }
        }
    }

    /// <summary>
    /// List of linking-domain rows, each holding the domain and its counts as text.
    /// </summary>
    public class LinksClass
    {
        public List<LinksStruct> links=null;

        public LinksClass()
        {
            links = new List<LinksStruct>();
        }

        public struct LinksStruct
        {
            public string domain;
            public string links;
            public string linkedPages;

            public LinksStruct(string domain, string links, string linkedPages)
            {
                this.domain = domain;
                this.links = links;
                this.linkedPages = linkedPages;
            }
        }
    }

    /// <summary>
    /// Keywords with occurrence counts; maxOccurrence is the largest count and serves as the base
    /// for each keyword's significance percentage.
    /// </summary>
    public class KeywordsClass
    {
        public int maxOccurrence;
        public List<KeywordStruct> keywords = null;

        public KeywordsClass()
        {
            keywords = new List<KeywordStruct>();
            maxOccurrence = 0;
        }

        /// <summary>
        /// Rescans the list for the highest occurrence. An empty or null list leaves 0, and because
        /// the scan starts at 0, negative counts never lower it. Call this after adding or changing
        /// keywords, since nothing else in this class updates maxOccurrence.
        /// </summary>
        public void refreshMaxOccurrence()
        {
            maxOccurrence = 0;
            if (keywords != null)
                foreach (KeywordStruct keyword in keywords)
                    if (maxOccurrence < keyword.occurrence)
                        maxOccurrence = keyword.occurrence;
        }



        /// <summary>
        /// One keyword row; occurrence is the count that getSignificance uses, and the other fields
        /// are kept for display.
        /// </summary>
        public struct KeywordStruct
        {
            public enum KeywordTypes { Internal, External, Error }; 

            public string word;
            public KeywordTypes type;
            public int occurrence;
            public string searchEngine;
            public string position;
            public string variants;

            /// <summary>
            /// Matches without regard to case by lower-casing first, so "INTERNAL" gives Internal,
            /// and any other text gives Error. type must not be null, because ToLower is called on
            /// it.
            /// </summary>
            public static KeywordTypes getTypeFromString(string type)
            {
                string typeLower = type.ToLower();
                switch (typeLower)
                {
                    case "internal": return KeywordTypes.Internal;
                    case "external": return KeywordTypes.External;
                    default: return KeywordTypes.Error;
                }
            }


            public KeywordStruct(string word, KeywordTypes type, int occurrence, string searchEngine, string position, string variants)
            {
                this.word = word;
                this.type = type;
                this.occurrence = occurrence;
                this.searchEngine = searchEngine;
                this.position = position;
                this.variants = variants;
            }
            /// <summary>
            /// Gives occurrence as a whole percentage of maxOccurrence using integer division:
            /// occurrence 3 with max 8 gives 300 / 8 = 37, and the top keyword gives 100. The case
            /// where both are zero returns "0" before any division; maxOccurrence is expected to
            /// come from refreshMaxOccurrence.
            /// </summary>
            public string getSignificance(int maxOccurrence)
            {
                if (maxOccurrence == 0 && occurrence == 0)
                    return "0";
                else
                    return (occurrence * 100 / maxOccurrence).ToString();
            }
        }
    }

    /// <summary>
    /// List of crawl-error rows, each with a URL, detail text and a date.
    /// </summary>
    public class CrawlErrorsClass
    {
        public List<CrawlErrorsStruct> crawlErrors = null;

        public CrawlErrorsClass()
        {
            crawlErrors = new List<CrawlErrorsStruct>();
        }

        public struct CrawlErrorsStruct
        {
            public string url;
            public string detail;
            public string date;

            /// <summary>
            /// Normalizes date by parsing it with Convert.ToDateTime under the current culture and
            /// re-formatting it as a long date, which drops the time of day. Text that does not
            /// parse throws FormatException out of this constructor.
            /// </summary>
            public CrawlErrorsStruct(string url, string detail, string date)
            {
                this.url = url;
                this.detail = detail;
                this.date = Convert.ToDateTime(date).ToLongDateString();
            }
        }
    }

    /// <summary>
    /// Watched keywords and their positions per search engine, looked up by exact keyword text
    /// through the indexer.
    /// </summary>
    public class KeywordsWatcherClass
    {
        public List<WKeywordClass> watchedKeywords = null;

        /// <summary>
        /// Special position codes. keepOldPositionValue from requestManager makes a refresh leave
        /// the stored result untouched, and erasePositionValue marks an engine that holds no
        /// result. The other values are stored like any position.
        /// </summary>
        public enum positionValues { greaterThenMaxSearched = 0, errorPositionValue = -1, erasePositionValue = -2, keepOldPositionValue = -3 };

        /// <summary>
        /// Per-keyword state for five engines: a position, the maximum depth searched when it was
        /// taken, and a timestamp string. Because this is a class, entries read from
        /// watchedKeywords are shared references, and changes to them show up in the list.
        /// </summary>
        public class WKeywordClass
        {
            public string keyword;
            public string GoogleDate;
            public string YahooDate;
            public string BingDate;
            public string AOLDate;
            public string AskDate;
            public int GooglePosition;
            public int YahooPosition;
            public int BingPosition;
            public int AOLPosition;
            public int AskPosition;

            public int maxGoogleSearched;
            public int maxYahooSearched;
            public int maxBingSearched;
            public int maxAskSearched;
            public int maxAOLSearched;

            /// <summary>
            /// Starts each engine at erasePositionValue with an empty date and a zero max depth,
            /// the same state the erase methods produce, so a new keyword counts as having no
            /// results.
            /// </summary>
            public WKeywordClass(string keyword)
            {
                this.keyword = keyword;
                GoogleDate = "";
                YahooDate = "";
                BingDate = "";
                AOLDate = "";
                AskDate = "";
                GooglePosition = (int)positionValues.erasePositionValue;
                YahooPosition = (int)positionValues.erasePositionValue;
                BingPosition = (int)positionValues.erasePositionValue;
                AOLPosition = (int)positionValues.erasePositionValue;
                AskPosition = (int)positionValues.erasePositionValue;

                maxGoogleSearched = 0;
                maxYahooSearched = 0;
                maxBingSearched = 0;
                maxAskSearched = 0;
                maxAOLSearched = 0;
            }

            /// <summary>
            /// Asks requestManager for the keyword's Google position on site. Unless the answer is
            /// keepOldPositionValue, it stores the position, the
            /// appSettings.maxWatchedKeywordPosition in force for this check, and the local time as
            /// "dd.MM.yyyy HH:mm:ss". A keep-old answer leaves all three values from the previous
            /// check.
            /// </summary>
            public void refreshGooglePosition(Settings appSettings, string site)
            {
                int result = requestManager.getGoogleKeywordPosition(appSettings, keyword, site);
                if (result != (int)KeywordsWatcherClass.positionValues.keepOldPositionValue)
                {
                    GooglePosition = result;
                    maxGoogleSearched = appSettings.maxWatchedKeywordPosition;
                    GoogleDate = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                }
            }
            /// <summary>
            /// Returns the Google fields to their initial no-result state;
            /// deleteKeywordWatchForSearchEngine checks for erasePositionValue to decide whether to
            /// remove the keyword.
            /// </summary>
            public void eraseGooglePosition()
            {
                GooglePosition = (int)KeywordsWatcherClass.positionValues.erasePositionValue;
                maxGoogleSearched = 0;
                GoogleDate = "";
            }

            /// <summary>
            /// Same steps as refreshGooglePosition, for Yahoo.
            /// </summary>
            public void refreshYahooPosition(Settings appSettings, string site)
            {
                int result = requestManager.getYahooKeywordPosition(appSettings, keyword, site);
                if (result != (int)KeywordsWatcherClass.positionValues.keepOldPositionValue)
                {
                    YahooPosition = result;
                    maxYahooSearched = appSettings.maxWatchedKeywordPosition;
                    YahooDate = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                }
            }
            public void eraseYahooPosition()
            {
                YahooPosition = (int)KeywordsWatcherClass.positionValues.erasePositionValue;
                maxYahooSearched = 0;
                YahooDate = "";
            }

            /// <summary>
            /// Same steps as refreshGooglePosition, for Bing.
            /// </summary>
            public void refreshBingPosition(Settings appSettings, string site)
            {
                int result = requestManager.getBingKeywordPosition(appSettings, keyword, site);
                if (result != (int)KeywordsWatcherClass.positionValues.keepOldPositionValue)
                {
                    BingPosition = result;
                    maxBingSearched = appSettings.maxWatchedKeywordPosition;
                    BingDate = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                }
            }
            public void eraseBingPosition()
            {
                BingPosition = (int)KeywordsWatcherClass.positionValues.erasePositionValue;
                maxBingSearched = 0;
                BingDate = "";
            }

            /// <summary>
            /// Same steps as refreshGooglePosition, for AOL.
            /// </summary>
            public void refreshAOLPosition(Settings appSettings, string site)
            {
                int result = requestManager.getAOLKeywordPosition(appSettings, keyword, site);
                if (result != (int)KeywordsWatcherClass.positionValues.keepOldPositionValue)
                {
                    AOLPosition = result;
                    maxAOLSearched = appSettings.maxWatchedKeywordPosition;
                    AOLDate = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                }
            }
            public void eraseAOLPosition()
            {
                AOLPosition = (int)KeywordsWatcherClass.positionValues.erasePositionValue;
                maxAOLSearched = 0;
                AOLDate = "";
            }

            /// <summary>
            /// Same steps as refreshGooglePosition, for Ask.
            /// </summary>
            public void refreshAskPosition(Settings appSettings, string site)
            {
                int result = requestManager.getAskKeywordPosition(appSettings, keyword, site);
                if (result != (int)KeywordsWatcherClass.positionValues.keepOldPositionValue)
                {
                    AskPosition = result;
                    maxAskSearched = appSettings.maxWatchedKeywordPosition;
                    AskDate = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                }
            }
            public void eraseAskPosition()
            {
                AskPosition = (int)KeywordsWatcherClass.positionValues.erasePositionValue;
                maxAskSearched = 0;
                AskDate = "";
            }

            /// <summary>
            /// Dispatches to the matching refresh method and returns true; for None it makes no
            /// request and returns false.
            /// </summary>
            public bool refreshPosition(searchEngines engine, Settings appSettings, string site)
            {
                switch (engine)
                {
                    case searchEngines.Google: this.refreshGooglePosition(appSettings, site); return true;
                    case searchEngines.Yahoo: this.refreshYahooPosition(appSettings, site); return true;
                    case searchEngines.Bing: this.refreshBingPosition(appSettings, site); return true;
                    case searchEngines.Ask: this.refreshAskPosition(appSettings, site); return true;
                    case searchEngines.AOL: this.refreshAOLPosition(appSettings, site); return true;
                    default: return false;
                }
            }

            /// <summary>
            /// Stops keyword-position requests through requestManager; the call passes nothing
            /// about this keyword or engine.
            /// </summary>
            public void stopRefreshPosition()
            {
                requestManager.stopGetSearchEngineKeywordPositionRQ();
            }

            /// <summary>
            /// Returns the timestamp string of the last stored check for an engine; None gives an
            /// empty string, like an engine that has never been checked.
            /// </summary>
            public string getData(searchEngines se)
            {
                switch (se)
                {
                    case searchEngines.Google: return this.GoogleDate;
                    case searchEngines.Yahoo: return this.YahooDate;
                    case searchEngines.Bing: return this.BingDate;
                    case searchEngines.Ask: return this.AskDate;
                    case searchEngines.AOL: return this.AOLDate;
                    default: return "";
                }
            }

            /// <summary>
            /// Returns the stored position; None reads as erasePositionValue, the same as an engine
            /// with no result.
            /// </summary>
            public int getPosition(searchEngines se)
            {
                switch (se)
                {
                    case searchEngines.Google: return this.GooglePosition;
                    case searchEngines.Yahoo: return this.YahooPosition;
                    case searchEngines.Bing: return this.BingPosition;
                    case searchEngines.Ask: return this.AskPosition;
                    case searchEngines.AOL: return this.AOLPosition;
                    default: return (int)positionValues.erasePositionValue;
                }
            }
        }


        /// <summary>
        /// None is the fallback for unknown names in getSearchEngine, and the per-engine switches
        /// ignore it.
        /// </summary>
        public enum searchEngines { Google, Yahoo, Bing, AOL, Ask, None };

        /// <summary>
        /// Maps an exact, case-sensitive name to its engine, so "google" gives None.
        /// getSearchEngineString reverses this mapping, and the five names round-trip.
        /// </summary>
        public static searchEngines getSearchEngine(string engine)
        {
            switch (engine)
            {
                case "Google": return WebM.KeywordsWatcherClass.searchEngines.Google;
                case "Yahoo": return WebM.KeywordsWatcherClass.searchEngines.Yahoo;
                case "Bing": return WebM.KeywordsWatcherClass.searchEngines.Bing;
                case "Ask": return WebM.KeywordsWatcherClass.searchEngines.Ask;
                case "AOL": return WebM.KeywordsWatcherClass.searchEngines.AOL;
            }
            return KeywordsWatcherClass.searchEngines.None;
        }

        /// <summary>
        /// Inverse of getSearchEngine: None and any other value give "None", which getSearchEngine
        /// maps back to None.
        /// </summary>
        public static string getSearchEngineString(searchEngines engine)
        {
            switch (engine)
            {
                case KeywordsWatcherClass.searchEngines.Google: return "Google";
                case KeywordsWatcherClass.searchEngines.Yahoo: return "Yahoo";
                case KeywordsWatcherClass.searchEngines.Bing: return "Bing";
                case KeywordsWatcherClass.searchEngines.Ask: return "Ask";
                case KeywordsWatcherClass.searchEngines.AOL: return "AOL";
            }
            return "None";
        }

        /// <summary>
        /// Get scans in order and returns the first entry whose keyword equals the text exactly
        /// (case-sensitive), or null if none does. Set replaces every matching entry and does
        /// nothing when there is no match, so it cannot insert a new keyword.
        /// </summary>
        public WKeywordClass this[string keyword]
        {
            get
            {
                for (int i = 0; i < watchedKeywords.Count; i++)
                    if (watchedKeywords[i].keyword == keyword)
                        return watchedKeywords[i];
                return null;
            }
            set
            {
                for (int i = 0; i < watchedKeywords.Count; i++)
                    if (watchedKeywords[i].keyword == keyword)
                        watchedKeywords[i] = value;
            }
        }

        public KeywordsWatcherClass()
        {
            watchedKeywords = new List<WKeywordClass>();
        }

        /// <summary>
        /// Erases one engine's result for a keyword, then removes the keyword from watchedKeywords
        /// once all five positions are erasePositionValue. The keyword must already be watched,
        /// because the indexer returns null otherwise. For None it returns false but still runs the
        /// removal check.
        /// </summary>
        public bool deleteKeywordWatchForSearchEngine(searchEngines engine, string keyword)
        {
            bool goodDelete = false;

            WKeywordClass kw = this[keyword];

            switch (engine)
            {
                case searchEngines.Google: kw.eraseGooglePosition(); goodDelete = true; break;
                case searchEngines.Yahoo: kw.eraseYahooPosition(); goodDelete = true; break;
                case searchEngines.Bing: kw.eraseBingPosition(); goodDelete = true; break;
                case searchEngines.Ask: kw.eraseAskPosition(); goodDelete = true; break;
                case searchEngines.AOL: kw.eraseAOLPosition(); goodDelete = true; break;
                default: goodDelete = false; break;
            }
            this[keyword] = kw;

            // A new keyword that was never refreshed is already fully erased, so erasing any one
            // engine removes the whole entry. Remove compares by reference here, because
            // WKeywordClass keeps default equality, so it takes out this exact object.
            if(kw.GooglePosition==(int)positionValues.erasePositionValue && kw.YahooPosition==(int)positionValues.erasePositionValue && kw.BingPosition==(int)positionValues.erasePositionValue && kw.AskPosition==(int)positionValues.erasePositionValue && kw.AOLPosition==(int)positionValues.erasePositionValue)
                this.watchedKeywords.Remove(kw);

            return goodDelete;
        }
    }

    /// <summary>
    /// Monitoring settings, the latest result and the result history for one site, with defaults
    /// taken from Settings.
    /// </summary>
    public class SiteMonitor
    {
        public bool keepHistory;
        /// <summary>
        /// Age limit in days used by doEraseHistoryOlder; 0 keeps every item.
        /// </summary>
        public int eraseHistoryOlder;
        public List<historyItem> history;
        public bool timerTicked;

        public enum Status { NotTested, Good, Error, Timeout, BadContent, Varies }

        /// <summary>
        /// Display text for a status; getStatusType parses these texts back, so the pair
        /// round-trips.
        /// </summary>
        public static string getStatusText(Status type)
        {
            switch (type)
            {
                case Status.NotTested: return "Not Tested";
                case Status.Good: return "Good";
                case Status.Varies: return "Varies";
                case Status.Error: return "Error";
                case Status.Timeout: return "Timeout";
                case Status.BadContent: return "Bad Content";
                default: return "Not Tested";
            }
        }

        /// <summary>
        /// Same text mapping as getStatusText, applied to this monitor's status field.
        /// </summary>
        public string statusString
        {
            get
            {
                switch (status)
                {
                    case Status.NotTested: return "Not Tested";
                    case Status.Good: return "Good";
                    case Status.Varies: return "Varies";
                    case Status.Error: return "Error";
                    case Status.Timeout: return "Timeout";
                    case Status.BadContent: return "Bad Content";
                    default: return "Not Tested";
                }
            }
        }

        /// <summary>
        /// Trims and lower-cases before matching, so " Bad Content " gives BadContent; unknown text
        /// falls back to NotTested. status must not be null.
        /// </summary>
        public static Status getStatusType(string status)
        {
            switch (status.Trim().ToLower())
            {
                case "not tested": return Status.NotTested;
                case "good": return Status.Good;
                case "varies": return Status.Varies;
                case "error": return Status.Error;
                case "timeout": return Status.Timeout;
                case "bad content": return Status.BadContent;
            }
            return Status.NotTested;
        }

        public Status status;

        public bool useRefresh;
        public Settings.refresh refresh;
        /// <summary>
        /// Milliseconds until the next refresh, as set by resetTimeLeftTillRefresh.
        /// </summary>
        public double timeLeftTillRefresh;

        public float responseTime;
        public string statusAt;

        public int testTimeout;

        public int testsCount;
        public int testsBetweenTime;

        public bool useTestContent;
        public string textForTestContent;

        /// <summary>
        /// Starts untested, takes its test defaults from appSettings and copies the default refresh
        /// rate and unit into a new Settings.refresh owned by this monitor.
        /// resetTimeLeftTillRefresh runs only after refresh is set, because it reads it. By default
        /// history is kept and trimmed to 7 days.
        /// </summary>
        public SiteMonitor(Settings appSettings)
        {
            status = SiteMonitor.Status.NotTested;
            statusAt = "";
            responseTime = 0;

            testsCount = appSettings.defaultTestsCount;
            testsBetweenTime = appSettings.defaultTestsBetweenTime;
            testTimeout = appSettings.defaultTestTimeout;

            useTestContent = false;
            textForTestContent = "";

            this.useRefresh = false;
            this.timerTicked = false;
            this.refresh = new WebM.Settings.refresh(appSettings.defaultRefreshSiteResponse.refreshRate,appSettings.defaultRefreshSiteResponse.refreshEvery);
            resetTimeLeftTillRefresh();
            history = new List<historyItem>();
            keepHistory = true;
            eraseHistoryOlder = 7;
        }

        /// <summary>
        /// Starts monitoring site through requestManager with the given response callback, then has
        /// the site write its monitoring info once that call returns.
        /// </summary>
        public void analyze(SiteClass site, requestManager.getWebResponses writeWebresponses, Settings appSettings)
        {
            requestManager.startSiteMonitor(site, writeWebresponses, appSettings);
            site.writeSiteMonitoringInfo(appSettings);
        }

        public void stopAnalyze()
        {
            requestManager.stopSiteMonitor();
        }

        /// <summary>
        /// Converts refresh into milliseconds; for example, rate 2 with hours gives 3600000 * 2 =
        /// 7200000. A rate of 0 or less, or the unit none, skips the switch and leaves the previous
        /// value, which is 0 on the first call from the constructor. Whenever the result is 0,
        /// useRefresh is turned off.
        /// </summary>
        public void resetTimeLeftTillRefresh()
        {
            try
            {
                if (this.refresh.refreshRate > 0 && this.refresh.refreshEvery != Settings.refresh.RefreshEvery.none)
                {
                    switch (this.refresh.refreshEvery)
                    {
                        case Settings.refresh.RefreshEvery.seconds: this.timeLeftTillRefresh = 1000 * this.refresh.refreshRate; break;
                        case Settings.refresh.RefreshEvery.minutes: this.timeLeftTillRefresh = 60000 * this.refresh.refreshRate; break;
                        case Settings.refresh.RefreshEvery.hours: this.timeLeftTillRefresh = 3600000 * this.refresh.refreshRate; break;
                        // Widened to double before storing; e.g. refreshRate 5 with minutes gives
                        // 60000 * 5 = 300000 milliseconds. Days are multiplied as a double, so 25
                        // days or more do not overflow an int.
                        case Settings.refresh.RefreshEvery.days: this.timeLeftTillRefresh = 86400000.0 * this.refresh.refreshRate; break;
                        default: this.timeLeftTillRefresh = 0; break;
                    }
                }
            }
            catch { }
            if (this.timeLeftTillRefresh == 0) useRefresh = false;
        }
        
        /// <summary>
        /// Keeps each item whose statusAt, parsed as "dd.MM.yyyy HH:mm" in en-GB, plus
        /// eraseHistoryOlder days is not before now: with 7, an item 6 days old stays and one 8
        /// days old goes. It builds a new list and swaps it in, because removing inside the foreach
        /// would throw. A statusAt in any other format makes ParseExact throw FormatException.
        /// </summary>
        public void doEraseHistoryOlder()
        {
            List<historyItem> newHistory = new List<historyItem>();
            foreach (historyItem item in this.history)
                if (eraseHistoryOlder==0 || DateTime.ParseExact(item.statusAt, "dd.MM.yyyy HH:mm", new System.Globalization.CultureInfo("en-GB")).AddDays(eraseHistoryOlder) >= DateTime.Now)
                    newHistory.Add(item);
            history = newHistory;
        }

        /// <summary>
        /// One recorded check; statusAt must follow the "dd.MM.yyyy HH:mm" format that
        /// doEraseHistoryOlder parses.
        /// </summary>
        public struct historyItem
        {
            public Status status;
            public string statusAt;
            public string responseMessage;
            public float responseTime;
        }
    }



}
