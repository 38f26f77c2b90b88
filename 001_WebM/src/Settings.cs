/*
 * Loads, holds and saves the program's settings in Settings.ini in the application folder, through
 * a native INI library reached by P/Invoke, and applies some of them at once. The constructor runs
 * readConfigurationFile, which fills each group of fields under its own try with fallbacks, then
 * restarts the refresh timers and calls setProxy, so the global WebRequest proxy matches the
 * loaded values. Callers change public fields or color properties, set the matching save flag and
 * call writeConfigurationFile, which writes only the flagged groups and clears each flag. The
 * nested refresh class wraps a System.Timers.Timer whose period is a rate times a unit, with a
 * one-off delay that its own Elapsed handler undoes. Passwords and per-site info are DES-encrypted
 * and kept as strings of space-separated decimal bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Drawing;
using System.Timers;
using System.Security.Cryptography;
using System.Web;
using System.Threading;
using System.Runtime.InteropServices;

namespace WebM
{
    /// <summary>
    /// One instance holds both stored settings and session state: the current user name, its
    /// encrypted password and key, and login values sit beside what was read from the ini file.
    /// Every ini read and write here uses the single section named Settings.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Relative native library path, resolved when the first INI function is called; if the
        /// library can't be loaded, that first call throws, and the try blocks in
        /// readConfigurationFile catch and log it.
        /// </summary>
        private const String iniLibraryPath = @"Library\INILib";


        //###################################################### INI    
        [DllImport(iniLibraryPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern String ReadString(String ini, String Section, String Ident, String DefaultValue);

        /// <summary>
        /// Writes ANSI text under Section/Ident of the given ini path; the password and key are
        /// stored through it as decimal byte lists made by getStringFromBytes.
        /// </summary>
        [DllImport(iniLibraryPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void WriteString(String ini, String Section, String Ident, String ConstantValue);

        /// <summary>
        /// Returns DefaultValue when the entry is absent; ReadBool and every numeric setting here
        /// are read through it.
        /// </summary>
        [DllImport(iniLibraryPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int ReadInteger(String ini, String Section, String Ident, int DefaultValue);

        /// <summary>
        /// Used by WriteBool with 1 or 0 and by writeConfigurationFile for every numeric setting.
        /// </summary>
        [DllImport(iniLibraryPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void WriteInteger(String ini, String Section, String Ident, int ConstantValue);

        /// <summary>
        /// Its result is split on CRLF by ReadSectionValuesArray, the only caller shown.
        /// </summary>
        [DllImport(iniLibraryPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern String ReadSectionValues(String ini, String Section);

        /// <summary>
        /// Its result is split on CRLF by ReadSectionsArray.
        /// </summary>
        [DllImport(iniLibraryPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern String ReadSections(String ini);

        /// <summary>
        /// Its result is split on CRLF by ReadSectionArray.
        /// </summary>
        [DllImport(iniLibraryPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern String ReadSection(String ini, String Section);

        /// <summary>
        /// Win32 profile call; its parameters come in the order section, key, value, file, unlike
        /// the INI library's ini-first order.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)] //WritePrivateProfileString
        private static extern bool WritePrivateProfileString(String lpAppName, String lpKeyName, String lpString, String lpFileName);

        /// <summary>
        /// Stores booleans as integers: the default is passed as 1 or 0, and any non-zero stored
        /// value reads as true, so an entry of 2 or -1 gives true and only 0 gives false.
        /// </summary>
        public static bool ReadBool(String ini, String Section, String Ident, bool DefaultValue)
        {
            int i;
            if (DefaultValue)
                i = 1;
            else
                i = 0;
            
            if (ReadInteger(ini, Section, Ident, i) == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Writes 1 or 0, the form ReadBool reads back.
        /// </summary>
        public static void WriteBool(String ini, String Section, String Ident, bool ConstantValue)
        {
            if (ConstantValue)
                WriteInteger(ini, Section, Ident, 1);
            else
                WriteInteger(ini, Section, Ident, 0);
        }

        /// <summary>
        /// Splits the native result on CRLF and drops empty entries, so blank lines and a trailing
        /// CRLF add no elements and an empty result gives an empty array.
        /// </summary>
        public static String[] ReadSectionValuesArray(String ini, String Section)
        {
            String[] t;
            t = ReadSectionValues(ini, Section).Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            return t;
        }

        /// <summary>
        /// Same CRLF split as ReadSectionValuesArray, applied to ReadSections.
        /// </summary>
        public static String[] ReadSectionsArray(String ini)
        {
            String[] t;
            t = ReadSections(ini).Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            return t;
        }

        /// <summary>
        /// Same CRLF split as ReadSectionValuesArray, applied to ReadSection.
        /// </summary>
        public static String[] ReadSectionArray(String ini, String Section)
        {
            String[] t;
            t = ReadSection(ini, Section).Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            return t;
        }


        //###################################################### GENERAL
        public bool checkForUpdatesAtStartup;
        /// <summary>
        /// Written on every call to writeConfigurationFile, whatever the save flags; 0 when absent
        /// or unreadable.
        /// </summary>
        public int showUpgrade;

        /// <summary>
        /// Read from "Timeout", 30000 when absent; if the general block fails it is set to 5000
        /// instead.
        /// </summary>
        public int timeout;
        /// <summary>
        /// Milliseconds passed to Thread.Sleep by safeToInterruptSleepBetweenRequests; 100 when
        /// absent, 1000 after a failed general block.
        /// </summary>
        public int sleepBetweenRequests;
        /// <summary>
        /// Can stay null if readConfigurationFile fails before building it, which is why the
        /// constructor checks it before use.
        /// </summary>
        public refresh refreshSitesList;
        public bool refreshSitesInfo;
        
        public refresh refreshWatchedKeywords;
        public refresh refreshSitesMessages;
        /// <summary>
        /// Always built with a real unit: an unknown or missing stored unit becomes minutes, with 5
        /// as the default rate.
        /// </summary>
        public refresh defaultRefreshSiteResponse;

        /// <summary>
        /// Backing fields that readConfigurationFile writes directly, so loading raises no
        /// colorsChanged event; the public properties below raise it on every set.
        /// </summary>
        private Color colorBackground1;
        private Color colorText1;
        private Color colorBackground2;
        private Color colorText2;
        private Color colorBackground3;
        private Color colorText3;

        /// <summary>
        /// Set to false in the constructor; nothing in this class sets it to true.
        /// </summary>
        public bool isLoggedIn;
        /// <summary>
        /// Copy of user taken at load; later changes to user leave it as it is.
        /// </summary>
        public String defaultUser;
        /// <summary>
        /// Share the arrays loaded into password and key; setPasswordFunc assigns fresh arrays
        /// through its out parameters, so setting one pair never alters the other.
        /// </summary>
        byte[] defaultUserPassword;
        byte[] defaultUserKey;
        /// <summary>
        /// Current user name; it also derives the key in encodeSiteInfo and decodeSiteInfo, names
        /// the folder from getUserLocalInfoPath, and is the name saveDefaultUser writes.
        /// </summary>
        public String user;
        /// <summary>
        /// DES ciphertext of the current password, null when no password is set.
        /// </summary>
        byte[] password;
        /// <summary>
        /// Byte 0 holds the key length, then come the key bytes, then the IV bytes; for DES that is
        /// 1 + 8 + 8 = 17 bytes with byte 0 equal to 8.
        /// </summary>
        byte[] key;
        /// <summary>
        /// Session values set through the setters below; none of them is written to the ini file.
        /// </summary>
        string loginToken;
        string loginSID;
        string loginLSID;
        public string sitesReadTag;
        public int maxWatchedKeywordPosition;
        /// <summary>
        /// Each engine flag is stored and read separately; only Google defaults to true.
        /// </summary>
        public bool defaultSearchEngineGoogle;
        public bool defaultSearchEngineYahoo;
        public bool defaultSearchEngineBing;
        public bool defaultSearchEngineAsk;
        public bool defaultSearchEngineAOL;
        
        /// <summary>
        /// Read as 30000 and 1 when absent; defaultTestsBetweenTime (100 when absent) is the sleep
        /// length for safeToInterruptDefaultTestsBetweenTime.
        /// </summary>
        public int defaultTestTimeout;
        public int defaultTestsCount;
        public int defaultTestsBetweenTime;

        /// <summary>
        /// setProxy gives useManualProxy priority over useIEProxy; the port is kept as text and
        /// parsed only when the proxy is applied.
        /// </summary>
        public bool useManualProxy;
        public bool useIEProxy;
        public string proxyPort;
        public string proxayHost;

        /// <summary>
        /// Each setter stores the value first and then raises colorsChanged synchronously on the
        /// caller's thread, even when the value is unchanged, so handlers always read the new
        /// color.
        /// </summary>
        public Color ColorBackground1
        {
            get { return colorBackground1; }
            set { colorBackground1 = value; if (colorsChangedHandler != null) colorsChangedHandler(); }
        }
        public Color ColorText1
        {
            get { return colorText1; }
            set { colorText1 = value; if (colorsChangedHandler != null) colorsChangedHandler(); }
        }
        public Color ColorBackground2
        {
            get { return colorBackground2; }
            set { colorBackground2 = value; if (colorsChangedHandler != null) colorsChangedHandler(); }
        }
        public Color ColorText2
        {
            get { return colorText2; }
            set { colorText2 = value; if (colorsChangedHandler != null) colorsChangedHandler(); }
        }
        public Color ColorBackground3
        {
            get { return colorBackground3; }
            set { colorBackground3 = value; if (colorsChangedHandler != null) colorsChangedHandler(); }
        }
        public Color ColorText3
        {
            get { return colorText3; }
            set { colorText3 = value; if (colorsChangedHandler != null) colorsChangedHandler(); }
        }


        /// <summary>
        /// Sets the process-wide default proxy used by WebRequest objects created afterwards. A
        /// manual proxy needs a non-empty host and port; a port of "8080" becomes 8080. If the port
        /// isn't numeric or WebProxy rejects the values, manual mode is switched off, the error
        /// logged and the default proxy cleared. Otherwise the system proxy settings are used, or
        /// none.
        /// </summary>
        public void setProxy()
        {
            // The outer catch swallows any other failure, such as a null host or port, and leaves
            // the previous default proxy in place.
            try
            {
                //This object will be used in any HttpWebRequest from now on. 
                //Use this object to set up the values for the connection through your proxy:
                if (useManualProxy && proxayHost.Length > 0 && proxyPort.Length > 0)
                {
                    try
                    {
                        WebRequest.DefaultWebProxy = new WebProxy(proxayHost, Convert.ToInt32(proxyPort));  //new proxy :)
                    }
                    catch (Exception e)
                    {
                        // Clearing the flag means a later save of the general settings writes it
                        // as false.
                        useManualProxy = false;
                        LogFile.writeLogFile(e, "Setting Proxy Error");
                        WebRequest.DefaultWebProxy = null;
                    }
                }
                else if (useIEProxy)
                    WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy(); //global proxy :)		
                else
                    WebRequest.DefaultWebProxy = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The default-user pair and the current-user pair are encrypted the same way; each call
        /// makes a new random DES key and IV.
        /// </summary>
        public void setDefaultUserPassword(string password)
        {
            setPasswordFunc(password, out defaultUserKey, out defaultUserPassword);
        }

        /// <summary>
        /// Returns "" when no default-user password is set or decryption fails.
        /// </summary>
        public string getDefaultUserPassword()
        {
            return getPasswordFunc(defaultUserKey, defaultUserPassword);
        }

        public void setPassword(string password)
        {
            setPasswordFunc(password, out key, out this.password);
        }

        /// <summary>
        /// Returns "" when no password is set or decryption fails.
        /// </summary>
        public string getPassword()
        {
            return getPasswordFunc(key, password);
        }

        /// <summary>
        /// Encrypts the UTF-16 bytes of the text with a new random DES key and IV and packs both
        /// into key, so getPasswordFunc needs nothing else. Zero padding fills the last 8-byte
        /// block: "abc" is 6 bytes and is encrypted as 8. An empty text gives null for both
        /// outputs; a null text fails inside the try and, after logging, also gives nulls.
        /// </summary>
        void setPasswordFunc(string passwordText, out byte[] key, out byte[] password)
        {
            if (passwordText != "")
            {
                try
                {
                    byte[] BytesPassword = Encoding.Unicode.GetBytes(passwordText);
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    des.Padding = PaddingMode.Zeros;
                    // The length prefix lets getPasswordFunc split key from IV without assuming
                    // their sizes.
                    key = new byte[1 + des.Key.Length + des.IV.Length];
                    key[0] = Convert.ToByte(des.Key.Length);
                    for (int i = 0; i < des.Key.Length; i++)
                        key[i + 1] = des.Key[i];
                    for (int i = 0; i < des.IV.Length; i++)
                        key[des.Key.Length + 1 + i] = des.IV[i];
                    password = des.CreateEncryptor().TransformFinalBlock(BytesPassword, 0, BytesPassword.Length);
                }
                catch (Exception e)
                {
                    key = null;
                    password = null;
                    LogFile.writeLogFile(e.Message, "Set Password");
                }
            }
            else
            {
                key = null;
                password = null;
            }
        }

        /// <summary>
        /// Reverses setPasswordFunc: byte 0 of key gives the key length, the next bytes the key,
        /// the rest the IV. A null key with a non-null password, a short key array or bad
        /// ciphertext throws inside the try and gives "" after logging.
        /// </summary>
        string getPasswordFunc(byte[] key, byte[] password)
        {
            if (password != null)
            {
                try
                {
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    byte[] Key = new byte[key[0]];
                    for (int i = 0; i < Key.Length; i++)
                        Key[i] = key[i + 1];
                    // With a 17-byte key and byte 0 equal to 8: Key takes bytes 1 to 8 and Iv gets
                    // 17 - 8 - 1 = 8 bytes, 9 to 16.
                    byte[] Iv = new byte[key.Length - Key.Length - 1];
                    for (int i = 0; i < Iv.Length; i++)
                        Iv[i] = key[Key.Length + 1 + i];

                    des.Padding = PaddingMode.Zeros;
                    // Decryption keeps the zero padding, so the text is cut at the first NUL:
                    // "abc" decrypts to "abc\0" and "abc" is returned.
                    return Encoding.Unicode.GetString(des.CreateDecryptor(Key, Iv).TransformFinalBlock(password, 0, password.Length)).Split(new char[] { '\0' })[0];
                }
                catch (Exception e)
                {
                    LogFile.writeLogFile(e.Message, "Get Password");
                    return "";
                }
            }
            else
                return "";
        }

        public void setLoginToken(string value)
        {
            loginToken = value;
        }

        public void setLoginSID(string value)
        {
            loginSID = value;
        }

        public void setLoginLSID(string value)
        {
            loginLSID = value;
        }

        public string getLoginToken()
        {
            return loginToken;
        }


        /// <summary>
        /// Encrypts text with DES under a key and IV taken from the current user name, so decoding
        /// needs that same name, and returns the ciphertext as decimal bytes. Null or empty input,
        /// or any failure, returns null.
        /// </summary>
        public string encodeSiteInfo(string info)
        {
            if (info != null && info != "")
            {
                try
                {
                    byte[] InfoBytes = Encoding.Unicode.GetBytes(info);
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    des.Padding = PaddingMode.Zeros;
                    string temp = user;
                    // An empty user name gives no key: Substring below throws and the info is null.
                    while (temp.Length > 0 && temp.Length < 9)
                    {
                        temp += user;
                    }
                    // The name is repeated until it has at least 9 characters; four UTF-16
                    // characters make the 8-byte key and the next four the 8-byte IV. For "abc"
                    // this gives "abcabcabc", key from "abca" and IV from "bcab". A null user
                    // throws in the loop and also ends with null.
                    des.Key = Encoding.Unicode.GetBytes(temp.Substring(0, 4));
                    des.IV = Encoding.Unicode.GetBytes(temp.Substring(4, 4));
                    // The ciphertext is stored through getStringFromBytes so it is plain decimal
                    // digits and spaces.
                    info = getStringFromBytes(des.CreateEncryptor().TransformFinalBlock(InfoBytes, 0, InfoBytes.Length));
                }
                catch (Exception e)
                {
                    info = null;
                    LogFile.writeLogFile(e.Message, "Code Site Info");
                }
            }
            else
                info = null;
            return info;
        }

        /// <summary>
        /// Inverse of encodeSiteInfo with the same key derivation, so under a different user name
        /// it throws or yields other text. Input that isn't space-separated decimals makes
        /// getBytesFromString throw, and the result is then null.
        /// </summary>
        public string decodeSiteInfo(string info)
        {
            if (info != null && info != "")
            {
                try
                {
                    byte[] Bytes = getBytesFromString(info);
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    des.Padding = PaddingMode.Zeros;
                    string temp = user;
                    // An empty user name gives no key: Substring below throws and the info is null.
                    while (temp.Length > 0 && temp.Length < 9)
                    {
                        temp += user;
                    }
                    des.Key = Encoding.Unicode.GetBytes(temp.Substring(0, 4));
                    des.IV = Encoding.Unicode.GetBytes(temp.Substring(4, 4));

                    // The zero padding stays after decryption; splitting at the first NUL drops
                    // it.
                    info = Encoding.Unicode.GetString(des.CreateDecryptor().TransformFinalBlock(Bytes, 0, Bytes.Length)).Split(new char[] { '\0' })[0];
                }
                catch (Exception e)
                {
                    info = null;
                    LogFile.writeLogFile(e.Message, "Decode Site Info");
                }
            }
            else
                info = null;
            return info;
        }

        /// <summary>
        /// Signature of colorsChanged handlers: no arguments and no result.
        /// </summary>
        public delegate void change();
        change colorsChangedHandler;
        /// <summary>
        /// Add and remove update the handler list without a lock: each pass combines with, or
        /// removes from, a snapshot, and CompareExchange stores the result only if the field still
        /// holds that snapshot, retrying when another thread changed it in between.
        /// </summary>
        public event change colorsChanged
        {
            add
            {
                change newEventHandler;
                change oldEventHandler;
                change currentEventHandler = colorsChangedHandler;
                do
                {
                    oldEventHandler = currentEventHandler;
                    newEventHandler = (change)Delegate.Combine(oldEventHandler, value);
                    currentEventHandler = Interlocked.CompareExchange(ref colorsChangedHandler, newEventHandler, oldEventHandler);
                }
                while (currentEventHandler != oldEventHandler);
            }
            remove
            {
                change newEventHandler;
                change oldEventHandler;
                change currentEventHandler = colorsChangedHandler;
                do 
                {
                    oldEventHandler = currentEventHandler;
                    newEventHandler = (change)Delegate.Remove(oldEventHandler, value);
                    currentEventHandler = Interlocked.CompareExchange(ref colorsChangedHandler, newEventHandler, oldEventHandler);
                }
                while (currentEventHandler != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises colorsChanged without changing any color; does nothing when no handler is
        /// attached.
        /// </summary>
        public void changeColors()
        { 
            if(colorsChangedHandler!=null)
                colorsChangedHandler();
        }

        /// <summary>
        /// Sleeps for sleepBetweenRequests milliseconds. Thread.Interrupt on the sleeping thread
        /// throws ThreadInterruptedException, which is swallowed so the caller resumes early; a
        /// rejected length such as a negative other than -1 is swallowed too and returns at once,
        /// while -1 sleeps without end.
        /// </summary>
        public void safeToInterruptSleepBetweenRequests()
        {
            try
            {
                Thread.Sleep(sleepBetweenRequests);
            }
            catch { }
        }

        /// <summary>
        /// Same sleep and interrupt handling, using defaultTestsBetweenTime.
        /// </summary>
        public void safeToInterruptDefaultTestsBetweenTime()
        {
            try
            {
                Thread.Sleep(defaultTestsBetweenTime);
            }
            catch { }
        }

        /// <summary>
        /// Static form for any length in milliseconds, with the same interrupt handling.
        /// </summary>
        public static void safeToInterruptSleep(int timeMiliSec)
        {
            try
            {
                Thread.Sleep(timeMiliSec);
            }
            catch { }
        }

        /// <summary>
        /// Save flags choose which groups writeConfigurationFile writes; each is cleared when its
        /// group is written.
        /// </summary>
        public bool saveDefaultUser = false;
        public bool saveLogFilesSettings = false;
        public bool saveDesignSettings = false;
        public bool saveGeneralSettings = false;

        /// <summary>
        /// Pairs a rate and a unit with a System.Timers.Timer. refreshTimer is public so other code
        /// can handle its Elapsed event; the handler added here only restores the period after
        /// delay.
        /// </summary>
        public class refresh
        {
            /// <summary>
            /// Period in milliseconds recorded by setTimer; refreshTimer_Tick compares the timer
            /// against it to undo a delay.
            /// </summary>
            double interval;
            public System.Timers.Timer refreshTimer;
            public int refreshRate;
            public RefreshEvery refreshEvery;
            /// <summary>
            /// none marks a disabled timer and is also the result for unknown unit text.
            /// </summary>
            public enum RefreshEvery 
            {
                seconds,
                minutes,
                hours, 
                days,
                none
            }
            /// <summary>
            /// Maps singular or plural unit names to the enum, matching case exactly; anything
            /// else, including "" or null, gives none. The enum's ToString output such as "minutes"
            /// parses back here, which the ini round trip relies on.
            /// </summary>
            public static RefreshEvery getRefreshEveryItem(string text)
            {
                switch (text)
                {
                    case "seconds":
                    case "second":
                        return RefreshEvery.seconds;
                    case "minutes":
                    case "minute":
                        return RefreshEvery.minutes;
                    case "hours":
                    case "hour":
                        return RefreshEvery.hours;
                    case "days":
                    case "day":
                        return RefreshEvery.days;
                    default:
                        return RefreshEvery.none;
                }                
            }

            /// <summary>
            /// Computes the period in milliseconds from rate and unit, so 5 minutes becomes 1000 *
            /// 60 * 5 = 300000, and starts the timer; a rate of 0 or less, or the unit none, stops
            /// it instead. Exceptions from the timer are swallowed.
            /// </summary>
            public void setTimer()
            {
                try
                {
                    if (refreshRate > 0 && refreshEvery != RefreshEvery.none)
                    {
                        switch (refreshEvery)
                        {
                            case RefreshEvery.seconds:
                                refreshTimer.Interval = 1000 * refreshRate; 
                                break;
                            case RefreshEvery.minutes:
                                refreshTimer.Interval = 1000 * 60 * refreshRate; 
                                break;
                            case RefreshEvery.hours:
                                refreshTimer.Interval = 1000 * 60 * 60 * refreshRate; 
                                break;
                            case RefreshEvery.days:
                                refreshTimer.Interval = 1000 * 60 * 60 * 24 * refreshRate; 
                                break;
                            default:
                                refreshTimer.Interval = 0;
                                break;
                        }
                        refreshTimer.Start();
                    }
                    else
                        refreshTimer.Stop();
                }
                catch
                { }
                // Recorded after the try, so interval follows the timer even when setting it
                // failed; a stopped timer keeps its earlier Interval, and a new one stores the
                // Timer default of 100.
                interval = refreshTimer.Interval;
            }
            /// <summary>
            /// Disabled timer: rate 0, unit none, not started; interval stays 0 until setTimer
            /// runs.
            /// </summary>
            public refresh()
            {
                refreshTimer = new System.Timers.Timer();
                refreshRate = 0;
                refreshEvery = RefreshEvery.none;
                refreshTimer.Elapsed += new ElapsedEventHandler(refreshTimer_Tick);
            }
            /// <summary>
            /// Applies rate and unit at once through setTimer, so the timer may already be running
            /// when the constructor returns.
            /// </summary>
            public refresh(int refreshRate, RefreshEvery refreshEvery)
            {
                refreshTimer = new System.Timers.Timer();
                this.refreshRate = refreshRate;
                this.refreshEvery = refreshEvery;
                setTimer();
                refreshTimer.Elapsed += new ElapsedEventHandler(refreshTimer_Tick);
            }

            
            /// <summary>
            /// Runs on each Elapsed. After delay the timer's Interval differs from interval, so the
            /// first tick puts the configured period back; with the Timer's default AutoReset it
            /// keeps firing. The zero branch also restarts the timer.
            /// </summary>
            private void refreshTimer_Tick(object sender, EventArgs e)
            {
                if (refreshTimer.Interval != interval)
                {
                    if (refreshTimer.Interval == 0)
                    {
                        refreshTimer.Interval = interval;
                        refreshTimer.Start();
                    }
                    else
                        refreshTimer.Interval = interval;
                }
            }

            /// <summary>
            /// Disables the timer and clears rate and unit, so getString returns "" and a later
            /// setTimer keeps it stopped; interval is left as it was.
            /// </summary>
            public void stopAndClear()
            {
                this.refreshEvery = RefreshEvery.none;
                this.refreshRate = 0;
                refreshTimer.Stop();
            }

            /// <summary>
            /// Restarts the timer with a one-off first period that refreshTimer_Tick replaces with
            /// interval on the first tick: delay(2000) on a 5-minute timer fires after 2000 ms,
            /// then every 300000 ms. A value the timer rejects is swallowed, which can leave the
            /// timer stopped.
            /// </summary>
            public void delay(int timeMilisec)
            {
                try
                {
                    refreshTimer.Stop();
                    refreshTimer.Interval = timeMilisec;
                    refreshTimer.Start();
                }
                catch { }
            }

            /// <summary>
            /// Readable period, "" when disabled: rate 1 with minutes gives "1 minute", rate 5 with
            /// hours gives "5 hours".
            /// </summary>
            public string getString()
            {
                string s = "";
                if (refreshRate > 0 && refreshEvery != RefreshEvery.none)
                {
                    s += refreshRate;
                    s += ' ';
                    if (refreshRate == 1)
                        s += sgRefreshEveryString;
                    else
                        s += plRefreshEveryString;
                }
                return s;
            }

            /// <summary>
            /// Singular unit name, "none" for none; each result parses back through
            /// getRefreshEveryItem.
            /// </summary>
            public static string getSgRefreshEveryString(RefreshEvery type)
            {
                switch (type)
                {
                    case RefreshEvery.days:
                        return "day";
                    case RefreshEvery.hours:
                        return "hour";
                    case RefreshEvery.minutes:
                        return "minute";
                    case RefreshEvery.seconds:
                        return "second";
                    default:
                        return "none";
                }
            }
            public string sgRefreshEveryString { get { return getSgRefreshEveryString(refreshEvery); } }

            /// <summary>
            /// Plural unit name, "none" for none; each result parses back through
            /// getRefreshEveryItem.
            /// </summary>
            public static string getPlRefreshEveryString(RefreshEvery type)
            {
                switch (type)
                {
                    case RefreshEvery.days:
                        return "days";
                    case RefreshEvery.hours:
                        return "hours";
                    case RefreshEvery.minutes:
                        return "minutes";
                    case RefreshEvery.seconds:
                        return "seconds";
                    default:
                        return "none";
                }
            }
            public string plRefreshEveryString { get { return getPlRefreshEveryString(refreshEvery); } }

        }

        /// <summary>
        /// Loads the ini file, then restarts the three refresh timers and applies the proxy;
        /// setProxy comes last because it reads the proxy fields just loaded. The null checks cover
        /// a failed general block, which can leave these refresh objects unset.
        /// </summary>
        public Settings()
        {
            isLoggedIn = false;
            readConfigurationFile();

            if (refreshSitesList != null)
            {
                // setTimer recomputes the period and starts or stops the timer; the Start below
                // runs whenever the rate is positive.
                refreshSitesList.setTimer();
                if (refreshSitesList.refreshRate > 0)
                    refreshSitesList.refreshTimer.Start();
            }
            if (refreshSitesMessages != null)
            {
                refreshSitesMessages.setTimer();
                if (refreshSitesMessages.refreshRate > 0)
                    refreshSitesMessages.refreshTimer.Start();
            }
            if (refreshWatchedKeywords != null)
            {
                refreshWatchedKeywords.setTimer();
                if (refreshWatchedKeywords.refreshRate > 0)
                    refreshWatchedKeywords.refreshTimer.Start();
            }
            // Only started, not recomputed: its constructor already set the period, and its unit
            // is never none after a successful read.
            if (defaultRefreshSiteResponse != null && defaultRefreshSiteResponse.refreshRate > 0)
                defaultRefreshSiteResponse.refreshTimer.Start();
            setProxy();
        }

        /// <summary>
        /// Parses space-separated decimal numbers into bytes: "8 200 " gives {8, 200}; runs of
        /// spaces and a trailing space are ignored, and "" gives an empty array. A token that isn't
        /// an integer throws FormatException, and a null string throws as well.
        /// </summary>
        public static byte[] getBytesFromString(string s)
        {
            string[] split;
            byte[] bytes;
            split = s.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            bytes = new byte[split.Length];
            for (int i = 0; i < split.Length; i++)
                bytes[i] = (byte)Convert.ToInt32(split[i]);
            return bytes;
        }

        /// <summary>
        /// Inverse of getBytesFromString: each byte as a decimal number followed by one space, so
        /// {8, 200} becomes "8 200 ".
        /// </summary>
        public static string getStringFromBytes(byte[] b)
        {
            string s = "";
            // No bytes (e.g. no password set) give "", which getBytesFromString reads back as none.
            if (b != null)
                foreach(byte x in b)
                    s += ((int)x) + " ";
            return s;
        }

        /// <summary>
        /// Each group is read under its own try, so a failure logs a message naming that group and
        /// falls back for it alone; groups read earlier keep their values. Every read targets
        /// Settings.ini in the application folder and passes the value used when the key is absent.
        /// </summary>
        public void readConfigurationFile()
        {
            string whereIsError = "start";
            Exception e;
            try
            {
                showUpgrade = ReadInteger( Application.StartupPath + "\\Settings.ini", "Settings", "Show Upgrade", 0);
            }
            catch (Exception x)
            {
                e = x;
                showUpgrade = 0;
                LogFile.writeLogFile(e.Message, "Read Settings Private");                
            }

            try
            {
                // ColorConverter turns colors into names and back, so the defaults are passed as
                // strings like the stored ones, "SteelBlue" for the first background. If any one
                // of the six entries fails to parse, all six revert to their defaults.
                ColorConverter c = new ColorConverter();
                colorBackground1 = (Color)(c.ConvertFromString(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Background Color 1", c.ConvertToString(Color.SteelBlue))));
                colorText1 = (Color)(c.ConvertFromString(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Text Color 1", c.ConvertToString(Color.White))));
                colorBackground2 = (Color)(c.ConvertFromString(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Background Color 2", c.ConvertToString(Color.Black))));
                colorText2 = (Color)(c.ConvertFromString(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Text Color 2", c.ConvertToString(Color.White))));
                colorBackground3 = (Color)(c.ConvertFromString(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Background Color 3", c.ConvertToString(Color.Crimson))));
                colorText3 = (Color)(c.ConvertFromString(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Text Color 3", c.ConvertToString(Color.White))));
            }
            catch (Exception x)
            {
                e = x;
                LogFile.writeLogFile(e.Message, "Read Settings Design");
                colorBackground1 = Color.SteelBlue;
                colorBackground2 = Color.Black;
                colorBackground3 = Color.Crimson;
                colorText1 = Color.White;
                colorText2 = Color.White;
                colorText3 = Color.White;
            }

            try
            {
                // 0 means old logs are never erased; a positive value is passed to
                // eraseLogFilesOlderThen once, at load.
                LogFile.eraseLogFilesOlder = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Erase Log File after", 0);
                if (ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Use Log File", 1) == 0)
                {
                    LogFile.useLogFiles = false;
                }
                else
                {
                    LogFile.useLogFiles = true;

                    // The log folder and an empty log file are created up front; File.Create
                    // returns an open stream, which is closed at once so the file isn't held open.
                    if (!Directory.Exists(Path.GetDirectoryName(LogFile.currentLogFilePath())))
                        Directory.CreateDirectory(Path.GetDirectoryName(LogFile.currentLogFilePath()));
                    if (!File.Exists(LogFile.currentLogFilePath()))
                        File.Create(LogFile.currentLogFilePath()).Close();

                    if (LogFile.eraseLogFilesOlder > 0)
                    {
                        LogFile.eraseLogFilesOlderThen(LogFile.eraseLogFilesOlder);
                    }
                }
            }
            catch (Exception x)
            {
                // On failure logging stays on and erasing is off; the log write comes after these
                // flags are set.
                e = x;
                LogFile.useLogFiles = true;
                LogFile.eraseLogFilesOlder = 0;
                LogFile.writeLogFile(e.Message, "Read Settings Log Files");
            }

            try
            {
                // User, encrypted password and key are read as one group; a password without a
                // key, or a key without a password, drops both, so getPassword returns "".
                user = ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "DefaultUser", "");
                byte[] passwordBytes = getBytesFromString(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "DefaultUserPassword", ""));
                byte[] keyBytes = getBytesFromString(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Key", ""));
                if (passwordBytes.Length > 0 && keyBytes.Length > 0)
                {
                    password = new byte[passwordBytes.Length];
                    password = passwordBytes;
                    key = new byte[keyBytes.Length];
                    key = keyBytes;

                }
                else
                {
                    password = null;
                    key = null;
                }
            }
            catch (Exception x)
            {
                e = x;
                LogFile.writeLogFile(e.Message, "Read Settings User & Password");
                user = "";
                password = null;
                key = null;
            }

            // The loaded values also become the default user's; the arrays are shared by
            // reference, not copied.
            defaultUser = user;
            defaultUserPassword = password;
            defaultUserKey = key;

            try
            {
                // whereIsError names the stage reached, so the log entry tells which part of this
                // block failed.
                whereIsError = "Web Requests Settings";

                timeout = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Timeout", 30000);
                sleepBetweenRequests = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "SleepBR", 100);
                useManualProxy = ReadBool(Application.StartupPath + "\\Settings.ini", "Settings", "Use Manual Proxy", false);
                useIEProxy = ReadBool(Application.StartupPath + "\\Settings.ini", "Settings", "Use IE Proxy", false);
                proxayHost = ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Proxy Host", "");
                proxyPort = ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Proxy Port", "");

                whereIsError = "Site Monitoring Settings";
                defaultTestsBetweenTime = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Default Tests Between Time", 100);
                defaultTestsCount = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Default Tests Count", 1);
                defaultTestTimeout = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Default Test Timeout", 30000);

                try
                {
                    // Falls back to minutes when the stored unit is missing or unknown, so this
                    // timer always has a real unit; the rate is taken as stored.
                    int rate = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Default Refresh Site Response Rate", 5);
                    refresh.RefreshEvery every = refresh.getRefreshEveryItem(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Default Refresh Site Response Rate Every", "minutes"));

                    if(every==refresh.RefreshEvery.none)
                        defaultRefreshSiteResponse = new refresh(rate, refresh.RefreshEvery.minutes);
                    else
                        defaultRefreshSiteResponse = new refresh(rate, every);
                }
                catch
                {
                    defaultRefreshSiteResponse = new refresh();
                }

                whereIsError = "Keyword Watcher Settings";
                maxWatchedKeywordPosition = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Max Wathched Keyword Position", 100);
                defaultSearchEngineGoogle = ReadBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine Google", true);
                defaultSearchEngineYahoo = ReadBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine Yahoo", false);
                defaultSearchEngineBing = ReadBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine Bing", false);
                defaultSearchEngineAsk = ReadBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine Ask", false);
                defaultSearchEngineAOL = ReadBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine AOL", false);

                whereIsError = "Refresh Information Settings";
                refreshSitesInfo = ReadBool(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites Info", false);

                try
                {
                    // Rate 0 and unit none by default leave this timer stopped; a failure in
                    // reading or building gives a disabled refresh instead of null.
                    refreshSitesList = new refresh(ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites List Rate", 0),
                        refresh.getRefreshEveryItem(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites List Rate Every", "none")));
                }
                catch { refreshSitesList = new refresh(); }
                try
                {
                    refreshSitesMessages = new refresh(ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites Messages Rate", 0),
                        refresh.getRefreshEveryItem(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites Messages Rate Every", "none")));
                }
                catch { refreshSitesMessages = new refresh(); }
                try
                {
                    refreshWatchedKeywords = new refresh(ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Watched Keywords Rate", 0),
                        refresh.getRefreshEveryItem(ReadString(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Watched Keywords Rate Every", "none")));
                }
                catch { refreshWatchedKeywords = new refresh(); }

                checkForUpdatesAtStartup = ReadBool(Application.StartupPath + "\\Settings.ini", "Settings", "Check for updates at Startup", true);
            }
            catch (Exception x)
            {
                // Only the fields assigned here get fallback values: fields read before the
                // failure keep what was read, later ones keep their type defaults, and refresh
                // objects not yet built stay null. The fallbacks differ from the ini defaults,
                // such as timeout 5000 instead of 30000.
                e = x;
                timeout = 5000;
                sleepBetweenRequests = 1000;
                maxWatchedKeywordPosition = 100;
                defaultSearchEngineGoogle = true;
                defaultSearchEngineYahoo = false;
                defaultSearchEngineBing = false;
                defaultSearchEngineAsk = false;
                defaultSearchEngineAOL = false;
                sleepBetweenRequests = 1000;
                LogFile.writeLogFile(e.Message, "Read Settings General (" + whereIsError + ")");
            }
        }

        /// <summary>
        /// Writes only the groups whose save flag is set, clearing each flag before its writes, so
        /// a group is written once per request even if one of its writes throws. The exception is
        /// logged, and groups after it keep their flags set for a later call.
        /// </summary>
        public void writeConfigurationFile()
        {
            try
            {
                ColorConverter c = new ColorConverter();
                if (saveDesignSettings)
                {
                    saveDesignSettings = false;
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Background Color 1", c.ConvertToString(colorBackground1));
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Text Color 1", c.ConvertToString(colorText1));
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Background Color 2", c.ConvertToString(colorBackground2));
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Text Color 2", c.ConvertToString(colorText2));
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Background Color 3", c.ConvertToString(colorBackground3));
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Text Color 3", c.ConvertToString(colorText3));
                }
                if (saveLogFilesSettings)
                {
                    saveLogFilesSettings = false;
                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Use Log File", LogFile.useLogFiles);
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Erase Log File after", LogFile.eraseLogFilesOlder);
                }
                if (saveDefaultUser)
                {
                    saveDefaultUser = false;
                    // Saves the current user, not defaultUser, with password and key as decimal
                    // byte lists that readConfigurationFile parses back; a null password or key
                    // writes "".
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "DefaultUser", user);
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "DefaultUserPassword", getStringFromBytes(password));
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Key", getStringFromBytes(key));
                }
                if (saveGeneralSettings)
                {
                    saveGeneralSettings = false;
                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Use Manual Proxy", useManualProxy);
                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Use IE Proxy", useIEProxy);
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Proxy Host", proxayHost);
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Proxy Port", proxyPort);

                    // Units are saved with the enum's ToString, "minutes" or "none" for example,
                    // which getRefreshEveryItem reads back.
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites List Rate", refreshSitesList.refreshRate);
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites List Rate Every", (refreshSitesList.refreshEvery).ToString());
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites Messages Rate", refreshSitesMessages.refreshRate);
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites Messages Rate Every", (refreshSitesMessages.refreshEvery).ToString());
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Watched Keywords Rate", refreshWatchedKeywords.refreshRate);
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Watched Keywords Rate Every", (refreshWatchedKeywords.refreshEvery).ToString());
                    
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Default Refresh Site Response Rate", defaultRefreshSiteResponse.refreshRate);
                    WriteString(Application.StartupPath + "\\Settings.ini", "Settings", "Default Refresh Site Response Rate Every", (defaultRefreshSiteResponse.refreshEvery).ToString());
                    
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Max Wathched Keyword Position", maxWatchedKeywordPosition);

                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Refresh Sites Info", refreshSitesInfo);
                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine Google", defaultSearchEngineGoogle);
                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine Yahoo", defaultSearchEngineYahoo);
                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine Bing", defaultSearchEngineBing);
                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine Ask", defaultSearchEngineAsk);
                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Default Search Engine AOL", defaultSearchEngineAOL);
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Default Tests Between Time", defaultTestsBetweenTime);
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Default Tests Count", defaultTestsCount);
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Default Test Timeout", defaultTestTimeout);
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "SleepBR", sleepBetweenRequests);                    
                    WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Timeout", timeout);
                    WriteBool(Application.StartupPath + "\\Settings.ini", "Settings", "Check for updates at Startup", checkForUpdatesAtStartup);
                }
                // Written on every call, whatever the flags, unless an earlier write threw.
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings", "Show Upgrade", showUpgrade);

            }
            catch (Exception e)
            {
                LogFile.writeLogFile(e.Message, "Write Settings");
            }
        }

        /// <summary>
        /// Per-user folder under the application folder: for user "abc" the result is the startup
        /// folder followed by \abc\Sites.
        /// </summary>
        public string getUserLocalInfoPath()
        {
            return Application.StartupPath + "\\" + user + @"\Sites";
        }        
    };
}
