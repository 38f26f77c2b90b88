/*
 * Keeps the scan settings last used and resets the scan-website tab. setScanParamToDefaultsIfEmpty
 * fills in the stored values when they are missing, paintLastScanParam copies them into the input
 * boxes, and setupNoScanWebsiteTab blanks and disables the whole tab, including both sitemap-link
 * views and the scan status indicators.
 */
using System.Windows.Forms;

using GlacialComponents.Controls.GlacialListView;


namespace WebM
{
    public partial class FormWebM
    {

        private void paintLastScanParam()
        {
            // Any exception while copying the values into the controls is swallowed, and the boxes
            // keep whatever they already held.
            try
            {
                textBoxMaxDepth.Text = lastDepth;
                textBoxMaxLinks.Text = lastLinksCount;
                comboBoxMaxTime.Text = lastRefreshEvery;
                textBoxMaxTime.Text = lastTimeCount;
            }
            catch
            { }
        }
        private void setScanParamToDefaultsIfEmpty()
        {
            // Defaults apply only when depth, link count and time count are all null or empty; if
            // any one of them has a value, nothing changes. lastRefreshEvery is not part of the
            // test. The defaults are depth "10", links "500" and time "1", with the unit set to
            // the text of RefreshEvery.hours.
            if ((lastDepth == null || lastDepth.Length == 0) && (lastLinksCount == null || lastLinksCount.Length == 0) && (lastTimeCount == null || lastTimeCount.Length == 0))
            {
                lastDepth = "10";
                lastLinksCount = "500";
                lastTimeCount = "1";
                lastRefreshEvery = Settings.refresh.RefreshEvery.hours.ToString();
            }
        }

        private void setupNoScanWebsiteTab()
        {
            labelStartUrl.Enabled = false;
            textBoxStartUrl.Enabled = false;
            textBoxStartUrl.Text = "";

            labelMaxDepth.Enabled = false;
            textBoxMaxDepth.Enabled = false;
            textBoxMaxDepth.Text = "";

            labelMaxLinks.Enabled = false;
            textBoxMaxLinks.Enabled = false;
            textBoxMaxLinks.Text = "";

            labelMaxTime.Enabled = false;
            textBoxMaxTime.Enabled = false;
            textBoxMaxTime.Text = "";
            comboBoxMaxTime.Enabled = false;
            comboBoxMaxTime.Text = null;

            buttonScan.Enabled = false;


            // Items and Tag are cleared on both the list view and the tree view, so neither keeps
            // results from an earlier scan.
            glvSitemapLinks.Items.Clear();
            glvSitemapLinks.Tag = null;
            glvSitemapLinks.Enabled = false;
            glvSitemapLinks.Refresh();
            tvSitemapLinks.Nodes.Clear();
            tvSitemapLinks.Tag = null;
            tvSitemapLinks.Enabled = false;
            tvSitemapLinks.Refresh();

            buttonListView.Enabled = false;
            buttonTreeView.Enabled = false;

            // Hides the status-strip labels, progress bars and separators used to show scan
            // progress.
            tsslScanDepth.Visible = false;
            tsslScanLinks.Visible = false;
            tsslScanTime.Visible = false;
            tspbScanDepth.Visible = false;
            tspbScanLinks.Visible = false;
            tspbScanTime.Visible = false;
            tsslSlash2.Visible = false;
            tsslSlash3.Visible = false;
        }

    }
}
