/*
 * Drives the main window through the jobs the program runs. Each test writes Settings.ini pointing
 * at the local proxy, starts FormWebM, and reaches its private controls and workers through Get
 * and UI.call. While the window's workers and handlers run, UI.waitFor is given conditions to
 * poll. ShowDialog blocks the test thread, so timers started before a modal window opens are what
 * close it. Every test releases the window through end(). The collection attribute runs these
 * tests one at a time, because they share Settings.ini, the registry key, the log file and account
 * state.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;
using Microsoft.Win32;
using Xunit;

namespace WebM.Tests
{
    // The main window's jobs as the program runs them: FormWebM started with Settings.ini pointing at the
    // "internet" stand-in's proxy, its own handlers and workers driven on the test thread's message loop.
    [Collection("Settings.ini")]
    public class ProgramTests
    {
        /// <summary>
        /// The two site titles as the sites list tags them. Com is userSites[0], the one site demo
        /// mode lets through.
        /// </summary>
        const string Com = "http://www.example.com/", Org = "http://www.example.org/";

        // Settings.ini as the Settings window leaves it: the stand-in's proxy, optionally the default user.
        static void writeIni(bool defaultUser, bool checkUpdates = false, bool log = true)
        {
            // Deleting the old file first means no key from an earlier test's Settings.ini
            // survives into this one.
            File.Delete(Path.Combine(Application.StartupPath, "Settings.ini"));
            Settings s = Internet.settings();
            s.checkForUpdatesAtStartup = checkUpdates;
            // useLogFiles is static on LogFile, so this changes logging for the whole process as
            // well as what gets saved.
            LogFile.useLogFiles = log;
            s.saveGeneralSettings = s.saveLogFilesSettings = true;
            // Only with a stored default user can the sign-in window that start() opens log in
            // without typing.
            if (defaultUser)
            {
                s.user = Internet.User;
                s.setPassword(Internet.Password);
                s.saveDefaultUser = true;
            }
            s.writeConfigurationFile();
        }

        // Starts the main window as Program.Main does. Its Shown handler opens the sign-in window: with a default
        // user it signs in and lists the sites; without one the test cancels it.
        static FormWebM start(bool signIn, bool checkUpdates = false, bool log = true)
        {
            // The file must exist before the constructor runs, because the window reads its
            // settings from it.
            writeIni(signIn, checkUpdates, log);
            FormWebM f = new FormWebM();
            // With a default user the sign-in window gets 60 seconds to close itself with OK.
            // Without one, the first tick cancels it, which leaves the label showing "NO USER!".
            Timer guard = closeModalAfter(signIn ? 60 : 0, DialogResult.Cancel);
            f.Show();
            // Signed in counts as done once the sites worker has stopped, at least one site is
            // known, and the list shows one row per site. Otherwise it is done when the user label
            // reads "NO USER!".
            bool started = UI.waitFor(() => signIn ? !f.Get<BackgroundWorker>("bw_getSites").IsBusy && f.userSites.sitesCount > 0
                && f.Get<GlacialListView>("glvSites").Items.Count == f.userSites.sitesCount : f.Get<ToolStripDropDownButton>("tslUser").Text == "NO USER!", 60);
            // Disposed before the assert, so a failed start leaves no timer behind to close a
            // later test's modal window.
            guard.Dispose();
            Assert.True(started);
            return f;
        }

        /// <summary>
        /// Ticks every 100 ms on the UI thread, and only while a message loop runs, such as the one
        /// inside ShowDialog. After the deadline it sets DialogResult on the last open modal form,
        /// which ends its ShowDialog. It then stops, so it closes at most one window. The caller
        /// owns the timer and disposes it.
        /// </summary>
        static Timer closeModalAfter(int seconds, DialogResult result)
        {
            DateTime at = DateTime.Now.AddSeconds(seconds);
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                Form m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (m != null && DateTime.Now >= at)
                {
                    t.Stop();
                    m.DialogResult = result;
                }
            };
            t.Start();
            return t;
        }

        // Runs open(), which shows a modal window, and returns that window after closing it with result.
        static Form modal(Action open, DialogResult result)
        {
            Form seen = null;
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                Form m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (m != null)
                {
                    t.Stop();
                    seen = m;
                    m.DialogResult = result;
                }
            };
            t.Start();
            try { open(); }
            finally { t.Dispose(); }
            return seen;
        }

        /// <summary>
        /// A window already disposed, for example by the tray's Exit item, skips closeApplication
        /// and is only disposed again.
        /// </summary>
        static void end(FormWebM f)
        {
            if (!f.IsDisposed)
                UI.call(f, "closeApplication", f, EventArgs.Empty);
            f.Dispose();
        }

        /// <summary>
        /// Each row becomes its subitem texts joined by " | ", so a test can match a row by its
        /// first column, e.g. "club |".
        /// </summary>
        static string[] rows(GlacialListView glv)
        {
            return glv.Items.Cast<GLVItem>().Select(i => string.Join(" | ", Enumerable.Range(0, i.SubItems.Count).Select(n => i.SubItems[n].Text))).ToArray();
        }

        /// <summary>
        /// Rows are tagged with the site title. First throws when no row has that tag.
        /// </summary>
        static GLVItem row(FormWebM f, string site)
        {
            return f.Get<GlacialListView>("glvSites").Items.Cast<GLVItem>().First(i => (string)i.Tag == site);
        }

        // The arrow keys select the highlighted row (glvSites_KeyUp); waits for its data to load.
        static void select(FormWebM f, string site, bool wait = true)
        {
            // Leaves exactly the named site selected and clears every other row, as the handler
            // reads the selection.
            foreach (GLVItem i in f.Get<GlacialListView>("glvSites").Items)
                i.Selected = (string)i.Tag == site;
            // A Down key-up runs the same handler the arrow keys do, and that handler starts the
            // site's load.
            UI.call(f, "glvSites_KeyUp", f.Get<GlacialListView>("glvSites"), new KeyEventArgs(Keys.Down));
            // With wait false, the caller can act on the window, for example cancel, while
            // bw_InitializeSite is still running.
            if (wait)
                Assert.True(UI.waitFor(() => !f.Get<BackgroundWorker>("bw_InitializeSite").IsBusy && !f.Get<loading>("loadingSiteInfo").Visible, 60));
        }

        /// <summary>
        /// The private overload is picked by the argument's runtime type. A boxed int calls the
        /// index version, and a site from userSites calls the site version.
        /// </summary>
        static bool canDo(FormWebM f, object siteOrIndex)
        {
            return (bool)typeof(FormWebM).GetMethod("canDo_DemoConditionTest", BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { siteOrIndex.GetType() }, null).Invoke(f, new[] { siteOrIndex });
        }

        /// <summary>
        /// The message panel's text, where the window reports errors and results.
        /// </summary>
        static string messages(FormWebM f) { return f.Get<TextBox>("textBoxMessages").Text; }

        [Fact]
        public void StartOpensTheSignInWindowWhichSignsInTheDefaultUserAndListsTheSites()
        {
            // Signs in through the Connect window with the default user stored by writeIni.
            FormWebM f = start(true);
            try
            {
                Assert.Equal(DialogResult.OK, f.Get<Connect>("connectWindow").DialogResult);
                Assert.Equal(Internet.User, f.Get<ToolStripDropDownButton>("tslUser").Text);
                string[] listed = f.Get<GlacialListView>("glvSites").Items.Cast<GLVItem>().Select(i => (string)i.Tag).ToArray();
                // The list shows every site in the same order as userSites.
                Assert.Equal(f.userSites.Sites.Select(s => s.siteTitle).ToArray(), listed);
                Assert.Contains(Com, listed);
                Assert.Contains(Org, listed);
                Assert.False(f.Get<loading>("loadingSiteInfo").Visible);
                Assert.True(f.Get<ComboBox>("comboBoxSitesShown").Enabled);
                // No sign-in window or error box is left open after start.
                Assert.Equal(0, Application.OpenForms.Cast<Form>().Count(x => x.Modal));
            }
            finally { end(f); }
        }

        // J04: with the service unreachable, Refresh List shows the error and gives the menus back.
        [Fact]
        public void RefreshListWithTheServiceUnreachableShowsTheErrorAndUnblocks()
        {
            FormWebM f = start(true);
            Settings s = f.Get<Settings>("appSettings");
            // Binding to port 0 lets the system pick a free port. Stopping the listener right away
            // leaves a port nobody accepts on, so every request through this proxy is refused.
            System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            s.proxyPort = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port.ToString();
            closed.Stop();
            // setProxy must run again for the new port to take effect on requests.
            s.setProxy();
            // Closes any error box at its first tick, so the failure cannot block the test thread.
            Timer guard = closeModalAfter(0, DialogResult.Cancel);
            try
            {
                f.Get<ToolStripMenuItem>("refreshListToolStripMenuItem").PerformClick();
                Assert.True(UI.waitFor(() => !f.Get<BackgroundWorker>("bw_getSites").IsBusy, 60));
                // Keeps the message loop running for a second so the worker's completion handler
                // can post its messages.
                UI.waitFor(() => false, 1);
                Assert.Contains("Get Sites Error", messages(f));
                Assert.False(f.Get<loading>("loadingSiteInfo").Visible);
                Assert.True(f.Get<ComboBox>("comboBoxSitesShown").Enabled);
                Assert.True(f.Get<ToolStripMenuItem>("sitesToolStripMenuItem").Enabled);
            }
            finally
            {
                guard.Dispose();
                // appSettings belongs to the window, so the proxy is put back before
                // closeApplication runs.
                s.proxyPort = Internet.ProxyPort;
                s.setProxy();
                end(f);
            }
        }

        [Fact]
        public void SignInWindowChecksTheUserShowsAWrongPasswordAndRemembersTheDefaultUser()
        {
            writeIni(false);
            Settings s = Internet.settings();
            Connect c = new Connect(s);
            c.Show();
            // This user name is refused by the click handler itself, so the message is checked
            // with no wait.
            c.Get<TextBox>("textBoxUser").Text = "webmaster";
            UI.call(c, "buttonLogin_Click", c, EventArgs.Empty);
            Assert.Equal("Incorrect User", c.Get<ToolStripLabel>("toolStripLabelMessage").Text);

            c.Get<TextBox>("textBoxUser").Text = Internet.User;
            c.Get<TextBox>("textBoxPassword").Text = "not-the-password";
            UI.call(c, "buttonLogin_Click", c, EventArgs.Empty);
            // The login button is hidden while the request runs; its return means the request has
            // ended.
            Assert.True(UI.waitFor(() => c.Get<Button>("buttonLogin").Visible));
            Assert.Contains("403", c.Get<ToolStripLabel>("toolStripLabelMessage").Text);
            Assert.Equal(DialogResult.None, c.DialogResult);
            // A refused password leaves no login token behind.
            Assert.Null(s.getLoginToken());

            c.Get<TextBox>("textBoxPassword").Text = Internet.Password;
            c.Get<CheckBox>("checkBoxSetDefaultUser").Checked = true;
            // With checkBoxSetDefaultUser checked, a successful sign-in also stores this user as
            // the default.
            UI.call(c, "buttonLogin_Click", c, EventArgs.Empty);
            Assert.True(UI.waitFor(() => c.DialogResult == DialogResult.OK));
            // The password travels in the posted form, not in the URL that servers and proxies log.
            Assert.DoesNotContain(Internet.Password, c.Get<System.Net.WebRequest>("rq").RequestUri.ToString());
            Assert.Equal(Internet.User, s.user);
            Assert.False(string.IsNullOrEmpty(s.getLoginToken()));

            // A new Settings and window with both boxes cleared, so any text that shows up can
            // only come from what the earlier sign-in stored.
            Settings next = new Settings();
            Connect recall = new Connect(next);
            recall.Get<TextBox>("textBoxUser").Text = recall.Get<TextBox>("textBoxPassword").Text = "";
            UI.call(recall, "toolStripButton1_Click", recall, EventArgs.Empty);
            Assert.Equal(Internet.User, recall.Get<TextBox>("textBoxUser").Text);
            Assert.Equal(Internet.Password, recall.Get<TextBox>("textBoxPassword").Text);
            recall.Dispose();
        }

        [Fact]
        public void DemoLetsOnlyTheFirstSiteThroughWhenASiteIsSelectedAndLoaded()
        {
            FormWebM f = start(true);
            try
            {
                // demo is static, so it holds for every window in the process.
                Assert.True(FormWebM.demo);
                Assert.Equal(Com, f.userSites[0].siteTitle);
                // The index 0 and the first site pass. Any other index, -1 (no site) and any other
                // site object are refused.
                Assert.True(canDo(f, 0));
                Assert.False(canDo(f, 1));
                Assert.False(canDo(f, -1));
                Assert.True(canDo(f, f.userSites[0]));
                Assert.False(canDo(f, f.userSites[1]));

                // A site other than the first still loads its keywords, links, diagnostics and
                // messages. Its ranking and FTP groups stay disabled in demo.
                select(f, Org);
                Assert.Equal(Org, f.Get<ToolStripLabel>("toolStripLabelCurrentSite").Text);
                Assert.True(f.Get<Label>("labelVerified").Visible);
                Assert.Contains(rows(f.Get<GlacialListView>("glvKeywords")), r => r.StartsWith("club |"));
                Assert.Contains(rows(f.Get<GlacialListView>("glvLinks")), r => r.StartsWith("www.example.com |"));
                Assert.Contains(rows(f.Get<GlacialListView>("glvDiagnostics")), r => r.Contains("http://www.example.org/newsletter/2009-spring.html"));
                Assert.True(f.Get<GroupBox>("groupBoxGoogleWebmastersMessages").Enabled);
                Assert.False(f.Get<GroupBox>("groupBoxSiteRanking").Enabled);
                Assert.False(f.Get<GroupBox>("groupBoxFTPSettings").Enabled);

                // The first site gets ranking, but while it shows the Verify button its keywords
                // list is disabled.
                select(f, Com);
                Assert.True(f.Get<GroupBox>("groupBoxSiteRanking").Enabled);
                Assert.NotEqual("", f.Get<Label>("labelAlexaRankValue").Text);
                Assert.False(f.Get<GlacialListView>("glvKeywords").Enabled);
                Assert.True(f.Get<Button>("buttonVerify").Visible);
            }
            finally { end(f); }
        }

        // J06: a site's load marks its verified state in the sites list; a load cancelled on the loading panel runs
        // again when the site is selected again.
        [Fact]
        public void SiteLoadMarksItsStateInTheListAndACancelledLoadRunsAgain()
        {
            FormWebM f = start(true);
            try
            {
                // The icons are blank placeholders: the verified one is made red to be told apart.
                ImageList icons = f.Get<ImageList>("imageListWebM16");
                // The verified icon is replaced with a plain red 16x16 bitmap, so the pixel check
                // at its centre (8,8) can tell it from the other icons.
                Bitmap red = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(red))
                    g.Clear(Color.Red);
                icons.Images[icons.Images.IndexOfKey("verified")] = red;

                // Cancelling on the loading panel while bw_InitializeSite still runs stops the
                // load before the keywords are filled.
                select(f, Org, wait: false);
                UI.call(f, "loadingSiteInfo_onCancel", f, EventArgs.Empty);
                Assert.True(UI.waitFor(() => !f.Get<BackgroundWorker>("bw_InitializeSite").IsBusy && !f.Get<loading>("loadingSiteInfo").Visible, 60));
                Assert.DoesNotContain(rows(f.Get<GlacialListView>("glvKeywords")), r => r.StartsWith("club |"));

                // Selecting another site and then this one again must run the load from the start.
                select(f, Com);
                select(f, Org);
                Assert.Contains(rows(f.Get<GlacialListView>("glvKeywords")), r => r.StartsWith("club |"));
                GlacialListView list = f.Get<GlacialListView>("glvSites");
                // The icon is read from the subitem of the ColumnSites column, not from column 0.
                Bitmap icon = (Bitmap)row(f, Org).SubItems[list.Columns.GetColumnIndex("ColumnSites")].Image;
                Assert.Equal(Color.Red.ToArgb(), icon.GetPixel(8, 8).ToArgb());
            }
            finally { end(f); }
        }

        [Fact]
        public void SitesListFiltersSearchesSortsAndSwitchesWorkArea()
        {
            FormWebM f = start(true);
            try
            {
                ComboBox filter = f.Get<ComboBox>("comboBoxSitesShown");
                // The filter is changed while this site is still loading. The window refuses it,
                // reports why, and puts "All" back.
                select(f, Com, wait: false);
                filter.Text = "Verified (Google Webmaster Tools)";
                Assert.Contains("Can not use filter: Verified (Google Webmaster Tools) for sites list!", messages(f));
                Assert.Equal("All", filter.Text);
                Assert.True(UI.waitFor(() => !f.Get<BackgroundWorker>("bw_InitializeSite").IsBusy, 60));

                // Hidden rows have ItemHeight 0 and shown rows 23. Com is hidden by this filter,
                // and because it was the current site the selection is cleared to -1.
                filter.Text = "Verified (Google Webmaster Tools)";
                Assert.Equal(0, row(f, Com).ItemHeight);
                Assert.Equal(23, row(f, Org).ItemHeight);
                Assert.Equal(-1, f.currentSiteIndex);
                filter.Text = "All";
                Assert.Equal(23, row(f, Com).ItemHeight);

                TextBox search = f.Get<TextBox>("textBoxSearchSite");
                search.Text = "example.org";
                // Polled because the search filter is not applied in the same call that sets the
                // text. Escape clears the search and shows all rows again.
                Assert.True(UI.waitFor(() => row(f, Com).ItemHeight == 0, 10));
                Assert.Equal(23, row(f, Org).ItemHeight);
                UI.call(f, "textBoxSearchSite_KeyDown", search, new KeyEventArgs(Keys.Escape));
                Assert.True(UI.waitFor(() => row(f, Com).ItemHeight == 23, 10));

                ToolStripMenuItem status = f.Get<ToolStripMenuItem>("showSitesStatusToolStripMenuItem");
                // Each click toggles the status column, so two clicks restore it.
                status.PerformClick();
                Assert.False(f.Get<GlacialListView>("glvSites").Columns["ColumnStatus"].Visible);
                status.PerformClick();
                Assert.True(f.Get<GlacialListView>("glvSites").Columns["ColumnStatus"].Visible);

                // Each work-area button shows its own container and hides the others.
                f.Get<ToolStripButton>("toolStripButtonSitemapGenerator").PerformClick();
                Assert.True(f.Get<TabControl>("tabControlSitemapGenerator").Visible);
                Assert.False(f.Get<TabControl>("tabControlWebmasterTools").Visible);
                // No site is selected: a key in the start address box is no error.
                Assert.Equal(-1, f.currentSiteIndex);
                // With currentSiteIndex -1, this handler must not index into the sites.
                UI.call(f, "textBoxStartsWithSite_KeyDown", f.Get<TextBox>("textBoxStartUrl"), new KeyEventArgs(Keys.Delete));
                f.Get<ToolStripButton>("toolStripButtonSiteMonitoring").PerformClick();
                Assert.True(f.Get<SplitContainer>("splitContainerSiteMonitoring").Visible);
                Assert.False(f.Get<TabControl>("tabControlSitemapGenerator").Visible);
                f.Get<ToolStripButton>("toolStripButtonWebmasterTools").PerformClick();
                Assert.True(f.Get<TabControl>("tabControlWebmasterTools").Visible);

                // The list's order, read from the row tags.
                Func<string> order = () => string.Join(" ", f.Get<GlacialListView>("glvSites").Items.Cast<GLVItem>().Select(i => (string)i.Tag));
                // Standard ascending sorts by title (Com, Org). Verified-first puts Org ahead.
                // Standard descending gives Org, Com. Unverified-first descending gives Com, Org.
                UI.call(f, "standardAToolStripMenuItem_Click", f, EventArgs.Empty);
                Assert.Equal(Com + " " + Org, order());
                UI.call(f, "verifiedFirstAToolStripMenuItem_Click", f, EventArgs.Empty);
                Assert.Equal(Org + " " + Com, order());
                UI.call(f, "standardDToolStripMenuItem_Click", f, EventArgs.Empty);
                Assert.Equal(Org + " " + Com, order());
                UI.call(f, "unverifiedFirstDToolStripMenuItem_Click", f, EventArgs.Empty);
                Assert.Equal(Com + " " + Org, order());
            }
            finally { end(f); }
        }

        [Fact]
        public void MessageWindowMarksAMessageReadOrDeletesItWithYes()
        {
            FormWebM f = start(true);
            try
            {
                // Each message item carries its MessageStruct in Tag.
                ToolStripMenuItem item = f.Get<ToolStripMenuItem>("userMessagesToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>().First();
                MessagesClass.MessageStruct m = (MessagesClass.MessageStruct)item.Tag;
                // Opening a message shows FormMessage. Closing it with Cancel still marks the
                // message read.
                Form shown = modal(() => UI.call(f, "userMessage_Click", item, EventArgs.Empty), DialogResult.Cancel);
                Assert.IsType<FormMessage>(shown);
                Assert.Equal(m.subject, shown.Get<Label>("labelSubject").Text);
                Assert.True(f.userSites.messages[m.id].read);

                // Answering Yes deletes the message. Its entry stays in messages with an empty id,
                // the menu item goes, and the service no longer returns it.
                modal(() => UI.call(f, "userMessage_Click", item, EventArgs.Empty), DialogResult.Yes);
                Assert.Equal("", f.userSites.messages[m.id].id);
                Assert.DoesNotContain(item, f.Get<ToolStripMenuItem>("userMessagesToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>());
                Assert.DoesNotContain(requestManager.getMessagesUsingAPI(f.Get<Settings>("appSettings")).messages, x => x.id == m.id);

                // The Dashboard's list: with the site's messages deleted it shows a placeholder row, which a
                // double-click or Return leaves alone.
                select(f, Org);
                GlacialListView list = f.Get<GlacialListView>("glvMessages");
                // Deleting all of the site's messages leaves one row tagged "nodata".
                UI.call(f, "deleteAllMessagesToolStripMenuItem_Click", f, EventArgs.Empty);
                GLVItem none = Assert.Single(list.Items.Cast<GLVItem>());
                Assert.Equal("nodata", none.Tag);
                // The point is taken inside subitem 1 and checked to hit the placeholder, so the
                // double-click below is known to land on it.
                Rectangle cell = list.GetSubItemRect(1, none);
                Assert.Same(none, list.GetItemAt(cell.X + 2, cell.Y + 2));
                UI.call(f, "glvMessages_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0));
                none.Selected = true;
                UI.call(f, "glvMessages_KeyDown", list, new KeyEventArgs(Keys.Return));
                // Neither a double-click nor Return removes or replaces the placeholder row.
                Assert.Same(none, Assert.Single(list.Items.Cast<GLVItem>()));
            }
            finally { end(f); }
        }

        // The demo's advertisement is scaled into its box from the box's own corner, wherever the box sits.
        [Fact]
        public void AdvertisementIsDrawnInsideItsBoxWhereverItSits()
        {
            FormWebM f = start(false);
            try
            {
                PictureBox box = f.Get<PictureBox>("pictureBoxAdvertisement");
                // Undocked and moved off the origin, so a paint that used the box's Location
                // instead of (0,0) would miss the top-left pixels.
                box.Dock = DockStyle.None;
                box.Location = new Point(20, 10);
                box.Size = new Size(200, 50);
                // 40x10 has the same 4:1 ratio as the 200x50 box, so a scaled image covers the
                // whole box. That is why pixels near both corners, (5,5) and (195,45), must be
                // red.
                Bitmap red = new Bitmap(40, 10);
                using (Graphics g = Graphics.FromImage(red))
                    g.Clear(Color.Red);
                box.Image = red;
                using (Bitmap shown = new Bitmap(box.Width, box.Height))
                using (Graphics g = Graphics.FromImage(shown))
                {
                    // Painting into a bitmap the size of the box, with its client rectangle, gives
                    // pixels in the box's own coordinates.
                    UI.call(f, "pictureBoxAdvertisement_Paint", box, new PaintEventArgs(g, box.ClientRectangle));
                    Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(5, 5).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(195, 45).ToArgb());
                }
            }
            finally { end(f); }
        }

        [Fact]
        public void RegisterAsksTheLicenceServerWhichRefusesSoTheProgramStaysInDemo()
        {
            // Records whether the key existed before the test, so the cleanup removes only a key
            // this test created.
            bool registered = Registry.CurrentUser.OpenSubKey(@"Software\SeoWebM") != null;
            FormWebM f = start(false), again = null;
            try
            {
                Assert.True(FormWebM.demo);
                // In demo the panel next to the selected site is open.
                Assert.False(f.Get<SplitContainer>("splitContainerSelectedSiteAndAdd").Panel2Collapsed);
                f.Get<ToolStripMenuItem>("registerToolStripMenuItem").PerformClick();
                upgrade panel = f.Get<upgrade>("registerApp");
                Assert.True(panel.Visible);
                panel.Get<TextBox>("textBoxSerial").Text = "WEBM-1234-5678";
                // The server refuses the serial. The window reports both the failure and the
                // server's reason, and stays in demo with the panel still showing.
                panel.Get<Button>("buttonRegister").PerformClick();
                Assert.Contains("Registration Failed", messages(f));
                Assert.Contains("This serial number is not valid.", messages(f));
                Assert.True(FormWebM.demo);
                Assert.True(panel.Visible);

                // The next start checks the stored serial with the licence server again.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\SeoWebM", true);
                // The refused serial is not what gets stored under Serial.
                Assert.NotEqual("WEBM-1234-5678", key.GetValue("Serial"));
                // Removing Message first shows that the next constructor writes it again from its
                // own check with the server.
                key.DeleteValue("Message");
                again = new FormWebM();
                Assert.Equal("This serial number is not valid.", key.GetValue("Message"));
                Assert.True(FormWebM.demo);
            }
            finally
            {
                end(f);
                if (again != null) again.Dispose();
                // The false argument makes a missing key no error.
                if (!registered) Registry.CurrentUser.DeleteSubKeyTree(@"Software\SeoWebM", false);
            }
        }

        // Application.ProductName/ProductVersion name the entry assembly, under the test runner xunit's; in an
        // AppDomain of its own there is none and they name the program's assembly, as when WebM.exe runs.
        [Fact]
        public void AboutBoxAndUpdateCheckShowTheProgramsOwnNameAndVersion()
        {
            // Read from the assembly itself, which is the version the about box and the update
            // check must show.
            string version = typeof(FormWebM).Assembly.GetName().Version.ToString();
            // Same setup as this domain, so the program's assemblies and Settings.ini are found
            // from the same folder.
            AppDomain domain = AppDomain.CreateDomain("WebM", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Only strings come back, through the domain's data slots, and the domain is
                // unloaded even if the assertions fail.
                domain.DoCallBack(aboutAndUpdate);
                Assert.Equal("AboutBox: WebM, Version " + version, domain.GetData("about"));
                Assert.Equal("Latest version " + version + ": No new Version", domain.GetData("update"));
            }
            finally { AppDomain.Unload(domain); }
        }

        static void aboutAndUpdate()
        {
            // checkUpdates true writes the start-up update check into Settings.ini as well.
            FormWebM f = start(false, checkUpdates: true);
            try
            {
                Form about = modal(() => f.Get<ToolStripMenuItem>("toolStripButtonAbout").PerformClick(), DialogResult.OK);
                AppDomain.CurrentDomain.SetData("about", about.GetType().Name + ": " + about.Get<Label>("labelProductName").Text + ", " + about.Get<Label>("labelVersion").Text);
                Form box = modal(() => f.Get<ToolStripMenuItem>("checkForUpdatesToolStripMenuItem").PerformClick(), DialogResult.OK);
                // msgbox_text is the box's message field. A null result means no box appeared, so
                // the assert fails with a clear value.
                AppDomain.CurrentDomain.SetData("update", box == null ? null : box.Text + ": " + box.Get<string>("msgbox_text"));
            }
            finally { end(f); }
        }

        [Fact]
        public void UpdateIsOfferedOnlyForAHigherVersion()
        {
            FormWebM f = start(false);
            try
            {
                string version = typeof(FormWebM).Assembly.GetName().Version.ToString();
                // Reaches the private isNewVersion(mine, latest).
                Func<string, string, bool> newer = (mine, latest) => (bool)UI.call(f, "isNewVersion", mine, latest);
                Assert.False(newer(version, version));
                Assert.True(newer("1.0.0.0", "1.0.1.0"));
                Assert.True(newer("1.9.9.9", "2.0.0.0"));
                Assert.False(newer("1.2.0.0", "1.1.9.0"));
            }
            finally { end(f); }
        }

        [Fact]
        public void ClosingHidesToTheTrayWhoseShowRestoresAndExitEnds()
        {
            FormWebM f = start(false);
            try
            {
                // Closing only hides the window: it stays alive and leaves the taskbar.
                f.Close();
                Assert.False(f.IsDisposed);
                Assert.False(f.ShowInTaskbar);

                // The tray's NotifyIcon, found through the TrayIcon control's own field.
                NotifyIcon tray = f.Get<TrayIcon>("alert").Get<NotifyIcon>("notification");
                tray.ContextMenuStrip.Items["Show"].PerformClick();
                Assert.True(f.ShowInTaskbar);

                // An alert balloon the user clicks away lets the next alert show its balloon.
                int balloons = 0;
                // Counts each balloon shown, so the second alert can be told apart from the first.
                tray.BalloonTipShown += delegate { balloons++; };
                f.Get<TrayIcon>("alert").showAlertsMessage("Site Monitoring Alert");
                Assert.True(UI.waitFor(() => balloons == 1, 10));
                Form balloon = Application.OpenForms.Cast<Form>().Single(x => x.GetType().Name == "BalloonWindow");
                // A left mouse-down on the balloon window is the user clicking it away.
                UI.call(balloon, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.True(UI.waitFor(() => !balloon.Visible, 10));
                f.Get<TrayIcon>("alert").showAlertsMessage("New Messages(1)");
                Assert.True(UI.waitFor(() => balloons == 2, 10));

                // Exit is the only path in this test that disposes the window.
                f.Get<ToolStripMenuItem>("tsbExit").PerformClick();
                Assert.True(f.IsDisposed);
            }
            finally { end(f); }
        }

        [Fact]
        public void SecondLaunchBringsTheFirstWindowBack()
        {
            // Program is reached by name, and its FindWindowEx and Main through reflection.
            Type program = typeof(FormWebM).Assembly.GetType("WebM.Program");
            MethodInfo find = program.GetMethod("FindWindowEx");
            // A window of class WebMClass already existing in this process would be found instead
            // of this test's own. In that case the test reruns alone in a fresh process.
            if ((IntPtr)find.Invoke(null, new object[] { IntPtr.Zero, IntPtr.Zero, "WebMClass", null }) != IntPtr.Zero)
            {
                // The class name finds this process's first main window, as on Windows: run alone in a new process.
                Assert.Null(Environment.GetEnvironmentVariable("WEBM_ALONE"));
                ProcessStartInfo alone = new ProcessStartInfo("mono", "xunit.console.exe WebM.Tests.dll -noappdomain -noshadow -method "
                    + typeof(ProgramTests).FullName + "." + nameof(SecondLaunchBringsTheFirstWindowBack));
                alone.UseShellExecute = false;
                alone.RedirectStandardOutput = true;
                alone.WorkingDirectory = Application.StartupPath;
                alone.EnvironmentVariables["WEBM_ALONE"] = "1";
                using (Process p = Process.Start(alone))
                {
                    // The child gets two minutes before it is killed; its output must report one
                    // test run with no failures.
                    if (!p.WaitForExit(120000))
                        p.Kill();
                    Assert.Contains("Total: 1, Errors: 0, Failed: 0", p.StandardOutput.ReadToEnd());
                }
                return;
            }
            FormWebM f = start(false);
            try
            {
                // Hidden from the taskbar so its return there proves Main found and restored it.
                f.ShowInTaskbar = false;
                // Holding the "WebM" mutex makes Main behave as a second launch, with an instance
                // already running.
                using (new System.Threading.Mutex(true, "WebM"))
                    program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                Assert.True(f.ShowInTaskbar);
            }
            finally { end(f); }
        }

        [Fact]
        public void MessagePanelShowsMessagesFromAnyThreadAndPins()
        {
            // log false keeps the log file from being created again, so opening it must fail once
            // it is deleted.
            FormWebM f = start(false, log: false);
            try
            {
                File.Delete(LogFile.currentLogFilePath());
                Panel panel = f.Get<Panel>("panelMessages");
                ToolStripButton label = f.Get<ToolStripButton>("toolStripLabelMessages");
                // addMessage called from a pool thread must still reach the text box, which
                // belongs to the UI thread.
                Task.Run(() => UI.call(f, "addMessage", "Worker says hello"));
                Assert.True(UI.waitFor(() => messages(f).Contains("Worker says hello"), 10));
                Assert.NotNull(label.Image);

                // Hover shows the panel and leaving hides it after a short delay.
                UI.call(f, "toolStripLabelMessages_MouseHover", label, EventArgs.Empty);
                Assert.True(panel.Visible);
                UI.call(f, "toolStripLabelMessages_MouseLeave", label, EventArgs.Empty);
                Assert.True(UI.waitFor(() => !panel.Visible, 5));

                // A click pins the panel, so leaving it two seconds later still leaves it visible.
                label.PerformClick();
                Assert.True(panel.Visible);
                UI.call(f, "toolStripLabelMessages_MouseLeave", label, EventArgs.Empty);
                UI.waitFor(() => false, 2);
                Assert.True(panel.Visible);

                f.Get<ToolStripMenuItem>("openLogFileToolStripMenuItem").PerformClick();
                Assert.Contains("Could not open current Log File! File not found! (" + LogFile.currentLogFilePath() + ")", messages(f));
            }
            finally { end(f); }
        }

        // J50: while the log file is busy, entries logged from several threads are queued; once it is free the retry
        // thread writes every one of them once, also those logged while it is writing.
        [Fact]
        public void EntriesLoggedWhileTheLogFileIsBusyAreAllWrittenOnce()
        {
            // The flag is static and shared, so its old value is put back in the finally.
            bool use = LogFile.useLogFiles;
            LogFile.useLogFiles = true;
            // A fresh tag marks this run's lines in a log file that other tests also write to.
            string path = LogFile.currentLogFilePath(), tag = Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Func<string[]> logged = () =>
            {
                // FileShare.ReadWrite lets the file be read while the logger may still hold it
                // open.
                using (StreamReader r = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return r.ReadToEnd().Split('\n').Where(l => l.Contains(tag)).ToArray();
            };
            try
            {
                // Three threads of 2000 entries each, plus the "busy" entry, give 6001 lines.
                // Every line is unique through its thread and loop numbers.
                System.Threading.Thread[] writers = Enumerable.Range(0, 3).Select(w => new System.Threading.Thread(() =>
                {
                    for (int i = 0; i < 2000; i++)
                    {
                        LogFile.writeLogFile(tag + " " + w + "." + i);
                        // A pause every ten entries lets the writers interleave with the retry
                        // thread.
                        if (i % 10 == 0)
                            System.Threading.Thread.Sleep(1);
                    }
                })).ToArray();
                // Holding the file with FileShare.None makes every write fail, so the entries are
                // queued.
                using (new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                {
                    LogFile.writeLogFile(tag + " busy");
                    foreach (System.Threading.Thread w in writers)
                        w.Start();
                    // The file is released after 5 ms, while the writers are still logging, so
                    // some entries arrive while the retry thread is writing.
                    System.Threading.Thread.Sleep(5);
                }
                foreach (System.Threading.Thread w in writers)
                    w.Join();
                // Waits up to 20 for all 6001 lines, then one more second so a late duplicate
                // would also be counted.
                UI.waitFor(() => logged().Length >= 6001, 20);
                UI.waitFor(() => false, 1);
                string[] lines = logged();
                // The total and the distinct count must both be 6001: nothing lost and nothing
                // written twice.
                Assert.Equal(new[] { 6001, 6001 }, new[] { lines.Length, lines.Distinct().Count() });
            }
            finally { LogFile.useLogFiles = use; }
        }
    }

    /// <summary>
    /// Lets every test read any object's private field by name, such as controls, workers, settings
    /// or strings, through UI.field.
    /// </summary>
    static class PrivateFields
    {
        public static T Get<T>(this object target, string name) { return UI.field<T>(target, name); }
    }
}
