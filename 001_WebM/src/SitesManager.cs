using System;
using System.Collections.Generic;
using System.Linq;
using Google.GData.WebmasterTools;
using System.Web;
using System.Windows.Forms;
using Google.GData.Client;
namespace WebM
{
    public class SitesManager
    {
        public Settings.refresh siteMonitoringTimer;
        private List<SiteClass> sites;
        private DateTime minSearchQueriesDate;
        private DateTime maxSearchQueriesDate;
        public MessagesClass messages;
        /// <summary>
        /// Get min search queries date
        /// </summary>
        public DateTime MinSearchQueriesDate
        {get{return minSearchQueriesDate;}}
        /// <summary>
        /// Get max search queries date
        /// </summary>
        public DateTime MaxSearchQueriesDate
        {get{return maxSearchQueriesDate;}}
        /// <summary>
        /// Get sites count in sites list
        /// </summary>
        public int sitesCount
        {
            get 
            {
                return sites.Count;
            }
        }
        /// <summary>
        /// Is sites list null
        /// </summary>
        public bool isSitesListNull
        {
            get 
            {
                // The constructor always creates a list, so this is true only after Sites has been
                // set to null; sitesCount and the indexers would then throw.
                if (sites == null)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Get site with specified title
        /// </summary>
        public SiteClass this[string siteTitle]
        {
            get 
            {
                // Returns the first match, or null when the title is absent or the list is empty.
                for (int i = 0; i < sites.Count; i++)
                    if (sites[i].siteTitle == siteTitle) return sites[i];
                return null;
            }
            set 
            {
                for (int i = 0; i < sites.Count; i++)
                    if (sites[i].siteTitle == siteTitle) sites[i] = value;
            }
        }
        /// <summary>
        /// Get site with specified index in list
        /// </summary>
        public SiteClass this[int index]
        {
            get 
            {
                // Out-of-range indexes return null instead of throwing, and the setter ignores
                // them.
                if (index >= 0 && index < sites.Count)
                    return sites[index];
                else
                    return null;
            }
            set 
            {
                if (index >= 0 && index < sites.Count)
                    sites[index] = value;
            }
        }
        /// <summary>
        /// Clear sites list
        /// </summary>
        public void clearSitesList()
        {
            sites.Clear();
        }
        /// <summary>
        /// Get or set sites list
        /// </summary>
        public List<SiteClass> Sites
        {
            get
            {//return the sites list
                return sites;
            }
            set
            {//set the sites list
                sites = value;
            }
        }
        /// <summary>
        /// Update or add sites to the list
        /// </summary>
        /// <param name="sites">Sites received form GTW - Will contain new sites and sites that need to be keept</param>
        /// <param name="appSettings">Local User Settings</param>
        public void updateOrAddSitesInList(Feed<Google.WebmasterTools.Sites> sites, Settings appSettings)
        {//gets the response from the google webmaster tools
            //keeps in memory the old sites list
            SitesManager oldList = new SitesManager();
            // The old list is snapshotted into a separate manager so that clearing this.sites
            // below does not lose the entries that must be matched and kept.
            SiteClass[] vectSites = new SiteClass[this.sites.Count];
            this.sites.CopyTo(vectSites);
            oldList.sites = vectSites.ToList();
            //sets the sites list
            this.sites.Clear();
            SiteClass siteEntry;
            // Sites that no longer appear in the feed are not re-added, so after this loop the
            // list holds exactly the feed's entries, in feed order.
            foreach (Google.WebmasterTools.Sites siteGTW in sites.Entries)
            {//going through all the entries from the gettinSites response
                //check if the entry exists in the sites list
                siteEntry = oldList[siteGTW.Title];
                if (siteEntry == null)
                {//it means it's a new site
                    addSiteClassObject(siteGTW, appSettings);
                }
                else
                {//site was already in the list, just update the sites information
                    // The existing object is re-added rather than rebuilt, so local state held on
                    // it survives; only the service fields are refreshed.
                    this.sites.Add(siteEntry);
                    siteEntry.setGoogleSiteInfo(siteGTW);
                }
            }
        }
        /// <summary>
        /// Add a new SiteClass object to the sites list that was received from Google
        /// </summary>
        public void addSiteClassObject(Google.WebmasterTools.Sites site, Settings appSettings)
        {
            sites.Add(new SiteClass(site, appSettings));
        }
        /// <summary>
        /// Add a new SiteClass object to the sites list
        /// </summary>
        public void addSiteClassObject(SiteClass site)
        {
            sites.Add(site);
        }
        /// <summary>
        /// Check if site exists in list
        /// </summary>
        /// <param name="Title">URL of the site that needs to be checked</param>
        public bool siteExistsInList(string Title)
        {//returns true if the site exists in the list
            foreach (SiteClass site in sites)
                if (site.siteTitle == Title) return true;
            return false;
        }
        /// <summary>
        /// Find the index of a site in the site list
        /// </summary>
        /// <param name="Title">URL of the site</param>
        public int getSiteIndexFromList(string Title)
        {//returns the site index in the sites list, if it exists. else, -1
            for (int i = 0; i < sites.Count; i++)
                if (sites[i].siteTitle == Title) return i;
            return -1;
        }
        /// <summary>
        /// Check if the URL of the site exists in the list
        /// </summary>
        /// <param name="Title">URL of the site</param>
        /// <param name="sites">List of sites</param>
        public static bool siteExistsInList(string Title, List<SiteClass> sites)
        {//returns true if the site exists in the list, false if not
            // Unlike the other static lookups, this one tolerates a null list and reports false.
            if (sites != null)
            {
                foreach (SiteClass site in sites)
                    if (site.siteTitle == Title) return true;
            }
            return false;
        }
        /// <summary>
        /// Get the site index, given the URL of the site
        /// </summary>
        /// <param name="title">URL of the site</param>
        /// <param name="sites">List of sites</param>
        public static int getSiteIndexFromList(string title, List<SiteClass> sites)
        {//returns the site index in the sites list, if it exists. else, -1
            // Throws on a null list; returns -1 when the title is absent.
            for (int i = 0; i < sites.Count; i++)
                if (sites[i].siteTitle == title) return i;
            return -1;
        }
        /// <summary>
        /// Get the SiteClass object, given the URL of a site
        /// </summary>
        /// <param name="title">URL of the site</param>
        /// <param name="sites">List of sites</param>
        public static SiteClass getSiteClassObject(string title, List<SiteClass> sites)
        {//returns the site from the sites list, if it exists. else, null
            for (int i = 0; i < sites.Count; i++)
                if (sites[i].siteTitle == title) return sites[i];
            return null;
        }
        /// <summary>
        /// Get he default directory of Sitemaps
        /// </summary>
        /// <param name="appSettings">Local user settings</param>
        public static string getSitemapsDefaultDirectory(Settings appSettings)
        {//returns the default directory of sitemaps
            // The path is built under the program's start folder, with a subfolder named by the
            // user setting.
            return Application.StartupPath + "\\" + appSettings.user + "\\Sitemaps";
        }
        /// <summary>
        /// SitesManager Constructor
        /// </summary>
        public SitesManager()
        {
            sites = new List<SiteClass>();
            // The default query window runs from 38 days ago to 3 days ago, both at midnight local
            // time; for example, on the 40th day of a month it covers days 2 to 37, a 35-day span.
            minSearchQueriesDate = DateTime.Now.AddDays(-38).Date; 
            maxSearchQueriesDate = DateTime.Now.AddDays(-3).Date; 
            messages = new MessagesClass();
            // A fresh manager starts with a one-second refresh period.
            siteMonitoringTimer = new Settings.refresh(
                1, Settings.refresh.RefreshEvery.seconds);
        }
        /// <summary>
        /// Delete site from a user sites list
        /// </summary>
        /// <param name="appSettings">Local user settings</param>
        /// <param name="siteTitle">URL of the site</param>
        public void deleteSite(Settings appSettings, string siteTitle)
        {//deletes a site from the sites list
            Google.WebmasterTools.WebmasterToolsRequest service = requestManager.getWebmasterToolsRequest(appSettings);
            try
            {
                // The title is URL-encoded twice before being appended to the feed address;
                // removing one encoding changes the request path.
                service.Delete(new Uri(
                    "https://www.google.com/webmasters/tools/feeds/sites/" + 
                    HttpUtility.UrlEncode(HttpUtility.UrlEncode(siteTitle))), null);
                LogFile.writeLogFile("Site " + siteTitle + " was deleted");
                // The local entry is removed only after the service call returns without throwing,
                // so a failed delete leaves the list unchanged.
                sites.Remove(this[siteTitle]);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Removing site " + siteTitle);
            }
        }
        /// <summary>
        /// Delete site from a user sites list
        /// </summary>
        /// <param name="appSettings">Local user settings</param>
        /// <param name="site">SiteClass object - Site that needs to be removed</param>
        public void deleteSite(Settings appSettings, SiteClass site)
        {//deletes a site from the sites list
            // This passes fullTitle, while the string overload looks up the local entry by
            // siteTitle; if the two differ, the service delete can succeed without the local entry
            // being removed.
            deleteSite(appSettings, site.fullTitle);
        }
        /// <summary>
        /// Delete site from a user sites list
        /// </summary>
        /// <param name="appSettings">Local user settings</param>
        /// <param name="site">Site's index in the sites list</param>
        public void deleteSite(Settings appSettings, int site)
        {//deletes a site from the sites list
            // An out-of-range index makes the indexer return null, so site.fullTitle in the
            // overload above throws before any request is made.
            deleteSite(appSettings, this[site]);
        }
        /// <summary>
        /// Add site to a user sites list
        /// </summary>
        /// <param name="appSettings">Local user settings</param>
        /// <param name="siteTitle">URL of the site</param>
        public void addSite(Settings appSettings, string siteTitle)
        {//adds a new site to the sites list
            Google.WebmasterTools.WebmasterToolsRequest service = requestManager.getWebmasterToolsRequest(appSettings);
            try
            {
                Google.WebmasterTools.Sites site = new Google.WebmasterTools.Sites(siteTitle, "text/plain");
                Google.WebmasterTools.Sites googleResponse = service.AddSite(site);
                SiteClass siteEntry = new SiteClass(googleResponse, appSettings);
                LogFile.writeLogFile("Site " + siteTitle + " was added");
                // The local list grows only when AddSite returns; any exception is logged and
                // swallowed, so callers cannot tell a failed add from a successful one except by
                // checking the list.
                sites.Add(siteEntry);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex, "Adding site " + siteTitle);
            }
        }
        /// <summary>
        /// Stop sites refreshing
        /// </summary>
        public void stopSitesRefresh()
        {//stop all threads that do GTW searches
            // Each background fetch type is stopped in turn; a new fetch type added elsewhere
            // needs its own stop call here.
            requestManager.stopGetSitemapsRQ();
            requestManager.stopGetSearchQueriesRQ();
            requestManager.stopGetLinksRQ();
            requestManager.stopGetKeywordsRQ();
            requestManager.stopGetCrawlErrorsRQ();
            requestManager.stopGetRankRQ();
        }
    }
}
