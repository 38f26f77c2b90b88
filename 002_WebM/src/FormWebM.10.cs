/*
 * Wires up the form's sitemap-link grid and its site-monitoring list. The monitoring list is kept
 * in step with the userSites collection, and each row's Tag holds the site title used as the key
 * into userSites. Checkbox events, menu commands and refresh-interval editors change a site's
 * site_monitor settings and then persist them with writeSiteMonitoringInfo(appSettings).
 * repaintMonitoredSiteGLVItem pushes a site's current status back into its row and can raise a
 * one-off alert. blockForSiteMonitoring and unblockForSiteMonitoring lock and unlock the
 * monitoring UI, and either can be called from any thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;

using GlacialComponents.Controls.GlacialListView;
using Google.GData.Client;
using Google.GData.WebmasterTools;

namespace WebM
{
    public partial class FormWebM : Form
    {
        /// <summary>
        /// Opens the link of the current grid selection. A single selected full row is tried first,
        /// unless it is the empty new-entry row or its link cell is null. Otherwise a single
        /// selected cell is used, but only if it lies in the link column. Any other selection does
        /// nothing.
        /// </summary>
        private void openSelectedSitemapLinkInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any exception from reading the cell or from followLink is swallowed, so a bad link
            // never reaches the user as an error.
            try
            {
                if (dgvSitemapLinks.SelectedRows.Count == 1 && !dgvSitemapLinks.SelectedRows[0].IsNewRow && dgvSitemapLinks.SelectedRows[0].Cells[ColumnLink.Index].Value != null)
                    followLink(dgvSitemapLinks.SelectedRows[0].Cells[ColumnLink.Index].Value.ToString());
                else
                    if (dgvSitemapLinks.SelectedCells.Count == 1 && dgvSitemapLinks.SelectedCells[0].ColumnIndex == ColumnLink.Index && dgvSitemapLinks.SelectedCells[0].Value != null)
                        followLink(dgvSitemapLinks.SelectedCells[0].Value.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Removes every selected row from the sitemap link grid.
        /// </summary>
        private void deleteSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A selection made up only of the new-entry row is ignored, so there is nothing to
            // delete in that case.
            if (dgvSitemapLinks.SelectedRows.Count > 0 && (dgvSitemapLinks.SelectedRows.Count != 1 || !dgvSitemapLinks.SelectedRows[0].IsNewRow))
            {
                foreach (DataGridViewRow row in dgvSitemapLinks.SelectedRows)
                {
                    // Each removal has its own guard, so a row that cannot be removed (such as the
                    // uncommitted new row inside a larger selection) is skipped and the rest are
                    // still deleted.
                    try
                    {
                        dgvSitemapLinks.Rows.Remove(row);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Empties the whole link grid, with no confirmation and no check for a selection.
        /// </summary>
        private void deleteAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvSitemapLinks.Rows.Clear();
        }

        /// <summary>
        /// After any sort, rewrites the count column so it again numbers rows 1..n in their new
        /// display order. For example, the row sorted to index 0 shows 1 and the row at index 4
        /// shows 5. The new-entry row is left unnumbered.
        /// </summary>
        private void dgvSitemapLinks_Sorted(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvSitemapLinks.Rows)
                if (!row.IsNewRow)
                    row.Cells[ColumnCount.Name].Value = row.Index + 1;
        }

        /// <summary>
        /// Makes Enter act as the default button for the current tab. On the scan tab it starts a
        /// scan, but only while the scan button is enabled.
        /// </summary>
        private void tabControlSitemapGenerator_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                if (tabControlSitemapGenerator.SelectedTab == tabPageScan && buttonScan.Enabled)
                    buttonScan_Click(tabPageScan, EventArgs.Empty);
                else
                    if (tabControlSitemapGenerator.SelectedTab == tabPageCreateSitemap)
                        if (buttonSaveSitemap.Enabled && buttonSaveSitemap.Focused)
                            buttonSaveSitemap_Click(tabPageCreateSitemap, EventArgs.Empty);
                        else
                            if (buttonUploadSitemapToFTP.Enabled && buttonUploadSitemapToFTP.Focused)
                                buttonUploadSitemapToFTP_Click(tabPageCreateSitemap, EventArgs.Empty);
                            else
                                if (buttonSubmitNewSitemap.Enabled && buttonSubmitNewSitemap.Focused)
                                    buttonSubmitNewSitemap_Click(tabPageCreateSitemap, EventArgs.Empty);
        }

        /// <summary>
        /// Puts the monitoring list into its no-sites state: all rows are dropped and the toolbar
        /// is disabled, so no monitoring command can run.
        /// </summary>
        private void setupNoSiteMonitoring()
        {
            glvSiteMonitoring.Items.Clear();
            toolStripSiteMonitoring.Enabled = false;
        }

        /// <summary>
        /// Enables the monitoring toolbar and fills the list.
        /// </summary>
        private void setupSiteMonitoring()
        {
            toolStripSiteMonitoring.Enabled = true;
            // With no filter chosen yet, this branch only sets the filter text to the "all sites"
            // entry and does not call listMonitoredSites itself. With a filter already shown, the
            // list is rebuilt using that filter.
            if (toolStripComboBoxSitesShown.Text == "")
                toolStripComboBoxSitesShown.Text = getShowSiteText(showSites.all);
            else
                listMonitoredSites(getShowSiteType(toolStripComboBoxSitesShown.Text));
        }

        /// <summary>
        /// While the monitoring split view is visible, the outer container's first panel is
        /// collapsed so monitoring gets the space, and it is restored when monitoring is hidden.
        /// </summary>
        private void splitContainerSiteMonitoring_VisibleChanged(object sender, EventArgs e)
        {
            if (splitContainerSiteMonitoring.Visible)
                splitContainerWebM.Panel1Collapsed = true;
            else
                splitContainerWebM.Panel1Collapsed = false;
        }

        /// <summary>
        /// Re-filters the monitoring list when a different "sites shown" entry is picked. The
        /// sender must be a ToolStripComboBox because its Text chooses the filter.
        /// </summary>
        private void toolStripComboBoxSitesShown_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ToolStripComboBox panel = (ToolStripComboBox)sender;
                // The context menu, filter box and start button are disabled during listing, and
                // the toolbar is repainted at once, so the locked state is drawn before the
                // possibly slow listMonitoredSites call runs.
                cmsSiteMonitoring.Enabled = false;
                toolStripComboBoxSitesShown.Enabled = false;
                toolStripButtonStartGetStatus.Enabled = false;
                toolStripSiteMonitoring.Refresh();
                listMonitoredSites(getShowSiteType(panel.Text));
                // Controls are re-enabled and repainted after listing. If listing throws, the
                // exception is swallowed and these lines are skipped.
                cmsSiteMonitoring.Enabled = true;
                toolStripComboBoxSitesShown.Enabled = true;
                toolStripButtonStartGetStatus.Enabled = true;
                toolStripSiteMonitoring.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Handles a click on a row's "use refresh" checkbox. The row's Tag is the site title,
        /// which selects the site in userSites.
        /// </summary>
        private void siteRefreshEveryCheckBox_ChangedEvent(object source, GLVChangedEventArgs e)
        {
            try
            {
                // Only a checkbox change updates the model. The save below runs for every change
                // type this handler receives.
                if (e.ChangedType == GLVChangedTypes.SubItemChecked)
                {
                    Boolean isChecked;
                    if (e.CheckState == CheckState.Checked)
                        isChecked = true;
                    else
                        isChecked = false;
                    // The cell's Tag remembers the last value pushed into the model. The model is
                    // updated only when no value is stored yet or the stored Boolean differs, so a
                    // repeated event with the same state causes no change.
                    GLVSubItem subItemCheck = e.Item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")];
                    if (subItemCheck.Tag == null || ((subItemCheck.Tag.GetType() == typeof(Boolean)) && ((Boolean)subItemCheck.Tag != isChecked)))
                    {
                        userSites[e.Item.Tag.ToString()].site_monitor.useRefresh = isChecked;
                        e.Item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Tag = isChecked;
                    }
                }
                // The site's monitoring info is saved whatever the change was.
                userSites[e.Item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            catch { e.Cancel = true; }
        }

        /// <summary>
        /// Same pattern as the refresh checkbox, but for the "keep history" column and
        /// site_monitor.keepHistory. The cell's Tag again records the last value applied, so the
        /// model changes only when that value differs or is missing.
        /// </summary>
        private void siteKeepHistoryCheckBox_ChangedEvent(object source, GLVChangedEventArgs e)
        {
            try
            {
                if (e.ChangedType == GLVChangedTypes.SubItemChecked)
                {
                    Boolean isChecked;
                    if (e.CheckState == CheckState.Checked)
                        isChecked = true;
                    else
                        isChecked = false;
                    GLVSubItem subItem = e.Item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")];
                    if (subItem.Tag == null || ((subItem.Tag.GetType() == typeof(Boolean)) && ((Boolean)subItem.Tag != isChecked)))
                    {
                        userSites[e.Item.Tag.ToString()].site_monitor.keepHistory = isChecked;
                        e.Item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Tag = isChecked;
                    }
                }
                // Saved for every change type, just like the refresh handler.
                userSites[e.Item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            catch { e.Cancel = true; }
        }

        /// <summary>
        /// Sets a row's text colour from its monitoring status: green for Good, goldenrod for
        /// BadContent, red for Error, purple for Varies and orange for Timeout.
        /// </summary>
        private void colorItemByStatus(GLVItem item, SiteMonitor.Status status)
        {
            switch (status)
            {
                case SiteMonitor.Status.Good:
                    item.ForeColor = Color.Green;
                    break;
                case SiteMonitor.Status.BadContent:
                    item.ForeColor = Color.Goldenrod;
                    break;
                case SiteMonitor.Status.Error:
                    item.ForeColor = Color.Red;
                    break;
                case SiteMonitor.Status.Varies:
                    item.ForeColor = Color.Purple;
                    break;
                case SiteMonitor.Status.Timeout:
                    item.ForeColor = Color.Orange;
                    break;
                // Any other status, including ones added to the enum later, falls back to black.
                default:
                    item.ForeColor = Color.Black;
                    break;
            }
        }

        /// <summary>
        /// Copies a site's current monitoring state into its existing row. If no row has a Tag
        /// equal to the site title, nothing happens; rows are created only by listMonitoredSites.
        /// </summary>
        private void repaintMonitoredSiteGLVItem(SiteClass site, Boolean setAlert)
        {
            GLVItem item = null;
            foreach (GLVItem glvItem in glvSiteMonitoring.Items)
                if (glvItem.Tag != null && glvItem.Tag.ToString() == site.siteTitle)
                {
                    item = glvItem;
                    break;
                }
            // The row is found by a linear search comparing each Tag to siteTitle. The first match
            // wins.
            if (item != null)
            {
                try
                {
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnStatusAt")].Text = site.site_monitor.statusAt;
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnStatus")].Text = SiteMonitor.getStatusText(site.site_monitor.status);
                    // Response time is shown only when it is non-zero and the status is not Error.
                    // Otherwise the cell is blanked, so an old value from an earlier check does
                    // not linger.
                    if (site.site_monitor.responseTime != 0 && site.site_monitor.status != SiteMonitor.Status.Error)
                        item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnResponseTime")].Text = site.site_monitor.responseTime.ToString();
                    else
                        item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnResponseTime")].Text = "";
                    
                    // Each checkbox's Tag is set together with its Checked state, so the change
                    // handlers compare against the value now shown.
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Checked = site.site_monitor.useRefresh;
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Tag = site.site_monitor.useRefresh;
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnRefreshEvery")].Text = site.site_monitor.refresh.getString();
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseTestContent")].Text = site.site_monitor.useTestContent.ToString();
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Checked = site.site_monitor.keepHistory;
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Tag = site.site_monitor.keepHistory;
                    colorItemByStatus(item, site.site_monitor.status);
                    // The list is repainted before the state image is updated.
                    glvSiteMonitoring.Refresh();
                    setImageForUserSites_StateSubItem(site);
                    // An alert is raised only when the caller asks for one, the status is Error,
                    // and no alert is already stored under the key "Bad Status " + title. For a
                    // site titled "Shop", the key is "Bad Status Shop", so repeated error checks
                    // do not stack duplicate alerts until that one is erased.
                    if (setAlert && site.site_monitor.status == SiteMonitor.Status.Error && alert["Bad Status " + site.siteTitle] == null)
                    {
                        // The alert carries the site title and goToSite as its click handler,
                        // which opens the site and erases this alert.
                        alert.addAlert("Bad Status " + site.siteTitle, "Bad Site: " + site.siteTitle, site.site_monitor.statusAt + " status: " + site.site_monitor.statusString, site.siteTitle, imageListWebM16.Images["StatusRed"], new EventHandler(goToSite));
                        alert.showAlertsMessage("Site Monitoring Alert");
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Brings the monitoring list in line with userSites and applies the show filter. Rows are
        /// created only for sites that have none yet; existing rows keep their cells and only have
        /// their visibility updated.
        /// </summary>
        private void listMonitoredSites(showSites type)
        {
            GLVItem item;
            int i;
            foreach (SiteClass site in userSites.Sites)
            {
                // When canDo_DemoConditionTest rejects a site, the loop stops. That site and every
                // later one is then neither added nor has its visibility changed.
                if (!canDo_DemoConditionTest(site))
                {
                    break;
                }

                // An existing row is looked up by site title, so calling this repeatedly does not
                // duplicate rows or attach the checkbox handlers twice.
                item = getGLVItem(glvSiteMonitoring, site.siteTitle);

                if (item == null)
                {
                    item = new GLVItem(site.siteTitle);
                    // The main text plus nine empty sub-items gives the row its cells before any
                    // column is addressed by index.
                    for (i = 0; i < 9; i++)
                        item.SubItems.Add("");
                    colorGLVSubItems(item, 4, Color.Linen, Color.Black);

                    colorItemByStatus(item, site.site_monitor.status);
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnStatusAt")].Text = site.site_monitor.statusAt;
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnStatus")].Text = SiteMonitor.getStatusText(site.site_monitor.status);
                    // Because the cells start empty, the response-time cell stays blank when the
                    // time is zero or the status is Error.
                    if (site.site_monitor.responseTime != 0 && site.site_monitor.status != SiteMonitor.Status.Error)
                        item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnResponseTime")].Text = site.site_monitor.responseTime.ToString();

                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Checked = site.site_monitor.useRefresh;
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Tag = site.site_monitor.useRefresh;
                    // The change handlers are attached only here, at creation, which is why rows
                    // are reused rather than rebuilt.
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].ChangedEvent += siteRefreshEveryCheckBox_ChangedEvent;
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnRefreshEvery")].Text = site.site_monitor.refresh.getString();
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseTestContent")].Text = site.site_monitor.useTestContent.ToString();
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Checked = site.site_monitor.keepHistory;
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Tag = site.site_monitor.keepHistory;
                    item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].ChangedEvent += siteKeepHistoryCheckBox_ChangedEvent;
                    // The Tag is the site title, the key every other handler uses to reach the
                    // site in userSites.
                    item.Tag = site.siteTitle;

                    if (site.isVerified)
                        item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnSite")].Image = imageListWebM16.Images["verified"];
                    else
                        item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnSite")].Image = imageListWebM16.Images["notVerified"];

                    glvSiteMonitoring.Items.Add(item);

                    // Each new row is painted as soon as it is added, followed by a call to
                    // Settings.safeToInterruptSleep(50), so a long list appears row by row.
                    glvSiteMonitoring.Update();
                    Settings.safeToInterruptSleep(50);
                }
                // Filtered-out rows are hidden by setting their height to 0 rather than removed,
                // so they keep their state and handlers and reappear at height 23 when the filter
                // allows them.
                if (canShowSite(type, site))
                    item.ItemHeight = 23;
                else
                    item.ItemHeight = 0;
            }
            
            // A second pass drops rows whose title no longer resolves to a site in userSites,
            // meaning the site has been removed. Errors while removing are swallowed.
            foreach (GLVItem tmpItem in glvSiteMonitoring.Items)
            {
                item = (GLVItem)tmpItem;
                try
                {
                    if (userSites[(String)item.Tag] == null)
                        glvSiteMonitoring.Items.Remove(item);
                }
                catch { }
            }
        }

        /// <summary>
        /// Click handler attached to site alerts. It only acts on a ToolStripMenuItem sender,
        /// following the link held in its Tag when that Tag is a string.
        /// </summary>
        private void goToSite(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                if (menuItem.Tag != null && menuItem.Tag.GetType() == typeof(String))
                {
                    followLink(menuItem.Tag.ToString());
                }
                // The alert is erased even when the Tag held no usable link, so clicking always
                // clears it.
                alert.eraseAlert(menuItem);
            }
        }

        /// <summary>
        /// Sets which context-menu commands are available from the current list. "All sites"
        /// commands need at least one row, and "selected sites" commands need at least one
        /// selection.
        /// </summary>
        private void cmsSiteMonitoring_Opening(object sender, CancelEventArgs e)
        {
            if (glvSiteMonitoring.Items.Count > 0)
                allSitesToolStripMenuItem1.Enabled = true;
            else
                allSitesToolStripMenuItem1.Enabled = false;
            if (glvSiteMonitoring.SelectedItems.Count > 0)
                selectedSitesToolStripMenuItem1.Enabled = true;
            else
                selectedSitesToolStripMenuItem1.Enabled = false;
            // Settings, open in browser and history act on a single site, so they are enabled only
            // when exactly one row is selected.
            if (glvSiteMonitoring.SelectedItems.Count == 1)
            {
                siteMonitoringSettingsToolStripMenuItem.Enabled = true;
                openSelectedSiteInBrowserToolStripMenuItem.Enabled = true;
                siteMonitoringHistoryToolStripMenuItem.Enabled = true;
            }
            else
            {
                siteMonitoringSettingsToolStripMenuItem.Enabled = false;
                openSelectedSiteInBrowserToolStripMenuItem.Enabled = false;
                siteMonitoringHistoryToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Turns on auto-refresh for every selected site. For each one, the checkbox, its Tag, the
        /// model flag and the saved settings are all updated, so the view, the change handler's
        /// remembered state and storage stay consistent.
        /// </summary>
        private void checkSelectedSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.SelectedItems)
            {
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Checked = true;
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Tag = true;
                // The lookup uses the row Tag as the title, so a row whose site is missing throws
                // here and ends the loop, since this handler has no guard.
                userSites[item.Tag.ToString()].site_monitor.useRefresh = true;
                userSites[item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            // A single repaint after the loop shows all the checkbox changes at once.
            glvSiteMonitoring.Refresh();
        }

        /// <summary>
        /// Same as the selected-sites version, but applied to every row, including rows hidden by
        /// the filter at height 0.
        /// </summary>
        private void checkAllSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.Items)
            {
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Checked = true;
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Tag = true;
                userSites[item.Tag.ToString()].site_monitor.useRefresh = true;
                userSites[item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            glvSiteMonitoring.Refresh();
        }

        /// <summary>
        /// Turns off auto-refresh for the selected sites, keeping the checkbox, Tag, model and
        /// storage in step.
        /// </summary>
        private void uncheckSelectedSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.SelectedItems)
            {
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Checked = false;
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Tag = false;
                userSites[item.Tag.ToString()].site_monitor.useRefresh = false;
                userSites[item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            glvSiteMonitoring.Refresh();
        }

        /// <summary>
        /// Turns off auto-refresh for every row, including rows hidden by the current filter.
        /// </summary>
        private void uncheckAllSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.Items)
            {
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Checked = false;
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnUseRefresh")].Tag = false;
                userSites[item.Tag.ToString()].site_monitor.useRefresh = false;
                userSites[item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            glvSiteMonitoring.Refresh();
        }

        /// <summary>
        /// Turns on status history for the selected sites, using the same four-step update as the
        /// refresh commands.
        /// </summary>
        private void checkKeepStatusHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.SelectedItems)
            {
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Checked = true;
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Tag = true;
                userSites[item.Tag.ToString()].site_monitor.keepHistory = true;
                userSites[item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            glvSiteMonitoring.Refresh();
        }

        /// <summary>
        /// Turns on status history for every row in the list, including hidden ones.
        /// </summary>
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.Items)
            {
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Checked = true;
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Tag = true;
                userSites[item.Tag.ToString()].site_monitor.keepHistory = true;
                userSites[item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            glvSiteMonitoring.Refresh();
        }

        /// <summary>
        /// Turns off status history for the selected sites.
        /// </summary>
        private void uncheckKeepStatusHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.SelectedItems)
            {
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Checked = false;
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Tag = false;
                userSites[item.Tag.ToString()].site_monitor.keepHistory = false;
                userSites[item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            glvSiteMonitoring.Refresh();
        }

        /// <summary>
        /// Turns off status history for every row in the list.
        /// </summary>
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.Items)
            {
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Checked = false;
                item.SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnKeepHistory")].Tag = false;
                userSites[item.Tag.ToString()].site_monitor.keepHistory = false;
                userSites[item.Tag.ToString()].writeSiteMonitoringInfo(appSettings);
            }
            glvSiteMonitoring.Refresh();
        }

        /// <summary>
        /// Each time the submenu opens, the selected-sites interval editor is pre-filled with the
        /// application-wide default rate and unit, not the selected site's own values.
        /// </summary>
        private void tsmiChangeRefreshTimeselected_DropDownOpening(object sender, EventArgs e)
        {
            tstbTimeSelected.Text = appSettings.defaultRefreshSiteResponse.refreshRate.ToString();
            tscbTimeSelected.Text = appSettings.defaultRefreshSiteResponse.refreshEvery.ToString();
        }

        /// <summary>
        /// Pre-fills the all-sites interval editor with the same defaults each time it opens.
        /// </summary>
        private void tsmiChangeRefreshTimeAll_DropDownOpening(object sender, EventArgs e)
        {
            tstbTimeAll.Text = appSettings.defaultRefreshSiteResponse.refreshRate.ToString();
            tscbTimeAll.Text = appSettings.defaultRefreshSiteResponse.refreshEvery.ToString();
        }

        /// <summary>
        /// Limits typing in the selected-sites rate box to a whole number from 1 up to a limit set
        /// by the unit: 60 for seconds or minutes, 24 for hours and 7 for days.
        /// </summary>
        private void tstbTimeSelected_KeyPress(object sender, KeyPressEventArgs e)
        {
            int maxValue = 0;
            switch (Settings.refresh.getRefreshEveryItem(tscbTimeSelected.Text))
            {
                case Settings.refresh.RefreshEvery.seconds:
                    maxValue = 60;
                    break;
                case Settings.refresh.RefreshEvery.minutes:
                    maxValue = 60;
                    break;
                case Settings.refresh.RefreshEvery.hours:
                    maxValue = 24;
                    break;
                case Settings.refresh.RefreshEvery.days:
                    maxValue = 7;
                    break;
                default:
                    maxValue = 0;
                    break;
            }
            // With an unrecognised unit the box is cleared and every key is rejected, so a unit
            // must be chosen first.
            if (maxValue == 0)
            {
                tstbTimeSelected.Text = "";
                e.Handled = true;
            }
            else
                if (Char.IsNumber(e.KeyChar))
                {
                    // With no selection, the candidate value is the current text with the typed
                    // digit inserted at the caret. For seconds, "5" with the caret at the end plus
                    // '9' gives 59, which is accepted; for hours the same gives 59 > 24, so the
                    // text becomes "24" and the key is swallowed.
                    if (tstbTimeSelected.SelectedText.Length == 0)
                    {
                        int tmp = Convert.ToInt32(tstbTimeSelected.Text.Insert(tstbTimeSelected.SelectionStart, e.KeyChar.ToString()));
                        if (tmp > maxValue)
                        {
                            tstbTimeSelected.Text = maxValue.ToString();
                            e.Handled = true;
                        }
                        else
                            if (tmp == 0)
                            {
                                tstbTimeSelected.Text = "";
                                e.Handled = true;
                            }
                    }
                    else
                        if (tstbTimeSelected.SelectedText.Length > 0)
                        {
                            // With a selection, the selected text is first replaced by the digit.
                            // For example, "45" with "4" selected and '9' typed gives 95, which is
                            // over a 60 limit and becomes "60".
                            int tmp = Convert.ToInt32(tstbTimeSelected.Text.Remove(tstbTimeSelected.SelectionStart, tstbTimeSelected.SelectionLength).Insert(tstbTimeSelected.SelectionStart, e.KeyChar.ToString()));
                            if (tmp > maxValue)
                            {
                                tstbTimeSelected.Text = maxValue.ToString();
                                e.Handled = true;
                            }
                            else
                                if (tmp == 0)
                                {
                                    tstbTimeSelected.Text = "";
                                    e.Handled = true;
                                }
                        }
                }
                else
                    if (Char.IsControl(e.KeyChar))
                        e.Handled = false;
                    else
                        e.Handled = true;
        }

        /// <summary>
        /// Same input rules as the selected-sites rate box, applied to the all-sites box using its
        /// own unit selector.
        /// </summary>
        private void tstbTimeAll_KeyPress(object sender, KeyPressEventArgs e)
        {
            int maxValue = 0;
            switch (Settings.refresh.getRefreshEveryItem(tscbTimeAll.Text))
            {
                case Settings.refresh.RefreshEvery.seconds:
                    maxValue = 60;
                    break;
                case Settings.refresh.RefreshEvery.minutes:
                    maxValue = 60;
                    break;
                case Settings.refresh.RefreshEvery.hours:
                    maxValue = 24;
                    break;
                case Settings.refresh.RefreshEvery.days:
                    maxValue = 7;
                    break;
                default:
                    maxValue = 0;
                    break;
            }
            // An unrecognised unit clears the box and blocks input.
            if (maxValue == 0)
            {
                tstbTimeAll.Text = "";
                e.Handled = true;
            }
            else
                if (Char.IsNumber(e.KeyChar))
                {
                    // The typed digit is inserted at the caret. The value is capped at the unit's
                    // limit, and zero clears the box.
                    if (tstbTimeAll.SelectedText.Length == 0)
                    {
                        int tmp = Convert.ToInt32(tstbTimeAll.Text.Insert(tstbTimeAll.SelectionStart, e.KeyChar.ToString()));
                        if (tmp > maxValue)
                        {
                            tstbTimeAll.Text = maxValue.ToString();
                            e.Handled = true;
                        }
                        else
                            if (tmp == 0)
                            {
                                tstbTimeAll.Text = "";
                                e.Handled = true;
                            }
                    }
                    else
                        if (tstbTimeAll.SelectedText.Length > 0)
                        {
                            int tmp = Convert.ToInt32(tstbTimeAll.Text.Remove(tstbTimeAll.SelectionStart, tstbTimeAll.SelectionLength).Insert(tstbTimeAll.SelectionStart, e.KeyChar.ToString()));
                            if (tmp > maxValue)
                            {
                                tstbTimeAll.Text = maxValue.ToString();
                                e.Handled = true;
                            }
                            else
                                if (tmp == 0)
                                {
                                    tstbTimeAll.Text = "";
                                    e.Handled = true;
                                }
                        }
                }
                else
                    if (Char.IsControl(e.KeyChar))
                        e.Handled = false;
                    else
                        e.Handled = true; 
        }

        /// <summary>
        /// When the unit changes, an existing rate above the new unit's limit is cut down to it.
        /// For example, 30 with hours and then days gives 7.
        /// </summary>
        private void tscbTimeSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.refresh.RefreshEvery re = Settings.refresh.getRefreshEveryItem(tscbTimeSelected.Text);
            int maxValue = 0;
            switch (re)
            {
                case Settings.refresh.RefreshEvery.seconds:
                    maxValue = 60;
                    break;
                case Settings.refresh.RefreshEvery.minutes:
                    maxValue = 60;
                    break;
                case Settings.refresh.RefreshEvery.hours:
                    maxValue = 24;
                    break;
                case Settings.refresh.RefreshEvery.days:
                    maxValue = 7;
                    break;
                default:
                    maxValue = 0;
                    break;
            }
            // An empty box is left alone. An unrecognised unit gives a limit of 0, so any positive
            // rate is replaced by "0".
            if (tstbTimeSelected.Text != "")
                if (maxValue < Convert.ToInt32(tstbTimeSelected.Text))
                    tstbTimeSelected.Text = maxValue.ToString();
        }

        /// <summary>
        /// Applies the same clamp to the all-sites rate box when its unit changes, for example 45
        /// minutes becoming 24 when hours is chosen.
        /// </summary>
        private void tscbTimeAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.refresh.RefreshEvery re = Settings.refresh.getRefreshEveryItem(tscbTimeAll.Text);
            int maxValue = 0;
            switch (re)
            {
                case Settings.refresh.RefreshEvery.seconds:
                    maxValue = 60;
                    break;
                case Settings.refresh.RefreshEvery.minutes:
                    maxValue = 60;
                    break;
                case Settings.refresh.RefreshEvery.hours:
                    maxValue = 24;
                    break;
                case Settings.refresh.RefreshEvery.days:
                    maxValue = 7;
                    break;
                default:
                    maxValue = 0;
                    break;
            }
            // Only a non-empty box is clamped, against a limit worked out the same way.
            if (tstbTimeAll.Text != "")
                if (maxValue < Convert.ToInt32(tstbTimeAll.Text))
                    tstbTimeAll.Text = maxValue.ToString();
        }

        /// <summary>
        /// Applies the typed rate and unit to every selected site. Each site's countdown is
        /// restarted so the new interval applies at once, its settings are saved, and its row is
        /// redrawn without raising alerts.
        /// </summary>
        private void tsmiTimeSelected_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.SelectedItems)
            {
                // Each row has its own guard. An empty or non-numeric rate makes Convert.ToInt32
                // throw before anything is assigned, so the site is left unchanged and the error
                // is swallowed.
                try
                {
                    SiteClass site = userSites[item.Tag.ToString()];
                    if (site != null)
                    {
                        site.site_monitor.refresh.refreshRate = Convert.ToInt32(tstbTimeSelected.Text);
                        site.site_monitor.refresh.refreshEvery = Settings.refresh.getRefreshEveryItem(tscbTimeSelected.Text);
                        site.site_monitor.resetTimeLeftTillRefresh();
                        site.writeSiteMonitoringInfo(appSettings);
                        repaintMonitoredSiteGLVItem(site, false);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Same as the selected-sites command, but for every row in the list, hidden ones included.
        /// </summary>
        private void tsmiTimeAll_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvSiteMonitoring.Items)
            {
                try
                {
                    // A row whose title no longer resolves to a site is skipped by the null check.
                    SiteClass site = userSites[item.Tag.ToString()];
                    if (site != null)
                    {
                        site.site_monitor.refresh.refreshRate = Convert.ToInt32(tstbTimeAll.Text);
                        site.site_monitor.refresh.refreshEvery = Settings.refresh.getRefreshEveryItem(tscbTimeAll.Text);
                        site.site_monitor.resetTimeLeftTillRefresh();
                        site.writeSiteMonitoringInfo(appSettings);
                        repaintMonitoredSiteGLVItem(site, false);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Acts only when exactly one row is selected, matching when the context menu enables this
        /// command. The link is the text of that row's site column.
        /// </summary>
        private void openSelectedSiteInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (glvSiteMonitoring.SelectedItems.Count == 1)
                followLink(glvSiteMonitoring.SelectedItems[0].SubItems[glvSiteMonitoring.Columns.GetColumnIndex("ColumnSite")].Text);
        }

        /// <summary>
        /// Puts the monitoring UI into its busy state: commands and the filter are locked, Stop and
        /// the progress bar replace Start, and the response text box is disabled with its caret
        /// moved to the end.
        /// </summary>
        private void blockForSiteMonitoring()
        {
            try
            {
                // Controls may only be touched on mainThread. A call from another thread re-runs
                // this method there through Invoke, which waits until it has finished.
                if (Thread.CurrentThread == mainThread)
                {
                    cmsSiteMonitoring.Enabled = false;
                    toolStripComboBoxSitesShown.Enabled = false;
                    
                    toolStripButtonStartGetStatus.Visible = false;
                    toolStripButtonStopGetStatus.Visible = true;
                    tspbGetStatus.Visible = true;

                    toolStripSiteMonitoring.Refresh();
                    
                    rtbSiteMonitoringRespText.Enabled = false;
                    rtbSiteMonitoringRespText.SelectionStart = rtbSiteMonitoringRespText.TextLength;
                }
                else
                    this.Invoke(new blockUnblockDelegate(blockForSiteMonitoring));
            }
            catch (Exception e)
            {
                LogFile.writeLogFile(e, "Block For Site Monitoring Error");
            }
        }

        /// <summary>
        /// Undoes blockForSiteMonitoring: the menu, filter and Start button come back, Stop and the
        /// progress bar are hidden, and the response text is editable again.
        /// </summary>
        private void unblockForSiteMonitoring()
        {
            try
            {
                // Marshalled to mainThread in the same way as the block method, so a worker thread
                // can call it directly when it finishes.
                if (Thread.CurrentThread == mainThread)
                {
                    cmsSiteMonitoring.Enabled = true;
                    toolStripComboBoxSitesShown.Enabled = true;

                    toolStripButtonStartGetStatus.Visible = true;
                    toolStripButtonStopGetStatus.Visible = false;
                    tspbGetStatus.Visible = false;

                    toolStripSiteMonitoring.Refresh();

                    rtbSiteMonitoringRespText.Enabled = true;
                }
                else
                    this.Invoke(new blockUnblockDelegate(unblockForSiteMonitoring));
            }
            catch (Exception e)
            {
                LogFile.writeLogFile(e, "Unblock For Site Monitoring Error");
            }
        }
    }
}
