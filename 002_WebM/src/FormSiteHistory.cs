using System;
using System.Windows.Forms;

namespace WebM {
    /// <summary>
    /// Lists a site's monitoring history (site_monitor.history) as it is kept: one row per
    /// check with its time, status, response time and response message.
    /// </summary>
    public partial class FormSiteHistory : Form {
        public FormSiteHistory(SiteClass site, Settings appSettings) {
            InitializeComponent();
            Text = "Site Monitoring History - " + site.siteTitle;
            foreach (SiteMonitor.historyItem item in site.site_monitor.history)
                listViewHistory.Items.Add(new ListViewItem(new string[] { item.statusAt, SiteMonitor.getStatusText(item.status),
                    item.responseTime.ToString(), item.responseMessage }));

            BackColor = appSettings.ColorBackground2;
            listViewHistory.BackColor = appSettings.ColorBackground2;
            listViewHistory.ForeColor = appSettings.ColorText2;
            buttonClose.BackColor = appSettings.ColorBackground1;
            buttonClose.ForeColor = appSettings.ColorText1;
        }
    }
}
