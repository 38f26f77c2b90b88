/*
 * Checks site rank refreshes, keyword position searches, the redirect check, the link scan and
 * site monitoring against the local world of three example sites. Each test gets its Settings from
 * settings(), which moves site files to a separate user folder, shortens the timeout and the pause
 * between requests, and caps the keyword search depth at 20. Sites come from site(), unverified
 * and without an etag. The rank, keyword and monitor tests call the refresh, search and analyze
 * methods directly, while the scan test drives FormWebM's own handlers and waits on its
 * BackgroundWorker. The class belongs to the "Settings.ini" collection, so xUnit never runs it in
 * parallel with the other classes of that collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;
using Xunit;

namespace WebM.Tests
{
    // Site ranks, keyword positions, the link scan, the redirect check and site monitoring (issue 7),
    // against the world of stubs/internet/world.
    [Collection("Settings.ini")]
    public class RanksSearchMonitorTests
    {
        /// <summary>
        /// The world's three sites as full titles with a trailing slash; the rank test expects
        /// exactly these three to be ranked 1, 2 and 3.
        /// </summary>
        const string Com = "http://www.example.com/", Org = "http://www.example.org/", Net = "http://www.example.net/";
        /// <summary>
        /// The five engines, looped over by the keyword tests; Ask comes last, which
        /// KeywordBeyondTheSearchedDepthIsZero relies on when it reads maxAskSearched after the
        /// loop.
        /// </summary>
        static readonly KeywordsWatcherClass.searchEngines[] engines = { KeywordsWatcherClass.searchEngines.Google,
            KeywordsWatcherClass.searchEngines.Yahoo, KeywordsWatcherClass.searchEngines.Bing,
            KeywordsWatcherClass.searchEngines.AOL, KeywordsWatcherClass.searchEngines.Ask };

        // Site files of these tests go to their own user folder, away from the signed-in account's.
        static Settings settings()
        {
            // Starts from Internet.settings() and overrides only the values these tests depend on.
            Settings s = Internet.settings();
            // The user name is the folder under StartupPath that site files are written to;
            // SiteMonitorRecordsAGoodSiteAndItsHistory deletes that folder to start without saved
            // state.
            s.user = "ranks-monitor-tests";
            // Ten seconds by default; the scan test lowers it to 2000 ms so that news.html, which
            // takes 8 s, fails.
            s.timeout = 10000;
            // A 10 ms pause keeps the searches quick; StoppedSearchKeepsTheOldPosition raises it
            // so the search is still running when it is stopped.
            s.sleepBetweenRequests = 10;
            // The searched depth that every engine's maxXSearched must equal after a full search.
            s.maxWatchedKeywordPosition = 20;
            return s;
        }

        static SiteClass site(string title, Settings s)
        {
            // No etag, not verified, with html and metatag as the verification methods.
            return new SiteClass(title, null, false, SiteClass.VerificationMethodStruct.html, SiteClass.VerificationMethodStruct.metatag, s);
        }

        [Fact]
        public void SiteRanksAreReadForEachWorldSite()
        {
            Settings s = settings();
            List<SiteClass> sites = new[] { Com, Org, Net }.Select(t => site(t, s)).ToList();
            foreach (SiteClass x in sites)
            {
                x.refreshGooglePRRank(s);
                x.refreshAlexaSiteRank(s);
                x.refreshCompeteRank(s);
                Assert.True(x.site_googlePRRank.hasRank && x.site_alexaRank.hasRank && x.site_competeRank.hasRank, x.siteTitle);
                // A PageRank found in the world must lie between 1 and 10.
                Assert.InRange(x.site_googlePRRank.rank, 1, 10);
            }
            // The world has three sites, so Alexa and Compete rank them 1, 2 and 3.
            Assert.Equal(new long[] { 1, 2, 3 }, sites.Select(x => x.site_alexaRank.rank).OrderBy(r => r));
            Assert.Equal(new long[] { 1, 2, 3 }, sites.Select(x => x.site_competeRank.rank).OrderBy(r => r));
        }

        [Fact]
        public void PageRankDeltaIsTakenAgainstThePreviousRank()
        {
            Settings s = settings();
            SiteClass com = site(Com, s);
            com.refreshGooglePRRank(s);
            long pr = com.site_googlePRRank.rank;

            // The previous rank is seeded one below the real one with hasRank true, so the refresh
            // gives delta = pr - (pr - 1) = 1 and sets increase.
            com.site_googlePRRank = new SiteClass.SiteRank(pr - 1, 0, true, SiteClass.SiteRank.RankTypes.GooglePageRank, false, false);
            com.refreshGooglePRRank(s);
            Assert.Equal(new object[] { pr, 1L, true, false }, new object[] { com.site_googlePRRank.rank, com.site_googlePRRank.delta, com.site_googlePRRank.increase, com.site_googlePRRank.decrease });

            // Seeded two above: delta = pr - (pr + 2) = -2, so decrease is set and increase is
            // cleared.
            com.site_googlePRRank = new SiteClass.SiteRank(pr + 2, 0, true, SiteClass.SiteRank.RankTypes.GooglePageRank, false, false);
            com.refreshGooglePRRank(s);
            Assert.Equal(new object[] { pr, -2L, false, true }, new object[] { com.site_googlePRRank.rank, com.site_googlePRRank.delta, com.site_googlePRRank.increase, com.site_googlePRRank.decrease });

            // A previous check without a rank gives no move.
            com.site_googlePRRank = new SiteClass.SiteRank(pr + 2, 0, false, SiteClass.SiteRank.RankTypes.GooglePageRank, false, false);
            // The third argument, hasRank, is false here, so the delta is 0 although the stored
            // rank differs by 2.
            com.refreshGooglePRRank(s);
            Assert.Equal(new object[] { pr, 0L, false, false }, new object[] { com.site_googlePRRank.rank, com.site_googlePRRank.delta, com.site_googlePRRank.increase, com.site_googlePRRank.decrease });
        }

        [Fact]
        public void SiteOutsideTheWorldHasNoRank()
        {
            Settings s = settings();
            SiteClass nowhere = site("http://www.nowhere.example/", s);
            // Old ranks are kept when a refresh throws, so they start out ranked.
            nowhere.site_googlePRRank = new SiteClass.SiteRank(5, 0, true, SiteClass.SiteRank.RankTypes.GooglePageRank, false, false);
            nowhere.site_alexaRank = new SiteClass.SiteRank(5, 0, true, SiteClass.SiteRank.RankTypes.AlexaRank, false, false);
            nowhere.site_competeRank = new SiteClass.SiteRank(5, 0, true, SiteClass.SiteRank.RankTypes.CompeteRank, false, false);
            // The host is not in the world, so every refresh must clear hasRank even though it was
            // seeded as ranked.
            nowhere.refreshGooglePRRank(s);
            nowhere.refreshAlexaSiteRank(s);
            nowhere.refreshCompeteRank(s);
            Assert.False(nowhere.site_googlePRRank.hasRank);
            Assert.False(nowhere.site_alexaRank.hasRank);
            Assert.False(nowhere.site_competeRank.hasRank);
        }

        [Fact]
        public void KeywordWatcherFindsTheSiteOnEveryEngine()
        {
            Settings s = settings();
            // Only www.example.com's pages speak of its "workshop", so it is the first result everywhere.
            KeywordsWatcherClass.WKeywordClass kw = new KeywordsWatcherClass.WKeywordClass("workshop");
            foreach (KeywordsWatcherClass.searchEngines e in engines)
                Assert.True(kw.refreshPosition(e, s, Com));
            foreach (KeywordsWatcherClass.searchEngines e in engines)
            {
                Assert.Equal(1, kw.getPosition(e));
                // getData begins with today's date in dd.MM.yyyy form.
                Assert.StartsWith(DateTime.Now.ToString("dd.MM.yyyy"), kw.getData(e));
            }
            // Each engine records 20, the maxWatchedKeywordPosition set in settings().
            Assert.Equal(new[] { 20, 20, 20, 20, 20 }, new[] { kw.maxGoogleSearched, kw.maxYahooSearched, kw.maxBingSearched, kw.maxAOLSearched, kw.maxAskSearched });
        }

        [Fact]
        public void KeywordBeyondTheSearchedDepthIsZero()
        {
            Settings s = settings();
            // www.example.org has one "watering widget" page (events.html), below www.example.com's widget pages.
            KeywordsWatcherClass.WKeywordClass kw = new KeywordsWatcherClass.WKeywordClass("watering widget");
            foreach (KeywordsWatcherClass.searchEngines e in engines)
            {
                // Reset on each pass because the previous pass left the depth at 1.
                s.maxWatchedKeywordPosition = 20;
                kw.refreshPosition(e, s, Org);
                Assert.InRange(kw.getPosition(e), 2, 20);
                s.maxWatchedKeywordPosition = 1;
                kw.refreshPosition(e, s, Org);
                // At depth 1 the org page is not reached, so the position is the
                // greaterThenMaxSearched value instead of a rank.
                Assert.Equal((int)KeywordsWatcherClass.positionValues.greaterThenMaxSearched, kw.getPosition(e));
            }
            // Ask is searched last, so its recorded depth is the 1 from the final search.
            Assert.Equal(1, kw.maxAskSearched);
        }

        [Fact]
        public void StoppedSearchKeepsTheOldPosition()
        {
            Settings s = settings();
            // With 1500 ms between requests, the search is still running when it is stopped 500 ms
            // after its start.
            s.sleepBetweenRequests = 1500;
            KeywordsWatcherClass.WKeywordClass kw = new KeywordsWatcherClass.WKeywordClass("workshop");
            // Old values that a stopped search must leave as they are.
            kw.GooglePosition = 7;
            kw.maxGoogleSearched = 50;
            kw.GoogleDate = "01.01.2010 10:00:00";
            Thread search = new Thread(() => kw.refreshPosition(KeywordsWatcherClass.searchEngines.Google, s, Com));
            search.Start();
            Thread.Sleep(500);
            // Called from the test thread while the search runs on its own thread.
            kw.stopRefreshPosition();
            // The join is bounded at 10 s, so a search that ignores the stop fails the test
            // instead of hanging it.
            Assert.True(search.Join(10000));
            Assert.Equal(new object[] { 7, 50, "01.01.2010 10:00:00" }, new object[] { kw.GooglePosition, kw.maxGoogleSearched, kw.GoogleDate });
        }

        [Fact]
        public void NewKeywordDialogChecksTheChosenEnginesAndAddsTheKeyword()
        {
            Settings s = settings();
            SiteClass com = site(Com, s);
            FormNewKeyword form = new FormNewKeyword(s, com);
            form.Show();
            // One row in the positions grid shows that the dialog has loaded the site.
            Assert.True(UI.waitFor(() => UI.field<DataGridView>(form, "dgvPositions").Rows.Count == 1, 10));
            UI.field<CheckBox>(form, "checkBoxGoogle").Checked = true;
            UI.field<CheckBox>(form, "checkBoxYahoo").Checked = false;
            UI.field<CheckBox>(form, "checkBoxBing").Checked = true;
            UI.field<CheckBox>(form, "checkBoxAsk").Checked = false;
            UI.field<CheckBox>(form, "checkBoxAOL").Checked = false;
            UI.field<TextBox>(form, "textBoxNewKeyword").Text = "workshop";
            // The handler is called by reflection; the dialog disposes itself once the search is
            // done, which the next line waits up to 30 s for.
            UI.call(form, "buttonSearch_Click", null, EventArgs.Empty);
            Assert.True(UI.waitFor(() => form.IsDisposed, 30));

            KeywordsWatcherClass.WKeywordClass kw = com.site_watchedKeywords["workshop"];
            Assert.NotNull(kw);
            // In Google, Bing, Yahoo, Ask, AOL order: the two chosen engines find the site first,
            // and the unchosen ones hold -2.
            Assert.Equal(new[] { 1, 1, -2, -2, -2 }, new[] { kw.GooglePosition, kw.BingPosition, kw.YahooPosition, kw.AskPosition, kw.AOLPosition });
            Assert.Equal(20, kw.maxBingSearched);
        }

        [Fact]
        public void TestsPublicRankAndSearchEngineChecksPass()
        {
            // The returned Settings is unused; the Test checks are given only the address and the
            // search depth.
            settings();
            Assert.True(Test.testGetGooglePR(Com));
            Assert.True(Test.testGetAlexaRank(Com));
            Assert.True(Test.testGetCompeteRank(Com));
            // Each engine's search is given a depth of 10.
            Assert.True(Test.getGoogleKeywordPosition(Com, "workshop", 10));
            Assert.True(Test.getYahooKeywordPosition(Com, "workshop", 10));
            Assert.True(Test.getBingKeywordPosition(Com, "workshop", 10));
            Assert.True(Test.getAOLKeywordPosition(Com, "workshop", 10));
            Assert.True(Test.getAskKeywordPosition(Com, "workshop", 10));
        }

        [Fact]
        public void AddSitesRedirectCheckFindsTheWwwHost()
        {
            Settings s = settings();
            // FormAddSites checks the typed title's full address; the bare hosts of the world redirect to www.
            Assert.Equal(Net, requestManager.siteRedirectedTo(SiteClass.getFullSiteTitle("example.net"), s));
            Assert.Null(requestManager.siteRedirectedTo(SiteClass.getFullSiteTitle("www.example.net"), s));
            Assert.Null(requestManager.siteRedirectedTo(SiteClass.getFullSiteTitle("www.nowhere.example"), s));
        }

        [Fact]
        public void ScanWalksTheSitesLinksAndRefreshesSelectedOnes()
        {
            Settings s = settings();
            // Makes news.html, which takes 8 s, fail within the scan.
            s.timeout = 2000; // news.html takes 8 s
            FormWebM form = new FormWebM();
            try
            {
                // appSettings is private, so it is set by reflection to make the form use these
                // settings.
                typeof(FormWebM).GetField("appSettings", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, s);
                s.setProxy();
                form.currentSiteIndex = 0;
                TextBox start = UI.field<TextBox>(form, "textBoxStartUrl"), depth = UI.field<TextBox>(form, "textBoxMaxDepth"), links = UI.field<TextBox>(form, "textBoxMaxLinks");
                // The boxes are enabled so the scan takes the typed depth and link limit.
                depth.Enabled = links.Enabled = true;
                depth.Text = "2";
                links.Text = "100";
                start.Text = "http://example.com/";
                TreeView tv = UI.field<TreeView>(form, "tvSitemapLinks");
                GlacialListView glv = UI.field<GlacialListView>(form, "glvSitemapLinks");
                // Reading Handle creates each control's window; the form is never shown, and
                // cross-thread updates from the scan worker need a created handle.
                IntPtr h = form.Handle; h = tv.Handle; h = glv.Handle; h = start.Handle;
                Button scan = UI.field<Button>(form, "buttonScan");
                BackgroundWorker bw = UI.field<BackgroundWorker>(form, "bw_scanURL");

                UI.call(form, "buttonScan_Click", null, EventArgs.Empty);
                // The scan button's Tag returns to "scan" when the scan ends; the wait is capped
                // at 60 s.
                Assert.True(UI.waitFor(() => !bw.IsBusy && (string)scan.Tag == "scan", 60));

                // The bare host redirects to www; two levels below the home page (world/www.example.com), where
                // green-widget.html is missing and news.html outlasts the timeout.
                Assert.Equal(Com, start.Text);
                int count = glv.Columns.GetColumnIndex("ColumnCount"), status = glv.Columns.GetColumnIndex("ColumnStatus");
                // Rows are keyed by their URL; ToDictionary throws on a duplicate, so this also
                // checks that no link is listed twice.
                Dictionary<string, GLVItem> rows = glv.Items.Cast<GLVItem>().ToDictionary(i => i.Text);
                string[] good = { "", "products/", "about.html", "contact.html", "products/blue-widget.html", "products/red-widget.html", "index.html" };
                // Nine rows: the seven good pages plus the timed-out news.html and the missing
                // green-widget.html.
                Assert.Equal(good.Concat(new[] { "news.html", "products/green-widget.html" }).Select(p => Com + p).OrderBy(u => u), rows.Keys.OrderBy(u => u));
                foreach (string p in good)
                    Assert.Equal("OK", rows[Com + p].SubItems[status].Text);
                // The home page's count column reads 4.
                Assert.Equal("4", rows[Com].SubItems[count].Text);
                Assert.Contains("404", rows[Com + "products/green-widget.html"].SubItems[status].Text);
                Assert.NotEqual("OK", rows[Com + "news.html"].SubItems[status].Text);
                // Tree nodes are keyed by the site address and then by each folder name.
                TreeNode products = tv.Nodes[Com].Nodes["products/"];
                Assert.Equal(new[] { "blue-widget.html", "green-widget.html", "red-widget.html" }, products.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));

                // Refresh Selected Links re-reads the chosen rows.
                rows[Com].SubItems[count].Text = rows[Com].SubItems[status].Text = "";
                rows[Com + "products/green-widget.html"].SubItems[status].Text = "";
                rows[Com].Selected = rows[Com + "products/green-widget.html"].Selected = true;
                // The checks follow the call directly, so the refresh fills the selected rows
                // before it returns.
                UI.call(form, "refreshLinkStatusToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "4", "OK" }, new[] { rows[Com].SubItems[count].Text, rows[Com].SubItems[status].Text });
                Assert.Contains("404", rows[Com + "products/green-widget.html"].SubItems[status].Text);
            }
            finally
            {
                // The monitoring timer is stopped before the form is disposed, so it does not tick
                // on a disposed form.
                form.userSites.siteMonitoringTimer.refreshTimer.Stop();
                form.Dispose();
            }
        }

        [Fact]
        public void SiteMonitorRecordsAGoodSiteAndItsHistory()
        {
            Settings s = settings();
            // Deleting the user folder removes site files from earlier runs, so the read-back
            // below sees only what this analyze saved.
            if (Directory.Exists(Path.Combine(Application.StartupPath, s.user)))
                Directory.Delete(Path.Combine(Application.StartupPath, s.user), true);
            SiteClass com = site(Com, s);
            SiteMonitor m = com.site_monitor;
            // Two checks 100 ms apart, each with a 5 s timeout, a content check for "garden
            // widgets", and history kept for 7 days.
            m.testsCount = 2;
            m.testsBetweenTime = 100;
            m.testTimeout = 5000;
            m.useTestContent = true;
            m.textForTestContent = "garden widgets";
            m.keepHistory = true;
            m.eraseHistoryOlder = 7;
            // en-GB is used to write and parse the dd.MM.yyyy HH:mm times.
            CultureInfo gb = new CultureInfo("en-GB");
            // Ten days old, past eraseHistoryOlder's 7 days, so analyze must drop it.
            m.history.Add(new SiteMonitor.historyItem { status = SiteMonitor.Status.Error, statusAt = DateTime.Now.AddDays(-10).ToString("dd.MM.yyyy HH:mm", gb), responseMessage = "old" });
            // Yesterday at 23:00, within 7 days, so it is kept.
            m.history.Add(new SiteMonitor.historyItem { status = SiteMonitor.Status.Varies, statusAt = DateTime.Today.AddHours(-1).ToString("dd.MM.yyyy HH:mm", gb), responseMessage = "evening" });
            List<HttpStatusCode> log = new List<HttpStatusCode>();

            // The callback is called once per check with its response; this log collects each
            // status code.
            m.analyze(com, (rs, ex) => log.Add(rs.StatusCode), s);

            // testsCount is 2, so two OK responses are logged.
            Assert.Equal(new[] { HttpStatusCode.OK, HttpStatusCode.OK }, log.ToArray());
            Assert.Equal(SiteMonitor.Status.Good, m.status);
            Assert.True(m.responseTime > 0);
            // Times are on the 24-hour clock, as doEraseHistoryOlder reads them.
            Assert.InRange(DateTime.ParseExact(m.statusAt, "dd.MM.yyyy HH:mm", gb), DateTime.Now.AddMinutes(-2), DateTime.Now);
            // The history keeps the new check and yesterday's 23:00 one, and drops the one older than eraseHistoryOlder days.
            Assert.Equal(new[] { SiteMonitor.Status.Varies, SiteMonitor.Status.Good }, m.history.Select(i => i.status).ToArray());

            // A new SiteClass for the same title reads back the saved status, time and two history
            // items.
            SiteClass read = site(Com, s);
            Assert.Equal(new object[] { SiteMonitor.Status.Good, m.statusAt, 2 }, new object[] { read.site_monitor.status, read.site_monitor.statusAt, read.site_monitor.history.Count });
            // Item 1 is the new Good check, and sub-item 1 is its status text.
            using (FormSiteHistory history = new FormSiteHistory(read, s))
                Assert.Equal("Good", UI.field<ListView>(history, "listViewHistory").Items[1].SubItems[1].Text);
        }

        [Fact]
        public void SiteMonitorReportsBadContentErrorsAndTimeouts()
        {
            Settings s = settings();
            List<string> log = new List<string>();
            // Builds a fresh site with one check and no history, runs setup, then analyzes it,
            // leaving that run's single entry in log.
            Func<string, Action<SiteMonitor>, SiteMonitor> check = (title, setup) =>
            {
                SiteClass x = site(title, s);
                x.site_monitor.testsCount = 1;
                x.site_monitor.testTimeout = 5000;
                x.site_monitor.keepHistory = false;
                x.site_monitor.history.Clear();
                setup(x.site_monitor);
                log.Clear();
                // With no response, the WebException's Status is logged instead.
                x.site_monitor.analyze(x, (rs, ex) => log.Add(rs != null ? rs.StatusCode.ToString() : ex.Status.ToString()), s);
                return x.site_monitor;
            };

            SiteMonitor bad = check(Com, m => { m.useTestContent = true; m.textForTestContent = "text on no page"; });
            // The response is OK but the text is missing, so the status is BadContent; keepHistory
            // is false, so no history is added.
            Assert.Equal(new object[] { SiteMonitor.Status.BadContent, "OK", 0 }, new object[] { bad.status, log.Single(), bad.history.Count });

            SiteMonitor missing = check(Com + "products/green-widget.html", m => { });
            // The 404 surfaces as a ProtocolError WebException and an Error status.
            Assert.Equal(new object[] { SiteMonitor.Status.Error, "ProtocolError" }, new object[] { missing.status, log.Single() });

            SiteMonitor slow = check(Com + "news.html", m => m.testTimeout = 1000);
            // A 1000 ms timeout against the 8 s page gives a Timeout status.
            Assert.Equal(new object[] { SiteMonitor.Status.Timeout, "Timeout" }, new object[] { slow.status, log.Single() });
        }
    }
}
