/*
 * Handles the sitemaps tab for the site at currentSiteIndex. Menu and key handlers pass an
 * operation name, "resubmit" or "delete", together with the rows to process, to
 * bw_get_add_deleteSitemap. On its worker thread, DoWork calls SiteClass.addSitemap or
 * deleteSitemap for each sitemap URL and reports progress codes that ProgressChanged turns into
 * row highlighting. Whatever happened, it then reloads the site's sitemaps. RunWorkerCompleted
 * clears sitemapsBWThread, drops sitemap data not marked as updated, and repaints the list. The
 * same file keeps the sitemap-URL text box inside the site's address and shows a tooltip for
 * sitemap issues.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using GlacialComponents.Controls.GlacialListView;

namespace WebM
{
    public partial class FormWebM
    {
        /// <summary>
        /// Every row is selected, the selection is captured, and then the visible selection is
        /// cleared again, so the worker receives all rows without leaving them highlighted. When
        /// the worker is busy, the rows are dropped and a message is shown instead.
        /// </summary>
        private void deleteAllSitemapsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SiteClass site = userSites[currentSiteIndex];
            if (site != null)
            {
                glvSitemaps.SetAllSelect(true);
                SelectedGLVItemCollection selectedSitemaps = glvSitemaps.SelectedItems;
                glvSitemaps.SetAllSelect(false);

                if (bw_get_add_deleteSitemap.IsBusy)
                    addMessage("BUSY! Try deleting selected sitemaps for site " + site.siteTitle + " later");
                else
                    bw_get_add_deleteSitemap.RunWorkerAsync(new object[] { "delete", selectedSitemaps });
            }
        }
        /// <summary>
        /// Uses the user's current selection as it is, then clears the visible selection.
        /// </summary>
        private void resubmitSelectedSitemapsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SiteClass site = userSites[currentSiteIndex];
            if (site != null)
            {
                SelectedGLVItemCollection selectedSitemaps = glvSitemaps.SelectedItems;
                glvSitemaps.SetAllSelect(false);

                if (bw_get_add_deleteSitemap.IsBusy)
                    addMessage("BUSY! Try resubmitting selected sitemaps for site " + site.siteTitle + " later");
                else
                    bw_get_add_deleteSitemap.RunWorkerAsync(new object[] { "resubmit", selectedSitemaps });
            }

        }
        /// <summary>
        /// Same select-all, capture and deselect sequence as deleting all, but with the "resubmit"
        /// operation.
        /// </summary>
        private void resubmitAllSitemapsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SiteClass site = userSites[currentSiteIndex];
            if (site != null)
            {
                glvSitemaps.SetAllSelect(true);
                SelectedGLVItemCollection selectedSitemaps = glvSitemaps.SelectedItems;
                glvSitemaps.SetAllSelect(false);

                if (bw_get_add_deleteSitemap.IsBusy)
                    addMessage("BUSY! Try resubmitting selected sitemaps for site " + site.siteTitle + " later");
                else
                    bw_get_add_deleteSitemap.RunWorkerAsync(new object[] { "resubmit", selectedSitemaps });
            }
        }
        private void tsmiRefresh_Sitemaps_Click(object sender, EventArgs e)
        {
            if (!bw_InitializeSite.IsBusy) bw_InitializeSite.RunWorkerAsync(FormWebM.siteInitType.sitemaps);
            else addMessage("Busy! Try refreshing Sitemaps later!");
        }
        private void tsmiCopy_Sitemaps_Click(object sender, EventArgs e)
        {
            // Copies the sitemap address only when exactly one row is selected; otherwise the
            // clipboard is left untouched.
            if (glvSitemaps.SelectedItems.Count == 1)
            {
                Clipboard.Clear();
                Clipboard.SetText(glvSitemaps.SelectedItems[0].SubItems[glvSitemaps.Columns.GetColumnIndex("ColumnSitemap")].Text);
            }
        }
        private void tsmiOpenInBrowser_Sitemaps_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception, such as having no selected row, is only logged.
                followLink(glvSitemaps.SelectedItems[0].SubItems[glvSitemaps.Columns.GetColumnIndex("ColumnSitemap")].Text);
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc, "Open link from Sitemaps in browser");
            }
        }

        /// <summary>
        /// The argument must be a two-element object array: an operation string, then either one
        /// sitemap URL string or a SelectedGLVItemCollection. Any other shape skips straight to the
        /// final refresh. The worker thread is stored in sitemapsBWThread for as long as the work
        /// runs.
        /// </summary>
        private void bw_get_add_deleteSitemap_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            SiteClass site = userSites[currentSiteIndex];
            if (site != null)
            {
                sitemapsBWThread = Thread.CurrentThread;

                if (e.Argument != null && e.Argument.GetType() == typeof(object[]) && ((object[])e.Argument).Length == 2)
                {
                    object[] args = (object[])e.Argument;
                    if (args[0] != null && args[0].GetType() == typeof(string))
                    {
                        string operation = (string)args[0];
                        if (args[1] != null)
                        {
                            if (args[1].GetType() == typeof(string))
                            {
                                string sitemapURL = (string)args[1];
                                // Progress codes 0 and 1 carry the sitemap URL as UserState. This
                                // lets the UI-side handler find the matching row and highlight it
                                // while that URL is being processed.
                                bw_get_add_deleteSitemap.ReportProgress(0, sitemapURL);

                                // An operation string other than "resubmit" or "delete" still
                                // reports 0 and 1 for the URL but sends no request.
                                if (operation == "resubmit")
                                {
                                    if (site.addSitemap(appSettings, sitemapURL))
                                        addMessage("Sitemap " + sitemapURL + " was resubmitted");
                                    else
                                        addMessage("Sitemap " + sitemapURL + " was not resubmitted");
                                }
                                else if (operation == "delete")
                                {
                                    if (site.deleteSitemap(appSettings, sitemapURL))
                                        addMessage("Sitemap " + sitemapURL + " was deleted");
                                    else
                                        addMessage("Sitemap " + sitemapURL + " was not deleted");
                                }
                                bw_get_add_deleteSitemap.ReportProgress(1, sitemapURL);
                            }
                            else if (args[1].GetType() == typeof(SelectedGLVItemCollection))
                            {
                                SelectedGLVItemCollection selectedSitemaps = (SelectedGLVItemCollection)args[1];

                                if (operation == "resubmit")
                                {
                                    foreach (GLVItem glvItem in selectedSitemaps)
                                    {
                                        // Cancellation is checked both before and after each
                                        // sitemap, so a cancel request stops the loop between
                                        // requests and never in the middle of one.
                                        if (bw_get_add_deleteSitemap.CancellationPending) break;

                                        string sitemapURL = glvItem.SubItems[glvSitemaps.Columns.GetColumnIndex("ColumnSitemap")].Text;
                                        bw_get_add_deleteSitemap.ReportProgress(0, sitemapURL);

                                        if (site.addSitemap(appSettings, sitemapURL))
                                            addMessage("Sitemap " + sitemapURL + " was resubmitted");
                                        else
                                            addMessage("Sitemap " + sitemapURL + " was not resubmitted");

                                        // Runs after every request and before that row's finish
                                        // report and the next cancellation check.
                                        appSettings.safeToInterruptSleepBetweenRequests();

                                        bw_get_add_deleteSitemap.ReportProgress(1, sitemapURL);
                                        if (bw_get_add_deleteSitemap.CancellationPending) break;
                                    }

                                }
                                else if (operation == "delete")
                                {
                                    foreach (GLVItem glvItem in selectedSitemaps)
                                    {
                                        if (bw_get_add_deleteSitemap.CancellationPending) break;
                                        
                                        string sitemapURL = glvItem.SubItems[glvSitemaps.Columns.GetColumnIndex("ColumnSitemap")].Text;
                                        bw_get_add_deleteSitemap.ReportProgress(0, sitemapURL);

                                        if (site.deleteSitemap(appSettings, sitemapURL))
                                            addMessage("Sitemap " + sitemapURL + " was deleted");
                                        else
                                            addMessage("Sitemap " + sitemapURL + " was not deleted");

                                        appSettings.safeToInterruptSleepBetweenRequests();

                                        bw_get_add_deleteSitemap.ReportProgress(1, sitemapURL);
                                        if (bw_get_add_deleteSitemap.CancellationPending) break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached after any path, including cancellation and an argument that was
                // rejected. Code 2 highlights every row, the site's sitemap data is reloaded, and
                // code 3 clears the highlighting.
                bw_get_add_deleteSitemap.ReportProgress(2);
                site.refreshSiteSitemaps(appSettings);
                bw_get_add_deleteSitemap.ReportProgress(3);
            }
        }
        /// <summary>
        /// Runs on the UI thread. Codes 0 and 1 with a URL highlight or restore the single matching
        /// row; if no row has that URL, nothing changes. Codes 2 and 3 carry no UserState and apply
        /// to every row.
        /// </summary>
        private void bw_get_add_deleteSitemap_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            GLVItem glvItem;
            if (e.UserState != null && e.UserState.GetType() == typeof(string))
            {
                // Finds the row whose "ColumnSitemap" text equals the reported URL.
                glvItem = getGLVItem((GlacialListView)glvSitemaps, "ColumnSitemap", (string)e.UserState);

                if (glvItem != null)
                    if (e.ProgressPercentage == 0)
                    {
                        glvSitemaps.EnsureVisible(glvItem);
                        glvItem.BackColor = appSettings.ColorBackground3;
                        glvItem.ForeColor = appSettings.ColorText3;
                        glvSitemaps.Refresh();
                    }
                    else if (e.ProgressPercentage == 1)
                    {
                        glvItem.BackColor = Color.White;
                        glvItem.ForeColor = Color.Black;
                        glvSitemaps.Refresh();
                    }
            }
            else if (e.ProgressPercentage == 2)
            {
                foreach (GLVItem eachGlvItem in glvSitemaps.Items)
                { eachGlvItem.BackColor = appSettings.ColorBackground3; eachGlvItem.ForeColor = appSettings.ColorText3; }
                glvSitemaps.Refresh();
            }
            else if (e.ProgressPercentage == 3)
            {
                foreach (GLVItem eachGlvItem in glvSitemaps.Items)
                { eachGlvItem.BackColor = Color.White; eachGlvItem.ForeColor = Color.Black; }
                glvSitemaps.Refresh();
            }
        }
        /// <summary>
        /// Runs after DoWork returns, even after cancellation. If the reload did not mark the
        /// site's sitemaps as updated, the stored sitemap data is cleared before the list is
        /// repainted from it.
        /// </summary>
        private void bw_get_add_deleteSitemap_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SiteClass site = userSites[currentSiteIndex];
            sitemapsBWThread = null;

            if (site != null)
                if (!site.site_sitemaps.isUpdated)
                    site.site_sitemaps.clear();

            paintGLVSitemaps();
        }
        /// <summary>
        /// Stopping is left entirely to doStopSitemap.
        /// </summary>
        private void cancelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doStopSitemap();
        }

        private void glvSitemaps_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens the sitemap only with exactly one row selected. Delete goes to the
            // delete-selected handler whatever the selection count.
            if (e.KeyCode == Keys.Return && glvSitemaps.SelectedItems.Count == 1)
            {
                try
                {
                    followLink(glvSitemaps.SelectedItems[0].SubItems[glvSitemaps.Columns.GetColumnIndex("ColumnSitemap")].Text);
                }
                catch (Exception exc)
                {
                    LogFile.writeLogFile(exc, "Open link from Sitemaps in browser");
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                deleteSelectedSitemapsToolStripMenuItem_Click(sender, e);
            }
        }

        private void textBoxSitemapURL_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox textBox = (TextBox)sender;

                if (currentSiteIndex >= 0)
                {
                    SiteClass site = userSites[currentSiteIndex];
                    if (site != null)
                    {
                        if (textBox.Text + "/" == site.fullTitleWithWWW || textBox.Text + "/" == site.fullTitleWithoutWWW)
                        {
                            textBox.Text += "/";
                            // The caret moves to the end because assigning Text would otherwise
                            // leave it in the wrong place for continued typing.
                            textBox.SelectionStart = textBox.TextLength;
                        }
                        if (!textBox.Text.StartsWith(site.fullTitleWithWWW) && !textBox.Text.StartsWith(site.fullTitleWithoutWWW))
                        {
                            string domain;
                            if (textBox.Text.Length > 0 && textBox.Text.IndexOf("//") >= 0)
                                domain = textBox.Text.Substring(textBox.Text.IndexOf("//") + 2);
                            else
                                domain = textBox.Text;

                            if (domain.IndexOf("/") >= 0)
                                domain = domain.Substring(domain.IndexOf("/") + 1);

                            textBox.Text = site.fullTitle + domain;

                            textBox.SelectionStart = textBox.TextLength;
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc, "sitemap url text change error");
            }
        }
        /// <summary>
        /// The flag mouseOverIssues is true when the pointer is outside the "ColumnIssues" cell, or
        /// when no row with that cell is under the pointer. In that case the tooltip is cleared.
        /// </summary>
        private void glvSitemaps_MouseMove(object sender, MouseEventArgs e)
        {
            GLVItem item = glvSitemaps.GetItemAt(e.X, e.Y);
            bool mouseOverIssues = true;

            if (item != null && item.SubItems.Count > glvSitemaps.Columns.GetColumnIndex("ColumnIssues"))
            {
                Rectangle cell1 = glvSitemaps.GetSubItemRect(glvSitemaps.Columns.GetColumnIndex("ColumnIssues"), item);
                mouseOverIssues = !cell1.Contains(e.X, e.Y);
            }

            if (!mouseOverIssues)
            {
                // The Issues cell's Tag is expected to hold the list of issue records. Each record
                // adds a "type: issue" line followed by its description line, under the heading
                // "Issues".
                object tagObject = item.SubItems[glvSitemaps.Columns.GetColumnIndex("ColumnIssues")].Tag;
                if (tagObject == null) toolTip1.SetToolTip(glvSitemaps, "");
                else
                {
                    string newTip = "Issues";
                    List<SitemapsClass.SitemapStruct.issuesStruct> issuesList = (List<SitemapsClass.SitemapStruct.issuesStruct>)tagObject;

                    foreach (SitemapsClass.SitemapStruct.issuesStruct issue in issuesList)
                        newTip += Environment.NewLine + issue.type + ": " + issue.issue + Environment.NewLine + issue.description + Environment.NewLine;

                    // An empty issue list leaves the current tooltip as it is. A non-empty list is
                    // only applied when the text differs, so the tooltip is not reset on every
                    // mouse move.
                    if (issuesList.Count > 0 && toolTip1.GetToolTip(glvSitemaps) != newTip)
                        toolTip1.SetToolTip(glvSitemaps, newTip);
                }
            }
            else toolTip1.SetToolTip(glvSitemaps, "");
        }
    }
}
