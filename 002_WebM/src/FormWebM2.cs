/*
 * Builds the main window of a webmaster-tools desktop client and ties its background work to the
 * UI thread. The constructor creates the helper objects and dialogs, hooks the System.Timers
 * timers, and checks a stored licence serial, which sets the demo state. Each timer handler
 * compares the current thread with mainThread and re-enters itself through Invoke or BeginInvoke,
 * so its real work runs on the UI thread. It starts a BackgroundWorker only when the workers it
 * conflicts with are idle, and otherwise delays its timer by one second. The demo flag limits
 * several paths, and the registration handler can change it, with demoStateChanged then bringing
 * the UI into line.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Reflection;
using System.Net;
using System.Web;
using System.Xml;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.InteropServices;



using GlacialComponents.Controls.GlacialListView;

using Google.GData.WebmasterTools;

using ExtendedDotNET.Controls.Progress;

namespace WebM
{
    public partial class FormWebM : Form
    {
        /// <summary>
        /// Set to stop an ongoing scan; nothing in the code shown reads or writes it.
        /// </summary>
        bool stopScan = false;
        /// <summary>
        /// Decides whether FormClosing really closes the form or only hides it to the tray; only
        /// closeApplication sets it to true.
        /// </summary>
        bool close = false;
        bool refreshingUrl = false;
        bool variabilaInutila1=false;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Order matters here. The dialogs, and settingsWindow above all, must exist before
        /// demoStateChanged runs near the end, because that method calls
        /// settingsWindow.changeDemoState. mainThread must be recorded before any timer can fire,
        /// since every tick handler compares against it.
        /// </summary>
        public FormWebM()
        {
            WNDCLASSEX lpFrm = new WNDCLASSEX();
            // Win32 requires cbSize to hold the structure's own byte size, or RegisterClassEx
            // rejects the class.
            lpFrm.cbSize=(uint)Marshal.SizeOf(lpFrm);
            lpFrm.lpszClassName = "WebMClass";
            lpFrm.cbClsExtra = 0;
            lpFrm.cbWndExtra = 0;
            lpFrm.hbrBackground = IntPtr.Zero;
            lpFrm.hCursor = IntPtr.Zero;
            lpFrm.hIcon = IntPtr.Zero;
            lpFrm.hIconSm = IntPtr.Zero;
            lpFrm.lpszMenuName = "";
            lpFrm.style = 0x00000000;
            lpFrm.hInstance = Marshal.GetHINSTANCE(Process.GetCurrentProcess().MainModule.GetType().Module);
            // The delegate is stored in a field as well as in the structure, so it stays reachable
            // while native code keeps a pointer to it.
            wndProcD = new WndProcDeleg(wndProcF);
            lpFrm.lpfnWndProc = wndProcD;
            // A parent handle of -3 is the Win32 HWND_MESSAGE value, which makes this a
            // message-only window rather than a visible one; it is created only if registering the
            // class succeeded.
            if (RegisterClassEx(ref lpFrm) != 0)
                CreateWindowEx(0, "WebMClass", "WebM", 0, 0, 0, 0, 0, new IntPtr(-3), IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            InitializeComponent();
            // Timer callbacks run on pool threads and compare Thread.CurrentThread with this value
            // to decide whether they must marshal back to the form.
            mainThread = Thread.CurrentThread;

            userSites = new SitesManager();
            userSites.messages.newMessages += new MessagesClass.newMessagesDelegate(messages_newMessages);
            /////////SITES MONITORING
            userSites.siteMonitoringTimer.refreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(siteMonitoringTimer_Tick);
            // The site-monitoring timer starts at once, before the settings and the licence check
            // exist; its handler only delays itself while bw_getSites is busy.
            userSites.siteMonitoringTimer.refreshTimer.Start();
            ///////////////////////////////////////////
            appSettings = new Settings();
            appSettings.refreshSitesList.refreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(refreshSitesListTimer_Tick);
            appSettings.refreshSitesMessages.refreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(refreshSitesMessagesTimer_Tick);
            appSettings.refreshWatchedKeywords.refreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(refreshWatchedKeywordsTimer_Tick);

            appSettings.colorsChanged += new Settings.change(changeColors);

            connectWindow = new Connect(appSettings);
            connectWindow.Owner = this;
            addWindow = new FormAddSites(appSettings);
            addWindow.Owner = this;
            removeWindow = new FormRemoveSites(appSettings);
            removeWindow.Owner = this;
            // The dialog receives the demo value as it stands before the licence check below;
            // demoStateChanged later passes it the final value through changeDemoState.
            settingsWindow = new FormSettings(appSettings,demo);
            settingsWindow.Owner = this;
            // Raises colorsChanged, which is already wired to changeColors, so the form takes the
            // configured colours on the first paint.
            appSettings.changeColors();
            // An index of -1 means no site is selected; refreshSitesMessagesTimer_Tick and the
            // keyword progress handler both test for it.
            currentSiteIndex = -1;
            oldSiteIndex = -1;

            glvKeywords.Columns["ColumnSignificance"].EmbeddedControlTemplateType = typeof(ExtendedDotNET.Controls.Progress.ProgressBar);
            glvSitemaps.Columns["ColumnDelete"].EmbeddedControlTemplateType = typeof(Button);
            glvSitemaps.Columns["ColumnResubmit"].EmbeddedControlTemplateType = typeof(Button);

            // These delegates are kept in fields so worker threads can pass them to Invoke when
            // they add sitemap rows and tree nodes.
            addToGLV = new addToGlacialListView(addToGLVSitemapLinks);
            addToTV = new treeNodeDelegate(addToTVSitemapLinks);
            changeImageForTVNode = new treeNodeDelegate(changeImageForTVSitemapLinksNode);
            
            alert = new TrayIcon(Icon, Properties.Resources.webmAlert, Application.ProductName);
            alert.doubleClick += new EventHandler(makeFormVisible);
            alert.exit += new EventHandler(closeApplication);
            alert.show += new EventHandler(makeFormVisible);
           

            // Simulates a click so the Webmaster Tools view is the one open at start.
            toolStripButtonWebmasterTools_Click(this, EventArgs.Empty);

            tmWaitMessageWindow = new System.Timers.Timer();
            tmWaitMessageWindow.Interval = 1000;
            // Each second the timer calls the message box's mouse-leave handler, which gives the
            // message window a delay before it reacts.
            tmWaitMessageWindow.Elapsed += new ElapsedEventHandler(textBoxMessages_MouseLeave);

            toolStripUser.Renderer.RenderDropDownButtonBackground += new ToolStripItemRenderEventHandler(Renderer_RenderBackground);
            toolStripUser.Renderer.RenderButtonBackground += new ToolStripItemRenderEventHandler(Renderer_RenderBackground);
            toolStripUser.Renderer.RenderMenuItemBackground += new ToolStripItemRenderEventHandler(Renderer_RenderBackground);

            // CreateSubKey opens the key if it already exists, so this never fails just because
            // the key is missing, and it returns an empty key on first run.
            Microsoft.Win32.RegistryKey rkSerial = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\SeoWebM");
            if (rkSerial.GetValue("Serial") != null && rkSerial.GetValue("Name") != null)
            {
                string regSerial = rkSerial.GetValue("Serial").ToString().Trim();
                string regName = rkSerial.GetValue("Name").ToString().Trim();
                // The serial is stored encrypted with the name as key material, so it must be
                // decrypted with the same name before it is sent.
                if (regSerial.Length > 0)
                {
                    regSerial = decryptSerial(regSerial, regName);
                    // Any failure, such as no network, bad XML or a missing element, is swallowed,
                    // and the app keeps its current demo value.
                    try
                    {
                        HttpWebRequest req = requestManager.createHttpWebRequest(@"http://licensing.example/lic.php?serial=" + regSerial + "&app=SEOWebM", appSettings, null);
                        WebResponse WResponse = req.GetResponse();
                        using (XmlReader reader = XmlReader.Create(WResponse.GetResponseStream()))
                        {
                            // Only a result of "ok", in any letter case, leaves demo mode. The
                            // other fields are read in order from the same forward-only reader, so
                            // they must follow result in the response.
                            if (xmlHelp.readValueForNextStringElement(reader, "result").ToLower() == "ok")
                                demo = false;
                            string regValidity = xmlHelp.readValueForNextStringElement(reader, "validity") ?? "";
                            string regType = xmlHelp.readValueForNextStringElement(reader, "type") ?? "";
                            string regMessage = xmlHelp.readValueForNextStringElement(reader, "message") ?? "";
                            // The reply's details are written back to the registry whether or not
                            // the serial was accepted.
                            rkSerial.SetValue("Validity", regValidity);
                            rkSerial.SetValue("Type", regType);
                            rkSerial.SetValue("Message", regMessage); reader.Close();
                        }
                        WResponse.Close();
                    }
                    catch
                    {
                    }
                }
            }
            // Runs after the licence check so the advert panel, register timer and settings dialog
            // match the final demo value.
            demoStateChanged();
            comboBoxSitesShown.Text = getShowSiteText(showSites.all);
            
            writeToRTBD = new writeRTB(writeToRTBF);
            markGLVItemAsSelectedD = new MarkItemDelegate(markGLVItemAsSelectedF);
            redirectD = new redirectDelegate(redirectF);
            onRedirectScanD = new onRedirect(onRedirectScanF);

            glvSiteMonitoring.Columns["ColumnUseRefresh"].ComparerHelper = new CheckboxComparer();
            glvSiteMonitoring.Columns["ColumnKeepHistory"].ComparerHelper = new CheckboxComparer();

            // AutoReset false makes this a one-shot 500 ms delay that fires once per Start.
            searchSiteTimer.Interval = 500;
            searchSiteTimer.Elapsed += new ElapsedEventHandler(searchSiteTimer_Elapsed);
            searchSiteTimer.AutoReset = false;
        }



        
        /// <summary>
        /// Paints tool strip items by hand. An item that is hovered or pressed gets the third
        /// background and text colours, and any other item gets the first pair, so the strip
        /// follows the configured colour scheme.
        /// </summary>
        private void Renderer_RenderBackground(object sender, ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected || e.Item.Pressed)
            {
                using (SolidBrush brush = new SolidBrush(appSettings.ColorBackground3))
                    e.Graphics.FillRectangle(brush, e.Item.ContentRectangle);
                e.Item.ForeColor = appSettings.ColorText3;
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(appSettings.ColorBackground1))
                    e.Graphics.FillRectangle(brush, e.Item.ContentRectangle);
                e.Item.ForeColor = appSettings.ColorText1;
            }
        }
        /// <summary>
        /// Restores the form from the tray. Going to Minimized and then Normal forces a real
        /// restore whatever the current state, and ShowInTaskbar undoes the hiding done in
        /// FormClosing.
        /// </summary>
        private void makeFormVisible(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            WindowState = FormWindowState.Normal;
            Activate();
            ShowInTaskbar = true;
        }
        private void closeApplication(object sender, EventArgs arg)
        {
            // Must be set before Close, or FormClosing cancels the close and only minimises the
            // window.
            close = true;
            stopWorkClearAll(true);
            Close();
        }


        /// <summary>
        /// Runs once, when the form is first shown. It counts launches in demo mode, may check for
        /// updates, and then asks the user to log in; a successful login starts loading the site
        /// list in the background.
        /// </summary>
        private void FormWebM_Shown(object sender, EventArgs e)
        {
            if (demo)
            {
                appSettings.showUpgrade += 1;
                appSettings.writeConfigurationFile();
                // With the counter saved first, the register panel pops up on every third demo
                // start, when showUpgrade reaches 3, 6, 9 and so on.
                if (appSettings.showUpgrade % 3 == 0)
                    registerTimer_Tick(sender, e);
            }
            if (appSettings.checkForUpdatesAtStartup)
                checkForUpdatesToolStripMenuItem_Click(this, EventArgs.Empty);
           
            // Passing true asks the connect dialog to connect; it returns false if the user
            // cancels, and then no sites are loaded.
            if (connectUser(true))
            {
                if (bw_getSites.IsBusy)
                    addMessage("BUSY! Try later");
                else
                {
                    loadingSiteInfo.Visible = true;
                    loadingSiteInfo.BringToFront();
                    loadingSiteInfo.setStatus = "Loading Sites";
                    loadingSiteInfo.Refresh();
                    // Locks the controls that must not be used while the site list loads; the
                    // worker's completion handler is expected to undo it.
                    blockForGetSites();
                    bw_getSites.RunWorkerAsync();
                }
            }
            try
            {
                if (alert.applicationAlertIcon == null)
                    alert.applicationAlertIcon = Properties.Resources.webmAlert;
            }
            catch { }
        }

        /// <summary>
        /// Closing from the window button only hides the app: it minimises, leaves the taskbar and
        /// cancels the close. A real close happens only after closeApplication has set close, and
        /// then the tray icon is removed as well.
        /// </summary>
        private void FormWebM_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!close)
            {
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                e.Cancel = true;
            }
            else
                alert.close();
        }


        /// <summary>
        /// Encrypts the serial with DES for storage in the registry and returns the result as text
        /// via Settings.getStringFromBytes. It returns null for a null or empty serial, or when
        /// encryption throws, after logging the error.
        /// </summary>
        private string encryptSerial(string serial, string name)
        {
            if (serial != null && serial != "")
            {
                try
                {
                    byte[] array = Encoding.Unicode.GetBytes(serial);
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                    des.Padding = PaddingMode.Zeros;
                    // An empty or null name is replaced by the same default that
                    // registerApp_onRegister stores, so encryption and later decryption derive the
                    // same key.
                    if (name == null || name == "")
                        name = "New Name";
                    // Repeats the name until it has at least eight characters, then keeps the
                    // first eight; for example "Ann" becomes "AnnAnn", then "AnnAnnAnnAnn", and is
                    // cut to "AnnAnnAn".
                    while (name.Length < 8)
                        name += name;
                    name = name.Substring(0, 8);
                    // Each UTF-16 character takes two bytes, so four characters give the eight
                    // bytes DES needs for both key and IV; with "AnnAnnAn" the key comes from
                    // "AnnA" and the IV from "nnAn".
                    des.Key = Encoding.Unicode.GetBytes(name.Substring(0, 4));
                    des.IV = Encoding.Unicode.GetBytes(name.Substring(4, 4));
                    return Settings.getStringFromBytes(des.CreateEncryptor().TransformFinalBlock(array, 0, array.Length));
                }
                catch (Exception e)
                {
                    LogFile.writeLogFile(e.Message, "Encrypt Text");
                }
            }
            return null;
        }
        /// <summary>
        /// Reverses encryptSerial with the same name-derived key and IV, and returns null on empty
        /// input or on any failure, which is logged.
        /// </summary>
        private string decryptSerial(string serial, string name)
        {
            if (serial != null && serial != "")
            {
                try
                {
                    byte[] array = Settings.getBytesFromString(serial);
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                    des.Padding = PaddingMode.Zeros;
                    if (name == null || name == "")
                        name = "New Name";
                    while (name.Length < 8)
                        name += name;
                    name = name.Substring(0, 8);
                    des.Key = Encoding.Unicode.GetBytes(name.Substring(0, 4));
                    des.IV = Encoding.Unicode.GetBytes(name.Substring(4, 4));
                    // Zero padding fills the last block with zero bytes, which decode to '\0'
                    // characters; splitting on '\0' and taking the first part drops them. For
                    // example, a five-character serial is 10 bytes, padded to 16, which leaves
                    // three trailing '\0' characters.
                    return Encoding.Unicode.GetString(des.CreateDecryptor().TransformFinalBlock(array, 0, array.Length)).Split(new char[] { '\0' })[0];
                }
                catch (Exception e)
                {
                    LogFile.writeLogFile(e.Message, "Decrypt Text");
                }
            }
            return null;
        }
        /// <summary>
        /// Brings the UI into line with the demo flag. In demo mode it loads an advert, shows the
        /// advert panel and starts an hourly register reminder; otherwise it hides the panel and
        /// stops the reminder. In both cases it tells the settings dialog the new state.
        /// </summary>
        private void demoStateChanged()
        {
            if (demo)
            {
                setAdvertisement();
                splitContainerSelectedSiteAndAdd.Panel2Collapsed = false;
                registerTimer = new System.Timers.Timer();
                // 3,600,000 ms is one hour between register reminders.
                registerTimer.Interval = 3600000;
                registerTimer.Start();
                registerTimer.Elapsed += new ElapsedEventHandler(registerTimer_Tick);
            }
            else
            {
                splitContainerSelectedSiteAndAdd.Panel2Collapsed = true;
                // Any failure of Stop is ignored, so leaving demo mode always goes on to update
                // the settings dialog.
                try
                {
                    registerTimer.Stop();
                }
                catch { }
            }
            settingsWindow.changeDemoState(demo);
        }

        /// <summary>
        /// Shows the register panel while in demo mode and stops the reminder timer once
        /// registered. Elapsed fires on a pool thread, so the call is sent back to the UI thread
        /// with Invoke, which blocks the timer thread until the handler ends.
        /// </summary>
        private void registerTimer_Tick(object sender, EventArgs e)
        {
            if (Thread.CurrentThread == mainThread)
            {
                if (demo)
                {
                    if (!registerApp.Visible)
                        registerApp.Visible = true;
                    registerApp.BringToFront();
                    
                }
                else
                {
                    try
                    {
                        registerTimer.Stop();
                    }
                    catch { }
                }
            }
            else
                this.Invoke(new ElapsedEventHandler(registerTimer_Tick), new object[] { sender, e });

        }
        private void registerApp_onClose(object sender, EventArgs e)
        {
            if (registerApp.Visible)
            {
                registerApp.Visible = false;
                registerApp.SendToBack();
            }
        }
        /// <summary>
        /// Sends the typed serial to the licence server and sets demo from the reply: only a result
        /// of "ok" succeeds, and any exception or other result puts the app in demo mode. It then
        /// reports the outcome, updates the UI and saves the serial and the reply's details in the
        /// registry.
        /// </summary>
        private void registerApp_onRegister(object sender, EventArgs e)
        {
            bool registerSucceded=false;
            string type="", message="",validity="";
            try
            {
                HttpWebRequest req = requestManager.createHttpWebRequest(@"http://licensing.example/lic.php?serial=" + registerApp.register_serial + "&app=SEOWebM", appSettings, null, "GET");
                HttpWebResponse WResponse = (HttpWebResponse)req.GetResponse();
                // The whole reply is copied into a memory stream so it can be parsed four times;
                // each search starts a new XmlReader after rewinding to position 0, so the
                // elements can come in any order.
                using (MemoryStream memFile = new MemoryStream(Encoding.ASCII.GetBytes((new StreamReader(WResponse.GetResponseStream())).ReadToEnd())))
                {
                    if (xmlHelp.readValueForNextStringElement(XmlReader.Create(memFile), "result").ToLower() == "ok")
                        registerSucceded = true;
                    memFile.Position = 0;
                    validity = xmlHelp.readValueForNextStringElement(XmlReader.Create(memFile), "validity") ?? "";
                    memFile.Position = 0;
                    type = xmlHelp.readValueForNextStringElement(XmlReader.Create(memFile), "type") ?? "";
                    memFile.Position = 0;
                    message = xmlHelp.readValueForNextStringElement(XmlReader.Create(memFile), "message") ?? "";
                }
                WResponse.Close();
            }
            catch (Exception ex)
            {
                addMessage("Can't register: " + ex.Message);
            }
            // Builds text such as "Registration Succeeded", "Details:", "Type: full", one part per
            // line; lines are added only for non-blank fields.
            String regMesage="";
            if (registerSucceded)
            {
                regMesage = "Registration Succeeded";
                demo = false;
            }
            else
            {
                regMesage = "Registration Failed";
                demo = true;
            }
            regMesage += Environment.NewLine + "Details:";
            if (validity != null && validity.Trim()!="")
                regMesage += Environment.NewLine + "Validity: " + validity;
            if (type != null && type.Trim() != "")
                regMesage += Environment.NewLine + "Type: " + type;
            if (message != null && message.Trim() != "")
                regMesage += Environment.NewLine + @"Message: """ + message + @"""";
            // When no detail was added, the dangling "Details:" line and its line break are cut
            // off, leaving just the outcome.
            if (regMesage.EndsWith(Environment.NewLine + "Details:"))
                regMesage=regMesage.Substring(0, regMesage.Length-(Environment.NewLine + "Details:").Length);
            addMessage(regMesage);

            // Runs before the registry writes, so a registry failure cannot leave the UI on the
            // old demo state.
            demoStateChanged();
            Microsoft.Win32.RegistryKey rkSerial = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\SeoWebM");
            try
            {
                // The serial is saved even after a failed registration; if encryption fails, the
                // catch skips it and the other values are still written.
                rkSerial.SetValue("Serial", encryptSerial(registerApp.register_serial, registerApp.register_name));
            }
            catch
            {
            }
            // Storing "New Name" for an empty name matches the default inside encryptSerial, so
            // the constructor later decrypts the serial with the same key.
            if (registerApp.register_name == null || registerApp.register_name == "")
                registerApp.register_name = "New Name";
            rkSerial.SetValue("Name", registerApp.register_name);
            rkSerial.SetValue("Validity", validity);
            rkSerial.SetValue("Type", type);
            rkSerial.SetValue("Message", message);
            rkSerial.Close();
            // The register panel stays open after a failure so the user can correct the serial.
            if (registerSucceded)
                registerApp.close();
        }

        /// <summary>
        /// Loads the advert from the server: the reply's image element gives an image URL that is
        /// downloaded into the picture box, and its link element becomes the click target. Any
        /// failure falls back to a bundled image and a fixed link.
        /// </summary>
        private void setAdvertisement()
        {
            try
            {
                HttpWebRequest req = requestManager.createHttpWebRequest("http://licensing.example/advert.php", appSettings, null);
                using (WebResponse WResponse = req.GetResponse())
                using (XmlReader reader = XmlReader.Create(WResponse.GetResponseStream()))
                {
                    // The image element is read before link because the reader only moves forward,
                    // so the reply must list image first.
                    HttpWebRequest reqImg = requestManager.createHttpWebRequest(xmlHelp.readValueForNextStringElement(reader, "image"), appSettings, null);
                    WebResponse WImgResponse = reqImg.GetResponse();
                    pictureBoxAdvertisement.Image = Image.FromStream(WImgResponse.GetResponseStream());
                    pictureBoxAdvertisement.Tag = xmlHelp.readValueForNextStringElement(reader, "link");
                }
            }
            catch
            {
                pictureBoxAdvertisement.Image = Properties.Resources.advertisement;
            
                pictureBoxAdvertisement.Tag = "http://shop.example/shop/joomla-components/reverse-auction.html";
            }
        }

        /// <summary>
        /// Draws the advert scaled to fit the box while keeping its aspect ratio, centred, with the
        /// spare space cleared to the control colour. It first tries fitting the box's longer side
        /// and switches to the other side if the image would overflow.
        /// </summary>
        private void pictureBoxAdvertisement_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Control);
            PictureBox sourcePictureBox = ((PictureBox)sender);
            {
                int scaleHeight, scaleWidth;
                if (sourcePictureBox.Width > sourcePictureBox.Height)
                {
                    scaleHeight = sourcePictureBox.Height;
                    // Integer arithmetic. For a 200x100 box and a 400x100 image, height 100 gives
                    // width 400, which is too wide, so the else branch below uses width 200,
                    // height 50, and draws at y = (100 - 50) / 2 = 25.
                    scaleWidth = (scaleHeight * sourcePictureBox.Image.Width) / sourcePictureBox.Image.Height;
                    if (scaleWidth <= sourcePictureBox.Width)
                        e.Graphics.DrawImage(sourcePictureBox.Image, new Rectangle((sourcePictureBox.Width - scaleWidth) / 2, 0, scaleWidth, scaleHeight));
                    else
                    {
                        scaleWidth = sourcePictureBox.Width;
                        scaleHeight = (scaleWidth * sourcePictureBox.Image.Height) / sourcePictureBox.Image.Width;
                        e.Graphics.DrawImage(sourcePictureBox.Image, new Rectangle(0, (sourcePictureBox.Height - scaleHeight) / 2, scaleWidth, scaleHeight));
                    }
                }
                else
                {
                    scaleWidth = sourcePictureBox.Width;
                    scaleHeight = (scaleWidth * sourcePictureBox.Image.Height) / sourcePictureBox.Image.Width;
                    if (scaleHeight <= sourcePictureBox.Height)
                        e.Graphics.DrawImage(sourcePictureBox.Image, new Rectangle(0, (sourcePictureBox.Height - scaleHeight) / 2, scaleWidth, scaleHeight));
                    else
                    {
                        scaleHeight = sourcePictureBox.Height;
                        scaleWidth = (scaleHeight * sourcePictureBox.Image.Width) / sourcePictureBox.Image.Height;
                        e.Graphics.DrawImage(sourcePictureBox.Image, new Rectangle((sourcePictureBox.Width - scaleWidth) / 2, 0, scaleWidth, scaleHeight));
                    }
                }
            }
        }

        /// <summary>
        /// The link comes from the Tag set by setAdvertisement; a null Tag or a failing followLink
        /// is ignored.
        /// </summary>
        private void pictureBoxAdvertisement_Click(object sender, EventArgs e)
        {
            try
            {
                followLink(pictureBoxAdvertisement.Tag.ToString());
            }
            catch { }
        }
        /// <summary>
        /// Reloads the site list on its timer, but only when none of the five workers that read or
        /// change the sites is running; otherwise it retries in one second through delay.
        /// </summary>
        private void refreshSitesListTimer_Tick(object sender, EventArgs e)
        {
            if (Thread.CurrentThread == mainThread)
            {
                if (!bw_getSites.IsBusy && !bw_InitializeSites.IsBusy && !bw_InitializeSite.IsBusy && !bw_scanURL.IsBusy && !bw_getSiteMonitoringStatus.IsBusy)
                {
                    // Clears the current work without the full reset used when the user changes,
                    // before the list is fetched again with the refreshSitesInfo option.
                    stopWorkClearAll(false);
                    bw_getSites.RunWorkerAsync(appSettings.refreshSitesInfo);
                }
                else appSettings.refreshSitesList.delay(1000);
            }
            else
                this.Invoke(new ElapsedEventHandler(refreshSitesListTimer_Tick), new object[] { sender, e });
        }

        /// <summary>
        /// Refreshes user and site messages when no site loading or initialising is running, and
        /// repaints the messages list only for a selected, verified site; a paint failure is
        /// ignored.
        /// </summary>
        private void refreshSitesMessagesTimer_Tick(object sender, EventArgs e)
        {
            if (Thread.CurrentThread == mainThread)
            {
                if (!bw_getSites.IsBusy && !bw_InitializeSites.IsBusy)
                {
                    getUserMessages();
                    if (currentSiteIndex >= 0 && userSites[currentSiteIndex].isVerified)
                    {
                        try
                        {
                            paintGLVMessages();
                            
                        }
                        catch
                        { }
                    }
                }
                else appSettings.refreshSitesMessages.delay(1000);
            }
            else
                this.Invoke(new ElapsedEventHandler(refreshSitesMessagesTimer_Tick), new object[] { sender, e });
        }

        /// <summary>
        /// Starts a refresh of every site's watched keywords unless sites are loading or the
        /// single-site keyword refresh is running, in which case it retries in one second. If the
        /// all-sites refresh is already running, this tick is simply skipped and not delayed.
        /// </summary>
        private void refreshWatchedKeywordsTimer_Tick(object sender, EventArgs e)
        {
            if (Thread.CurrentThread == mainThread)
            {
                if (!bw_getSites.IsBusy && !bw_InitializeSites.IsBusy && !bw_refreshKeywordWatcher.IsBusy)
                {
                    // The worker gets its own copy of the list, so a sites refresh cannot change
                    // it underfoot.
                    if (!bw_refreshAllWatchedKeywords.IsBusy)
                        bw_refreshAllWatchedKeywords.RunWorkerAsync(new List<SiteClass>(userSites.Sites));
                }
                else appSettings.refreshWatchedKeywords.delay(1000);
            }
            else
                this.Invoke(new ElapsedEventHandler(refreshWatchedKeywordsTimer_Tick), new object[] { sender, e });
        }
        //SITE MONITORING
        private void setNextSiteMonitoringRefreshClock(double timeMiliSec)
        {
            // Shows how long until the next monitored site refreshes; 0 hides the label. Failures,
            // such as invoking on a disposed strip, are ignored.
            try
            {
                if (Thread.CurrentThread != mainThread)
                    this.statusStripSiteMonitoring.Invoke(new setClockDelegate(setNextSiteMonitoringRefreshClock), new object[] { timeMiliSec });
                else
                {
                    if (timeMiliSec == 0)
                    {
                        tsslNextRefreshIn.Visible = false;
                        tsslNextRefreshClock.Visible = false;
                    }
                    else
                    {
                        // Under five seconds the clock turns dark red as a warning.
                        if (timeMiliSec < 5000)
                            tsslNextRefreshClock.ForeColor = Color.DarkRed;
                        else
                            tsslNextRefreshClock.ForeColor = Color.Black;
                        // Shown as days.hours:minutes:seconds; for example 90,061,000 ms shows as
                        // 01.01:01:01.
                        tsslNextRefreshClock.Text = TimeSpan.FromMilliseconds(timeMiliSec).ToString(@"dd\.hh\:mm\:ss");
                        tsslNextRefreshIn.Visible = true;
                        tsslNextRefreshClock.Visible = true;
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Counts down each monitored site and starts a status check when any site runs out. Unlike
        /// the other ticks, it marshals with BeginInvoke, so the timer thread does not wait for the
        /// UI.
        /// </summary>
        private void siteMonitoringTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Thread.CurrentThread == mainThread)
                {
                    if (bw_getSites.IsBusy)
                        userSites.siteMonitoringTimer.delay(1000);
                    else
                    {
                        bool refreshCalled = false;
                        // 0 means no pending refresh was found, which hides the clock; only
                        // positive times compete for the minimum.
                        double closestSiteRefresh = 0;
                        foreach (SiteClass site in userSites.Sites)
                        {
                            if (site.site_monitor.useRefresh)
                                if (site.site_monitor.timeLeftTillRefresh > 0)
                                {
                                    // The minimum is taken before this tick's subtraction. With a
                                    // 1000 ms interval and 2500 ms left, the clock shows 2500,
                                    // 1500, 500; the value then becomes -500, and on the next tick
                                    // the site is marked for refresh and its countdown reset.
                                    if (site.site_monitor.timeLeftTillRefresh < closestSiteRefresh || closestSiteRefresh==0)
                                        closestSiteRefresh = site.site_monitor.timeLeftTillRefresh;
                                    site.site_monitor.timeLeftTillRefresh -= userSites.siteMonitoringTimer.refreshTimer.Interval;
                                }
                                else
                                {
                                    refreshCalled = true;
                                    site.site_monitor.timerTicked = true;
                                    site.site_monitor.resetTimeLeftTillRefresh();
                                }
                            // In demo mode the loop stops after the first site, whether or not
                            // that site uses refresh, so only one site is ever monitored.
                            if (demo)
                            {
                                break;
                            }
                        }
                        setNextSiteMonitoringRefreshClock(closestSiteRefresh);

                        // A refresh that comes due while the worker is busy does not start a
                        // second run; the sites keep their timerTicked mark and have their
                        // countdown reset.
                        if (!bw_getSiteMonitoringStatus.IsBusy)
                        {
                            if (refreshCalled)
                            {
                                blockForSiteMonitoring();
                                // The worker receives the current site filter from the combo box
                                // and the refresh analysis type as an object array.
                                bw_getSiteMonitoringStatus.RunWorkerAsync(new object[] {
                                    getShowSiteType(toolStripComboBoxSitesShown.Text), analyzeType.refresh });
                            }
                        }
                    }
                }
                else
                    this.BeginInvoke(new ElapsedEventHandler(siteMonitoringTimer_Tick), new object[] { sender, e });
            }
            catch { }
        }

        /// <summary>
        /// Repaints the Keyword Watcher when the site just refreshed is the one shown, unless the
        /// watcher's own refresh is working on its rows.
        /// </summary>
        private void bw_refreshAllWatchedKeywords_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is compared by reference with the selected site object, so the progress
            // report must carry the same instance as userSites holds.
            if (currentSiteIndex >= 0 && (object)userSites[currentSiteIndex] == e.UserState && groupBoxKeywordWatcher.Enabled && !bw_refreshKeywordWatcher.IsBusy)
                paintGLVKeywordWatcher();
        }

        private void bw_refreshAllWatchedKeywords_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                LogFile.writeLogFile(e.Error, "Refresh Watched Keywords");
        }

        /// <summary>
        /// Runs on the worker thread. For each site the demo rule allows, every engine watched for
        /// each keyword is refreshed as the Keyword Watcher's own refresh does it, the site's
        /// keywords are saved, and progress 0 carries the site.
        /// </summary>
        private void bw_refreshAllWatchedKeywords_DoWork(object sender, DoWorkEventArgs e)
        {
            // The list is the copy made in refreshWatchedKeywordsTimer_Tick, so sites added or
            // removed meanwhile do not affect this loop.
            foreach (SiteClass site in (List<SiteClass>)e.Argument)
            {
                if (!canDo_DemoConditionTest(site) || site.site_watchedKeywords.watchedKeywords.Count == 0)
                    continue;
                // ToArray iterates over a snapshot of the keywords, so the list can change while
                // the slow position lookups run.
                foreach (KeywordsWatcherClass.WKeywordClass wKeyword in site.site_watchedKeywords.watchedKeywords.ToArray())
                    foreach (KeywordsWatcherClass.searchEngines engine in Enum.GetValues(typeof(KeywordsWatcherClass.searchEngines)))
                        if (wKeyword.getPosition(engine) != (int)KeywordsWatcherClass.positionValues.erasePositionValue)
                        {
                            // One failed lookup is logged and the rest still run, so one bad
                            // keyword or engine does not stop the site's refresh.
                            try
                            {
                                wKeyword.refreshPosition(engine, appSettings, site.siteTitle);
                            }
                            catch (Exception er)
                            {
                                LogFile.writeLogFile(er, "Refresh Watched Keyword " + wKeyword.keyword + " for Site " + site.siteTitle);
                            }
                        }
                site.writeSiteWatchedKeywordsInfo(appSettings);
                bw_refreshAllWatchedKeywords.ReportProgress(0, site);
            }
        }

        /// <summary>
        /// Shows the connect dialog, with the connect flag passed in. Only OK marks the user as
        /// logged in and shows the user name; a cancel keeps any earlier login and shows "NO USER!"
        /// only if there was none.
        /// </summary>
        private bool connectUser(bool connect)
        {
            connectWindow.connect = connect;
            if (connectWindow.ShowDialog() == DialogResult.OK)
            {
                appSettings.isLoggedIn = true;
                tslUser.Text = appSettings.user;
                return true;
            }
            else
            {
                if(!appSettings.isLoggedIn)
                    tslUser.Text = "NO USER!";
                return false;
            }
        }
        private void changeUser_Click(object sender, EventArgs e)
        {
            if (connectUser(false))
            {
                // Runs only after a new login succeeded, fully resetting the previous user's work
                // before that user's sites are loaded.
                stopWorkClearAll(true);
                if (bw_getSites.IsBusy)
                    addMessage("BUSY! Try later");
                else
                {
                    loadingSiteInfo.Visible = true;
                    loadingSiteInfo.BringToFront();
                    loadingSiteInfo.setStatus = "Loading Sites";
                    loadingSiteInfo.Refresh();
                    blockForGetSites();
                    bw_getSites.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Fetches messages for the user and all sites, then rebuilds the messages menu. The menu
        /// icon switches to the new-message image if any message is unread.
        /// </summary>
        private void getUserMessages()
        {
            userSites.messages.refreshSitesMessages(appSettings, userSites.Sites);
            userMessagesToolStripMenuItem.DropDownItems.Clear();
            userMessagesToolStripMenuItem.Image = imageListWebM16.Images["message"];
            foreach (MessagesClass.MessageStruct m in userSites.messages.getUserMessages(userSites.Sites))
            {
                try
                {
                    ToolStripItem newMenuItem = userMessagesToolStripMenuItem.DropDownItems.Add(m.subject);
                    newMenuItem.Tag = m;
                    // Subject plus date is the key that goToMessage uses to find this menu item
                    // again with Find.
                    newMenuItem.Name = m.subject + m.date;
                    if (m.read)
                        newMenuItem.Image = imageListWebM16.Images["message"];
                    else
                    {
                        newMenuItem.Image = imageListWebM16.Images["new_message"];
                        userMessagesToolStripMenuItem.Image = imageListWebM16.Images["new_message"];
                    }

                    newMenuItem.Click += new EventHandler(userMessage_Click);
                }
                catch { }
            }
        }

        /// <summary>
        /// Adds one tray alert per new message, each linked to goToMessage, then shows one summary
        /// with the count.
        /// </summary>
        private void messages_newMessages(List<MessagesClass.MessageStruct> messages)
        {

            foreach (MessagesClass.MessageStruct m in messages)
                alert.addAlert("New Message: " + m.subject, m.date + " " + m.subject, m, imageListWebM16.Images["new_message"], new EventHandler(goToMessage));
            alert.showAlertsMessage("New Messages(" + messages.Count + ")");
        }
        /// <summary>
        /// Opens the message behind a clicked tray alert. A site message shown in the open messages
        /// list is opened there; otherwise a message dialog opens, where answering Yes deletes the
        /// message and anything else marks an unread message as read. Messages that no longer exist
        /// are skipped, and the alert is removed in every case.
        /// </summary>
        private void goToMessage(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                ToolStripMenuItem senderButton = (ToolStripMenuItem)sender;
                if (senderButton.Tag != null && senderButton.Tag.GetType() == typeof(MessagesClass.MessageStruct))
                {
                    MessagesClass.MessageStruct m = (MessagesClass.MessageStruct)senderButton.Tag;
                    if (userSites.messages.hasMessage(m))
                    {
                        if (m.siteTitle != null)
                        {
                            GLVItem siteItem = getGLVItem(glvSites, m.siteTitle);
                            if (siteItem != null)
                            {
                                // The tab control's Tag holds the title of the site being shown;
                                // only for that site is the message in glvMessages.
                                if (tabControlWebmasterTools.Tag != null && tabControlWebmasterTools.Tag.ToString() == m.siteTitle)
                                {
                                    GLVItem myMessageItem = getGLVItemForMessagesGLV(glvMessages, m);
                                    if (myMessageItem != null)
                                    {
                                        openMessage(myMessageItem);
                                    }
                                    else
                                    {
                                        addMessage("Could not open message " + m.subject + "(" + m.date + ") for site " + m.siteTitle
                                            + Environment.NewLine + "Message not found in messages list");
                                    }
                                }
                                else
                                {
                                    FormMessage messageWindow = new FormMessage(m, appSettings.user, appSettings);
                                    messageWindow.Owner = this;
                                    if (messageWindow.ShowDialog() == DialogResult.Yes)
                                    {
                                        try
                                        {
                                            userSites.messages.deleteMessage(appSettings, m);
                                        }
                                        catch
                                        {
                                            addMessage("Could not delete message " + m.subject + " " + m.date + " for site " + m.siteTitle);
                                        }
                                    }
                                    else if (!m.read)
                                    {
                                        try
                                        {
                                            userSites.messages.readMessage(m);
                                        }
                                        catch { addMessage("Could not read message " + m.subject + "(" + m.date + ") for site " + m.siteTitle); }
                                    }
                                }
                            }
                            else
                                addMessage("Could not open message " + m.subject + "(" + m.date + ") for site " + m.siteTitle
                                            + Environment.NewLine + "Site not found");
                        }
                        else
                        {
                            // When the menu path is allowed, the existing menu item is found by
                            // subject and date and opened through userMessage_Click, so its icon
                            // and Tag are updated too.
                            if (canSelectSite(false, false))
                            {
                                try
                                {
                                    userMessage_Click((ToolStripMenuItem)userMessagesToolStripMenuItem.DropDownItems.Find(m.subject + m.date, false)[0], EventArgs.Empty);
                                }
                                catch { addMessage("Could not open message " + m.subject + " " + m.date + " for user " + appSettings.user + Environment.NewLine + "Message not found in user messages list"); }
                            }
                            else
                            {
                                FormMessage messageWindow = new FormMessage(m, appSettings.user, appSettings);
                                messageWindow.Owner = this;

                                if (messageWindow.ShowDialog() == DialogResult.Yes)
                                {
                                    try
                                    {
                                        userSites.messages.deleteMessage(appSettings, m);
                                    }
                                    catch
                                    {
                                        addMessage("Could not delete message " + m.subject + " " + m.date + " for user " + appSettings.user);
                                    }
                                }
                                else if (!m.read)
                                {
                                    try
                                    {
                                        userSites.messages.readMessage(m);
                                    }
                                    catch { addMessage("Could not read message " + m.subject + " " + m.date + " for user " + appSettings.user); }
                                }
                            }
                        }
                    }

                }
                // Runs even when the message could not be found or opened, so stale alerts are
                // always cleared.
                alert.eraseAlert(senderButton);
            }
        }
        /// <summary>
        /// Opens a message from the messages menu. Yes deletes it and removes the menu item only if
        /// the delete reports success; otherwise an unread message is marked as read.
        /// </summary>
        private void userMessage_Click(object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(ToolStripMenuItem))
            {
                ToolStripItem send = (ToolStripMenuItem)sender;
                if (send.Tag != null && send.Tag.GetType() == typeof(MessagesClass.MessageStruct))
                {
                    MessagesClass.MessageStruct m = (MessagesClass.MessageStruct)(send.Tag);
                    FormMessage messageWindow = new FormMessage(m, appSettings.user, appSettings);
                    messageWindow.Owner=this;
                    if (messageWindow.ShowDialog() == DialogResult.Yes)
                    {
                        if (userSites.messages.deleteMessage(appSettings, m))
                            userMessagesToolStripMenuItem.DropDownItems.Remove(send);
                    }
                    else if (!m.read)
                    {
                        userSites.messages.readMessage(m);
                        // The menu icon changes only after the store confirms the message is read.
                        // The updated copy is then written back to Tag, so later clicks see it as
                        // read and do not mark it again.
                        if (userSites.messages[m.id].read)
                            try
                            {
                                send.Image = imageListWebM16.Images["message"];
                                m.read = true;
                                send.Tag = m;
                            }
                            catch(Exception err)
                            {
                                LogFile.writeLogFile(err, "Mark message as read error");
                            }
                    }
                }
            }
        }
    }
}
