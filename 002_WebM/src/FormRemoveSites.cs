/*
 * Shows the caller's sites as a checklist and deletes the ticked ones from the remote sites feed
 * on a background worker. Shown fills the list from sitesList, so the caller must set sitesList
 * before showing the form. ItemCheck keeps countSitesToRemove equal to the ticked rows, and the
 * worker uses it to scale progress. DoWork deletes ticked rows one at a time, adding each success
 * to sitesRemoved and reporting every result. ProgressChanged then drops successes from sitesList
 * and marks rows Done or Error. RunWorkerCompleted removes Done rows, restores the controls, and
 * closes the form when a run ended cleanly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ExtendedDotNET.Controls.Progress;
using Google.GData.WebmasterTools;
using Google.WebmasterTools;
using System.Web;
using GlacialComponents.Controls.GlacialListView;
using System.Threading;

namespace WebM
{
    public class FormRemoveSites : Form
    {
        private System.Windows.Forms.Button buttonRemoveSites;
        private ExtendedDotNET.Controls.Progress.ProgressBar progressBarRemoveSites;
        private GlacialListView glvRemoveSites;
        private System.Windows.Forms.ImageList imageListRemoveSites;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRemoveSites;
        private System.Windows.Forms.ToolStripMenuItem checkAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckSelectedToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bw_delete;
        /// <summary>
        /// The worker's own thread, set when DoWork starts and cleared in RunWorkerCompleted; Stop
        /// interrupts it.
        /// </summary>
        private Thread removeBWThread;
        // True only while the worker sleeps between requests, the one wait Stop may interrupt.
        private volatile bool sleeping;
        /// <summary>
        /// Makes Stop's test of sleeping and its Interrupt one step against the worker clearing
        /// sleeping.
        /// </summary>
        private readonly object sleepLock = new object();
        /// <summary>
        /// Asks RunWorkerCompleted to close the form. It is set when the loop runs to the end, on
        /// Escape, or on closing during a run, and reset on Shown.
        /// </summary>
        private bool close;
        private Settings appSettings;
        /// <summary>
        /// Supplied by the caller and shared with the worker, so both threads lock it.
        /// </summary>
        public List<SiteClass> sitesList;
        /// <summary>
        /// Sites deleted in this showing. It is created on the first Shown and cleared on later
        /// ones.
        /// </summary>
        public List<SiteClass> sitesRemoved;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Number of ticked rows, kept by ItemCheck. DoWork does nothing when it is zero.
        /// </summary>
        private int countSitesToRemove = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GLVColumn columnSites = new GLVColumn();
            GLVColumn columnMessage = new GLVColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRemoveSites));
            this.buttonRemoveSites = new System.Windows.Forms.Button();
            this.progressBarRemoveSites = new ExtendedDotNET.Controls.Progress.ProgressBar();
            this.glvRemoveSites = new GlacialListView();
            this.contextMenuStripRemoveSites = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.uncheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListRemoveSites = new System.Windows.Forms.ImageList(this.components);
            this.bw_delete = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStripRemoveSites.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRemoveSites
            // 
            this.buttonRemoveSites.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveSites.BackColor = System.Drawing.Color.Crimson;
            this.buttonRemoveSites.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemoveSites.ForeColor = System.Drawing.Color.White;
            this.buttonRemoveSites.Location = new System.Drawing.Point(332, 222);
            this.buttonRemoveSites.Name = "buttonRemoveSites";
            this.buttonRemoveSites.Size = new System.Drawing.Size(100, 23);
            this.buttonRemoveSites.TabIndex = 2;
            this.buttonRemoveSites.Text = "REMOVE";
            this.buttonRemoveSites.UseVisualStyleBackColor = false;
            this.buttonRemoveSites.Click += new System.EventHandler(this.buttonRemoveSites_Click);
            // 
            // progressBarRemoveSites
            // 
            this.progressBarRemoveSites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarRemoveSites.BarOffset = 1;
            this.progressBarRemoveSites.Caption = "Progress";
            this.progressBarRemoveSites.CaptionColor = System.Drawing.Color.WhiteSmoke;
            this.progressBarRemoveSites.CaptionMode = ProgressCaptionMode.Percent;
            this.progressBarRemoveSites.CaptionShadowColor = System.Drawing.Color.Black;
            this.progressBarRemoveSites.ChangeByMouse = false;
            this.progressBarRemoveSites.DashSpace = 2;
            this.progressBarRemoveSites.DashWidth = 5;
            this.progressBarRemoveSites.Edge = ProgressBarEdge.Rounded;
            this.progressBarRemoveSites.EdgeColor = System.Drawing.Color.Gray;
            this.progressBarRemoveSites.EdgeLightColor = System.Drawing.Color.LightGray;
            this.progressBarRemoveSites.EdgeWidth = 1;
            this.progressBarRemoveSites.FloodPercentage = 0.2F;
            this.progressBarRemoveSites.FloodStyle = ProgressFloodStyle.Standard;
            this.progressBarRemoveSites.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressBarRemoveSites.ForeColor = System.Drawing.Color.White;
            this.progressBarRemoveSites.Invert = false;
            this.progressBarRemoveSites.Location = new System.Drawing.Point(12, 222);
            this.progressBarRemoveSites.MainColor = System.Drawing.Color.Crimson;
            this.progressBarRemoveSites.Maximum = 100;
            this.progressBarRemoveSites.Minimum = 0;
            this.progressBarRemoveSites.Name = "progressBarRemoveSites";
            this.progressBarRemoveSites.Orientation = ProgressBarDirection.Horizontal;
            this.progressBarRemoveSites.ProgressBackColor = System.Drawing.Color.Black;
            this.progressBarRemoveSites.ProgressBarStyle = ProgressStyle.Solid;
            this.progressBarRemoveSites.SecondColor = System.Drawing.Color.White;
            this.progressBarRemoveSites.Shadow = true;
            this.progressBarRemoveSites.ShadowOffset = 1;
            this.progressBarRemoveSites.Size = new System.Drawing.Size(314, 23);
            this.progressBarRemoveSites.Step = 1;
            this.progressBarRemoveSites.TabIndex = 3;
            this.progressBarRemoveSites.TextAntialias = true;
            this.progressBarRemoveSites.Value = 0;
            // 
            // glvRemoveSites
            // 
            this.glvRemoveSites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.glvRemoveSites.BackColor = System.Drawing.Color.Black;
            columnSites.CheckBoxes = true;
            columnSites.ForeColor = System.Drawing.Color.Black;
            columnSites.ImageIndex = -1;
            columnSites.Name = "ColumnSites";
            columnSites.Text = "Sites";
            columnSites.Width = 316;
            columnMessage.ForeColor = System.Drawing.Color.Black;
            columnMessage.ImageIndex = -1;
            columnMessage.Name = "ColumnMessage";
            columnMessage.Text = "Messages";
            this.glvRemoveSites.Columns.AddRange(new GLVColumn[] {
            columnSites,
            columnMessage});
            this.glvRemoveSites.ContextMenuStrip = this.contextMenuStripRemoveSites;
            this.glvRemoveSites.ControlStyle = GLVControlStyles.XP;
            this.glvRemoveSites.FastFind = true;
            this.glvRemoveSites.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glvRemoveSites.ForeColor = System.Drawing.Color.SteelBlue;
            this.glvRemoveSites.GridColor = System.Drawing.Color.WhiteSmoke;
            this.glvRemoveSites.HeaderHeight = 25;
            this.glvRemoveSites.HideSelection = true;
            this.glvRemoveSites.HorizontalGridLineSize = 0;
            this.glvRemoveSites.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
            this.glvRemoveSites.ImageList = this.imageListRemoveSites;
            this.glvRemoveSites.Location = new System.Drawing.Point(12, 12);
            this.glvRemoveSites.MultiSelect = true;
            this.glvRemoveSites.Name = "glvRemoveSites";
            this.glvRemoveSites.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.glvRemoveSites.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.glvRemoveSites.Size = new System.Drawing.Size(420, 204);
            this.glvRemoveSites.TabIndex = 4;
            this.glvRemoveSites.UnfocusedSelectionColor = System.Drawing.Color.WhiteSmoke;
            this.glvRemoveSites.VerticalGridLineSize = 0;
            this.glvRemoveSites.ItemCheck += new GlacialListView.GLVCheckChangedEventDelegate(this.listViewRemoveSites_ItemCheck);
            this.glvRemoveSites.ItemClicked += new GLVClickedEventHandler(this.listViewRemoveSites_ItemClicked);
            // 
            // contextMenuStripRemoveSites
            // 
            this.contextMenuStripRemoveSites.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAllToolStripMenuItem,
            this.checkSelectedToolStripMenuItem,
            this.toolStripSeparator1,
            this.uncheckAllToolStripMenuItem,
            this.uncheckSelectedToolStripMenuItem});
            this.contextMenuStripRemoveSites.Name = "contextMenuStripRemoveSites";
            this.contextMenuStripRemoveSites.Size = new System.Drawing.Size(168, 98);
            // 
            // checkAllToolStripMenuItem
            // 
            this.checkAllToolStripMenuItem.Name = "checkAllToolStripMenuItem";
            this.checkAllToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.checkAllToolStripMenuItem.Text = "Check All";
            this.checkAllToolStripMenuItem.Click += new System.EventHandler(this.checkAllToolStripMenuItem_Click);
            // 
            // checkSelectedToolStripMenuItem
            // 
            this.checkSelectedToolStripMenuItem.Name = "checkSelectedToolStripMenuItem";
            this.checkSelectedToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.checkSelectedToolStripMenuItem.Text = "Check Selected";
            this.checkSelectedToolStripMenuItem.Click += new System.EventHandler(this.checkSelectedToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(164, 6);
            // 
            // uncheckAllToolStripMenuItem
            // 
            this.uncheckAllToolStripMenuItem.Name = "uncheckAllToolStripMenuItem";
            this.uncheckAllToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.uncheckAllToolStripMenuItem.Text = "Uncheck All";
            this.uncheckAllToolStripMenuItem.Click += new System.EventHandler(this.uncheckAllToolStripMenuItem_Click);
            // 
            // uncheckSelectedToolStripMenuItem
            // 
            this.uncheckSelectedToolStripMenuItem.Name = "uncheckSelectedToolStripMenuItem";
            this.uncheckSelectedToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.uncheckSelectedToolStripMenuItem.Text = "Uncheck Selected";
            this.uncheckSelectedToolStripMenuItem.Click += new System.EventHandler(this.uncheckSelectedToolStripMenuItem_Click);
            // 
            // imageListRemoveSites
            // 
            this.imageListRemoveSites.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListRemoveSites.ImageStream")));
            this.imageListRemoveSites.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListRemoveSites.Images.SetKeyName(0, "verified");
            this.imageListRemoveSites.Images.SetKeyName(1, "notVerified");
            this.imageListRemoveSites.Images.SetKeyName(2, "newMessage");
            // 
            // bw_delete
            // 
            this.bw_delete.WorkerReportsProgress = true;
            this.bw_delete.WorkerSupportsCancellation = true;
            this.bw_delete.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_delete_DoWork);
            this.bw_delete.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_delete_ProgressChanged);
            this.bw_delete.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_delete_RunWorkerCompleted);
            // 
            // FormRemoveSites
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(444, 248);
            this.Controls.Add(this.glvRemoveSites);
            this.Controls.Add(this.progressBarRemoveSites);
            this.Controls.Add(this.buttonRemoveSites);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormRemoveSites";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remove Sites";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRemoveSites_FormClosing);
            this.Shown += new System.EventHandler(this.FormRemoveSites_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormRemoveSites_KeyDown);
            this.contextMenuStripRemoveSites.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormRemoveSites(Settings appSettings)
        {
            InitializeComponent();
            this.appSettings = appSettings;
            // Lets a palette change in the settings restyle this form.
            appSettings.colorsChanged += new Settings.change(changeColors);
        }

        /// <summary>
        /// The same button starts a run and, while one is busy, stops it.
        /// </summary>
        private void buttonRemoveSites_Click(object sender, EventArgs e)
        {
            if (bw_delete.IsBusy)
            {
                bw_delete.CancelAsync();
                // CancelAsync is only seen at the top of the next item. Interrupt wakes the worker
                // only while it sleeps between requests: inside a delete it would abort a request
                // the service may already have carried out.
                lock (sleepLock)
                    if (removeBWThread != null && sleeping)
                        removeBWThread.Interrupt();
            }
            else
            {
                // Disabled so ticks and rows stay fixed while the worker walks the list.
                glvRemoveSites.Enabled = false;
                buttonRemoveSites.Text = "STOP";
                bw_delete.RunWorkerAsync();
            }

        }

        private void bw_delete_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts at 1 so the first ticked row reports its own share. With 3 ticked, progress
            // reads 33, 67, then 100.
            int count = 1;
            if (countSitesToRemove > 0)
            {
                // Recorded so Stop can interrupt the sleep between requests.
                removeBWThread = Thread.CurrentThread;

                WebmasterToolsRequest request = requestManager.getWebmasterToolsRequest(appSettings);
                int progress;

                foreach (GLVItem item in glvRemoveSites.Items)
                {
                    // Cancellation is checked only before each row, so a delete already sent runs
                    // to completion.
                    if (bw_delete.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Unticked rows are skipped and do not advance count.
                    if (item.CheckState == CheckState.Checked)
                    {
                        // Calculate the progress:
                        progress = Convert.ToInt32(Math.Round(((Double)(count++ * 100) / (Double)(countSitesToRemove))));

                        try
                        {
                            // An interrupt from Stop only cuts this sleep short; one sent just as
                            // it ended is taken by the zero sleep, so it cannot abort the delete.
                            sleeping = true;
                            appSettings.safeToInterruptSleepBetweenRequests();
                            // Clearing sleeping under the lock means Stop either interrupts before
                            // this point or sees false and leaves the thread alone.
                            lock (sleepLock)
                                sleeping = false;
                            Settings.safeToInterruptSleep(0);
                            // The URI ends with the full site title, URL-encoded twice.
                            request.Delete(
                                new Uri("https://www.google.com/webmasters/tools/feeds/sites/" + HttpUtility.UrlEncode(HttpUtility.UrlEncode(SiteClass.getFullSiteTitle(item.Text)))),
                                null);

                            // Save in the sitesRemoved list. sitesList is locked because
                            // ProgressChanged removes from it on the UI thread.
                            lock (sitesList)
                                sitesRemoved.Add(SitesManager.getSiteClassObject(item.Text, sitesList));

                            // Report the Progress.
                            object[] u = { true, item };
                            // Reports the row so ProgressChanged can update sitesList and the grid
                            // on the UI thread.
                            bw_delete.ReportProgress(progress, u);
                        }
                        catch (Exception exc)
                        {
                            // A failed delete is logged and reported as false. Its row shows Error
                            // and stays in the list, and progress still advances.
                            LogFile.writeLogFile(exc, "Removing site " + item.Text);

                            // Report the Progress.
                            object[] u = { false, item };
                            bw_delete.ReportProgress(progress, u);
                        }
                    }
                }
                // Reached only when the loop was not cancelled, so a finished run may close the
                // form.
                close = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread. UserState must be the two-element array of success flag and row
        /// that DoWork sends, and anything else is ignored.
        /// </summary>
        private void bw_delete_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarRemoveSites.Value = e.ProgressPercentage;

            if (e.UserState != null && e.UserState.GetType() == typeof(object[]))
            {
                object[] o = (object[])e.UserState;
                if (o.Length == 2 && o[0].GetType() == typeof(bool) && o[1].GetType() == typeof(GLVItem))
                {
                    bool done = (bool)o[0];
                    GLVItem item = (GLVItem)o[1];
                    // On success the site is removed from sitesList by its index, found through
                    // the row text.
                    if (done)
                    {
                        // Remove from the sitesList
                        lock (sitesList)
                            sitesList.RemoveAt(SitesManager.getSiteIndexFromList(item.Text, sitesList));
                        item.SubItems[glvRemoveSites.Columns.GetColumnIndex("ColumnMessage")].Text = "Done";
                    }
                    else
                        item.SubItems[glvRemoveSites.Columns.GetColumnIndex("ColumnMessage")].Text = "Error";
                }
            }
        }

        private void bw_delete_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool errors = false;

            // Cleared first so the selection holds only Done rows, which are removed below.
            glvRemoveSites.SetAllSelect(false);

            // Select the Done items.
            foreach (GlacialComponents.Controls.GlacialListView.GLVItem item in this.glvRemoveSites.Items)
            {
                // Error rows stay ticked, so they are counted again and can be retried with a
                // second REMOVE.
                if (item.SubItems[glvRemoveSites.Columns.GetColumnIndex("ColumnMessage")].Text == "Done")
                    item.Selected = true;
                else if (item.SubItems[glvRemoveSites.Columns.GetColumnIndex("ColumnMessage")].Text == "Error")
                    errors = true;
            }

            // Removes by index 0 until the selection is empty, because removing an item changes
            // SelectedItems. Every removed row was ticked, so the ticked count drops by as many.
            countSitesToRemove -= glvRemoveSites.SelectedItems.Count;
            while (glvRemoveSites.SelectedItems.Count > 0)
                glvRemoveSites.Items.Remove(glvRemoveSites.SelectedItems[0]);

            glvRemoveSites.Enabled = true;
            buttonRemoveSites.Text = "REMOVE";
            progressBarRemoveSites.Value = 0;

            // Drops the thread reference so a late Stop has nothing to interrupt.
            removeBWThread = null;
            // The form closes only if close is set and no row shows Error, so failures remain
            // visible.
            if (!errors && close)
                this.Close();
        }

        /// <summary>
        /// Any click on a row flips its tick, not just a click on the checkbox.
        /// </summary>
        private void listViewRemoveSites_ItemClicked(object source, GLVClickedEventArgs args)
        {
            if (args.Item.CheckState == CheckState.Checked)
                args.Item.CheckState = CheckState.Unchecked;
            else
                args.Item.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// Colours a ticked row with the third palette and an unticked one with the second. It also
        /// moves countSitesToRemove by one each way.
        /// </summary>
        private void listViewRemoveSites_ItemCheck(object source, GLVItemCheckEventArgs args)
        {
            if (args.NewCheckValue == CheckState.Checked)
            {
                args.Item.ForeColor = appSettings.ColorText3;
                args.Item.BackColor = appSettings.ColorBackground3;
                countSitesToRemove++;
            }
            else
            {
                args.Item.ForeColor = appSettings.ColorText2;
                args.Item.BackColor = Color.Transparent;
                countSitesToRemove--;
            }
        }


        /// <summary>
        /// Ticks every row, and ItemCheck adjusts the count for each change.
        /// </summary>
        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem g in glvRemoveSites.Items)
                g.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// Ticks only the highlighted rows.
        /// </summary>
        private void checkSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvRemoveSites.SelectedItems)
                item.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// Unticks every row.
        /// </summary>
        private void uncheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem g in glvRemoveSites.Items)
                g.CheckState = CheckState.Unchecked;
        }

        /// <summary>
        /// Unticks only the highlighted rows.
        /// </summary>
        private void uncheckSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GLVItem item in glvRemoveSites.SelectedItems)
                item.CheckState = CheckState.Unchecked;
        }

        /// <summary>
        /// Applies the current settings palette to the form, list, progress bar and button.
        /// </summary>
        private void changeColors()
        {
            this.BackColor = appSettings.ColorBackground2;
            glvRemoveSites.BackColor = appSettings.ColorBackground2;
            glvRemoveSites.ForeColor = appSettings.ColorText2;

            progressBarRemoveSites.ProgressBackColor = appSettings.ColorBackground2;
            progressBarRemoveSites.MainColor = appSettings.ColorBackground3;
            progressBarRemoveSites.CaptionColor = appSettings.ColorText3;

            buttonRemoveSites.BackColor = appSettings.ColorBackground3;
            buttonRemoveSites.ForeColor = appSettings.ColorText3;
        }

        /// <summary>
        /// Builds a row with two sub-items to match the Sites and Messages columns. Tag keeps the
        /// simple title, the Sites cell shows the full title, and its icon tells verified from not
        /// verified.
        /// </summary>
        public GLVItem createGLVSiteItem(SiteClass site, Image verified, Image notVerifide)
        {
            GLVItem item = new GLVItem();
            item.SubItems.Add(new GLVSubItem());
            item.SubItems.Add(new GLVSubItem());

            item.Tag = SiteClass.getSimpleSiteTitle(site.siteTitle);
            item.SubItems[glvRemoveSites.Columns.GetColumnIndex("ColumnSites")].Text = site.siteTitle;

            if (site.isVerified)
                item.SubItems[glvRemoveSites.Columns.GetColumnIndex("ColumnSites")].Image = verified;
            else
                item.SubItems[glvRemoveSites.Columns.GetColumnIndex("ColumnSites")].Image = notVerifide;

            return item;
        }

        /// <summary>
        /// Rebuilds the list from sitesList on every showing and zeroes the tick count, since no
        /// row starts ticked.
        /// </summary>
        private void FormRemoveSites_Shown(object sender, EventArgs e)
        {
            close = false;

            glvRemoveSites.Items.Clear();
            countSitesToRemove = 0;
            foreach (SiteClass site in this.sitesList)
                glvRemoveSites.Items.Add(createGLVSiteItem(site, glvRemoveSites.ImageList.Images["verified"], glvRemoveSites.ImageList.Images["notVerified"]));

            if (sitesRemoved == null)
                sitesRemoved = new List<SiteClass>();
            else
                sitesRemoved.Clear();
        }

        /// <summary>
        /// Closing during a run is cancelled for now. The run is asked to stop, and close makes
        /// RunWorkerCompleted close the form once the run ends without errors.
        /// </summary>
        private void FormRemoveSites_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bw_delete.IsBusy)
            {
                e.Cancel = true;
                close = true;
                bw_delete.CancelAsync();
            }
        }

        /// <summary>
        /// Escape requests a stop and a close. If the worker is busy, FormClosing defers the close
        /// to the end of the run.
        /// </summary>
        private void FormRemoveSites_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                close = true;
                bw_delete.CancelAsync();
                this.Close();
            }
        }
    }
}
