/*
 * Fills and drives the search-queries tab for the site at currentSiteIndex. setupSearchQueriesTab
 * first puts every control into its disabled, full-range state through setupNoSearchQueriesTab.
 * For a verified site it then enables the controls, fits both date pickers to the site's stored
 * currentFrom and currentTo range, and fills the list through paintGLVSearchQueries. Closing
 * either date picker writes the new date into that stored range and narrows the other picker. It
 * then starts bw_InitializeSite with the search-queries kind, as the refresh button also does.
 * While that worker is busy, a request is only reported through addMessage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;

namespace WebM
{
    public partial class FormWebM
    {

        /// <summary>
        /// Builds one row per stored query with seven columns: query, impressions, impressions
        /// change, clicks, clicks change, average position and position change. For an unverified
        /// site the list is left exactly as it was, not even cleared.
        /// </summary>
        private void paintGLVSearchQueries()
        {
            SiteClass site = userSites[currentSiteIndex];

            if (site.isVerified)
            {
                glvSearchQueries.Items.Clear();

                // An empty query collection still produces one placeholder row, so the list never
                // looks blank for a verified site.
                if (site.site_searchQueries.serachQueries.Count == 0)
                {
                    GLVItem item = new GLVItem(new string[] { "No data available." });
                    glvSearchQueries.Items.Add(item);
                }
                else
                {
                    foreach (SearchQueriesClass.SerachQueriesStruct serchQuery in site.site_searchQueries.serachQueries)
                    {
                        // If building or adding one row throws, only that row is dropped and the
                        // loop carries on with the next query.
                        try
                        {
                            GLVItem item = new GLVItem(new string[] { serchQuery.query, serchQuery.impressions, serchQuery.impressionsChange, serchQuery.clicks, serchQuery.clicksChange, serchQuery.avgPosition, serchQuery.positionChange });

                            // Sub-items 2, 4 and 6 are the three change columns. Text starting
                            // with "-" turns red, except a lone "-". So "-12" is red, while "-",
                            // "+3", "0" and "" are all green.
                            if (item.SubItems[2].Text.StartsWith("-") && item.SubItems[2].Text != "-") item.SubItems[2].ForeColor = Color.Red;
                            else item.SubItems[2].ForeColor = Color.Green;
                            if (item.SubItems[4].Text.StartsWith("-") && item.SubItems[4].Text != "-") item.SubItems[4].ForeColor = Color.Red;
                            else item.SubItems[4].ForeColor = Color.Green;
                            if (item.SubItems[6].Text.StartsWith("-") && item.SubItems[6].Text != "-") item.SubItems[6].ForeColor = Color.Red;
                            else item.SubItems[6].ForeColor = Color.Green;
                            item.BackColor = Color.White;
                            glvSearchQueries.Items.Add(item);
                        }
                        catch
                        { }
                    }
                }
                glvSearchQueries.Update();
            }
        }
        /// <summary>
        /// Leaves the tab blank and disabled. Both pickers span the whole MinSearchQueriesDate to
        /// MaxSearchQueriesDate range of userSites, with From at the earliest date and To at the
        /// latest.
        /// </summary>
        private void setupNoSearchQueriesTab()
        {
            glvSearchQueries.Items.Clear();
            glvSearchQueries.Update();
            glvSearchQueries.Enabled = false;
            labelFromDate.Enabled = false;
            labelToDate.Enabled = false;

            dateTimePickerFrom.MinDate = userSites.MinSearchQueriesDate;
            dateTimePickerFrom.MaxDate = userSites.MaxSearchQueriesDate;
            dateTimePickerFrom.Value = userSites.MinSearchQueriesDate;

            dateTimePickerTo.MinDate = userSites.MinSearchQueriesDate;
            dateTimePickerTo.MaxDate = userSites.MaxSearchQueriesDate;
            dateTimePickerTo.Value = userSites.MaxSearchQueriesDate;

            dateTimePickerFrom.Enabled = false;
            dateTimePickerTo.Enabled = false;
            buttonRefresh.Enabled = false;
        }
        private void setupSearchQueriesTab()
        {
            SiteClass site = userSites[currentSiteIndex];

            // The reset runs for every site, so an unverified site shows the blank, disabled tab
            // rather than the previous site's rows.
            setupNoSearchQueriesTab();

            if (site.isVerified)
            {
                glvSearchQueries.Enabled = true;
                labelFromDate.Enabled = true;
                labelToDate.Enabled = true;

                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;

                // The pickers end with From showing currentFrom and capped at currentTo, and To
                // showing currentTo and floored at currentFrom. This stops the user from choosing
                // a From date after To, or a To date before From. Each bound is only tightened
                // first when the picker's current value already lies inside it.
                if (dateTimePickerFrom.Value <= site.site_searchQueries.currentTo)
                    dateTimePickerFrom.MaxDate = site.site_searchQueries.currentTo;
                dateTimePickerFrom.Value = site.site_searchQueries.currentFrom;
                dateTimePickerFrom.MaxDate = site.site_searchQueries.currentTo;

                if (dateTimePickerTo.Value >= site.site_searchQueries.currentFrom)
                    dateTimePickerTo.MinDate = site.site_searchQueries.currentFrom;
                dateTimePickerTo.Value = site.site_searchQueries.currentTo;
                dateTimePickerTo.MinDate = site.site_searchQueries.currentFrom;

                buttonRefresh.Enabled = true;

                paintGLVSearchQueries();
            }
        }

        /// <summary>
        /// Acts only while exactly one site is selected, and only when the picked calendar date
        /// differs from the stored currentTo. The new date is stored and becomes From's upper bound
        /// even when the worker is busy and no reload starts.
        /// </summary>
        private void dateTimePickerTo_CloseUp(object sender, EventArgs e)
        {
            if (glvSites.SelectedItems.Count == 1)
            {
                SiteClass site = userSites[currentSiteIndex];
                if (site.site_searchQueries.currentTo != dateTimePickerTo.Value.Date)
                {
                    site.site_searchQueries.currentTo = dateTimePickerTo.Value.Date;
                    dateTimePickerFrom.MaxDate = dateTimePickerTo.Value.Date;
                    if (!bw_InitializeSite.IsBusy) bw_InitializeSite.RunWorkerAsync(FormWebM.siteInitType.searchQueries);
                    else addMessage("Busy! Try refreshing Search Queries later!");
                }
            }
        }
        /// <summary>
        /// Mirror of the To handler: the new From date is stored and becomes the lower bound of the
        /// To picker.
        /// </summary>
        private void dateTimePickerFrom_CloseUp(object sender, EventArgs e)
        {
            if (glvSites.SelectedItems.Count == 1)
            {
                SiteClass site = userSites[currentSiteIndex];
                if (site.site_searchQueries.currentFrom != dateTimePickerFrom.Value.Date)
                {
                    site.site_searchQueries.currentFrom = dateTimePickerFrom.Value.Date;
                    dateTimePickerTo.MinDate = dateTimePickerFrom.Value.Date;
                    if (!bw_InitializeSite.IsBusy) bw_InitializeSite.RunWorkerAsync(FormWebM.siteInitType.searchQueries);
                    else addMessage("Busy! Try refreshing Search Queries later!");
                }
            }
        }
        /// <summary>
        /// Reloads with whatever range the CloseUp handlers last stored on the site.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            if (!bw_InitializeSite.IsBusy) bw_InitializeSite.RunWorkerAsync(FormWebM.siteInitType.searchQueries);
            else addMessage("Busy! Try refreshing Search Queries later!");
        }
        /// <summary>
        /// The open-in-browser entry needs exactly one selected row, because its click handler
        /// reads the first selected item.
        /// </summary>
        private void cmsSearchQueries_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (glvSearchQueries.SelectedItems.Count == 1)
                tsmiOpenInBrowser_SerachQueries.Enabled = true;
            else
                tsmiOpenInBrowser_SerachQueries.Enabled = false;
        }
        private void openQueriedWordInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The column is looked up by its name "ColumnQuery" rather than by position. For
            // example, the query "red shoes" becomes "red%20shoes" before "+site:" and the site
            // title are appended. Any exception, such as having no selected row, is only logged.
            try
            {
                // The query text is escaped into the URL, and the search is limited to the
                // current site.
                followLink("http://www.google.com/#q=" + Uri.EscapeDataString(glvSearchQueries.SelectedItems[0].SubItems[glvSearchQueries.Columns.GetColumnIndex("ColumnQuery")].Text) + "+site:" + userSites[currentSiteIndex].siteTitle);
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc, "Open link from Search Queries in browser");
            }
        }
    }
}
