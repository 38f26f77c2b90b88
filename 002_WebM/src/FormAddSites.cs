/*
 * A dialog where the user types site addresses into a grid and adds them to a Webmaster Tools
 * account. Each title edit is checked against the account's current sites (sitesList) and against
 * the other rows, and the result is stored as a State in the row's state-cell Tag. ADD starts a
 * BackgroundWorker that walks the rows and adds only those tagged good. It first follows any
 * redirect and waits between requests, and reports each outcome to the UI thread, which updates
 * the row, the progress bar and sitesList. The same button becomes STOP, which cancels before the
 * next row and interrupts only the wait between requests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Google.GData.Client;
using Google.WebmasterTools;

namespace WebM
{
    /// <summary>
    /// Dialog wich give the abilities to insert directly or many sites in Webmaster Tools account.
    /// </summary>
    public partial class FormAddSites : Form
    {
        /// <summary>
        /// Asks the completion handler to close the form. It is reset when the form is shown, set
        /// after a full walk of the rows, and set by a close attempt during a run or by Escape.
        /// </summary>
        private bool close;

        /// <summary>
        /// The thread running DoWork, kept so STOP can interrupt its wait; set at the start of a
        /// non-empty run and cleared when the run completes.
        /// </summary>
        private Thread addBWThread;

        /// <summary>
        /// True only while the worker sleeps between requests, the one wait STOP may interrupt.
        /// </summary>
        private volatile bool sleeping;

        /// <summary>
        /// Held by STOP while it checks sleeping and interrupts, and by the worker while it clears
        /// sleeping, so the two steps cannot interleave.
        /// </summary>
        private readonly object sleepLock = new object();

        private Settings appSettings;

        /// <summary>
        /// List with actual sites titles. To avoid duplicated sites.
        /// </summary>
        public List<SiteClass> sitesList;

        /// <summary>
        /// List with added sites.
        /// </summary>
        public List<SiteClass> sitesAdded;

        /// <summary>
        /// Trimmed title captured when a title edit begins, or null if the cell was empty;
        /// CellEndEdit compares the new value against it.
        /// </summary>
        private string before;

        /// <summary>
        /// Sites list. Each row contains an URI, state and message.
        /// </summary>
        public DataGridView dataGridViewNewSites;

        private Button buttonAddSites;

        private ExtendedDotNET.Controls.Progress.ProgressBar progressBarAddSites;

        private System.Windows.Forms.ImageList imageListAddSites;

        private DataGridViewImageColumn ColumnState;

        private DataGridViewTextBoxColumn ColumnTitle;

        private DataGridViewTextBoxColumn ColumnMessage;

        private System.ComponentModel.BackgroundWorker bw_add;

        /// <summary>
        /// Pairs an id with a message; a copy is kept in each row's ColumnState Tag and drives both
        /// validation and the add run.
        /// </summary>
        public struct State
        {
            public string message;

            private int id;

            public State(int id, string message)
            {
                this.id = id;
                this.message = message;
            }

            /// <summary>
            /// Compares only the id, so the message is ignored.
            /// </summary>
            public bool isState(int id)
            {
                if(this.id == id) return true;
                else return false;
            }

            /// <summary>
            /// Both id and message must be equal, so two States with the same id but different text
            /// do not match.
            /// </summary>
            public bool isState(State st)
            {
                if(id == st.id && message == st.message) return true;
                else return false;
            }

            //false states
            public static State exists = new State(1, "Exists!");
            public static State match = new State(2, "Match found in add sites list!");
            public static State noTitle = new State(0, "No title!");

            /// <summary>
            /// Marks the row as ready to add and clears its message.
            /// </summary>
            public static void setDGVRowForGoodState(DataGridViewRow row, Image stateImage)
            {
                row.Cells["ColumnState"].Value = stateImage;
                row.Cells["ColumnState"].Tag = good;
                row.Cells["ColumnMessage"].Value = "";
            }

            /// <summary>
            /// Shows the given state's icon and message and stores that state in the Tag, so the
            /// add run skips the row.
            /// </summary>
            public static void setDGVRowForBadState(State currentState, DataGridViewRow row, Image stateImage)
            {
                row.Cells["ColumnState"].Value = stateImage;
                row.Cells["ColumnState"].Tag = currentState;
                row.Cells["ColumnMessage"].Value = currentState.message;
            }

            //Run states
            public static State good = new State(3, "Good site title");
            public static State error = new State(4, "Error!");
            public static State skip = new State(5, "Skip");
            public static State done = new State(6, "Done!");

            //No Server Directories in Webmaster Tools Account for that site
            public static State noLocation = new State(7, "No Server Directory/Home Page selected!");

            public static void setDGVRowForNoLocationState(DataGridViewRow row, Image stateImage)
            {
                row.Cells["ColumnState"].Value = stateImage;
                row.Cells["ColumnState"].Tag = noLocation;
                row.Cells["ColumnMessage"].Value = noLocation.message;
            }

            //Google request redirect
            public static State redirected = new State(8, "Redirected!");
        }

        /// <summary>
        /// Container that owns the image list; it is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three columns are named ColumnState, ColumnTitle and ColumnMessage, and the handlers
        /// look cells up by these names, so renaming one breaks those lookups. The image keys add,
        /// message and siteNV are read by the handlers as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddSites));
            this.dataGridViewNewSites = new System.Windows.Forms.DataGridView();
            this.ColumnState = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAddSites = new System.Windows.Forms.Button();
            this.progressBarAddSites = new ExtendedDotNET.Controls.Progress.ProgressBar();
            this.imageListAddSites = new System.Windows.Forms.ImageList(this.components);
            this.bw_add = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNewSites)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewNewSites
            // 
            this.dataGridViewNewSites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewNewSites.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewNewSites.BackgroundColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewNewSites.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewNewSites.ColumnHeadersHeight = 25;
            this.dataGridViewNewSites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewNewSites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnState,
            this.ColumnTitle,
            this.ColumnMessage});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewNewSites.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewNewSites.Location = new System.Drawing.Point(6, 6);
            this.dataGridViewNewSites.Name = "dataGridViewNewSites";
            this.dataGridViewNewSites.RowHeadersWidth = 20;
            this.dataGridViewNewSites.Size = new System.Drawing.Size(432, 210);
            this.dataGridViewNewSites.TabIndex = 0;
            this.dataGridViewNewSites.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewNewSites_CellBeginEdit);
            this.dataGridViewNewSites.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewNewSites_CellEndEdit);
            this.dataGridViewNewSites.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewNewSites_RowsAdded);
            // 
            // ColumnState
            // 
            this.ColumnState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnState.HeaderText = "";
            this.ColumnState.Name = "ColumnState";
            this.ColumnState.ReadOnly = true;
            this.ColumnState.Width = 21;
            // 
            // ColumnTitle
            // 
            this.ColumnTitle.FillWeight = 51.48071F;
            this.ColumnTitle.HeaderText = "Sites";
            this.ColumnTitle.Name = "ColumnTitle";
            this.ColumnTitle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColumnMessage
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.ColumnMessage.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnMessage.FillWeight = 18.21625F;
            this.ColumnMessage.HeaderText = "Messages";
            this.ColumnMessage.Name = "ColumnMessage";
            this.ColumnMessage.ReadOnly = true;
            // 
            // buttonAddSites
            // 
            this.buttonAddSites.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddSites.BackColor = System.Drawing.Color.Crimson;
            this.buttonAddSites.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddSites.ForeColor = System.Drawing.Color.White;
            this.buttonAddSites.Location = new System.Drawing.Point(338, 222);
            this.buttonAddSites.Name = "buttonAddSites";
            this.buttonAddSites.Size = new System.Drawing.Size(100, 23);
            this.buttonAddSites.TabIndex = 1;
            this.buttonAddSites.Text = "ADD";
            this.buttonAddSites.UseVisualStyleBackColor = false;
            this.buttonAddSites.Click += new System.EventHandler(this.buttonAddSite_Click);
            // 
            // progressBarAddSites
            // 
            this.progressBarAddSites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarAddSites.BackColor = System.Drawing.Color.Transparent;
            this.progressBarAddSites.BarOffset = 1;
            this.progressBarAddSites.Caption = "Progress";
            this.progressBarAddSites.CaptionColor = System.Drawing.Color.WhiteSmoke;
            this.progressBarAddSites.CaptionMode = ExtendedDotNET.Controls.Progress.ProgressCaptionMode.Percent;
            this.progressBarAddSites.CaptionShadowColor = System.Drawing.Color.Black;
            this.progressBarAddSites.ChangeByMouse = false;
            this.progressBarAddSites.DashSpace = 2;
            this.progressBarAddSites.DashWidth = 5;
            this.progressBarAddSites.Edge = ExtendedDotNET.Controls.Progress.ProgressBarEdge.Rounded;
            this.progressBarAddSites.EdgeColor = System.Drawing.Color.Gray;
            this.progressBarAddSites.EdgeLightColor = System.Drawing.Color.LightGray;
            this.progressBarAddSites.EdgeWidth = 1;
            this.progressBarAddSites.FloodPercentage = 0.2F;
            this.progressBarAddSites.FloodStyle = ExtendedDotNET.Controls.Progress.ProgressFloodStyle.Simple;
            this.progressBarAddSites.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressBarAddSites.ForeColor = System.Drawing.Color.White;
            this.progressBarAddSites.Invert = false;
            this.progressBarAddSites.Location = new System.Drawing.Point(6, 222);
            this.progressBarAddSites.MainColor = System.Drawing.Color.Crimson;
            this.progressBarAddSites.Maximum = 100;
            this.progressBarAddSites.Minimum = 0;
            this.progressBarAddSites.Name = "progressBarAddSites";
            this.progressBarAddSites.Orientation = ExtendedDotNET.Controls.Progress.ProgressBarDirection.LeftToRight;
            this.progressBarAddSites.ProgressBackColor = System.Drawing.Color.Black;
            this.progressBarAddSites.ProgressBarStyle = ExtendedDotNET.Controls.Progress.ProgressStyle.RepeatedGradient;
            this.progressBarAddSites.SecondColor = System.Drawing.Color.White;
            this.progressBarAddSites.Shadow = true;
            this.progressBarAddSites.ShadowOffset = 1;
            this.progressBarAddSites.Size = new System.Drawing.Size(326, 23);
            this.progressBarAddSites.Step = 1;
            this.progressBarAddSites.TabIndex = 2;
            this.progressBarAddSites.TextAntialias = true;
            this.progressBarAddSites.Value = 0;
            // 
            // imageListAddSites
            // 
            this.imageListAddSites.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAddSites.ImageStream")));
            this.imageListAddSites.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAddSites.Images.SetKeyName(0, "add");
            this.imageListAddSites.Images.SetKeyName(1, "message");
            this.imageListAddSites.Images.SetKeyName(2, "siteV");
            this.imageListAddSites.Images.SetKeyName(3, "siteNV");
            // 
            // bw_add
            // 
            this.bw_add.WorkerReportsProgress = true;
            this.bw_add.WorkerSupportsCancellation = true;
            this.bw_add.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_add_DoWork);
            this.bw_add.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_add_ProgressChanged);
            this.bw_add.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_add_RunWorkerCompleted);
            // 
            // FormAddSites
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(444, 248);
            this.Controls.Add(this.buttonAddSites);
            this.Controls.Add(this.progressBarAddSites);
            this.Controls.Add(this.dataGridViewNewSites);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormAddSites";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Sites";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAddSites_FormClosing);
            this.Shown += new System.EventHandler(this.FormAddSites_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAddSites_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNewSites)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor. Insert the Settings object.
        /// </summary>
        /// <param name="appSettings">An reference to main application settings.</param>
        public FormAddSites(Settings appSettings)
        {
            InitializeComponent();

            this.appSettings = appSettings;

            // Keeps the dialog in step with later palette changes; changeColors runs on each
            // colorsChanged event.
            appSettings.colorsChanged += new Settings.change(changeColors);
        }

        /// <summary>
        /// For start and stop verification process for sites titles from dataGridView.
        /// </summary>
        private void buttonAddSite_Click(object sender, EventArgs e)
        {
            // The button's role follows the worker: while it is busy a click is STOP, otherwise
            // ADD.
            if(bw_add.IsBusy)
            {
                // While a run is active the same button acts as STOP. Cancellation is only
                // requested here; DoWork reads it before each row.
                bw_add.CancelAsync();
                // Only the sleep between requests is interrupted: inside a request the interrupt
                // would abort a site the service may already have added.
                lock(sleepLock)
                    if(addBWThread != null && sleeping) addBWThread.Interrupt();
            }
            else
            {
                // The grid is locked so rows cannot be edited while the worker reads them;
                // RunWorkerCompleted unlocks it.
                dataGridViewNewSites.Enabled = false;
                buttonAddSites.Text = "STOP";

                bw_add.RunWorkerAsync();
            }
        }

        //run

        /// <summary>
        /// Main process for verification, building and adding sites into Webmaster Tools account.
        /// </summary>
        private void bw_add_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // With no rows, nothing runs and close stays as it was.
            if(dataGridViewNewSites.Rows.Count > 0)
            {
                addBWThread = Thread.CurrentThread;

                // One service request object serves every add in the run.
                WebmasterToolsRequest wtService = requestManager.getWebmasterToolsRequest(appSettings);

                // Progress is (row index + 1) * 100 / (Rows.Count - 1); the new row is left out of
                // the count. With three data rows (Count 4), rows 0, 1 and 2 give 33.33, 66.67 and
                // 100, which round to 33, 67 and 100.
                int barValue;
                string after;

                foreach(DataGridViewRow dgvr in dataGridViewNewSites.Rows)
                    if(!dgvr.IsNewRow)
                    {
                        // A STOP ends the run before the next row; the rows left keep their state.
                        if(bw_add.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        //verify the percent of bar to set
                        barValue = Convert.ToInt32(Math.Round((double)((dgvr.Index + 1) * 100) / (double)(dataGridViewNewSites.Rows.Count - 1)));

                        // Only rows tagged good are sent. Every other row is reported as skip and
                        // keeps its tag, so done, error, match and redirected rows are not added
                        // again.
                        if(((State)dgvr.Cells["ColumnState"].Tag).isState(State.good)) // state good
                        {
                            try
                            {
                                //verify for redirect
                                after = requestManager.siteRedirectedTo(SiteClass.getFullSiteTitle(dgvr.Cells["ColumnTitle"].Value.ToString()), appSettings);

                                // A non-null result is the redirect target: the UI shows it as the
                                // row title, and the target is the address that gets added.
                                if(after != null)
                                {
                                    bw_add.ReportProgress(barValue, new object[] { State.redirected, dgvr, after });
                                }
                                //no redirect
                                else after = SiteClass.getFullSiteTitle(dgvr.Cells["ColumnTitle"].Value.ToString());

                                // Waits between service requests. The sleep can be cut short by
                                // the thread interrupt from the STOP click; one sent just as it
                                // ended is taken by the zero sleep, so it cannot abort the add.
                                sleeping = true;
                                appSettings.safeToInterruptSleepBetweenRequests();
                                lock(sleepLock)
                                    sleeping = false;
                                Settings.safeToInterruptSleep(0);

                                // The entry is built from the full address, either the original or
                                // the redirect target, and the service's reply is wrapped as the
                                // new site.
                                Sites addSite = new Sites(after, "text/plain");
                                Sites newSite = wtService.AddSite(addSite);

                                SiteClass site = new SiteClass(newSite, appSettings);

                                // Filled on the worker thread; the UI side adds the same site to
                                // sitesList in ProgressChanged.
                                sitesAdded.Add(site);

                                bw_add.ReportProgress(barValue, new object[] { State.good, dgvr, site });
                            }
                            catch(Exception ex)
                            {
                                // A failure in the redirect check, the wait or the add marks only
                                // this row as error, and the loop moves on to the next row.
                                LogFile.writeLogFile(ex, "Adding site " + dgvr.Cells["ColumnTitle"].Value.ToString());

                                bw_add.ReportProgress(barValue, new object[] { State.error, dgvr });
                            }
                        }
                        else bw_add.ReportProgress(barValue, new object[] { State.skip, dgvr });
                    }

                // Set only after the whole list has been walked, not on a STOP. A run that ends
                // with nothing to add leaves close untouched.
                close = true;
            }
        }

        //when is notified

        /// <summary>
        /// Update the ProgressBar and dataGridView according to process states.
        /// </summary>
        private void bw_add_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. UserState is [State, row] or [State, row, extra]; extra is a
            // SiteClass for good and the target address string for redirected.
            progressBarAddSites.Value = e.ProgressPercentage;

            if(e.UserState != null && e.UserState.GetType() == typeof(object[]))
            {
                object[] userState = (object[])e.UserState;

                if((userState.Length == 2 || userState.Length == 3) &&
                  userState[0].GetType() == typeof(State) &&
                  userState[1].GetType() == typeof(DataGridViewRow))
                {
                    State state = (State)userState[0];
                    DataGridViewRow row = (DataGridViewRow)userState[1];

                    if(state.isState(State.good))
                    {
                        // Putting the new site into sitesList makes a later edit to the same title
                        // show Exists!.
                        if(userState.Length == 3 && userState[2].GetType() == typeof(SiteClass)) sitesList.Add((SiteClass)userState[2]);

                        // The row becomes done, so a second ADD skips it.
                        row.Cells["ColumnMessage"].Value = State.done.message;
                        row.Cells["ColumnState"].Value = imageListAddSites.Images["siteNV"];
                        row.Cells["ColumnState"].Tag = State.done;
                    }
                    else if(state.isState(State.error))
                    {
                        row.Cells["ColumnMessage"].Value = State.error.message;
                        row.Cells["ColumnState"].Value = imageListAddSites.Images["message"];
                        row.Cells["ColumnState"].Tag = State.error;
                    }
                    else if(state.isState(State.skip))
                    {
                        // The row keeps its tag, and "Skip" is added after its current message,
                        // for example "Exists! Skip".
                        row.Cells["ColumnMessage"].Value = ((State)row.Cells["ColumnState"].Tag).message + " " + State.skip.message;
                        row.Cells["ColumnState"].Value = imageListAddSites.Images["message"];
                    }
                    else if(state.isState(State.redirected))
                    {
                        // The title cell is replaced by the short form of the target and the row
                        // is tagged redirected. The worker goes on to add the target in the same
                        // pass, and its later good report turns the row into done.
                        string after = "";
                        if(userState.Length == 3 && userState[2].GetType() == typeof(string)) after = SiteClass.getSimpleSiteTitle((string)userState[2]);

                        row.Cells["ColumnTitle"].Value = after;
                        row.Cells["ColumnMessage"].Value = State.redirected.message;
                        row.Cells["ColumnState"].Value = imageListAddSites.Images["message"];
                        row.Cells["ColumnState"].Tag = State.redirected;

                        // Repaints at once so the new title is visible before the worker
                        // continues.
                        dataGridViewNewSites.Refresh();
                        Settings.safeToInterruptSleep(100);
                    }
                }
            }
        }

        //work done

        /// <summary>
        /// Enable interface. All sites added!
        /// </summary>
        private void bw_add_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A failure outside a row's own try ended the run: it is logged and shown.
            if(e.Error != null)
            {
                // e.Error is set only when an exception escapes DoWork; failures inside a row are
                // handled there.
                LogFile.writeLogFile(e.Error, "Adding sites");
                MessageBox.Show(e.Error.Message, "Add Sites");
            }

            // Despite its name, this becomes true as soon as any tagged row is not done; rows with
            // no Tag are ignored. With rows done, done, error the form stays open so the error can
            // be seen.
            bool allDone = false;

            foreach(DataGridViewRow row in dataGridViewNewSites.Rows)
                if(row.Cells["ColumnState"].Tag != null && !((State)row.Cells["ColumnState"].Tag).isState(State.done))
                {
                    allDone = true;
                    break;
                }

            dataGridViewNewSites.Enabled = true;
            buttonAddSites.Text = "ADD";
            // The bar resets after every run, whether it finished or was stopped.
            progressBarAddSites.Value = 0;

            // With no worker thread, a STOP click before the next run has nothing to interrupt.
            addBWThread = null;

            // Closes only when close was set and every tagged row is done.
            if(!allDone && close)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Return a list with indexes of rows that contains titles and each title match with the title from "title" parameter.
        /// </summary>
        /// <param name="title">Title to verify if it exists in dataGridView.</param>
        private List<int> getMatchingTitles(string title, int poz)
        {
            // The comparison is on trimmed text and is case-sensitive, so " a.com " matches
            // "a.com" but "A.com" does not. The row at poz and the new row are excluded, so a row
            // never matches itself.
            List<int> matchingTitlesIndex = new List<int>();

            foreach(DataGridViewRow row in dataGridViewNewSites.Rows)
                if(!row.IsNewRow && row.Index != poz && row.Cells["ColumnTitle"].Value != null && row.Cells["ColumnTitle"].Value.ToString().Trim() == title.Trim()) matchingTitlesIndex.Add(row.Index);

            return matchingTitlesIndex;
        }

        //DataGridView

        /// <summary>
        /// Set the image for added row for ColumnState as a "plus", signifying an added row.
        /// </summary>
        private void dataGridViewNewSites_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Only the row at e.RowIndex, the first of the added block, gets the add icon.
            dataGridViewNewSites.Rows[e.RowIndex].Cells["ColumnState"].Value = imageListAddSites.Images["add"];
        }

        /// <summary>
        /// Save the value for "ColumnTitle" column to verify it later (in cellendedit event).
        /// </summary>
        private void dataGridViewNewSites_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The old value is saved only for title edits. After that, a row tagged noLocation is
            // set back to good as soon as any of its cells begins editing.
            if(dataGridViewNewSites.Columns[e.ColumnIndex].Name == "ColumnTitle")
            {
                if(dataGridViewNewSites.Rows[e.RowIndex].Cells["ColumnTitle"].Value != null) before = dataGridViewNewSites.Rows[e.RowIndex].Cells["ColumnTitle"].Value.ToString().Trim();
                else before = null;
            }

            //no location
            if(dataGridViewNewSites.Rows[e.RowIndex].Cells["ColumnState"].Tag != null &&
              ((State)dataGridViewNewSites.Rows[e.RowIndex].Cells["ColumnState"].Tag).isState(State.noLocation))
                State.setDGVRowForGoodState(dataGridViewNewSites.Rows[e.RowIndex], imageListAddSites.Images["siteNV"]);
        }

        /// <summary>
        /// Make verification according to beginedit event results for "ColumnTitle" column.
        /// </summary>
        private void dataGridViewNewSites_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The DataGridView is passed again as sender when the call is deferred; a null sender
            // is not deferred a second time.
            DataGridViewRow row = dataGridViewNewSites.Rows[e.RowIndex];
            // Mono raises this while the row is still the new row, whose value reads as null: the check runs once the row is added.
            if(row.IsNewRow && sender != null) { BeginInvoke(new DataGridViewCellEventHandler(dataGridViewNewSites_CellEndEdit), null, e); return; }

            if(dataGridViewNewSites.Columns[e.ColumnIndex].Name == "ColumnTitle")
            {
                // An emptied cell holds "" under Mono (null elsewhere): a blank title is no title.
                if(row.Cells[e.ColumnIndex].Value != null && row.Cells[e.ColumnIndex].Value.ToString().Trim() != "")
                {
                    // The other rows with the same title are collected before this row's state
                    // changes.
                    List<int> rows = getMatchingTitles(row.Cells[e.ColumnIndex].Value.ToString(), e.RowIndex);

                    // Committing an unchanged title leaves the row's state and icon as they were.
                    if(before == null || (before != null && row.Cells[e.ColumnIndex].Value.ToString().Trim() != before))
                    {
                        // If this row was good under its old title, the first other row still
                        // holding that title (shown as match) becomes good. For example, if rows 0
                        // and 1 both hold a.com, with row 0 good and row 1 match, renaming row 0
                        // to b.com makes row 1 good.
                        if(before != null && row.Cells["ColumnState"].Tag != null &&
                          ((State)row.Cells["ColumnState"].Tag).isState(State.good))
                        {
                            List<int> beforeRows = getMatchingTitles(before, e.RowIndex);
                            if(beforeRows.Count > 0)
                                State.setDGVRowForGoodState(dataGridViewNewSites.Rows[beforeRows[0]], imageListAddSites.Images["siteNV"]);
                        }

                        // The order is: a title already in the account gives exists, then a title
                        // already in the grid gives match, and only a unique title is good.
                        if(SitesManager.siteExistsInList(row.Cells["ColumnTitle"].Value.ToString(), sitesList))
                            State.setDGVRowForBadState(State.exists, row, imageListAddSites.Images["message"]);
                        else if(rows.Count > 0)
                            State.setDGVRowForBadState(State.match, row, imageListAddSites.Images["message"]);
                        else State.setDGVRowForGoodState(row, imageListAddSites.Images["siteNV"]);
                    }
                }
                else
                {
                    // A good row whose title is cleared frees it as well, as above.
                    if(before != null && row.Cells["ColumnState"].Tag != null &&
                      ((State)row.Cells["ColumnState"].Tag).isState(State.good))
                    {
                        List<int> beforeRows = getMatchingTitles(before, e.RowIndex);
                        if(beforeRows.Count > 0)
                            State.setDGVRowForGoodState(dataGridViewNewSites.Rows[beforeRows[0]], imageListAddSites.Images["siteNV"]);
                    }
                    // A blank title always ends as noTitle, so the row is skipped.
                    State.setDGVRowForBadState(State.noTitle, row, imageListAddSites.Images["message"]);
                }
            }
        }

        /// <summary>
        /// Applies the current palette from the settings to the form, grid, progress bar and
        /// button.
        /// </summary>
        public void changeColors()
        {
            this.BackColor = appSettings.ColorBackground2;

            dataGridViewNewSites.BackgroundColor = appSettings.ColorBackground2;

            progressBarAddSites.ProgressBackColor = appSettings.ColorBackground2;
            progressBarAddSites.MainColor = appSettings.ColorBackground3;
            progressBarAddSites.CaptionColor = appSettings.ColorText3;

            buttonAddSites.BackColor = appSettings.ColorBackground3;
            buttonAddSites.ForeColor = appSettings.ColorText3;
        }

        //Form events

        private void FormAddSites_Shown(object sender, EventArgs e)
        {
            // Each showing starts fresh: close is cleared, the grid is emptied, and sitesAdded is
            // created or cleared.
            close = false;
            dataGridViewNewSites.Rows.Clear();
            if(sitesAdded == null) sitesAdded = new List<SiteClass>();
            else sitesAdded.Clear();
        }

        private void FormAddSites_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close during a run is held back and turned into a cancel request; close is set so
            // the completion handler closes the form, if every tagged row is done.
            if(bw_add.IsBusy)
            {
                e.Cancel = true;
                close = true;
                bw_add.CancelAsync();
            }
        }

        private void FormAddSites_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape requests cancellation and closes. While the worker is busy, FormClosing holds
            // the close back until the run completes.
            if(e.KeyCode == Keys.Escape)
            {
                close = true;
                bw_add.CancelAsync();
                this.Close();
            }
        }
    }
}
