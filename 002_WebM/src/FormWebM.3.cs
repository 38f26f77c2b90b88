/*
 * Holds the main window's handlers for the pinnable message panel, the update check, colour
 * themes, stopping background work, the site-list filter, and site selection with per-tab routing.
 * A click or key on the site list goes to selectSite, which moves currentSiteIndex into
 * oldSiteIndex and highlights the new row. The visible tab's select method then either paints the
 * site, starts its initialization, or calls cancelSelectionSite to put the old selection back
 * while a worker is busy. The tab controls' Tag, loadingSiteInfo.Tag and the list rows' Tag hold
 * site titles, and these are compared to tell which site each panel or worker belongs to. The stop
 * methods and hasStopedWork share the seven BackgroundWorkers, so clearing waits until none of
 * them is busy.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;

using Google.GData.Client;
using Google.GData.WebmasterTools;

using GlacialComponents.Controls.GlacialListView;

using WebM.Properties;

namespace WebM
{
    public partial class FormWebM : Form
    {
        #region LABEL
        /// <summary>
        /// Hides the message panel only while it is not pinned; a non-null panelMessages.Tag means
        /// the user pinned it through the label click.
        /// </summary>
        private void textBoxMessages_MouseLeave(object sender, EventArgs e)
        {
            //hide the message panel after mouse leave
            if (System.Threading.Thread.CurrentThread == mainThread)
            {
                if (panelMessages.Tag == null)
                {
                    panelMessages.Hide();
                    panelMessages.SendToBack();
                    this.toolStripLabelMessages.Image = null;
                }
                // The wait timer is stopped whether or not the panel was hidden, so a pending
                // delayed show is dropped once the pointer leaves the text box.
                this.tmWaitMessageWindow.Stop();
            }
            else
            {
                EventHandler callback = new EventHandler(textBoxMessages_MouseLeave);
                Object[] args = new Object[2] { sender, e };
                this.Invoke(callback, args);
            }
        }

        /// <summary>
        /// Starts tmWaitMessageWindow; the text box's MouseLeave and the pin click are the places
        /// in this code that stop it again.
        /// </summary>
        private void toolStripLabelMessages_MouseLeave(object sender, EventArgs e)
        {
            //start the timer to show the messages panel if mouse is over it for more than 1s and a new message has arrived
            this.tmWaitMessageWindow.Start();
        }

        /// <summary>
        /// Toggles the pin: the first click stores "pin" in the panel's Tag, shows the red pin icon
        /// and keeps the panel on top; the next click clears the Tag and icon and hides the panel.
        /// </summary>
        private void toolStripLabelMessages_Click(object sender, EventArgs e)
        {
            if (this.panelMessages.Tag == null)
            {
                this.panelMessages.Tag = "pin";
                this.toolStripLabelMessages.Image = this.imageListWebM16.Images["pin_red"];
                this.panelMessages.BringToFront();
                this.panelMessages.Show();
                // A pinned panel is already visible, so the delayed show from the timer is
                // cancelled.
                this.tmWaitMessageWindow.Stop();
            }
            else
            {
                this.panelMessages.Tag = null;
                this.toolStripLabelMessages.Image = null;
                this.panelMessages.Hide();
                this.panelMessages.SendToBack();
            }
        }
        #endregion
        #region ABOUT AND UPDATE
        /// <summary>
        /// Owner ties the About box to the main form, and ShowDialog blocks input to the form until
        /// the box closes.
        /// </summary>
        private void toolStripButtonAbout_Click(object sender, EventArgs e)
        {
            AboutBox ab = new AboutBox();
            ab.Owner = this;
            ab.ShowDialog();
        }

        /// <summary>
        /// Check if compareVersion is / isn't higher than version
        /// </summary>
        /// <param name="version"></param>
        /// <param name="compareVersion"></param>
        /// <returns></returns>
        private bool isNewVersion(string version, string compareVersion)
        {
            string tempCompareVersion = compareVersion;
            string[] myVersion = version.Split('.');
            foreach (string part in myVersion)
            {
                // When the leading remaining part of compareVersion is greater than this part,
                // compareVersion is newer.
                if (((tempCompareVersion.Split('.')).Length > 0) ? (Convert.ToInt32(tempCompareVersion.Split('.')[0]) > Convert.ToInt32(part)) : false)
                    return true;
                // On equal parts, the leading part and its dot are cut off so the next loop pass
                // compares the following parts; otherwise the answer is false.
                if (((tempCompareVersion.Split('.')).Length > 1) ? (Convert.ToInt32(tempCompareVersion.Split('.')[0]) == Convert.ToInt32(part)) : false)
                    tempCompareVersion = tempCompareVersion.Substring(tempCompareVersion.Split('.')[0].Length + 1);
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Downloads an XML document and takes the text of its latest_version, downloadlink and
        /// info elements. It offers the download when that version is newer than the running one.
        /// The same handler serves the menu item and other callers; only the menu item gets the "No
        /// new Version" reply.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WebRequest req = WebRequest.Create("https://updates.example/updates/seoWebM.xml");
            try
            {
                // Starts at the running version, so a document without latest_version compares
                // equal and never counts as newer.
                string latestVersion = Application.ProductVersion;
                string link = "";
                string info = "";
                XmlTextReader reader = new XmlTextReader(req.GetResponse().GetResponseStream());
                // A null resolver stops the reader from fetching any external resources that the
                // downloaded document refers to.
                reader.XmlResolver = null;
                while (!reader.EOF)
                {
                    // Each Read advances one node; after a matching start element, the extra Read
                    // moves onto its text node, whose Value is the element's content.
                    reader.Read();
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "latest_version")
                        {
                            reader.Read();
                            latestVersion = reader.Value;
                        }
                        else
                            if (reader.Name == "downloadlink")
                            {
                                reader.Read();
                                link = reader.Value;

                            }
                            else
                                if (reader.Name == "info")
                                {
                                    reader.Read();
                                    info = reader.Value;
                                }
                    }
                }
                reader.Close();
                // An offer needs both a newer version and a non-empty link; a newer version
                // without a link falls to the "No new Version" branch.
                if (isNewVersion(Application.ProductVersion, latestVersion) && link != "")
                {
                    string mess = "Update to version " + latestVersion + " ?" + Environment.NewLine+Environment.NewLine;
                    mess += "Version information :" + Environment.NewLine + info;
                    if (MessageBox.Show(mess, "Latest version " + latestVersion, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Only links with an http or https scheme are handed to Process.Start; any
                        // other link is ignored silently even after the user answered Yes.
                        if (link.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || link.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessStartInfo downloadSeoWebM = new ProcessStartInfo(link);
                            downloadSeoWebM.CreateNoWindow = false;
                            Process.Start(downloadSeoWebM);
                        }
                    }
                }
                else
                    if (sender == checkForUpdatesToolStripMenuItem)//user did it, not autoupdater
                        MessageBox.Show("No new Version", "Latest version " + Application.ProductVersion, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch(Exception testEx)
            {
                LogFile.writeLogFile(testEx, "Update Error");
            }
        }
        #endregion
        #region Register
        /// <summary>
        /// Shows the registerApp control if hidden and raises it above its sibling controls.
        /// </summary>
        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!registerApp.Visible)
                registerApp.Visible = true;
            registerApp.BringToFront();
        }
        #endregion
        #region SETTINGS
        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            // Opens the settings window modally; the call returns only after it closes.
            settingsWindow.ShowDialog();
        }

        /// <summary>
        /// Applies the three colour pairs from appSettings. Pair 1 covers the top strip and the
        /// message panel. Pair 2 covers the site list and unselected rows. Pair 3 covers selected
        /// rows, the message text box, action buttons and the active toolbar button. Any exception
        /// is swallowed, so a failure part way leaves the controls set before it in the new
        /// colours.
        /// </summary>
        private void changeColors()
        {
            try
            {
                #region cpGoogleWebmasterTools
                // Text and background colours are swapped here on purpose, so this label stands
                // out against the pair-1 background.
                this.labelVerified.BackColor = appSettings.ColorText1;
                this.labelVerified.ForeColor = appSettings.ColorBackground1;

                this.buttonGetSelectedLinksFromScan.BackColor = appSettings.ColorBackground1;
                this.buttonGetSelectedLinksFromScan.ForeColor = appSettings.ColorText1;
                this.buttonGetAllLinksFromScan.BackColor = appSettings.ColorBackground1;
                this.buttonGetAllLinksFromScan.ForeColor = appSettings.ColorText1;
                #endregion
                #region cpTop
                this.toolStripUser.BackColor = appSettings.ColorBackground1;
                this.tslUser.ForeColor = appSettings.ColorText1;
                this.toolStripButtonChangeUser.ForeColor = appSettings.ColorText1;

                this.toolStripLabelCurrentSite.ForeColor = appSettings.ColorText1;

                this.toolStripLabelMessages.ForeColor = appSettings.ColorText1;
                this.panelMessages.BackColor = appSettings.ColorBackground1;
                #endregion
                #region cpLeft
                this.splitContainerUserSites.BackColor = appSettings.ColorBackground2;
                this.splitContainerSelectedSite.BackColor = appSettings.ColorBackground2;
                this.glvSites.BackColor = appSettings.ColorBackground2;
                this.glvSites.ForeColor = appSettings.ColorText2;

                this.textBoxMessages.BackColor = appSettings.ColorBackground3;
                this.textBoxMessages.ForeColor = appSettings.ColorText3;

                this.glvSites.SelectedTextColor = appSettings.ColorText3;
                this.glvSites.SelectionColor = appSettings.ColorBackground3;
                // Each row is recoloured by hand because selectSite and cancelSelectionSite paint
                // the rows' own colours; the list's selection colours alone would not change
                // existing rows.
                foreach (GLVItem glvi in this.glvSites.Items)
                {
                    if (glvi.Selected)
                    {
                        glvi.ForeColor = appSettings.ColorText3;
                        glvi.BackColor = appSettings.ColorBackground3;
                    }
                    else
                    {
                        glvi.ForeColor = appSettings.ColorText2;
                        glvi.BackColor = appSettings.ColorBackground2;
                    }
                }
                this.glvSites.Refresh();

                this.buttonVerify.BackColor = appSettings.ColorBackground3;
                this.buttonVerify.ForeColor = appSettings.ColorText3;

                this.buttonScan.BackColor = appSettings.ColorBackground3;
                this.buttonScan.ForeColor = appSettings.ColorText3;

                this.buttonSaveSitemap.BackColor = appSettings.ColorBackground3;
                this.buttonSaveSitemap.ForeColor = appSettings.ColorText3;
                this.buttonUploadSitemapToFTP.BackColor = appSettings.ColorBackground3;
                this.buttonUploadSitemapToFTP.ForeColor = appSettings.ColorText3;

                this.buttonSubmitSitemap.BackColor = appSettings.ColorBackground3;
                this.buttonSubmitSitemap.ForeColor = appSettings.ColorText3;

                // Only the first toolbar button whose background is not transparent is recoloured,
                // in the order webmaster tools, sitemap generator, site monitoring; transparent
                // buttons keep their look.
                if (this.toolStripButtonWebmasterTools.BackColor != Color.Transparent)
                {
                    this.toolStripButtonWebmasterTools.BackColor = appSettings.ColorBackground3;
                    this.toolStripButtonWebmasterTools.ForeColor = appSettings.ColorText3;
                }
                else
                    if (this.toolStripButtonSitemapGenerator.BackColor != Color.Transparent)
                    {
                        this.toolStripButtonSitemapGenerator.BackColor = appSettings.ColorBackground3;
                        this.toolStripButtonSitemapGenerator.ForeColor = appSettings.ColorText3;
                    }
                    else
                        if (this.toolStripButtonSiteMonitoring.BackColor != Color.Transparent)
                        {
                            this.toolStripButtonSiteMonitoring.BackColor = appSettings.ColorBackground3;
                            this.toolStripButtonSiteMonitoring.ForeColor = appSettings.ColorText3;
                        }
                #endregion
                #region cpRight
                this.tssbWebM.DropDown.BackColor = appSettings.ColorBackground1;
                this.tslUser.DropDown.BackColor = appSettings.ColorBackground1;
                this.userMessagesToolStripMenuItem.DropDown.BackColor = appSettings.ColorBackground1;

                this.tabControlWebmasterTools.Refresh();
                this.tabControlSitemapGenerator.Refresh();
                #endregion
                #region register
                // The registration control takes the same settings object and colours itself.
                registerApp.setColors(appSettings);
                #endregion
            }
            catch { }
        }
        #endregion
        #region WORK CONTROL
        /// <summary>
        /// Stopping a scan sets the stopScan flag, interrupts the scan thread and tells
        /// requestManager to drop its pending URL requests. bw_scanURL gets no CancelAsync here, so
        /// the scan code has to notice stopScan. Any exception is swallowed.
        /// </summary>
        private void doStopScan()
        {
            try
            {
                stopScan = true;
                // Interrupt raises ThreadInterruptedException in the worker thread when it next
                // blocks in a sleep, wait or join; the null check skips a worker that has not
                // stored its thread.
                if (scanBWThread != null)
                    scanBWThread.Interrupt();
                requestManager.stopGetUrlListForBaseUrlRQ();
                requestManager.stopUrlExistsRQ();
            }
            catch { }
        }

        /// <summary>
        /// Asks the single-site initializer to cancel, stops the sites refresh in userSites, then
        /// interrupts its thread; exceptions are ignored.
        /// </summary>
        private void doStopInitializeSite()
        {
            try
            {
                // CancelAsync only sets CancellationPending, so it has no effect unless the worker
                // checks that flag.
                bw_InitializeSite.CancelAsync();
                userSites.stopSitesRefresh();
                if (siteInitializeBWThread != null)
                    siteInitializeBWThread.Interrupt();
            }
            catch { }
        }

        /// <summary>
        /// Cancels and interrupts the worker that fetches the user's site list.
        /// </summary>
        private void doStopGetSites()
        {
            try
            {
                bw_getSites.CancelAsync();
                if (getSitesBWThread != null)
                    getSitesBWThread.Interrupt();
            }
            catch { }
        }

        /// <summary>
        /// Cancels and interrupts the worker that gets, adds or deletes sitemaps.
        /// </summary>
        private void doStopSitemap()
        {
            try
            {
                bw_get_add_deleteSitemap.CancelAsync();
                if (sitemapsBWThread != null)
                    sitemapsBWThread.Interrupt();
            }
            catch { }
        }

        /// <summary>
        /// Same steps as doStopInitializeSite, applied to the worker that initializes all sites and
        /// its own thread field.
        /// </summary>
        private void doStopInitializeSites()
        {
            try
            {
                bw_InitializeSites.CancelAsync();
                userSites.stopSitesRefresh();
                if (sitesInitializeBWThread != null)
                    sitesInitializeBWThread.Interrupt();
            }
            catch { }
        }

        /// <summary>
        /// Cancels the keyword worker, stops its pending search-position requests, and interrupts
        /// its thread.
        /// </summary>
        private void doStopKeywordWatcher()
        {
            try
            {
                bw_refreshKeywordWatcher.CancelAsync();
                requestManager.stopGetSearchEngineKeywordPositionRQ();
                if (keywordWatcherBWThread != null)
                    keywordWatcherBWThread.Interrupt();
            }
            catch { }
        }

        /// <summary>
        /// Cancels the site-status worker, stops the site monitor in requestManager, and interrupts
        /// its thread.
        /// </summary>
        private void doStopSiteMonitoring()
        {
            try
            {
                bw_getSiteMonitoringStatus.CancelAsync();
                requestManager.stopSiteMonitor();
                if (getSiteStatusBWThread != null)
                    getSiteStatusBWThread.Interrupt();
            }
            catch { }
        }

        /// <summary>
        /// Cancelling the loading indicator stops every worker that fills site information: list
        /// fetch, all-sites and single-site initialization.
        /// </summary>
        private void loadingSiteInfo_onCancel(object sender, EventArgs e)
        {
            doStopGetSites();
            doStopInitializeSites();
            doStopInitializeSite();
        }

        /// <summary>
        /// Stops site initialization only when loadingSiteInfo.Tag names this site, and the scan
        /// only when the sitemap tab's Tag does. The sitemap and keyword workers are stopped
        /// whenever they are busy, whatever site they serve.
        /// </summary>
        private void stopWorkForSite(string site)
        {
            if (loadingSiteInfo.Tag != null && loadingSiteInfo.Tag.ToString() == site)
                doStopInitializeSite();
            if (tabControlSitemapGenerator.Tag != null && tabControlSitemapGenerator.Tag.ToString() == site)
                doStopScan();
            if (bw_get_add_deleteSitemap.IsBusy)
                doStopSitemap();
            if (bw_refreshKeywordWatcher.IsBusy)
                doStopKeywordWatcher();
        }

        /// <summary>
        /// Clearing must wait until no worker is running. The loop pumps window messages with
        /// DoEvents so that worker completion posted back to the UI thread can run. It returns only
        /// when hasStopedWork is true.
        /// </summary>
        private void stopWorkClearAll(bool clearSites)
        {
            stopWork();
            while (!hasStopedWork)
                Application.DoEvents();
            ClearAll(clearSites);
        }
        /// <summary>
        /// Sends a stop to each worker that is busy right now; the calls return at once and do not
        /// wait for the workers to end.
        /// </summary>
        private void stopWork()
        {
            if (bw_getSites.IsBusy)
                doStopGetSites();
            if (bw_InitializeSite.IsBusy)
                doStopInitializeSite();
            if (bw_scanURL.IsBusy)
                doStopScan();
            if (bw_get_add_deleteSitemap.IsBusy)
                doStopSitemap();
            if (bw_InitializeSites.IsBusy)
                doStopInitializeSites();
            if (bw_refreshKeywordWatcher.IsBusy)
                doStopKeywordWatcher();
            if (bw_getSiteMonitoringStatus.IsBusy)
                doStopSiteMonitoring();
        }

        /// <summary>
        /// True only when none of the seven BackgroundWorkers is busy; any busy one gives false.
        /// </summary>
        private Boolean hasStopedWork
        {
            get
            {
                if (bw_getSites.IsBusy) return false;
                if (bw_InitializeSite.IsBusy) return false;
                if (bw_scanURL.IsBusy) return false;
                if (bw_get_add_deleteSitemap.IsBusy) return false;
                if (bw_InitializeSites.IsBusy) return false;
                if (bw_refreshKeywordWatcher.IsBusy) return false;
                if (bw_getSiteMonitoringStatus.IsBusy) return false;
                return true;
            }
        }
        #endregion
        #region ANALIZE
        /// <summary>
        /// Clears global variables
        /// </summary>
        private void ClearAll(bool clearSites)
        {
            ClearTabControlSitemapGenerator();
            tabControlWebmasterTools.Refresh();
            ClearTabControlWebmasterTools();
            tabControlSitemapGenerator.Refresh();

            tabControlWebmasterTools.Tag = null;
            tabControlSitemapGenerator.Tag = null;

            // With a null item, selectSite sets currentSiteIndex to -1 and clears the current-site
            // label, but it copies the previous index into oldSiteIndex. Both indices are
            // therefore forced to -1 right after.
            selectSite(null);
            currentSiteIndex = -1;
            oldSiteIndex = -1;

            if (clearSites)
                userSites.clearSitesList();

            // Messages are cleared even when clearSites is false; the message menu items are
            // removed afterwards to match.
            userSites.messages.clearMessages();

            this.toolStripLabelCurrentSite.Text = "";
            this.toolStripLabelCurrentSite.Image = null;
            this.userMessagesToolStripMenuItem.DropDownItems.Clear();
        }
        #endregion

        #region WEBM
        /// <summary>
        /// Maps the trimmed, lower-cased filter text to a showSites value, so case and outer spaces
        /// do not matter. Unknown text falls back to all.
        /// </summary>
        private FormWebM.showSites getShowSiteType(string text)
        {
            switch (text.Trim().ToLower())
            {
                case "all":
                    return FormWebM.showSites.all;
                case "verified (google webmaster tools)":
                    return FormWebM.showSites.verified;
                case "not verified (google webmaster tools)":
                    return FormWebM.showSites.notVerified;
                case "with good status":
                    return FormWebM.showSites.good;
                case "with error status":
                    return FormWebM.showSites.error;
                case "with timeout status":
                    return FormWebM.showSites.timeout;
                case "with bad content status":
                    return FormWebM.showSites.badContent;
                case "with varies status":
                    return FormWebM.showSites.varies;
                case "with not tested status":
                    return FormWebM.showSites.notTested;
                case "use status refresh":
                    return FormWebM.showSites.useStatusRefresh;
                case "don't use status refresh":
                    return FormWebM.showSites.dontUseStatusRefresh;
                default:
                    return FormWebM.showSites.all;
            }
        }

        /// <summary>
        /// Inverse of getShowSiteType: feeding each returned string back through getShowSiteType
        /// gives the same value again, because the texts differ only in case. An unlisted value
        /// gives an empty string.
        /// </summary>
        private string getShowSiteText(FormWebM.showSites type)
        {
            switch (type)
            {
                case FormWebM.showSites.all:
                    return "All";
                case FormWebM.showSites.notVerified:
                    return "Not Verified (Google Webmaster Tools)";
                case FormWebM.showSites.verified:
                    return "Verified (Google Webmaster Tools)";
                case FormWebM.showSites.good:
                    return "With Good Status";
                case FormWebM.showSites.error:
                    return "With Error Status";
                case FormWebM.showSites.timeout:
                    return "With Timeout Status";
                case FormWebM.showSites.badContent:
                    return "With Bad Content Status";
                case FormWebM.showSites.varies:
                    return "With Varies Status";
                case FormWebM.showSites.notTested:
                    return "With Not Tested Status";
                case FormWebM.showSites.useStatusRefresh:
                    return "Use Status Refresh";
                case FormWebM.showSites.dontUseStatusRefresh:
                    return "Don't Use Status Refresh";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Filter predicate for the site list. Verification cases read site.isVerified, status
        /// cases compare site_monitor.status with one SiteMonitor.Status, and refresh cases read
        /// site_monitor.useRefresh. An unlisted value hides the site.
        /// </summary>
        private bool canShowSite(FormWebM.showSites type, SiteClass site)
        {
            switch (type)
            {
                case FormWebM.showSites.all:
                    return true;
                case FormWebM.showSites.verified:
                    return site.isVerified;
                case FormWebM.showSites.notVerified:
                    return !site.isVerified;
                case FormWebM.showSites.good:
                    if (site.site_monitor.status == SiteMonitor.Status.Good)
                        return true;
                    return false;
                case FormWebM.showSites.error:
                    if (site.site_monitor.status == SiteMonitor.Status.Error)
                        return true;
                    return false;
                case FormWebM.showSites.timeout:
                    if (site.site_monitor.status == SiteMonitor.Status.Timeout)
                        return true;
                    return false;
                case FormWebM.showSites.badContent:
                    if (site.site_monitor.status == SiteMonitor.Status.BadContent)
                        return true;
                    return false;
                case FormWebM.showSites.varies:
                    if (site.site_monitor.status == SiteMonitor.Status.Varies)
                        return true;
                    return false;
                case FormWebM.showSites.notTested:
                    if (site.site_monitor.status == SiteMonitor.Status.NotTested)
                        return true;
                    return false;
                case FormWebM.showSites.useStatusRefresh:
                    return site.site_monitor.useRefresh;
                case FormWebM.showSites.dontUseStatusRefresh:
                    return !site.site_monitor.useRefresh;
                default:
                    return false;
            }
        }

        private bool canShowSite_testSiteNameCondition(string siteTitle)
        {
            bool condition = textBoxSearchSite.Text == null || textBoxSearchSite.Text.Length == 0;
            condition = condition || siteTitle.StartsWith("http://www." + textBoxSearchSite.Text);
            condition = condition || siteTitle.StartsWith("http://" + textBoxSearchSite.Text) && !siteTitle.StartsWith("http://www.");

            if (condition)
                return true;
            return false;
        }
        #endregion
        #region WEBMASTER TOOLS RELATED
        /// <summary>
        /// Used to move a site to another one...
        /// For redirect, dont't add a site to others!
        /// </summary>
        /// <param name="redirectedSite"></param>
        /// <param name="destinationSite"></param>
        private void redirectF(SiteClass redirectedSite, SiteClass destinationSite, bool newSite)
        {
            this.glvSites.Items.Remove(getGLVItem(glvSites, redirectedSite.siteTitle));
            //Add destination site if it wasn't done before
            if (canShowSite(getShowSiteType(comboBoxSitesShown.Text), destinationSite))
            {
                if (newSite)
                {
                    GLVItem dest = createGLVSiteItem(destinationSite);
                    glvSites.Items.Add(dest);
                    // The new row's site cell may be wider than the column, so the column is
                    // resized to fit that cell before the list updates.
                    resizeColumnSitesToFitSubItemContent(dest.SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")]);
                    glvSites.Update();
                }

                //select site
                selectSite(getGLVItem(glvSites, destinationSite.siteTitle));
            }
        }
        #endregion
        #region SITESELECTION
        /// <summary>
        /// Selection is blocked while the site list is being fetched or initialized. Callers can
        /// also block it during webmaster-tools work or during a URL scan.
        /// </summary>
        private bool canSelectSite(bool checkWebmasterToolsTab, bool checkSitemapGenerator)
        {
            if (bw_getSites.IsBusy || bw_InitializeSites.IsBusy)
                return false;//gets the username sites and creates sites tree
            if (checkWebmasterToolsTab)
                if (bw_get_add_deleteSitemap.IsBusy || bw_InitializeSite.IsBusy || bw_refreshKeywordWatcher.IsBusy)
                    return false;
            if (checkSitemapGenerator)
                if (bw_scanURL.IsBusy)
                    return false;
            return true;
        }

        /// <summary>
        /// Select the newSite
        /// </summary>
        /// <param name="selectSite"></param>
        private void selectSite(GLVItem selectSite)
        {
            // glvSites.Tag holds the selected row and stays null unless a site index is found
            // below.
            glvSites.Tag = null;
            oldSiteIndex = currentSiteIndex;

            if (selectSite != null)
                currentSiteIndex = userSites.getSiteIndexFromList(selectSite.SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")].Text);
            else
                currentSiteIndex = -1;

            // Nothing is repainted when the same site is chosen again; a cleared selection is
            // always handled so the label and tabs get reset.
            if (oldSiteIndex != currentSiteIndex || currentSiteIndex == -1)
            {
                if (oldSiteIndex > -1)
                {
                    // The old row is found by its Tag, which holds the site title; a row already
                    // removed from the list gives null and is skipped.
                    GLVItem oldSite = getGLVItem(glvSites, userSites[oldSiteIndex].siteTitle);
                    if (oldSite != null)
                    {
                        oldSite.ForeColor = appSettings.ColorText2;
                        oldSite.BackColor = appSettings.ColorBackground2;
                        oldSite.Selected = false;
                    }
                }
                if (currentSiteIndex > -1)
                {
                    glvSites.Tag = selectSite;
                    // Selected rows use colour pair 3 and unselected rows pair 2, matching
                    // changeColors.
                    selectSite.ForeColor = appSettings.ColorText3;
                    selectSite.BackColor = appSettings.ColorBackground3;
                    selectSite.Selected = true;

                    toolStripLabelCurrentSite.Text = userSites[currentSiteIndex].siteTitle;
                    if (userSites[currentSiteIndex].isVerified)
                        toolStripLabelCurrentSite.Image = Resources.verified;
                    else
                        toolStripLabelCurrentSite.Image = Resources.notVerified;
                }
                else
                {
                    toolStripLabelCurrentSite.Text = "";
                    toolStripLabelCurrentSite.Image = null;
                    // Only the visible tab control is cleared; a hidden one keeps its content and
                    // Tag.
                    if (tabControlWebmasterTools.Visible)
                    {
                        tabControlWebmasterTools.Tag = null;
                        ClearTabControlWebmasterTools();
                    }
                    else
                        if (tabControlSitemapGenerator.Visible)
                        {
                            tabControlSitemapGenerator.Tag = null;
                            ClearTabControlSitemapGenerator();
                        }
                }
            }
            glvSites.Refresh();
        }

        /// <summary>
        /// Cancel the current selection!...
        ///     either Sites loading
        ///     or SitesMapGenerator scanning..
        /// </summary>
        /// <param name="cancelSite"></param>
        /// <param name="selectSite"></param>
        private void cancelSelectionSite(GLVItem cancelSite, GLVItem selectSite)
        {
            glvSites.Tag = null;
            currentSiteIndex = oldSiteIndex;
            if (cancelSite != null)
            {
                cancelSite.Selected = false;
                cancelSite.ForeColor = appSettings.ColorText2;
                cancelSite.BackColor = appSettings.ColorBackground2;
            }
            if (selectSite != null)
            {
                glvSites.Tag = selectSite;
                selectSite.Selected = true;
                selectSite.ForeColor = appSettings.ColorText3;
                selectSite.BackColor = appSettings.ColorBackground3;
            }
            if (currentSiteIndex > -1)
            {
                toolStripLabelCurrentSite.Text = userSites[currentSiteIndex].siteTitle;
                if (userSites[currentSiteIndex].isVerified)
                    toolStripLabelCurrentSite.Image = Resources.verified;
                else
                    toolStripLabelCurrentSite.Image = Resources.notVerified;
            }
            else
            {
                toolStripLabelCurrentSite.Text = "";
                toolStripLabelCurrentSite.Image = null;
            }
        }

        /// <summary>
        /// Select the site in the webmaster tools tab control
        /// </summary>
        /// <param name="selectSite"></param>
        private void selectSiteInWebmasterToolsTabControl(GLVItem selectSite)
        {
            try
            {
                if (currentSiteIndex == -1)//none selected...
                {
                    // loadingSiteInfo.Tag holds the title of the site being initialized, so that
                    // row is reselected in place of the cleared selection.
                    if (bw_InitializeSite.IsBusy && loadingSiteInfo.Tag != null)
                    {
                        //Cancel the selection...
                        cancelSelectionSite(selectSite, getGLVItem(this.glvSites, loadingSiteInfo.Tag.ToString()));//Cancel the new selection
                    }
                    else
                        ClearTabControlWebmasterTools();
                }
                else
                {
                    //Site selected
                    if (bw_InitializeSite.IsBusy && loadingSiteInfo.Tag != null)
                    {
                        if (userSites[currentSiteIndex].siteTitle != loadingSiteInfo.Tag.ToString())
                        {
                            cancelSelectionSite(selectSite, getGLVItem(this.glvSites, loadingSiteInfo.Tag.ToString()));//Cancel the new selection
                            addMessage("Busy! Initializing Information for Site \"" + userSites[currentSiteIndex].siteTitle + "\"");
                        }
                    }
                    else if (!bw_InitializeSite.IsBusy)// In case we are not busy initializing...
                        if (!userSites[currentSiteIndex].site_initialized)// In case the new selected site has not been initialized
                        {
                            // Both Tags are set to the title before the worker starts; this lets
                            // later selections and stopWorkForSite tell which site the worker
                            // belongs to.
                            loadingSiteInfo.Tag = userSites[currentSiteIndex].siteTitle;
                            tabControlWebmasterTools.Tag = userSites[currentSiteIndex].siteTitle;
                            this.bw_InitializeSite.RunWorkerAsync(FormWebM.siteInitType.all);

                            return;
                        }
                    // Reached in every site-selected case that did not start initialization,
                    // including after a reverted selection, where currentSiteIndex already points
                    // back to the earlier site.
                    if (tabControlWebmasterTools.Tag == null || tabControlWebmasterTools.Tag.ToString() != userSites[currentSiteIndex].siteTitle)
                    {
                        ClearTabControlWebmasterTools();
                        PaintTabControlWebmasterTools();
                    }
                    tabControlWebmasterTools.Tag = userSites[currentSiteIndex].siteTitle;
                }
            }
            catch { }
        }

        /// <summary>
        /// Select the site in the sitemap generator tab control
        /// </summary>
        /// <param name="selectSite"></param>
        private void selectSiteInSitemapGeneratorTabControl(GLVItem selectSite)
        {
            try
            {
                if (currentSiteIndex == -1)//none selected...
                {
                    if (bw_scanURL.IsBusy && tabControlSitemapGenerator.Tag != null)
                    {
                        //Do not allow selection while scanning....
                        cancelSelectionSite(selectSite, getGLVItem(this.glvSites, tabControlSitemapGenerator.Tag.ToString()));
                    }
                    else
                        ClearTabControlSitemapGenerator();
                }
                else
                {
                    //Site selected
                    if (tabControlSitemapGenerator.Tag == null || tabControlSitemapGenerator.Tag.ToString() != userSites[currentSiteIndex].siteTitle)
                        if (bw_scanURL.IsBusy)
                        {
                            //Scanning for urls... cancell?
                            string message = "Selecting another site will stop the current scan process!";
                            message += Environment.NewLine;
                            message += "Stop current scan process?";
                            if (MessageBox.Show(message, "Scanning url " + textBoxStartUrl.Text, MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                buttonScan_Click(this.glvSites, EventArgs.Empty);
                                ClearTabControlSitemapGenerator();
                                PaintTabControlSitemapGenerator();
                            }
                            else
                                cancelSelectionSite(selectSite, getGLVItem(this.glvSites, userSites[oldSiteIndex].siteTitle));
                        }
                        else
                        {
                            ClearTabControlSitemapGenerator();
                            PaintTabControlSitemapGenerator();
                        }
                    // After a cancelled switch, currentSiteIndex was restored, so the Tag keeps
                    // naming the site being scanned.
                    tabControlSitemapGenerator.Tag = userSites[currentSiteIndex].siteTitle;
                }
            }
            catch { }
        }

        /// <summary>
        /// Select the site in the site monitoring tab control
        /// </summary>
        private void selectSiteInSiteMonitoringTabControl()
        {
            try
            {
                PaintTabControlSiteMonitoring();
            }
            catch { }
        }
        #endregion
        #region glvSites
        /// <summary>
        /// Shows the site's monitor status text as the list's tooltip only while the pointer is
        /// over a ColumnStatus cell; elsewhere the tooltip is emptied.
        /// </summary>
        private void glvSites_MouseMove(object sender, MouseEventArgs e)
        {
            GLVItem glvItem = glvSites.GetItemAt(e.X, e.Y);
            string glvSiteItem;

            bool isItOnStatus;
            if (glvItem != null)
            {
                Rectangle rectStatus = glvSites.GetSubItemRect(glvSites.Columns.GetColumnIndex("ColumnStatus"), glvItem);
                isItOnStatus = rectStatus.Contains(e.X, e.Y);
            }
            else
                isItOnStatus = false;

            if (isItOnStatus)
            {
                glvSiteItem = glvItem.SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")].Text;

                // userSites is indexed by title here. The tooltip is set only when its text
                // changes, so mouse moves inside the same cell do not reset it.
                if (userSites[glvSiteItem] != null && toolTip1.GetToolTip(glvSites) != userSites[glvSiteItem].site_monitor.statusString)
                    toolTip1.SetToolTip(glvSites, userSites[glvSiteItem].site_monitor.statusString);
            }
            else
                toolTip1.SetToolTip(glvSites, "");
        }
        /// <summary>
        /// Left clicks only. While the site list is loading, the click is reverted to the row named
        /// by loadingSiteInfo.Tag. Otherwise the clicked row is selected and passed to whichever of
        /// the two tab controls is visible. Exceptions are swallowed.
        /// </summary>
        private void glvSites_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    if (bw_getSites.IsBusy || bw_InitializeSites.IsBusy)
                    {
                        cancelSelectionSite(glvSites.GetItemAt(e.X, e.Y), getGLVItem(this.glvSites, loadingSiteInfo.Tag.ToString()));
                        addMessage("Busy! Initializing Sites Information");
                    }
                    else
                    {
                        selectSite(glvSites.GetItemAt(e.X, e.Y));
                        if (tabControlWebmasterTools.Visible)
                            selectSiteInWebmasterToolsTabControl(glvSites.GetItemAt(e.X, e.Y));
                        else
                            if (tabControlSitemapGenerator.Visible)
                                selectSiteInSitemapGeneratorTabControl(glvSites.GetItemAt(e.X, e.Y));
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Keyboard counterpart of glvSites_MouseUp, using the first selected row. With no selected
        /// row, the indexing throws and the empty catch ends the handler.
        /// </summary>
        private void glvSites_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (bw_getSites.IsBusy || bw_InitializeSites.IsBusy)
                {
                    cancelSelectionSite(glvSites.SelectedItems[0], getGLVItem(this.glvSites, loadingSiteInfo.Tag.ToString()));
                    addMessage("Busy! Initializing Sites Information");
                }
                else
                {
                    selectSite(glvSites.SelectedItems[0]);
                    if (tabControlWebmasterTools.Visible)
                        selectSiteInWebmasterToolsTabControl(glvSites.SelectedItems[0]);
                    else
                        if (tabControlSitemapGenerator.Visible)
                            selectSiteInSitemapGeneratorTabControl(glvSites.SelectedItems[0]);
                }
            }
            catch { }
        }
        #endregion
        #region SAMPLES
        #region FOLLOW LINK
        /// <summary>
        /// Hands the link to Process.Start so the system opens it with its registered handler; a
        /// failure is logged together with the link and not rethrown.
        /// </summary>
        public static void followLink(string link)
        {
            try
            {
                ProcessStartInfo followLinkProcess = new ProcessStartInfo(link);
                followLinkProcess.CreateNoWindow = true;
                Process.Start(followLinkProcess);
            }
            catch (Exception testEx)
            {
                LogFile.writeLogFile(testEx, "Follow Link error for: " + link);
            }
        }
        #endregion
        #region GLVITEMS
        /// <summary>
        /// Returns the first row whose cell in the named column equals value. An unknown column, or
        /// any other exception, ends the search with null.
        /// </summary>
        public static GLVItem getGLVItem(GlacialListView glv, String columnName, string value)
        {
            try
            {
                foreach (GLVItem glvItem in glv.Items)
                    if (glvItem.SubItems[glv.Columns.GetColumnIndex(columnName)].Text == value)
                    {
                        return glvItem;
                    }
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Same linear search as the column-name overload, with the column given as an index.
        /// </summary>
        public static GLVItem getGLVItem(GlacialListView glv, int columnIndex, string value)
        {
            try
            {
                foreach (GLVItem glvItem in glv.Items)
                    if (glvItem.SubItems[columnIndex].Text == value)
                    {
                        return glvItem;
                    }
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Returns the first row whose Tag text equals tagValue; site rows keep their title in Tag.
        /// A row with a null Tag throws, which ends the search with null even if a later row would
        /// match.
        /// </summary>
        public static GLVItem getGLVItem(GlacialListView glv, string tagValue)
        {
            try
            {
                foreach (GLVItem glvItem in glv.Items)
                    if (glvItem.Tag.ToString() == tagValue)
                    {
                        return glvItem;
                    }
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Finds the message row whose Tag, cast to MessageStruct, reports isMessage for the given
        /// message. A Tag of another type makes the cast throw, and the search returns null.
        /// </summary>
        public static GLVItem getGLVItemForMessagesGLV(GlacialListView glv, MessagesClass.MessageStruct tagValue)
        {
            try
            {
                foreach (GLVItem glvItem in glv.Items)
                    if (((MessagesClass.MessageStruct)glvItem.Tag).isMessage(tagValue))
                    {
                        return glvItem;
                    }
            }
            catch
            {

            }
            return null;
        }
        #endregion
        #region TEXTBOX SEARCH SITE


        private void textBoxStartsWithSite_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (currentSiteIndex > -1)
            {
                TextBox tb = (TextBox)sender;
                string siteTitle = userSites[currentSiteIndex].siteTitle;
                if (tb.SelectedText.Length == 0 && !tb.Text.Insert(tb.SelectionStart, e.KeyChar.ToString()).StartsWith(siteTitle))
                {
                    tb.Text = siteTitle;
                    tb.SelectionStart = siteTitle.Length;
                    e.Handled = true;
                }
                else
                    if (tb.SelectedText.Length > 0)
                    {
                        string text = tb.Text.Substring(0, tb.SelectionStart);
                        text += tb.Text.Substring(tb.SelectionStart + tb.SelectedText.Length);
                        text = text.Insert(tb.SelectionStart, e.KeyChar.ToString());
                        if (!text.StartsWith(siteTitle))
                        {
                            tb.Text = siteTitle;
                            tb.SelectionStart = siteTitle.Length;
                            e.Handled = true;
                        }
                    }
            }
            else e.Handled = true;

        }

        /// <summary>
        /// KeyPress does not cover Delete, and Backspace has to be stopped before it edits, so both
        /// are caught here. With a 13-character title, Back at caret 13 would remove index 12 and
        /// is blocked, while Delete at caret 13 removes index 13 and is allowed.
        /// </summary>
        private void textBoxStartsWithSite_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // With no site selected there is no title to keep (KeyPress swallows typed keys).
            if (currentSiteIndex == -1) return;
            string siteTitle = userSites[currentSiteIndex].siteTitle;
            if ((e.KeyCode == Keys.Delete && tb.SelectionStart < siteTitle.Length) ||
                (e.KeyCode == Keys.Back && tb.SelectionStart <= siteTitle.Length))
            {
                e.Handled = true;
                // SuppressKeyPress also keeps KeyPress from being raised for the blocked key.
                e.SuppressKeyPress = true;
            }
        }


        #endregion
        #region SITES SETUP
        /// <summary>
        /// Resets every webmaster tools tab to its empty state through the setupNo helpers, showing
        /// the wait cursor meanwhile.
        /// </summary>
        private void ClearTabControlWebmasterTools()
        {
            Cursor.Current = Cursors.WaitCursor;
            setupNoDashboardTab();
            setupNoSitemapsTab();
            setupNoSearchQueriesTab();
            setupNoLinksTab();
            setupNoKeywordsTab();
            setupNoDiagnosticsTab();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Resets the scan and create-sitemap tabs to their empty state, with the wait cursor shown
        /// meanwhile.
        /// </summary>
        private void ClearTabControlSitemapGenerator()
        {
            Cursor.Current = Cursors.WaitCursor;
            setupNoScanWebsiteTab();
            setupNoCreateSitemapTab();
            Cursor.Current = Cursors.Default;
        }
        #endregion
        #endregion
    }
}
