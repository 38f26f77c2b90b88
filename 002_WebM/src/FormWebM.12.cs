/*
 * Creates the form's controls, suspends their layout, sets up the Dashboard tab, then continues
 * setup in three part methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using Google.GData.WebmasterTools;

namespace WebM
{
    public partial class FormWebM : Form
    {
        /// <summary>
        /// Suspends layout before setting properties, so controls are not laid out again as each
        /// one is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GlacialComponents.Controls.GlacialListView.GLVColumn glvSitemap = new GlacialComponents.Controls.GlacialListView.GLVColumn();
            GlacialComponents.Controls.GlacialListView.GLVColumn glvClmnWatchDate = new GlacialComponents.Controls.GlacialListView.GLVColumn();
            GlacialComponents.Controls.GlacialListView.GLVColumn glvClmnSearchEngine = new GlacialComponents.Controls.GlacialListView.GLVColumn();
            GlacialComponents.Controls.GlacialListView.GLVColumn glvClmnPosition2 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
            GlacialComponents.Controls.GlacialListView.GLVItem glvItemEmpty = new GlacialComponents.Controls.GlacialListView.GLVItem();
            GlacialComponents.Controls.GlacialListView.GLVSubItem glvSubItemEmpty = new GlacialComponents.Controls.GlacialListView.GLVSubItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWebM));
            GlacialComponents.Controls.GlacialListView.GLVColumn ColumnDate = new GlacialComponents.Controls.GlacialListView.GLVColumn();
            GlacialComponents.Controls.GlacialListView.GLVColumn ColumnMessage = new GlacialComponents.Controls.GlacialListView.GLVColumn();
            GlacialComponents.Controls.GlacialListView.GLVItem glvItemMessage = new GlacialComponents.Controls.GlacialListView.GLVItem();
            GlacialComponents.Controls.GlacialListView.GLVSubItem glvSubItemMessage = new GlacialComponents.Controls.GlacialListView.GLVSubItem();
            this.tabControlWebmasterTools = new System.Windows.Forms.TabControl();
            this.tabPageDashboard = new System.Windows.Forms.TabPage();
            this.labelVerified = new System.Windows.Forms.Label();
            this.groupBoxSiteRanking = new System.Windows.Forms.GroupBox();
            this.cmsSiteRanking = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRefresh_SiteRanking = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpenInBrowser_SiteRanking = new System.Windows.Forms.ToolStripMenuItem();
            this.googlePRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alexaRankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.competeRankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBoxCompeteRank = new System.Windows.Forms.PictureBox();
            this.pictureBoxAlexaRank = new System.Windows.Forms.PictureBox();
            this.labelCompeteRankValue = new System.Windows.Forms.Label();
            this.pictureBoxGooglePR = new System.Windows.Forms.PictureBox();
            this.labelCompeteRank = new System.Windows.Forms.Label();
            this.labelAlexaRankValue = new System.Windows.Forms.Label();
            this.labelAlexaRank = new System.Windows.Forms.Label();
            this.labelGooglePRValue = new System.Windows.Forms.Label();
            this.labelGooglePR = new System.Windows.Forms.Label();
            this.groupBoxKeywordWatcher = new System.Windows.Forms.GroupBox();
            this.glvKeywordWatcher = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsKeywordWatcher = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.aDDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteSelectedKeywordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAlKeywordslToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshSelectedKeywordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshAllKeywordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelRefreshKeywordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxFTPSettings = new System.Windows.Forms.GroupBox();
            this.buttonGetFTP = new System.Windows.Forms.Button();
            this.splitContainerFTPButtons = new System.Windows.Forms.SplitContainer();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonSelectFolderFile = new System.Windows.Forms.Button();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxFolderFile = new System.Windows.Forms.TextBox();
            this.labelFolderFile = new System.Windows.Forms.Label();
            this.labelServer = new System.Windows.Forms.Label();
            this.groupBoxGoogleWebmastersMessages = new System.Windows.Forms.GroupBox();
            this.glvMessages = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsMessages = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSelectedMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRefresh_Messages = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBoxMethod = new System.Windows.Forms.ComboBox();
            this.labelGoogleMessages = new System.Windows.Forms.Label();
            this.buttonVerify = new System.Windows.Forms.Button();
            this.tabPageSitemaps = new System.Windows.Forms.TabPage();
            this.labelSitemapURL = new System.Windows.Forms.Label();
            this.checkBoxSitemapPath = new System.Windows.Forms.CheckBox();
            this.buttonSitemapPath = new System.Windows.Forms.Button();
            this.buttonServerPath = new System.Windows.Forms.Button();
            this.labelUploadTo = new System.Windows.Forms.Label();
            this.textBoxUploadTo = new System.Windows.Forms.TextBox();
            this.textBoxSitemapPath = new System.Windows.Forms.TextBox();
            this.textBoxSitemapURL = new System.Windows.Forms.TextBox();
            this.buttonSubmitNewSitemap = new System.Windows.Forms.Button();
            this.glvSitemaps = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsSitemaps = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSelectedSitemapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllSitemapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resubmitSelectedSitemapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resubmitAllSitemapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCopy_Sitemaps = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRefresh_Sitemaps = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpenInBrowser_Sitemaps = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageSearchQueries = new System.Windows.Forms.TabPage();
            this.glvSearchQueries = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsSearchQueries = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpenInBrowser_SerachQueries = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.labelToDate = new System.Windows.Forms.Label();
            this.labelFromDate = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.tabPageLinks = new System.Windows.Forms.TabPage();
            this.glvLinks = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsLinks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRefresh_Links = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpenInBrowser_Links = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageKeywords = new System.Windows.Forms.TabPage();
            this.glvKeywords = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsKeywords = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRefresh_Keywords = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageDiagnostics = new System.Windows.Forms.TabPage();
            this.glvDiagnostics = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsDiagnostics = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRefresh_Diagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpenInBrowser_Diagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlSitemapGenerator = new System.Windows.Forms.TabControl();
            this.tabPageScan = new System.Windows.Forms.TabPage();
            this.comboBoxMaxTime = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tspbScanning = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslSlash1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslScanLinks = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbScanLinks = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslSlash2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslScanDepth = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbScanDepth = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslSlash3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslScanTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbScanTime = new System.Windows.Forms.ToolStripProgressBar();
            this.buttonTreeView = new System.Windows.Forms.Button();
            this.buttonListView = new System.Windows.Forms.Button();
            this.labelStartUrl = new System.Windows.Forms.Label();
            this.labelMaxLinks = new System.Windows.Forms.Label();
            this.textBoxMaxLinks = new System.Windows.Forms.TextBox();
            this.labelMaxTime = new System.Windows.Forms.Label();
            this.textBoxMaxTime = new System.Windows.Forms.TextBox();
            this.labelMaxDepth = new System.Windows.Forms.Label();
            this.textBoxMaxDepth = new System.Windows.Forms.TextBox();
            this.textBoxStartUrl = new System.Windows.Forms.TextBox();
            this.buttonScan = new System.Windows.Forms.Button();
            this.glvSitemapLinks = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsScanGlacialListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshLinkStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelRefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.setAsStartURLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.openSelectedScanLinkInBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListWebM16 = new System.Windows.Forms.ImageList(this.components);
            this.tvSitemapLinks = new System.Windows.Forms.TreeView();
            this.cmsScanTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.expandAllErrorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.sortAscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortDescendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageCreateSitemap = new System.Windows.Forms.TabPage();
            this.groupBoxGetLinksFromScan = new System.Windows.Forms.GroupBox();
            this.checkBoxOverwriteIfExists = new System.Windows.Forms.CheckBox();
            this.buttonGetAllLinksFromScan = new System.Windows.Forms.Button();
            this.buttonGetSelectedLinksFromScan = new System.Windows.Forms.Button();
            this.buttonSaveSitemap = new System.Windows.Forms.Button();
            this.buttonUploadSitemapToFTP = new System.Windows.Forms.Button();
            this.buttonSubmitSitemap = new System.Windows.Forms.Button();
            this.groupBoxSitemapLinksDefaultSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxSetLastModified = new System.Windows.Forms.CheckBox();
            this.checkBoxSetPriority = new System.Windows.Forms.CheckBox();
            this.comboBoxSetChangeFrequency = new System.Windows.Forms.ComboBox();
            this.checkBoxSetChangeFrequency = new System.Windows.Forms.CheckBox();
            this.comboBoxSetPriority = new System.Windows.Forms.ComboBox();
            this.panelSitemapLinks = new System.Windows.Forms.Panel();
            this.dgvSitemapLinks = new System.Windows.Forms.DataGridView();
            this.ColumnCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLink = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnChangeFrequency = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnPriority = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cmsCreateSitemapDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.openSelectedSitemapLinkInBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wbSitemapLinks = new System.Windows.Forms.WebBrowser();
            this.buttonXMLView = new System.Windows.Forms.Button();
            this.buttonTableView = new System.Windows.Forms.Button();
            this.cmsFTP = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.getFTPSettingsFromToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerWebM = new System.Windows.Forms.SplitContainer();
            this.splitContainerUserSites = new System.Windows.Forms.SplitContainer();
            this.comboBoxSitesShown = new System.Windows.Forms.ComboBox();
            this.menuStripUserSites = new System.Windows.Forms.MenuStrip();
            this.sitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.currentSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshCurrentSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerSearchSite = new System.Windows.Forms.SplitContainer();
            this.textBoxSearchSite = new System.Windows.Forms.TextBox();
            this.glvSites = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsUserSites = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showSitesStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSearchBoxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.openInBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerSelectedSiteAndAdd = new System.Windows.Forms.SplitContainer();
            this.splitContainerSelectedSite = new System.Windows.Forms.SplitContainer();
            this.toolStripTools = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonWebmasterTools = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSitemapGenerator = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSiteMonitoring = new System.Windows.Forms.ToolStripButton();
            this.splitContainerSiteMonitoring = new System.Windows.Forms.SplitContainer();
            this.toolStripSiteMonitoring = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBoxSitesShown = new System.Windows.Forms.ToolStripComboBox();
            this.tsbResponseLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStopGetStatus = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStartGetStatus = new System.Windows.Forms.ToolStripDropDownButton();
            this.allSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filteredSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectedSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tspbGetStatus = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainerSiteMonitoringResponseText = new System.Windows.Forms.SplitContainer();
            this.splitContainerSiteMonitoringStatusStrip = new System.Windows.Forms.SplitContainer();
            this.glvSiteMonitoring = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.cmsSiteMonitoring = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectedSitesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.stmiCheckUseRefreshSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUncheckUseRefreshSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeRefreshTimeselected = new System.Windows.Forms.ToolStripMenuItem();
            this.tstbTimeSelected = new System.Windows.Forms.ToolStripTextBox();
            this.tscbTimeSelected = new System.Windows.Forms.ToolStripComboBox();
            this.tsmiTimeSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.checkKeepStatusHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckKeepStatusHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allSitesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCheckUseRefreshAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUncheckUseRefreshAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeRefreshTimeAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tstbTimeAll = new System.Windows.Forms.ToolStripTextBox();
            this.tscbTimeAll = new System.Windows.Forms.ToolStripComboBox();
            this.tsmiTimeAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.siteMonitoringHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteMonitoringSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.openSelectedSiteInBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripSiteMonitoring = new System.Windows.Forms.StatusStrip();
            this.tsslNextRefreshIn = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslNextRefreshClock = new System.Windows.Forms.ToolStripStatusLabel();
            this.rtbSiteMonitoringRespText = new System.Windows.Forms.RichTextBox();
            this.pictureBoxAdvertisement = new System.Windows.Forms.PictureBox();
            this.textBoxMessages = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageListWebM32 = new System.Windows.Forms.ImageList(this.components);
            this.toolStripUser = new System.Windows.Forms.ToolStrip();
            this.tssbWebM = new System.Windows.Forms.ToolStripDropDownButton();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tslUser = new System.Windows.Forms.ToolStripDropDownButton();
            this.userMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonChangeUser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelCurrentSite = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelMessages = new System.Windows.Forms.ToolStripButton();
            this.bw_getSites = new System.ComponentModel.BackgroundWorker();
            this.bw_scanURL = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.bw_InitializeSite = new System.ComponentModel.BackgroundWorker();
            this.splitContainerWebMWindow = new System.Windows.Forms.SplitContainer();
            this.panelMessages = new System.Windows.Forms.Panel();
            this.bw_refreshKeywordWatcher = new System.ComponentModel.BackgroundWorker();
            this.bw_get_add_deleteSitemap = new System.ComponentModel.BackgroundWorker();
            this.bw_InitializeSites = new System.ComponentModel.BackgroundWorker();
            this.bw_refreshAllWatchedKeywords = new System.ComponentModel.BackgroundWorker();
            this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelSiteResponseLog = new System.Windows.Forms.ToolStripLabel();
            this.bw_getSiteMonitoringStatus = new System.ComponentModel.BackgroundWorker();
            this.loadingSiteRanking = new WebM.loading();
            this.loadingSitemaps = new WebM.loading();
            this.loadingSearchQueries = new WebM.loading();
            this.loadingLinks = new WebM.loading();
            this.loadingKeywords = new WebM.loading();
            this.loadingDiagnostics = new WebM.loading();
            this.loadingSiteInfo = new WebM.loading();
            this.registerApp = new WebM.upgrade();
            this.tabControlWebmasterTools.SuspendLayout();
            this.tabPageDashboard.SuspendLayout();
            this.groupBoxSiteRanking.SuspendLayout();
            this.cmsSiteRanking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompeteRank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlexaRank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGooglePR)).BeginInit();
            this.groupBoxKeywordWatcher.SuspendLayout();
            this.cmsKeywordWatcher.SuspendLayout();
            this.groupBoxFTPSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerFTPButtons)).BeginInit();
            this.splitContainerFTPButtons.Panel1.SuspendLayout();
            this.splitContainerFTPButtons.Panel2.SuspendLayout();
            this.splitContainerFTPButtons.SuspendLayout();
            this.groupBoxGoogleWebmastersMessages.SuspendLayout();
            this.cmsMessages.SuspendLayout();
            this.tabPageSitemaps.SuspendLayout();
            this.cmsSitemaps.SuspendLayout();
            this.tabPageSearchQueries.SuspendLayout();
            this.cmsSearchQueries.SuspendLayout();
            this.tabPageLinks.SuspendLayout();
            this.cmsLinks.SuspendLayout();
            this.tabPageKeywords.SuspendLayout();
            this.cmsKeywords.SuspendLayout();
            this.tabPageDiagnostics.SuspendLayout();
            this.cmsDiagnostics.SuspendLayout();
            this.tabControlSitemapGenerator.SuspendLayout();
            this.tabPageScan.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.cmsScanGlacialListView.SuspendLayout();
            this.cmsScanTreeView.SuspendLayout();
            this.tabPageCreateSitemap.SuspendLayout();
            this.groupBoxGetLinksFromScan.SuspendLayout();
            this.groupBoxSitemapLinksDefaultSettings.SuspendLayout();
            this.panelSitemapLinks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSitemapLinks)).BeginInit();
            this.cmsCreateSitemapDGV.SuspendLayout();
            this.cmsFTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWebM)).BeginInit();
            this.splitContainerWebM.Panel1.SuspendLayout();
            this.splitContainerWebM.Panel2.SuspendLayout();
            this.splitContainerWebM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerUserSites)).BeginInit();
            this.splitContainerUserSites.Panel1.SuspendLayout();
            this.splitContainerUserSites.Panel2.SuspendLayout();
            this.splitContainerUserSites.SuspendLayout();
            this.menuStripUserSites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSearchSite)).BeginInit();
            this.splitContainerSearchSite.Panel1.SuspendLayout();
            this.splitContainerSearchSite.Panel2.SuspendLayout();
            this.splitContainerSearchSite.SuspendLayout();
            this.cmsUserSites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSelectedSiteAndAdd)).BeginInit();
            this.splitContainerSelectedSiteAndAdd.Panel1.SuspendLayout();
            this.splitContainerSelectedSiteAndAdd.Panel2.SuspendLayout();
            this.splitContainerSelectedSiteAndAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSelectedSite)).BeginInit();
            this.splitContainerSelectedSite.Panel1.SuspendLayout();
            this.splitContainerSelectedSite.Panel2.SuspendLayout();
            this.splitContainerSelectedSite.SuspendLayout();
            this.toolStripTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSiteMonitoring)).BeginInit();
            this.splitContainerSiteMonitoring.Panel1.SuspendLayout();
            this.splitContainerSiteMonitoring.Panel2.SuspendLayout();
            this.splitContainerSiteMonitoring.SuspendLayout();
            this.toolStripSiteMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSiteMonitoringResponseText)).BeginInit();
            this.splitContainerSiteMonitoringResponseText.Panel1.SuspendLayout();
            this.splitContainerSiteMonitoringResponseText.Panel2.SuspendLayout();
            this.splitContainerSiteMonitoringResponseText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSiteMonitoringStatusStrip)).BeginInit();
            this.splitContainerSiteMonitoringStatusStrip.Panel1.SuspendLayout();
            this.splitContainerSiteMonitoringStatusStrip.Panel2.SuspendLayout();
            this.splitContainerSiteMonitoringStatusStrip.SuspendLayout();
            this.cmsSiteMonitoring.SuspendLayout();
            this.statusStripSiteMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdvertisement)).BeginInit();
            this.toolStripUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWebMWindow)).BeginInit();
            this.splitContainerWebMWindow.Panel1.SuspendLayout();
            this.splitContainerWebMWindow.Panel2.SuspendLayout();
            this.splitContainerWebMWindow.SuspendLayout();
            this.panelMessages.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlWebmasterTools
            // 
            this.tabControlWebmasterTools.Controls.Add(this.tabPageDashboard);
            this.tabControlWebmasterTools.Controls.Add(this.tabPageSitemaps);
            this.tabControlWebmasterTools.Controls.Add(this.tabPageSearchQueries);
            this.tabControlWebmasterTools.Controls.Add(this.tabPageLinks);
            this.tabControlWebmasterTools.Controls.Add(this.tabPageKeywords);
            this.tabControlWebmasterTools.Controls.Add(this.tabPageDiagnostics);
            this.tabControlWebmasterTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlWebmasterTools.Location = new System.Drawing.Point(0, 0);
            this.tabControlWebmasterTools.Multiline = true;
            this.tabControlWebmasterTools.Name = "tabControlWebmasterTools";
            this.tabControlWebmasterTools.SelectedIndex = 0;
            this.tabControlWebmasterTools.Size = new System.Drawing.Size(751, 394);
            this.tabControlWebmasterTools.TabIndex = 0;
            // 
            // tabPageDashboard
            // 
            this.tabPageDashboard.BackColor = System.Drawing.Color.White;
            this.tabPageDashboard.Controls.Add(this.labelVerified);
            this.tabPageDashboard.Controls.Add(this.groupBoxSiteRanking);
            this.tabPageDashboard.Controls.Add(this.groupBoxKeywordWatcher);
            this.tabPageDashboard.Controls.Add(this.groupBoxFTPSettings);
            this.tabPageDashboard.Controls.Add(this.groupBoxGoogleWebmastersMessages);
            this.tabPageDashboard.Controls.Add(this.comboBoxMethod);
            this.tabPageDashboard.Controls.Add(this.labelGoogleMessages);
            this.tabPageDashboard.Controls.Add(this.buttonVerify);
            this.tabPageDashboard.Location = new System.Drawing.Point(4, 22);
            this.tabPageDashboard.Name = "tabPageDashboard";
            this.tabPageDashboard.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDashboard.Size = new System.Drawing.Size(743, 368);
            this.tabPageDashboard.TabIndex = 1;
            this.tabPageDashboard.Text = "Dashboard";
            // 
            // labelVerified
            // 
            this.labelVerified.AutoSize = true;
            this.labelVerified.BackColor = System.Drawing.Color.White;
            this.labelVerified.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVerified.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelVerified.Location = new System.Drawing.Point(11, 3);
            this.labelVerified.Name = "labelVerified";
            this.labelVerified.Size = new System.Drawing.Size(109, 25);
            this.labelVerified.TabIndex = 4;
            this.labelVerified.Text = "VERIFIED";
            // 
            // groupBoxSiteRanking
            // 
            this.groupBoxSiteRanking.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxSiteRanking.BackColor = System.Drawing.Color.Linen;
            this.groupBoxSiteRanking.ContextMenuStrip = this.cmsSiteRanking;
            this.groupBoxSiteRanking.Controls.Add(this.pictureBoxCompeteRank);
            this.groupBoxSiteRanking.Controls.Add(this.pictureBoxAlexaRank);
            this.groupBoxSiteRanking.Controls.Add(this.labelCompeteRankValue);
            this.groupBoxSiteRanking.Controls.Add(this.pictureBoxGooglePR);
            this.groupBoxSiteRanking.Controls.Add(this.labelCompeteRank);
            this.groupBoxSiteRanking.Controls.Add(this.labelAlexaRankValue);
            this.groupBoxSiteRanking.Controls.Add(this.labelAlexaRank);
            this.groupBoxSiteRanking.Controls.Add(this.labelGooglePRValue);
            this.groupBoxSiteRanking.Controls.Add(this.labelGooglePR);
            this.groupBoxSiteRanking.Controls.Add(this.loadingSiteRanking);
            this.groupBoxSiteRanking.Location = new System.Drawing.Point(13, 214);
            this.groupBoxSiteRanking.Name = "groupBoxSiteRanking";
            this.groupBoxSiteRanking.Size = new System.Drawing.Size(277, 148);
            this.groupBoxSiteRanking.TabIndex = 3;
            this.groupBoxSiteRanking.TabStop = false;
            this.groupBoxSiteRanking.Text = "Site Ranking";
            // 
            // cmsSiteRanking
            // 
            this.cmsSiteRanking.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRefresh_SiteRanking,
            this.toolStripSeparator20,
            this.tsmiOpenInBrowser_SiteRanking});
            this.cmsSiteRanking.Name = "cmsSiteRanking";
            this.cmsSiteRanking.Size = new System.Drawing.Size(162, 54);
            // 
            // tsmiRefresh_SiteRanking
            // 
            this.tsmiRefresh_SiteRanking.Image = global::WebM.Properties.Resources.smRefresh1;
            this.tsmiRefresh_SiteRanking.Name = "tsmiRefresh_SiteRanking";
            this.tsmiRefresh_SiteRanking.Size = new System.Drawing.Size(161, 22);
            this.tsmiRefresh_SiteRanking.Text = "Refresh List";
            this.tsmiRefresh_SiteRanking.Click += new System.EventHandler(this.tsmiRefresh_SiteRanking_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(158, 6);
            // 
            // tsmiOpenInBrowser_SiteRanking
            // 
            this.tsmiOpenInBrowser_SiteRanking.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.googlePRToolStripMenuItem,
            this.alexaRankToolStripMenuItem,
            this.competeRankToolStripMenuItem});
            this.tsmiOpenInBrowser_SiteRanking.Image = global::WebM.Properties.Resources.smOpenSite;
            this.tsmiOpenInBrowser_SiteRanking.Name = "tsmiOpenInBrowser_SiteRanking";
            this.tsmiOpenInBrowser_SiteRanking.Size = new System.Drawing.Size(161, 22);
            this.tsmiOpenInBrowser_SiteRanking.Text = "Open in Browser";
            // 
            // googlePRToolStripMenuItem
            // 
            this.googlePRToolStripMenuItem.Name = "googlePRToolStripMenuItem";
            this.googlePRToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.googlePRToolStripMenuItem.Text = "Google PR";
            this.googlePRToolStripMenuItem.Click += new System.EventHandler(this.googlePRToolStripMenuItem_Click);
            // 
            // alexaRankToolStripMenuItem
            // 
            this.alexaRankToolStripMenuItem.Name = "alexaRankToolStripMenuItem";
            this.alexaRankToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.alexaRankToolStripMenuItem.Text = "Alexa Rank";
            this.alexaRankToolStripMenuItem.Click += new System.EventHandler(this.alexaRankToolStripMenuItem_Click);
            // 
            // competeRankToolStripMenuItem
            // 
            this.competeRankToolStripMenuItem.Name = "competeRankToolStripMenuItem";
            this.competeRankToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.competeRankToolStripMenuItem.Text = "Compete Rank";
            this.competeRankToolStripMenuItem.Click += new System.EventHandler(this.competeRankToolStripMenuItem_Click);
            // 
            // pictureBoxCompeteRank
            // 
            this.pictureBoxCompeteRank.ContextMenuStrip = this.cmsSiteRanking;
            this.pictureBoxCompeteRank.Location = new System.Drawing.Point(195, 95);
            this.pictureBoxCompeteRank.Name = "pictureBoxCompeteRank";
            this.pictureBoxCompeteRank.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxCompeteRank.TabIndex = 0;
            this.pictureBoxCompeteRank.TabStop = false;
            // 
            // pictureBoxAlexaRank
            // 
            this.pictureBoxAlexaRank.ContextMenuStrip = this.cmsSiteRanking;
            this.pictureBoxAlexaRank.Location = new System.Drawing.Point(195, 57);
            this.pictureBoxAlexaRank.Name = "pictureBoxAlexaRank";
            this.pictureBoxAlexaRank.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxAlexaRank.TabIndex = 0;
            this.pictureBoxAlexaRank.TabStop = false;
            // 
            // labelCompeteRankValue
            // 
            this.labelCompeteRankValue.AutoSize = true;
            this.labelCompeteRankValue.ContextMenuStrip = this.cmsSiteRanking;
            this.labelCompeteRankValue.Location = new System.Drawing.Point(107, 104);
            this.labelCompeteRankValue.Name = "labelCompeteRankValue";
            this.labelCompeteRankValue.Size = new System.Drawing.Size(0, 13);
            this.labelCompeteRankValue.TabIndex = 0;
            // 
            // pictureBoxGooglePR
            // 
            this.pictureBoxGooglePR.ContextMenuStrip = this.cmsSiteRanking;
            this.pictureBoxGooglePR.Location = new System.Drawing.Point(195, 19);
            this.pictureBoxGooglePR.Name = "pictureBoxGooglePR";
            this.pictureBoxGooglePR.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxGooglePR.TabIndex = 0;
            this.pictureBoxGooglePR.TabStop = false;
            // 
            // labelCompeteRank
            // 
            this.labelCompeteRank.AutoSize = true;
            this.labelCompeteRank.ContextMenuStrip = this.cmsSiteRanking;
            this.labelCompeteRank.Location = new System.Drawing.Point(9, 104);
            this.labelCompeteRank.Name = "labelCompeteRank";
            this.labelCompeteRank.Size = new System.Drawing.Size(81, 13);
            this.labelCompeteRank.TabIndex = 0;
            this.labelCompeteRank.Text = "Compete Rank:";
            // 
            // labelAlexaRankValue
            // 
            this.labelAlexaRankValue.AutoSize = true;
            this.labelAlexaRankValue.ContextMenuStrip = this.cmsSiteRanking;
            this.labelAlexaRankValue.Location = new System.Drawing.Point(107, 66);
            this.labelAlexaRankValue.Name = "labelAlexaRankValue";
            this.labelAlexaRankValue.Size = new System.Drawing.Size(0, 13);
            this.labelAlexaRankValue.TabIndex = 0;
            // 
            // labelAlexaRank
            // 
            this.labelAlexaRank.AutoSize = true;
            this.labelAlexaRank.ContextMenuStrip = this.cmsSiteRanking;
            this.labelAlexaRank.Location = new System.Drawing.Point(9, 66);
            this.labelAlexaRank.Name = "labelAlexaRank";
            this.labelAlexaRank.Size = new System.Drawing.Size(65, 13);
            this.labelAlexaRank.TabIndex = 0;
            this.labelAlexaRank.Text = "Alexa Rank:";
            // 
            // labelGooglePRValue
            // 
            this.labelGooglePRValue.AutoSize = true;
            this.labelGooglePRValue.ContextMenuStrip = this.cmsSiteRanking;
            this.labelGooglePRValue.Location = new System.Drawing.Point(107, 28);
            this.labelGooglePRValue.Name = "labelGooglePRValue";
            this.labelGooglePRValue.Size = new System.Drawing.Size(0, 13);
            this.labelGooglePRValue.TabIndex = 0;
            // 
            // labelGooglePR
            // 
            this.labelGooglePR.AutoSize = true;
            this.labelGooglePR.ContextMenuStrip = this.cmsSiteRanking;
            this.labelGooglePR.Location = new System.Drawing.Point(6, 28);
            this.labelGooglePR.Name = "labelGooglePR";
            this.labelGooglePR.Size = new System.Drawing.Size(62, 13);
            this.labelGooglePR.TabIndex = 0;
            this.labelGooglePR.Text = "Google PR:";
            // 
            // groupBoxKeywordWatcher
            // 
            this.groupBoxKeywordWatcher.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxKeywordWatcher.BackColor = System.Drawing.Color.Linen;
            this.groupBoxKeywordWatcher.Controls.Add(this.glvKeywordWatcher);
            this.groupBoxKeywordWatcher.Location = new System.Drawing.Point(302, 214);
            this.groupBoxKeywordWatcher.Name = "groupBoxKeywordWatcher";
            this.groupBoxKeywordWatcher.Size = new System.Drawing.Size(432, 148);
            this.groupBoxKeywordWatcher.TabIndex = 3;
            this.groupBoxKeywordWatcher.TabStop = false;
            this.groupBoxKeywordWatcher.Text = "Keyword Watcher";
            // 
            // glvKeywordWatcher
            // 
            this.glvKeywordWatcher.BackColor = System.Drawing.Color.Linen;
            glvSitemap.ImageIndex = -1;
            glvSitemap.Name = "ColumnDate";
            glvSitemap.Text = "Date";
            glvClmnWatchDate.ImageIndex = -1;
            glvClmnWatchDate.Name = "ColumnKeyword";
            glvClmnWatchDate.Text = "Keyword";
            glvClmnWatchDate.Width = 165;
            glvClmnSearchEngine.ImageIndex = -1;
            glvClmnSearchEngine.Name = "ColumnSearchEngine";
            glvClmnSearchEngine.Text = "Search Engine";
            glvClmnSearchEngine.Width = 80;
            glvClmnPosition2.ImageIndex = -1;
            glvClmnPosition2.Name = "ColumnPosition";
            glvClmnPosition2.Text = "Position";
            glvClmnPosition2.Width = 50;
            this.glvKeywordWatcher.Columns.AddRange(new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            glvSitemap,
            glvClmnWatchDate,
            glvClmnSearchEngine,
            glvClmnPosition2});
            this.glvKeywordWatcher.ContextMenuStrip = this.cmsKeywordWatcher;
            this.glvKeywordWatcher.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.XP;
            this.glvKeywordWatcher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glvKeywordWatcher.DrawToEnd = true;
            this.glvKeywordWatcher.GridColor = System.Drawing.Color.Linen;
            this.glvKeywordWatcher.HeaderHeight = 23;
            this.glvKeywordWatcher.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
            this.glvKeywordWatcher.ItemHeight = 23;
            glvItemEmpty.SubItems.AddRange(new GlacialComponents.Controls.GlacialListView.GLVSubItem[] {
            glvSubItemEmpty});
            this.glvKeywordWatcher.Items.AddRange(new GlacialComponents.Controls.GlacialListView.GLVItem[] {
            glvItemEmpty});
            this.glvKeywordWatcher.Location = new System.Drawing.Point(3, 16);
            this.glvKeywordWatcher.MultiSelect = true;
            this.glvKeywordWatcher.Name = "glvKeywordWatcher";
            this.glvKeywordWatcher.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.glvKeywordWatcher.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.glvKeywordWatcher.Size = new System.Drawing.Size(426, 129);
            this.glvKeywordWatcher.TabIndex = 11;
            this.glvKeywordWatcher.UnfocusedSelectionColor = System.Drawing.SystemColors.Control;
            this.glvKeywordWatcher.KeyDown += new System.Windows.Forms.KeyEventHandler(this.glvKeywordWatcher_KeyDown);
            // 
            // cmsKeywordWatcher
            // 
            this.cmsKeywordWatcher.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aDDToolStripMenuItem,
            this.toolStripSeparator6,
            this.deleteSelectedKeywordsToolStripMenuItem,
            this.deleteAlKeywordslToolStripMenuItem,
            this.toolStripSeparator2,
            this.refreshSelectedKeywordsToolStripMenuItem,
            this.refreshAllKeywordsToolStripMenuItem,
            this.cancelRefreshKeywordsToolStripMenuItem});
            this.cmsKeywordWatcher.Name = "cmsKeywordWatcher";
            this.cmsKeywordWatcher.Size = new System.Drawing.Size(161, 148);
            this.cmsKeywordWatcher.Opening += new System.ComponentModel.CancelEventHandler(this.cmsKeywordWatcher_Opening);
            // 
            // aDDToolStripMenuItem
            // 
            this.aDDToolStripMenuItem.Image = global::WebM.Properties.Resources.smAdd;
            this.aDDToolStripMenuItem.Name = "aDDToolStripMenuItem";
            this.aDDToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.aDDToolStripMenuItem.Text = "ADD";
            this.aDDToolStripMenuItem.Click += new System.EventHandler(this.aDDToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(157, 6);
            // 
            // deleteSelectedKeywordsToolStripMenuItem
            // 
            this.deleteSelectedKeywordsToolStripMenuItem.Name = "deleteSelectedKeywordsToolStripMenuItem";
            this.deleteSelectedKeywordsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.deleteSelectedKeywordsToolStripMenuItem.Text = "Delete Selected";
            this.deleteSelectedKeywordsToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedKeywordsToolStripMenuItem_Click);
            // 
            // deleteAlKeywordslToolStripMenuItem
            // 
            this.deleteAlKeywordslToolStripMenuItem.Name = "deleteAlKeywordslToolStripMenuItem";
            this.deleteAlKeywordslToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.deleteAlKeywordslToolStripMenuItem.Text = "Delete All";
            this.deleteAlKeywordslToolStripMenuItem.Click += new System.EventHandler(this.deleteAllKeywordsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // refreshSelectedKeywordsToolStripMenuItem
            // 
            this.refreshSelectedKeywordsToolStripMenuItem.Name = "refreshSelectedKeywordsToolStripMenuItem";
            this.refreshSelectedKeywordsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.refreshSelectedKeywordsToolStripMenuItem.Text = "Refresh Selected";
            this.refreshSelectedKeywordsToolStripMenuItem.Click += new System.EventHandler(this.refreshSelectedKeywordsToolStripMenuItem_Click);
            // 
            // refreshAllKeywordsToolStripMenuItem
            // 
            this.refreshAllKeywordsToolStripMenuItem.Name = "refreshAllKeywordsToolStripMenuItem";
            this.refreshAllKeywordsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.refreshAllKeywordsToolStripMenuItem.Text = "Refresh All";
            this.refreshAllKeywordsToolStripMenuItem.Click += new System.EventHandler(this.refreshAllKeywordsToolStripMenuItem_Click);
            // 
            // cancelRefreshKeywordsToolStripMenuItem
            // 
            this.cancelRefreshKeywordsToolStripMenuItem.Enabled = false;
            this.cancelRefreshKeywordsToolStripMenuItem.Name = "cancelRefreshKeywordsToolStripMenuItem";
            this.cancelRefreshKeywordsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.cancelRefreshKeywordsToolStripMenuItem.Text = "Cancel Refresh";
            this.cancelRefreshKeywordsToolStripMenuItem.Click += new System.EventHandler(this.cancelRefreshKeywordsToolStripMenuItem_Click);
            // 
            // groupBoxFTPSettings
            // 
            this.groupBoxFTPSettings.BackColor = System.Drawing.Color.Linen;
            this.groupBoxFTPSettings.Controls.Add(this.buttonGetFTP);
            this.groupBoxFTPSettings.Controls.Add(this.splitContainerFTPButtons);
            this.groupBoxFTPSettings.Controls.Add(this.buttonSelectFolderFile);
            this.groupBoxFTPSettings.Controls.Add(this.textBoxServer);
            this.groupBoxFTPSettings.Controls.Add(this.textBoxUser);
            this.groupBoxFTPSettings.Controls.Add(this.labelUser);
            this.groupBoxFTPSettings.Controls.Add(this.textBoxPassword);
            this.groupBoxFTPSettings.Controls.Add(this.labelPassword);
            this.groupBoxFTPSettings.Controls.Add(this.textBoxFolderFile);
            this.groupBoxFTPSettings.Controls.Add(this.labelFolderFile);
            this.groupBoxFTPSettings.Controls.Add(this.labelServer);
            this.groupBoxFTPSettings.Location = new System.Drawing.Point(13, 36);
            this.groupBoxFTPSettings.Name = "groupBoxFTPSettings";
            this.groupBoxFTPSettings.Size = new System.Drawing.Size(277, 172);
            this.groupBoxFTPSettings.TabIndex = 3;
            this.groupBoxFTPSettings.TabStop = false;
            this.groupBoxFTPSettings.Text = "FTP Settings";
            // 
            // buttonGetFTP
            // 
            this.buttonGetFTP.BackColor = System.Drawing.Color.Transparent;
            this.buttonGetFTP.FlatAppearance.BorderSize = 0;
            this.buttonGetFTP.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightSalmon;
            this.buttonGetFTP.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkSalmon;
            this.buttonGetFTP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGetFTP.Image = ((System.Drawing.Image)(resources.GetObject("buttonGetFTP.Image")));
            this.buttonGetFTP.Location = new System.Drawing.Point(226, 11);
            this.buttonGetFTP.Name = "buttonGetFTP";
            this.buttonGetFTP.Size = new System.Drawing.Size(45, 45);
            this.buttonGetFTP.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonGetFTP, "Get FTP Settings from other Site");
            this.buttonGetFTP.UseVisualStyleBackColor = false;
            this.buttonGetFTP.Click += new System.EventHandler(this.buttonGetFTP_Click);
            // 
            // splitContainerFTPButtons
            // 
            this.splitContainerFTPButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitContainerFTPButtons.Location = new System.Drawing.Point(3, 144);
            this.splitContainerFTPButtons.Name = "splitContainerFTPButtons";
            // 
            // splitContainerFTPButtons.Panel1
            // 
            this.splitContainerFTPButtons.Panel1.Controls.Add(this.buttonSave);
            // 
            // splitContainerFTPButtons.Panel2
            // 
            this.splitContainerFTPButtons.Panel2.Controls.Add(this.buttonReset);
            this.splitContainerFTPButtons.Size = new System.Drawing.Size(271, 25);
            this.splitContainerFTPButtons.SplitterDistance = 191;
            this.splitContainerFTPButtons.SplitterWidth = 1;
            this.splitContainerFTPButtons.TabIndex = 6;
            // 
            // buttonSave
            // 
            this.buttonSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSave.Location = new System.Drawing.Point(0, 0);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(191, 25);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "Save FTP Settings";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSaveFTPSettingsClick);
            // 
            // buttonReset
            // 
            this.buttonReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReset.Location = new System.Drawing.Point(0, 0);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(79, 25);
            this.buttonReset.TabIndex = 9;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonSelectFolderFile
            // 
            this.buttonSelectFolderFile.Location = new System.Drawing.Point(226, 111);
            this.buttonSelectFolderFile.Name = "buttonSelectFolderFile";
            this.buttonSelectFolderFile.Size = new System.Drawing.Size(45, 23);
            this.buttonSelectFolderFile.TabIndex = 7;
            this.buttonSelectFolderFile.Text = "...";
            this.buttonSelectFolderFile.UseVisualStyleBackColor = true;
            this.buttonSelectFolderFile.Click += new System.EventHandler(this.buttonSelectFolderFile_Click);
            // 
            // textBoxServer
            // 
            this.textBoxServer.Location = new System.Drawing.Point(95, 36);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(125, 20);
            this.textBoxServer.TabIndex = 3;
            this.textBoxServer.Leave += new System.EventHandler(this.textBoxServer_Leave);
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(95, 62);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(176, 20);
            this.textBoxUser.TabIndex = 4;
            this.textBoxUser.Leave += new System.EventHandler(this.textBoxUser_Leave);
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(6, 65);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(37, 13);
            this.labelUser.TabIndex = 0;
            this.labelUser.Text = "USER";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(95, 88);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(176, 20);
            this.textBoxPassword.TabIndex = 5;
            this.textBoxPassword.Leave += new System.EventHandler(this.textBoxPassword_Leave);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(6, 91);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(70, 13);
            this.labelPassword.TabIndex = 0;
            this.labelPassword.Text = "PASSWORD";
            // 
            // textBoxFolderFile
            // 
            this.textBoxFolderFile.Location = new System.Drawing.Point(95, 114);
            this.textBoxFolderFile.Name = "textBoxFolderFile";
            this.textBoxFolderFile.Size = new System.Drawing.Size(125, 20);
            this.textBoxFolderFile.TabIndex = 6;
            this.textBoxFolderFile.TextChanged += new System.EventHandler(this.textBoxFolderFile_TextChanged);
            this.textBoxFolderFile.Leave += new System.EventHandler(this.textBoxFolderFile_Leave);
            // 
            // labelFolderFile
            // 
            this.labelFolderFile.AutoSize = true;
            this.labelFolderFile.Location = new System.Drawing.Point(6, 117);
            this.labelFolderFile.Name = "labelFolderFile";
            this.labelFolderFile.Size = new System.Drawing.Size(83, 13);
            this.labelFolderFile.TabIndex = 0;
            this.labelFolderFile.Text = "FOLDER / FILE";
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new System.Drawing.Point(6, 39);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(51, 13);
            this.labelServer.TabIndex = 0;
            this.labelServer.Text = "SERVER";
            // 
            // groupBoxGoogleWebmastersMessages
            // 
            this.groupBoxGoogleWebmastersMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxGoogleWebmastersMessages.BackColor = System.Drawing.Color.Linen;
            this.groupBoxGoogleWebmastersMessages.Controls.Add(this.glvMessages);
            this.groupBoxGoogleWebmastersMessages.Location = new System.Drawing.Point(302, 36);
            this.groupBoxGoogleWebmastersMessages.Name = "groupBoxGoogleWebmastersMessages";
            this.groupBoxGoogleWebmastersMessages.Size = new System.Drawing.Size(435, 169);
            this.groupBoxGoogleWebmastersMessages.TabIndex = 3;
            this.groupBoxGoogleWebmastersMessages.TabStop = false;
            this.groupBoxGoogleWebmastersMessages.Text = "Google Webmasters Messages";
            // 
            // glvMessages
            // 
            this.glvMessages.BackColor = System.Drawing.Color.Linen;
            ColumnDate.ImageIndex = -1;
            ColumnDate.ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes.DateTime;
            ColumnDate.Name = "ColumnDate";
            ColumnDate.Text = "Date";
            ColumnDate.Width = 120;
            ColumnMessage.ImageIndex = -1;
            ColumnMessage.Name = "ColumnMessage";
            ColumnMessage.Text = "Message";
            ColumnMessage.Width = 280;
            this.glvMessages.Columns.AddRange(new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            ColumnDate,
            ColumnMessage});
            this.glvMessages.ContextMenuStrip = this.cmsMessages;
            this.glvMessages.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.XP;
            this.glvMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glvMessages.DrawToEnd = true;
            this.glvMessages.GridColor = System.Drawing.Color.Linen;
            this.glvMessages.HeaderHeight = 23;
            this.glvMessages.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
            this.glvMessages.ItemHeight = 23;
            glvItemMessage.SubItems.AddRange(new GlacialComponents.Controls.GlacialListView.GLVSubItem[] {
            glvSubItemMessage});
            this.glvMessages.Items.AddRange(new GlacialComponents.Controls.GlacialListView.GLVItem[] {
            glvItemMessage});
            this.glvMessages.Location = new System.Drawing.Point(3, 16);
            this.glvMessages.MultiSelect = true;
            this.glvMessages.Name = "glvMessages";
            this.glvMessages.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.glvMessages.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.glvMessages.Size = new System.Drawing.Size(429, 150);
            this.glvMessages.TabIndex = 10;
            this.glvMessages.UnfocusedSelectionColor = System.Drawing.SystemColors.Control;
            this.glvMessages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.glvMessages_KeyDown);
            this.glvMessages.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.glvMessages_MouseDoubleClick);
            // 
            // cmsMessages
            // 
            this.cmsMessages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSelectedMessagesToolStripMenuItem,
            this.deleteAllMessagesToolStripMenuItem,
            this.toolStripSeparator10,
            this.tsmiRefresh_Messages});
            this.cmsMessages.Name = "cmsMessages";
            this.cmsMessages.Size = new System.Drawing.Size(155, 76);
            this.cmsMessages.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMessages_Opening);
            // 
            // deleteSelectedMessagesToolStripMenuItem
            // 
            this.deleteSelectedMessagesToolStripMenuItem.Name = "deleteSelectedMessagesToolStripMenuItem";
            this.deleteSelectedMessagesToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.deleteSelectedMessagesToolStripMenuItem.Text = "Delete Selected";
            this.deleteSelectedMessagesToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedMessagesToolStripMenuItem_Click);
            // 
            // deleteAllMessagesToolStripMenuItem
            // 
            this.deleteAllMessagesToolStripMenuItem.Name = "deleteAllMessagesToolStripMenuItem";
            this.deleteAllMessagesToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.deleteAllMessagesToolStripMenuItem.Text = "Delete All";
            this.deleteAllMessagesToolStripMenuItem.Click += new System.EventHandler(this.deleteAllMessagesToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(151, 6);
            // 
            // tsmiRefresh_Messages
            // 
            this.tsmiRefresh_Messages.Image = global::WebM.Properties.Resources.smRefresh1;
            this.tsmiRefresh_Messages.Name = "tsmiRefresh_Messages";
            this.tsmiRefresh_Messages.Size = new System.Drawing.Size(154, 22);
            this.tsmiRefresh_Messages.Text = "Refresh List";
            this.tsmiRefresh_Messages.Click += new System.EventHandler(this.refreshMessagesToolStripMenuItem_Click);
            // 
            // comboBoxMethod
            // 
            this.comboBoxMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMethod.FormattingEnabled = true;
            this.comboBoxMethod.Location = new System.Drawing.Point(13, 9);
            this.comboBoxMethod.Name = "comboBoxMethod";
            this.comboBoxMethod.Size = new System.Drawing.Size(89, 21);
            this.comboBoxMethod.TabIndex = 0;
            this.comboBoxMethod.Visible = false;
            // 
            // labelGoogleMessages
            // 
            this.labelGoogleMessages.AutoSize = true;
            this.labelGoogleMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGoogleMessages.ForeColor = System.Drawing.Color.Black;
            this.labelGoogleMessages.Location = new System.Drawing.Point(297, 3);
            this.labelGoogleMessages.Name = "labelGoogleMessages";
            this.labelGoogleMessages.Size = new System.Drawing.Size(190, 25);
            this.labelGoogleMessages.TabIndex = 4;
            this.labelGoogleMessages.Text = "NEW MESSAGES";
            this.labelGoogleMessages.Visible = false;
            // 
            // buttonVerify
            // 
            this.buttonVerify.BackColor = System.Drawing.Color.Crimson;
            this.buttonVerify.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonVerify.ForeColor = System.Drawing.Color.White;
            this.buttonVerify.Location = new System.Drawing.Point(184, 7);
            this.buttonVerify.Name = "buttonVerify";
            this.buttonVerify.Size = new System.Drawing.Size(106, 23);
            this.buttonVerify.TabIndex = 1;
            this.buttonVerify.Text = "VERIFY SITE";
            this.buttonVerify.UseVisualStyleBackColor = false;

			this.InitializeComponentPart2();
			this.InitializeComponentPart3();
			this.InitializeComponentPart4();
		}
    }
}
