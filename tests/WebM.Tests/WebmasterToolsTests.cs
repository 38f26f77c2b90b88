/*
 * Integration tests that drive the program's Webmaster Tools model classes and its Add Sites and
 * Remove Sites windows against a signed-in account from Internet, then re-read the account to
 * check what the service now holds. Most tests get Settings from Internet.signedIn(), build the
 * site list through the sites helper, act, and list the sites again. Tests that add Net, upload
 * files or write site files undo that in finally, so every test starts from the same two-site
 * account. Window tests reach private controls and handlers through UI and pump the message loop
 * with UI.waitFor, because the workers report back on it. HoldingProxy and a silent listener sit
 * in front of the configured proxy port to hold answers back or never answer, so a test can press
 * STOP while a request is still running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;
using Google.WebmasterTools;
using Xunit;

namespace WebM.Tests
{
    // The Webmaster Tools jobs (sites, verification, messages, sitemaps, data tabs) through the model classes, against
    // the stand-in's account: www.example.com (not verified), www.example.org (verified); www.example.net is in the
    // world but not in the account, so tests add it and remove it again.
    [Collection("Settings.ini")]
    public class WebmasterToolsTests
    {
        /// <summary>
        /// Titles carry the scheme and the trailing slash, the form that siteTitle reports and that
        /// the SitesManager indexer and siteExistsInList are given here; Com and Org are expected
        /// to stay in the account, and Net is added and deleted inside single tests.
        /// </summary>
        const string Com = "http://www.example.com/", Org = "http://www.example.org/", Net = "http://www.example.net/";
        /// <summary>
        /// A site's entry URL is this prefix plus its full title URL-encoded twice, as
        /// RemovingASiteTakesItOffTheAccount builds it.
        /// </summary>
        const string SitesFeed = "https://www.google.com/webmasters/tools/feeds/sites/";

        // The account's sites as bw_getSites loads them.
        static SitesManager sites(Settings s)
        {
            // A new manager and a new GetSites call each time, so every call re-reads the account;
            // tests call this after an action to see what the service holds now.
            SitesManager m = new SitesManager();
            m.updateOrAddSitesInList(requestManager.getWebmasterToolsRequest(s).GetSites(), s);
            return m;
        }

        /// <summary>
        /// Points at the local FTP server with the user from Internet; the password goes in through
        /// setServerPassword with the Settings, and the site-file test reads it back through
        /// getServerPassword with the same Settings.
        /// </summary>
        static ServerClass ftp(Settings s, string folder)
        {
            ServerClass server = new ServerClass();
            server.server = "127.0.0.1:" + Internet.FtpPort;
            server.serverUser = Internet.FtpUser;
            server.setServerPassword(Internet.FtpPassword, s);
            server.fileFolderPath = folder;
            return server;
        }

        /// <summary>
        /// A site that the account lacks is put in the manager first, so the update must drop it;
        /// the second update must keep the same SiteClass object for Org, so state held on that
        /// object survives a relist.
        /// </summary>
        [Fact]
        public void ListingSitesKeepsKnownSitesDropsGoneOnesAndReadsVerification()
        {
            Settings s = Internet.signedIn();
            SitesManager m = new SitesManager();
            m.addSiteClassObject(new SiteClass("http://gone.example/", null, false, SiteClass.VerificationMethodStruct.html, SiteClass.VerificationMethodStruct.metatag, s));
            m.updateOrAddSitesInList(requestManager.getWebmasterToolsRequest(s).GetSites(), s);
            Assert.False(m.siteExistsInList("http://gone.example/"));
            Assert.False(m[Com].isVerified);
            Assert.True(m[Com].canUseHtmlVerificationMethod && m[Com].canUseMetaTagVerificationMethod);
            Assert.True(m[Org].isVerified);
            SiteClass org = m[Org];
            m.updateOrAddSitesInList(requestManager.getWebmasterToolsRequest(s).GetSites(), s);
            Assert.Same(org, m[Org]);
        }

        /// <summary>
        /// The bare host is expanded by getFullSiteTitle and then followed to where it redirects,
        /// which must be Net; the finally block deletes Net through a fresh manager, whichever
        /// assert fails.
        /// </summary>
        [Fact]
        public void AddingASiteFollowsItsRedirectAndRefusesADuplicate()
        {
            Settings s = Internet.signedIn();
            try
            {
                // As FormAddSites' worker: the typed bare host redirects to www.
                string after = requestManager.siteRedirectedTo(SiteClass.getFullSiteTitle("example.net"), s);
                Assert.Equal(Net, after);
                WebmasterToolsRequest wt = requestManager.getWebmasterToolsRequest(s);
                SiteClass site = new SiteClass(wt.AddSite(new Sites(after, "text/plain")), s);
                Assert.Equal(Net, site.siteTitle);
                Assert.False(site.isVerified);
                Assert.True(site.canUseHtmlVerificationMethod);
                Assert.True(sites(s).siteExistsInList(Net));
                // Adding the same title a second time is refused by the service with a
                // WebException.
                Assert.Throws<WebException>(() => wt.AddSite(new Sites(after, "text/plain")));
            }
            finally { new SitesManager().deleteSite(s, Net); }
        }

        // J07: a title emptied in the Add Sites grid is "No title!", and ADD skips it instead of sending it.
        [Fact]
        public void AddSitesWindowSkipsABlankTitle()
        {
            // The window gets the account's current sites before it is shown, and the test checks
            // at the end that exactly those two are still there.
            Settings s = Internet.signedIn();
            using (FormAddSites window = new FormAddSites(s))
            {
                window.sitesList = sites(s).Sites;
                window.Show();
                DataGridView grid = UI.field<DataGridView>(window, "dataGridViewNewSites");
                int row = grid.Rows.Add();
                grid.Rows[row].Cells["ColumnTitle"].Value = " ";
                // Setting Value from code does not end an edit, so the handler that writes the
                // row's message is called by hand with the title column's index and the row.
                UI.call(window, "dataGridViewNewSites_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["ColumnTitle"].Index, row));
                Assert.Equal("No title!", grid.Rows[row].Cells["ColumnMessage"].Value);
                Button add = UI.field<Button>(window, "buttonAddSites");
                // The click starts the run; the button reads ADD again once the run has ended, so
                // the wait below is how the test knows the worker is done.
                add.PerformClick();
                Assert.True(UI.waitFor(() => add.Text == "ADD"));
                Assert.Equal("No title! Skip", grid.Rows[row].Cells["ColumnMessage"].Value);
                // Exactly Com and Org, in that order, proves nothing was sent for the blank row.
                Assert.Equal(new[] { Com, Org }, sites(s).Sites.Select(x => x.siteTitle).ToArray());
            }
        }

        // J07: STOP ends the run before the next row: the row on its way is added, the rows after it stay queued.
        [Fact]
        public void AddSitesWindowStopLeavesTheQueuedRows()
        {
            Settings s = Internet.signedIn();
            // The pause between requests widens the gap between the first row's redirect check and
            // its add, so the second click lands inside that gap.
            s.sleepBetweenRequests = 1000;
            try
            {
                using (FormAddSites window = new FormAddSites(s))
                {
                    window.sitesList = sites(s).Sites;
                    window.Show();
                    DataGridView grid = UI.field<DataGridView>(window, "dataGridViewNewSites");
                    // Each title is typed and its edit ended as a user would, so both rows are
                    // queued before ADD.
                    foreach (string title in new[] { "example.net", "other.example" })
                    {
                        int row = grid.Rows.Add();
                        grid.Rows[row].Cells["ColumnTitle"].Value = title;
                        UI.call(window, "dataGridViewNewSites_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["ColumnTitle"].Index, row));
                    }
                    Button add = UI.field<Button>(window, "buttonAddSites");
                    add.PerformClick();
                    // The first row's redirect is shown just before the worker's sleep ahead of its add.
                    Assert.True(UI.waitFor(() => (string)grid.Rows[0].Cells["ColumnMessage"].Value == "Redirected!"));
                    // The same button acts as STOP while a run is going.
                    add.PerformClick();
                    Assert.True(UI.waitFor(() => add.Text == "ADD"));
                    // Net is present because the row already on its way was still added after
                    // STOP.
                    Assert.Equal(new[] { Com, Org, Net }, sites(s).Sites.Select(x => x.siteTitle).ToArray());
                    // The second row never started, so its message cell keeps the value the edit
                    // handler left and does not read Done!.
                    Assert.Equal(new object[] { "Done!", "" }, new[] { grid.Rows[0].Cells["ColumnMessage"].Value, grid.Rows[1].Cells["ColumnMessage"].Value });
                }
            }
            finally { new SitesManager().deleteSite(s, Net); new SitesManager().deleteSite(s, "http://other.example/"); }
        }

        // J08: the Remove Sites window deletes the ticked site and closes; opened again, REMOVE with nothing ticked
        // sends nothing and leaves it open.
        [Fact]
        public void RemoveSitesWindowSendsOnlyTheTickedSites()
        {
            Settings s = Internet.signedIn();
            // Net is added straight through the request class, so the window lists three sites and
            // Com and Org stay untouched.
            requestManager.getWebmasterToolsRequest(s).AddSite(new Sites(Net, "text/plain"));
            FormRemoveSites window = new FormRemoveSites(s);
            int closed = 0;
            // The window is kept for the next opening, as ShowDialog keeps it.
            window.FormClosing += (o, e) => { closed++; e.Cancel = true; };
            try
            {
                window.sitesList = sites(s).Sites;
                window.Show();
                GlacialListView list = UI.field<GlacialListView>(window, "glvRemoveSites");
                Button remove = UI.field<Button>(window, "buttonRemoveSites");
                // The list is filled after the window is shown, so the test pumps the loop until
                // all three rows are there.
                Assert.True(UI.waitFor(() => list.Items.Count == 3));
                // Only the Net row is ticked, through its CheckState, as a click on its box would
                // set it.
                list.Items.Cast<GLVItem>().Single(i => i.Text == Net).CheckState = CheckState.Checked;
                remove.PerformClick();
                // The closing handler counts the close and cancels it, so the window stays usable
                // for the second pass.
                Assert.True(UI.waitFor(() => closed == 1));
                Assert.Equal(Net, window.sitesRemoved.Single().siteTitle);
                Assert.False(sites(s).siteExistsInList(Net));

                // Shown is raised only the first time a form is displayed, so the second opening
                // calls its handler by hand.
                UI.call(window, "FormRemoveSites_Shown", window, EventArgs.Empty);
                remove.PerformClick();
                // With nothing ticked the run ends at once and the button reads REMOVE again.
                Assert.True(UI.waitFor(() => remove.Text == "REMOVE"));
                // The close count stays at 1, so the window did not close, and the list now has
                // two rows since Net is gone.
                Assert.Equal(new object[] { 1, 2 }, new object[] { closed, list.Items.Count });
            }
            finally { window.Dispose(); new SitesManager().deleteSite(s, Net); }
        }

        // A proxy in front of the stand-in's that can hold the answers back, so a request is still on its way while the
        // test acts; counts the bytes sent on while answers are held.
        sealed class HoldingProxy : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which the constructor reads back after
            /// Start.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Starts set, so traffic flows both ways until hold() resets it.
            /// </summary>
            readonly ManualResetEvent open = new ManualResetEvent(true);
            /// <summary>
            /// sentWhileHeld is added to from pump threads with Interlocked and read by the test's
            /// waitFor loop.
            /// </summary>
            public int Port, sentWhileHeld;

            public HoldingProxy()
            {
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                // Each accepted client gets its own new connection to the configured proxy port
                // and one pump for each direction; listener.Stop in Dispose makes AcceptTcpClient
                // throw, which ends the loop quietly.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            TcpClient client = listener.AcceptTcpClient(), server = new TcpClient("127.0.0.1", int.Parse(Internet.ProxyPort));
                            pump(client.GetStream(), server.GetStream(), false);
                            pump(server.GetStream(), client.GetStream(), true);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Copies one direction until the sender closes or a read fails, then closes the far
            /// side so the peer sees the end; for example, with the proxy held, a 300-byte request
            /// passes on at once and raises sentWhileHeld by 300, while the answer's bytes wait.
            /// </summary>
            void pump(NetworkStream from, NetworkStream to, bool answers)
            {
                new Thread(() =>
                {
                    byte[] buffer = new byte[65536];
                    int n;
                    try
                    {
                        while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            // The wait comes after the read, so an answer already read stays in
                            // the buffer until release and is then written whole.
                            if (answers) open.WaitOne();
                            else if (!open.WaitOne(0)) Interlocked.Add(ref sentWhileHeld, n);
                            to.Write(buffer, 0, n);
                        }
                    }
                    catch (Exception) { }
                    to.Close();
                }) { IsBackground = true }.Start();
            }

            public void hold() { open.Reset(); }
            public void release() { open.Set(); }
            /// <summary>
            /// The event is set before the listener stops, so a pump waiting on a held answer is
            /// freed; connections already open are not closed here.
            /// </summary>
            public void Dispose() { open.Set(); listener.Stop(); }
        }

        // J08: STOP while a delete is on its way lets it finish: the site the service removed is reported Done and
        // leaves the list.
        [Fact]
        public void RemoveSitesStopLetsTheDeleteOnItsWayFinish()
        {
            Settings s = Internet.signedIn();
            requestManager.getWebmasterToolsRequest(s).AddSite(new Sites(Net, "text/plain"));
            FormRemoveSites window = new FormRemoveSites(s);
            // Closing is cancelled, so the window and its list can still be read after the run.
            window.FormClosing += (o, e) => e.Cancel = true;
            HoldingProxy proxy = new HoldingProxy();
            try
            {
                window.sitesList = sites(s).Sites;
                // Requests now go through HoldingProxy; setProxy applies the changed port.
                s.proxyPort = proxy.Port.ToString();
                s.setProxy();
                // Opens the connection through the holding proxy, which the delete then reuses.
                sites(s);
                window.Show();
                GlacialListView list = UI.field<GlacialListView>(window, "glvRemoveSites");
                Button remove = UI.field<Button>(window, "buttonRemoveSites");
                Assert.True(UI.waitFor(() => list.Items.Count == 3));
                GLVItem net = list.Items.Cast<GLVItem>().Single(i => i.Text == Net);
                net.CheckState = CheckState.Checked;
                // Holding before the click means the delete's answer cannot reach the worker until
                // release.
                proxy.hold();
                remove.PerformClick();
                // A count above zero shows that the delete request itself has already passed the
                // proxy while answers were held.
                Assert.True(UI.waitFor(() => proxy.sentWhileHeld > 0));
                // One more second of pumping with a condition that never holds gives the worker
                // time to be waiting inside the request before STOP.
                UI.waitFor(() => false, 1);
                // STOP is pressed while the answer is held, and only then released, so the stop
                // arrives mid-request.
                remove.PerformClick();
                proxy.release();
                Assert.True(UI.waitFor(() => remove.Text == "REMOVE"));
                // The delete that was on its way is still reported, and Net leaves both sitesList
                // and the shown list.
                Assert.Equal(Net, window.sitesRemoved.Single().siteTitle);
                Assert.DoesNotContain(Net, window.sitesList.Select(x => x.siteTitle));
                Assert.Equal(2, list.Items.Count);
            }
            finally
            {
                // The proxy is disposed and the port restored before the cleanup delete, so that
                // delete goes through the usual proxy.
                proxy.Dispose();
                s.proxyPort = Internet.ProxyPort;
                s.setProxy();
                window.Dispose();
                new SitesManager().deleteSite(s, Net);
            }
        }

        [Fact]
        public void RemovingASiteTakesItOffTheAccount()
        {
            Settings s = Internet.signedIn();
            WebmasterToolsRequest wt = requestManager.getWebmasterToolsRequest(s);
            wt.AddSite(new Sites(Net, "text/plain"));
            try
            {
                // As FormRemoveSites' worker, from the row's full title.
                Uri site = new Uri(SitesFeed + HttpUtility.UrlEncode(HttpUtility.UrlEncode(SiteClass.getFullSiteTitle(Net))));
                wt.Delete(site, null);
                Assert.False(sites(s).siteExistsInList(Net));
                Assert.True(sites(s).siteExistsInList(Com));
                // A second delete of the same site fails with a WebException, since the site is no
                // longer in the account.
                Assert.Throws<WebException>(() => wt.Delete(site, null));
            }
            finally { new SitesManager().deleteSite(s, Net); }
        }

        [Fact]
        public void VerifyingByHtmlFileUploadsTheTokenFileAndTheSiteReadsVerified()
        {
            Settings s = Internet.signedIn();
            SiteClass site = new SiteClass(requestManager.getWebmasterToolsRequest(s).AddSite(new Sites(Net, "text/plain")), s);
            try
            {
                Assert.False(site.isVerified);
                // The token file goes into Net's folder on the local FTP server.
                site.site_FTPserver = ftp(s, "/www.example.net");
                site.verify_html(s, true);
                Assert.True(site.isVerified);
                // A fresh listing from the service also reads Net as verified, not only the object
                // that ran the verification.
                Assert.True(sites(s)[Net].isVerified);
                // The flag is cleared by hand so testIfVerified must set it again from the
                // service's answer.
                site.isVerified = false;
                site.testIfVerified(s);
                Assert.True(site.isVerified);
            }
            finally
            {
                new SitesManager().deleteSite(s, Net);
                // site_htmlVMS.value is used as the uploaded file's name in Net's folder, so the
                // token file is removed with the site.
                Internet.ftpDelete("/www.example.net/" + site.site_htmlVMS.value);
            }
        }

        [Fact]
        public void MessagesAreAnnouncedMatchedToTheirSiteReadAndDeleted()
        {
            Settings s = Internet.signedIn();
            SitesManager m = sites(s);
            MessagesClass messages = m.messages;
            // The first refresh runs before the handler is attached, so messages already there
            // count as known and the handler sees only what the failed verification adds.
            messages.refreshSitesMessages(s, m.Sites);
            List<MessagesClass.MessageStruct> announced = null;
            messages.newMessages += l => announced = l;
            // A meta tag verification of a site without the tag fails, and the service leaves a message.
            m[Com].verify_metaTag(s, false);
            Assert.False(m[Com].isVerified);
            messages.refreshSitesMessages(s, m.Sites);
            // Exactly one new message is announced, and it is matched to Com by siteTitle.
            MessagesClass.MessageStruct msg = Assert.Single(announced);
            Assert.Contains("Verification failed", msg.subject);
            Assert.Equal(Com, msg.siteTitle);
            Assert.False(msg.read);
            Assert.Contains(messages.getSiteMessages(Com), x => x.id == msg.id);

            messages.readMessage(msg);
            // Reading marks the message read locally, and the refresh after it keeps that flag
            // instead of resetting it.
            Assert.True(messages[msg.id].read);
            messages.refreshSitesMessages(s, m.Sites);
            Assert.True(messages[msg.id].read);
            // After the delete the lookup by id no longer finds the message, and a refresh does
            // not bring it back.
            Assert.True(messages.deleteMessage(s, messages[msg.id]));
            Assert.Equal("", messages[msg.id].id);
            messages.refreshSitesMessages(s, m.Sites);
            Assert.Equal("", messages[msg.id].id);
        }

        [Fact]
        public void SubmittingAnUploadedSitemapListsItWithItsCounts()
        {
            Settings s = Internet.signedIn();
            SiteClass site = sites(s)[Org];
            ServerClass server = ftp(s, "/www.example.org");
            string url = Org + "wm-test-sitemap.xml";
            try
            {
                // The uploaded sitemap lists two URLs, which the counts below reflect.
                Assert.True(server.uploadXmlFile(s, server.fileFolderPath + "/wm-test-sitemap.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n"
                    + "<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\"><url><loc>" + Org + "</loc></url><url><loc>" + Org + "events.html</loc></url></urlset>", true).isGood);
                Assert.True(site.addSitemap(s, url));
                // Adding a sitemap marks the sitemaps data stale until the next refresh.
                Assert.False(site.site_sitemaps.isUpdated);
                site.refreshSiteSitemaps(s);
                Assert.True(site.site_sitemaps.isUpdated);
                SitemapsClass.SitemapStruct row = Assert.Single(site.site_sitemaps.sitemaps, x => x.name == url);
                // Two URLs in the file give two submitted and two indexed, with no issues.
                Assert.Equal("2", row.submitted);
                Assert.Equal("2", row.indexed);
                Assert.Equal("Web", row.items);
                Assert.Equal("0", row.issues);
                Assert.Equal("Yes", row.submittedByMe);
            }
            finally
            {
                // The sitemap is removed from the site and its file from the FTP folder, whether
                // or not the asserts passed.
                site.deleteSitemap(s, url);
                Internet.ftpDelete("/www.example.org/wm-test-sitemap.xml");
            }
        }

        [Fact]
        public void DeletingASitemapTakesItOffTheListAndFailsForAnAbsentOne()
        {
            Settings s = Internet.signedIn();
            SiteClass site = sites(s)[Org];
            string url = Org + "wm-old-sitemap.xml";
            Assert.True(site.addSitemap(s, url));
            site.refreshSiteSitemaps(s);
            Assert.Contains(site.site_sitemaps.sitemaps, x => x.name == url);
            Assert.True(site.deleteSitemap(s, url));
            // Deleting also marks the data stale, so the refresh after it is needed to see the
            // change.
            Assert.False(site.site_sitemaps.isUpdated);
            site.refreshSiteSitemaps(s);
            Assert.DoesNotContain(site.site_sitemaps.sitemaps, x => x.name == url);
            // Deleting a sitemap the site no longer has returns false.
            Assert.False(site.deleteSitemap(s, url));
        }

        [Fact]
        public void SearchQueriesCoverTheChosenDateRange()
        {
            Settings s = Internet.signedIn();
            SiteClass site = sites(s)[Org];
            // The search history has one Google search shown with the site 28 days ago: "garden club", clicked.
            DateTime from = DateTime.Now.AddDays(-29).Date, to = DateTime.Now.AddDays(-27).Date;
            // The range is chosen by replacing the tab's object with one built for it; the refresh
            // keeps that range in currentFrom and currentTo.
            site.site_searchQueries = new SearchQueriesClass(from, to);
            site.refreshSiteSearchQueries(s);
            Assert.Equal(from, site.site_searchQueries.currentFrom);
            Assert.Equal(to, site.site_searchQueries.currentTo);
            SearchQueriesClass.SerachQueriesStruct q = Assert.Single(site.site_searchQueries.serachQueries);
            Assert.Equal("garden club", q.query);
            Assert.Equal("1", q.impressions);
            Assert.Equal("1", q.clicks);
            // Counts and the average position come back as strings.
            Assert.Equal("1.0", q.avgPosition);
        }

        [Fact]
        public void LinksListTheDomainsLinkingToTheSite()
        {
            Settings s = Internet.signedIn();
            SiteClass site = sites(s)[Org];
            site.refreshSiteLinks(s);
            // The domains are sorted first, so the test does not depend on the order the service
            // returns them in.
            Assert.Equal(new[] { "www.example.com", "www.example.net" }, site.site_links.links.Select(l => l.domain).OrderBy(d => d));
            Assert.All(site.site_links.links, l => Assert.Equal("1", l.links));
        }

        [Fact]
        public void KeywordsComeWithTheirVariantsAndTheLargestOccurrence()
        {
            Settings s = Internet.signedIn();
            SiteClass site = sites(s)[Org];
            site.refreshSiteKeywords(s);
            KeywordsClass k = site.site_keywords;
            // maxOccurrence must equal the largest occurrence in the list.
            Assert.Equal(k.keywords.Max(x => x.occurrence), k.maxOccurrence);
            Assert.Equal("club", k.keywords.First(x => x.occurrence == k.maxOccurrence).word);
            // The first keyword is expected to have the largest count, so its significance against
            // maxOccurrence reads 100.
            Assert.Equal("100", k.keywords[0].getSignificance(k.maxOccurrence));
            // Variants are one comma-separated string that includes the word itself.
            Assert.Equal("widget, widgets", k.keywords.Single(x => x.word == "widgets").variants);
        }

        [Fact]
        public void CrawlErrorsHoldTheSitesBrokenLinks()
        {
            Settings s = Internet.signedIn();
            SiteClass site = sites(s)[Org];
            site.refreshSiteCrawlErrors(s);
            // links.html links to a newsletter page the site does not have.
            CrawlErrorsClass.CrawlErrorsStruct e = Assert.Single(site.site_crawlErrors.crawlErrors, x => x.url == Org + "newsletter/2009-spring.html");
            // The error detail starts with the HTTP status code.
            Assert.StartsWith("404", e.detail);
        }

        [Fact]
        public void TheProtocolChecksPassForAVerifiedSite()
        {
            Internet.settings();
            string u = Internet.User, p = Internet.Password;
            // The Test methods take the user and password and sign in on their own, so they need
            // no signed-in Settings; Com must fail the verified check.
            Assert.True(Test.testIfSiteIsVerified(Org, u, p));
            Assert.False(Test.testIfSiteIsVerified(Com, u, p));
            Assert.True(Test.testGetMessages(u, p));
            Assert.True(Test.testGetSitemaps(Org, u, p));
            Assert.True(Test.testAddDeleteSitemap(Org, Org + "wm-check-sitemap.xml", u, p));
            // Dates go in as yyyyMMdd strings, here from 38 days back to 3 days back.
            Assert.True(Test.testGetSearchQueries(Org, DateTime.Now.AddDays(-38).ToString("yyyyMMdd"), DateTime.Now.AddDays(-3).ToString("yyyyMMdd"), u, p));
            Assert.True(Test.testGetLinks(Org, u, p));
            Assert.True(Test.testGetKeywords(Org, u, p));
            Assert.True(Test.testGetCrawlErrors(Org, u, p));
        }

        [Fact]
        public void TheSiteFileKeepsFtpServerRankWatchedKeywordsAndMonitoring()
        {
            // Only Settings and a user name are set; nothing here talks to the service, since the
            // test works on the local site file.
            Settings s = Internet.settings();
            s.user = Internet.User;
            SiteClass site = new SiteClass(Net, null, false, SiteClass.VerificationMethodStruct.html, SiteClass.VerificationMethodStruct.metatag, s);
            try
            {
                site.site_FTPserver = ftp(s, "/www.example.net");
                // The rank, its increase flag and hasRank are read back in the asserts below.
                site.site_googlePRRank = new SiteClass.SiteRank(4, 1, true, SiteClass.SiteRank.RankTypes.GooglePageRank, true, false);
                KeywordsWatcherClass.WKeywordClass kw = new KeywordsWatcherClass.WKeywordClass("watering widget");
                kw.GooglePosition = 3; kw.maxGoogleSearched = 100; kw.GoogleDate = "01.02.2024 10:11:12";
                // Bing's position is 0, while Yahoo's is never set and reads back below as
                // erasePositionValue.
                kw.BingPosition = 0; kw.maxBingSearched = 50; kw.BingDate = "02.02.2024 09:00:00";
                site.site_watchedKeywords.watchedKeywords.Add(kw);
                SiteMonitor mon = site.site_monitor;
                // Refresh every 5 hours; the rate and the unit are read back separately.
                mon.useRefresh = true; mon.refresh = new Settings.refresh(5, Settings.refresh.RefreshEvery.hours);
                mon.useTestContent = true; mon.textForTestContent = "Example Net";
                mon.status = SiteMonitor.Status.BadContent; mon.responseTime = 0.25f; mon.statusAt = "03.02.2024 11:12";
                // The en-GB culture fixes the time separator, so the format gives the same text on
                // any machine.
                string recent = DateTime.Now.AddDays(-1).ToString("dd.MM.yyyy HH:mm", new System.Globalization.CultureInfo("en-GB"));
                string old = DateTime.Now.AddDays(-30).ToString("dd.MM.yyyy HH:mm", new System.Globalization.CultureInfo("en-GB"));
                // Two history entries fall on each side of the cut-off applied on writing: one 30
                // days back, one 1 day back.
                mon.history.Add(new SiteMonitor.historyItem { status = SiteMonitor.Status.Error, statusAt = old, responseTime = 1, responseMessage = "old" });
                mon.history.Add(new SiteMonitor.historyItem { status = SiteMonitor.Status.Good, statusAt = recent, responseTime = 0.5f, responseMessage = "Response Code: OK" });
                Assert.True(site.writeSiteInfo(s));
                // The FTP password must not appear in the written file as typed.
                Assert.DoesNotContain(Internet.FtpPassword, File.ReadAllText(site.site_localInfoPath));

                // A second object for the same title gets its values from the file written above,
                // as the asserts that follow show.
                SiteClass read = new SiteClass(Net, null, false, SiteClass.VerificationMethodStruct.html, SiteClass.VerificationMethodStruct.metatag, s);
                Assert.Equal("127.0.0.1:" + Internet.FtpPort, read.site_FTPserver.server);
                Assert.Equal("/www.example.net", read.site_FTPserver.fileFolderPath);
                Assert.Equal(Internet.FtpUser, read.site_FTPserver.serverUser);
                Assert.Equal(Internet.FtpPassword, read.site_FTPserver.getServerPassword(s));
                Assert.True(read.site_googlePRRank.hasRank);
                Assert.Equal(4, read.site_googlePRRank.rank);
                Assert.True(read.site_googlePRRank.increase);
                KeywordsWatcherClass.WKeywordClass rkw = Assert.Single(read.site_watchedKeywords.watchedKeywords);
                Assert.Equal("watering widget", rkw.keyword);
                Assert.Equal(3, rkw.GooglePosition);
                Assert.Equal(100, rkw.maxGoogleSearched);
                Assert.Equal("01.02.2024 10:11:12", rkw.GoogleDate);
                Assert.Equal(0, rkw.BingPosition);
                Assert.Equal(50, rkw.maxBingSearched);
                // A position never set is written and read back as erasePositionValue.
                Assert.Equal((int)KeywordsWatcherClass.positionValues.erasePositionValue, rkw.YahooPosition);
                SiteMonitor rm = read.site_monitor;
                Assert.True(rm.useRefresh);
                Assert.Equal(5, rm.refresh.refreshRate);
                Assert.Equal(Settings.refresh.RefreshEvery.hours, rm.refresh.refreshEvery);
                Assert.True(rm.useTestContent);
                Assert.Equal("Example Net", rm.textForTestContent);
                Assert.Equal(SiteMonitor.Status.BadContent, rm.status);
                Assert.Equal(0.25f, rm.responseTime);
                Assert.Equal("03.02.2024 11:12", rm.statusAt);
                // History older than eraseHistoryOlder (7 days) is dropped when the file is written.
                SiteMonitor.historyItem h = Assert.Single(rm.history);
                Assert.Equal(recent, h.statusAt);
                Assert.Equal(SiteMonitor.Status.Good, h.status);
                Assert.Equal("Response Code: OK", h.responseMessage);
            }
            finally { File.Delete(site.site_localInfoPath); }
        }

        // Sites whose titles start with https each keep their own site file, named after the host.
        [Fact]
        public void HttpsSitesKeepSiteFilesOfTheirOwn()
        {
            Settings s = Internet.settings();
            s.user = Internet.User;
            string[] titles = { "https://secure.example.net/", "https://shop.example.net/" };
            // Two sites on one domain, both https, differ only in the host.
            SiteClass[] written = titles.Select(t => new SiteClass(t, null, false, SiteClass.VerificationMethodStruct.html, SiteClass.VerificationMethodStruct.metatag, s)).ToArray();
            try
            {
                for (int i = 0; i < titles.Length; i++)
                {
                    written[i].site_FTPserver = ftp(s, "/folder" + i);
                    // Each site gets its own folder, so reading back can tell the two files apart.
                    Assert.True(written[i].writeSiteInfo(s));
                }
                // Reading each title back gives its own folder, so neither file overwrote the
                // other.
                Assert.Equal(new[] { "/folder0", "/folder1" }, titles.Select(t => new SiteClass(t, null, false, SiteClass.VerificationMethodStruct.html,
                    SiteClass.VerificationMethodStruct.metatag, s).site_FTPserver.fileFolderPath).ToArray());
                // The file name is the host plus .xml, with the scheme and slashes dropped.
                Assert.EndsWith("\\secure.example.net.xml", written[0].site_localInfoPath);
            }
            finally { foreach (SiteClass w in written) File.Delete(w.site_localInfoPath); }
        }

        [Fact]
        public void AWrongPasswordIsRefusedAtSignIn()
        {
            Settings s = Internet.settings();
            // Connect's request.
            HttpWebRequest rq = Internet.signIn(s, Internet.User, "not-the-password");
            WebException ex = Assert.Throws<WebException>(() => rq.GetResponse());
            // A wrong password is answered with 403 Forbidden at sign-in.
            Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)ex.Response).StatusCode);
            // The error's response is closed so its connection is not left open.
            ex.Response.Close();
            Exception check = Assert.ThrowsAny<Exception>(() => Test.testGetMessages(Internet.User, "not-the-password"));
            // The protocol check fails at the login-token step with that exact message.
            Assert.Equal("GetLoginToken Exception", check.Message);
        }

        [Fact]
        public void AnUnverifiedSiteReadsUnverifiedAndGetsNoData()
        {
            Settings s = Internet.signedIn();
            SiteClass site = sites(s)[Com];
            Assert.False(site.isVerified);
            // Asking the service again keeps the site unverified.
            site.testIfVerified(s);
            Assert.False(site.isVerified);
            // Even with a stale verified flag the service refuses the data, and the tabs keep what they had.
            site.isVerified = true;
            LinksClass links = site.site_links;
            KeywordsClass keywords = site.site_keywords;
            CrawlErrorsClass errors = site.site_crawlErrors;
            SearchQueriesClass queries = site.site_searchQueries;
            site.refreshSiteLinks(s);
            site.refreshSiteKeywords(s);
            site.refreshSiteCrawlErrors(s);
            site.refreshSiteSearchQueries(s);
            // Each tab still holds the same object, so a refused refresh replaces nothing.
            Assert.Same(links, site.site_links);
            Assert.Same(keywords, site.site_keywords);
            Assert.Same(errors, site.site_crawlErrors);
            Assert.Same(queries, site.site_searchQueries);
        }

        [Fact]
        public void NoSecurityTokenInTheSitemapsAnswerFailsTheSitemapsRead()
        {
            Settings s = Internet.signedIn();
            // The sitemaps RPC answers an unverified site with an exception instead of the download link.
            Assert.Equal("No Security Token found!", Assert.ThrowsAny<Exception>(() => Test.testGetSitemaps(Com, Internet.User, Internet.Password)).Message);
            // The check in Test and the program's own sitemaps read fail with the same message.
            Assert.Equal("No Security Token found!", Assert.ThrowsAny<Exception>(() => requestManager.getSitemapsUsingCSVLink(s, Com)).Message);
            SiteClass site = sites(s)[Com];
            site.isVerified = true;
            SitemapsClass before = site.site_sitemaps;
            // The flag is cleared first, so the assert at the end shows the failed refresh did not
            // set it.
            before.isUpdated = false;
            site.refreshSiteSitemaps(s);
            Assert.Same(before, site.site_sitemaps);
            Assert.False(site.site_sitemaps.isUpdated);
        }

        [Fact]
        public void StoppingARefreshEndsItsRequestAndTheNextRefreshWorks()
        {
            Settings s = Internet.signedIn();
            SiteClass site = sites(s)[Org];
            // A proxy that takes connections and never answers keeps each request running until it is stopped.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            List<Socket> held = new List<Socket>();
            // Accepted sockets are kept in held so the connections stay open without an answer;
            // stopping the listener makes AcceptSocket throw, which ends the thread.
            Thread accept = new Thread(() => { try { while (true) held.Add(silent.AcceptSocket()); } catch (SocketException) { } });
            accept.IsBackground = true;
            accept.Start();
            // Each entry pairs a tab's refresh with its stop method and a getter for the tab's
            // current object.
            var kinds = new List<Tuple<Action, Action, Func<object>>>
            {
                Tuple.Create<Action, Action, Func<object>>(() => site.refreshSiteSitemaps(s), site.stopRefreshSitemaps, () => site.site_sitemaps),
                Tuple.Create<Action, Action, Func<object>>(() => site.refreshSiteSearchQueries(s), site.stopRefreshSearchQueries, () => site.site_searchQueries),
                Tuple.Create<Action, Action, Func<object>>(() => site.refreshSiteLinks(s), site.stopRefreshLinks, () => site.site_links),
                Tuple.Create<Action, Action, Func<object>>(() => site.refreshSiteKeywords(s), site.stopRefreshKeywords, () => site.site_keywords),
                Tuple.Create<Action, Action, Func<object>>(() => site.refreshSiteCrawlErrors(s), site.stopRefreshCrawlErrors, () => site.site_crawlErrors),
            };
            try
            {
                foreach (var kind in kinds)
                {
                    // Each kind starts on the silent listener, so its refresh hangs on the
                    // request.
                    s.proxyPort = ((IPEndPoint)silent.LocalEndpoint).Port.ToString();
                    s.setProxy();
                    object before = kind.Item3();
                    Thread refresh = new Thread(() => kind.Item1());
                    refresh.Start();
                    // After 700 ms the refresh thread must still be running, which shows it is
                    // stuck in the request and not finished.
                    Thread.Sleep(700);
                    Assert.True(refresh.IsAlive);
                    kind.Item2();
                    // The stop must end the request within 5000 ms, and the tab's object must stay
                    // the one that was there before.
                    Assert.True(refresh.Join(5000), "the stopped request still runs");
                    Assert.Same(before, kind.Item3());

                    // With the real proxy restored, a refresh run on the test's thread must
                    // replace the tab's object, so the earlier stop leaves nothing that blocks the
                    // next refresh.
                    s.proxyPort = Internet.ProxyPort;
                    s.setProxy();
                    kind.Item1();
                    Assert.NotSame(before, kind.Item3());
                }
            }
            finally
            {
                s.proxyPort = Internet.ProxyPort;
                s.setProxy();
                silent.Stop();
                // A copy of the list is closed, since the accept thread adds to held.
                foreach (Socket c in held.ToArray())
                    c.Close();
            }
        }
    }
}
