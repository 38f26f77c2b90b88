/*
 * Checks that Settings writes its values to Settings.ini under StartupPath and that a new Settings
 * reads them back, and that a missing file yields the defaults. Each test deletes the file first,
 * so the constructor starts from nothing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WebM.Tests
{
    // Settings keeps its values in <StartupPath>\Settings.ini through the INILib stand-in.
    [Collection("Settings.ini")]
    public class SettingsTests
    {
        /// <summary>
        /// The file that Settings reads in its constructor and writes in writeConfigurationFile.
        /// </summary>
        static string iniPath { get { return Path.Combine(Application.StartupPath, "Settings.ini"); } }

        [Fact]
        public void SavedSettingsAreReadBackByANewSettings()
        {
            // Without an old file, only what this test saves can be read back.
            File.Delete(iniPath);
            Settings saved = new Settings();
            saved.ColorBackground1 = Color.DarkGreen;
            saved.ColorText3 = Color.Yellow;
            saved.useManualProxy = true;
            saved.proxayHost = "proxy.test";
            saved.proxyPort = "8081";
            saved.refreshSitesList = new Settings.refresh(3, Settings.refresh.RefreshEvery.hours);
            saved.refreshWatchedKeywords = new Settings.refresh(2, Settings.refresh.RefreshEvery.days);
            saved.maxWatchedKeywordPosition = 30;
            LogFile.useLogFiles = false;
            LogFile.eraseLogFilesOlder = 7;
            saved.user = "owner@example.com";
            saved.setPassword("s3cret pass");
            // These flags choose which sections writeConfigurationFile writes.
            saved.saveDesignSettings = saved.saveGeneralSettings = saved.saveLogFilesSettings = saved.saveDefaultUser = true;
            saved.writeConfigurationFile();
            // Switches the manual proxy off again and applies that, so the test's own requests
            // don't go through proxy.test.
            saved.useManualProxy = false;
            saved.setProxy();

            // The password must not appear as plain text in the file.
            Assert.DoesNotContain("s3cret", File.ReadAllText(iniPath));
            Settings read = new Settings();
            read.useManualProxy = false;
            read.setProxy();
            Assert.Equal(Color.DarkGreen.ToArgb(), read.ColorBackground1.ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), read.ColorText3.ToArgb());
            Assert.Equal("proxy.test", read.proxayHost);
            Assert.Equal("8081", read.proxyPort);
            Assert.Equal(3, read.refreshSitesList.refreshRate);
            Assert.Equal(Settings.refresh.RefreshEvery.hours, read.refreshSitesList.refreshEvery);
            Assert.Equal(Settings.refresh.RefreshEvery.days, read.refreshWatchedKeywords.refreshEvery);
            Assert.Equal(30, read.maxWatchedKeywordPosition);
            Assert.False(LogFile.useLogFiles);
            Assert.Equal(7, LogFile.eraseLogFilesOlder);
            Assert.Equal("owner@example.com", read.defaultUser);
            // The password is still recovered from what the file holds.
            Assert.Equal("s3cret pass", read.getDefaultUserPassword());

            // A default user saved with an empty password keeps none, and the general settings are saved with it.
            read.setPassword("");
            read.proxayHost = "other.test";
            read.saveDefaultUser = read.saveGeneralSettings = true;
            // Writes the default user with an empty password along with the changed proxy host.
            read.writeConfigurationFile();
            Settings again = new Settings();
            again.useManualProxy = false;
            again.setProxy();
            // The proxy host changes, the user is kept, and the password is empty.
            Assert.Equal(new[] { "other.test", "owner@example.com", "" }, new[] { again.proxayHost, again.defaultUser, again.getDefaultUserPassword() });
            // Deleted so no other test in the collection reads these values.
            File.Delete(iniPath);
        }

        [Fact]
        public void AbsentSettingsFileGivesTheDefaults()
        {
            File.Delete(iniPath);
            Settings s = new Settings();
            // Defaults: SteelBlue background, 30000 ms timeout, depth 100, no manual proxy, and no
            // default user or password.
            Assert.Equal(Color.SteelBlue.ToArgb(), s.ColorBackground1.ToArgb());
            Assert.Equal(30000, s.timeout);
            Assert.Equal(100, s.maxWatchedKeywordPosition);
            Assert.False(s.useManualProxy);
            Assert.Equal("", s.defaultUser);
            Assert.Equal("", s.getDefaultUserPassword());
            // With no user there is no key to code site info with: the calls give null instead of hanging.
            bool coded = true;
            // The calls run on a background thread; coded starts true, so it becomes false only if
            // both calls finish and return null.
            System.Threading.Thread code = new System.Threading.Thread(() => coded = s.encodeSiteInfo("ftp-secret") != null || s.decodeSiteInfo("1 2 3 4") != null);
            code.IsBackground = true;
            code.Start();
            // The 10 s join fails the test on a hang instead of blocking it.
            Assert.True(code.Join(10000) && !coded);
            Assert.Equal(Settings.refresh.RefreshEvery.none, s.refreshSitesList.refreshEvery);
            Assert.Equal(Settings.refresh.RefreshEvery.minutes, s.defaultRefreshSiteResponse.refreshEvery);
            Assert.True(s.checkForUpdatesAtStartup);
        }
    }
}
