/*
 * Fills the links tab for the site at currentSiteIndex. setupLinksTab empties and disables the
 * list through setupNoLinksTab; for a verified site it then re-enables the list and adds one row
 * per linking domain, or a single placeholder row. Context-menu handlers open the selected domain
 * in a browser or queue a links reload on bw_InitializeSite.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;

namespace WebM
{
    public partial class FormWebM
    {
        private void setupNoLinksTab()
        {
            glvLinks.Items.Clear();
            glvLinks.Update();
            glvLinks.Enabled = false;
        }
        private void setupLinksTab()
        {
            // The reset comes first, so an unverified site ends with an empty, disabled list
            // instead of the previous site's rows.
            setupNoLinksTab();

            SiteClass site = userSites[currentSiteIndex];
            if (site.isVerified)
            {
                glvLinks.Enabled = true;

                GLVItem item;
                if (site.site_links.links.Count == 0)
                {
                    item = new GLVItem(new string[] { "No data available." });
                    glvLinks.Items.Add(item);
                }
                else
                {
                    foreach (LinksClass.LinksStruct link in site.site_links.links)
                    {
                        try
                        {
                            // The columns are domain, link count and linked pages. A row that
                            // throws while being built or added is skipped without notice.
                            item = new GLVItem(new string[] { link.domain, link.links, link.linkedPages });
                            item.BackColor = Color.White;
                            glvLinks.Items.Add(item);
                        }
                        catch
                        { }
                    }
                }
                glvLinks.Update();
            }
        }
        private void cmsLinks_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (glvLinks.SelectedItems.Count == 1)
                tsmiOpenInBrowser_Links.Enabled = true;
            else
                tsmiOpenInBrowser_Links.Enabled = false;
        }
        /// <summary>
        /// Enabled only with a single selection by cmsLinks_Opening.
        /// </summary>
        private void tsmiOpenInBrowser_Links_Click(object sender, EventArgs e)
        {
            try
            {
                // The domain text goes through SiteClass.getFullSiteTitle before it is opened.
                // Errors, including having no selected row, are logged rather than shown.
                followLink(SiteClass.getFullSiteTitle(glvLinks.SelectedItems[0].SubItems[glvLinks.Columns.GetColumnIndex("ColumnDomains")].Text));
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc, "Open link from Links in browser");
            }
        }
        private void tsmiRefresh_Links_Click(object sender, EventArgs e)
        {
            // When the worker is already running, nothing is queued and only a message is added.
            if (!bw_InitializeSite.IsBusy) bw_InitializeSite.RunWorkerAsync(FormWebM.siteInitType.links);
            else addMessage("Busy! Try refreshing Links later!");
        }
    }
}
