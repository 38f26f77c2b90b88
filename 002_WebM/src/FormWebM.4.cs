/*
 * Part of the main form that switches between three views from the toolbar: the webmaster tools
 * tabs, the sitemap generator tabs and the site monitoring split container. It also loads site
 * data on the bw_InitializeSite worker and drives the dashboard tab, which holds the FTP settings,
 * verification, the messages list and the rank links. A load starts with RunWorkerAsync and a
 * siteInitType value. DoWork refreshes the site's data off the UI thread and reports numeric
 * progress codes. ProgressChanged turns those codes into loading panels and status text, and
 * RunWorkerCompleted repaints the matching tab. Almost every handler reads
 * userSites[currentSiteIndex], so it expects currentSiteIndex to point at the selected site.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace WebM
{
    public partial class FormWebM : Form
    {
        #region TabPage Site Monitoring

        /// <summary>
        /// Shows the wait cursor only while setupNoSiteMonitoring empties the monitoring view, then
        /// restores the default cursor.
        /// </summary>
        private void ClearTabControlSiteMonitoring()
        {
            Cursor.Current = Cursors.WaitCursor;
            setupNoSiteMonitoring();
            Cursor.Current = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Rebuilds all six webmaster tabs from the current site, with the dashboard first.
        /// RunWorkerCompleted calls this after an "all" run, once ClearTabControlWebmasterTools has
        /// emptied them.
        /// </summary>
        private void PaintTabControlWebmasterTools()
        {
            Cursor.Current = Cursors.WaitCursor;

            setupDashboardTab();
            setupSitemapsTab();
            setupSearchQueriesTab();
            setupLinksTab();
            setupKeywordsTab();
            setupDiagnosticsTab();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the scan and create tabs of the sitemap generator under a wait cursor.
        /// </summary>
        private void PaintTabControlSitemapGenerator()
        {
            Cursor.Current = Cursors.WaitCursor;

            setupScanWebsiteTab();
            setupCreateSitemapTab();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the monitoring view for the current site under a wait cursor.
        /// </summary>
        private void PaintTabControlSiteMonitoring()
        {
            Cursor.Current = Cursors.WaitCursor;

            setupSiteMonitoring();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Highlights this button with the theme colours and resets the other two to transparent
        /// and black. It then shows only the webmaster tabs and fills them for the site selected in
        /// glvSites.
        /// </summary>
        private void toolStripButtonWebmasterTools_Click(object sender, EventArgs e)
        {
            toolStripButtonWebmasterTools.BackColor = appSettings.ColorBackground3;
            toolStripButtonWebmasterTools.ForeColor = appSettings.ColorText3;

            toolStripButtonSitemapGenerator.BackColor = Color.Transparent;
            toolStripButtonSitemapGenerator.ForeColor = Color.Black;

            toolStripButtonSiteMonitoring.BackColor = Color.Transparent;
            toolStripButtonSiteMonitoring.ForeColor = Color.Black;
            
            
            // && binds tighter than ||, so this reads IsBusy || (index != -1 && !initialized). The
            // -1 test keeps userSites from being indexed with no site selected. Example: the
            // worker is idle, site 2 is selected and its site_initialized is false, so the panel
            // is shown. The other two views hide this panel while the worker runs, so returning
            // here brings it back.
            if (bw_InitializeSite.IsBusy || currentSiteIndex != -1 && !userSites[currentSiteIndex].site_initialized) loadingSiteInfo.Visible = true;

            this.tabControlWebmasterTools.Visible = true;
            this.tabControlSitemapGenerator.Visible = false;
            this.splitContainerSiteMonitoring.Visible=false;

            // With no row selected, the tabs are cleared rather than left showing the previous
            // site.
            if (this.glvSites.SelectedItems.Count > 0) selectSiteInWebmasterToolsTabControl(this.glvSites.SelectedItems[0]);
            else ClearTabControlWebmasterTools();
        }

        /// <summary>
        /// Same button-highlight pattern as toolStripButtonWebmasterTools_Click, but for the
        /// sitemap generator view.
        /// </summary>
        private void toolStripButtonSitemapGenerator_Click(object sender, EventArgs e)
        {
            toolStripButtonSitemapGenerator.BackColor = appSettings.ColorBackground3;
            toolStripButtonSitemapGenerator.ForeColor = appSettings.ColorText3;

            toolStripButtonWebmasterTools.BackColor = Color.Transparent;
            toolStripButtonWebmasterTools.ForeColor = Color.Black;

            toolStripButtonSiteMonitoring.BackColor = Color.Transparent;
            toolStripButtonSiteMonitoring.ForeColor = Color.Black;


            this.tabControlWebmasterTools.Visible = false;
            this.splitContainerSiteMonitoring.Visible = false;

            // The site-info loading panel is hidden only while a load is still running.
            // toolStripButtonWebmasterTools_Click shows it again when the user comes back.
            if (bw_InitializeSite.IsBusy) loadingSiteInfo.Visible = false;

            this.tabControlSitemapGenerator.Visible = true;

            if (this.glvSites.SelectedItems.Count > 0) selectSiteInSitemapGeneratorTabControl(this.glvSites.SelectedItems[0]);
            else ClearTabControlSitemapGenerator();
            // Gives keyboard focus to the newly shown tab control so it takes key input straight
            // away.
            tabControlSitemapGenerator.Focus();
        }

        #region Site Monitoring
        /// <summary>
        /// Switches to the monitoring split container and hides both tab controls, in the same
        /// highlight pattern as the other two toolbar buttons.
        /// </summary>
        private void toolStripButtonSiteMonitoring_Click(object sender, EventArgs e)
        {
            toolStripButtonSiteMonitoring.BackColor = appSettings.ColorBackground3;
            toolStripButtonSiteMonitoring.ForeColor = appSettings.ColorText3;

            toolStripButtonSitemapGenerator.BackColor = Color.Transparent;
            toolStripButtonSitemapGenerator.ForeColor = Color.Black;

            toolStripButtonWebmasterTools.BackColor = Color.Transparent;
            toolStripButtonWebmasterTools.ForeColor = Color.Black;


            this.tabControlWebmasterTools.Visible = false;
            this.tabControlSitemapGenerator.Visible = false;

            if (bw_InitializeSite.IsBusy) loadingSiteInfo.Visible = false;

            this.splitContainerSiteMonitoring.Visible = true;
            // Processes pending window messages so the newly visible split container is drawn
            // before selectSiteInSiteMonitoringTabControl runs on the UI thread.
            Application.DoEvents();

            selectSiteInSiteMonitoringTabControl();
        }
        #endregion

        
        /// <summary>
        /// Runs on the worker thread during an "all" load of a verified site. It refreshes five
        /// data sets in a fixed order: sitemaps, search queries, links, keywords and crawl errors.
        /// CancellationPending is checked before each step, so a cancel takes effect between steps,
        /// never in the middle of one. The status text for the next step is sent as soon as the
        /// previous step ends. On cancel, the last text shown can therefore name a step that never
        /// ran.
        /// </summary>
        private void Initialize_WebmastersToolsInfo(ref SiteClass site)
        {
            // Progress code 0 routes this text to the site-info loading panel.
            bw_InitializeSite.ReportProgress(0, "Loading " + site.fullTitle + " Sitemaps");
            if (!bw_InitializeSite.CancellationPending)
            {
                // Each network refresh is preceded by this call on appSettings, in the same order
                // in every step.
                appSettings.safeToInterruptSleepBetweenRequests();
                site.refreshSiteSitemaps(appSettings);
                bw_InitializeSite.ReportProgress(0, "Loading " + site.fullTitle + " Search Queries");
           
                if (!bw_InitializeSite.CancellationPending)
                {
                    appSettings.safeToInterruptSleepBetweenRequests();
                    site.refreshSiteSearchQueries(appSettings);
                    bw_InitializeSite.ReportProgress(0, "Loading " + site.fullTitle + " Links");

                    if (!bw_InitializeSite.CancellationPending)
                    {
                        appSettings.safeToInterruptSleepBetweenRequests();
                        site.refreshSiteLinks(appSettings);
                        bw_InitializeSite.ReportProgress(0, "Loading " + site.fullTitle + " Keywords");

                        if (!bw_InitializeSite.CancellationPending)
                        {
                            appSettings.safeToInterruptSleepBetweenRequests();
                            site.refreshSiteKeywords(appSettings);
                            bw_InitializeSite.ReportProgress(0, "Loading " + site.fullTitle + " Diagnostics");

                            if (!bw_InitializeSite.CancellationPending)
                            {
                                appSettings.safeToInterruptSleepBetweenRequests();
                                site.refreshSiteCrawlErrors(appSettings);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Refreshes the three site ranks in the same check-then-refresh pattern as
        /// Initialize_WebmastersToolsInfo. The type argument is the progress code for the status
        /// text. The "all" case passes 0, so text goes to the site-info panel. The siteRanking case
        /// passes 1, so it goes to the ranking panel.
        /// </summary>
        private void Initialize_Ranks(ref SiteClass site, int type)
        {
            bw_InitializeSite.ReportProgress(type, site.fullTitle + " Google PageRank");
            if (!bw_InitializeSite.CancellationPending)
            {
                appSettings.safeToInterruptSleepBetweenRequests();
                site.refreshGooglePRRank(appSettings);
                bw_InitializeSite.ReportProgress(type, site.fullTitle + " Alexa Rank");
              
                if (!bw_InitializeSite.CancellationPending)
                {
                    appSettings.safeToInterruptSleepBetweenRequests();
                    site.refreshAlexaSiteRank(appSettings);
                    bw_InitializeSite.ReportProgress(type, site.fullTitle + " Compete Rank");
                    
                    if (!bw_InitializeSite.CancellationPending)
                    {
                        appSettings.safeToInterruptSleepBetweenRequests();
                        site.refreshCompeteRank(appSettings);
                    }
                }
            }
        }

        /// <summary>
        /// Worker entry point. It picks the site at currentSiteIndex when the run starts and does
        /// the work chosen by the siteInitType argument. All UI changes happen through
        /// ReportProgress, so no control is touched from this thread.
        /// </summary>
        private void bw_InitializeSite_DoWork(object sender, DoWorkEventArgs e)
        {
            SiteClass site = this.userSites[currentSiteIndex];
            // The argument is passed through as the result, so RunWorkerCompleted can tell which
            // kind of run finished and repaint only the matching tab or group box.
            e.Result = e.Argument;

            if (site != null)
            {
                // The argument must be a siteInitType value, as tsmiRefresh_SiteRanking_Click
                // passes. Any other type fails this cast.
                switch ((siteInitType)e.Argument)
                {
                    case siteInitType.all:
                        {
                            // Code 0 with no text comes first, so the panel is open before any
                            // status text arrives.
                            this.bw_InitializeSite.ReportProgress(0);
                            // The flag is set before any loading starts, so a second "all" run
                            // for the same site does not load again until something resets it to
                            // false, as buttonVerify_Click does; a cancelled run resets it below.
                            if (!site.site_initialized)
                            {
                                site.site_initialized = true;
                                // Verification is tested first because isVerified decides whether
                                // the webmaster data below is loaded at all.
                                this.bw_InitializeSite.ReportProgress(0, "Checking Site " + site.fullTitle + " Verification");
                                if (!bw_InitializeSite.CancellationPending)
                                {
                                    site.testIfVerified(appSettings);
                                    appSettings.safeToInterruptSleepBetweenRequests();
                                    if (site.isVerified) Initialize_WebmastersToolsInfo(ref site);
                                    // Ranks are loaded and the site info is saved only when
                                    // canDo_DemoConditionTest returns true for this index. An
                                    // unverified site can still get its ranks.
                                    if (canDo_DemoConditionTest(currentSiteIndex))
                                    {
                                        Initialize_Ranks(ref site, 0);
                                        this.bw_InitializeSite.ReportProgress(0, "Saving Site " + site.fullTitle + " Information");
                                        site.writeSiteInfo(appSettings);
                                    }
                                    // -1 and -2 carry the site object as user state, not a string.
                                    // ProgressChanged therefore falls past the string codes 0 to 6
                                    // and sets the verified or not-verified icon.
                                    if (site.isVerified) this.bw_InitializeSite.ReportProgress(-1, site);
                                    else this.bw_InitializeSite.ReportProgress(-2, site);
                                }
                                // Tested after the steps, so a cancel at any point leaves the flag
                                // false, and a later "all" run loads the partly loaded site again.
                                if (bw_InitializeSite.CancellationPending) site.site_initialized = false;
                            }
                            break;
                        }
                    // Rank refresh does not depend on verification. Code 1 opens the ranking
                    // panel, and Initialize_Ranks then sends its status text with the same code.
                    case siteInitType.siteRanking:
                        {
                            this.bw_InitializeSite.ReportProgress(1);
                            Initialize_Ranks(ref site, 1);
                            break;
                        }
                    // Cases 2 to 6 each refresh one tab's data, and only for a verified site. Each
                    // sends two reports: the first, with no text, opens the tab's panel; the
                    // second sets its text. For an unverified site nothing is reported or loaded.
                    // RunWorkerCompleted still rebuilds the tab and hides its panel.
                    case siteInitType.sitemaps:
                        {
                            if (site.isVerified)
                            {
                                this.bw_InitializeSite.ReportProgress(2);
                                this.bw_InitializeSite.ReportProgress(2, "Loading " + site.fullTitle + " Sitemaps");
                                site.refreshSiteSitemaps(appSettings);
                            }
                            break;
                        }
                    case siteInitType.searchQueries:
                        {
                            if (site.isVerified)
                            {
                                this.bw_InitializeSite.ReportProgress(3);
                                this.bw_InitializeSite.ReportProgress(3, "Loading " + site.fullTitle + " Search Queries");
                                site.refreshSiteSearchQueries(appSettings);
                            }
                            break;
                        }
                    case siteInitType.links:
                        {
                            if (site.isVerified)
                            {
                                this.bw_InitializeSite.ReportProgress(4);
                                this.bw_InitializeSite.ReportProgress(4, "Loading " + site.fullTitle + " Links");
                                site.refreshSiteLinks(appSettings);
                            }
                            break;
                        }
                    case siteInitType.keywords:
                        {
                            if (site.isVerified)
                            {
                                this.bw_InitializeSite.ReportProgress(5);
                                this.bw_InitializeSite.ReportProgress(5, "Loading " + site.fullTitle + " Keywords");
                                site.refreshSiteKeywords(appSettings);
                            }
                            break;
                        }
                    case siteInitType.diagnostics:
                        {
                            if (site.isVerified)
                            {
                                this.bw_InitializeSite.ReportProgress(6);
                                this.bw_InitializeSite.ReportProgress(6, "Loading " + site.fullTitle + " Diagnostics");
                                site.refreshSiteCrawlErrors(appSettings);
                            }
                            break;
                        }
                    // Other values do no work. RunWorkerCompleted has no case for them either.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Decodes the progress protocol used by the worker. A call with no user state shows a
        /// panel: 0 shows site info and clears the webmaster tabs, 1 shows ranking, 2 to 6 show
        /// sitemaps, search queries, links, keywords and diagnostics. A call with a string sets
        /// that panel's status text. -1 and -2, sent with the site, mark the site as verified or
        /// not verified in the site list. Exceptions are swallowed, so a bad index or a missing
        /// item leaves the display unchanged.
        /// </summary>
        private void bw_InitializeSite_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // No user state means "open the panel for this code". A string means "set that
                // panel's status text".
                if (e.UserState == null)
                {
                    if (e.ProgressPercentage == 0)
                    {
                        this.loadingSiteInfo.Visible = true;
                        this.loadingSiteInfo.BringToFront();

                        // Forces an immediate repaint, so the panel is drawn before
                        // ClearTabControlWebmasterTools does its work in this same handler.
                        this.loadingSiteInfo.Refresh();

                        ClearTabControlWebmasterTools();
                    }
                    else if (e.ProgressPercentage == 1)
                    {
                        this.loadingSiteRanking.Visible = true;
                        this.loadingSiteRanking.BringToFront();

                        this.loadingSiteRanking.Refresh();
                    }
                    else if (e.ProgressPercentage == 2)
                    {
                        this.loadingSitemaps.Visible = true;
                        this.loadingSitemaps.BringToFront();

                        this.loadingSitemaps.Refresh();
                    }
                    else if (e.ProgressPercentage == 3)
                    {
                        this.loadingSearchQueries.Visible = true;
                        this.loadingSearchQueries.BringToFront();

                        this.loadingSearchQueries.Refresh();
                    }
                    else if (e.ProgressPercentage == 4)
                    {
                        this.loadingLinks.Visible = true;
                        this.loadingLinks.BringToFront();

                        this.loadingLinks.Refresh();
                    }
                    else if (e.ProgressPercentage == 5)
                    {
                        this.loadingKeywords.Visible = true;
                        this.loadingKeywords.BringToFront();

                        this.loadingKeywords.Refresh();
                    }
                    else if (e.ProgressPercentage == 6)
                    {
                        this.loadingDiagnostics.Visible = true;
                        this.loadingDiagnostics.BringToFront();

                        this.loadingDiagnostics.Refresh();
                    }
                }
                else
                {
                    // The cast assumes a string for codes 0 to 6. Any other user state under those
                    // codes throws, and the catch below ignores it.
                    if (e.ProgressPercentage == 0) loadingSiteInfo.setStatus = (string)e.UserState;
                    else if (e.ProgressPercentage == 1) loadingSiteRanking.setStatus = (string)e.UserState;
                    else if (e.ProgressPercentage == 2) loadingSitemaps.setStatus = (string)e.UserState;
                    else if (e.ProgressPercentage == 3) loadingSearchQueries.setStatus = (string)e.UserState;
                    else if (e.ProgressPercentage == 4) loadingLinks.setStatus = (string)e.UserState;
                    else if (e.ProgressPercentage == 5) loadingKeywords.setStatus = (string)e.UserState;
                    else if (e.ProgressPercentage == 6) loadingDiagnostics.setStatus = (string)e.UserState;
                     else
                    {
                        // The site is looked up from currentSiteIndex, not from the site object in
                        // e.UserState. The icon lands on the row whose title matches the current
                        // site.
                        if (this.userSites[currentSiteIndex] != null)
                        {
                            // getGLVItem finds the glvSites row by siteTitle and may return null,
                            // which the next check handles.
                            GlacialComponents.Controls.GlacialListView.GLVItem item = getGLVItem(glvSites, this.userSites[currentSiteIndex].siteTitle);
                            if (item != null)
                                if (e.ProgressPercentage == -1) item.SubItems[this.glvSites.Columns.GetColumnIndex("ColumnSites")].Image = this.imageListWebM16.Images["verified"];
                                else if (e.ProgressPercentage == -2) item.SubItems[this.glvSites.Columns.GetColumnIndex("ColumnSites")].Image = this.imageListWebM16.Images["notVerified"];
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. It switches on the siteInitType passed
        /// through as e.Result. Each case rebuilds what its run refreshed and hides the matching
        /// loading panel.
        /// </summary>
        private void bw_InitializeSite_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            switch ((siteInitType)e.Result)
            {
                case siteInitType.all:
                    {
                        // The tabs are repainted only when a site is selected. Clearing first
                        // removes the previous contents before PaintTabControlWebmasterTools
                        // rebuilds all six tabs.
                        if (currentSiteIndex != -1)
                        {
                            ClearTabControlWebmasterTools();
                            PaintTabControlWebmasterTools();
                        }

                        this.loadingSiteInfo.Visible = false;

                        SiteClass site = this.userSites[currentSiteIndex];
                        // siteInitializeBWThread is reset only when the current site entry is not
                        // null.
                        if (site != null) this.siteInitializeBWThread = null;

                        // Redraws the site list so the verified or not-verified icon set during
                        // progress is shown.
                        glvSites.Refresh();
                        break;
                    }
                case siteInitType.siteRanking:
                    {
                        // Only the rank group box is repainted. The panel is hidden and sent
                        // behind the other controls.
                        paintSiteRankGroupBox();
                        this.loadingSiteRanking.Visible = false;
                        this.loadingSiteRanking.SendToBack();
                        break;
                    }
                case siteInitType.sitemaps:
                    {
                        // Cases 2 to 6 rebuild just their own tab, then hide and send back that
                        // tab's panel.
                        setupSitemapsTab();
                        this.loadingSitemaps.Visible = false;
                        this.loadingSitemaps.SendToBack();
                        break;
                    }
                case siteInitType.searchQueries:
                    {
                        setupSearchQueriesTab();
                        this.loadingSearchQueries.Visible = false;
                        this.loadingSearchQueries.SendToBack();
                        break;
                    }
                case siteInitType.links:
                    {
                        setupLinksTab();
                        this.loadingLinks.Visible = false;
                        this.loadingLinks.SendToBack();
                        break;
                    }
                case siteInitType.keywords:
                    {
                        setupKeywordsTab();
                        this.loadingKeywords.Visible = false;
                        this.loadingKeywords.SendToBack();
                        break;
                    }
                case siteInitType.diagnostics:
                    {
                        setupDiagnosticsTab();
                        this.loadingDiagnostics.Visible = false;
                        this.loadingDiagnostics.SendToBack();
                        break;
                    }
            }
        }


        /// <summary>
        /// Returns the dashboard to its empty state. The group boxes are disabled, the lists and
        /// FTP fields cleared, the verification controls hidden, and the rank images and values
        /// removed. setupDashboardTab calls this first, so each refill starts from this state.
        /// </summary>
        private void setupNoDashboardTab()
        {
            groupBoxFTPSettings.Enabled = false;
            groupBoxGoogleWebmastersMessages.Enabled = false;
            groupBoxKeywordWatcher.Enabled = false;
            groupBoxSiteRanking.Enabled = false;

            glvMessages.Items.Clear();
            glvMessages.Update();
            glvKeywordWatcher.Items.Clear();
            glvKeywordWatcher.Update();

            this.textBoxServer.Text = "";
            this.textBoxUser.Text = "";
            this.textBoxPassword.Text = "";
            this.textBoxFolderFile.Text = "";

            this.labelVerified.Visible = false;
            this.comboBoxMethod.Visible = false;
            this.buttonVerify.Visible = false;

            this.pictureBoxAlexaRank.Image = null;
            this.pictureBoxGooglePR.Image = null;
            this.pictureBoxCompeteRank.Image = null;

            this.labelAlexaRankValue.Text = "";
            this.labelCompeteRankValue.Text = "";
            this.labelGooglePRValue.Text = "";

        }

        /// <summary>
        /// Fills the dashboard for the current site. FTP settings, ranking and the keyword watcher
        /// are enabled and filled only when canDo_DemoConditionTest allows this index. The
        /// verification area then depends on isVerified. A verified site shows the verified label
        /// and its messages; an unverified one shows the method list and verify button.
        /// </summary>
        private void setupDashboardTab()
        {
            setupNoDashboardTab();
            SiteClass site = this.userSites[currentSiteIndex];
            if (canDo_DemoConditionTest(currentSiteIndex))
            {
                this.textBoxServer.Text = site.site_FTPserver.server;
                this.textBoxUser.Text = site.site_FTPserver.serverUser;
                // The password is read back through getServerPassword with appSettings, the
                // counterpart of setServerPassword used when saving.
                this.textBoxPassword.Text = site.site_FTPserver.getServerPassword(appSettings);

                this.textBoxFolderFile.Text = site.site_FTPserver.fileFolderPath;

                groupBoxFTPSettings.Enabled = true;

                groupBoxSiteRanking.Enabled = true;
                groupBoxKeywordWatcher.Enabled = true;
                paintSiteRankGroupBox();
                paintGLVKeywordWatcher();
            }
            if (site.isVerified)
            {
                this.labelVerified.Visible = true;
                this.buttonVerify.Visible = false;
                this.comboBoxMethod.Visible = false;

                groupBoxGoogleWebmastersMessages.Enabled = true;
                paintGLVMessages();
            }
            else
            {
                this.labelVerified.Visible = false;
                this.buttonVerify.Visible = true;
                this.comboBoxMethod.Visible = true;

                this.comboBoxMethod.Items.Clear();
                // Each flag adds the display name of its own method. The list shows exactly one
                // entry per flag that is true, and SelectedIndex 0 throws when both flags are
                // false and the list is empty.
                if (site.canUseMetaTagVerificationMethod)
                    this.comboBoxMethod.Items.Add(SiteClass.VerificationMethodStruct.metatag.name);
                if (site.canUseHtmlVerificationMethod)
                    this.comboBoxMethod.Items.Add(SiteClass.VerificationMethodStruct.html.name);
                this.comboBoxMethod.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Verifies the current site with the method chosen in comboBoxMethod. On success it
        /// refreshes the site's row and tabs; on failure it adds a message. Any exception,
        /// including a null SelectedItem when the list is empty, ends in the catch below, which
        /// restores the cursor and shows the error text.
        /// </summary>
        private void buttonVerify_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                SiteClass site = this.userSites[currentSiteIndex];

                // When allowed for this index, the trimmed FTP fields replace the site's server
                // object before verifying. canDo_DemoConditionTest's result is also passed to the
                // verify call.
                if (canDo_DemoConditionTest(currentSiteIndex))
                {
                    site.site_FTPserver = new ServerClass();
                    site.site_FTPserver.server = this.textBoxServer.Text.Trim();
                    site.site_FTPserver.serverUser = this.textBoxUser.Text.Trim();
                    site.site_FTPserver.setServerPassword(textBoxPassword.Text, appSettings);
                    site.site_FTPserver.fileFolderPath = textBoxFolderFile.Text.Trim();
                }

                // SelectedItem is compared with the display names, so the verify routine of the
                // method chosen in the list runs.
                if (comboBoxMethod.SelectedItem.ToString() == SiteClass.VerificationMethodStruct.html.name)
                    site.verify_html(appSettings, canDo_DemoConditionTest(currentSiteIndex));
                else if (comboBoxMethod.SelectedItem.ToString() == SiteClass.VerificationMethodStruct.metatag.name)
                    site.verify_metaTag(appSettings, canDo_DemoConditionTest(currentSiteIndex));
                // On success, site_initialized is cleared so a later "all" load fetches the
                // now-verified site's data. The row's icon is then switched to verified.
                if (site.isVerified)
                {
                    site.site_initialized = false;
                    GlacialComponents.Controls.GlacialListView.GLVItem item = getGLVItem(this.glvSites, site.siteTitle);
                    if (item != null)
                    {
                        selectSiteInWebmasterToolsTabControl(item);
                        item.SubItems[this.glvSites.Columns.GetColumnIndex("ColumnSites")].Image = this.imageListWebM16.Images["verified"];
                        this.glvSites.Update();
                    }
                }
                else
                {
                    // getSimpleSiteTitle shortens the title for the message. The details are in
                    // the log file written by the verify routine.
                    addMessage("Verification Failed for " + SiteClass.getSimpleSiteTitle(site.siteTitle) + "! (Additional information in Log File)");
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                Cursor.Current = Cursors.Default;
                addMessage("Verification Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Builds a fresh ServerClass from the trimmed fields, replaces the site's server with it,
        /// then saves it with writeSiteFTPServerInfo. The password is stored through
        /// setServerPassword.
        /// </summary>
        private void buttonSaveFTPSettingsClick(object sender, EventArgs e)
        {
            ServerClass server = new ServerClass();
            server.server = this.textBoxServer.Text.Trim();
            server.serverUser = this.textBoxUser.Text.Trim();
            server.setServerPassword(textBoxPassword.Text, appSettings);
            server.fileFolderPath = textBoxFolderFile.Text.Trim();

            SiteClass site = this.userSites[currentSiteIndex];
            site.site_FTPserver = server;
            site.writeSiteFTPServerInfo(appSettings);
        }
        /// <summary>
        /// Reloads the stored FTP info into the current site, then setupDashboardTab refills every
        /// dashboard field from it. This discards edits that were not saved.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            this.userSites[currentSiteIndex].readSiteFTPServerInfo(appSettings);
            setupDashboardTab();
        }

        /// <summary>
        /// The Leave handlers write one untrimmed field into the current site's existing server
        /// object. Unlike the save button, they do not create a new one. Each one then points
        /// textBoxUploadTo at that object and shows its getFullPath, so the upload target follows
        /// edits without saving.
        /// </summary>
        private void textBoxServer_Leave(object sender, EventArgs e)
        {
            userSites[currentSiteIndex].site_FTPserver.server = textBoxServer.Text;
            textBoxUploadTo.Tag = userSites[currentSiteIndex].site_FTPserver;
            textBoxUploadTo.Text = userSites[currentSiteIndex].site_FTPserver.getFullPath;
        }
        private void textBoxUser_Leave(object sender, EventArgs e)
        {
            userSites[currentSiteIndex].site_FTPserver.serverUser = textBoxUser.Text;
            textBoxUploadTo.Tag = userSites[currentSiteIndex].site_FTPserver;
            textBoxUploadTo.Text = userSites[currentSiteIndex].site_FTPserver.getFullPath;
        }
        private void textBoxPassword_Leave(object sender, EventArgs e)
        {
            // Like the other Leave handlers, but the password goes through setServerPassword with
            // appSettings rather than being assigned.
            userSites[currentSiteIndex].site_FTPserver.setServerPassword(textBoxPassword.Text, appSettings);
            textBoxUploadTo.Tag = userSites[currentSiteIndex].site_FTPserver;
            textBoxUploadTo.Text = userSites[currentSiteIndex].site_FTPserver.getFullPath;
        }
        private void textBoxFolderFile_Leave(object sender, EventArgs e)
        {
            userSites[currentSiteIndex].site_FTPserver.fileFolderPath = textBoxFolderFile.Text;
            textBoxUploadTo.Tag = userSites[currentSiteIndex].site_FTPserver;
            textBoxUploadTo.Text = userSites[currentSiteIndex].site_FTPserver.getFullPath;
        } 
        /// <summary>
        /// Keeps a leading slash in the path. Example: typing "w" into an empty box gives "/w".
        /// Setting Text raises this event again, but the text now starts with "/", so it stops
        /// after one repeat. Setting Text puts the caret back at the start, so it is moved to the
        /// end. Clearing the box leaves "/".
        /// </summary>
        private void textBoxFolderFile_TextChanged(object sender, EventArgs e)
        {
            if (!textBoxFolderFile.Text.StartsWith("/"))
            {
                textBoxFolderFile.Text = "/" + textBoxFolderFile.Text;
                textBoxFolderFile.SelectionStart = textBoxFolderFile.TextLength;
            }
        }

        /// <summary>
        /// Builds a server object from the untrimmed fields, makes it the current site's server and
        /// opens the folder browser modally. After it closes, the dialog's server replaces the
        /// site's and refills every field and textBoxUploadTo.
        /// </summary>
        private void buttonSelectFolderFile_Click(object sender, EventArgs e)
        {
            ServerClass server = new ServerClass();
            server.server = textBoxServer.Text;
            server.serverUser = textBoxUser.Text;
            server.setServerPassword(textBoxPassword.Text, appSettings);
            server.fileFolderPath = textBoxFolderFile.Text;

            SiteClass site = this.userSites[currentSiteIndex];
            site.site_FTPserver = server;

            ServerFoldersAndFiles sffaf = new ServerFoldersAndFiles(site.site_FTPserver, appSettings, true, true);
            sffaf.Owner = this;

            // The dialog result is not acted on. The lines after it run for OK and any other
            // result alike.
            if (sffaf.ShowDialog() == DialogResult.OK)
            {
                // ok
            }

            site.site_FTPserver = sffaf.server;
            textBoxServer.Text = site.site_FTPserver.server;
            textBoxUser.Text = site.site_FTPserver.serverUser;
            textBoxPassword.Text = site.site_FTPserver.getServerPassword(appSettings);
            textBoxFolderFile.Text = site.site_FTPserver.fileFolderPath;
            textBoxUploadTo.Tag = userSites[currentSiteIndex].site_FTPserver;
            textBoxUploadTo.Text = userSites[currentSiteIndex].site_FTPserver.getFullPath;
        }

        private void buttonGetFTP_Click(object sender, EventArgs e)
        {
            // Opens the menu 10 pixels right and below the button's corner. cmsFTP_Opening fills
            // it just before it appears.
            cmsFTP.Show(buttonGetFTP, 10, 10);
        }

        /// <summary>
        /// Rebuilds the menu on every opening, so it reflects the current FTP data of all sites. It
        /// lists each other site whose server reports information. The item text is the siteTitle,
        /// which tsi_Click uses to find the site. A site whose test throws is skipped.
        /// </summary>
        private void cmsFTP_Opening(object sender, CancelEventArgs e)
        {
            System.Windows.Forms.ContextMenuStrip cms = (System.Windows.Forms.ContextMenuStrip)sender;
            cms.Items.Clear();
            foreach (SiteClass item in this.userSites.Sites)
            {
                try
                {
                    // Reference comparison with the current site leaves it out of its own copy
                    // list.
                    if (item != userSites[currentSiteIndex] && item.site_FTPserver != null && item.site_FTPserver.hasInformation())
                        cms.Items.Add(item.siteTitle, imageListWebM32.Images["getFTPfromSiteCorrect"]).Click += new EventHandler(tsi_Click);
                }
                catch
                { }
            }
            // The placeholder has no click handler, so choosing it does nothing.
            if (cms.Items.Count == 0) cms.Items.Add("No FTP data!");
        }

        /// <summary>
        /// Copies the chosen site's FTP settings into the current site. Each box is set and then
        /// its Leave handler is called, the same path as a user edit. Setting
        /// textBoxFolderFile.Text first runs TextChanged, which adds a missing leading "/".
        /// Example: "www" is stored as "/www". Any exception is ignored.
        /// </summary>
        private void tsi_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripItem tsi = (ToolStripItem)sender;
                // The menu item's text is a siteTitle, and userSites' string indexer finds the
                // site by it.
                SiteClass site = this.userSites[tsi.Text];

                textBoxServer.Text = site.site_FTPserver.server;
                textBoxServer_Leave(sender, EventArgs.Empty);
                textBoxUser.Text = site.site_FTPserver.serverUser;
                textBoxUser_Leave(sender, EventArgs.Empty);
                textBoxPassword.Text = site.site_FTPserver.getServerPassword(appSettings);
                textBoxPassword_Leave(sender, EventArgs.Empty);
                textBoxFolderFile.Text = site.site_FTPserver.fileFolderPath;
                textBoxFolderFile_Leave(sender, EventArgs.Empty);

            }
            catch
            { }
        }


        /// <summary>
        /// Fills glvMessages for a verified current site, and leaves the list untouched otherwise.
        /// With no messages, one row tagged "nodata" is shown, which the double-click, Return and
        /// menu handlers use to tell it apart. Each message row holds its message in Tag and shows
        /// a read or new icon. A row that fails to build is skipped.
        /// </summary>
        private void paintGLVMessages()
        {
            SiteClass site = userSites[currentSiteIndex];
            if (site.isVerified)
            {
                this.glvMessages.Items.Clear();
                if (this.userSites.messages.getSiteMessages(site.siteTitle).Count == 0)
                {
                    GlacialComponents.Controls.GlacialListView.GLVItem item = new GlacialComponents.Controls.GlacialListView.GLVItem(new string[] { "", "No messages available." });
                    item.Tag = "nodata";
                    glvMessages.Items.Add(item);
                }
                else
                {
                    foreach (MessagesClass.MessageStruct msg in this.userSites.messages.getSiteMessages(site.siteTitle))
                    {
                        try
                        {
                            GlacialComponents.Controls.GlacialListView.GLVItem item = new GlacialComponents.Controls.GlacialListView.GLVItem(new string[] { msg.date, msg.subject });
                            item.Tag = msg;
                            item.BackColor = Color.White;
                            if (msg.read) item.SubItems[1].Image = this.imageListWebM16.Images["message"];
                            else item.SubItems[1].Image = this.imageListWebM16.Images["new_message"];
                            glvMessages.Items.Add(item);
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
                glvMessages.Update();
            }
        }

        /// <summary>
        /// Shows the message modally. DialogResult.Yes deletes it and repaints the list. Otherwise
        /// an unread message is marked read in the store. Only if the store then reports it as read
        /// are the row's icon and tags updated in place, without a full repaint.
        /// </summary>
        private void openMessage(GlacialComponents.Controls.GlacialListView.GLVItem item)
        {
            MessagesClass.MessageStruct msg = (MessagesClass.MessageStruct)item.Tag;
            FormMessage fm = new FormMessage(msg, userSites[currentSiteIndex].siteTitle, appSettings);
            fm.Owner = this;
            if (fm.ShowDialog() == DialogResult.Yes)
            {
                userSites.messages.deleteMessage(appSettings, msg);
                paintGLVMessages();
            }
            else
            {
                if (!msg.read)
                {
                    userSites.messages.readMessage(msg);
                    if (userSites.messages[msg.id].read)
                    {
                        try
                        {
                            item.SubItems[1].Image = imageListWebM16.Images["message"];
                            // The updated msg is stored back into the row's Tag and into the Tag
                            // of the third sub-item's control, so both hold read = true. Errors
                            // are logged, not shown.
                            msg.read = true;
                            item.Tag = msg;
                            item.SubItems[2].Control.Tag = msg;
                        }
                        catch (Exception ex)
                        {
                            LogFile.writeLogFile(ex, "Mark message as read error");
                        }
                    }

                    glvMessages.Update();
                }
            }
        }

        /// <summary>
        /// Opens only rows holding a message, not the "nodata" placeholder.
        /// </summary>
        private void glvMessages_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.glvMessages.GetItemAt(e.X, e.Y) != null && this.glvMessages.GetItemAt(e.X, e.Y).Tag is MessagesClass.MessageStruct)
                this.openMessage(this.glvMessages.GetItemAt(e.X, e.Y));
        }

        /// <summary>
        /// Delete-all is disabled when the first row is the "nodata" placeholder. An empty list, as
        /// left by setupNoDashboardTab, fails that test and leaves delete-all enabled.
        /// Delete-selected needs at least one selected row.
        /// </summary>
        private void cmsMessages_Opening(object sender, CancelEventArgs e)
        {
            if (glvMessages.Items.Count > 0 && glvMessages.Items[0].Tag != null && glvMessages.Items[0].Tag.ToString() == "nodata")
                this.deleteAllMessagesToolStripMenuItem.Enabled = false;
            else
                this.deleteAllMessagesToolStripMenuItem.Enabled = true;
            if (glvMessages.SelectedItems.Count > 0)
                this.deleteSelectedMessagesToolStripMenuItem.Enabled = true;
            else
                this.deleteSelectedMessagesToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// The cast throws on a row whose Tag is not a message, such as the placeholder. The catch
        /// then ends the loop, so later rows are not deleted. The list is repainted either way.
        /// </summary>
        private void deleteSelectedMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (GlacialComponents.Controls.GlacialListView.GLVItem item in this.glvMessages.SelectedItems)
                    this.userSites.messages.deleteMessage(appSettings, (MessagesClass.MessageStruct)item.Tag);
            }
            catch
            { }
            this.paintGLVMessages();
        }
        /// <summary>
        /// Deletes every row's message with the same cast-and-catch behaviour as deleting the
        /// selected rows, then repaints.
        /// </summary>
        private void deleteAllMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (GlacialComponents.Controls.GlacialListView.GLVItem item in this.glvMessages.Items)
                    this.userSites.messages.deleteMessage(appSettings, (MessagesClass.MessageStruct)item.Tag);
            }
            catch
            { }
            this.paintGLVMessages();
        }

        private void glvMessages_KeyDown(object sender, KeyEventArgs e)
        {
            // Return opens only when exactly one real message row is selected. Delete reuses the
            // delete-selected handler, passing the key arguments as plain EventArgs.
            if (e.KeyCode == Keys.Return && glvMessages.SelectedItems.Count == 1 && glvMessages.SelectedItems[0].Tag is MessagesClass.MessageStruct)
            {
                this.openMessage(glvMessages.SelectedItems[0]);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                this.deleteSelectedMessagesToolStripMenuItem_Click(sender, e);
            }
        }

        private void tsmiRefresh_SiteRanking_Click(object sender, EventArgs e)
        {
            // BackgroundWorker throws if RunWorkerAsync is called while it is running, so a busy
            // worker gets a message instead of a second run.
            if (!bw_InitializeSite.IsBusy) bw_InitializeSite.RunWorkerAsync(siteInitType.siteRanking);
            else addMessage("Busy! Try refreshing Site Ranking later!");
        }

        /// <summary>
        /// Each of these three handlers appends a form of the site's title to a fixed page address
        /// and opens it with followLink. This one uses siteTitle; the other two use
        /// simpleTitleWithoutWWW. Any exception is ignored.
        /// </summary>
        private void googlePRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try { followLink("http://www.prchecker.info/check_page_rank.php?action=docheck&submit=Check%20PR&urlo=" + userSites[currentSiteIndex].siteTitle); }
            catch { }
        }

        private void alexaRankToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try { followLink("http://www.alexa.com/siteinfo/" + userSites[currentSiteIndex].simpleTitleWithoutWWW); }
            catch { }
        }

        private void competeRankToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try { followLink("http://siteanalytics.compete.com/" + userSites[currentSiteIndex].simpleTitleWithoutWWW + "/?metric=rank"); }
            catch { }
        }
    }
}
