/*
 * Signs in to a Google account by posting the user and password to the ClientLogin address on a
 * BackgroundWorker, then stores the returned session values in Settings. buttonLogin_Click checks
 * the input with isInfoCorrect, builds rq and loginData, and starts bw. bw_DoWork sends the body,
 * reads the reply and parses it. bw_RunWorkerCompleted then runs on the UI thread and either shows
 * the error or saves the user and closes the form with DialogResult.OK. Stop, Escape and closing
 * the form all abort rq.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace WebM {
    public partial class Connect : Form {
        private Settings appSettings;
        private BackgroundWorker bw;
        /// <summary>
        /// Holds the request of the current attempt so buttonStopLogin_Click and
        /// Connect_FormClosing can abort it; it is null until the first login is built.
        /// </summary>
        WebRequest rq;
        // The sign-in form that bw_DoWork sends as the request's body.
        byte[] loginData;
        /// <summary>
        /// Set by the caller; when true and both fields are filled, Connect_Shown starts the login
        /// without waiting for a click.
        /// </summary>
        public bool connect = false;
        public Connect(Settings appSettings) {
            InitializeComponent();
            this.appSettings = appSettings;
            textBoxUser.Text = appSettings.user;
            textBoxPassword.Text = appSettings.getPassword();
            appSettings.colorsChanged += changeColors;
            bw = new BackgroundWorker();
            // CancelAsync throws InvalidOperationException unless this is true.
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }
        
        /// <summary>
        /// Login and Stop sit at the same spot and only one is visible at a time, so Return
        /// triggers whichever one is showing.
        /// </summary>
        private void Connect_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Return) {
                if (buttonLogin.Visible)
                    buttonLogin_Click(this, EventArgs.Empty);
                else if (buttonStopLogin.Visible)
                    buttonStopLogin_Click(this, EventArgs.Empty);
            } else if (e.KeyData == Keys.Escape) {
                Close();
            }
        }

        private void Connect_Shown(object sender, EventArgs e) {
            // The checkbox is cleared each time the form is shown, so the default user is saved
            // only if it is ticked during this showing.
            checkBoxSetDefaultUser.Checked = false;
            if (textBoxUser.Text != "" && textBoxPassword.Text != "" && connect) {
                buttonLogin_Click(this, EventArgs.Empty);
            } else {
                // Reloads both fields from settings, which discards any edits left over from an
                // earlier showing.
                toolStripLabelMessage.Text = "";
                textBoxUser.Text = appSettings.user;
                textBoxPassword.Text = appSettings.getPassword();
            }
        }

        /// <summary>
        /// Only checks that the user is not blank and contains '@': "bob" fails and "a@b" passes.
        /// On success it also switches the form into its connecting state, so each caller's failure
        /// path must switch it back.
        /// </summary>
        private bool isInfoCorrect() {
            if (textBoxUser.Text.Trim().Length == 0 || !textBoxUser.Text.Contains("@")) {
                textBoxUser.BackColor = appSettings.ColorBackground3;
                toolStripLabelMessage.Text = "Incorrect User";
                return false;
            } else {
                textBoxUser.BackColor=System.Drawing.Color.White;
                toolStripLabelMessage.Text = "";
                panelConnecting.Visible = true;
                buttonLogin.Visible = false;
                buttonStopLogin.Visible = true;
                return true;
            }
        }

        private void buttonLogin_Click(object sender, EventArgs e) {
            if (isInfoCorrect()){
                try {
                    // User and password are escaped so characters such as '&' or '=' cannot break
                    // the form, which is posted as the body so the password stays out of the URL.
                    loginData = Encoding.UTF8.GetBytes("accountType=HOSTED_OR_GOOGLE&Email=" + Uri.EscapeDataString(textBoxUser.Text.Trim()) + "&Passwd=" + Uri.EscapeDataString(textBoxPassword.Text) + "&service=sitemaps&source=test-WebM-1.0");
                    rq = requestManager.createHttpWebRequest("https://www.google.com/accounts/ClientLogin",
                                                      appSettings, null, "POST");
                    rq.ContentType = "application/x-www-form-urlencoded";
                    rq.Headers.Add("GData-Version", "2");
                    rq.ContentLength = loginData.Length;
                    toolStripLabelMessage.Text = "Connecting...";
                    // The request is passed as the worker's argument; bw_DoWork reads loginData
                    // from the field.
                    bw.RunWorkerAsync(rq);
                } catch (Exception ex) {
                    toolStripLabelMessage.Text = ex.Message;
                    buttonStopLogin.Visible = false;
                    buttonLogin.Visible = true;
                    panelConnecting.Visible = false;
                }
            }
        }

        /// <summary>
        /// A non-null Result is the exception that bw_DoWork caught and stored. Because bw_DoWork
        /// catches everything itself, e.Error is not used here.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Result != null) {
                toolStripLabelMessage.Text = ((Exception)e.Result).Message;
                buttonStopLogin.Visible = false;
                buttonLogin.Visible = true;
                panelConnecting.Visible = false;
                Application.DoEvents();
            } else {
                // The user is saved trimmed, as it was sent, but the password is saved exactly as
                // typed.
                appSettings.user = textBoxUser.Text.Trim();
                appSettings.setPassword(textBoxPassword.Text);
                if (checkBoxSetDefaultUser.Checked) {
                    appSettings.saveDefaultUser = true;
                    appSettings.defaultUser = appSettings.user;
                    appSettings.setDefaultUserPassword(appSettings.getPassword());
                    appSettings.writeConfigurationFile();
                }
                // DialogResult lets the code that showed the form tell success from cancel; Close
                // also runs Connect_FormClosing, which resets the controls.
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Runs off the UI thread and touches no controls. The reply is split on '\n', and each of
        /// the first three lines is split at its first '=' only, so "SID=ab=c" yields "ab=c". A
        /// reply with fewer lines, or a line without '=', throws IndexOutOfRangeException, which is
        /// caught and reported like a network error.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e) {
            try {
                using (Stream body = ((WebRequest)e.Argument).GetRequestStream())
                    body.Write(loginData, 0, loginData.Length);
                string respString;
                using (WebResponse response = ((WebRequest)e.Argument).GetResponse())
                    respString = new StreamReader(response.GetResponseStream()).ReadToEnd();
                string[] s = respString.Split('\n');
                appSettings.setLoginSID(s[0].Split(new char[] { '=' }, 2)[1]);
                appSettings.setLoginLSID(s[1].Split(new char[] { '=' }, 2)[1]);
                appSettings.setLoginToken(s[2].Split(new char[] { '=' }, 2)[1]);
            } catch (Exception ex) {
                e.Result = ex;
            }
        }

        private void buttonStopLogin_Click(object sender, EventArgs e) {
            // Signal the background process to cancel.
            bw.CancelAsync();
            // Aborting the request makes the blocking GetRequestStream or GetResponse in bw_DoWork
            // fail, which ends the worker; CancelAsync alone is not checked by bw_DoWork.
            rq.Abort();
        }

        /// <summary>
        /// Starts the sign-up page as a process, so it opens in whatever handles the address; if
        /// that fails, the message appears in the status label.
        /// </summary>
        private void toolStripButtonNewUser_Click(object sender, EventArgs e) {
            ProcessStartInfo procStartInfo = new ProcessStartInfo();
            procStartInfo.FileName="https://www.google.com/accounts/NewAccount";
            procStartInfo.CreateNoWindow = true;
            try {
                Process.Start(procStartInfo);
            } catch (Exception ex) {
                toolStripLabelMessage.Text=ex.Message;
            }
        }
        /// <summary>
        /// Subscribed to appSettings.colorsChanged in the constructor, so a theme change restyles
        /// the connecting panel.
        /// </summary>
        public void changeColors() {
            panelConnecting.BackColor=appSettings.ColorBackground1;
            labelConnecting.ForeColor=appSettings.ColorText1;
        }

        /// <summary>
        /// Aborting rq ends any blocking call in bw_DoWork. The controls are reset so the next
        /// showing of the form starts idle.
        /// </summary>
        private void Connect_FormClosing(object sender, FormClosingEventArgs e) {
            if (bw != null && bw.IsBusy) // Cancel process
                bw.CancelAsync();
            if (rq != null)
                rq.Abort();
            toolStripLabelMessage.Text = "";
            panelConnecting.Visible = false;
            buttonLogin.Visible = true;
            buttonStopLogin.Visible = false;
        }

        /// <summary>
        /// Only fills the two fields from the saved default user; the user still has to press
        /// Login.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e) {
            textBoxUser.Text = appSettings.defaultUser;
            textBoxPassword.Text = appSettings.getDefaultUserPassword();
        }

        /// <summary>
        /// Clears the colour that isInfoCorrect sets on a rejected user once the field gets focus
        /// again.
        /// </summary>
        private void textBoxUser_Enter(object sender, EventArgs e) {
            textBoxUser.BackColor = System.Drawing.Color.White;
        }
    }
}
