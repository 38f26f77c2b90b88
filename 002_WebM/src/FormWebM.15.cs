using System;
using System.Windows.Forms;

namespace WebM {

	public partial class FormWebM : Form {
		#region InitializeComponent

		/// <summary>
		/// Configures the components Part 1 only created, builds the window frame (user tool strip,
		/// message panel, register panel), wires the form's events and resumes every layout
		/// suspended in Part 1.
		/// </summary>
		private void InitializeComponentPart4() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWebM));
			this.toolStripSiteResponseLog = new System.Windows.Forms.ToolStrip();
			this.toolStripSiteResponseLog.SuspendLayout();
			// 
			// bw_getSites
			// 
			this.bw_getSites.WorkerSupportsCancellation = true;
			this.bw_getSites.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_getSites_DoWork);
			this.bw_getSites.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_getSites_RunWorkerCompleted);
			// 
			// bw_scanURL
			// 
			this.bw_scanURL.WorkerReportsProgress = true;
			this.bw_scanURL.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_scanURL_DoWork);
			this.bw_scanURL.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_scanURL_ProgressChanged);
			this.bw_scanURL.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_scanURL_RunWorkerCompleted);
			// 
			// bw_InitializeSite
			// 
			this.bw_InitializeSite.WorkerReportsProgress = true;
			this.bw_InitializeSite.WorkerSupportsCancellation = true;
			this.bw_InitializeSite.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_InitializeSite_DoWork);
			this.bw_InitializeSite.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_InitializeSite_ProgressChanged);
			this.bw_InitializeSite.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_InitializeSite_RunWorkerCompleted);
			// 
			// bw_refreshKeywordWatcher
			// 
			this.bw_refreshKeywordWatcher.WorkerReportsProgress = true;
			this.bw_refreshKeywordWatcher.WorkerSupportsCancellation = true;
			this.bw_refreshKeywordWatcher.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_refreshKeywordWatcher_DoWork);
			this.bw_refreshKeywordWatcher.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_refreshKeywordWatcher_ProgressChanged);
			this.bw_refreshKeywordWatcher.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_refreshKeywordWatcher_RunWorkerCompleted);
			// 
			// bw_get_add_deleteSitemap
			// 
			this.bw_get_add_deleteSitemap.WorkerReportsProgress = true;
			this.bw_get_add_deleteSitemap.WorkerSupportsCancellation = true;
			this.bw_get_add_deleteSitemap.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_get_add_deleteSitemap_DoWork);
			this.bw_get_add_deleteSitemap.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_get_add_deleteSitemap_ProgressChanged);
			this.bw_get_add_deleteSitemap.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_get_add_deleteSitemap_RunWorkerCompleted);
			// 
			// bw_InitializeSites
			// 
			this.bw_InitializeSites.WorkerReportsProgress = true;
			this.bw_InitializeSites.WorkerSupportsCancellation = true;
			this.bw_InitializeSites.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_InitializeSites_DoWork);
			this.bw_InitializeSites.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_InitializeSites_ProgressChanged);
			this.bw_InitializeSites.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_InitializeSites_RunWorkerCompleted);
			// 
			// bw_refreshAllWatchedKeywords
			// 
			this.bw_refreshAllWatchedKeywords.WorkerReportsProgress = true;
			this.bw_refreshAllWatchedKeywords.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_refreshAllWatchedKeywords_DoWork);
			this.bw_refreshAllWatchedKeywords.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_refreshAllWatchedKeywords_ProgressChanged);
			this.bw_refreshAllWatchedKeywords.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_refreshAllWatchedKeywords_RunWorkerCompleted);
			// 
			// bw_getSiteMonitoringStatus
			// 
			this.bw_getSiteMonitoringStatus.WorkerReportsProgress = true;
			this.bw_getSiteMonitoringStatus.WorkerSupportsCancellation = true;
			this.bw_getSiteMonitoringStatus.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_getSiteMonitoringStatus_DoWork);
			this.bw_getSiteMonitoringStatus.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_getSiteMonitoringStatus_ProgressChanged);
			this.bw_getSiteMonitoringStatus.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_getSiteMonitoringStatus_RunWorkerCompleted);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Sitemap files (*.xml)|*.xml|All files (*.*)|*.*";
			this.openFileDialog1.Title = "Select Sitemap";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xml";
			this.saveFileDialog1.FileName = "sitemap.xml";
			this.saveFileDialog1.Filter = "Sitemap files (*.xml)|*.xml|All files (*.*)|*.*";
			this.saveFileDialog1.Title = "Save Sitemap";
			// 
			// imageListWebM32
			// 
			this.imageListWebM32.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListWebM32.ImageStream")));
			this.imageListWebM32.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListWebM32.Images.SetKeyName(0, "down");
			this.imageListWebM32.Images.SetKeyName(1, "up");
			this.imageListWebM32.Images.SetKeyName(2, "rank");
			this.imageListWebM32.Images.SetKeyName(3, "getFTPfromSiteCorrect");
			// 
			// splitContainerWebMWindow
			// 
			this.splitContainerWebMWindow.Dock = DockStyle.Fill;
			this.splitContainerWebMWindow.FixedPanel = FixedPanel.Panel1;
			this.splitContainerWebMWindow.IsSplitterFixed = true;
			this.splitContainerWebMWindow.Location = new System.Drawing.Point(0, 0);
			this.splitContainerWebMWindow.Name = "splitContainerWebMWindow";
			this.splitContainerWebMWindow.Orientation = Orientation.Horizontal;
			// 
			// splitContainerWebMWindow.Panel1
			// 
			this.splitContainerWebMWindow.Panel1.Controls.Add(this.toolStripUser);
			// 
			// splitContainerWebMWindow.Panel2
			// 
			this.splitContainerWebMWindow.Panel2.Controls.Add(this.panelMessages);
			this.splitContainerWebMWindow.Panel2.Controls.Add(this.splitContainerWebM);
			this.splitContainerWebMWindow.Size = new System.Drawing.Size(984, 562);
			this.splitContainerWebMWindow.SplitterDistance = 25;
			this.splitContainerWebMWindow.SplitterWidth = 1;
			this.splitContainerWebMWindow.TabIndex = 0;
			// 
			// toolStripUser
			// 
			this.toolStripUser.Dock = DockStyle.Fill;
			this.toolStripUser.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStripUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssbWebM,
            this.tslUser,
            this.toolStripSeparator13,
            this.toolStripLabelCurrentSite,
            this.toolStripSeparator5,
            this.toolStripLabelMessages});
			this.toolStripUser.Location = new System.Drawing.Point(0, 0);
			this.toolStripUser.Name = "toolStripUser";
			this.toolStripUser.RenderMode = ToolStripRenderMode.Professional;
			this.toolStripUser.Size = new System.Drawing.Size(984, 25);
			this.toolStripUser.TabIndex = 0;
			this.toolStripUser.Text = "toolStripUser";
			// 
			// tssbWebM
			// 
			this.tssbWebM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkForUpdatesToolStripMenuItem,
            this.registerToolStripMenuItem,
            this.toolStripButtonAbout,
            this.toolStripButton1,
            this.openLogFileToolStripMenuItem,
            this.toolStripSeparator1,
            this.tsbExit});
			this.tssbWebM.Image = global::WebM.Properties.Resources.webm;
			this.tssbWebM.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tssbWebM.Name = "tssbWebM";
			this.tssbWebM.Size = new System.Drawing.Size(66, 22);
			this.tssbWebM.Text = "WebM";
			// 
			// checkForUpdatesToolStripMenuItem
			// 
			this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates";
			this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
			// 
			// registerToolStripMenuItem
			// 
			this.registerToolStripMenuItem.Image = global::WebM.Properties.Resources.upgrade;
			this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
			this.registerToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.registerToolStripMenuItem.Text = "Register";
			this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
			// 
			// toolStripButtonAbout
			// 
			this.toolStripButtonAbout.Name = "toolStripButtonAbout";
			this.toolStripButtonAbout.Size = new System.Drawing.Size(171, 22);
			this.toolStripButtonAbout.Text = "About";
			this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Image = global::WebM.Properties.Resources.settings;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(171, 22);
			this.toolStripButton1.Text = "Settings";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButtonSettings_Click);
			// 
			// openLogFileToolStripMenuItem
			// 
			this.openLogFileToolStripMenuItem.Image = global::WebM.Properties.Resources.file;
			this.openLogFileToolStripMenuItem.Name = "openLogFileToolStripMenuItem";
			this.openLogFileToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.openLogFileToolStripMenuItem.Text = "Open Log File";
			this.openLogFileToolStripMenuItem.Click += new System.EventHandler(this.openLogFileToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(168, 6);
			// 
			// tsbExit
			// 
			this.tsbExit.Image = global::WebM.Properties.Resources.exit;
			this.tsbExit.Name = "tsbExit";
			this.tsbExit.Size = new System.Drawing.Size(171, 22);
			this.tsbExit.Text = "Exit";
			this.tsbExit.Click += new System.EventHandler(this.closeApplication);
			// 
			// tslUser
			// 
			this.tslUser.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userMessagesToolStripMenuItem,
            this.toolStripSeparator19,
            this.toolStripButtonChangeUser});
			this.tslUser.Image = global::WebM.Properties.Resources.user;
			this.tslUser.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tslUser.Name = "tslUser";
			this.tslUser.Size = new System.Drawing.Size(89, 22);
			this.tslUser.Text = "NO USER!";
			// 
			// userMessagesToolStripMenuItem
			// 
			this.userMessagesToolStripMenuItem.Name = "userMessagesToolStripMenuItem";
			this.userMessagesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.userMessagesToolStripMenuItem.Text = "Messages";
			// 
			// toolStripSeparator19
			// 
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			this.toolStripSeparator19.Size = new System.Drawing.Size(149, 6);
			// 
			// toolStripButtonChangeUser
			// 
			this.toolStripButtonChangeUser.Image = global::WebM.Properties.Resources.login;
			this.toolStripButtonChangeUser.Name = "toolStripButtonChangeUser";
			this.toolStripButtonChangeUser.Size = new System.Drawing.Size(152, 22);
			this.toolStripButtonChangeUser.Text = "Change User";
			this.toolStripButtonChangeUser.Click += new System.EventHandler(this.changeUser_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabelCurrentSite
			// 
			this.toolStripLabelCurrentSite.Name = "toolStripLabelCurrentSite";
			this.toolStripLabelCurrentSite.Size = new System.Drawing.Size(0, 22);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabelMessages
			// 
			this.toolStripLabelMessages.Alignment = ToolStripItemAlignment.Right;
			this.toolStripLabelMessages.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripLabelMessages.Name = "toolStripLabelMessages";
			this.toolStripLabelMessages.Size = new System.Drawing.Size(62, 22);
			this.toolStripLabelMessages.Text = "Messages";
			this.toolStripLabelMessages.Click += new System.EventHandler(this.toolStripLabelMessages_Click);
			this.toolStripLabelMessages.MouseHover += new System.EventHandler(this.toolStripLabelMessages_MouseHover);
			this.toolStripLabelMessages.MouseLeave += new System.EventHandler(this.toolStripLabelMessages_MouseLeave);
			// 
			// panelMessages
			// 
			this.panelMessages.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.panelMessages.Controls.Add(this.textBoxMessages);
			this.panelMessages.Location = new System.Drawing.Point(584, 0);
			this.panelMessages.Name = "panelMessages";
			this.panelMessages.Padding = new System.Windows.Forms.Padding(2);
			this.panelMessages.Size = new System.Drawing.Size(400, 200);
			this.panelMessages.TabIndex = 2;
			this.panelMessages.Visible = false;
			// 
			// textBoxMessages
			// 
			this.textBoxMessages.BorderStyle = BorderStyle.None;
			this.textBoxMessages.Dock = DockStyle.Fill;
			this.textBoxMessages.Location = new System.Drawing.Point(2, 2);
			this.textBoxMessages.Multiline = true;
			this.textBoxMessages.Name = "textBoxMessages";
			this.textBoxMessages.ReadOnly = true;
			this.textBoxMessages.ScrollBars = ScrollBars.Vertical;
			this.textBoxMessages.Size = new System.Drawing.Size(396, 196);
			this.textBoxMessages.TabIndex = 0;
			this.textBoxMessages.MouseEnter += new System.EventHandler(this.textBoxMessages_MouseEnter);
			this.textBoxMessages.MouseLeave += new System.EventHandler(this.textBoxMessages_MouseLeave);
			// 
			// pictureBoxAdvertisement
			// 
			this.pictureBoxAdvertisement.Cursor = Cursors.Hand;
			this.pictureBoxAdvertisement.Dock = DockStyle.Fill;
			this.pictureBoxAdvertisement.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxAdvertisement.Name = "pictureBoxAdvertisement";
			this.pictureBoxAdvertisement.Size = new System.Drawing.Size(751, 111);
			this.pictureBoxAdvertisement.TabIndex = 0;
			this.pictureBoxAdvertisement.TabStop = false;
			this.pictureBoxAdvertisement.Click += new System.EventHandler(this.pictureBoxAdvertisement_Click);
			this.pictureBoxAdvertisement.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxAdvertisement_Paint);
			// 
			// rtbSiteMonitoringRespText
			// 
			this.rtbSiteMonitoringRespText.BorderStyle = BorderStyle.None;
			this.rtbSiteMonitoringRespText.Dock = DockStyle.Fill;
			this.rtbSiteMonitoringRespText.Location = new System.Drawing.Point(0, 25);
			this.rtbSiteMonitoringRespText.Name = "rtbSiteMonitoringRespText";
			this.rtbSiteMonitoringRespText.Size = new System.Drawing.Size(293, 339);
			this.rtbSiteMonitoringRespText.TabIndex = 1;
			this.rtbSiteMonitoringRespText.Text = "";
			// 
			// toolStripSiteResponseLog
			// 
			this.splitContainerSiteMonitoringResponseText.Panel2.Controls.Add(this.toolStripSiteResponseLog);
			this.toolStripSiteResponseLog.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStripSiteResponseLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelSiteResponseLog,
            this.toolStripButtonClear,
            this.toolStripButtonCopy});
			this.toolStripSiteResponseLog.Location = new System.Drawing.Point(0, 0);
			this.toolStripSiteResponseLog.Name = "toolStripSiteResponseLog";
			this.toolStripSiteResponseLog.Size = new System.Drawing.Size(293, 25);
			this.toolStripSiteResponseLog.TabIndex = 0;
			this.toolStripSiteResponseLog.Text = "toolStripSiteResponseLog";
			// 
			// toolStripLabelSiteResponseLog
			// 
			this.toolStripLabelSiteResponseLog.Name = "toolStripLabelSiteResponseLog";
			this.toolStripLabelSiteResponseLog.Size = new System.Drawing.Size(105, 22);
			this.toolStripLabelSiteResponseLog.Text = "Site Response Log";
			// 
			// toolStripButtonClear
			// 
			this.toolStripButtonClear.Alignment = ToolStripItemAlignment.Right;
			this.toolStripButtonClear.Image = global::WebM.Properties.Resources.clear;
			this.toolStripButtonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonClear.Name = "toolStripButtonClear";
			this.toolStripButtonClear.Size = new System.Drawing.Size(54, 22);
			this.toolStripButtonClear.Text = "Clear";
			this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
			// 
			// toolStripButtonCopy
			// 
			this.toolStripButtonCopy.Alignment = ToolStripItemAlignment.Right;
			this.toolStripButtonCopy.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButtonCopy.Name = "toolStripButtonCopy";
			this.toolStripButtonCopy.Size = new System.Drawing.Size(39, 22);
			this.toolStripButtonCopy.Text = "Copy";
			this.toolStripButtonCopy.Click += new System.EventHandler(this.toolStripButtonCopy_Click);
			// 
			// statusStripSiteMonitoring
			// 
			this.statusStripSiteMonitoring.Dock = DockStyle.Fill;
			this.statusStripSiteMonitoring.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslNextRefreshIn,
            this.toolStripStatusLabel2,
            this.tsslNextRefreshClock});
			this.statusStripSiteMonitoring.Location = new System.Drawing.Point(0, 0);
			this.statusStripSiteMonitoring.Name = "statusStripSiteMonitoring";
			this.statusStripSiteMonitoring.Size = new System.Drawing.Size(747, 25);
			this.statusStripSiteMonitoring.SizingGrip = false;
			this.statusStripSiteMonitoring.TabIndex = 0;
			this.statusStripSiteMonitoring.Text = "statusStripSiteMonitoring";
			// 
			// tsslNextRefreshIn
			// 
			this.tsslNextRefreshIn.Name = "tsslNextRefreshIn";
			this.tsslNextRefreshIn.Size = new System.Drawing.Size(87, 20);
			this.tsslNextRefreshIn.Text = "Next refresh in";
			this.tsslNextRefreshIn.Visible = false;
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(10, 20);
			this.toolStripStatusLabel2.Text = " ";
			// 
			// tsslNextRefreshClock
			// 
			this.tsslNextRefreshClock.Name = "tsslNextRefreshClock";
			this.tsslNextRefreshClock.Size = new System.Drawing.Size(67, 20);
			this.tsslNextRefreshClock.Text = "00.00:00:00";
			this.tsslNextRefreshClock.Visible = false;
			// 
			// selectedSitesToolStripMenuItem1
			// 
			this.selectedSitesToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stmiCheckUseRefreshSelected,
            this.tsmiUncheckUseRefreshSelect,
            this.tsmiChangeRefreshTimeselected,
            this.toolStripSeparator27,
            this.checkKeepStatusHistoryToolStripMenuItem,
            this.uncheckKeepStatusHistoryToolStripMenuItem});
			this.selectedSitesToolStripMenuItem1.Name = "selectedSitesToolStripMenuItem1";
			this.selectedSitesToolStripMenuItem1.Size = new System.Drawing.Size(230, 22);
			this.selectedSitesToolStripMenuItem1.Text = "Selected Sites";
			// 
			// stmiCheckUseRefreshSelected
			// 
			this.stmiCheckUseRefreshSelected.Image = global::WebM.Properties.Resources._checked;
			this.stmiCheckUseRefreshSelected.Name = "stmiCheckUseRefreshSelected";
			this.stmiCheckUseRefreshSelected.Size = new System.Drawing.Size(225, 22);
			this.stmiCheckUseRefreshSelected.Text = "Check Use Refresh";
			this.stmiCheckUseRefreshSelected.Click += new System.EventHandler(this.checkSelectedSitesToolStripMenuItem_Click);
			// 
			// tsmiUncheckUseRefreshSelect
			// 
			this.tsmiUncheckUseRefreshSelect.Image = global::WebM.Properties.Resources.notchecked;
			this.tsmiUncheckUseRefreshSelect.Name = "tsmiUncheckUseRefreshSelect";
			this.tsmiUncheckUseRefreshSelect.Size = new System.Drawing.Size(225, 22);
			this.tsmiUncheckUseRefreshSelect.Text = "Uncheck Use Refresh";
			this.tsmiUncheckUseRefreshSelect.Click += new System.EventHandler(this.uncheckSelectedSitesToolStripMenuItem_Click);
			// 
			// tsmiChangeRefreshTimeselected
			// 
			this.tsmiChangeRefreshTimeselected.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tstbTimeSelected,
            this.tscbTimeSelected,
            this.tsmiTimeSelected});
			this.tsmiChangeRefreshTimeselected.Image = global::WebM.Properties.Resources.smRefresh;
			this.tsmiChangeRefreshTimeselected.Name = "tsmiChangeRefreshTimeselected";
			this.tsmiChangeRefreshTimeselected.Size = new System.Drawing.Size(225, 22);
			this.tsmiChangeRefreshTimeselected.Text = "Change Refresh Time";
			this.tsmiChangeRefreshTimeselected.DropDownOpening += new System.EventHandler(this.tsmiChangeRefreshTimeselected_DropDownOpening);
			// 
			// tstbTimeSelected
			// 
			this.tstbTimeSelected.Name = "tstbTimeSelected";
			this.tstbTimeSelected.Size = new System.Drawing.Size(100, 23);
			this.tstbTimeSelected.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbTimeSelected_KeyPress);
			// 
			// tscbTimeSelected
			// 
			this.tscbTimeSelected.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tscbTimeSelected.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days"});
			this.tscbTimeSelected.Name = "tscbTimeSelected";
			this.tscbTimeSelected.Size = new System.Drawing.Size(100, 23);
			this.tscbTimeSelected.SelectedIndexChanged += new System.EventHandler(this.tscbTimeSelected_SelectedIndexChanged);
			// 
			// tsmiTimeSelected
			// 
			this.tsmiTimeSelected.Name = "tsmiTimeSelected";
			this.tsmiTimeSelected.Size = new System.Drawing.Size(160, 22);
			this.tsmiTimeSelected.Text = "Set";
			this.tsmiTimeSelected.Click += new System.EventHandler(this.tsmiTimeSelected_Click);
			// 
			// toolStripSeparator27
			// 
			this.toolStripSeparator27.Name = "toolStripSeparator27";
			this.toolStripSeparator27.Size = new System.Drawing.Size(222, 6);
			// 
			// checkKeepStatusHistoryToolStripMenuItem
			// 
			this.checkKeepStatusHistoryToolStripMenuItem.Image = global::WebM.Properties.Resources._checked;
			this.checkKeepStatusHistoryToolStripMenuItem.Name = "checkKeepStatusHistoryToolStripMenuItem";
			this.checkKeepStatusHistoryToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.checkKeepStatusHistoryToolStripMenuItem.Text = "Check Keep Status History";
			this.checkKeepStatusHistoryToolStripMenuItem.Click += new System.EventHandler(this.checkKeepStatusHistoryToolStripMenuItem_Click);
			// 
			// uncheckKeepStatusHistoryToolStripMenuItem
			// 
			this.uncheckKeepStatusHistoryToolStripMenuItem.Image = global::WebM.Properties.Resources.notchecked;
			this.uncheckKeepStatusHistoryToolStripMenuItem.Name = "uncheckKeepStatusHistoryToolStripMenuItem";
			this.uncheckKeepStatusHistoryToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.uncheckKeepStatusHistoryToolStripMenuItem.Text = "Uncheck Keep Status History";
			this.uncheckKeepStatusHistoryToolStripMenuItem.Click += new System.EventHandler(this.uncheckKeepStatusHistoryToolStripMenuItem_Click);
			// 
			// allSitesToolStripMenuItem1
			// 
			this.allSitesToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCheckUseRefreshAll,
            this.tsmiUncheckUseRefreshAll,
            this.tsmiChangeRefreshTimeAll,
            this.toolStripSeparator26,
            this.toolStripMenuItem10,
            this.toolStripMenuItem11});
			this.allSitesToolStripMenuItem1.Name = "allSitesToolStripMenuItem1";
			this.allSitesToolStripMenuItem1.Size = new System.Drawing.Size(230, 22);
			this.allSitesToolStripMenuItem1.Text = "All Sites";
			// 
			// tsmiCheckUseRefreshAll
			// 
			this.tsmiCheckUseRefreshAll.Image = global::WebM.Properties.Resources._checked;
			this.tsmiCheckUseRefreshAll.Name = "tsmiCheckUseRefreshAll";
			this.tsmiCheckUseRefreshAll.Size = new System.Drawing.Size(225, 22);
			this.tsmiCheckUseRefreshAll.Text = "Check Use Refresh";
			this.tsmiCheckUseRefreshAll.Click += new System.EventHandler(this.checkAllSitesToolStripMenuItem_Click);
			// 
			// tsmiUncheckUseRefreshAll
			// 
			this.tsmiUncheckUseRefreshAll.Image = global::WebM.Properties.Resources.notchecked;
			this.tsmiUncheckUseRefreshAll.Name = "tsmiUncheckUseRefreshAll";
			this.tsmiUncheckUseRefreshAll.Size = new System.Drawing.Size(225, 22);
			this.tsmiUncheckUseRefreshAll.Text = "Uncheck Use Refresh";
			this.tsmiUncheckUseRefreshAll.Click += new System.EventHandler(this.uncheckAllSitesToolStripMenuItem_Click);
			// 
			// tsmiChangeRefreshTimeAll
			// 
			this.tsmiChangeRefreshTimeAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tstbTimeAll,
            this.tscbTimeAll,
            this.tsmiTimeAll});
			this.tsmiChangeRefreshTimeAll.Image = global::WebM.Properties.Resources.smRefresh;
			this.tsmiChangeRefreshTimeAll.Name = "tsmiChangeRefreshTimeAll";
			this.tsmiChangeRefreshTimeAll.Size = new System.Drawing.Size(225, 22);
			this.tsmiChangeRefreshTimeAll.Text = "Change Refresh Time";
			this.tsmiChangeRefreshTimeAll.DropDownOpening += new System.EventHandler(this.tsmiChangeRefreshTimeAll_DropDownOpening);
			// 
			// tstbTimeAll
			// 
			this.tstbTimeAll.Name = "tstbTimeAll";
			this.tstbTimeAll.Size = new System.Drawing.Size(100, 23);
			this.tstbTimeAll.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbTimeAll_KeyPress);
			// 
			// tscbTimeAll
			// 
			this.tscbTimeAll.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tscbTimeAll.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days"});
			this.tscbTimeAll.Name = "tscbTimeAll";
			this.tscbTimeAll.Size = new System.Drawing.Size(100, 23);
			this.tscbTimeAll.SelectedIndexChanged += new System.EventHandler(this.tscbTimeAll_SelectedIndexChanged);
			// 
			// tsmiTimeAll
			// 
			this.tsmiTimeAll.Name = "tsmiTimeAll";
			this.tsmiTimeAll.Size = new System.Drawing.Size(160, 22);
			this.tsmiTimeAll.Text = "Set";
			this.tsmiTimeAll.Click += new System.EventHandler(this.tsmiTimeAll_Click);
			// 
			// toolStripSeparator26
			// 
			this.toolStripSeparator26.Name = "toolStripSeparator26";
			this.toolStripSeparator26.Size = new System.Drawing.Size(222, 6);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Image = global::WebM.Properties.Resources._checked;
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(225, 22);
			this.toolStripMenuItem10.Text = "Check Keep Status History";
			this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Image = global::WebM.Properties.Resources.notchecked;
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(225, 22);
			this.toolStripMenuItem11.Text = "Uncheck Keep Status History";
			this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
			// 
			// toolStripSeparator21
			// 
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.toolStripSeparator21.Size = new System.Drawing.Size(227, 6);
			// 
			// siteMonitoringHistoryToolStripMenuItem
			// 
			this.siteMonitoringHistoryToolStripMenuItem.Image = global::WebM.Properties.Resources.smHistory;
			this.siteMonitoringHistoryToolStripMenuItem.Name = "siteMonitoringHistoryToolStripMenuItem";
			this.siteMonitoringHistoryToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.siteMonitoringHistoryToolStripMenuItem.Text = "Site Monitoring History";
			this.siteMonitoringHistoryToolStripMenuItem.Click += new System.EventHandler(this.siteMonitoringHistoryToolStripMenuItem_Click);
			// 
			// siteMonitoringSettingsToolStripMenuItem
			// 
			this.siteMonitoringSettingsToolStripMenuItem.Image = global::WebM.Properties.Resources.smSettings;
			this.siteMonitoringSettingsToolStripMenuItem.Name = "siteMonitoringSettingsToolStripMenuItem";
			this.siteMonitoringSettingsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.siteMonitoringSettingsToolStripMenuItem.Text = "Site Monitoring Settings";
			this.siteMonitoringSettingsToolStripMenuItem.Click += new System.EventHandler(this.siteMonitoringSettingsToolStripMenuItem_Click);
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripSeparator16.Size = new System.Drawing.Size(227, 6);
			// 
			// openSelectedSiteInBrowserToolStripMenuItem
			// 
			this.openSelectedSiteInBrowserToolStripMenuItem.Image = global::WebM.Properties.Resources.smURL;
			this.openSelectedSiteInBrowserToolStripMenuItem.Name = "openSelectedSiteInBrowserToolStripMenuItem";
			this.openSelectedSiteInBrowserToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.openSelectedSiteInBrowserToolStripMenuItem.Text = "Open Selected Site in Browser";
			this.openSelectedSiteInBrowserToolStripMenuItem.Click += new System.EventHandler(this.openSelectedSiteInBrowserToolStripMenuItem_Click);
			// 
			// loadingSiteRanking
			// 
			this.loadingSiteRanking.Dock = DockStyle.Fill;
			this.loadingSiteRanking.Name = "loadingSiteRanking";
			this.loadingSiteRanking.TabIndex = 20;
			this.loadingSiteRanking.Visible = false;
			// 
			// loadingSitemaps
			// 
			this.loadingSitemaps.Dock = DockStyle.Fill;
			this.loadingSitemaps.Name = "loadingSitemaps";
			this.loadingSitemaps.TabIndex = 20;
			this.loadingSitemaps.Visible = false;
			// 
			// loadingSearchQueries
			// 
			this.loadingSearchQueries.Dock = DockStyle.Fill;
			this.loadingSearchQueries.Name = "loadingSearchQueries";
			this.loadingSearchQueries.TabIndex = 20;
			this.loadingSearchQueries.Visible = false;
			// 
			// loadingLinks
			// 
			this.loadingLinks.Dock = DockStyle.Fill;
			this.loadingLinks.Name = "loadingLinks";
			this.loadingLinks.TabIndex = 20;
			this.loadingLinks.Visible = false;
			// 
			// loadingKeywords
			// 
			this.loadingKeywords.Dock = DockStyle.Fill;
			this.loadingKeywords.Name = "loadingKeywords";
			this.loadingKeywords.TabIndex = 20;
			this.loadingKeywords.Visible = false;
			// 
			// loadingDiagnostics
			// 
			this.loadingDiagnostics.Dock = DockStyle.Fill;
			this.loadingDiagnostics.Name = "loadingDiagnostics";
			this.loadingDiagnostics.TabIndex = 20;
			this.loadingDiagnostics.Visible = false;
			// 
			// loadingSiteInfo
			// 
			this.loadingSiteInfo.Dock = DockStyle.Fill;
			this.loadingSiteInfo.Name = "loadingSiteInfo";
			this.loadingSiteInfo.TabIndex = 20;
			this.loadingSiteInfo.Visible = false;
			this.loadingSiteInfo.onCancel += new System.EventHandler(this.loadingSiteInfo_onCancel);
			// 
			// registerApp
			// 
			this.registerApp.Anchor = AnchorStyles.None;
			this.registerApp.Location = new System.Drawing.Point(306, 210);
			this.registerApp.Name = "registerApp";
			this.registerApp.Size = new System.Drawing.Size(372, 142);
			this.registerApp.TabIndex = 1;
			this.registerApp.Visible = false;
			this.registerApp.onClose += new System.EventHandler(this.registerApp_onClose);
			this.registerApp.onRegister += new System.EventHandler(this.registerApp_onRegister);
			// 
			// FormWebM
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 562);
			this.Controls.Add(this.registerApp);
			this.Controls.Add(this.splitContainerWebMWindow);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormWebM";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "WebM";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWebM_FormClosing);
			this.Shown += new System.EventHandler(this.FormWebM_Shown);
			// Mono never raises a DateTimePicker's CloseUp: leaving the picker runs its handler instead.
			this.dateTimePickerFrom.Leave += new System.EventHandler(this.dateTimePickerFrom_CloseUp);
			this.dateTimePickerTo.Leave += new System.EventHandler(this.dateTimePickerTo_CloseUp);
			this.tabControlWebmasterTools.ResumeLayout(false);
			this.tabPageDashboard.ResumeLayout(false);
			this.tabPageDashboard.PerformLayout();
			this.groupBoxSiteRanking.ResumeLayout(false);
			this.groupBoxSiteRanking.PerformLayout();
			this.cmsSiteRanking.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompeteRank)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlexaRank)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGooglePR)).EndInit();
			this.groupBoxKeywordWatcher.ResumeLayout(false);
			this.cmsKeywordWatcher.ResumeLayout(false);
			this.groupBoxFTPSettings.ResumeLayout(false);
			this.groupBoxFTPSettings.PerformLayout();
			this.splitContainerFTPButtons.Panel1.ResumeLayout(false);
			this.splitContainerFTPButtons.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerFTPButtons)).EndInit();
			this.splitContainerFTPButtons.ResumeLayout(false);
			this.groupBoxGoogleWebmastersMessages.ResumeLayout(false);
			this.cmsMessages.ResumeLayout(false);
			this.tabPageSitemaps.ResumeLayout(false);
			this.tabPageSitemaps.PerformLayout();
			this.cmsSitemaps.ResumeLayout(false);
			this.tabPageSearchQueries.ResumeLayout(false);
			this.tabPageSearchQueries.PerformLayout();
			this.cmsSearchQueries.ResumeLayout(false);
			this.tabPageLinks.ResumeLayout(false);
			this.cmsLinks.ResumeLayout(false);
			this.tabPageKeywords.ResumeLayout(false);
			this.cmsKeywords.ResumeLayout(false);
			this.tabPageDiagnostics.ResumeLayout(false);
			this.cmsDiagnostics.ResumeLayout(false);
			this.tabControlSitemapGenerator.ResumeLayout(false);
			this.tabPageScan.ResumeLayout(false);
			this.tabPageScan.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.cmsScanGlacialListView.ResumeLayout(false);
			this.cmsScanTreeView.ResumeLayout(false);
			this.tabPageCreateSitemap.ResumeLayout(false);
			this.groupBoxGetLinksFromScan.ResumeLayout(false);
			this.groupBoxGetLinksFromScan.PerformLayout();
			this.groupBoxSitemapLinksDefaultSettings.ResumeLayout(false);
			this.groupBoxSitemapLinksDefaultSettings.PerformLayout();
			this.panelSitemapLinks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvSitemapLinks)).EndInit();
			this.cmsCreateSitemapDGV.ResumeLayout(false);
			this.cmsFTP.ResumeLayout(false);
			this.splitContainerWebM.Panel1.ResumeLayout(false);
			this.splitContainerWebM.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerWebM)).EndInit();
			this.splitContainerWebM.ResumeLayout(false);
			this.splitContainerUserSites.Panel1.ResumeLayout(false);
			this.splitContainerUserSites.Panel1.PerformLayout();
			this.splitContainerUserSites.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerUserSites)).EndInit();
			this.splitContainerUserSites.ResumeLayout(false);
			this.menuStripUserSites.ResumeLayout(false);
			this.menuStripUserSites.PerformLayout();
			this.splitContainerSearchSite.Panel1.ResumeLayout(false);
			this.splitContainerSearchSite.Panel1.PerformLayout();
			this.splitContainerSearchSite.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSearchSite)).EndInit();
			this.splitContainerSearchSite.ResumeLayout(false);
			this.cmsUserSites.ResumeLayout(false);
			this.splitContainerSelectedSiteAndAdd.Panel1.ResumeLayout(false);
			this.splitContainerSelectedSiteAndAdd.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSelectedSiteAndAdd)).EndInit();
			this.splitContainerSelectedSiteAndAdd.ResumeLayout(false);
			this.splitContainerSelectedSite.Panel1.ResumeLayout(false);
			this.splitContainerSelectedSite.Panel1.PerformLayout();
			this.splitContainerSelectedSite.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSelectedSite)).EndInit();
			this.splitContainerSelectedSite.ResumeLayout(false);
			this.toolStripTools.ResumeLayout(false);
			this.toolStripTools.PerformLayout();
			this.splitContainerSiteMonitoring.Panel1.ResumeLayout(false);
			this.splitContainerSiteMonitoring.Panel1.PerformLayout();
			this.splitContainerSiteMonitoring.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSiteMonitoring)).EndInit();
			this.splitContainerSiteMonitoring.ResumeLayout(false);
			this.toolStripSiteMonitoring.ResumeLayout(false);
			this.toolStripSiteMonitoring.PerformLayout();
			this.splitContainerSiteMonitoringResponseText.Panel1.ResumeLayout(false);
			this.splitContainerSiteMonitoringResponseText.Panel2.ResumeLayout(false);
			this.splitContainerSiteMonitoringResponseText.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSiteMonitoringResponseText)).EndInit();
			this.splitContainerSiteMonitoringResponseText.ResumeLayout(false);
			this.toolStripSiteResponseLog.ResumeLayout(false);
			this.toolStripSiteResponseLog.PerformLayout();
			this.splitContainerSiteMonitoringStatusStrip.Panel1.ResumeLayout(false);
			this.splitContainerSiteMonitoringStatusStrip.Panel2.ResumeLayout(false);
			this.splitContainerSiteMonitoringStatusStrip.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSiteMonitoringStatusStrip)).EndInit();
			this.splitContainerSiteMonitoringStatusStrip.ResumeLayout(false);
			this.cmsSiteMonitoring.ResumeLayout(false);
			this.statusStripSiteMonitoring.ResumeLayout(false);
			this.statusStripSiteMonitoring.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdvertisement)).EndInit();
			this.toolStripUser.ResumeLayout(false);
			this.toolStripUser.PerformLayout();
			this.splitContainerWebMWindow.Panel1.ResumeLayout(false);
			this.splitContainerWebMWindow.Panel1.PerformLayout();
			this.splitContainerWebMWindow.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerWebMWindow)).EndInit();
			this.splitContainerWebMWindow.ResumeLayout(false);
			this.panelMessages.ResumeLayout(false);
			this.panelMessages.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
