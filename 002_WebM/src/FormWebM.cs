/*
 * Holds the state of the main WebM window. It declares a Win32 window procedure and window class
 * reached through P/Invoke, references to child dialogs, settings and the site list, one thread
 * field per background task, timers, delegate types for passing work between threads and the form,
 * and the form's control fields. The window procedure returns zero for message 1, sends message 28
 * with wParam 1 to makeFormVisible, and passes every other message to DefWindowProc. A static demo
 * flag limits actions: while it is set, both canDo_DemoConditionTest overloads allow only the
 * first site in userSites.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using Google.GData.Client;
using Google.GData.WebmasterTools;
using GlacialComponents.Controls.GlacialListView;

namespace WebM
{
    public partial class FormWebM : Form
    {
        #region wndProc
        /// <summary>
        /// Matches the native window-procedure signature: window handle, message number, two
        /// pointer-sized parameters, and a pointer-sized result. When a delegate of this type is
        /// placed in WNDCLASSEX.lpfnWndProc, the marshaller hands Windows a raw function pointer
        /// that calls it.
        /// </summary>
        public delegate IntPtr WndProcDeleg(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Native code keeps only the function pointer made from the delegate, not the delegate
        /// itself. The delegate must stay reachable for as long as any window of the class can
        /// receive messages, because once it is collected the next message would call into freed
        /// code. A static field gives it the lifetime of the type.
        /// </summary>
        private static WndProcDeleg wndProcD;
        private static Thread mainThread;

        /// <summary>
        /// CharSet.Auto selects the Unicode entry point on current Windows. Every message that
        /// wndProcF does not handle itself comes here, so the window keeps its default behaviour
        /// for all other messages.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DefWindowProc", CharSet = CharSet.Auto)]
        public static extern IntPtr DefWindowProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Although the delegate field is static, this method is an instance method. Any delegate
        /// made from it holds a reference to this form, so the form stays reachable as long as that
        /// delegate does.
        /// </summary>
        private IntPtr wndProcF(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            // Each branch returns. The two handled messages answer zero, and everything else takes
            // its result from DefWindowProc.
            switch (msg)
            {
                case 1: // WM_CREATE
                    // Returning zero lets window creation continue. A result of -1 here would make
                    // CreateWindowEx fail and return a null handle.
                    return IntPtr.Zero;
                case 28:
                    // The handler acts only when wParam is exactly 1. For any other value,
                    // including 0, it skips the call and still returns zero below.
                    if (wParam.ToInt32() == 1)
                    {
                        // The native window handle is passed as the sender argument. The empty
                        // catch stops any exception from unwinding out through the native message
                        // dispatch that called this procedure, and the message still returns zero.
                        try { makeFormVisible(hWnd, EventArgs.Empty); }
                        catch { }
                    }
                    // This return sits outside the if, so message 28 never reaches DefWindowProc,
                    // whatever the value of wParam.
                    return IntPtr.Zero;
                default:
                    return DefWindowProc(hWnd, msg, wParam, lParam);
            }
        }

        /// <summary>
        /// SetLastError = true makes Marshal.GetLastWin32Error meaningful when this call returns
        /// IntPtr.Zero. There is no CharSet, so lpClassName is marshalled as ANSI, the same way
        /// RegisterClassEx marshals the class name. The class must already be registered before its
        /// name can be given here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreateWindowEx", SetLastError = true)]
        private static extern IntPtr CreateWindowEx(
           int dwExStyle,
           string lpClassName,
           string lpWindowName,
           int dwStyle,
           int x,
           int y,
           int nWidth,
           int nHeight,
           IntPtr hWndParent,
           IntPtr hMenu,
           IntPtr hInstance,
           IntPtr lpParam);

        /// <summary>
        /// Returns the class atom, or zero if registration fails, for example when the class name
        /// is already registered. [In] ref passes the struct by pointer and does not copy changes
        /// back into the managed copy.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterClassEx")]
        private static extern uint RegisterClassEx([In] ref WNDCLASSEX lpwcx);

        /// <summary>
        /// The Win32 WNDCLASSEX, fields in native order. RegisterClassEx has no CharSet, so the
        /// strings are marshalled as ANSI.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WNDCLASSEX
        {
            /// <summary>
            /// Must be set to Marshal.SizeOf(typeof(WNDCLASSEX)) before registering, or
            /// RegisterClassEx rejects the struct. The value differs between 32-bit and 64-bit
            /// processes because several fields are pointer-sized.
            /// </summary>
            public uint cbSize;
            public uint style;
            /// <summary>
            /// Marshalled as a function pointer. The delegate stored here has to be kept alive
            /// separately, which is what the static wndProcD field provides.
            /// </summary>
            public WndProcDeleg lpfnWndProc;
            /// <summary>
            /// Extra bytes reserved per class; zero means none.
            /// </summary>
            public int cbClsExtra;
            /// <summary>
            /// Extra bytes reserved per window; zero means none.
            /// </summary>
            public int cbWndExtra;
            public IntPtr hInstance;
            public IntPtr hIcon;
            public IntPtr hCursor;
            public IntPtr hbrBackground;
            public string lpszMenuName;
            /// <summary>
            /// The same string must be passed as lpClassName to CreateWindowEx to create a window
            /// of this class.
            /// </summary>
            public string lpszClassName;
            public IntPtr hIconSm;
        }
        #endregion

        /// <summary>
        /// References to secondary windows. Each stays null until it is assigned, so code must
        /// check for null or create the window before use.
        /// </summary>
        private Connect connectWindow;
        private FormAddSites addWindow;
        private FormRemoveSites removeWindow;
        private FormSettings settingsWindow;
       
        private Settings appSettings;
        /// <summary>
        /// Public, so other classes in the assembly can read and change the site list and both
        /// indices directly.
        /// </summary>
        public SitesManager userSites;
        public int currentSiteIndex;
        public int oldSiteIndex;

        private TrayIcon alert;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject is
        /// set. A handler that touches controls must therefore marshal back to the UI thread.
        /// </summary>
        private System.Timers.Timer tmWaitMessageWindow; // used when switching user
        /// <summary>
        /// Each background task has its own thread field, so starting one task does not overwrite
        /// the reference to another task's thread. A field stays null until a thread is assigned to
        /// it.
        /// </summary>
        private Thread sitemapsBWThread;
        private Thread siteInitializeBWThread;
        private Thread keywordWatcherBWThread;
        private Thread scanBWThread; // scan links
        private Thread getSitesBWThread;
        private Thread sitesInitializeBWThread;
        private Thread getSiteStatusBWThread; // site monitoring
        /// <summary>
        /// Declared without an initializer, so it is null until it is constructed elsewhere.
        /// </summary>
        private System.Timers.Timer registerTimer;
        /// <summary>
        /// This is the only timer constructed at field initialization. It exists from construction
        /// but does not run until it is enabled.
        /// </summary>
        private System.Timers.Timer searchSiteTimer = new System.Timers.Timer();

        /// <summary>
        /// Takes the site that was redirected, the site it now points to, and a flag for whether
        /// the destination is new to the list.
        /// </summary>
        public delegate void redirectDelegate(SiteClass redirectedSite, SiteClass destinationSite, bool newSite);
        /// <summary>
        /// Null until a method is assigned, so invoking it unassigned throws
        /// NullReferenceException.
        /// </summary>
        private redirectDelegate redirectD;
        /// <summary>
        /// Values are kept as strings, not numbers, so they must be parsed before any numeric use.
        /// </summary>
        private string lastDepth;
        private string lastLinksCount;
        private string lastTimeCount;
        private string lastRefreshEvery;

        /// <summary>
        /// Carries only the new URL, unlike redirectDelegate, which carries both SiteClass objects.
        /// </summary>
        public delegate void onRedirect(string newUrl);
        private onRedirect onRedirectScanD;

        /// <summary>
        /// Delegate instances of the types declared below. WinForms controls belong to the thread
        /// that created them, so calls that reach controls from the worker threads above must go
        /// through Invoke or BeginInvoke with delegates such as these.
        /// </summary>
        private treeNodeDelegate addToTV;
        private treeNodeDelegate changeImageForTVNode;
        private addToGlacialListView addToGLV;
        private writeRTB writeToRTBD;
        private MarkItemDelegate markGLVItemAsSelectedD;
        public delegate void treeNodeDelegate(object node, string nodeValue, bool good);
        /// <summary>
        /// Carries the HttpWebResponse object together with an error string and a good flag, so one
        /// signature serves both successful and failed requests.
        /// </summary>
        public delegate void addToGlacialListView(string itemValue, int count, System.Net.HttpWebResponse rs, string error, bool good);
        /// <summary>
        /// The append flag chooses between adding to the existing text and replacing it. Colours
        /// and font are passed per call instead of being stored on the form.
        /// </summary>
        public delegate void writeRTB(string text, bool append, System.Drawing.Color backColor, System.Drawing.Color textColor, System.Drawing.Font font);
        public delegate void MarkItemDelegate();
        public delegate void blockUnblockDelegate();
        public delegate void listSitesDelegate(showSites type);
        public delegate void addMessageDelegate(string message);
        /// <summary>
        /// The time is passed as a double number of milliseconds, which is the unit
        /// System.Timers.Timer.Interval uses.
        /// </summary>
        public delegate void setClockDelegate(double timeMiliSec);

        /// <summary>
        /// All three enums number their members from zero in declared order, with all = 0.
        /// Reordering members changes the integer that any stored or cast value maps to.
        /// </summary>
        public enum showSites { all, verified, notVerified, good, error, timeout, badContent, varies, notTested, useStatusRefresh, dontUseStatusRefresh }
        public enum analyzeType { all, filtered, selected, refresh }
        public enum siteInitType { all, siteRanking, sitemaps, searchQueries, links, keywords, diagnostics }

        private upgrade registerApp;

        #region controls
        /// <summary>
        /// Control fields used by the form. None has an initializer in this declaration, so each is
        /// null until it is created and assigned.
        /// </summary>
        private TabControl tabControlWebmasterTools;
        private SplitContainer splitContainerWebM;
        private ImageList imageListWebM16;
        private TabPage tabPageSitemaps;
        private TabPage tabPageSearchQueries;
        private TabPage tabPageLinks;
        private TabPage tabPageKeywords;
        private TabPage tabPageDiagnostics;
        private TextBox textBoxMessages;
        private GlacialListView glvSites;
        private TabPage tabPageDashboard;
        private Label labelVerified;
        private GroupBox groupBoxSiteRanking;
        private GroupBox groupBoxKeywordWatcher;
        private GroupBox groupBoxFTPSettings;
        private GroupBox groupBoxGoogleWebmastersMessages;
        private Label labelGoogleMessages;
        private Label labelServer;
        private TextBox textBoxFolderFile;
        private Label labelFolderFile;
        private TextBox textBoxServer;
        private TextBox textBoxUser;
        private Label labelUser;
        private TextBox textBoxPassword;
        private Label labelPassword;
        private Button buttonVerify;
        private Button buttonSave;
        private Button buttonSelectFolderFile;
        private ComboBox comboBoxMethod;
        private TextBox textBoxSitemapURL;
        private Button buttonSubmitNewSitemap;
        private Button buttonRefresh;
        private Label labelToDate;
        private Label labelFromDate;
        private DateTimePicker dateTimePickerTo;
        private DateTimePicker dateTimePickerFrom;
        private TextBox textBoxSitemapPath;
        private Button buttonSitemapPath;
        private Button buttonServerPath;
        private Label labelUploadTo;
        private TextBox textBoxUploadTo;
        private OpenFileDialog openFileDialog1;
        private GlacialListView glvKeywords;
        private ToolTip toolTip1;
        private SplitContainer splitContainerFTPButtons;
        private Button buttonReset;
        private PictureBox pictureBoxAlexaRank;
        private Label labelAlexaRank;
        private Label labelGooglePR;
        private Label labelAlexaRankValue;
        private Label labelGooglePRValue;
        private GlacialListView glvDiagnostics;
        private GlacialListView glvSitemaps;
        private GlacialListView glvLinks;
        private GlacialListView glvSearchQueries;
        private GlacialListView glvMessages;
        private ImageList imageListWebM32;
        private PictureBox pictureBoxGooglePR;
        private PictureBox pictureBoxCompeteRank;
        private Label labelCompeteRankValue;
        private Label labelCompeteRank;
        private GlacialListView glvKeywordWatcher;
        private ToolStrip toolStripUser;
        private ContextMenuStrip cmsKeywordWatcher;
        private ToolStripMenuItem deleteSelectedKeywordsToolStripMenuItem;
        private ToolStripMenuItem deleteAlKeywordslToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem refreshSelectedKeywordsToolStripMenuItem;
        private ToolStripMenuItem refreshAllKeywordsToolStripMenuItem;
        private ToolStripLabel toolStripLabelCurrentSite;
        private BackgroundWorker bw_getSites;
        private BackgroundWorker bw_scanURL;
        private ContextMenuStrip cmsScanTreeView;
        private ToolStripMenuItem expandAllToolStripMenuItem;
        private ToolStripMenuItem collapseAllToolStripMenuItem;
        private ContextMenuStrip cmsScanGlacialListView;
        private ToolStripMenuItem setAsStartURLToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        private BackgroundWorker bw_InitializeSite;
        private SplitContainer splitContainerSelectedSite;
        private ToolStrip toolStripTools;
        private ToolStripButton toolStripButtonWebmasterTools;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonSitemapGenerator;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonSiteMonitoring;
        private TabControl tabControlSitemapGenerator;
        private TabPage tabPageScan;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslScanLinks;
        private ToolStripProgressBar tspbScanLinks;
        private ToolStripStatusLabel tsslSlash2;
        private ToolStripStatusLabel tsslScanDepth;
        private ToolStripProgressBar tspbScanDepth;
        private Button buttonTreeView;
        private Button buttonListView;
        private Label labelStartUrl;
        private Label labelMaxDepth;
        private TextBox textBoxMaxDepth;
        private TextBox textBoxStartUrl;
        private Button buttonScan;
        private GlacialListView glvSitemapLinks;
        private TreeView tvSitemapLinks;
        private TabPage tabPageCreateSitemap;
        private GroupBox groupBoxGetLinksFromScan;
        private CheckBox checkBoxOverwriteIfExists;
        private Button buttonGetAllLinksFromScan;
        private Button buttonGetSelectedLinksFromScan;
        private Button buttonXMLView;
        private Button buttonTableView;
        private Button buttonSubmitSitemap;
        private Button buttonUploadSitemapToFTP;
        private Button buttonSaveSitemap;
        private GroupBox groupBoxSitemapLinksDefaultSettings;
        private CheckBox checkBoxSetLastModified;
        private CheckBox checkBoxSetPriority;
        private ComboBox comboBoxSetChangeFrequency;
        private CheckBox checkBoxSetChangeFrequency;
        private ComboBox comboBoxSetPriority;
        private Panel panelSitemapLinks;
        private DataGridView dgvSitemapLinks;
        private WebBrowser wbSitemapLinks;
        private ToolStripMenuItem aDDToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem expandAllErrorsToolStripMenuItem;
        private Label labelMaxLinks;
        private TextBox textBoxMaxLinks;
        private Label labelMaxTime;
        private TextBox textBoxMaxTime;
        private ComboBox comboBoxMaxTime;
        private ToolStripStatusLabel tsslSlash3;
        private ToolStripStatusLabel tsslScanTime;
        private ToolStripProgressBar tspbScanTime;
        private ToolStripStatusLabel tsslSlash1;
        private ToolStripProgressBar tspbScanning;
        private SplitContainer splitContainerUserSites;
        private SplitContainer splitContainerWebMWindow;
        private ContextMenuStrip cmsFTP;
        private ToolStripMenuItem getFTPSettingsFromToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem sortAscendingToolStripMenuItem;
        private ToolStripMenuItem sortDescendingToolStripMenuItem;
        private ToolStripMenuItem cancelRefreshKeywordsToolStripMenuItem;
        private BackgroundWorker bw_refreshKeywordWatcher;
        private ContextMenuStrip cmsSitemaps;
        private ToolStripMenuItem deleteSelectedSitemapsToolStripMenuItem;
        private ToolStripMenuItem deleteAllSitemapsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem resubmitSelectedSitemapsToolStripMenuItem;
        private ToolStripMenuItem resubmitAllSitemapsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem tsmiCopy_Sitemaps;
        private ToolStripMenuItem tsmiRefresh_Sitemaps;
        private BackgroundWorker bw_get_add_deleteSitemap;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem cancelToolStripMenuItem;
        private BackgroundWorker bw_InitializeSites;
        private ToolStripDropDownButton tslUser;
        private ToolStripMenuItem userMessagesToolStripMenuItem;
        private ToolStripButton toolStripLabelMessages;
        private BackgroundWorker bw_refreshAllWatchedKeywords;
        private SplitContainer splitContainerSelectedSiteAndAdd;
        private PictureBox pictureBoxAdvertisement;
        private Button buttonGetFTP;
        private MenuStrip menuStripUserSites;
        private ToolStripMenuItem toolStripButtonChangeUser;
        private ToolStripDropDownButton tssbWebM;
        private ToolStripMenuItem toolStripButtonAbout;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripMenuItem registerToolStripMenuItem;
        private ToolStripMenuItem tsbExit;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem refreshLinkStatusToolStripMenuItem;
        private ContextMenuStrip cmsMessages;
        private ToolStripMenuItem deleteSelectedMessagesToolStripMenuItem;
        private ToolStripMenuItem deleteAllMessagesToolStripMenuItem;
        private ComboBox comboBoxSitesShown;
        private Panel panelMessages;
        /// <summary>
        /// Each loading control is a separate instance, so each panel's indicator can be shown or
        /// hidden independently.
        /// </summary>
        private loading loadingSiteInfo;
        private ToolStripButton toolStripButtonClear;
        private ToolStripButton toolStripButtonCopy;
        private ToolStripLabel toolStripLabelSiteResponseLog;
        private ToolStrip toolStripSiteResponseLog;
        private SplitContainer splitContainerSiteMonitoring;
        private ToolStrip toolStripSiteMonitoring;
        private GlacialListView glvSiteMonitoring;
        private ToolStripComboBox toolStripComboBoxSitesShown;
        private ContextMenuStrip cmsSiteMonitoring;
        private ToolStripButton toolStripButtonStopGetStatus;
        private BackgroundWorker bw_getSiteMonitoringStatus;
        private ToolStripProgressBar tspbGetStatus;
        private ToolStripMenuItem siteMonitoringSettingsToolStripMenuItem;
        private ToolStripLabel toolStripLabel1;
        private ToolStripMenuItem toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator19;
        private SplitContainer splitContainerSiteMonitoringResponseText;
        private RichTextBox rtbSiteMonitoringRespText;
        private ToolStripButton tsbResponseLog;
        private ToolStripDropDownButton toolStripButtonStartGetStatus;
        private ToolStripMenuItem allSitesToolStripMenuItem;
        private ToolStripMenuItem filteredSitesToolStripMenuItem;
        private ToolStripMenuItem selectedSitesToolStripMenuItem;
        private StatusStrip statusStripSiteMonitoring;
        private ToolStripStatusLabel tsslNextRefreshIn;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel tsslNextRefreshClock;
        private ContextMenuStrip cmsUserSites;
        private ToolStripMenuItem showSitesStatusToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem openInBrowserToolStripMenuItem;
        private ToolStripMenuItem tsmiOpenInBrowser_Sitemaps;
        private ToolStripMenuItem openSelectedScanLinkInBrowserToolStripMenuItem;
        private ContextMenuStrip cmsCreateSitemapDGV;
        private ToolStripMenuItem openSelectedSitemapLinkInBrowserToolStripMenuItem;
        private ContextMenuStrip cmsLinks;
        private ToolStripMenuItem tsmiOpenInBrowser_Links;
        private ContextMenuStrip cmsSearchQueries;
        private ToolStripMenuItem tsmiOpenInBrowser_SerachQueries;
        private ToolStripMenuItem openSelectedSiteInBrowserToolStripMenuItem;
        private SplitContainer splitContainerSiteMonitoringStatusStrip;
        /// <summary>
        /// Column objects kept as fields so code can refer to specific columns directly rather than
        /// looking them up by index or name.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnCount;
        private DataGridViewTextBoxColumn ColumnLink;
        private DataGridViewTextBoxColumn ColumnLastModified;
        private DataGridViewComboBoxColumn ColumnChangeFrequency;
        private DataGridViewComboBoxColumn ColumnPriority;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem deleteSelectedToolStripMenuItem;
        private ToolStripMenuItem deleteAllToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripMenuItem cancelRefreshToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator25;
        private Label labelSitemapURL;
        private CheckBox checkBoxSitemapPath;
        private ToolStripMenuItem siteMonitoringHistoryToolStripMenuItem;
        private ToolStripMenuItem selectedSitesToolStripMenuItem1;
        private ToolStripMenuItem stmiCheckUseRefreshSelected;
        private ToolStripMenuItem tsmiUncheckUseRefreshSelect;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem tsmiChangeRefreshTimeselected;
        private ToolStripTextBox tstbTimeSelected;
        private ToolStripComboBox tscbTimeSelected;
        private ToolStripMenuItem tsmiTimeSelected;
        private ToolStripMenuItem allSitesToolStripMenuItem1;
        private ToolStripMenuItem tsmiCheckUseRefreshAll;
        private ToolStripMenuItem tsmiUncheckUseRefreshAll;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem tsmiChangeRefreshTimeAll;
        private ToolStripTextBox tstbTimeAll;
        private ToolStripComboBox tscbTimeAll;
        private ToolStripMenuItem tsmiTimeAll;
        private ToolStripMenuItem checkKeepStatusHistoryToolStripMenuItem;
        private ToolStripMenuItem uncheckKeepStatusHistoryToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem sitesToolStripMenuItem;
        private ToolStripMenuItem addSiteToolStripMenuItem;
        private ToolStripMenuItem removeSiteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem refreshListToolStripMenuItem;
        private ToolStripMenuItem refreshSitesToolStripMenuItem;
        private ToolStripMenuItem refreshMessagesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem currentSiteToolStripMenuItem;
        private ToolStripMenuItem refreshCurrentSiteToolStripMenuItem;
        private TextBox textBoxSearchSite;
        private SplitContainer splitContainerSearchSite;
        private ToolStripMenuItem showSearchBoxToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ContextMenuStrip cmsDiagnostics;
        private ToolStripMenuItem tsmiOpenInBrowser_Diagnostics;
        private ToolStripMenuItem tsmiRefresh_Diagnostics;
        private ToolStripSeparator toolStripSeparator17;
        private ContextMenuStrip cmsKeywords;
        private ToolStripMenuItem tsmiRefresh_Keywords;
        private ToolStripMenuItem tsmiRefresh_Links;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem tsmiRefresh_Messages;
        private ContextMenuStrip cmsSiteRanking;
        private ToolStripMenuItem tsmiRefresh_SiteRanking;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem tsmiOpenInBrowser_SiteRanking;
        private ToolStripMenuItem googlePRToolStripMenuItem;
        private ToolStripMenuItem alexaRankToolStripMenuItem;
        private ToolStripMenuItem competeRankToolStripMenuItem;
        private ToolStripMenuItem openLogFileToolStripMenuItem;
        private loading loadingSiteRanking;
        private loading loadingSitemaps;
        private loading loadingSearchQueries;
        private loading loadingLinks;
        private loading loadingKeywords;
        private loading loadingDiagnostics;
        #endregion

        /// <summary>
        /// Public and static, so one value is shared by every form instance and can be changed from
        /// any class. It starts true, so both demo checks below apply from startup.
        /// </summary>
        public static bool demo = true;

        /// <summary>
        /// The parameter hides the field of the same name, so the check uses the value passed in
        /// and not the form's current index. For example, with demo true, index 0 gives true and
        /// index 2 gives false. With demo false, every index passes, including -1.
        /// </summary>
        private bool canDo_DemoConditionTest(int currentSiteIndex)
        {
            // Once demo is false the index is never looked at, so no range check applies.
            if (!demo) return true;
            else if (demo && currentSiteIndex == 0) return true;
            else return false;
        }

        /// <summary>
        /// Compares a site object instead of an index. When demo is true, userSites must not be
        /// null, or dereferencing it throws before any comparison is made.
        /// </summary>
        private bool canDo_DemoConditionTest(SiteClass site)
        {
            // sitesCount > 0 is tested first, so userSites[0] is never read when the list is
            // empty, and an empty list yields false. Casting both sides to object forces a
            // reference comparison that ignores any == overload on SiteClass, so only the exact
            // instance at position 0 passes, and a different object with equal contents fails.
            if (!demo) return true;
            else if (demo && userSites.sitesCount > 0 && (object)userSites[0] == (object)site) return true;
            else return false;
        }
    }
}
