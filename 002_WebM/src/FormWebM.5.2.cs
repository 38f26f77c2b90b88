/*
 * Fills the diagnostics tab with the site's crawl errors. setupDiagnosticsTab resets the list
 * through setupNoDiagnosticsTab; for a verified site it then adds one row per error, or a
 * placeholder row. Menu handlers open the selected URL in a browser or queue a diagnostics reload
 * on bw_InitializeSite.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;

namespace WebM
{
    public partial class FormWebM
    {
        private void setupNoDiagnosticsTab()
        {
            glvDiagnostics.Items.Clear();
            glvDiagnostics.Update();
            glvDiagnostics.Enabled = false;
        }
        private void setupDiagnosticsTab()
        {
            // The reset runs for every site, so an unverified site leaves the list empty and
            // disabled.
            setupNoDiagnosticsTab();

            if (userSites[currentSiteIndex].isVerified)
            {
                glvDiagnostics.Enabled = true;

                GLVItem item;
                if (userSites[currentSiteIndex].site_crawlErrors.crawlErrors.Count == 0)
                {
                    item = new GLVItem(new string[] { "No data available." });
                    glvDiagnostics.Items.Add(item);
                }
                else
                {
                    foreach (CrawlErrorsClass.CrawlErrorsStruct crawlError in userSites[currentSiteIndex].site_crawlErrors.crawlErrors)
                    {
                        // The columns are URL, detail and date, taken from the stored crawl error
                        // as they are.
                        item = new GLVItem(new string[] { crawlError.url, crawlError.detail, crawlError.date });
                        item.BackColor = Color.White;
                        glvDiagnostics.Items.Add(item);
                    }
                }
                glvDiagnostics.Update();
            }
        }
        /// <summary>
        /// The open-in-browser entry is enabled only with exactly one selected row, which its click
        /// handler reads as the first selected item.
        /// </summary>
        private void cmsDiagnostics_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (glvDiagnostics.SelectedItems.Count == 1)
                tsmiOpenInBrowser_Diagnostics.Enabled = true;
            else
                tsmiOpenInBrowser_Diagnostics.Enabled = false;
        }
        private void tsmiOpenInBrowser_Diagnostics_Click(object sender, EventArgs e)
        {
            try
            {
                // The "ColumnUrl" text is opened as it is. Any exception, for example with no
                // selection, is only logged.
                followLink(glvDiagnostics.SelectedItems[0].SubItems[glvDiagnostics.Columns.GetColumnIndex("ColumnUrl")].Text);
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc, "Open link from Diagnostics in browser");
            }
        }
        private void tsmiRefresh_Diagnostics_Click(object sender, EventArgs e)
        {
            // When the worker is busy, the refresh is dropped and only reported with a message.
            if (!bw_InitializeSite.IsBusy) bw_InitializeSite.RunWorkerAsync(FormWebM.siteInitType.diagnostics);
            else addMessage("Busy! Try refreshing Diagnostics later!");
        }
    }
}
