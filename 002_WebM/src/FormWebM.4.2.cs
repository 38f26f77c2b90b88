/*
 * Shows the keywords tab for the site at currentSiteIndex. setupKeywordsTab resets the list, then
 * fills it with the site's Internal keywords and keeps each raw occurrence count in the row's Tag.
 * The mouse-move handler reads that Tag back to show a tooltip. The embedded-control handler turns
 * a cell's text into the value of the ProgressBar drawn in that cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtendedDotNET.Controls.Progress;
using ProgressBar = ExtendedDotNET.Controls.Progress.ProgressBar;
using GlacialComponents.Controls.GlacialListView;

namespace WebM
{
    public partial class FormWebM
    {
        /// <summary>
        /// When the list shows an embedded ProgressBar for a cell, the cell text is parsed as a
        /// whole number and becomes the bar's value; for example, "75" gives 75. Text that does not
        /// parse throws, the error is logged, and the bar keeps its earlier value. Embedded
        /// controls of any other type are left alone.
        /// </summary>
        private void glvKeywords_EmbeddedControlShow(object source, GLVBeforeEditEventArgs args)
        {
            try
            {
                if (args.Control.GetType() == typeof(ProgressBar))
                {
                    ProgressBar pbar = (ProgressBar)(args.Control);
                    pbar.ProgressBarStyle = ProgressStyle.Solid;
                    pbar.Value = Convert.ToInt32(args.Text);
                }
            }
            catch (Exception exc)
            {
                LogFile.writeLogFile(exc);
            }
        }
        /// <summary>
        /// The tooltip is built from the row's Tag; for example, Tag 42 gives "42 occurrences". The
        /// tooltip is only set when it differs from the current one, so it is not replaced on every
        /// mouse move. The placeholder row has no Tag, so hovering over it or over empty space
        /// clears the tooltip, as does an empty list.
        /// </summary>
        private void glvKeywords_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender.GetType() == typeof(GlacialListView) && ((GlacialListView)sender).Items.Count > 0)
            {
                if ((GlacialListView)sender == glvKeywords)
                {
                    GLVItem item = glvKeywords.GetItemAt(e.X, e.Y);
                    if (item == null || item.Tag == null) toolTip1.SetToolTip(glvKeywords, "");
                    else if (toolTip1.GetToolTip(glvKeywords) != item.Tag.ToString() + " occurrences")
                    {
                        toolTip1.SetToolTip(glvKeywords, item.Tag.ToString() + " occurrences");
                    }
                }
            }
            else toolTip1.SetToolTip(glvKeywords, "");
        }

        private void setupNoKeywordsTab()
        {
            glvKeywords.Items.Clear();
            glvKeywords.Update();
            glvKeywords.Enabled = false;
        }
        /// <summary>
        /// Only Internal entries are listed. The third column is the significance relative to
        /// the site's highest occurrence count, and the raw count goes into Tag for the tooltip.
        /// </summary>
        private void setupKeywordsTab()
        {
            setupNoKeywordsTab();

            if (userSites[currentSiteIndex].isVerified)
            {
                glvKeywords.Enabled = true;
                foreach (KeywordsClass.KeywordStruct keyword in userSites[currentSiteIndex].site_keywords.keywords)
                    if (keyword.type == KeywordsClass.KeywordStruct.KeywordTypes.Internal)
                    {
                        GLVItem item = new GLVItem(new string[] { keyword.word, keyword.variants, keyword.getSignificance(userSites[currentSiteIndex].site_keywords.maxOccurrence) });
                        item.Tag = keyword.occurrence;
                        item.BackColor = Color.White;
                        glvKeywords.Items.Add(item);
                    }
                // The placeholder is added after the loop rather than from the keyword count,
                // because the Internal filter can leave nothing to list even when keywords exist.
                if (glvKeywords.Items.Count == 0)
                {
                    GLVItem item = new GLVItem(new string[] { "No data available." });
                    glvKeywords.Items.Add(item);
                }
                glvKeywords.Update();
            }
        }
        private void tsmiRefresh_Keywords_Click(object sender, EventArgs e)
        {
            // When the worker is already running, nothing is queued and only a message is added.
            if (!bw_InitializeSite.IsBusy) bw_InitializeSite.RunWorkerAsync(FormWebM.siteInitType.keywords);
            else addMessage("Busy! Try refreshing Keywords later!");
        }
    }
}
