/*
 * Runs the Site Monitoring tab's status checks on the bw_getSiteMonitoringStatus background worker
 * and shows their progress and responses. A menu handler blocks the UI and passes an array of
 * [showSites, analyzeType] to the worker. The worker counts the sites canAnalyze accepts, reports
 * that count, then runs analyzeSite on each one. analyzeSite writes to the response rich text box
 * through Invoke and reports a 0 or 1 marker per site, which ProgressChanged uses to colour list
 * rows on the UI thread. RunWorkerCompleted unblocks the UI, recolours rows by status and unchecks
 * them. The same form also toggles and copies the log, opens the settings and history dialogs, and
 * disposes the cached bold font.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;
using System.Drawing;
using System.Net;
using System.Drawing.Printing;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;

namespace WebM
{
    public partial class FormWebM : Form
    {
        #region Form related

        #region Methods

        #region Site Monitoring MenuStrip Analyze material

        /// <summary>
        /// Checks whether a site can be analyzed for Site Monitoring or Not. If no filter settings the site can always be analyzed.
        /// It also checks whether demo version and if the site is the demo site.
        /// </summary>
        /// <param name="ssType"></param>
        /// <param name="type"></param>
        /// <param name="site"></param>
        /// <returns>canAnalyze boolean</returns>
        private bool canAnalyze(showSites ssType, analyzeType type, SiteClass site)
        {
            // The demo check comes before the mode switch, so a site that fails it is refused in
            // every mode, including all.
            if (!canDo_DemoConditionTest(site)) return false;
            switch (type)
            {
                case analyzeType.all:
                    return true;

                // Filtered mode uses the same canShowSite test as the list, with the showSites
                // value the menu handler passed in.
                case analyzeType.filtered:
                    return this.canShowSite(ssType, site) ? true : false;

                // Selected mode looks the row up by siteTitle and needs it to be checked. DoWork
                // first turns highlighted rows into checked ones through markGLVItemAsSelectedD,
                // and a title with no row gives false.
                case analyzeType.selected:
                    if (glvSiteMonitoring.Items.Count > 0)
                    {
                        GLVItem glvi = null;
                        glvi = glvSiteMonitoring.Items.Find(site.siteTitle);
                        if (glvi != null && glvi.Checked) return true;
                    }
                    return false;

                // Refresh mode takes only sites that use refresh and whose timer flag is set.
                // analyzeSite clears timerTicked, so one tick leads to at most one analysis.
                case analyzeType.refresh:
                    if (site.site_monitor.useRefresh == true && site.site_monitor.timerTicked == true) return true;
                    return false;

                default:
                    return false;
            }
        }

        #endregion Site Monitoring MenuStrip Analyze material

        #region Site Monitoring MenuStrip events

        /// <summary>
        /// Run SiteMonitoring status check for all sites. Filter is not used!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException on a busy BackgroundWorker, so a
            // second request only posts a message.
            if (bw_getSiteMonitoringStatus.IsBusy) addMessage("Busy! Getting Site Monitoring Status for Sites");
            else
            {
                // The UI is blocked before the worker starts, and RunWorkerCompleted calls
                // unblockForSiteMonitoring. The array order, showSites first and analyzeType
                // second, is the one DoWork checks for.
                this.blockForSiteMonitoring();
                // The showSites value goes in even in all mode, because DoWork requires it at
                // index 0; canAnalyze ignores it for analyzeType.all.
                bw_getSiteMonitoringStatus.RunWorkerAsync(new object[] { this.getShowSiteType(toolStripComboBoxSitesShown.Text), analyzeType.all });
            }
        }

        /// <summary>
        /// Run SiteMonitoring status check for filtered sites
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filteredSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bw_getSiteMonitoringStatus.IsBusy) addMessage("Busy! Getting Site Monitoring Status for Sites");
            else
            {
                this.blockForSiteMonitoring();
                // Filtered mode uses the combo box text to choose which sites pass canShowSite.
                bw_getSiteMonitoringStatus.RunWorkerAsync(new object[] { this.getShowSiteType(toolStripComboBoxSitesShown.Text), analyzeType.filtered });
            }
        }

        /// <summary>
        /// Runs Site Monitoring Status check for sites that are selected.
        /// It does not include filtering.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectedSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bw_getSiteMonitoringStatus.IsBusy) addMessage("Busy! Getting Site Monitoring Status for Sites");
            else
            {
                this.blockForSiteMonitoring();
                // In selected mode the highlighted rows are turned into checked rows on the UI
                // thread before any site is counted.
                bw_getSiteMonitoringStatus.RunWorkerAsync(new object[] { this.getShowSiteType(toolStripComboBoxSitesShown.Text), analyzeType.selected });
            }
        }

        /// <summary>
        /// Stop Site Monitoring Status check
        /// </summary>
        private void tsbStopGetStatus_Click(object sender, EventArgs e)
        {
            doStopSiteMonitoring();
        }

        #endregion Site Monitoring MenuStrip events

        #region Site Monitoring WorkerThread Related Methods

        /// <summary>
        /// Colors the sub items starting at the given index with the given background and text colors.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="firstSubItemIndex"></param>
        /// <param name="backColor"></param>
        /// <param name="textColor"></param>
        private void colorGLVSubItems(GLVItem item, int firstSubItemIndex, Color backColor, Color textColor)
        {
            // Colouring starts at firstSubItemIndex. The callers here pass 4, so the first four
            // sub items keep their colours, and an index at or beyond Count changes nothing.
            for (int i = firstSubItemIndex; i < item.SubItems.Count; i++)
            {
                item.SubItems[i].BackColor = backColor;
                item.SubItems[i].ForeColor = textColor;
            }
        }

        /// <summary>
        /// Writes text into the Response rich text box. Font, background and text color
        /// can be set when writing into the rich text box.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="append"></param>
        /// <param name="backColor"></param>
        /// <param name="textColor"></param>
        /// <param name="font"></param>
        private void writeToRTBF(string text, bool append, Color backColor, Color textColor, Font font)
        {
            // Empty text leaves the box untouched, even when append is false, so this method never
            // clears the box on its own.
            if (text.Length > 0)
            {
                if (append == true)
                {
                    try
                    {
                        // The selection style is set before inserting, so the inserted text takes
                        // it. SelectedText += text puts the text at the caret, and since the caret
                        // ends up after each insert, successive appends follow one another. Errors
                        // are swallowed.
                        rtbSiteMonitoringRespText.SelectionBackColor = backColor;
                        rtbSiteMonitoringRespText.SelectionColor = textColor;
                        rtbSiteMonitoringRespText.SelectionFont = font;
                        rtbSiteMonitoringRespText.SelectedText += text;
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // Emptying Text first puts the caret at position 0, so the new text
                        // becomes the whole content, in the given style.
                        rtbSiteMonitoringRespText.Text = "";
                        rtbSiteMonitoringRespText.SelectionBackColor = backColor;
                        rtbSiteMonitoringRespText.SelectionColor = textColor;
                        rtbSiteMonitoringRespText.SelectionFont = font;
                        rtbSiteMonitoringRespText.SelectedText = text;
                    }
                    catch { }
                }
                // Scrolls so that the newest text stays visible.
                rtbSiteMonitoringRespText.ScrollToCaret();
            }
        }

        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            // Clears only the response log; the list rows and site data are left as they are.
            rtbSiteMonitoringRespText.Clear();
        }

        /// <summary>
        /// Copies the whole response log as text; an empty log leaves the clipboard as it is.
        /// </summary>
        private void toolStripButtonCopy_Click(object sender, EventArgs e)
        {
            // The length check keeps an empty string away from Clipboard.SetText, which rejects
            // one.
            if (rtbSiteMonitoringRespText.TextLength > 0)
                Clipboard.SetText(rtbSiteMonitoringRespText.Text);
        }

        /// <summary>
        /// Web responses are written into a Rich Text Box. This is just that method that is called from the Web response class.
        /// </summary>
        /// <param name="rs"></param>
        /// <param name="ex"></param>
        private void writeWebResponses(HttpWebResponse rs, WebException ex)
        {
            // This is the callback analyzeSite hands to site_monitor.analyze, so it runs on the
            // worker thread and writes through Invoke. A response wins over an exception; when
            // both are null nothing is written, and Invoke failures are swallowed.
            try
            {
                if (rs != null)
                {
                    // The timestamp is day.month.year with 24-hour time, followed by the
                    // HttpStatusCode name, for example NotFound for a 404 response.
                    string s = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " Response Code: " + rs.StatusCode + Environment.NewLine;
                    rtbSiteMonitoringRespText.Invoke(writeToRTBD, new object[] { s, true,
                        Color.Linen, Color.Black, rtbSiteMonitoringRespText.Font });
                }
                else if (ex != null)
                {
                    // Exception lines use the same layout, with red text so they stand out from
                    // response lines.
                    string s = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " Exception Message: " + ex.Message + Environment.NewLine;
                    rtbSiteMonitoringRespText.Invoke(writeToRTBD, new object[] { s, true,
                        Color.Linen, Color.Red, rtbSiteMonitoringRespText.Font });
                }
            }
            catch { }
        }

        /// <summary>
        /// Mark selected SiteMonitoring Items as selected
        /// </summary>
        private void markGLVItemAsSelectedF()
        {
            // Highlighted rows become checked, which is what canAnalyze's selected mode tests. The
            // highlight is then cleared, so the rows show their new colours.
            foreach (GLVItem glvi in glvSiteMonitoring.SelectedItems)
            {
                glvi.Checked = true;
                glvi.BackColor = appSettings.ColorBackground1;
                glvi.ForeColor = appSettings.ColorText1;
            }
            glvSiteMonitoring.SetAllSelect(false);
            glvSiteMonitoring.Refresh();
        }

        // The bold font of the site titles in the response log, made once and disposed with the form.
        private Font siteTitleFont;

        /// <summary>
        /// Analyses a site for a specific analyze type and reports the progress for each site that is being analyzed.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="site"></param>
        /// <param name="progress"></param>
        private void analyzeSite(analyzeType type, SiteClass site, int progress)
        {
            try
            {
                // The tick flag is cleared before anything that could throw, so even a failed
                // analysis is not repeated on the same tick in refresh mode.
                site.site_monitor.timerTicked = false;
                GLVItem glvi = null;
                // The row is found by title. Without a row no progress is reported, but the site
                // is still analyzed.
                glvi = glvSiteMonitoring.Items.Find(site.siteTitle);

                // mark the current item visible
                if (glvi != null) bw_getSiteMonitoringStatus.ReportProgress(progress, new object[] { 0, glvi });

                // The bold title font is made on first use from the box's font and reused for
                // every site. Dispose frees it.
                if (siteTitleFont == null) siteTitleFont = new Font(this.rtbSiteMonitoringRespText.Font, FontStyle.Bold);
                // The title line is written before analyze runs, so the response lines from
                // writeWebResponses appear under it.
                this.rtbSiteMonitoringRespText.Invoke(this.writeToRTBD, new object[] { site.siteTitle + Environment.NewLine, true,
                        Color.Linen, Color.Blue, siteTitleFont});

                // analyze gets writeWebResponses as its callback for response output, and the
                // site's monitoring info is written with appSettings once analyze returns.
                site.site_monitor.analyze(site, writeWebResponses, appSettings); 
                    site.writeSiteMonitoringInfo(appSettings);

                this.rtbSiteMonitoringRespText.Invoke(this.writeToRTBD, new object[] { Environment.NewLine, true,
                        Color.Linen, Color.Black, this.rtbSiteMonitoringRespText.Font});

                // The row is looked up again after the analysis.
                glvi = glvSiteMonitoring.Items.Find(site.siteTitle);
                // report that the item has been analyzed. Progress = 1
                if (glvi != null) bw_getSiteMonitoringStatus.ReportProgress(progress, new object[] { 1, glvi });

                Application.DoEvents();
            }
            catch (Exception er)
            {
                // An exception is logged with the site's title and stops only this site; the
                // DoWork loop goes on to the next one.
                LogFile.writeLogFile(er, "Site Monitoring for Site " + site.siteTitle);
            }
        }

        #endregion Site Monitoring WorkerThread Related Methods

        #region Site Monitoring WorkerThread

        private void bw_getSiteMonitoringStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            // Stores the worker's thread in a field the rest of the form can reach.
            this.getSiteStatusBWThread = Thread.CurrentThread;

            int progress = 0;
            // Only an object[] argument gets past this check. Anything else ends the worker at
            // once, and RunWorkerCompleted still unblocks the UI.
            if (e.Argument != null && e.Argument.GetType() == typeof(object[]) && ((object[])e.Argument).Length > 0)
            {
                object[] par = (object[])e.Argument;
                if (par[0].GetType() == typeof(showSites) && par[1].GetType() == typeof(analyzeType))
                {
                    // The selected rows are checked before counting, so the count includes them.
                    if ((analyzeType)par[1] == analyzeType.selected) glvSiteMonitoring.Invoke(markGLVItemAsSelectedD);
                    // There are two passes: the first counts the eligible sites to size the
                    // progress bar, the second analyzes them. For example, 5 sites with 3 eligible
                    // report a maximum of 3, then per-site values 0, 1 and 2.
                    int siteCount = 0;
                    foreach (SiteClass sc in userSites.Sites)
                    {
                        if (canAnalyze((showSites)par[0], (analyzeType)par[1], sc)) siteCount++;
                    }
                    // A report with no user state is how ProgressChanged recognises the count. The
                    // value is a site count, not a percentage.
                    bw_getSiteMonitoringStatus.ReportProgress(siteCount);
                    foreach (SiteClass sc in userSites.Sites)
                    {
                        // Cancellation is checked only between sites, so a site already being
                        // analyzed runs to its end.
                        if (bw_getSiteMonitoringStatus.CancellationPending) break;
                        // canAnalyze is evaluated again here, not reused from the count.
                        // Post-increment gives the first analyzed site progress 0.
                        if (canAnalyze((showSites)par[0], (analyzeType)par[1], sc)) analyzeSite((analyzeType)par[1], sc, progress++);
                    }
                }
            }
        }

        private void bw_getSiteMonitoringStatus_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A null UserState carries the site count: it becomes the bar's Maximum and the bar
            // resets to 0.
            if (e.UserState == null)
            {
                tspbGetStatus.Maximum = e.ProgressPercentage;
                tspbGetStatus.Value = 0;
            }
            else
            {
                // The per-site value is set before the array is unpacked. A per-site value is
                // always below Maximum, so the bar stops one step short of full.
                tspbGetStatus.Value = e.ProgressPercentage;
                try
                {
                    object[] par = (object[])e.UserState;
                    if (par.Length == 2)
                    {
                        int what = (int)par[0];
                        GLVItem glvi = (GLVItem)par[1];
                        if (glvi != null)
                        {
                            // Marker 0 highlights the row in the third colour pair and scrolls it
                            // into view.
                            if (what == 0) // Site is marked before going to analyze it
                            {
                                glvi.BackColor = appSettings.ColorBackground3;
                                glvi.ForeColor = appSettings.ColorText3;
                                colorGLVSubItems(glvi, 4, appSettings.ColorBackground3, appSettings.ColorText3);
                                glvSiteMonitoring.EnsureVisible(glvi);
                                glvSiteMonitoring.Refresh();
                            }
                            else // Site is marked when analyze is complete
                            {
                                // Marker 1 unchecks the row and resets its colours, then repaints
                                // it from the site found by the row's Tag.
                                glvi.Checked = false;
                                glvi.BackColor = Color.White;
                                glvi.ForeColor = Color.Black;
                                colorGLVSubItems(glvi, 4, Color.Linen, Color.Black);
                                repaintMonitoredSiteGLVItem(userSites[glvi.Tag.ToString()], true);
                            }
                        }
                    }
                }
                catch { }
            }
        }

        private void bw_getSiteMonitoringStatus_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs after the worker ends normally, is cancelled or throws, so the UI is
            // always unblocked here.
            this.unblockForSiteMonitoring();
            foreach (GLVItem glvi in glvSiteMonitoring.Items)
            {
                // Only rows still marked with a colour are recoloured. Every row is unchecked, so
                // checks made for selected mode do not persist.
                if (glvi.BackColor != Color.White)
                {
                    glvi.BackColor = Color.White;
                    try
                    {
                        // A status or lookup that fails leaves the fore colour unchanged, but the
                        // sub items are still reset below.
                        // The colour per status is the one colorItemByStatus gives.
                        switch (userSites[glvi.Tag.ToString()].site_monitor.status)
                        {
                            case SiteMonitor.Status.Good:
                                glvi.ForeColor = Color.Green;
                                break;
                            case SiteMonitor.Status.BadContent:
                                glvi.ForeColor = Color.Goldenrod;
                                break;
                            case SiteMonitor.Status.Error:
                                glvi.ForeColor = Color.Red;
                                break;
                            case SiteMonitor.Status.Varies:
                                glvi.ForeColor = Color.Purple;
                                break;
                            case SiteMonitor.Status.Timeout:
                                glvi.ForeColor = Color.Orange;
                                break;
                            default:
                                glvi.ForeColor = Color.Black;
                                break;
                        }
                    }
                    catch { }
                    // The sub items from index 4 are reset even when the status lookup failed.
                    colorGLVSubItems(glvi, 4, Color.Linen, Color.Black);
                }
                glvi.Checked = false;
            }
            glvSiteMonitoring.Refresh();
        }

        #endregion Site Monitoring WorkerThread

        #region Site Monitoring contextmenu events

        /// <summary>
        /// Opens Site Monitoring Settings for the selected Site and repaints its list item afterwards.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void siteMonitoringSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens only when exactly one row is selected. The row's Tag is the key
            // into userSites.
            if (glvSiteMonitoring.SelectedItems.Count == 1)
            {
                try
                {
                    SiteClass site = userSites[glvSiteMonitoring.SelectedItems[0].Tag.ToString()];
                    using (FormStatusSettings infs = new FormStatusSettings(site, appSettings))
                    {
                        infs.Owner = this;
                        // The dialog result is not used, and the row is repainted however the
                        // dialog was closed.
                        if (infs.ShowDialog() == DialogResult.OK)
                        {
                        }
                    }
                    // Repaints the row after the settings dialog closes; the second argument is
                    // false here, while ProgressChanged passes true.
                    repaintMonitoredSiteGLVItem(site, false);
                }
                catch { }
            }
        }

        private void siteMonitoringHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (glvSiteMonitoring.SelectedItems.Count == 1)
            {
                try
                {
                    SiteClass site = userSites[glvSiteMonitoring.SelectedItems[0].Tag.ToString()];
                    // The history dialog is shown modally with this form as owner, and nothing is
                    // repainted afterwards.
                    using (FormSiteHistory infs = new FormSiteHistory(site, appSettings))
                    {
                        infs.Owner = this;
                        if (infs.ShowDialog() == DialogResult.OK)
                        {
                        }
                    }
                }
                catch { }
            }
        }

        #endregion Site Monitoring contextmenu events

        #region Site Monitoring Tools MenuStrip Events

        private void tsbResponseLog_Click(object sender, EventArgs e)
        {
            // Toggles the response log panel between collapsed and shown.
            if (splitContainerSiteMonitoringResponseText.Panel2Collapsed) splitContainerSiteMonitoringResponseText.Panel2Collapsed = false;
            else splitContainerSiteMonitoringResponseText.Panel2Collapsed = true;
        }

        private void openLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The path is checked before starting a process, so a missing file gives a message
            // instead of an exception.
            if (File.Exists(LogFile.currentLogFilePath()))
            {
                ProcessStartInfo psi = new ProcessStartInfo(LogFile.currentLogFilePath());
                psi.CreateNoWindow = false;
                try
                {
                    // Starting a file path hands it to the shell's file association. A failure is
                    // logged with its message only.
                    Process.Start(psi);
                }
                catch (Exception ex)
                {
                    LogFile.writeLogFile(ex.Message, "Open current Log File");
                }
            }
            else
            {
                addMessage("Could not open current Log File! File not found! (" + LogFile.currentLogFilePath() + ")");
            }
        }
        #endregion Site Monitoring Tools MenuStrip Events

        #endregion Methods

        #region Dispose method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing, as in the standard pattern.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The cached title font is freed after the base dispose, and only on the disposing
            // path.
            if (disposing && siteTitleFont != null)
                siteTitleFont.Dispose();
        }

        #endregion Dispose method

        #endregion Form related
    }
};
