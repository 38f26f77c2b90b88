/*
 * Lets the user type a keyword and pick engines, then looks up the site's position for each
 * checked engine on a background worker, shows the results in a one-row grid, and merges them into
 * the site's watched keywords when the form closes. The Add click creates or reuses newKeyword and
 * starts the worker. The worker reports the start and end of each engine, and the progress handler
 * colours the matching checkbox and fills its cell. Completion closes the dialog with OK, and
 * FormClosing does the merge. The stop flag is shared between the UI handlers and the worker so
 * that a run can be cut short between engines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WebM {
    public partial class FormNewKeyword : Form {
        Settings appSettings;
        SiteClass site;
        /// <summary>
        /// Keyword being measured. It stays null until the first valid Add click and is kept across
        /// repeated runs while the typed text is unchanged, so results from earlier runs stay
        /// available to the checkbox handlers and to the merge.
        /// </summary>
        KeywordsWatcherClass.WKeywordClass newKeyword;
        /// <summary>
        /// Set from the UI thread by Stop and by FormClosing, and read by DoWork before each
        /// engine, so a stop takes effect at the next engine boundary.
        /// </summary>
        bool stop = false;

        /// <summary>
        /// Replaces the designer's fixed colours with the theme colours from the settings; the
        /// worker's progress handler later switches checkboxes between ColorBackground3/ColorText3
        /// and transparent/ColorText1.
        /// </summary>
        public FormNewKeyword(Settings appSettings, SiteClass site) {
            InitializeComponent();
            this.appSettings = appSettings;
            this.site = site;
            BackColor = appSettings.ColorBackground2;
            checkBoxAOL.ForeColor = appSettings.ColorText1;
            checkBoxAsk.ForeColor = appSettings.ColorText1;
            checkBoxBing.ForeColor = appSettings.ColorText1;
            checkBoxGoogle.ForeColor = appSettings.ColorText1;
            checkBoxYahoo.ForeColor = appSettings.ColorText1;
            buttonSearchAndAdd.BackColor = appSettings.ColorBackground1;
            buttonSearchAndAdd.ForeColor = appSettings.ColorText1;
            buttonStop.BackColor = appSettings.ColorBackground3;
            buttonStop.ForeColor = appSettings.ColorText3;
        }

        /// <summary>
        /// The single grid row must exist before the Checked assignments, because each assignment
        /// that changes a value fires a CheckedChanged handler that writes into Rows[0]. While
        /// newKeyword is still null, those handlers blank the cell.
        /// </summary>
        private void FormNewKeyword_Shown(object sender, EventArgs e) {
            dgvPositions.Rows.Clear();
            dgvPositions.Rows.Add();
            checkBoxAOL.Checked = appSettings.defaultSearchEngineAOL;
            checkBoxAsk.Checked = appSettings.defaultSearchEngineAsk;
            checkBoxBing.Checked = appSettings.defaultSearchEngineBing;
            checkBoxGoogle.Checked = appSettings.defaultSearchEngineGoogle;
            checkBoxYahoo.Checked = appSettings.defaultSearchEngineYahoo;
            buttonSearchAndAdd.Visible = true;
            buttonStop.Visible = false;
        }

        /// <summary>
        /// Does nothing unless at least one engine is checked, the trimmed text is non-empty and no
        /// run is in progress; the Return key routes here too, so the same guard applies.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e) {
            if ((checkBoxGoogle.Checked || checkBoxYahoo.Checked || checkBoxBing.Checked || checkBoxAsk.Checked || checkBoxAOL.Checked)
                && textBoxNewKeyword.Text.Trim() != "" && !bw_GetPosition.IsBusy) {
                buttonSearchAndAdd.Visible = false;
                buttonStop.Visible = true;
                stop = false;
                // Same text reuses the existing object and keeps its earlier per-engine results;
                // changed text starts a fresh object, discarding those results.
                if (newKeyword == null || newKeyword.keyword != textBoxNewKeyword.Text.Trim())
                    newKeyword = new KeywordsWatcherClass.WKeywordClass(textBoxNewKeyword.Text.Trim());
                bw_GetPosition.RunWorkerAsync();
            }
        }
        /// <summary>
        /// When idle, only the buttons are swapped back. During a run it sets the flag and asks the
        /// keyword to abort its current lookup; the remaining engines are then skipped by DoWork's
        /// checks.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e) {
            if (!bw_GetPosition.IsBusy) {
                buttonSearchAndAdd.Visible = true;
                buttonStop.Visible = false;
            } else {
                stop = true;
                newKeyword.stopRefreshPosition();
            }
        }

        #region DGV methods
        /// <summary>
        /// Runs on the worker thread and visits engines in a fixed order. Each lookup is bracketed
        /// by progress 0 (started) and 1 (finished), with the checkbox itself passed as the user
        /// state so the UI thread knows which cell to update.
        /// </summary>
        private void bw_GetPosition_DoWork(object sender, DoWorkEventArgs e) {
            if (checkBoxGoogle.Checked && !stop) {
                bw_GetPosition.ReportProgress(0, checkBoxGoogle);
                newKeyword.refreshGooglePosition(appSettings, site.siteTitle);
                bw_GetPosition.ReportProgress(1, checkBoxGoogle);
            }
            if (checkBoxYahoo.Checked && !stop) {
                bw_GetPosition.ReportProgress(0, checkBoxYahoo);
                newKeyword.refreshYahooPosition(appSettings, site.siteTitle);
                bw_GetPosition.ReportProgress(1, checkBoxYahoo);
            }
            if (checkBoxBing.Checked && !stop) {
                bw_GetPosition.ReportProgress(0, checkBoxBing);
                newKeyword.refreshBingPosition(appSettings, site.siteTitle);
                bw_GetPosition.ReportProgress(1, checkBoxBing);
            }
            if (checkBoxAsk.Checked && !stop) {
                bw_GetPosition.ReportProgress(0, checkBoxAsk);
                newKeyword.refreshAskPosition(appSettings, site.siteTitle);
                bw_GetPosition.ReportProgress(1, checkBoxAsk);
            }
            if (checkBoxAOL.Checked && !stop) {
                bw_GetPosition.ReportProgress(0, checkBoxAOL);
                newKeyword.refreshAOLPosition(appSettings, site.siteTitle);
                bw_GetPosition.ReportProgress(1, checkBoxAOL);
            }
            
        }

        private void bw_GetPosition_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // Only checkbox states are handled. Percentage 0 highlights the engine as busy, and
            // any other value restores its colours and writes the finished result into the
            // matching column of row 0.
            if (e.UserState != null && e.UserState.GetType() == typeof(CheckBox)) {
                CheckBox cb = (CheckBox)e.UserState;
                if (e.ProgressPercentage == 0) {
                    cb.BackColor = appSettings.ColorBackground3;
                    cb.ForeColor = appSettings.ColorText3;
                } else {
                    cb.BackColor = Color.Transparent;
                    cb.ForeColor = appSettings.ColorText1;
                    // Dispatch is by the checkbox's visible Text, so renaming a checkbox caption
                    // without changing these labels silently stops its cell from updating.
                    switch (cb.Text) {
                        case "Google": setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnGoogle.Index], newKeyword.GooglePosition, newKeyword.maxGoogleSearched); break;
                        case "Yahoo": setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnYahoo.Index], newKeyword.YahooPosition, newKeyword.maxYahooSearched); break;
                        case "Bing": setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnBing.Index], newKeyword.BingPosition, newKeyword.maxBingSearched); break;
                        case "Ask": setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnAsk.Index], newKeyword.AskPosition, newKeyword.maxAskSearched); break;
                        case "AOL": setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnAOL.Index], newKeyword.AOLPosition, newKeyword.maxAOLSearched); break;
                    }
                }
            }
        }

        private void bw_GetPosition_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Any finished run, including one cut short by Stop, closes the dialog with OK, which
            // lets FormClosing merge whatever results were gathered.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Turns a position into cell text: 0 shows the search depth, so 0 with max 50 gives
        /// "&gt;50"; -1 gives "error"; -2 gives an empty cell; any other value shows position over
        /// depth, so 7 with max 50 gives "7/50".
        /// </summary>
        private void setDGVCellValue(DataGridViewCell cell, int position, int maxPosition) {
            switch (position) {
                case 0: cell.Value = ">" + maxPosition; break;
                case -1: cell.Value = "error"; break;
                case -2: cell.Value = ""; break;
                default: cell.Value = position + "/" + maxPosition; break;
            }
        }

        private void FormNewKeyword_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // Pumps messages until the worker finishes, so its progress and completion events
                // can still run on the UI thread while the form waits.
                while (bw_GetPosition.IsBusy) {
                    stop = true;
                    Application.DoEvents();
                }
                // Before merging, erases the stored result for every engine the user unchecked.
                if (dgvPositions.Rows.Count == 1) {
                    if (!checkBoxGoogle.Checked) newKeyword.eraseGooglePosition();
                    if (!checkBoxYahoo.Checked) newKeyword.eraseYahooPosition();
                    if (!checkBoxBing.Checked) newKeyword.eraseBingPosition();
                    if (!checkBoxAsk.Checked) newKeyword.eraseAskPosition();
                    if (!checkBoxAOL.Checked) newKeyword.eraseAOLPosition();
                }
                // Merges only when the dialog result is OK, which is set by a completed run.
                if (DialogResult == DialogResult.OK)
                    if ((checkBoxGoogle.Checked || checkBoxYahoo.Checked || checkBoxBing.Checked || checkBoxAsk.Checked || checkBoxAOL.Checked)
                        && textBoxNewKeyword.Text != "") {
                        // Looks up an existing watched entry by keyword text. When there is none,
                        // the whole object is added; otherwise only engines whose position is not
                        // -2 are copied over, together with their depth and date, so engines
                        // without a result keep their previous values.
                        KeywordsWatcherClass.WKeywordClass key = site.site_watchedKeywords[newKeyword.keyword];
                        if (key == null)
                            site.site_watchedKeywords.watchedKeywords.Add(newKeyword);
                        else {
                            if (newKeyword.GooglePosition != -2) {
                                key.GooglePosition = newKeyword.GooglePosition;
                                key.maxGoogleSearched = newKeyword.maxGoogleSearched;
                                key.GoogleDate = newKeyword.GoogleDate;
                            }
                            if (newKeyword.YahooPosition != -2) {
                                key.YahooPosition = newKeyword.YahooPosition;
                                key.maxYahooSearched = newKeyword.maxYahooSearched;
                                key.YahooDate = newKeyword.YahooDate;
                            }
                            if (newKeyword.BingPosition != -2) {
                                key.BingPosition = newKeyword.BingPosition;
                                key.maxBingSearched = newKeyword.maxBingSearched;
                                key.BingDate = newKeyword.BingDate;
                            }
                            if (newKeyword.AskPosition != -2) {
                                key.AskPosition = newKeyword.AskPosition;
                                key.maxAskSearched = newKeyword.maxAskSearched;
                                key.AskDate = newKeyword.AskDate;
                            }
                            if (newKeyword.AOLPosition != -2) {
                                key.AOLPosition = newKeyword.AOLPosition;
                                key.maxAOLSearched = newKeyword.maxAOLSearched;
                                key.AOLDate = newKeyword.AOLDate;
                            }
                        }
                    }
            } catch {
            }
        }
        #endregion

        #region Engines state
        /// <summary>
        /// Checking shows this engine's stored result once a keyword exists, and unchecking blanks
        /// the cell with -2; the handlers for the other engines repeat this pattern for their own
        /// columns.
        /// </summary>
        private void checkBoxGoogle_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxGoogle.Checked && newKeyword != null)
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnGoogle.Index],
                                newKeyword.GooglePosition, newKeyword.maxGoogleSearched);
            else 
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnGoogle.Index], -2, 0);
        }
        private void checkBoxYahoo_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxYahoo.Checked && newKeyword != null)
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnYahoo.Index],
                                newKeyword.YahooPosition, newKeyword.maxYahooSearched);
            else 
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnYahoo.Index], -2, 0);
        }
        private void checkBoxBing_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxBing.Checked && newKeyword != null)
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnBing.Index],
                                newKeyword.BingPosition, newKeyword.maxBingSearched);
            else 
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnBing.Index], -2, 0);
        }
        private void checkBoxAsk_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxAsk.Checked && newKeyword != null)
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnAsk.Index],
                                newKeyword.AskPosition, newKeyword.maxAskSearched);
            else 
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnAsk.Index], -2, 0);
        }
        private void checkBoxAOL_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxAOL.Checked && newKeyword != null)
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnAOL.Index],
                                newKeyword.AOLPosition, newKeyword.maxAOLSearched);
            else 
                setDGVCellValue(dgvPositions.Rows[0].Cells[ColumnAOL.Index], -2, 0);
        }
        #endregion

        /// <summary>
        /// KeyPreview is enabled, so the form sees these keys before the focused control. Escape
        /// closes the form without setting a result, and Return behaves like the Add button, guard
        /// included.
        /// </summary>
        private void FormNewKeyword_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.Return) buttonSearch_Click(null, EventArgs.Empty);
        }
    }
}
