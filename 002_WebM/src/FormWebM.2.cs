/*
 * Runs the sites list of the main form. One background worker fetches the user's site feed, merges
 * it into userSites and lists it in glvSites. When the caller asks for it, a second worker then
 * walks every listed site, loads its Webmaster Tools data and ranks, and sends progress codes back
 * to the UI thread. Each row keeps its site title in its Tag, which serves as the lookup key.
 * Filtering hides rows by giving them zero height, and the Sites column is widened to fit its
 * widest entry. Menus and the filter combo stay disabled from the start of each fetch until the
 * worker's completion handler re-enables them, and calls from other threads are marshalled onto
 * mainThread before any control is touched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Cache;
using System.Threading;
using System.Web;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using GlacialComponents.Controls.GlacialListView;
using Google.WebmasterTools;
using Google.GData.Client;

namespace WebM
{
    public partial class FormWebM : Form
    {
        #region Private Methods

        /// <summary>
        /// Disables the site menus, the tool buttons and the filter combo while sites are being
        /// fetched or initialized. When called from a worker thread it re-invokes itself on
        /// mainThread, because controls may only be changed there.
        /// </summary>
        private void blockForGetSites()
        {
            try
            {
                if (Thread.CurrentThread == mainThread)
                {
                    sitesToolStripMenuItem.Enabled = false;
                    currentSiteToolStripMenuItem.Enabled = false;

                    toolStripButtonSitemapGenerator.Enabled = false;
                    toolStripButtonWebmasterTools.Enabled = false;
                    toolStripButtonSiteMonitoring.Enabled = false;
                    userMessagesToolStripMenuItem.Enabled = false;

                    comboBoxSitesShown.Enabled = false;

                    // Refresh repaints at once instead of waiting for the message loop, so the
                    // disabled state shows before the caller goes on with long work on the UI
                    // thread.
                    menuStripUserSites.Refresh();
                    comboBoxSitesShown.Refresh();
                }
                else
                    Invoke(new blockUnblockDelegate(blockForGetSites)); 
            }
            catch (Exception exc)
            {
                // Any failure, including a failed Invoke, is only logged, so the controls may stay
                // in whatever state they had reached.
                LogFile.writeLogFile(exc, "Block for get Sites");
            }
        }

        /// <summary>
        /// Mirror of blockForGetSites that re-enables the same controls, marshalled the same way.
        /// Callers pair it with a block call, or call it from a worker's completion handler.
        /// </summary>
        private void unblockForGetSites()
        {
            try
            {
                if (Thread.CurrentThread == mainThread)
                {
                    sitesToolStripMenuItem.Enabled = true;
                    currentSiteToolStripMenuItem.Enabled = true;

                    toolStripButtonSitemapGenerator.Enabled = true;
                    toolStripButtonWebmasterTools.Enabled = true;
                    toolStripButtonSiteMonitoring.Enabled = true;
                    userMessagesToolStripMenuItem.Enabled = true;

                    comboBoxSitesShown.Enabled = true;

                    menuStripUserSites.Refresh();
                    comboBoxSitesShown.Refresh();
                }
                else
                    Invoke(new blockUnblockDelegate(unblockForGetSites));
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc, "Unblock for get Sites");
            }
        }

        /// <summary>
        /// Moving the splitter changes the list width, so the Sites column is fitted again to fill
        /// the new space.
        /// </summary>
        private void splitContainerWebM_SplitterMoved(object sender, SplitterEventArgs e)
        {
            resizeColumnSitesToFitAllSubItemsContent();
        }

        /// <summary>
        /// Sets the Sites column width to the widest entry, where one entry is measured text width
        /// plus icon width plus 10 pixels of padding. If that sum is narrower than the list, the
        /// column is stretched to fill the list instead.
        /// </summary>
        private void resizeColumnSitesToFitAllSubItemsContent()
        {
            try
            {
                // A Graphics object from the list itself is used so that MeasureString measures
                // with the list's own font and device; the using block disposes it.
                using (Graphics g = glvSites.CreateGraphics())
                {
                    int sitesColumnIndex = glvSites.Columns.GetColumnIndex("ColumnSites");

                    // The first row seeds the maximum. With no rows, Items[0] throws and the empty
                    // catch leaves the width as it was; a sub item without an Image throws the
                    // same way.
                    int maxSiteWidth = (int)g.MeasureString(glvSites.Items[0].SubItems[sitesColumnIndex].Text, glvSites.Font).Width +
                                            glvSites.Items[0].SubItems[sitesColumnIndex].Image.Width + 10;
                    foreach (GLVItem item in glvSites.Items)
                    {
                        SizeF siteWidth = g.MeasureString(item.SubItems[sitesColumnIndex].Text, glvSites.Font);
                        if (siteWidth.Width + item.SubItems[sitesColumnIndex].Image.Width + 10 > maxSiteWidth)
                            maxSiteWidth = Convert.ToInt32(siteWidth.Width) + item.SubItems[sitesColumnIndex].Image.Width + 10;
                    }

                    // Width left for the column is the list width minus the status column (only if
                    // visible) minus the vertical scrollbar (only if created). Example: list 300,
                    // status 40, scrollbar 17 and a longest entry of 150 give 300 - 40 - 17 = 243.
                    if (glvSites.Columns["ColumnStatus"].Visible && maxSiteWidth < glvSites.Width - glvSites.Columns["ColumnStatus"].Width - 
                        (glvSites.VerticalScrollbar.Created ? glvSites.VerticalScrollbar.Width : 0))
                        maxSiteWidth = glvSites.Width - glvSites.Columns["ColumnStatus"].Width -
                                            (glvSites.VerticalScrollbar.Created ? glvSites.VerticalScrollbar.Width : 0);
                    else if (maxSiteWidth < glvSites.Width - (glvSites.VerticalScrollbar.Created ? glvSites.VerticalScrollbar.Width : 0))
                        maxSiteWidth = glvSites.Width - (glvSites.VerticalScrollbar.Created ? glvSites.VerticalScrollbar.Width : 0);

                    // The width is assigned only when it differs from the current one.
                    if (glvSites.Columns["ColumnSites"].Width != maxSiteWidth)
                        glvSites.Columns["ColumnSites"].Width = maxSiteWidth; 
                }
            }
            catch { }
        }

        /// <summary>
        /// Grows the Sites column just enough for one sub item, using the same text plus icon plus
        /// 10 rule. It never shrinks the column; any exception, such as a missing Image, is
        /// swallowed.
        /// </summary>
        private void resizeColumnSitesToFitSubItemContent(GLVSubItem item)
        {
            try
            {
                SizeF subItemSize;
                using (Graphics g = glvSites.CreateGraphics())
                    subItemSize = g.MeasureString(item.Text, glvSites.Font);
                if (subItemSize.Width + item.Image.Width + 10 > glvSites.Columns["ColumnSites"].Width)
                    glvSites.Columns["ColumnSites"].Width = Convert.ToInt32(subItemSize.Width) + item.Image.Width + 10;
            }
            catch { }
        }

        #endregion Private Methods

        #region bw_Sites

        /// <summary>
        /// Runs on the worker thread. It builds a Webmaster Tools request from the current settings
        /// and returns the site feed together with the caller's argument, so the completion handler
        /// can tell whether to go on to per-site initialization.
        /// </summary>
        private void bw_getSites_DoWork(object sender, DoWorkEventArgs e)
        {
            // Records the worker thread so the form can tell the fetch is running; the completion
            // handler sets it back to null.
            getSitesBWThread = Thread.CurrentThread;

            // Called before each remote step, here before building the request and again before
            // GetSites.
            appSettings.safeToInterruptSleepBetweenRequests();
            WebmasterToolsRequest wmtRequest = requestManager.getWebmasterToolsRequest(appSettings);

            appSettings.safeToInterruptSleepBetweenRequests();
            // Result layout is [0] = feed returned by GetSites, [1] = e.Argument. An exception
            // here ends the worker and arrives as e.Error in the completion handler.
            e.Result = new object[] { wmtRequest.GetSites(), e.Argument };
        }

        /// <summary>
        /// Runs on the UI thread after the fetch. It merges the feed into userSites, reloads user
        /// messages and relists the rows with the current filter. Then it either chains into
        /// bw_InitializeSites or hides the loading overlay and unblocks the controls.
        /// </summary>
        private void bw_getSites_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When DoWork threw, the error is shown and the menus are unblocked.
            if (e.Error != null)
            {
                getSitesBWThread = null;
                addMessage("Get Sites Error: " + e.Error.Message);
                loadingSiteInfo.Visible = false;
                unblockForGetSites();
                return;
            }
            // Only a two-element object array is processed, and only a Feed<Sites> in slot 0 is
            // merged. If the merge throws, the error is logged and shown, and the chaining
            // decision below still runs.
            if (e.Result != null && e.Result.GetType() == typeof(object[]) && ((object[])e.Result).Length == 2)
            {
                object[] result = (object[])e.Result;
                if (result[0] != null && result[0].GetType() == typeof(Feed<Sites>))
                {
                    try
                    {
                        userSites.updateOrAddSitesInList((Feed<Sites>)result[0], appSettings);

                        // Messages are reloaded after the merge, and the list is rebuilt last so
                        // new rows reflect the merged site data.
                        getUserMessages();

                        listSites(getShowSiteType(comboBoxSitesShown.Text));
                    }
                    catch (Exception exc)
                    {
                        LogFile.writeLogFile(exc, "Get Sites");
                        addMessage("Get Sites Error: " + exc.Message);
                    }
                }

                getSitesBWThread = null;
                // Initialization chains only if the fetch was not cancelled, the argument is the
                // boolean true, refreshSitesInfo is set and the initializer is idle.
                // refreshSitesList_Click starts the fetch with no argument, so result[1] is null
                // on that path and the else branch runs.
                if (!bw_getSites.CancellationPending && result[1] != null && result[1].GetType() == typeof(bool) && (bool)result[1] &&
                    appSettings.refreshSitesInfo && !bw_InitializeSites.IsBusy)
                    bw_InitializeSites.RunWorkerAsync();
                else
                {
                    // When the initializer is not started, the overlay and controls are released
                    // here; otherwise bw_InitializeSites_RunWorkerCompleted does it.
                    loadingSiteInfo.Visible = false;
                    unblockForGetSites();
                    loadingSiteInfo.Refresh();
                }
            }
        }

        #endregion bw_Sites

        #region bw_InitializeSites

        #region InitializeSites_WebmastersToolsInfo

            /// <summary>
            /// Loads one verified site's Webmaster Tools data in the fixed order sitemaps, search
            /// queries, links, keywords, crawl errors (reported as Diagnostics). Each step first
            /// reports its status text with code 0 and then checks for cancellation, so a cancel
            /// skips every later step but can leave the last status text showing.
            /// </summary>
            private void InitializeSites_WebmastersToolsInfo(ref SiteClass site)
            {
                bw_InitializeSites.ReportProgress(0, "Loading " + site.fullTitle + " Sitemaps");
                if (!bw_InitializeSites.CancellationPending)
                {
                    appSettings.safeToInterruptSleepBetweenRequests();
                    // Each refresh call reads its settings from appSettings and stores the loaded
                    // data on the site object.
                    site.refreshSiteSitemaps(appSettings);

                    bw_InitializeSites.ReportProgress(0, "Loading " + site.fullTitle + " Search Queries");
                    if (!bw_InitializeSites.CancellationPending)
                    {
                        appSettings.safeToInterruptSleepBetweenRequests();
                        site.refreshSiteSearchQueries(appSettings);

                        bw_InitializeSites.ReportProgress(0, "Loading " + site.fullTitle + " Links");
                        if (!bw_InitializeSites.CancellationPending)
                        {
                            appSettings.safeToInterruptSleepBetweenRequests();
                            site.refreshSiteLinks(appSettings);

                            bw_InitializeSites.ReportProgress(0, "Loading " + site.fullTitle + " Keywords");
                            if (!bw_InitializeSites.CancellationPending)
                            {
                                appSettings.safeToInterruptSleepBetweenRequests();
                                site.refreshSiteKeywords(appSettings);

                                bw_InitializeSites.ReportProgress(0, "Loading " + site.fullTitle + " Diagnostics");
                                if (!bw_InitializeSites.CancellationPending)
                                {
                                    appSettings.safeToInterruptSleepBetweenRequests();
                                    site.refreshSiteCrawlErrors(appSettings);
                                }
                            }
                        }
                    }
                }
            }

            #endregion InitializeSites_WebmastersToolsInfo

            #region InitializeSites_Ranks

            /// <summary>
            /// Refreshes the Google PageRank, Alexa and Compete ranks of one site, in that order,
            /// using the same report-then-check-cancel pattern as the Webmaster Tools loader.
            /// </summary>
            private void InitializeSites_Ranks(ref SiteClass site)
            {
                bw_InitializeSites.ReportProgress(0, site.fullTitle + " Google PageRank");
                if (!bw_InitializeSites.CancellationPending)
                {
                    appSettings.safeToInterruptSleepBetweenRequests();
                    site.refreshGooglePRRank(appSettings);

                    bw_InitializeSites.ReportProgress(0, site.fullTitle + " Alexa Rank");
                    if (!bw_InitializeSites.CancellationPending)
                    {
                        appSettings.safeToInterruptSleepBetweenRequests();
                        site.refreshAlexaSiteRank(appSettings);

                        bw_InitializeSites.ReportProgress(0, site.fullTitle + " Compete Rank");
                        if (!bw_InitializeSites.CancellationPending)
                        {
                            appSettings.safeToInterruptSleepBetweenRequests();
                            site.refreshCompeteRank(appSettings);
                        }
                    }
                }
            }

            #endregion InitializeSites_Ranks

        /// <summary>
        /// Worker loop over userSites by index. For each site that has a row in glvSites it selects
        /// the site on the UI thread, checks verification, loads Webmaster Tools data (verified
        /// sites only) and ranks, and saves the site info. It ends by reporting the verification
        /// icon.
        /// </summary>
        private void bw_InitializeSites_DoWork(object sender, DoWorkEventArgs e)
        {
            // Code 0 with no state tells the progress handler to show and raise the loading
            // overlay.
            bw_InitializeSites.ReportProgress(0);
            sitesInitializeBWThread = Thread.CurrentThread;
            // Cancellation is checked at the top of each site and again between steps, so a cancel
            // finishes at most the current request before stopping.
            for (int i = 0; i < userSites.Sites.Count; i++)
            {
                if (bw_InitializeSites.CancellationPending)
                    break;

                SiteClass site = userSites[i];
                if (getGLVItem(glvSites, site.siteTitle) != null)
                {
                    // Marked initialized before the work starts, then code 3 selects it on the UI
                    // thread; a cancelled run clears the mark again below.
                    site.site_initialized = true;
                    bw_InitializeSites.ReportProgress(3, site);

                    bw_InitializeSites.ReportProgress(0, "Checking Site " + site.fullTitle + " Verification");
                    if (!bw_InitializeSites.CancellationPending)
                    {
                        // Verification is tested first because isVerified decides below whether
                        // the Webmaster Tools data is requested at all.
                        site.testIfVerified(appSettings);
                        appSettings.safeToInterruptSleepBetweenRequests();

                        if (site.isVerified)
                            InitializeSites_WebmastersToolsInfo(ref site);
                        
                        // Rank refresh and saving depend on canDo_DemoConditionTest for
                        // currentSiteIndex rather than for i, and they also run for sites that are
                        // not verified.
                        if (canDo_DemoConditionTest(currentSiteIndex))
                        {
                            InitializeSites_Ranks(ref site);

                            bw_InitializeSites.ReportProgress(0, "Saving Site " + site.fullTitle + " Information");
                            appSettings.safeToInterruptSleepBetweenRequests();
                            site.writeSiteInfo(appSettings);
                        }
                    }
                    if (bw_InitializeSites.CancellationPending) site.site_initialized = false;

                    // Code 1 sets the verified icon on the row and code 2 the not-verified icon.
                    // This report is sent even after a cancel.
                    if (site.isVerified)
                        bw_InitializeSites.ReportProgress(1, site);
                    else
                        bw_InitializeSites.ReportProgress(2, site);

                }
            }
        }

        /// <summary>
        /// UI-thread side of the initializer's ReportProgress calls. Code 0 with no state shows the
        /// overlay and code 0 with a string sets its status text. Codes 1 and 2 with a SiteClass
        /// set the row's verified or not-verified icon, and code 3 makes the site current. Any
        /// exception during this only resets the overlay text to "Loading".
        /// </summary>
        private void bw_InitializeSites_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (e.ProgressPercentage == 0 && e.UserState == null)
                {
                    loadingSiteInfo.Visible = true;
                    loadingSiteInfo.BringToFront();
                }
                else if (e.ProgressPercentage == 0)
                    loadingSiteInfo.setStatus = (string)e.UserState;
                else if (e.ProgressPercentage < 3 && e.UserState != null && e.UserState.GetType() == typeof(SiteClass))
                {
                    GLVItem item = getGLVItem(glvSites, ((SiteClass)e.UserState).siteTitle);
                    if (item != null)
                        if (e.ProgressPercentage == 1)
                            item.SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")].Image = imageListWebM16.Images["verified"];
                        else if (e.ProgressPercentage == 2)
                            item.SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")].Image = imageListWebM16.Images["notVerified"];
                }
                else if (e.ProgressPercentage == 3 && e.UserState != null && e.UserState.GetType() == typeof(SiteClass))
                {
                    // The site title is stored in the overlay's and both tab controls' Tag fields
                    // so those controls know which site they are showing while it loads.
                    loadingSiteInfo.Tag = ((SiteClass)e.UserState).siteTitle;
                    tabControlWebmasterTools.Tag = ((SiteClass)e.UserState).siteTitle;
                    tabControlSitemapGenerator.Tag = ((SiteClass)e.UserState).siteTitle;

                    GLVItem item = getGLVItem(glvSites, ((SiteClass)e.UserState).siteTitle);
                    if (item != null)
                        selectSite(item);
                }
            }
            catch
            {
                loadingSiteInfo.setStatus = "Loading";
            }
        }

        /// <summary>
        /// Ends an initialization run, whether it completed or was cancelled. It clears the thread
        /// marker, hides the overlay, re-enables the controls and repaints both tab controls with
        /// the data just loaded.
        /// </summary>
        private void bw_InitializeSites_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            sitesInitializeBWThread = null;

            glvSites.Refresh();
            loadingSiteInfo.Visible = false;
            unblockForGetSites();

            PaintTabControlWebmasterTools();

            PaintTabControlSitemapGenerator();
        }
        #endregion bw_InitializeSites

        /// <summary>
        /// Full reload: stops current work through stopWorkClearAll(false), shows the overlay and
        /// blocks the controls. It then starts the site fetch with no argument, so the fetch does
        /// not chain into per-site initialization.
        /// </summary>
        private void refreshSitesList_Click(object sender, EventArgs e)
        {
            if (appSettings.isLoggedIn)
            {
                // Only bw_getSites is checked for being busy; a second click while it runs just
                // posts a message.
                if (bw_getSites.IsBusy)
                    addMessage("BUSY! Try later");
                else
                {
                    stopWorkClearAll(false);

                    loadingSiteInfo.Visible = true;
                    loadingSiteInfo.BringToFront();
                    loadingSiteInfo.setStatus = "Loading Sites";
                    // Refresh paints the overlay text now, since the worker is started right after
                    // and the UI thread does not repaint until the handler returns.
                    loadingSiteInfo.Refresh();
                    blockForGetSites();

                    bw_getSites.RunWorkerAsync();
                }
            }
            else
            {
                addMessage("NO USER!");
            }
        }

        /// <summary>
        /// Re-initializes the sites already in the list without fetching the feed again. It waits
        /// for running work to stop and then starts bw_InitializeSites directly.
        /// </summary>
        private void refreshSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (appSettings.isLoggedIn)
            {
                if (bw_getSites.IsBusy)
                    addMessage("BUSY! Try later");
                else
                {
                    stopWork();
                    // Application.DoEvents keeps the UI message loop running while waiting, so
                    // calls the workers marshal with Invoke can complete and hasStopedWork can
                    // become true instead of the wait deadlocking.
                    while (!hasStopedWork)
                        Application.DoEvents();

                    loadingSiteInfo.Visible = true;
                    loadingSiteInfo.BringToFront();
                    loadingSiteInfo.setStatus = "Loading Sites";
                    loadingSiteInfo.Refresh();
                    blockForGetSites();

                    bw_InitializeSites.RunWorkerAsync();
                }
            }
            else
            {
                addMessage("NO USER!");
            }
        }

        /// <summary>
        /// Forces a reload of the selected site only: it clears site_initialized for that site and
        /// selects it again in the Webmaster Tools tab control. This happens only when exactly one
        /// row is selected and no work is running.
        /// </summary>
        private void refreshCurrentSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (glvSites.SelectedItems.Count == 1 && hasStopedWork)
            {
                // The site is looked up through the text of the row's Sites sub item, which holds
                // the site title.
                userSites[glvSites.SelectedItems[0].SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")].Text].site_initialized = false;
                selectSiteInWebmasterToolsTabControl(glvSites.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Reloads user messages and repaints the messages list, but only if a current site exists
        /// and is verified. Paint errors are swallowed.
        /// </summary>
        private void refreshMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getUserMessages();
            
            if (currentSiteIndex >= 0 && userSites[currentSiteIndex].isVerified)
            {
                try{ paintGLVMessages(); }
                catch { }
            }
        }

        /// <summary>
        /// A double-click on the site that is already current (currentSiteIndex equals
        /// oldSiteIndex) while the Webmaster Tools tabs are visible reloads that site, in the same
        /// way as refreshCurrentSiteToolStripMenuItem_Click.
        /// </summary>
        private void glvSites_DoubleClick(object sender, EventArgs e)
        {
            if (glvSites.SelectedItems.Count == 1 && currentSiteIndex == oldSiteIndex && tabControlWebmasterTools.Visible)
            {
                userSites[glvSites.SelectedItems[0].SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")].Text].site_initialized = false;
                selectSiteInWebmasterToolsTabControl(glvSites.SelectedItems[0]);
            }
        }

        private void addSite_Click(object sender, EventArgs e)
        {
            if (appSettings.isLoggedIn)
            {
                // The add dialog receives the live site list, and any sites it adds are then
                // appended as rows under the current filter.
                addWindow.sitesList = userSites.Sites;

                addWindow.ShowDialog();

                if (addWindow.sitesAdded.Count > 0)
                    listMoreSites(addWindow.sitesAdded, getShowSiteType(comboBoxSitesShown.Text));
            }
            else
            {
                addMessage("NO USER!");
            }
        }

        /// <summary>
        /// Opens the remove dialog and then repairs currentSiteIndex, which can shift or become
        /// invalid when sites before it or the site itself are removed.
        /// </summary>
        private void removeSite_Click(object sender, EventArgs e)
        {
            if (appSettings.isLoggedIn)
            {
                // The current site object is captured before the dialog because the index alone
                // cannot identify it once the list changes.
                SiteClass oldSite;
                if (currentSiteIndex > -1)
                    oldSite = userSites[currentSiteIndex];
                else
                    oldSite = null;

                removeWindow.sitesList = userSites.Sites;
                removeWindow.ShowDialog();
                if (removeWindow.sitesRemoved.Count > 0)
                {
                    if (oldSite != null)
                        if (userSites.Sites.Contains(oldSite))
                            currentSiteIndex = userSites.getSiteIndexFromList(oldSite.siteTitle);
                        else
                        {
                            // The current site itself was removed, so the selection is cleared and
                            // any work still running for that site is stopped by title.
                            currentSiteIndex = -1;
                            selectSite(null);
                            stopWorkForSite(oldSite.siteTitle);
                        }

                    // Rows are removed only after the index is fixed, so any list code that reads
                    // currentSiteIndex sees a valid value.
                    listLessSites(removeWindow.sitesRemoved);
                }
            }
            else
            {
                addMessage("NO USER!");
            }
        }

        /// <summary>
        /// Updates the status icon of the row for one site, if the site has a row, and repaints the
        /// list in either case.
        /// </summary>
        private void setImageForUserSites_StateSubItem(SiteClass site)
        {
            GLVItem item = getGLVItem(glvSites, site.siteTitle);
            if (item != null)
                setImageForUserSites_StateSubItem(item, site);
            glvSites.Refresh();
        }

        /// <summary>
        /// Maps the site monitor status to a colored icon in the status column: Good is green,
        /// Timeout orange, Error red, Varies purple, BadContent yellow and any other status gray. A
        /// null site or item does nothing.
        /// </summary>
        private void setImageForUserSites_StateSubItem(GLVItem item, SiteClass site)
        {
            if (site != null)
            {
                if (item != null)
                {
                    int statusIndex = glvSites.Columns.GetColumnIndex("ColumnStatus");

                    switch (site.site_monitor.status)
                    {
                        case SiteMonitor.Status.Good:
                            item.SubItems[statusIndex].Image = glvSites.ImageList.Images["statusGreen"];
                            break;
                        case SiteMonitor.Status.Timeout:
                            item.SubItems[statusIndex].Image = glvSites.ImageList.Images["statusOrange"];
                            break;
                        case SiteMonitor.Status.Error:
                            item.SubItems[statusIndex].Image = glvSites.ImageList.Images["statusRed"];
                            break;
                        case SiteMonitor.Status.Varies:
                            item.SubItems[statusIndex].Image = glvSites.ImageList.Images["statusPurple"];
                            break;
                        case SiteMonitor.Status.BadContent:
                            item.SubItems[statusIndex].Image = glvSites.ImageList.Images["statusYellow"];
                            break;
                        default:
                            item.SubItems[statusIndex].Image = glvSites.ImageList.Images["statusGray"];
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the filter chosen in the combo. If the current site would be filtered out, the
        /// filter is applied only when canSelectSite(true, true) allows the selection to be
        /// dropped; otherwise a message is shown and the combo is set back to "All".
        /// </summary>
        private void comboBoxSitesShown_SelectedValueChanged(Object sender, EventArgs e)
        {
            try
            {
                ComboBox item = (ComboBox)sender;
                // The filter conflict matters only when a current site exists and canShowSite
                // rejects it for the new filter type.
                if (currentSiteIndex >= 0 && userSites.sitesCount > 0 && !canShowSite(getShowSiteType(item.Text), userSites[currentSiteIndex]))
                    if (!canSelectSite(true, true))
                    {
                        string message = "Can not use filter: " + item.Text + " for sites list!";
                        message += Environment.NewLine + userSites[currentSiteIndex].siteTitle + " is being initialized or scanned and would not be included in the filtered list";

                        addMessage(message);
                        item.Text = "All";
                    }
                    else
                    {
                        blockForGetSites();

                        listSites(getShowSiteType(item.Text));
                        // The current site is hidden by the new filter, so the selection is
                        // cleared after relisting.
                        selectSite(null);
                        
                        unblockForGetSites();
                    }
                else
                {
                    blockForGetSites();

                    listSites(getShowSiteType(item.Text));
                    
                    unblockForGetSites();
                }
            }
            catch { }
        }

        /// <summary>
        /// Escape clears the search text, which through TextChanged relists all sites matching the
        /// current filter.
        /// </summary>
        private void textBoxSearchSite_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                textBoxSearchSite.Text = "";
        }

        /// <summary>
        /// Stop and then Start restarts the timer on every keystroke, so the list is rebuilt only
        /// once typing pauses for the timer's interval.
        /// </summary>
        private void textBoxSearchSite_TextChanged(object sender, EventArgs e)
        {
            searchSiteTimer.Stop();
            searchSiteTimer.Start();
        }

        /// <summary>
        /// searchSiteTimer is a System.Timers.Timer whose Elapsed event may fire off the UI thread,
        /// so the handler re-invokes itself on mainThread before touching the list.
        /// </summary>
        private void searchSiteTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Thread.CurrentThread == mainThread)
            {
                blockForGetSites();

                listSites(getShowSiteType(comboBoxSitesShown.Text));

                unblockForGetSites();
            }
            else
                Invoke(new System.Timers.ElapsedEventHandler(searchSiteTimer_Elapsed), sender, e);
        }

        /// <summary>
        /// Makes glvSites match userSites and the filter. It adds rows for new sites, shows or
        /// hides each row, removes rows whose site is gone, refits the Sites column and restores
        /// the current site's highlight and toolbar label. Off the UI thread it marshals itself
        /// through Invoke.
        /// </summary>
        private void listSites(showSites type)
        {
            try
            {
                if (Thread.CurrentThread == mainThread)
                {
                    GLVItem item;
                    foreach (SiteClass site in userSites.Sites)
                    {
                        item = getGLVItem(glvSites, site.siteTitle);
                        // Rows are created only for sites that have none yet. Each one is added
                        // with an immediate Update and a 50 ms interruptible pause, so the list
                        // visibly fills row by row.
                        if (item == null)
                        {
                            item = createGLVSiteItem(site);
                            glvSites.Items.Add(item);
                            glvSites.Update();
                            Settings.safeToInterruptSleep(50);
                        }

                        // Filtering never removes rows: a visible row gets height 23 and a hidden
                        // row height 0. A row must pass both the type filter and the search-text
                        // condition to be shown.
                        if (canShowSite(type, site) && canShowSite_testSiteNameCondition(site.siteTitle))
                            item.ItemHeight = 23;
                        else
                            item.ItemHeight = 0;
                    }

                    GLVItem toRemove;
                    // The loop runs over an ArrayList copy because rows are removed from
                    // glvSites.Items during it. A row whose Tag lookup throws is left in place by
                    // the empty catch.
                    foreach (object item2 in new System.Collections.ArrayList(glvSites.Items))
                    {
                        toRemove = (GLVItem)item2;
                        try
                        {
                            if (userSites[(string)toRemove.Tag] == null)
                                glvSites.Items.Remove(toRemove);
                        }
                        catch { }
                    }
                    resizeColumnSitesToFitAllSubItemsContent();

                    // The current site is re-highlighted only when there is one. With no rows, or
                    // with no row for it, the selection is cleared through selectSite(null).
                    if (!(currentSiteIndex < 0))
                        if (glvSites.Items.Count == 0)
                            selectSite(null);
                        else
                        {
                            GLVItem newCurrent = getGLVItem(glvSites, userSites[currentSiteIndex].siteTitle);
                            if (newCurrent == null)
                                selectSite(null);
                            else
                            {
                                // glvSites.Tag holds the highlighted row, which is marked with the
                                // third theme colors and selected; the toolbar label shows its
                                // title and verification icon.
                                glvSites.Tag = newCurrent;
                                newCurrent.ForeColor = appSettings.ColorText3;
                                newCurrent.BackColor = appSettings.ColorBackground3;
                                newCurrent.Selected = true;
                                toolStripLabelCurrentSite.Text = userSites[currentSiteIndex].siteTitle;
                                if (userSites[currentSiteIndex].isVerified)
                                    toolStripLabelCurrentSite.Image = Properties.Resources.verified;
                                else
                                    toolStripLabelCurrentSite.Image = Properties.Resources.notVerified;
                            }
                        }
                }
                else
                    Invoke(new listSitesDelegate(listSites), type);
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc, "List " + type.ToString() + " Sites");
                addMessage("List " + type.ToString() + " Sites Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Appends a row for each new site without checking for an existing row by title, hides or
        /// shows it by the same height rule as listSites and refits the column. It does not
        /// marshal, so it must be called on the UI thread.
        /// </summary>
        private void listMoreSites(List<SiteClass> sitesToAdd, showSites type)
        {
            try
            {
                GLVItem item;
                foreach (SiteClass site in sitesToAdd)
                {
                    item = createGLVSiteItem(site);
                    glvSites.Items.Add(item);
                    glvSites.Update();
                    Settings.safeToInterruptSleep(50);
                    
                    if (canShowSite(type, site) && canShowSite_testSiteNameCondition(site.siteTitle))
                        item.ItemHeight = 23;
                    else
                        item.ItemHeight = 0;
                }

                resizeColumnSitesToFitAllSubItemsContent();
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc, "List More Sites(" + type.ToString() + ")");
                addMessage(type.ToString() + " " + exc.Message);
            }
        }

        /// <summary>
        /// Removes the row of each given site if one exists, refits the column and logs errors by
        /// message only. Like listMoreSites it expects the UI thread.
        /// </summary>
        private void listLessSites(List<SiteClass> sitesToRemove)
        {
            try
            {
                GLVItem item;
                foreach (SiteClass site in sitesToRemove)
                {
                    item = getGLVItem(glvSites, site.siteTitle);
                    if (item != null)
                    {
                        glvSites.Items.Remove(item);
                        glvSites.Update();
                        Settings.safeToInterruptSleep(50);
                    }
                }
                resizeColumnSitesToFitAllSubItemsContent();
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc.Message, "List Less Sites");
                addMessage(exc.Message);
            }
        }

        /// <summary>
        /// Builds a row for a site: two sub items, the site title in Tag (the key that listSites
        /// and the sort handlers use), the title and verification icon in the Sites column and the
        /// monitor status icon in the status column. Sub items are found by column name, not by
        /// fixed position.
        /// </summary>
        public GLVItem createGLVSiteItem(SiteClass site)
        {
            GLVItem item = new GLVItem();

            item.SubItems.Add(new GLVSubItem());
            item.SubItems.Add(new GLVSubItem());

            item.Tag = site.siteTitle;

            item.SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")].Text = site.siteTitle;
            if (site.isVerified)
                item.SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")].Image = glvSites.ImageList.Images["verified"];
            else
                item.SubItems[glvSites.Columns.GetColumnIndex("ColumnSites")].Image = glvSites.ImageList.Images["notVerified"];
            setImageForUserSites_StateSubItem(item, site);
                        
            return item;
        }

        /// <summary>
        /// Open-in-browser is enabled only while a current site exists, matching the check in its
        /// click handler.
        /// </summary>
        private void cmsUserSites_Opening(object sender, CancelEventArgs e)
        {
            if (currentSiteIndex < 0)
                openInBrowserToolStripMenuItem.Enabled = false;
            else
                openInBrowserToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Showing or hiding the status column also changes the space the next Sites column fit may
        /// fill.
        /// </summary>
        private void showSitesStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showSitesStatusToolStripMenuItem.Checked)
                glvSites.Columns["ColumnStatus"].Visible = true;
            else
                glvSites.Columns["ColumnStatus"].Visible = false;
        }

        /// <summary>
        /// The search box lives in Panel1 of splitContainerSearchSite, so collapsing that panel
        /// hides it.
        /// </summary>
        private void showSearchBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showSearchBoxToolStripMenuItem.Checked)
                splitContainerSearchSite.Panel1Collapsed = false;
            else
                splitContainerSearchSite.Panel1Collapsed = true;
        }

        private void openInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentSiteIndex >= 0)
                followLink(userSites[currentSiteIndex].siteTitle);
        }

        /// <summary>
        /// Plain ascending sort by the Sites column text.
        /// </summary>
        private void standardAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            glvSites.Columns["ColumnSites"].CurrentSortDirection = GlacialComponents.Controls.GLVCommon.GSortDirectionTypes.ASCENDING;
            glvSites.Columns["ColumnSites"].Sort(glvSites);
            glvSites.Refresh();
        }

        /// <summary>
        /// Sorts ascending and then moves unverified sites to the bottom while keeping their
        /// relative order. Their indexes are collected, each one is appended to the end, and the
        /// original positions are removed from highest to lowest.
        /// </summary>
        private void verifiedFirstAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            glvSites.Columns["ColumnSites"].CurrentSortDirection = GlacialComponents.Controls.GLVCommon.GSortDirectionTypes.ASCENDING;
            glvSites.Columns["ColumnSites"].Sort(glvSites);
            glvSites.Refresh();


            List<int> toMove = new List<int>();

            int i = 0;
            for (; i < glvSites.Items.Count; i++)
            {
                try
                {
                    // A row whose Tag has no matching site throws here; the empty catch leaves it
                    // where it is.
                    if (!userSites[glvSites.Items[i].Tag.ToString()].isVerified)
                        toMove.Add(i);
                }
                catch { }
            }

            foreach (int index in toMove)
            {
                i = index;
                // Appending leaves the earlier indexes unchanged, so the recorded positions still
                // point at the originals. Example: [A(v), B(u), C(v), D(u)] gives toMove [1, 3],
                // then [A, B, C, D, B, D] after appending.
                glvSites.Items.Insert(glvSites.Items.Count, glvSites.Items[i]);
            }

            // Removing from the highest index down keeps lower indexes valid: removing 3 and then
            // 1 turns the example into [A, C, B, D].
            for (i = toMove.Count - 1; i >= 0; i--)
                glvSites.Items.RemoveAt(toMove[i]);

            glvSites.Refresh();
        }

        /// <summary>
        /// Ascending sort followed by moving verified sites to the bottom, so unverified sites come
        /// first; the append-then-remove steps work as in verifiedFirstAToolStripMenuItem_Click.
        /// </summary>
        private void unVerifiedFirstAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            glvSites.Columns["ColumnSites"].CurrentSortDirection = GlacialComponents.Controls.GLVCommon.GSortDirectionTypes.ASCENDING;
            glvSites.Columns["ColumnSites"].Sort(glvSites);
            glvSites.Refresh();


            List<int> toMove = new List<int>();

            int i = 0;
            for (; i < glvSites.Items.Count; i++)
            {
                try
                {
                    if (userSites[glvSites.Items[i].Tag.ToString()].isVerified)
                        toMove.Add(i);
                }
                catch { }
            }

            foreach (int index in toMove)
            {
                i = index;
                glvSites.Items.Insert(glvSites.Items.Count, glvSites.Items[i]);
            }

            for (i = toMove.Count - 1; i >= 0; i--)
                glvSites.Items.RemoveAt(toMove[i]);

            glvSites.Refresh();
        }

        /// <summary>
        /// Plain descending sort by the Sites column text.
        /// </summary>
        private void standardDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            glvSites.Columns["ColumnSites"].CurrentSortDirection = GlacialComponents.Controls.GLVCommon.GSortDirectionTypes.DESCENDING;
            glvSites.Columns["ColumnSites"].Sort(glvSites);
            glvSites.Refresh();
        }

        /// <summary>
        /// Descending sort that moves unverified sites to the bottom, so verified sites come first,
        /// using the same append-then-remove-in-reverse steps.
        /// </summary>
        private void verifiedFirstDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            glvSites.Columns["ColumnSites"].CurrentSortDirection = GlacialComponents.Controls.GLVCommon.GSortDirectionTypes.DESCENDING;
            glvSites.Columns["ColumnSites"].Sort(glvSites);
            glvSites.Refresh();


            List<int> toMove = new List<int>();

            int i = 0;
            for (; i < glvSites.Items.Count; i++)
            {
                try
                {
                    if (!userSites[glvSites.Items[i].Tag.ToString()].isVerified)
                        toMove.Add(i);
                }
                catch { }
            }

            foreach (int index in toMove)
            {
                i = index;
                glvSites.Items.Insert(glvSites.Items.Count, glvSites.Items[i]);
            }

            for (i = toMove.Count - 1; i >= 0; i--)
                glvSites.Items.RemoveAt(toMove[i]);

            glvSites.Refresh();
        }

        /// <summary>
        /// Descending sort that moves verified sites to the bottom, so unverified sites come first,
        /// using the same append-then-remove-in-reverse steps.
        /// </summary>
        private void unverifiedFirstDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            glvSites.Columns["ColumnSites"].CurrentSortDirection = GlacialComponents.Controls.GLVCommon.GSortDirectionTypes.DESCENDING;
            glvSites.Columns["ColumnSites"].Sort(glvSites);
            glvSites.Refresh();


            List<int> toMove = new List<int>();

            int i = 0;
            for (; i < glvSites.Items.Count; i++)
            {
                try
                {
                    if (userSites[glvSites.Items[i].Tag.ToString()].isVerified)
                        toMove.Add(i);
                }
                catch { }
            }

            foreach (int index in toMove)
            {
                i = index;
                glvSites.Items.Insert(glvSites.Items.Count, glvSites.Items[i]);
            }

            for (i = toMove.Count - 1; i >= 0; i--)
                glvSites.Items.RemoveAt(toMove[i]);

            glvSites.Refresh();
        }

        /// <summary>
        /// Adds a line to the messages box and sets the alert icon on the messages label. It is
        /// callable from any thread because it re-invokes itself on mainThread.
        /// </summary>
        private void addMessage(string message)
        {
            if (Thread.CurrentThread != mainThread)
                Invoke(new addMessageDelegate(addMessage), message);
            else
            {
                LogFile.writeTextBox(message, textBoxMessages);
                toolStripLabelMessages.Image = imageListWebM16.Images["alert"];
            }
        }

        /// <summary>
        /// Shows the messages panel on hover and stops tmWaitMessageWindow. When panelMessages.Tag
        /// is set, the label shows the pin icon instead of the alert.
        /// </summary>
        private void toolStripLabelMessages_MouseHover(object sender, EventArgs e)
        {
            if (Thread.CurrentThread == mainThread)
            {
                if (panelMessages.Tag != null)
                    toolStripLabelMessages.Image = imageListWebM16.Images["pin_red"];
                panelMessages.BringToFront();
                panelMessages.Show();
                tmWaitMessageWindow.Stop();
            }
            else
                Invoke(new EventHandler(toolStripLabelMessages_MouseHover), sender, e);
        }

        /// <summary>
        /// Stops tmWaitMessageWindow while the pointer is over the message text, in the same way as
        /// hovering over the label.
        /// </summary>
        private void textBoxMessages_MouseEnter(object sender, EventArgs e)
        {
            tmWaitMessageWindow.Stop();
        }
    }
}
