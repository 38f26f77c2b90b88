using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;
using Xunit;

namespace WebM.Tests
{
    // The Webmaster Tools, Sitemap Generator, Site Monitoring and Settings jobs run through FormWebM's own
    // handlers and workers, signed in through its Connect window against the "internet" stand-in.
    [Collection("Settings.ini")]
    public class SitemapMonitoringFormTests : IDisposable
    {
        const string Org = "http://www.example.org/";
        static string ini { get { return Path.Combine(Application.StartupPath, "Settings.ini"); } }
        static string siteFile { get { return Path.Combine(Application.StartupPath, Internet.User, "Sites", "www.example.org.xml"); } }
        readonly FormWebM form;
        readonly Settings app;
        readonly Timer watchdog = new Timer();

        // Settings.ini holds the proxy keys and the default user, so the form's start (Shown -> Connect) signs in
        // and lists the account's sites. The program runs in demo mode, where only userSites[0] may use the
        // restricted jobs: the verified site is put first so the generator's sitemap can also be submitted.
        public SitemapMonitoringFormTests()
        {
            ServicePointManager.DefaultConnectionLimit = 1000;
            File.Delete(ini);
            Settings s = new Settings();
            s.user = Internet.User;
            s.setPassword(Internet.Password);
            s.saveDefaultUser = true;
            s.writeConfigurationFile();
            Settings.WriteString(ini, "Settings", "Use Manual Proxy", "1");
            Settings.WriteString(ini, "Settings", "Proxy Host", "127.0.0.1");
            Settings.WriteString(ini, "Settings", "Proxy Port", Internet.ProxyPort);
            Settings.WriteString(ini, "Settings", "Check for updates at Startup", "0");
            File.Delete(siteFile);

            // A modal window a test does not close within 40 s is closed, so a fault fails the test instead of hanging it.
            System.Collections.Generic.Dictionary<Form, DateTime> seen = new System.Collections.Generic.Dictionary<Form, DateTime>();
            watchdog.Interval = 1000;
            watchdog.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Visible && f.Modal && !seen.ContainsKey(f)) seen[f] = DateTime.Now;
                    else if (f.Visible && f.Modal && DateTime.Now - seen[f] > TimeSpan.FromSeconds(40)) f.Close();
            };
            watchdog.Start();
            form = new FormWebM();
            app = F<Settings>("appSettings");
            form.Show();
            Assert.True(UI.waitFor(() => FormWebM.getGLVItem(glv("glvSites"), Org) != null && idle("bw_getSites")));
            SiteClass verified = site;
            form.userSites.Sites.Remove(verified);
            form.userSites.Sites.Insert(0, verified);
        }

        public void Dispose()
        {
            form.userSites.siteMonitoringTimer.refreshTimer.Stop();
            watchdog.Stop();
            typeof(FormWebM).GetField("close", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
            form.Close();
            form.Dispose();
            File.Delete(ini);
            File.Delete(siteFile);
        }

        T F<T>(string name) { return UI.field<T>(form, name); }
        GlacialListView glv(string name) { return F<GlacialListView>(name); }
        void call(string handler) { UI.call(form, handler, form, EventArgs.Empty); }

        bool idle(string worker) { return !F<System.ComponentModel.BackgroundWorker>(worker).IsBusy; }
        SiteClass site { get { return form.userSites[Org]; } }
        string messages { get { return F<TextBox>("textBoxMessages").Text; } }

        // Selects the site in the sites list as a key press on it does, in the work area now shown.
        void select(string title)
        {
            GLVItem item = FormWebM.getGLVItem(glv("glvSites"), title);
            item.Selected = true;
            UI.call(form, "glvSites_KeyUp", glv("glvSites"), new KeyEventArgs(Keys.Down));
            Assert.True(UI.waitFor(() => idle("bw_InitializeSite") && form.currentSiteIndex == form.userSites.getSiteIndexFromList(title)));
            UI.waitFor(() => false, 1);
        }

        // Acts on the next modal window of type T from a timer on the message loop; the action returns true when
        // it is done (it may wait for the window's own work, e.g. a folder listing).
        static Timer onModal<T>(Func<T, bool> act) where T : Form
        {
            Timer t = new Timer();
            t.Interval = 100;
            bool busy = false;
            Form seen = null;
            t.Tick += delegate
            {
                if (busy) return;
                busy = true;
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f is T && f.Visible && f.Modal)
                    {
                        if (f == seen && act((T)f)) t.Stop();
                        seen = f;
                        break;
                    }
                busy = false;
            };
            t.Start();
            return t;
        }

        static string[] texts(TreeNodeCollection nodes) { return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray(); }
        // The site's folder as the stand-in serves it (its FTP root holds one folder per site).
        static string world(string path) { return Path.Combine(Application.StartupPath, "../../../../stubs/internet/state/world/www.example.org", path); }

        SiteClass saved() { return new SiteClass(site.siteTitle, site.etag, site.isVerified, site.site_htmlVMS, site.site_metatagVMS, app); }
        string get(string url)
        {
            using (WebResponse r = requestManager.createHttpWebRequest(url, app, null).GetResponse())
                return new StreamReader(r.GetResponseStream()).ReadToEnd();
        }

        // The Dashboard's FTP boxes, as the user leaves each of them.
        void ftp(string folder)
        {
            foreach (string[] box in new[] { new[] { "Server", "127.0.0.1:" + Internet.FtpPort }, new[] { "User", Internet.FtpUser },
                new[] { "Password", Internet.FtpPassword }, new[] { "FolderFile", folder } })
            {
                F<TextBox>("textBox" + box[0]).Text = box[1];
                call("textBox" + box[0] + "_Leave");
            }
        }

        // The FTP browser: lists the server's top folders and the site's folder, then hands back the site's folder.
        Timer chooseSiteFolder(Action<string[], string[]> listed)
        {
            return onModal<ServerFoldersAndFiles>(d =>
            {
                TreeView tree = UI.field<TreeView>(d, "treeViewServer");
                if (tree.Nodes.Count == 0 || tree.Nodes[0].Nodes.Count == 0) return false;
                TreeNode org = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "www.example.org");
                org.Expand();
                listed(texts(tree.Nodes[0].Nodes), texts(org.Nodes));
                tree.SelectedNode = org;
                UI.field<Button>(d, "buttonOK").PerformClick();
                return true;
            });
        }

        // J15: the FTP browser (files too) lists the stand-in server, names with a space whole, hands back the chosen
        // folder, and Save keeps it. Listed folders only, the site's folder holds no node for its files.
        [Fact]
        public void FtpSettingsAreBrowsedOnTheServerAndSavedToTheSiteFile()
        {
            select(Org);
            ftp("");
            string[] top = null, inSite = null;
            Directory.CreateDirectory(world("old pages"));
            File.WriteAllText(world("read me.txt"), "notes");
            try
            {
                Timer t = chooseSiteFolder((a, b) => { top = a; inSite = b; });
                call("buttonSelectFolderFile_Click");
                t.Stop();

                Assert.Equal(Directory.GetDirectories(world("..")).OrderBy(n => n).Select(Path.GetFileName), top);
                Assert.Equal(Directory.GetDirectories(world("")).OrderBy(n => n).Concat(Directory.GetFiles(world("")).OrderBy(n => n)).Select(Path.GetFileName), inSite);
                Assert.Equal("/www.example.org", F<TextBox>("textBoxFolderFile").Text);
                Assert.Equal("ftp://127.0.0.1:" + Internet.FtpPort + "/www.example.org", F<TextBox>("textBoxUploadTo").Text);
                call("buttonSaveFTPSettingsClick");
                ServerClass server = saved().site_FTPserver;
                Assert.Equal(new[] { "127.0.0.1:" + Internet.FtpPort, Internet.FtpUser, Internet.FtpPassword, "/www.example.org" },
                    new[] { server.server, server.serverUser, server.getServerPassword(app), server.fileFolderPath });

                TreeNode folders = server.getFolderContent(new TreeNode(), "/www.example.org", app, false, true, true);
                Assert.Equal(Directory.GetDirectories(world("")).OrderBy(n => n).Select(Path.GetFileName), texts(folders.Nodes));
                Assert.Equal("/www.example.org/old pages", folders.Nodes["old pages"].Tag);
            }
            finally
            {
                Directory.Delete(world("old pages"));
                File.Delete(world("read me.txt"));
            }
        }

        // J19: an empty or foreign URL is refused; a sitemap file is uploaded by FTP, submitted and listed.
        [Fact]
        public void NewSitemapIsValidatedUploadedAndSubmitted()
        {
            select(Org);
            TextBox url = F<TextBox>("textBoxSitemapURL");
            url.Text = "";
            call("buttonSubmitNewSitemap_Click");
            Assert.Contains("No URL provided", messages);
            url.Text = "http://example.org/uploaded-sitemap.xml";
            call("buttonSubmitNewSitemap_Click");
            Assert.Contains("Incorrect URL provided", messages);

            string local = Path.GetTempFileName();
            File.WriteAllText(local, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">"
                + "<url><loc>http://www.example.org/</loc></url><url><loc>http://www.example.org/events.html</loc></url></urlset>");
            ftp("/www.example.org");
            F<CheckBox>("checkBoxSitemapPath").Checked = true;
            F<TextBox>("textBoxSitemapPath").Text = local;
            url.Text = Org + "uploaded-sitemap.xml";
            call("buttonSubmitNewSitemap_Click");
            try
            {
                Assert.Contains("Sitemap " + Org + "uploaded-sitemap.xml was submitted", messages);
                Assert.Equal(File.ReadAllText(local), get(Org + "uploaded-sitemap.xml"));
                GLVItem row = FormWebM.getGLVItem(glv("glvSitemaps"), "ColumnSitemap", Org + "uploaded-sitemap.xml");
                Assert.Equal("2", row.SubItems[glv("glvSitemaps").Columns.GetColumnIndex("ColumnSubmitted")].Text);
            }
            finally { site.deleteSitemap(app, Org + "uploaded-sitemap.xml"); Internet.ftpDelete("/www.example.org/uploaded-sitemap.xml"); File.Delete(local); }
        }

        // Waits for the sitemaps worker's message and its completion (which repaints the list).
        void sitemapsDone(string message)
        {
            Assert.True(UI.waitFor(() => messages.Contains(message) && idle("bw_get_add_deleteSitemap") && F<System.Threading.Thread>("sitemapsBWThread") == null), messages);
        }

        // J20: a row's Resubmit button and Delete Selected run through the sitemaps worker; a selected sitemap the
        // account no longer has is reported as not deleted, and the list is refreshed from the account.
        [Fact]
        public void SubmittedSitemapsAreResubmittedAndDeleted()
        {
            string kept = Org + "resubmitted-sitemap.xml", gone = Org + "vanished-sitemap.xml";
            Assert.True(site.addSitemap(app, kept) && site.addSitemap(app, gone));
            select(Org);
            F<TabControl>("tabControlWebmasterTools").SelectedTab = F<TabPage>("tabPageSitemaps");
            GlacialListView list = glv("glvSitemaps");
            Func<string, GLVItem> row = map => FormWebM.getGLVItem(list, "ColumnSitemap", map);
            Assert.True(UI.waitFor(() => row(kept).SubItems[list.Columns.GetColumnIndex("ColumnResubmit")].Control != null));
            ((Button)row(kept).SubItems[list.Columns.GetColumnIndex("ColumnResubmit")].Control).PerformClick();
            sitemapsDone("Sitemap " + kept + " was resubmitted");

            Assert.True(site.deleteSitemap(app, gone));
            row(kept).Selected = true;
            row(gone).Selected = true;
            call("deleteSelectedSitemapsToolStripMenuItem_Click");
            sitemapsDone("Sitemap " + gone + " was not deleted");
            Assert.Contains("Sitemap " + kept + " was deleted", messages);
            Assert.Null(row(kept));
            Assert.Null(row(gone));
        }

        void openGenerator()
        {
            call("toolStripButtonSitemapGenerator_Click");
            select(Org);
        }

        void scan()
        {
            call("buttonScan_Click");
            Assert.True(UI.waitFor(() => idle("bw_scanURL") && F<Button>("buttonScan").Text == "Scan", 60));
        }

        // The links the scan finds on www.example.org, level by level from the home page (world/www.example.org).
        static readonly string[] orgLinks = { Org, Org + "events.html", Org + "members/join.html", Org + "links.html", Org + "index.html",
            Org + "newsletter/2009-spring.html" };

        // J25, J27, J28, J29: the scan finds the site's links and marks the broken one in the tree; Get All Links builds
        // the draft from them (priority from the link counts, last modified from the pages, no duplicates), the XML
        // view writes it as a sitemaps.org urlset, and Save Sitemap writes the file.
        [Fact]
        public void ScannedLinksMakeADraftShownAsXmlAndSaved()
        {
            // The user has nothing saved yet, so the user's folder does not exist.
            if (Directory.Exists(Path.Combine(Application.StartupPath, Internet.User)))
                Directory.Delete(Path.Combine(Application.StartupPath, Internet.User), true);
            openGenerator();
            scan();
            TreeNode root = F<TreeView>("tvSitemapLinks").Nodes[Org];
            int notGood = F<ImageList>("imageListWebM16").Images.IndexOfKey("notGood");
            Assert.Equal(notGood, root.Nodes["newsletter/"].Nodes["2009-spring.html"].ImageIndex);
            Assert.NotEqual(notGood, root.Nodes["members/"].Nodes["join.html"].ImageIndex);
            F<CheckBox>("checkBoxSetLastModified").Checked = true;
            F<CheckBox>("checkBoxSetChangeFrequency").Checked = true;
            F<ComboBox>("comboBoxSetChangeFrequency").Text = "weekly";
            F<CheckBox>("checkBoxSetPriority").Checked = true;
            F<ComboBox>("comboBoxSetPriority").Text = "analyze";
            F<TabControl>("tabControlSitemapGenerator").SelectedIndex = 1;
            call("buttonGetAllLinksFromScan_Click");
            call("buttonGetAllLinksFromScan_Click");
            DataGridView grid = F<DataGridView>("dgvSitemapLinks");
            DataGridViewRow[] rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
            Assert.Equal(orgLinks, rows.Select(r => r.Cells["ColumnLink"].Value).ToArray());
            Assert.Equal(new[] { "1.0", "0.3", "0.7", "0.7", "1.0", "0.0" }, rows.Select(r => r.Cells["ColumnPriority"].Value).ToArray());
            Assert.Equal(File.GetLastWriteTime(world("events.html")).ToString("yyyy-MM-dd"), rows[1].Cells["ColumnLastModified"].Value);
            Assert.Equal("", rows[5].Cells["ColumnLastModified"].Value);
            Assert.Equal("weekly", rows[5].Cells["ColumnChangeFrequency"].Value);

            call("buttonXMLView_Click");
            System.Xml.Linq.XNamespace sm = "http://www.sitemaps.org/schemas/sitemap/0.9";
            System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Load(Path.Combine(Application.StartupPath, Internet.User, "temp.xml"));
            Assert.Equal(orgLinks, xml.Root.Elements(sm + "url").Select(u => (string)u.Element(sm + "loc")).ToArray());
            Assert.Equal("0.7", (string)xml.Root.Elements(sm + "url").ElementAt(2).Element(sm + "priority"));
            Assert.False(grid.Visible);
            call("buttonTableView_Click");
            Assert.True(grid.Visible);

            string file = Path.Combine(Application.StartupPath, Internet.User, "Sitemaps", "saved-sitemap.xml");
            File.Delete(file);
            SaveFileDialog dialog = F<SaveFileDialog>("saveFileDialog1");
            Timer t = onModal<Form>(d =>
            {
                BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", own).GetValue(dialog)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", own).GetValue(dialog)).PerformClick();
                return true;
            });
            call("buttonSaveSitemap_Click");
            t.Stop();
            Assert.Equal(File.ReadAllText(Path.Combine(Application.StartupPath, Internet.User, "temp.xml")), File.ReadAllText(file));
        }

        // J25: a folder first met through a broken link turns good once a page in it is read.
        [Fact]
        public void ScannedFolderTurnsGoodWhenAPageInItIsRead()
        {
            Directory.CreateDirectory(world("drafts"));
            File.WriteAllText(world("drafts/page.html"), "<html><body>A draft.</body></html>");
            File.WriteAllText(world("drafts.html"), "<html><body><a href=\"drafts/gone.html\">gone</a> <a href=\"drafts/page.html\">page</a></body></html>");
            try
            {
                openGenerator();
                F<TextBox>("textBoxStartUrl").Text = Org + "drafts.html";
                scan();
                TreeNode drafts = F<TreeView>("tvSitemapLinks").Nodes[Org].Nodes["drafts/"];
                int notGood = F<ImageList>("imageListWebM16").Images.IndexOfKey("notGood");
                Assert.Equal(notGood, drafts.Nodes["gone.html"].ImageIndex);
                Assert.NotEqual(notGood, drafts.ImageIndex);
            }
            finally { Directory.Delete(world("drafts"), true); File.Delete(world("drafts.html")); }
        }

        // J25: a time limit in a unit the timer cannot take as it is (none chosen, or pasted past 24 days) still
        // scans; the timer of a scan that ended before its limit does not stop the next scan.
        [Fact]
        public void ScanTimeLimitHoldsForItsOwnScanOnly()
        {
            openGenerator();
            ComboBox unit = F<ComboBox>("comboBoxMaxTime");
            TextBox time = F<TextBox>("textBoxMaxTime");
            GlacialListView list = glv("glvSitemapLinks");
            unit.SelectedIndex = -1;
            time.Text = "5";
            scan();
            Assert.Equal(orgLinks.Length, list.Items.Count);
            unit.Text = "days";
            time.Text = "30";
            scan();
            Assert.Equal(orgLinks.Length, list.Items.Count);
            DateTime[] limit = F<ToolStripProgressBar>("tspbScanTime").Tag as DateTime[];
            Assert.Equal(TimeSpan.FromDays(30), limit[1] - limit[0]);

            unit.Text = "seconds";
            time.Text = "1";
            call("buttonScan_Click");
            call("buttonScan_Click");
            Assert.True(UI.waitFor(() => idle("bw_scanURL") && F<Button>("buttonScan").Text == "Scan", 60));
            time.Text = "";
            app.sleepBetweenRequests = 500;
            scan();
            Assert.Equal(orgLinks.Length, list.Items.Count);
        }

        // J30, J31: the draft is uploaded by FTP under the name asked for (into a folder chosen in the folders-only
        // browser) and the site serves it, a link's "&" written once as "&amp;"; Submit Sitemap uploads it under the
        // URL's name and submits it.
        [Fact]
        public void GeneratedSitemapIsUploadedByFtpAndSubmitted()
        {
            openGenerator();
            ftp("/");
            DataGridView grid = F<DataGridView>("dgvSitemapLinks");
            // A row whose link was cleared keeps its other cells; it has no url in the sitemap.
            grid.Rows[grid.Rows.Add()].Cells["ColumnLastModified"].Value = "2009-05-01";
            foreach (string link in new[] { Org, Org + "links.html?a=1&b=2" })
                grid.Rows[grid.Rows.Add()].Cells["ColumnLink"].Value = link;
            string[] inSite = null;
            Timer name = onModal<FormInput>(d => { UI.field<TextBox>(d, "textBoxInput").Text = "generated-sitemap"; UI.field<Button>(d, "buttonOK").PerformClick(); return true; });
            Timer folder = chooseSiteFolder((a, b) => inSite = b);
            call("buttonUploadSitemapToFTP_Click");
            name.Stop();
            folder.Stop();
            Assert.Equal(Directory.GetDirectories(world("")).Select(Path.GetFileName), inSite);
            Assert.Contains("Sitemap generated-sitemap.xml was uploaded to /www.example.org", messages);
            string temp = File.ReadAllText(Path.Combine(Application.StartupPath, Internet.User, "temp.xml"));
            Assert.Equal(temp, get(Org + "generated-sitemap.xml"));
            Assert.Contains("<loc>" + Org + "links.html?a=1&amp;b=2</loc>", temp);
            System.Xml.Linq.XNamespace sm = "http://www.sitemaps.org/schemas/sitemap/0.9";
            Assert.Equal(new[] { Org, Org + "links.html?a=1&b=2" },
                System.Xml.Linq.XDocument.Parse(temp).Root.Elements(sm + "url").Select(u => (string)u.Element(sm + "loc")).ToArray());

            string map = Org + "submitted-sitemap.xml";
            name = onModal<FormInput>(d => { UI.field<TextBox>(d, "textBoxInput").Text = "submitted-sitemap.xml"; UI.field<Button>(d, "buttonOK").PerformClick(); return true; });
            folder = chooseSiteFolder((a, b) => { });
            call("buttonSubmitSitemap_Click");
            name.Stop();
            folder.Stop();
            try
            {
                Assert.Contains("Sitemap " + map + " was submitted", messages);
                Assert.Equal(temp, get(map));
                GLVItem row = FormWebM.getGLVItem(glv("glvSitemaps"), "ColumnSitemap", map);
                Assert.Equal("2", row.SubItems[glv("glvSitemaps").Columns.GetColumnIndex("ColumnSubmitted")].Text);
            }
            finally { site.deleteSitemap(app, map); Internet.ftpDelete("/www.example.org/generated-sitemap.xml"); Internet.ftpDelete("/www.example.org/submitted-sitemap.xml"); }
        }

        void openMonitoring()
        {
            call("toolStripButtonSiteMonitoring_Click");
            Assert.True(UI.waitFor(() => glv("glvSiteMonitoring").Items.Count > 0));
        }

        void analyze(string handler)
        {
            call(handler);
            Assert.True(UI.waitFor(() => idle("bw_getSiteMonitoringStatus") && F<ToolStripItem>("toolStripButtonStartGetStatus").Visible));
        }

        GLVItem monitored { get { return glv("glvSiteMonitoring").Items[0]; } }
        string cell(string column) { return monitored.SubItems[glv("glvSiteMonitoring").Columns.GetColumnIndex(column)].Text; }

        // J32, J37, J38: Analyze Now checks the selected or all sites (demo: the first only), fills the row's status,
        // the response log and the site file's history; the history window lists it; the log is copied and cleared.
        [Fact]
        public void StatusIsCheckedLoggedAndKeptInTheHistory()
        {
            openMonitoring();
            Assert.Equal(new[] { Org }, glv("glvSiteMonitoring").Items.Cast<GLVItem>().Select(i => i.Text).ToArray());
            analyze("selectedSitesToolStripMenuItem_Click");
            Assert.Equal("Not Tested", cell("ColumnStatus"));

            monitored.Selected = true;
            analyze("selectedSitesToolStripMenuItem_Click");
            Assert.Equal("Good", cell("ColumnStatus"));
            analyze("allSitesToolStripMenuItem_Click");
            RichTextBox log = F<RichTextBox>("rtbSiteMonitoringRespText");
            Assert.Equal(2, log.Text.Split('\n').Count(l => l.Contains("Response Code: OK")));
            Assert.StartsWith(Org, log.Text);
            Assert.All(form.userSites.Sites.Skip(1), other => Assert.Equal(SiteMonitor.Status.NotTested, other.site_monitor.status));
            SiteMonitor kept = saved().site_monitor;
            Assert.Equal(SiteMonitor.Status.Good, kept.status);
            Assert.Equal(2, kept.history.Count);

            string[][] listed = null;
            Timer t = onModal<FormSiteHistory>(d =>
            {
                listed = UI.field<ListView>(d, "listViewHistory").Items.Cast<ListViewItem>()
                    .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()).ToArray();
                d.Close();
                return true;
            });
            monitored.Selected = true;
            call("siteMonitoringHistoryToolStripMenuItem_Click");
            t.Stop();
            Assert.Equal(2, listed.Length);
            Assert.Equal(new[] { kept.history[0].statusAt, "Good" }, listed[0].Take(2).ToArray());
            Assert.Equal("Response Code: OK", listed[1][3]);

            call("toolStripButtonCopy_Click");
            Assert.Equal(log.Text, Clipboard.GetText());
            call("toolStripButtonClear_Click");
            Assert.Equal("", log.Text);
            SplitContainer panel = F<SplitContainer>("splitContainerSiteMonitoringResponseText");
            bool collapsed = panel.Panel2Collapsed;
            call("tsbResponseLog_Click");
            Assert.NotEqual(collapsed, panel.Panel2Collapsed);
        }

        // J33: the monitoring timer ticks once a second, analyses a site whose refresh is due and restarts its
        // countdown; in demo mode the loop stops after the first site.
        [Fact]
        public void DueSiteIsCheckedByTheMonitoringTimer()
        {
            openMonitoring();
            int ticks = 0;
            System.Timers.ElapsedEventHandler tick = delegate { ticks++; };
            form.userSites.siteMonitoringTimer.refreshTimer.Elapsed += tick;
            UI.waitFor(() => false, 3);
            form.userSites.siteMonitoringTimer.refreshTimer.Elapsed -= tick;
            Assert.InRange(ticks, 2, 4);
            foreach (SiteClass s in form.userSites.Sites)
            {
                s.site_monitor.useRefresh = true;
                s.site_monitor.timeLeftTillRefresh = 0;
            }
            Assert.True(UI.waitFor(() => cell("ColumnStatus") == "Good" && idle("bw_getSiteMonitoringStatus")));
            Assert.InRange(site.site_monitor.timeLeftTillRefresh, 1, 5 * 60000);
            Assert.True(UI.waitFor(() => F<StatusStrip>("statusStripSiteMonitoring").Items["tsslNextRefreshClock"].Text.StartsWith("00.00:0")));
            Assert.All(form.userSites.Sites.Skip(1), other => Assert.Equal(SiteMonitor.Status.NotTested, other.site_monitor.status));
        }

        // J34: the filter hides the rows that do not match, and Analyze Now › Filtered Sites checks only the shown ones.
        [Fact]
        public void FilterHidesSitesAndLimitsTheFilteredCheck()
        {
            openMonitoring();
            ToolStripComboBox filter = F<ToolStripComboBox>("toolStripComboBoxSitesShown");
            filter.Text = "Not Verified (Google Webmaster Tools)";
            Assert.Equal(0, monitored.ItemHeight);
            analyze("filteredSitesToolStripMenuItem_Click");
            Assert.Equal(SiteMonitor.Status.NotTested, site.site_monitor.status);

            filter.Text = "Verified (Google Webmaster Tools)";
            Assert.Equal(23, monitored.ItemHeight);
            analyze("filteredSitesToolStripMenuItem_Click");
            Assert.Equal("Good", cell("ColumnStatus"));
            filter.Text = "With Error Status";
            Assert.Equal(0, monitored.ItemHeight);

            // A site gone from the account loses its row when the list is shown again.
            form.userSites.Sites.Remove(site);
            filter.Text = "All";
            Assert.DoesNotContain(Org, glv("glvSiteMonitoring").Items.Cast<GLVItem>().Select(i => i.Text));
        }

        // J35: the bulk options switch refresh and history on/off and set the refresh time (capped for the unit, seconds
        // too), each change saved with the site.
        [Fact]
        public void BulkOptionsSetRefreshHistoryAndInterval()
        {
            openMonitoring();
            monitored.Selected = true;
            call("checkSelectedSitesToolStripMenuItem_Click");
            Assert.True(site.site_monitor.useRefresh);
            call("toolStripMenuItem11_Click");
            Assert.False(site.site_monitor.keepHistory);
            Assert.Equal(new[] { true, false }, new[] { saved().site_monitor.useRefresh, saved().site_monitor.keepHistory });

            call("tsmiChangeRefreshTimeselected_DropDownOpening");
            Assert.Equal("5", F<ToolStripTextBox>("tstbTimeSelected").Text);
            F<ToolStripComboBox>("tscbTimeSelected").Text = "hours";
            ToolStripTextBox time = F<ToolStripTextBox>("tstbTimeSelected");
            time.Text = "2";
            time.SelectionStart = 1;
            KeyPressEventArgs key = new KeyPressEventArgs('5');
            UI.call(form, "tstbTimeSelected_KeyPress", time, key);
            Assert.True(key.Handled);
            Assert.Equal("24", time.Text);
            call("tsmiTimeSelected_Click");
            Assert.Equal("24 hours", cell("ColumnRefreshEvery"));
            Assert.False(monitored.SubItems[glv("glvSiteMonitoring").Columns.GetColumnIndex("ColumnKeepHistory")].Checked);

            SiteMonitor kept = saved().site_monitor;
            Assert.Equal(new object[] { true, false, 24, Settings.refresh.RefreshEvery.hours },
                new object[] { kept.useRefresh, kept.keepHistory, kept.refresh.refreshRate, kept.refresh.refreshEvery });
            F<ToolStripComboBox>("tscbTimeAll").Text = "seconds";
            F<ToolStripTextBox>("tstbTimeAll").Text = "30";
            call("tsmiTimeAll_Click");
            Assert.Equal(new object[] { true, 30000.0, "30 seconds" }, new object[] { site.site_monitor.useRefresh, site.site_monitor.timeLeftTillRefresh, cell("ColumnRefreshEvery") });
            call("uncheckAllSitesToolStripMenuItem_Click");
            Assert.False(saved().site_monitor.useRefresh);
        }

        // J36: the site's monitoring settings window shows the page source and saves its settings to the site file (a
        // rate typed for minutes is capped when hours are chosen); a content check for text the page lacks then gives
        // Bad Content.
        [Fact]
        public void SiteMonitoringSettingsAreSavedAndUsed()
        {
            openMonitoring();
            string source = null;
            Timer t = onModal<FormStatusSettings>(d =>
            {
                UI.call(d, "toolStripButtonSite_Click", d, EventArgs.Empty);
                source = UI.field<TextBox>(d, "textBoxSiteSource").Text;
                UI.field<CheckBox>(d, "checkBoxUseContentVerification").Checked = true;
                UI.field<TextBox>(d, "textBoxContentVerification").Text = "Example Widgets";
                UI.field<CheckBox>(d, "checkBoxRefreshSiteEvery").Checked = true;
                UI.field<ComboBox>(d, "comboBoxRefreshEvery").Text = "minutes";
                UI.field<TextBox>(d, "textBoxRefreshEvery").Text = "45";
                UI.field<ComboBox>(d, "comboBoxRefreshEvery").Text = "hours";
                UI.field<CheckBox>(d, "checkBoxEraseStatusHistory").Checked = true;
                UI.field<TextBox>(d, "textBoxDays").Text = "3";
                UI.call(d, "toolStripButtonSaveStatusSettings_Click", d, EventArgs.Empty);
                return true;
            });
            monitored.Selected = true;
            call("siteMonitoringSettingsToolStripMenuItem_Click");
            t.Stop();
            Assert.Equal(File.ReadAllText(world("index.html")), source);
            SiteMonitor kept = saved().site_monitor;
            Assert.Equal(new object[] { true, "Example Widgets", true, 24, Settings.refresh.RefreshEvery.hours, 3 }, new object[] { kept.useTestContent,
                kept.textForTestContent, kept.useRefresh, kept.refresh.refreshRate, kept.refresh.refreshEvery, kept.eraseHistoryOlder });
            Assert.Equal("24 hours", cell("ColumnRefreshEvery"));

            analyze("allSitesToolStripMenuItem_Click");
            Assert.Equal("Bad Content", cell("ColumnStatus"));

            // Content verification switched off keeps its text: the dialog shows it again and Save keeps it.
            t = onModal<FormStatusSettings>(d =>
            {
                UI.field<CheckBox>(d, "checkBoxUseContentVerification").Checked = false;
                UI.call(d, "toolStripButtonSaveStatusSettings_Click", d, EventArgs.Empty);
                return true;
            });
            call("siteMonitoringSettingsToolStripMenuItem_Click");
            t.Stop();
            string shown = null;
            t = onModal<FormStatusSettings>(d =>
            {
                shown = UI.field<TextBox>(d, "textBoxContentVerification").Text;
                UI.call(d, "toolStripButtonSaveStatusSettings_Click", d, EventArgs.Empty);
                return true;
            });
            call("siteMonitoringSettingsToolStripMenuItem_Click");
            t.Stop();
            Assert.Equal("Example Widgets", shown);
            Assert.Equal(new object[] { false, "Example Widgets" }, new object[] { saved().site_monitor.useTestContent, saved().site_monitor.textForTestContent });
        }

        // J39-J41: the Settings window saves the log-file, colour and general settings (proxy included) to Settings.ini;
        // a number over the limit is capped, a letter refused, a malformed timeout or proxy falls back.
        [Fact]
        public void SettingsWindowSavesToSettingsIni()
        {
            bool useLogFiles = LogFile.useLogFiles;
            int erase = LogFile.eraseLogFilesOlder;
            app.ColorBackground1 = System.Drawing.Color.DarkGreen;
            bool manualAfterBadProxy = true;
            KeyPressEventArgs over = new KeyPressEventArgs('0'), letter = new KeyPressEventArgs('x');
            string capped = null;
            Exception typing = null;
            Timer t = onModal<FormSettings>(d =>
            {
                UI.field<CheckBox>(d, "checkBoxUseLogFiles").Checked = true;
                UI.field<CheckBox>(d, "checkBoxEraseLogFiles").Checked = true;
                UI.field<TextBox>(d, "textBoxDays").Text = "12";
                UI.call(d, "buttonSaveLogFilesSettings_Click", d, EventArgs.Empty);
                UI.call(d, "buttonDefaultColors_Click", d, EventArgs.Empty);
                UI.call(d, "buttonSaveDesign_Click", d, EventArgs.Empty);

                TextBox max = UI.field<TextBox>(d, "textBoxMaxPosition");
                max.Text = "15";
                max.SelectionStart = 2;
                UI.call(d, "textBoxMaxPosition_KeyPress", max, over);
                capped = max.Text;
                UI.call(d, "textBoxMaxPosition_KeyPress", max, letter);
                max.Text = "30";
                // Typed into the wait box after "0.2": a second decimal point is refused, the digit is taken.
                TextBox wait = UI.field<TextBox>(d, "textBoxWaitBetweenRequests");
                wait.Text = "0.2";
                typing = Record.Exception(() =>
                {
                    foreach (char c in ".5")
                    {
                        KeyPressEventArgs key = new KeyPressEventArgs(c);
                        wait.SelectionStart = wait.Text.Length;
                        UI.call(d, "textBoxRequests_KeyPress", wait, key);
                        if (!key.Handled) wait.Text += c;
                    }
                });
                UI.field<TextBox>(d, "textBoxRequestTimeout").Text = "soon";
                UI.field<RadioButton>(d, "radioButtonProxyManual").Checked = true;
                TextBox proxy = UI.field<TextBox>(d, "textBoxProxyCustom");
                proxy.Text = "127.0.0.1";
                UI.call(d, "buttonSaveGeneralSettings_Click", d, EventArgs.Empty);
                manualAfterBadProxy = app.useManualProxy;
                proxy.Text = "127.0.0.1:" + Internet.ProxyPort;
                UI.call(d, "buttonSaveGeneralSettings_Click", d, EventArgs.Empty);
                d.Close();
                return true;
            });
            try
            {
                call("toolStripButtonSettings_Click");
                t.Stop();
                Assert.Equal(new[] { "1", "12", "SteelBlue", "30", "250", "30000", "1", "127.0.0.1", Internet.ProxyPort },
                    new[] { "Use Log File", "Erase Log File after", "Background Color 1", "Max Wathched Keyword Position", "SleepBR", "Timeout",
                        "Use Manual Proxy", "Proxy Host", "Proxy Port" }.Select(key => Settings.ReadString(ini, "Settings", key, "")));
                Assert.Null(typing);
                Assert.Equal("100", capped);
                Assert.True(over.Handled && letter.Handled);
                Assert.False(manualAfterBadProxy);
                Assert.Contains("Riverside Garden Club", get(Org));
            }
            finally
            {
                LogFile.useLogFiles = useLogFiles;
                LogFile.eraseLogFilesOlder = erase;
            }
        }

        // J42: the watched-keywords timer refreshes the watched positions and saves them; the messages timer fetches
        // the account's messages and announces a new one.
        [Fact]
        public void BackgroundRefreshesUpdateKeywordsAndMessages()
        {
            select(Org);
            KeywordsWatcherClass.WKeywordClass watched = new KeywordsWatcherClass.WKeywordClass("composting");
            watched.GooglePosition = 0;
            site.site_watchedKeywords.watchedKeywords.Add(watched);
            UI.call(form, "refreshWatchedKeywordsTimer_Tick", form, EventArgs.Empty);
            Assert.True(UI.waitFor(() => idle("bw_refreshAllWatchedKeywords") && watched.GooglePosition == 1));
            KeywordsWatcherClass.WKeywordClass kept = saved().site_watchedKeywords["composting"];
            Assert.Equal(new[] { 1, -2 }, new[] { kept.GooglePosition, kept.BingPosition });
            Assert.True(UI.waitFor(() => glv("glvKeywordWatcher").Items.Cast<GLVItem>().Any(i => i.SubItems[1].Text == "composting")));

            // Processing a sitemap leaves a message on the account.
            int known = form.userSites.messages.messages.Count;
            Assert.True(site.addSitemap(app, Org + "announced-sitemap.xml") && site.deleteSitemap(app, Org + "announced-sitemap.xml"));
            UI.call(form, "refreshSitesMessagesTimer_Tick", form, EventArgs.Empty);
            string subject = "Sitemap processed for " + Org;
            Assert.Equal(known + 1, form.userSites.messages.messages.Count);
            System.Collections.IEnumerable alerts = UI.field<System.Collections.IEnumerable>(F<TrayIcon>("alert"), "alertsList");
            Assert.Contains(alerts.Cast<object>(), a => UI.field<string>(a, "title") == "New Message: " + subject);
        }

        // J17: the new-keyword window searches the chosen engines and merges the positions into the site's watched
        // keywords (a second search on another engine keeps the first engine's position), which are saved.
        [Fact]
        public void NewKeywordPositionsAreMergedIntoTheWatchedKeywords()
        {
            select(Org);
            foreach (string engine in new[] { "Google", "Bing" })
            {
                Timer t = onModal<FormNewKeyword>(d =>
                {
                    UI.field<TextBox>(d, "textBoxNewKeyword").Text = "composting";
                    foreach (string box in new[] { "Google", "Yahoo", "Bing", "Ask", "AOL" })
                        UI.field<CheckBox>(d, "checkBox" + box).Checked = box == engine;
                    UI.call(d, "buttonSearch_Click", d, EventArgs.Empty);
                    return true;
                });
                call("aDDToolStripMenuItem_Click");
                t.Stop();
            }
            Assert.Equal(1, site.site_watchedKeywords.watchedKeywords.Count(k => k.keyword == "composting"));
            foreach (KeywordsWatcherClass.WKeywordClass k in new[] { site.site_watchedKeywords["composting"], saved().site_watchedKeywords["composting"] })
                Assert.Equal(new[] { 1, 1, -2 }, new[] { k.GooglePosition, k.BingPosition, k.YahooPosition });
            Assert.Equal(2, glv("glvKeywordWatcher").Items.Count);
        }

        // J17: Refresh All keeps to the site it started on when another site is selected while it runs.
        [Fact]
        public void KeywordRefreshKeepsToItsSiteWhenAnotherIsSelected()
        {
            select(Org);
            KeywordsWatcherClass.WKeywordClass watched = new KeywordsWatcherClass.WKeywordClass("composting");
            watched.GooglePosition = watched.YahooPosition = watched.BingPosition = watched.AskPosition = watched.AOLPosition = 0;
            site.site_watchedKeywords.watchedKeywords.Add(watched);
            UI.call(form, "paintGLVKeywordWatcher");
            call("refreshAllKeywordsToolStripMenuItem_Click");
            select(form.userSites[1].siteTitle);
            Assert.True(UI.waitFor(() => idle("bw_refreshKeywordWatcher"), 90));
            foreach (KeywordsWatcherClass.WKeywordClass k in new[] { watched, saved().site_watchedKeywords["composting"] })
                Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { k.GooglePosition, k.YahooPosition, k.BingPosition, k.AskPosition, k.AOLPosition });
        }
    }
}
