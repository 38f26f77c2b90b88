/*
 * Drives three parts of the main form for the currently selected site,
 * userSites[currentSiteIndex]: the keyword position list, the traffic rank box and the sitemap
 * list. Each list is rebuilt from the site's stored data by a paint method, and an empty list gets
 * one placeholder row tagged "nodata" that the context menu handlers check before enabling any
 * action. Keyword refreshes run on bw_refreshKeywordWatcher. The worker reports each row through
 * ReportProgress so that rows are recoloured and rewritten on the UI thread, and the site's
 * keyword data is saved after each change and once more at the end. Sitemap delete and resubmit
 * requests are handed to bw_get_add_deleteSitemap as a two-element array of action name and
 * target, and are refused with a message while that worker is busy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Google.GData.Client;
using Google.GData.Extensions;
using Google.GData.WebmasterTools;


namespace WebM
{
    public partial class FormWebM : Form
    {
        #region Keyword Watcher

        // The site whose keywords bw_refreshKeywordWatcher is refreshing.
        private SiteClass keywordWatcherSite;

        /// <summary>
        /// add new item to Keyword Watcher GLV
        /// </summary>
        /// <param name="date">date when position was refreshed</param>
        /// <param name="keyword">the keyword</param>
        /// <param name="type">Search Engine</param>
        /// <param name="position">actual position</param>
        /// <param name="searched">retrive/refresh limit</param>
        private void addItemToGLVKeywordWatcher(string date, string keyword, KeywordsWatcherClass.searchEngines type, int position, int searched)
        {
            // Any exception while building the row is swallowed, so a bad entry only leaves its
            // row out of the list.
            try
            {
                // The position value doubles as a status code: -1 and 0 are special values, -2
                // produces no row, and any other value is shown as the rank itself.
                switch (position)
                {
                    case -1:    //ERROR
                        // Each row's Tag keeps the keyword and the search engine, and its
                        // BackColor is set to white so it matches the colour the refresh worker
                        // restores after highlighting.
                        GlacialComponents.Controls.GlacialListView.GLVItem item =
                            new GlacialComponents.Controls.GlacialListView.GLVItem(new string[] { date, keyword, type.ToString(), "error" });
                        item.BackColor = Color.White;
                        item.Tag = new object[] { keyword, type };
                        glvKeywordWatcher.Items.Add(item);
                        break;
                    case 0:     //> than set limit
                        // The position was not found within the searched depth, so the limit is
                        // shown instead; for example, searched = 100 displays ">100".
                        item = new GlacialComponents.Controls.GlacialListView.GLVItem(new string[] { date, keyword, type.ToString(), ">" + searched });
                        item.BackColor = Color.White;
                        item.Tag = new object[] { keyword, type };
                        glvKeywordWatcher.Items.Add(item);
                        break;
                    // No row is added, which is how a keyword that is not watched on this engine
                    // stays out of the list entirely.
                    case -2:    //type of search engine retrival not set
                        break;
                    default:    //ok
                        item = new GlacialComponents.Controls.GlacialListView.GLVItem(new string[] { date, keyword, type.ToString(), position.ToString() });
                        item.BackColor = Color.White;
                        item.Tag = new object[] { keyword, type };
                        glvKeywordWatcher.Items.Add(item);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates an existing row in place after a refresh, using the same status codes as
        /// addItemToGLVKeywordWatcher. Only the date and position cells change, and they are found
        /// by column name so the layout can be reordered. Position -2 leaves the row exactly as it
        /// was, and any exception is swallowed.
        /// </summary>
        private void refreshGLVKeywordWatcherItem(GlacialComponents.Controls.GlacialListView.GLVItem item, string date, int position, int searched)
        {
            try
            {
                switch (position)
                {
                    case -1:    //ERROR
                        item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnDate")].Text = date;
                        item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnPosition")].Text = "error";
                        break;
                    case 0:     //> than set limit
                        item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnDate")].Text = date;
                        // Here searched is whatever the caller passes; the progress handler passes
                        // appSettings.maxWatchedKeywordPosition, not the per-keyword limit used
                        // when the list is painted.
                        item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnPosition")].Text = ">" + searched;
                        break;
                    case -2:    //type of search engine retrival not set
                        break;
                    default:    //ok
                        item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnDate")].Text = date;
                        item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnPosition")].Text = position.ToString();
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the whole keyword list from the current site's watched keywords. It must be
        /// called again after any add or delete, because rows are not updated individually by those
        /// actions.
        /// </summary>
        private void paintGLVKeywordWatcher()
        {
            SiteClass site = userSites[currentSiteIndex];
            glvKeywordWatcher.Items.Clear();
            // With no keywords, a single placeholder row tagged "nodata" is added so
            // cmsKeywordWatcher_Opening can tell that the list is empty.
            if (site.site_watchedKeywords.watchedKeywords.Count == 0)
            {
                GlacialComponents.Controls.GlacialListView.GLVItem item = new GlacialComponents.Controls.GlacialListView.GLVItem(new string[] { "", "No keywords." });
                item.Tag = "nodata";
                glvKeywordWatcher.Items.Add(item);
            }
            else
            {
                // Each keyword produces up to five rows, one per search engine. Rows whose
                // position is -2 are skipped inside addItemToGLVKeywordWatcher.
                foreach (var wKeyword in site.site_watchedKeywords.watchedKeywords)
                {
                    addItemToGLVKeywordWatcher(wKeyword.GoogleDate, wKeyword.keyword, KeywordsWatcherClass.searchEngines.Google, wKeyword.GooglePosition, wKeyword.maxGoogleSearched);
                    addItemToGLVKeywordWatcher(wKeyword.YahooDate, wKeyword.keyword, KeywordsWatcherClass.searchEngines.Yahoo, wKeyword.YahooPosition, wKeyword.maxYahooSearched);
                    addItemToGLVKeywordWatcher(wKeyword.BingDate, wKeyword.keyword, KeywordsWatcherClass.searchEngines.Bing, wKeyword.BingPosition, wKeyword.maxBingSearched);
                    addItemToGLVKeywordWatcher(wKeyword.AskDate, wKeyword.keyword, KeywordsWatcherClass.searchEngines.Ask, wKeyword.AskPosition, wKeyword.maxAskSearched);
                    addItemToGLVKeywordWatcher(wKeyword.AOLDate, wKeyword.keyword, KeywordsWatcherClass.searchEngines.AOL, wKeyword.AOLPosition, wKeyword.maxAOLSearched);
                }
            }

            glvKeywordWatcher.Update();
        }

        /// <summary>
        /// Enables the context menu entries to match the list state: everything is off for the
        /// placeholder row, only cancel is on while a refresh runs, and the "selected" entries also
        /// need at least one selected row.
        /// </summary>
        private void cmsKeywordWatcher_Opening(object sender, CancelEventArgs e)
        {
            // The placeholder is always the single first row, so checking Items[0] is enough to
            // detect an empty list.
            if (glvKeywordWatcher.Items.Count > 0 && glvKeywordWatcher.Items[0].Tag != null && glvKeywordWatcher.Items[0].Tag.ToString() == "nodata")
            {
                deleteAlKeywordslToolStripMenuItem.Enabled = false;
                deleteSelectedKeywordsToolStripMenuItem.Enabled = false;
                refreshAllKeywordsToolStripMenuItem.Enabled = false;
                refreshSelectedKeywordsToolStripMenuItem.Enabled = false;
                cancelRefreshKeywordsToolStripMenuItem.Enabled = false;
                return;
            }
            if (bw_refreshKeywordWatcher.IsBusy)
            {
                cancelRefreshKeywordsToolStripMenuItem.Enabled = true;

                deleteAlKeywordslToolStripMenuItem.Enabled = false;
                deleteSelectedKeywordsToolStripMenuItem.Enabled = false;
                refreshAllKeywordsToolStripMenuItem.Enabled = false;
                refreshSelectedKeywordsToolStripMenuItem.Enabled = false;
            }
            else
            {
                cancelRefreshKeywordsToolStripMenuItem.Enabled = false;
                deleteAlKeywordslToolStripMenuItem.Enabled = true;
                refreshAllKeywordsToolStripMenuItem.Enabled = true;
                if (glvKeywordWatcher.SelectedItems.Count > 0)
                {
                    deleteSelectedKeywordsToolStripMenuItem.Enabled = true;
                    refreshSelectedKeywordsToolStripMenuItem.Enabled = true;
                }
                else
                {
                    deleteSelectedKeywordsToolStripMenuItem.Enabled = false;
                    refreshSelectedKeywordsToolStripMenuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Repaints only when the dialog returns OK, then saves the site's watched keywords so the
        /// new keyword persists.
        /// </summary>
        private void aDDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormNewKeyword frmNewKeyword = new FormNewKeyword(appSettings, userSites[currentSiteIndex]);
            frmNewKeyword.Owner = this;
            // The dialog receives the site object itself, so a keyword added there is already in
            // site_watchedKeywords when paintGLVKeywordWatcher reads it.
            if (frmNewKeyword.ShowDialog() == DialogResult.OK)
            {
                paintGLVKeywordWatcher();
                userSites[currentSiteIndex].writeSiteWatchedKeywordsInfo(appSettings);
            }
        }

        /// <summary>
        /// Removes the selected rows' watches one by one, taking the search engine and keyword from
        /// the row's cells. Each successful delete saves the site data and repaints the list. A
        /// failure is logged with the keyword and site title, and the loop moves on to the next
        /// row.
        /// </summary>
        private void deleteSelectedKeywordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GlacialComponents.Controls.GlacialListView.GLVItem item in glvKeywordWatcher.SelectedItems)
            {
                SiteClass site = userSites[currentSiteIndex];
                try
                {
                    // getSearchEngine turns the engine name shown in the cell back into the enum,
                    // so that cell text must stay in step with searchEngines.ToString().
                    if (site.site_watchedKeywords.deleteKeywordWatchForSearchEngine(KeywordsWatcherClass.getSearchEngine(item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnSearchEngine")].Text),
                                item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnKeyword")].Text))
                    {
                        site.writeSiteWatchedKeywordsInfo(appSettings);
                        paintGLVKeywordWatcher();
                    }
                }
                catch (Exception er)
                {
                    LogFile.writeLogFile(er, "Delete Watched Keyword " + item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnKeyword")].Text + " for Site " + site.siteTitle);
                }
            }
        }

        /// <summary>
        /// Selects every row and reuses the delete-selected handler, so both paths share the same
        /// per-row logic.
        /// </summary>
        private void deleteAllKeywordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            glvKeywordWatcher.SetAllSelect(true);
            deleteSelectedKeywordsToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Starts a background refresh of the selected rows. The selection collection is passed to
        /// the worker as its argument, and the site is fixed in keywordWatcherSite before the
        /// worker starts.
        /// </summary>
        private void refreshSelectedKeywordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GlacialComponents.Controls.GlacialListView.SelectedGLVItemCollection items = glvKeywordWatcher.SelectedItems;
            glvKeywordWatcher.SetAllSelect(false);  //deselect items to avoid user interfering

            // The menu entries are switched over before the busy check, so they change even when a
            // refresh is already running and no new one starts.
            cancelRefreshKeywordsToolStripMenuItem.Enabled = true;
            refreshAllKeywordsToolStripMenuItem.Enabled = false;
            refreshSelectedKeywordsToolStripMenuItem.Enabled = false;
            if (!bw_refreshKeywordWatcher.IsBusy)
            {
                // Must be set before RunWorkerAsync, because DoWork and RunWorkerCompleted both
                // read this field instead of currentSiteIndex.
                keywordWatcherSite = userSites[currentSiteIndex];
                bw_refreshKeywordWatcher.RunWorkerAsync(items);
            }
        }

        /// <summary>
        /// Selects all rows so the refresh-selected handler refreshes the whole list.
        /// </summary>
        private void refreshAllKeywordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            glvKeywordWatcher.SetAllSelect(true);
            refreshSelectedKeywordsToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        private void cancelRefreshKeywordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doStopKeywordWatcher();
        }

        /// <summary>
        /// Runs on the worker thread. For each row it reports progress 0 to highlight the row,
        /// refreshes that keyword on its engine, reports 1 with the new data, and reports 2 to
        /// restore the colour. The UI is only changed from those progress reports.
        /// </summary>
        private void bw_refreshKeywordWatcher_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is ignored unless it is exactly the selection collection passed by
            // refreshSelectedKeywordsToolStripMenuItem_Click.
            if (e.Argument != null && e.Argument.GetType() == typeof(GlacialComponents.Controls.GlacialListView.SelectedGLVItemCollection))
            {
                keywordWatcherBWThread = Thread.CurrentThread;  //set current thread, needed if user wants to Stop it

                GlacialComponents.Controls.GlacialListView.SelectedGLVItemCollection items = (GlacialComponents.Controls.GlacialListView.SelectedGLVItemCollection)e.Argument;
                foreach (GlacialComponents.Controls.GlacialListView.GLVItem item in items)
                {
                    // Cancellation is checked once per row, so a row that has already started
                    // finishes before the loop stops.
                    if (bw_refreshKeywordWatcher.CancellationPending)
                    {   //user canceled
                        break;
                    }

                    bw_refreshKeywordWatcher.ReportProgress(0, item);   //color item that is being refreshed

                    // The site is the one selected when the refresh started, so switching the
                    // selected site meanwhile does not move the refresh to another site.
                    SiteClass site = keywordWatcherSite;
                    string keyword = item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnKeyword")].Text;
                    try
                    {
                        KeywordsWatcherClass.searchEngines e_searchEngine = KeywordsWatcherClass.getSearchEngine(item.SubItems[glvKeywordWatcher.Columns.GetColumnIndex("ColumnSearchEngine")].Text);
                        // Saves the site's keyword data right away when refreshPosition returns
                        // true, so results already fetched persist even if the run is stopped
                        // later.
                        if (site.site_watchedKeywords[keyword].refreshPosition(e_searchEngine, appSettings, site.siteTitle))
                            site.writeSiteWatchedKeywordsInfo(appSettings);

                        // The array layout (row, keyword data, engine) must match the casts in the
                        // ProgressChanged handler for state 1.
                        bw_refreshKeywordWatcher.ReportProgress(1, new object[] { item, site.site_watchedKeywords[keyword], e_searchEngine });
                    }
                    catch (Exception er)
                    {
                        LogFile.writeLogFile(er, "Refresh Watched Keyword " + keyword + " for Site " + site.siteTitle);
                    }
                    // Placed after the try/catch so the highlight is removed even when the refresh
                    // threw.
                    bw_refreshKeywordWatcher.ReportProgress(2, item);   //restore item color
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and dispatches on ProgressPercentage, which is used here as a
        /// state code rather than a percentage. State 0 highlights the row and scrolls it into
        /// view, state 1 rewrites its date and position, and state 2 sets it back to white on
        /// black. Cast or update failures are swallowed.
        /// </summary>
        private void bw_refreshKeywordWatcher_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                try
                {
                    GlacialComponents.Controls.GlacialListView.GLVItem item;
                    if (e.ProgressPercentage == 0)
                    {
                        item = (GlacialComponents.Controls.GlacialListView.GLVItem)e.UserState;
                        glvKeywordWatcher.EnsureVisible(item);
                        item.BackColor = appSettings.ColorBackground3;
                        item.ForeColor = appSettings.ColorText3;
                        glvKeywordWatcher.Refresh();
                    }
                    else if (e.ProgressPercentage == 1)
                    {
                        object[] parameters = (object[])e.UserState;
                        item = (GlacialComponents.Controls.GlacialListView.GLVItem)parameters[0];
                        KeywordsWatcherClass.WKeywordClass wKeyword = (KeywordsWatcherClass.WKeywordClass)parameters[1];
                        KeywordsWatcherClass.searchEngines searchEngine = (KeywordsWatcherClass.searchEngines)parameters[2];
                        // getData and getPosition pick the stored date and position for the given
                        // engine, so the row shows what refreshPosition saved.
                        refreshGLVKeywordWatcherItem(item, wKeyword.getData(searchEngine), wKeyword.getPosition(searchEngine), appSettings.maxWatchedKeywordPosition);
                    }
                    else if (e.ProgressPercentage == 2)
                    {
                        item = (GlacialComponents.Controls.GlacialListView.GLVItem)e.UserState;
                        item.BackColor = Color.White;
                        item.ForeColor = Color.Black;
                        glvKeywordWatcher.Refresh();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Saves the refreshed site's keyword data once more, re-enables the refresh entries,
        /// disables cancel, and clears the stored worker thread reference. Any exception here is
        /// swallowed.
        /// </summary>
        private void bw_refreshKeywordWatcher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                keywordWatcherSite.writeSiteWatchedKeywordsInfo(appSettings);

                cancelRefreshKeywordsToolStripMenuItem.Enabled = false;
                refreshAllKeywordsToolStripMenuItem.Enabled = true;
                refreshSelectedKeywordsToolStripMenuItem.Enabled = true;
                keywordWatcherBWThread = null; //remove the reference
            }
            catch
            {
            }
        }

        /// <summary>
        /// The Delete key runs the same handler as the "delete selected" menu entry.
        /// </summary>
        private void glvKeywordWatcher_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                deleteSelectedKeywordsToolStripMenuItem_Click(sender, e);
            }
        }
        #endregion

        #region Site Rank
        /// <summary>
        /// Fills the rank box from the current site's stored rank data. Each rank shows its value
        /// and an image chosen from the site's decrease and increase flags, or "No data!" when no
        /// rank is stored.
        /// </summary>
        private void paintSiteRankGroupBox()
        {
            SiteClass site = userSites[currentSiteIndex];

            if (site.site_alexaRank.hasRank)
            {
                // Ranks of 1000 and up get a thousands separator, so 1234 shows as "1,234".
                // Smaller ranks are printed as they are.
                if (site.site_alexaRank.rank >= 1000)
                    labelAlexaRankValue.Text = site.site_alexaRank.rank.ToString("#,##0");
                else labelAlexaRankValue.Text = site.site_alexaRank.rank.ToString();

                // The decrease flag is tested first, so if both flags were set the "down" image
                // wins. For either change, the tooltip shows delta with thousands separators.
                if (site.site_alexaRank.decrease)
                {
                    pictureBoxAlexaRank.Image = imageListWebM32.Images["down"];
                    toolTip1.SetToolTip(pictureBoxAlexaRank, site.site_alexaRank.delta.ToString("#,##0"));
                }
                else if (site.site_alexaRank.increase)
                {
                    pictureBoxAlexaRank.Image = imageListWebM32.Images["up"];
                    toolTip1.SetToolTip(pictureBoxAlexaRank, site.site_alexaRank.delta.ToString("#,##0"));
                }
                else
                {
                    pictureBoxAlexaRank.Image = imageListWebM32.Images["rank"];
                    toolTip1.SetToolTip(pictureBoxAlexaRank, "Rank");
                }
            }
            else labelAlexaRankValue.Text = "No data!";

            // The competitor rank uses the same formatting and image rules as the Alexa rank
            // above.
            if (site.site_competeRank.hasRank)
            {
                if (site.site_competeRank.rank >= 1000)
                    labelCompeteRankValue.Text = site.site_competeRank.rank.ToString("#,##0");
                else labelCompeteRankValue.Text = site.site_competeRank.rank.ToString();

                if (site.site_competeRank.decrease)
                {
                    pictureBoxCompeteRank.Image = imageListWebM32.Images["down"];
                    toolTip1.SetToolTip(pictureBoxCompeteRank, site.site_competeRank.delta.ToString("#,##0"));
                }
                else if (site.site_competeRank.increase)
                {
                    pictureBoxCompeteRank.Image = imageListWebM32.Images["up"];
                    toolTip1.SetToolTip(pictureBoxCompeteRank, site.site_competeRank.delta.ToString("#,##0"));
                }
                else
                {
                    pictureBoxCompeteRank.Image = imageListWebM32.Images["rank"];
                    toolTip1.SetToolTip(pictureBoxCompeteRank, "Rank");
                }
            }
            else labelCompeteRankValue.Text = "No data!";

            if (site.site_googlePRRank.hasRank)
            {
                // The page rank value is shown without thousands formatting and gets no tooltip.
                labelGooglePRValue.Text = site.site_googlePRRank.rank.ToString();

                if (site.site_googlePRRank.increase)
                    pictureBoxGooglePR.Image = imageListWebM32.Images["down"];
                else if (site.site_googlePRRank.decrease)
                    pictureBoxGooglePR.Image = imageListWebM32.Images["up"];
                else
                    pictureBoxGooglePR.Image = imageListWebM32.Images["rank"];
            }
            else labelGooglePRValue.Text = "No data!";
        }
        #endregion

        #region Sitemaps
        /// <summary>
        /// Rebuilds the sitemap list only for verified sites; for an unverified site the list is
        /// left as it is. One row is added per sitemap, and the last two cells hold the labels for
        /// the embedded Delete and Resubmit buttons.
        /// </summary>
        private void paintGLVSitemaps()
        {
            SiteClass site = userSites[currentSiteIndex];
            if (site.isVerified)
            {
                glvSitemaps.Items.Clear();
                if (site.site_sitemaps.sitemaps.Count == 0)
                {
                    // A placeholder row tagged "nodata" marks the empty list for
                    // cmsSitemaps_Opening.
                    GlacialComponents.Controls.GlacialListView.GLVItem item = new GlacialComponents.Controls.GlacialListView.GLVItem(new string[] { "No data available." });
                    item.Tag = "nodata";
                    glvSitemaps.Items.Add(item);
                }
                else
                {
                    foreach (var sitemap in site.site_sitemaps.sitemaps)
                    {
                        // A sitemap whose row cannot be built is skipped, and the rest are still
                        // listed.
                        try
                        {
                            GlacialComponents.Controls.GlacialListView.GLVItem item =
                                new GlacialComponents.Controls.GlacialListView.GLVItem(new string[] { sitemap.name, sitemap.type, sitemap.processed, sitemap.submittedByMe, sitemap.issues, sitemap.items, sitemap.submitted, sitemap.indexed, "Delete", "Resubmit" });
                            item.BackColor = Color.White;
                            item.Tag = sitemap.name;    //$$ sitemap url is used on get add delete sitemap
                            item.SubItems[4].Tag = sitemap.issuesList;  //$$ for use when openning HTML log
                            glvSitemaps.Items.Add(item);
                        }
                        catch
                        {
                        }
                    }
                }

                glvSitemaps.Update();
            }
        }

        /// <summary>
        /// Puts the sitemap tab into its fully disabled state: the upload option is unchecked, the
        /// text boxes and list are cleared, and every control is disabled.
        /// </summary>
        private void setupNoSitemapsTab()
        {
            labelSitemapURL.Enabled = false;

            checkBoxSitemapPath.Enabled = false;
            checkBoxSitemapPath.Checked = false;
            textBoxSitemapURL.Enabled = false;
            textBoxSitemapURL.Text = "";
            textBoxSitemapPath.Enabled = false;
            textBoxSitemapPath.Text = "";
            textBoxUploadTo.Enabled = false;
            textBoxUploadTo.Text = "";
            labelUploadTo.Enabled = false;
            buttonSitemapPath.Enabled = false;
            buttonServerPath.Enabled = false;

            buttonSubmitNewSitemap.Enabled = false;
            glvSitemaps.Enabled = false;
            glvSitemaps.Items.Clear();
        }

        /// <summary>
        /// Resets the tab to disabled first, then enables the URL entry, submit button and list
        /// only for a verified site. This way nothing stays enabled from a previously selected
        /// site.
        /// </summary>
        private void setupSitemapsTab()
        {
            setupNoSitemapsTab();

            if (userSites[currentSiteIndex].isVerified)
            {
                labelSitemapURL.Enabled = true;

                // The upload option can only be ticked when
                // canDo_DemoConditionTest(currentSiteIndex) returns true; otherwise only URL
                // submission is available.
                if (canDo_DemoConditionTest(currentSiteIndex))
                    checkBoxSitemapPath.Enabled = true;

                textBoxSitemapURL.Enabled = true;

                // The upload box's Tag holds the ServerClass object itself, and
                // buttonSubmitNewSitemap_Click reads it back from there.
                textBoxUploadTo.Tag = userSites[currentSiteIndex].site_FTPserver;
                textBoxUploadTo.Text = userSites[currentSiteIndex].site_FTPserver.getFullPath;

                buttonSubmitNewSitemap.Enabled = true;
                glvSitemaps.Enabled = true;

                paintGLVSitemaps();
            }
        }

        /// <summary>
        /// Opens the server browser in folder-only mode on the site's FTP settings. It then copies
        /// the dialog's server object back to the site and into the server, user, password and path
        /// boxes and the upload target box.
        /// </summary>
        private void buttonServerPath_Click(object sender, EventArgs e)
        {
            SiteClass site = userSites[currentSiteIndex];
            ServerFoldersAndFiles frmSFF = new ServerFoldersAndFiles(site.site_FTPserver, appSettings, false, true); //show folders only
            frmSFF.Owner = this;
            if (frmSFF.ShowDialog() == DialogResult.OK)
            {
            }
            site.site_FTPserver = frmSFF.server;

            textBoxServer.Text = site.site_FTPserver.server;
            textBoxUser.Text = site.site_FTPserver.serverUser;
            textBoxPassword.Text = site.site_FTPserver.getServerPassword(appSettings);
            textBoxFolderFile.Text = site.site_FTPserver.fileFolderPath;

            textBoxUploadTo.Tag = userSites[currentSiteIndex].site_FTPserver;
            textBoxUploadTo.Text = userSites[currentSiteIndex].site_FTPserver.getFullPath;
        }

        /// <summary>
        /// Puts the chosen local file path into the sitemap path box; cancelling the dialog leaves
        /// the box unchanged.
        /// </summary>
        private void buttonSitemapPath_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                textBoxSitemapPath.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// Checks the URL, optionally uploads a local sitemap file over FTP, then submits the URL
        /// for the site, refreshes the site's sitemap list and repaints it. Each failed check
        /// writes a message and returns before anything is submitted.
        /// </summary>
        private void buttonSubmitNewSitemap_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            SiteClass site = userSites[currentSiteIndex];
            try
            {
                if (textBoxSitemapURL.Text.Trim() == "")
                {
                    addMessage("Submit New Sitemap for Site " + site.siteTitle + " error:" + Environment.NewLine + "No URL provided");
                    return;
                }

                // The URL must begin with the site title, so a sitemap URL for another site is
                // rejected.
                if (!textBoxSitemapURL.Text.Trim().StartsWith(site.siteTitle))
                {
                    addMessage("Submit New Sitemap for Site " + site.siteTitle + " error:" + Environment.NewLine + "Incorrect URL provided");
                    return;
                }

                //if the sitemap is selected, upload the sitemap
                if (checkBoxSitemapPath.Checked)
                {
                    if (!File.Exists(textBoxSitemapPath.Text))
                    {
                        addMessage("Submit New Sitemap for Site " + site.siteTitle + " error:" + Environment.NewLine + "No Sitemap file provided");
                        return;
                    }

                    if (textBoxUploadTo.Tag == null)
                    {
                        addMessage("Submit New Sitemap for Site " + site.siteTitle + " error:" + Environment.NewLine + "No FTP path provided");
                        return;
                    }

                    // The folder is tested first so a bad FTP path is reported with the server's
                    // error message before any file work starts.
                    ServerClass serverClass = (ServerClass)textBoxUploadTo.Tag;
                    ServerClass.ServerResponse response = serverClass.testServerFolder(appSettings, serverClass.fileFolderPath);
                    if (!response.isGood)
                    {
                        addMessage("Submit New Sitemap for Site " + site.siteTitle + " error:" + Environment.NewLine + "Incorrect FTP path provided" + Environment.NewLine + response.errorMessage);
                        return;
                    }

                    bool overwrite = false;
                    // The file name is the last '/'-separated segment of the URL, with ".xml"
                    // added if missing. For example, "a/b/sitemap" gives "sitemap.xml", and
                    // "a/b/map.xml" stays "map.xml".
                    string fileName = textBoxSitemapURL.Text.Split('/')[textBoxSitemapURL.Text.Split('/').Length - 1];
                    if (!fileName.EndsWith(".xml"))
                        fileName = fileName + ".xml";

                    // If the file already exists, Yes overwrites it, No still uploads with
                    // overwrite false, and Cancel stops the submission before upload and submit.
                    response = serverClass.testServerFile(appSettings, serverClass.fileFolderPath + "/" + fileName);
                    if (response.isGood)
                    {
                        DialogResult dr = MessageBox.Show("Overwrite existing file?", "File Exists", MessageBoxButtons.YesNoCancel);
                        if (dr == DialogResult.Yes)
                            overwrite = true;
                        else if (dr == DialogResult.Cancel)
                            return;
                    }

                    //upload sitemap file
                    using (StreamReader sr = new StreamReader(textBoxSitemapPath.Text))
                        serverClass.uploadXmlFile(appSettings, serverClass.fileFolderPath + "/" + fileName, sr.ReadToEnd(), overwrite);
                }

                // The sitemap list is refreshed and repainted whether or not the submission
                // succeeded.
                if (site.addSitemap(appSettings, textBoxSitemapURL.Text.Trim()))
                    addMessage("Sitemap " + textBoxSitemapURL.Text.Trim() + " was submitted");
                else
                    addMessage("Sitemap " + textBoxSitemapURL.Text.Trim() + " was not submitted");
                site.refreshSiteSitemaps(appSettings);

                paintGLVSitemaps();
            }
            catch (Exception er)
            {
                // Errors are logged only; no message is added to the message list.
                LogFile.writeLogFile(er, "Submitting new Sitemap for " + site.siteTitle);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The local file box, its browse button and the FTP target controls are enabled only while
        /// the upload option is ticked.
        /// </summary>
        private void checkBoxSitemapPath_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSitemapPath.Checked)
            {
                textBoxSitemapPath.Enabled = true;
                buttonSitemapPath.Enabled = true;
                labelUploadTo.Enabled = true;
                textBoxUploadTo.Enabled = true;
                buttonServerPath.Enabled = true;
            }
            else
            {
                textBoxSitemapPath.Enabled = false;
                buttonSitemapPath.Enabled = false;
                labelUploadTo.Enabled = false;
                textBoxUploadTo.Enabled = false;
                buttonServerPath.Enabled = false;
            }
        }

        /// <summary>
        /// When an embedded button is shown for a row whose Tag is a sitemap name, the button is
        /// tagged with {action, name}, where the action comes from the column name. Its Click is
        /// then routed to glvSitemaps_EmbeddedControlClick.
        /// </summary>
        private void glvSitemaps_EmbeddedControlShow(object source, GlacialComponents.Controls.GlacialListView.GLVBeforeEditEventArgs args)
        {
            if (args.Control.GetType() == typeof(Button) && args.Item.Tag != null && args.Item.Tag.GetType() == typeof(string))
            {
                Button buttonControl = (Button)args.Control;
                buttonControl.UseVisualStyleBackColor = true;
                if (glvSitemaps.Columns[args.Column].Name == "ColumnDelete")
                    buttonControl.Tag = new string[] { "DELETE", (string)args.Item.Tag };
                else
                    buttonControl.Tag = new string[] { "RESUBMIT", (string)args.Item.Tag };
                buttonControl.Click += new EventHandler(glvSitemaps_EmbeddedControlClick);
            }
        }

        /// <summary>
        /// Reads the {action, name} pair from the clicked button and starts
        /// bw_get_add_deleteSitemap with {"delete", name} or {"resubmit", name}. Clicks are not
        /// queued: while the worker is busy the user only gets a "BUSY!" message.
        /// </summary>
        private void glvSitemaps_EmbeddedControlClick(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(Button))
            {
                SiteClass site = userSites[currentSiteIndex];
                Button buttonControl = (Button)sender;
                if (buttonControl.Tag != null && buttonControl.Tag.GetType() == typeof(string[]))
                {
                    string[] data = (string[])buttonControl.Tag;
                    if (data.Length == 2 && data[0] == "DELETE")
                    {
                        try
                        {
                            if (bw_get_add_deleteSitemap.IsBusy)
                            {
                                addMessage("BUSY! Try deleting sitemap " + data[1] + " later");
                                return;
                            }
                            else
                            {
                                bw_get_add_deleteSitemap.RunWorkerAsync(new object[] { "delete", data[1] });
                            }
                        }
                        catch (Exception er)
                        {
                            LogFile.writeLogFile(er, "Delete Sitemap for Site " + site.siteTitle);
                        }
                    }
                    else if (data.Length == 2 && data[0] == "RESUBMIT")
                    {
                        try
                        {
                            if (bw_get_add_deleteSitemap.IsBusy)
                            {
                                addMessage("BUSY! Try resubmitting sitemap " + data[1] + " later");
                                return;
                            }
                            else
                            {
                                bw_get_add_deleteSitemap.RunWorkerAsync(new object[] { "resubmit", data[1] });
                            }
                        }
                        catch (Exception er)
                        {
                            LogFile.writeLogFile(er, "Resubmit Sitemap for Site " + site.siteTitle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables the sitemap menu entries to match the list state. Everything is off for the
        /// placeholder row, copy and open need exactly one selected row, cancel is on only while
        /// the worker runs, and the "selected" entries need at least one selection.
        /// </summary>
        private void cmsSitemaps_Opening(object sender, CancelEventArgs e)
        {
            if (glvSitemaps.Items.Count > 0 && glvSitemaps.Items[0].Tag != null && glvSitemaps.Items[0].Tag.ToString() == "nodata")
            {
                tsmiOpenInBrowser_Sitemaps.Enabled = false;
                tsmiCopy_Sitemaps.Enabled = false;
                deleteAllSitemapsToolStripMenuItem.Enabled = false;
                deleteSelectedSitemapsToolStripMenuItem.Enabled = false;
                resubmitAllSitemapsToolStripMenuItem.Enabled = false;
                resubmitSelectedSitemapsToolStripMenuItem.Enabled = false;
                cancelToolStripMenuItem.Enabled = false;
                return;
            }

            if (glvSitemaps.SelectedItems.Count == 1)
            {
                tsmiCopy_Sitemaps.Enabled = true;
                tsmiOpenInBrowser_Sitemaps.Enabled = true;
            }
            else
            {
                tsmiCopy_Sitemaps.Enabled = false;
                tsmiOpenInBrowser_Sitemaps.Enabled = false;
            }

            if (bw_get_add_deleteSitemap.IsBusy)
            {
                cancelToolStripMenuItem.Enabled = true;

                deleteAllSitemapsToolStripMenuItem.Enabled = false;
                deleteSelectedSitemapsToolStripMenuItem.Enabled = false;
                resubmitAllSitemapsToolStripMenuItem.Enabled = false;
                resubmitSelectedSitemapsToolStripMenuItem.Enabled = false;
            }
            else
            {
                cancelToolStripMenuItem.Enabled = false;

                deleteAllSitemapsToolStripMenuItem.Enabled = true;
                resubmitAllSitemapsToolStripMenuItem.Enabled = true;
                if (glvSitemaps.SelectedItems.Count > 0)
                {
                    deleteSelectedSitemapsToolStripMenuItem.Enabled = true;
                    resubmitSelectedSitemapsToolStripMenuItem.Enabled = true;
                }
                else
                {
                    deleteSelectedSitemapsToolStripMenuItem.Enabled = false;
                    resubmitSelectedSitemapsToolStripMenuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Passes the whole selection collection to the worker with the "delete" action, instead of
        /// a single sitemap name as the embedded button does.
        /// </summary>
        private void deleteSelectedSitemapsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SiteClass site = userSites[currentSiteIndex];
            if (site != null)
            {
                GlacialComponents.Controls.GlacialListView.SelectedGLVItemCollection items = glvSitemaps.SelectedItems;
                // The selection is cleared before the busy check, so it is lost even when the
                // worker is busy and nothing is deleted.
                glvSitemaps.SetAllSelect(false);

                if (bw_get_add_deleteSitemap.IsBusy)
                {
                    addMessage("BUSY! Try deleting selected sitemaps for site " + site.siteTitle + " later");
                    return;
                }
                else
                {
                    bw_get_add_deleteSitemap.RunWorkerAsync(new object[] { "delete", items });
                }
            }
        }

        #endregion

    }
}
