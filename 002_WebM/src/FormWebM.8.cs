/*
 * Crawls a website from a start URL on the bw_scanURL background worker and shows each fetched
 * link both in the tvSitemapLinks tree and in the glvSitemapLinks list. buttonScan_Click reads the
 * depth, link and time limits and starts the worker with them. The worker runs scanUrls one link
 * level at a time. Each fetch sends a progress report, and bw_scanURL_ProgressChanged turns those
 * reports into the status-bar counters. Those counters set the shared stopScan flag once a limit
 * is passed, as does the time-limit timer, and scanUrls polls that flag after every link.
 * RunWorkerCompleted restores the controls, and the list's context menu lets the user re-check the
 * status of chosen links on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web; //HttpUtility
using System.Timers;

using GlacialComponents.Controls.GlacialListView;


namespace WebM
{
    public partial class FormWebM : Form
    {
        private void setupScanWebsiteTab()
        {
            // Starts from whatever setupNoScanWebsiteTab leaves, then turns the scan controls on
            // only when canDo_DemoConditionTest allows it for the current site.
            setupNoScanWebsiteTab();

            if (canDo_DemoConditionTest(currentSiteIndex))
            {
                labelStartUrl.Enabled = true;
                textBoxStartUrl.Enabled = true;
                labelMaxDepth.Enabled = true;
                textBoxMaxDepth.Enabled = true;
                labelMaxLinks.Enabled = true;
                textBoxMaxLinks.Enabled = true;
                labelMaxTime.Enabled = true;
                textBoxMaxTime.Enabled = true;
                comboBoxMaxTime.Enabled = true;
                buttonScan.Enabled = true;

                glvSitemapLinks.Enabled = true;

                tvSitemapLinks.Enabled = true;
                // Only the button for the view that is hidden is enabled, the same rule that
                // buttonListView_Click and buttonTreeView_Click keep.
                if (tvSitemapLinks.Visible) buttonListView.Enabled = true; else buttonTreeView.Enabled = true;

                setScanParamToDefaultsIfEmpty();
                paintLastScanParam();
            }
            // Runs even when the condition test failed, so a selected site's title always fills
            // the start URL box.
            if (currentSiteIndex > -1)
            {
                textBoxStartUrl.Text = userSites[currentSiteIndex].siteTitle;
            }
        }

        private void initializeScanControls()
        {
            // A "stop" Tag makes buttonScan_Click ignore clicks until
            // bw_scanURL_RunWorkerCompleted sets it back to "scan". While the worker is busy, a
            // click goes to doStopScan instead.
            buttonScan.Tag = "stop";
            buttonScan.Text = "Stop";

            tvSitemapLinks.Nodes.Clear();
            glvSitemapLinks.Items.Clear();
            // The list's Tag holds the highest count added so far, so it must start empty for each
            // new scan.
            glvSitemapLinks.Tag = null;

            labelStartUrl.Enabled = false;
            labelMaxDepth.Enabled = false;
            labelMaxLinks.Enabled = false;
            labelMaxTime.Enabled = false;

            textBoxStartUrl.Enabled = false;
            textBoxMaxDepth.Enabled = false;
            textBoxMaxLinks.Enabled = false;
            textBoxMaxTime.Enabled = false;
            comboBoxMaxTime.Enabled = false;

            tspbScanLinks.Value = 0;
            tspbScanDepth.Value = 0;
            tspbScanTime.Value = 0;

            // These placeholder texts act as markers: RunWorkerCompleted only replaces a label
            // that still reads "Links", "Depth" or "Time", that is, one whose value was shown on
            // the progress bar's tooltip rather than in the label.
            tsslScanLinks.Text = "Links";
            tsslScanDepth.Text = "Depth";
            tsslScanTime.Text = "Time";

            tspbScanLinks.Tag = null;
            tspbScanLinks.ToolTipText = "";
            tspbScanDepth.Tag = null;
            tspbScanDepth.ToolTipText = "";
            tspbScanTime.Tag = null;
            tspbScanTime.ToolTipText = "";

            tsslScanLinks.Visible = true;
            tsslScanDepth.Visible = true;
            tsslScanTime.Visible = true;
        }

        private void buttonScan_Click(object sender, EventArgs e)
        {
            if (currentSiteIndex > -1)
                if (!bw_scanURL.IsBusy)
                {
                    // A new scan needs a start URL, and the button's Tag must be null or "scan",
                    // not "stop".
                    if (textBoxStartUrl.Text.Length > 0 && (buttonScan.Tag == null || buttonScan.Tag.GetType() == typeof(string) && (string)buttonScan.Tag == "scan"))
                    {
                        initializeScanControls();

                        setScanParamToDefaultsIfEmpty();
                        paintLastScanParam();

                        int maxDepth;
                        // Text that is empty or not a number makes Convert.ToInt32 throw, which is
                        // read as -1, meaning no limit for that measure.
                        try { maxDepth = Convert.ToInt32(textBoxMaxDepth.Text.Trim()); } catch { maxDepth = -1; }

                        int maxLinks;
                        try { maxLinks = Convert.ToInt32(textBoxMaxLinks.Text); } catch { maxLinks = -1; }

                        int maxTime;
                        try { maxTime = Convert.ToInt32(textBoxMaxTime.Text); } catch { maxTime = -1; }

                        // Only when all three limits are missing are the defaults applied: depth
                        // 10, 500 links and 1 hour, also written back to the boxes.
                        if (maxDepth == -1 && maxLinks == -1 && maxTime == -1)
                        {
                            maxDepth = 10;
                            maxLinks = 500;
                            maxTime = 1;

                            textBoxMaxDepth.Text = "10";
                            textBoxMaxLinks.Text = "500";
                            comboBoxMaxTime.Text = "hours";
                            textBoxMaxTime.Text = "1";
                        }

                        // Each Tag holds {count so far, limit}, and ProgressChanged increments the
                        // first entry. A negative limit hides the bar, and the count is then shown
                        // in the label instead.
                        tspbScanLinks.Tag = new int[] { 0, maxLinks };
                        if (maxLinks < 0) tspbScanLinks.Visible = false; else tspbScanLinks.Visible = true;
                        tspbScanDepth.Tag = new int[] { 0, maxDepth };
                        if (maxDepth < 0) tspbScanDepth.Visible = false; else tspbScanDepth.Visible = true;

                        // Converts the time limit to milliseconds for the timer. For example, 2
                        // minutes gives 60000 * 2 = 120000. An unknown unit leaves 0. A long count
                        // keeps 25 days or more from overflowing.
                        long maxCount = 0;
                        try
                        {
                            // A negative maxTime, from a missing time value, gives a negative
                            // product and so takes the no-limit branch below.
                            switch (Settings.refresh.getRefreshEveryItem(comboBoxMaxTime.Text))
                            {
                                case Settings.refresh.RefreshEvery.seconds: maxCount = 1000L * maxTime; break;
                                case Settings.refresh.RefreshEvery.minutes: maxCount = 60000L * maxTime; break;
                                case Settings.refresh.RefreshEvery.hours: maxCount = 3600000L * maxTime; break;
                                case Settings.refresh.RefreshEvery.days: maxCount = 86400000L * maxTime; break;
                                default: maxCount = 0; break;
                            }
                        }
                        catch { }

                        DateTime now = DateTime.Now;
                        // The timer is only created when there is a positive time limit in a known
                        // unit. Without one, the time Tag gets equal start and end times, which
                        // setTimeElapsed reads as "no limit". A limit longer than a timer can wait
                        // (int.MaxValue ms, about 24.8 days) is kept by setTimeElapsed alone.
                        if (maxCount > 0)
                        {
                            if (maxCount <= int.MaxValue)
                            {
                                scanTimer = new System.Timers.Timer();
                                scanTimer.Interval = maxCount;
                                scanTimer.Elapsed += new ElapsedEventHandler(tm_Tick);
                                scanTimer.Start();
                            }

                            tspbScanTime.Visible = true;
                            tspbScanTime.Tag = new DateTime[] { now, now.AddMilliseconds(maxCount) };
                        }
                        else
                        {
                            tspbScanTime.Visible = false;
                            tspbScanTime.Tag = new DateTime[] { now, now };
                        }

                        tspbScanning.Visible = true;
                        tsslSlash1.Visible = true;
                        tsslSlash2.Visible = true;
                        tsslSlash3.Visible = true;

                        stopScan = false;

                        // The worker gets the URL, depth and link limits as an object[] of exactly
                        // string, int, int, the shape bw_scanURL_DoWork checks before doing
                        // anything.
                        bw_scanURL.RunWorkerAsync(new object[] { textBoxStartUrl.Text, maxDepth, maxLinks });
                        buttonGetAllLinksFromScan.Enabled = false;
                        buttonGetSelectedLinksFromScan.Enabled = false;
                    }
                }
                else if (bw_scanURL.IsBusy)
                    doStopScan();

            if (glvSitemapLinks.Visible) glvSitemapLinks.Focus(); else tvSitemapLinks.Focus();
        }



        /// <summary>
        /// Called on the UI thread through Invoke from the worker, so the start box shows the
        /// address a redirect led to.
        /// </summary>
        private void onRedirectScanF(string newUrl)
        {
            textBoxStartUrl.Text = newUrl;
        }


        private void bw_scanURL_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any other argument shape makes the worker finish at once without scanning.
            if (e.Argument != null && e.Argument.GetType() == typeof(object[]))
            {
                object[] argus = (object[])e.Argument;
                if (argus.Length == 3 && argus[0].GetType() == typeof(String) && argus[1].GetType() == typeof(int) && argus[2].GetType() == typeof(int))
                {
                    string url = (string)argus[0];
                    int depth = (int)argus[1];
                    int links = (int)argus[2];

                    // A non-empty result from siteRedirectedTo replaces the start URL for the rest
                    // of the scan. A failing Invoke is swallowed so the scan still goes on.
                    string newFromRedirected = requestManager.siteRedirectedTo(url, appSettings);
                    if (newFromRedirected != null && newFromRedirected != "")
                    {
                        url = newFromRedirected;
                        try
                        {
                            textBoxStartUrl.Invoke(onRedirectScanD, new object[] { url });
                        }
                        catch { }
                    }

                    // The root tree node is keyed by SiteClass.getFullSiteTitle(url). scanUrls
                    // later looks up this node by rebuilding the scheme and host of each URL, so
                    // both keys must match.
                    if (requestManager.urlExists(SiteClass.getFullSiteTitle(url), appSettings))
                    {
                        try { tvSitemapLinks.Invoke(addToTV, new object[] { tvSitemapLinks, SiteClass.getFullSiteTitle(url), true }); }
                        catch { }

                        // The start URL is both the first level to fetch and the seed of the
                        // shared linksFound list, which is handed to every getUrlListForBaseUrl
                        // call of this scan.
                        scanBWThread = Thread.CurrentThread;
                        scanUrls(new List<string>() { url }, appSettings, depth, links, new List<string>() { url });
                    }
                    else
                    {
                        // An unreachable start URL still gets a "notGood" tree root and a list row
                        // with count 0. ReportProgress(0) counts it as one scanned link.
                        try
                        {
                            try
                            {
                                tvSitemapLinks.Invoke(addToTV, new object[] { tvSitemapLinks, url, false });
                                glvSitemapLinks.Invoke(addToGLV, new object[] { url, 0, null, null, false });
                            }
                            catch { }

                            bw_scanURL.ReportProgress(0);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. A progress value of 0 means one link was fetched. Any other
        /// value, which scanUrls sends as the size of the next level, means one level deeper was
        /// reached.
        /// </summary>
        private void bw_scanURL_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (tspbScanLinks.Tag != null && tspbScanLinks.Tag.GetType() == typeof(int[]))
                {
                    int linksScaned = 0;
                    int linksMax = 0;

                    int[] progLimits = (int[])tspbScanLinks.Tag;
                    if (progLimits.Length == 2)
                    {
                        // Incrementing the array in place updates the count kept in the Tag.
                        // setLinksScaned then stores a fresh array holding the same two numbers.
                        if (e.ProgressPercentage == 0) progLimits[0]++;
                        linksScaned = progLimits[0];
                        linksMax = progLimits[1];
                    }
                    setLinksScaned(linksScaned, linksMax);
                }
                if (tspbScanDepth.Tag != null && tspbScanDepth.Tag.GetType() == typeof(int[]))
                {
                    int depthReached = 0;
                    int depthMax = 0;

                    int[] progLimits = (int[])tspbScanDepth.Tag;
                    if (progLimits.Length == 2)
                    {
                        if (e.ProgressPercentage != 0) progLimits[0]++;
                        depthReached = progLimits[0];
                        depthMax = progLimits[1];
                    }
                    setDepthReached(depthReached, depthMax);
                }
                // The time bar is refreshed only when a report arrives, so it advances with each
                // fetched link rather than on a clock.
                if (tspbScanTime.Tag != null && tspbScanTime.Tag.GetType() == typeof(DateTime[]))
                {
                    DateTime startTime = DateTime.Now;
                    DateTime endTime = startTime;

                    if (((DateTime[])tspbScanTime.Tag).Length == 2)
                    {
                        startTime = ((DateTime[])tspbScanTime.Tag)[0];
                        endTime = ((DateTime[])tspbScanTime.Tag)[1];
                    }
                    setTimeElapsed(startTime, endTime);
                }
            }
            catch { }

            Application.DoEvents();
        }

        private void bw_scanURL_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Inputs come back only while a site is selected. buttonScan itself was never disabled
            // by initializeScanControls.
            if (currentSiteIndex > -1)
            {
                labelStartUrl.Enabled = true;
                labelMaxDepth.Enabled = true;
                labelMaxLinks.Enabled = true;
                labelMaxTime.Enabled = true;

                textBoxStartUrl.Enabled = true;
                textBoxMaxDepth.Enabled = true;
                textBoxMaxLinks.Enabled = true;
                textBoxMaxTime.Enabled = true;
                comboBoxMaxTime.Enabled = true;
            }

            buttonScan.Tag = "scan";
            buttonScan.Text = "Scan";

            // A bar that was in use keeps its result as the text before the '/' of its tooltip.
            // For example, "Links Scaned 42/Links Max 500" leaves "Links Scaned 42". If no report
            // ever arrived, the tooltip is empty and so is the label.
            if (tsslScanTime.Text == "Time")
            {
                tsslScanTime.Text = tspbScanTime.ToolTipText.Split('/')[0];
                tspbScanTime.Visible = false;
            }

            if (tsslScanDepth.Text == "Depth")
            {
                tsslScanDepth.Text = tspbScanDepth.ToolTipText.Split('/')[0];
                tspbScanDepth.Visible = false;
            }

            if (tsslScanLinks.Text == "Links")
            {
                tsslScanLinks.Text = tspbScanLinks.ToolTipText.Split('/')[0];
                tspbScanLinks.Visible = false;
            }

            //Messages Printing
            if (variabilaInutila1)
            {
                variabilaInutila1 = false;
                switch (Settings.refresh.getRefreshEveryItem(lastRefreshEvery))
                {
                    case Settings.refresh.RefreshEvery.days:
                        tsslScanTime.Text = "Time Elapsed ";
                        tsslScanTime.Text += lastTimeCount + "days";
                        break;
                    case Settings.refresh.RefreshEvery.hours:
                        tsslScanTime.Text = "Time Elapsed ";
                        if (lastTimeCount.Length == 1) tsslScanTime.Text += "0";
                        tsslScanTime.Text += lastTimeCount + ":00:00";
                        break;
                    case Settings.refresh.RefreshEvery.minutes:
                        tsslScanTime.Text = "Time Elapsed 00:";
                        if (lastTimeCount.Length == 1) tsslScanTime.Text += "0";
                        tsslScanTime.Text += lastTimeCount + ":00";
                        break;
                    case Settings.refresh.RefreshEvery.seconds:
                        tsslScanTime.Text = "Time Elapsed 00:00:";
                        if (lastTimeCount.Length == 1) tsslScanTime.Text += "0";
                        tsslScanTime.Text += lastTimeCount;
                        break;
                }
            }

            tspbScanning.Visible = false;
            tsslSlash1.Visible = false;

            // stopScan is cleared here as well as at the start of a scan, so a flag raised late by
            // a counter or the timer does not carry over.
            stopScan = false;
            scanBWThread = null;

            // The time limit's timer ends with its scan, so it cannot stop a later one.
            if (scanTimer != null)
            {
                scanTimer.Dispose();
                scanTimer = null;
            }
        }


        /// <summary>
        /// The new pair goes back into the Tag so the next progress report continues from it. With
        /// a limit of 500 and 42 links, the bar shows 42 * 100 / 500 = 8 under integer division.
        /// </summary>
        private void setLinksScaned(int linksScaned, int linksMax)
        {
            tspbScanLinks.Tag = new int[] { linksScaned, linksMax };
            if (linksMax < 0)
                tsslScanLinks.Text = "Links Scaned " + linksScaned;
            else
                try
                {
                    // The stop flag is raised only once the count is greater than the limit. A
                    // limit of 0 therefore stops at the first report, since 1 > 0.
                    if (linksScaned > linksMax)
                    {
                        tspbScanLinks.Value = 100;
                        tspbScanLinks.ToolTipText = "Links Scaned " + linksScaned + "/Links Max " + linksMax;
                        stopScan = true;
                    }
                    else
                    {
                        tspbScanLinks.ToolTipText = "Links Scaned " + linksScaned + "/Links Max " + linksMax;
                        tspbScanLinks.Value = (linksScaned) * 100 / linksMax;
                    }
                }
                catch { }
        }

        /// <summary>
        /// With a depth limit of 10 and level 3 reached, the bar shows 3 * 100 / 10 = 30.
        /// </summary>
        private void setDepthReached(int depthReached, int depthMax)
        {
            tspbScanDepth.Tag = new int[] { depthReached, depthMax };
            if (depthMax < 0)
                tsslScanDepth.Text = "Depth Reached " + depthReached;
            else
                try
                {
                    if (depthReached > depthMax)
                    {
                        tspbScanDepth.Value = 100;
                        tspbScanDepth.ToolTipText = "Depth Reached " + depthMax + "/Depth Max " + depthMax;
                        stopScan = true;
                    }
                    else
                    {
                        // The divisor is read again from textBoxMaxDepth rather than from
                        // depthMax. If that text no longer parses, or is 0, the catch leaves the
                        // bar as it was.
                        tspbScanDepth.Value = (depthReached) * 100 / Convert.ToInt32(textBoxMaxDepth.Text.Trim());
                        tspbScanDepth.ToolTipText = "Depth Reached " + depthReached + "/Depth Max " + depthMax;
                    }
                }
                catch { }
        }

        /// <summary>
        /// Equal start and end times, set by buttonScan_Click when there is no time limit, only
        /// update the label with the elapsed time.
        /// </summary>
        private void setTimeElapsed(DateTime startTime, DateTime endTime)
        {
            DateTime now = DateTime.Now;

            string timeElapsed = getTimeElapsedText(now - startTime);

            if (startTime == endTime)
                tsslScanTime.Text = "Time Elapsed " + timeElapsed;
            else
                try
                {
                    // Once past the end time, the tooltip shows the full limit on both sides and
                    // stopScan is raised. This covers limits too long for the timer, which
                    // buttonScan_Click never creates a timer for.
                    if (now > endTime)
                    {
                        tspbScanTime.Value = 100;
                        timeElapsed = getTimeElapsedText(endTime - startTime);
                        tspbScanTime.ToolTipText = "Time Elapsed " + timeElapsed + "/Time Max " + timeElapsed;
                        stopScan = true;
                    }
                    else
                    {
                        // For example, 15 minutes into a 1-hour limit gives 900000 * 100 / 3600000
                        // = 25.
                        tspbScanTime.Value = Convert.ToInt32(((now - startTime).TotalMilliseconds * 100) / (endTime - startTime).TotalMilliseconds);
                        tspbScanTime.ToolTipText = "Time Elapsed " + timeElapsed + "/Time Max " + getTimeElapsedText(endTime - startTime);
                    }
                }
                catch { }
        }


        /// <summary>
        /// Builds "[D days, ]HH:MM:SS" by appending each zero-padded part with a trailing ':' and
        /// cutting the last one off. For example, 1 day, 2 h, 3 min and 4 s gives "1 days,
        /// 02:03:04".
        /// </summary>
        private string getTimeElapsedText(TimeSpan timeElapsed)
        {
            string res = "";
            if (timeElapsed.Days != 0)
                res += timeElapsed.Days + " days, ";
            if (timeElapsed.Hours < 10)
                res += "0" + timeElapsed.Hours + ":";
            else
                res += timeElapsed.Hours + ":";
            if (timeElapsed.Minutes < 10)
                res += "0" + timeElapsed.Minutes + ":";
            else
                res += timeElapsed.Minutes + ":";
            if (timeElapsed.Seconds < 10)
                res += "0" + timeElapsed.Seconds + ":";
            else
                res += timeElapsed.Seconds + ":";

            return res.Substring(0, res.Length - 1);
        }

        /// <summary>
        /// The timer of the running scan's time limit, null when there is none.
        /// </summary>
        private System.Timers.Timer scanTimer;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread. Whenever the current thread is not
        /// mainThread, the handler calls itself again through the form's Invoke, so the flags are
        /// only written on mainThread.
        /// </summary>
        private void tm_Tick(object sender, EventArgs e)
        {
            if (Thread.CurrentThread == mainThread)
            {
                // Stopping the timer keeps it from firing again every interval while the worker is
                // still winding down.
                stopScan = true;
                ((System.Timers.Timer)sender).Stop();
                variabilaInutila1 = true;//se va afisa mesaj
            }
            else
            {
                this.Invoke(new ElapsedEventHandler(tm_Tick), new object[] { sender, e });
            }
        }



        /// <summary>
        /// Picking list rows enables the "get selected" button only while dgvSitemapLinks has fewer
        /// than 50000 rows.
        /// </summary>
        private void glvSitemapLinks_AfterSelect(object source, GLVItemSelectionEventArgs args)
        {
            if (dgvSitemapLinks.Rows.Count < 50000)
                buttonGetSelectedLinksFromScan.Enabled = true;
        }

        /// <summary>
        /// Fetches one level of URLs and recurses with the links they yield. Each level passes
        /// depth - 1, so depth 0 fetches only the given level. A negative depth never reaches 0 and
        /// has no level limit.
        /// </summary>
        private void scanUrls(List<string> urls, Settings appSettings, int depth, int links, List<string> linksFound)
        {
            int status;
            HttpWebResponse rs;
            string error;

            try
            {
                status = 0;
                error = null;

                List<string> newUrls = new List<string>();
                for(int i = 0; i < urls.Count; i++)
                {
                    try
                    {
                        // links is the remaining link budget for this level: only indexes below it
                        // are fetched. The next level gets links - urls.Count, so 500 with one
                        // start URL leaves 499. A negative budget stays negative and is unlimited.
                        if (links < 0 || links > i)
                        {
                            List<string> resValue;
                            // A null result marks the URL as failed, which picks the "notGood"
                            // image and row below. The int out value goes into the list's count
                            // column.
                            resValue = requestManager.getUrlListForBaseUrl(urls[i], appSettings, linksFound, out status, out rs, out error);
                            if (resValue != null)
                                newUrls.AddRange(resValue);
                            bw_scanURL.ReportProgress(0);
                            appSettings.safeToInterruptSleepBetweenRequests();


                            //treeview
                            string[] urlSplitted = urls[i].Split('/');
                            // If no root node has that key, indexing [0] throws, and the whole URL
                            // goes to the per-URL catch and is logged.
                            TreeNode tn = tvSitemapLinks.Nodes.Find(urlSplitted[0] + "//" + urlSplitted[2] + "/", false)[0];
                            for (int j = 3; j < urlSplitted.Length - 1; j++)
                            {
                                try
                                {
                                    if (tn.Nodes.Find(urlSplitted[j] + "/", false).Length == 0)
                                    {
                                        if(resValue == null)
                                            tvSitemapLinks.Invoke(addToTV, new object[] { tn, urlSplitted[j] + "/", false });
                                        else
                                            tvSitemapLinks.Invoke(addToTV, new object[] { tn, urlSplitted[j] + "/", true });
                                    }
                                    else
                                    {
                                        // A folder first seen as failed turns "good" as soon as
                                        // any later URL through it is fetched. A failure never
                                        // turns a good folder back.
                                        if (resValue != null)
                                            tvSitemapLinks.Invoke(changeImageForTVNode, new object[] { tn.Nodes.Find(urlSplitted[j] + "/", false)[0], urlSplitted[j] + "/", true });
                                    }

                                    tn = tn.Nodes.Find(urlSplitted[j] + "/", false)[0];
                                }
                                catch
                                {
                                }
                            }

                            // A URL ending in '/' has an empty last part, so its last folder is
                            // its own node and no leaf is added.
                            if (urlSplitted[urlSplitted.Length - 1] != "")
                                if (resValue == null)
                                    tvSitemapLinks.Invoke(addToTV, new object[] { tn, urlSplitted[urlSplitted.Length - 1], false });
                                else
                                {
                                    tvSitemapLinks.Invoke(addToTV, new object[] { tn, urlSplitted[urlSplitted.Length - 1], true });
                                }
                            
                            


                            //listview
                            if (resValue == null)
                                glvSitemapLinks.Invoke(addToGLV, new object[] { urls[i], status, rs, error, false });
                            else
                                glvSitemapLinks.Invoke(addToGLV, new object[] { urls[i], status, rs, error, true });
                        

                            // The recursive call is the last step of each level, so returning
                            // here, or at the spent budget below, ends the whole scan.
                            if (stopScan) return;
                        }
                        else return;
                    }
                    catch (Exception exc)
                    {
                        // A failure on one URL is logged and the loop moves on to the next URL of
                        // the level.
                        addMessage("Scan Error, url: " + urls[i] + Environment.NewLine + exc.Message);
                    }
                }

                // The non-zero report tells ProgressChanged that one more level was reached before
                // the deeper call starts.
                if (depth != 0 && newUrls != null && newUrls.Count > 0)
                {
                    bw_scanURL.ReportProgress(newUrls.Count);
                    scanUrls(newUrls, appSettings, depth - 1, links - urls.Count, linksFound);
                }
            }
            catch (Exception exc)
            {
                addMessage("Scan Error" + Environment.NewLine + exc.Message);
                return;
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. Both the key and the text are nodeValue, which
        /// lets scanUrls find the node with Nodes.Find. A missing image key gives index -1 from
        /// IndexOfKey.
        /// </summary>
        private void addToTVSitemapLinks(Object node, String nodeValue, bool good)
        {
            try
            {
                int imageIndex = -1;
                if (!good) imageIndex = imageListWebM16.Images.IndexOfKey("notGood");
                else imageIndex = imageListWebM16.Images.IndexOfKey("good");

                // Exact type checks route the value: the TreeView itself receives a root node and
                // also keeps its value in Tag, while a TreeNode receives a child.
                if (node.GetType() == typeof(TreeView))
                {
                    ((TreeView)node).Nodes.Add(nodeValue, nodeValue, imageIndex, imageIndex);
                    ((TreeView)node).Tag = nodeValue;
                }
                else if (node.GetType() == typeof(TreeNode))
                {
                    ((TreeNode)node).Nodes.Add(nodeValue, nodeValue, imageIndex, imageIndex);
                }

                tvSitemapLinks.Update();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets both the normal and the selected image, so the node looks the same when selected.
        /// </summary>
        private void changeImageForTVSitemapLinksNode(Object node, String nodeValue, bool good)
        {
            try
            {
                int imageIndex = -1;
                if (!good) imageIndex = imageListWebM16.Images.IndexOfKey("notGood");
                else imageIndex = imageListWebM16.Images.IndexOfKey("good");

                if (node.GetType() == typeof(TreeView))
                {
                    ((TreeView)node).ImageIndex = imageIndex;
                    ((TreeView)node).SelectedImageIndex = imageIndex;
                }
                else if (node.GetType() == typeof(TreeNode))
                {
                    ((TreeNode)node).ImageIndex = imageIndex;
                    ((TreeNode)node).SelectedImageIndex = imageIndex;
                }

                tvSitemapLinks.Update();
            }
            catch { }
        }

        /// <summary>
        /// The status text is the name of the response's StatusCode, but a non-null error replaces
        /// it.
        /// </summary>
        private void addToGLVSitemapLinks(String itemValue, int count, HttpWebResponse rs, string error, bool good)
        {
            try
            {
                string httpStatus = "";
                if (rs != null) httpStatus = rs.StatusCode.ToString();
                if (error != null) httpStatus = error;

                GLVItem item = new GLVItem(new string[]
                                            { 
                                                itemValue, 
                                                count.ToString(),
                                                httpStatus
                                            });

                try
                {
                    // The row's Tag gets the Last-Modified and Date headers only when both exist
                    // and parse. A null response throws here and leaves the Tag unset.
                    item.Tag = new DateTime[] { Convert.ToDateTime(rs.Headers.GetValues("last-modified")[0]), Convert.ToDateTime(rs.Headers.GetValues("date")[0]) };
                }
                catch
                {
                }

                // Keeps the largest count of this scan in the list's Tag, which
                // initializeScanControls resets to null.
                if (glvSitemapLinks.Tag == null || (int)glvSitemapLinks.Tag < count)
                    glvSitemapLinks.Tag = count;

                glvSitemapLinks.Items.Add(item);
                glvSitemapLinks.Update();

                if (dgvSitemapLinks.AllowUserToAddRows)
                    buttonGetAllLinksFromScan.Enabled = true;
            }
            catch
            {
            }
        }

        private void buttonListView_Click(object sender, EventArgs e)
        {
            buttonListView.Enabled = false;
            buttonTreeView.Enabled = true;

            glvSitemapLinks.Visible = true;
            tvSitemapLinks.Visible = false;

            glvSitemapLinks.Focus();
        }

        private void buttonTreeView_Click(object sender, EventArgs e)
        {
            buttonListView.Enabled = true;
            buttonTreeView.Enabled = false;

            glvSitemapLinks.Visible = false;
            tvSitemapLinks.Visible = true;

            tvSitemapLinks.Focus();
        }

        /// <summary>
        /// Opening or setting a start URL needs exactly one selected row, and setting it also needs
        /// an idle scan. Refresh and cancel need at least one row and an idle scan, and
        /// refreshingUrl decides which of the two is enabled.
        /// </summary>
        private void cmsScanGlacialListView_Opening(object sender, CancelEventArgs e)
        {
            if (glvSitemapLinks.SelectedItems.Count == 1)
            {
                openSelectedScanLinkInBrowserToolStripMenuItem.Enabled = true;
                if (!bw_scanURL.IsBusy) setAsStartURLToolStripMenuItem.Enabled = true;
                else setAsStartURLToolStripMenuItem.Enabled = false;
            }
            else
            {
                openSelectedScanLinkInBrowserToolStripMenuItem.Enabled = false;
                setAsStartURLToolStripMenuItem.Enabled = false;
            }

            if (glvSitemapLinks.SelectedItems.Count > 0 && !bw_scanURL.IsBusy)
            {
                if (refreshingUrl == true)
                {
                    cancelRefreshToolStripMenuItem.Enabled = true;
                    refreshLinkStatusToolStripMenuItem.Enabled = false;
                }
                else
                {
                    cancelRefreshToolStripMenuItem.Enabled = false;
                    refreshLinkStatusToolStripMenuItem.Enabled = true;
                }
            }
            else
            {
                refreshLinkStatusToolStripMenuItem.Enabled = false;
                cancelRefreshToolStripMenuItem.Enabled = false;
            }
        }

        private void openSelectedScanLinkInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (glvSitemapLinks.SelectedItems.Count == 1)
            {
                try
                {
                    followLink(glvSitemapLinks.SelectedItems[0].SubItems[glvSitemapLinks.Columns.GetColumnIndex("ColumnLinks")].Text);
                }
                catch
                {
                }
            }
        }

        private void setAsStartURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Relies on the menu's Opening handler, which enables this item only when exactly one
            // row is selected.
            textBoxStartUrl.Text = glvSitemapLinks.SelectedItems[0].SubItems[glvSitemapLinks.Columns.GetColumnIndex("ColumnLinks")].Text;
        }

        /// <summary>
        /// Runs on the UI thread, one selected row at a time. The scan button shows "Wait" and
        /// stays disabled until all rows are done or the loop is stopped.
        /// </summary>
        private void refreshLinkStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonScan.Enabled = false;
            buttonScan.Text = "Wait";
            refreshingUrl = true;

            foreach (GLVItem item in glvSitemapLinks.SelectedItems)
            {
                try
                {
                    // DoEvents lets the form handle input between requests. If refreshingUrl
                    // becomes false meanwhile, the loop ends after the current row.
                    Application.DoEvents();

                    string error = "";
                    int count = 0;
                    HttpWebResponse rs;
                    // The status cell is cleared and the list repainted before the request, so the
                    // row looks pending while it is fetched.
                    item.SubItems[glvSitemapLinks.Columns.GetColumnIndex("ColumnStatus")].Text = "";
                    glvSitemapLinks.Refresh();
                    // A fresh empty list is passed in, so this check does not depend on links
                    // gathered by an earlier scan.
                    List<string> urlsFound = requestManager.getUrlListForBaseUrl(item.Text, appSettings, new List<string>(), out count, out rs, out error);
                    string httpStatus = "";
                    if (rs != null) httpStatus = rs.StatusCode.ToString();
                    if (error != null) httpStatus = error;
                    try
                    {
                        item.Tag = new DateTime[] { Convert.ToDateTime(rs.Headers.GetValues("last-modified")[0]), Convert.ToDateTime(rs.Headers.GetValues("date")[0]) };
                    }
                    catch { }

                    if (glvSitemapLinks.Tag == null || (int)glvSitemapLinks.Tag < count)
                        glvSitemapLinks.Tag = count;

                    item.SubItems[glvSitemapLinks.Columns.GetColumnIndex("ColumnCount")].Text = count + "";
                    item.SubItems[glvSitemapLinks.Columns.GetColumnIndex("ColumnStatus")].Text = httpStatus;

                    if (!refreshingUrl) { break; }
                }
                catch (Exception exc)
                {
                    // An exception's message is shown in the status cell and the loop goes on with
                    // the next row.
                    item.SubItems[glvSitemapLinks.Columns.GetColumnIndex("ColumnStatus")].Text = exc.Message;
                }
            }
            glvSitemapLinks.Refresh();

            buttonScan.Text = "Scan";
            buttonScan.Enabled = true;
            refreshingUrl = false;
        }
    }
}
