using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace WebM
{
    public partial class FormStatusSettings : Form
    {
        SiteClass site;
        Settings appSettings;
        /// <summary>
        /// The site may be null. In that case the dialog shows every option locked and Save only
        /// closes it.
        /// </summary>
        public FormStatusSettings(SiteClass site, Settings appSettings)
        {
            InitializeComponent();
            this.site = site;
            this.appSettings = appSettings;
        }

        private void FormStatusSettings_Shown(object sender, EventArgs e)
        {
            if (site != null)
            {
                toolStripLabelSite.Text = site.siteTitle;
                if (site.site_monitor.useTestContent)
                {
                    checkBoxUseContentVerification.Checked = true;
                    textBoxContentVerification.Enabled = true;
                    textBoxContentVerification.Text = site.site_monitor.textForTestContent;
                }
                else
                {
                    checkBoxUseContentVerification.Checked = false;
                    textBoxContentVerification.Enabled = false;
                    // The stored text is loaded in both branches, so Save keeps it and ticking the
                    // checkbox later shows it.
                    textBoxContentVerification.Text = site.site_monitor.textForTestContent;
                }
                if (site.site_monitor.useRefresh)
                {
                    checkBoxRefreshSiteEvery.Checked = true;
                    comboBoxRefreshEvery.Enabled = true;
                    textBoxRefreshEvery.Enabled = true;
                    // The unit and rate are loaded in both branches, so ticking the checkbox later
                    // shows the saved values instead of blank fields.
                    comboBoxRefreshEvery.Text = site.site_monitor.refresh.plRefreshEveryString;
                    textBoxRefreshEvery.Text = site.site_monitor.refresh.refreshRate.ToString();
                }
                else
                {
                    checkBoxRefreshSiteEvery.Checked = false;
                    comboBoxRefreshEvery.Enabled = false;
                    textBoxRefreshEvery.Enabled = false;
                    comboBoxRefreshEvery.Text = site.site_monitor.refresh.plRefreshEveryString;
                    textBoxRefreshEvery.Text = site.site_monitor.refresh.refreshRate.ToString();
                }
                checkBoxKeepStatusHistory.Checked = site.site_monitor.keepHistory;
                // Erasing counts as on only for a positive day count. 0 or less shows the checkbox
                // unchecked.
                checkBoxEraseStatusHistory.Checked = site.site_monitor.eraseHistoryOlder > 0 ? true : false;
                // The days box and its label follow the checkbox, so the count is editable only
                // while erasing is on.
                textBoxDays.Enabled = labelDays.Enabled = checkBoxEraseStatusHistory.Checked;
                textBoxDays.Text = site.site_monitor.eraseHistoryOlder.ToString();
            }
            else 
            {
                // Without a site, every option is shown off and locked. The source button is
                // hidden because fetching the page needs the site's address.
                checkBoxUseContentVerification.Checked = false;
                checkBoxUseContentVerification.Enabled = false;
                toolStripSite.Visible = false;
                textBoxContentVerification.Enabled = false;
                checkBoxRefreshSiteEvery.Checked = false;
                checkBoxRefreshSiteEvery.Enabled = false;
                textBoxRefreshEvery.Enabled = false;
                comboBoxRefreshEvery.Enabled = false;
                checkBoxKeepStatusHistory.Checked = false;
                checkBoxKeepStatusHistory.Enabled = false;
                checkBoxEraseStatusHistory.Checked = false;
                checkBoxEraseStatusHistory.Enabled = false;
                textBoxDays.Enabled = false;
                labelDays.Enabled = false;
            }
        }

        private void toolStripButtonSite_Click(object sender, EventArgs e)
        {
            // The button toggles the source pane. The page is fetched again each time the pane
            // opens, and closing it discards nothing else.
            if (splitContainerContentVerification.Panel2Collapsed)
            {
                // The pane is expanded before the request, so either the page text or the error
                // text is visible afterwards.
                splitContainerContentVerification.Panel2Collapsed = false;
                try
                {
                    using (HttpWebResponse response = (HttpWebResponse)requestManager.createHttpWebRequest(site.siteTitle, this.appSettings, null).GetResponse())
                        textBoxSiteSource.Text = new StreamReader(response.GetResponseStream()).ReadToEnd();
                }
                catch (Exception ex)
                {
                    // Any failure, such as a network, HTTP or stream error, is shown as text in
                    // the source box instead of being raised.
                    textBoxSiteSource.Text = ex.Message;
                }
            }
            else
                splitContainerContentVerification.Panel2Collapsed = true;

        }

        private void textBoxNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as backspace get through. Every other character is
            // rejected.
            if (!Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        private void toolStripButtonSaveStatusSettings_Click(object sender, EventArgs e)
        {
            // With no site there is nothing to store, so the dialog just closes.
            if (site == null)
            {
                this.Close();
                return;
            }
            site.site_monitor.useTestContent = checkBoxUseContentVerification.Checked;
            site.site_monitor.textForTestContent = textBoxContentVerification.Text;
            site.site_monitor.useRefresh = checkBoxRefreshSiteEvery.Checked;
            // A rate that does not parse leaves the previously stored rate in place.
            try
            {
                site.site_monitor.refresh.refreshRate = Convert.ToInt32(textBoxRefreshEvery.Text);
            }
            catch { }
            site.site_monitor.refresh.refreshEvery = Settings.refresh.getRefreshEveryItem(comboBoxRefreshEvery.Text);
            // The countdown is reset only after both the rate and the unit are assigned, so it
            // restarts from the new interval.
            site.site_monitor.resetTimeLeftTillRefresh();
            site.site_monitor.keepHistory = checkBoxKeepStatusHistory.Checked;
            // A day count that does not parse keeps the old value. A value of 0 means old history
            // is not erased, which matches how the checkbox is loaded.
            try
            {
                site.site_monitor.eraseHistoryOlder = Convert.ToInt32(textBoxDays.Text);
            }
            catch { }
            // This is written only after every field is assigned, so the stored record holds the
            // whole new set of settings.
            site.writeSiteMonitoringInfo(appSettings);
            this.Close();
        }

        private void checkBoxUseContentVerification_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUseContentVerification.Checked)
                textBoxContentVerification.Enabled = true;
            else
                textBoxContentVerification.Enabled = false;
        }
        /// <summary>
        /// This is a tag pattern: the opening text such as "&lt;br" and the text that closes it,
        /// such as "/&gt;".
        /// </summary>
        struct tag
        {
            public string start;
            public string end;
            public tag(string start, string end)
            {
                this.start = start;
                this.end = end;
            }
        }
        private List<tag> getTagNamesLower()
        {
            List<tag> names = new List<tag>();
            names.Add(new tag("<!doctype", ">")); //	Indicates that the document follows a specific DTD 
            names.Add(new tag("<html", ">")); //	Defines an HTML document
            names.Add(new tag("</html", ">")); //	Defines an HTML document
            names.Add(new tag("<body", ">")); //	Defines the document’s body
            names.Add(new tag("</body", ">")); //	Defines the document’s body
            names.Add(new tag("<h1", ">")); //	Defines header 1
            names.Add(new tag("</h1", ">")); //	Defines header 1
            names.Add(new tag("<h2", ">")); //	Defines header 2
            names.Add(new tag("</h2", ">")); //	Defines header 2
            names.Add(new tag("<h3", ">")); //	Defines header 3
            names.Add(new tag("</h3", ">")); //	Defines header 3
            names.Add(new tag("<h4", ">")); //	Defines header 4
            names.Add(new tag("</h4", ">")); //	Defines header 4
            names.Add(new tag("<h5", ">")); //Defines header 5
            names.Add(new tag("</h5", ">")); //Defines header 5
            names.Add(new tag("<h6", ">")); //	Defines header 6
            names.Add(new tag("</h6", ">")); //	Defines header 6
            names.Add(new tag("<p", ">")); //	Defines a paragraph
            names.Add(new tag("</p", ">")); //	Defines a paragraph
            names.Add(new tag("<br", "/>")); //	Inserts a single line break
            names.Add(new tag("<hr", "/>")); //	Defines a thematic change in the content
            names.Add(new tag("<!--", "-->")); //	Defines a comment
            // FONT TAGS START
            names.Add(new tag("<acronym", ">")); //	Defines an acronym
            names.Add(new tag("</acronym", ">")); //	Defines an acronym
            names.Add(new tag("<abbr", ">")); //	Defines an abbreviation
            names.Add(new tag("</abbr", ">")); //	Defines an abbreviation
            names.Add(new tag("<address", ">")); //	Defines an address element
            names.Add(new tag("</address", ">")); //	Defines an address element
            names.Add(new tag("<b", ">")); //	Defines bold text
            names.Add(new tag("</b", ">")); //	Defines bold text
            names.Add(new tag("<bdo", ">")); //	Defines the direction of text display
            names.Add(new tag("</bdo", ">")); //	Defines the direction of text display
            names.Add(new tag("<big", ">")); //	Defines big text
            names.Add(new tag("</big", ">")); //	Defines big text
            names.Add(new tag("<blockquote", ">")); //	Defines a long quotation
            names.Add(new tag("</blockquote", ">")); //	Defines a long quotation
            names.Add(new tag("<center", ">")); //	Defines centered text
            names.Add(new tag("</center", ">")); //	Defines centered text
            names.Add(new tag("<cite", ">")); //	Defines a citation
            names.Add(new tag("</cite", ">")); //	Defines a citation
            names.Add(new tag("<code", ">")); //	Defines computer code text
            names.Add(new tag("</code", ">")); //	Defines computer code text
            names.Add(new tag("<del", ">")); //	Defines deleted text
            names.Add(new tag("</del", ">")); //	Defines deleted text
            names.Add(new tag("<dfn", ">")); //	Defines a definition term
            names.Add(new tag("</dfn", ">")); //	Defines a definition term
            names.Add(new tag("<em", ">")); //	Defines emphasized text
            names.Add(new tag("</em", ">")); //	Defines emphasized text
            names.Add(new tag("<font", ">")); //	Defines text font, size, and color
            names.Add(new tag("</font", ">")); //	Defines text font, size, and color
            names.Add(new tag("<i", ">")); //	Defines italic text
            names.Add(new tag("</i", ">")); //	Defines italic text
            names.Add(new tag("<ins", ">")); //	Defines inserted text
            names.Add(new tag("</ins", ">")); //	Defines inserted text
            names.Add(new tag("<kbd", ">")); //	Defines keyboard text
            names.Add(new tag("</kbd", ">")); //	Defines keyboard text
            names.Add(new tag("<pre", ">")); //	Defines preformatted text
            names.Add(new tag("</pre", ">")); //	Defines preformatted text
            names.Add(new tag("<q", ">")); //	Defines a short quotation
            names.Add(new tag("</q", ">")); //	Defines a short quotation
            names.Add(new tag("<s", ">")); //	Defines strikethrough text
            names.Add(new tag("</s", ">")); //	Defines strikethrough text
            names.Add(new tag("<samp", ">")); //	Defines sample computer code
            names.Add(new tag("</samp", ">")); //	Defines sample computer code
            names.Add(new tag("<small", ">")); //	Defines small text
            names.Add(new tag("</samll", ">")); //	Defines small text
            names.Add(new tag("<strike", ">")); //	Defines strikethrough text
            names.Add(new tag("</strike", ">")); //	Defines strikethrough text
            names.Add(new tag("<strong", ">")); //	Defines strong text
            names.Add(new tag("</strong", ">")); //	Defines strong text
            names.Add(new tag("<sub", ">")); //	Defines subscripted text
            names.Add(new tag("</sub", ">")); //	Defines subscripted text
            names.Add(new tag("<sup", ">")); //	Defines superscripted text
            names.Add(new tag("</sup", ">")); //	Defines superscripted text
            names.Add(new tag("<tt", ">")); //	Defines teletype text
            names.Add(new tag("</tt", ">")); //	Defines teletype text
            names.Add(new tag("<u", ">")); //	Defines underlined text
            names.Add(new tag("</u", ">")); //	Defines underlined text
            names.Add(new tag("<var", ">")); //	Defines a variable
            names.Add(new tag("</var", ">")); //	Defines a variable
            names.Add(new tag("<xmp", ">")); //	Defines preformatted text
            names.Add(new tag("</xmp", ">")); //	Defines preformatted text
            // FONT TAGS END
            // FORMS START
            names.Add(new tag("<form", ">")); //	Defines an input form
            names.Add(new tag("</form", ">")); //	Defines an input form
            names.Add(new tag("<input", "/>")); //	Defines an input control
            names.Add(new tag("<textarea", ">")); //	Defines a multiline input control
            names.Add(new tag("</textarea", ">")); //	Defines a multiline input control
            names.Add(new tag("<button", ">")); //	Defines a pushbutton
            names.Add(new tag("</button", ">")); //	Defines a pushbutton
            names.Add(new tag("<select", ">")); //	Defines a selectable list
            names.Add(new tag("</select", ">")); //	Defines a selectable list
            names.Add(new tag("<optgroup", ">")); //	Defines a group of related options in a selectable list
            names.Add(new tag("</optgroup", ">")); //	Defines a group of related options in a selectable list
            names.Add(new tag("<option", ">")); //	Defines an item in a selectable list
            names.Add(new tag("</option", ">")); //	Defines an item in a selectable list
            names.Add(new tag("<label", ">")); //	Defines a label for a form control
            names.Add(new tag("</label", ">")); //	Defines a label for a form control
            names.Add(new tag("<fieldset", ">")); //	Defines a fieldset
            names.Add(new tag("</fieldset", ">")); //	Defines a fieldset
            names.Add(new tag("<legend", ">")); //	Defines a fieldset legend
            names.Add(new tag("</legend", ">")); //	Defines a fieldset legend
            // FORMS END
            // FRAME TAGS START
            names.Add(new tag("<isindex", ">")); //	Deprecated. Defines a single-line input field
            names.Add(new tag("</isindex", ">")); //	Deprecated. Defines a single-line input field
            names.Add(new tag("<frame", "/>")); //	Defines a subwindow (frame)
            names.Add(new tag("<frameset", ">")); //	Defines a set of frames
            names.Add(new tag("</frameset", ">")); //	Defines a set of frames
            names.Add(new tag("<noframes", ">")); //	Defines a noframe section
            names.Add(new tag("</noframes", ">")); //	Defines a noframe section
            names.Add(new tag("<iframe", ">")); //	Defines an inline subwindow (frame)
            names.Add(new tag("</iframe", ">")); //	Defines an inline subwindow (frame)
            // FRAME TAGS END
            // IMAGE TAGS START
            names.Add(new tag("<img", "/>")); //	Defines an image
            names.Add(new tag("<map", ">")); //	Defines an image map
            names.Add(new tag("</map", ">")); //	Defines an image map
            names.Add(new tag("<area", "/>")); //	Defines an area inside an image map
            // IMAGE TAGS END
            // LINKS START
            names.Add(new tag("<a", ">")); //	Defines an anchor
            names.Add(new tag("</a", ">")); //	Defines an anchor
            names.Add(new tag("<link", "/>")); //	Defines a resource reference
            // LINKS END
            // LISTS START
            names.Add(new tag("<ul", ">")); //	Defines an unordered list
            names.Add(new tag("</ul", ">")); //	Defines an unordered list
            names.Add(new tag("<ol", ">")); //	Defines an ordered list
            names.Add(new tag("</ol", ">")); //	Defines an ordered list
            names.Add(new tag("<li", ">")); //	Defines a list item
            names.Add(new tag("</li", ">")); //	Defines a list item
            names.Add(new tag("<dir", ">")); //	Deprecated. Defines a directory list
            names.Add(new tag("</dir", ">")); //	Deprecated. Defines a directory list
            names.Add(new tag("<dl", ">")); //	Defines a definition list
            names.Add(new tag("</dl", ">")); //	Defines a definition list
            names.Add(new tag("<dt", ">")); //	Defines a definition term
            names.Add(new tag("</dt", ">")); //	Defines a definition term
            names.Add(new tag("<dd", ">")); //	Defines a definition description
            names.Add(new tag("</dd", ">")); //	Defines a definition description
            names.Add(new tag("<menu", ">")); //	Deprecated. Defines a menu list
            names.Add(new tag("</menu", ">")); //	Deprecated. Defines a menu list
            // LISTS END
            // TABLES START
            names.Add(new tag("<table", ">")); //	Defines a table
            names.Add(new tag("</table", ">")); //	Defines a table
            names.Add(new tag("<caption", ">")); //	Defines a table caption
            names.Add(new tag("</caption", ">")); //	Defines a table caption
            names.Add(new tag("<th", ">")); //	Defines a header cell in a table
            names.Add(new tag("</th", ">")); //	Defines a header cell in a table
            names.Add(new tag("<tr", ">")); //	Defines a row in a table
            names.Add(new tag("</tr", ">")); //	Defines a row in a table
            names.Add(new tag("<td", ">")); //	Defines a cell in a table
            names.Add(new tag("</td", ">")); //	Defines a cell in a table
            names.Add(new tag("<thread", ">")); //	Defines a group of rows defining the tableheader
            names.Add(new tag("</thread", ">")); //	Defines a group of rows defining the tableheader
            names.Add(new tag("<tbody", ">")); //	Defines a group of rows defining the table body
            names.Add(new tag("</tbody", ">")); //	Defines a group of rows defining the table body
            names.Add(new tag("<tfoot", ">")); //	Defines a group of rows defining the table footer
            names.Add(new tag("</tfoot", ">")); //	Defines a group of rows defining the table footer
            names.Add(new tag("<col", "/>")); //	Defines attribute values for one or more columns in a table
            names.Add(new tag("<colgroup", ">")); //	Defines a group of columns in a table for formatting
            names.Add(new tag("</colgroup", ">")); //	Defines a group of columns in a table for formatting
            // TABLES END
            // STYLES/SECTIONS START
            names.Add(new tag("<style", ">")); //	Defines a style definition
            names.Add(new tag("</style", ">")); //	Defines a style definition
            names.Add(new tag("<div", ">")); //	Defines a section in a document
            names.Add(new tag("</div", ">")); //	Defines a section in a document
            names.Add(new tag("<span", ">")); //	Defines a section in a document
            names.Add(new tag("</span", ">")); //	Defines a section in a document
            // STYLES/SECTIONS END
            // HEAD START
            names.Add(new tag("<head", ">")); //	Defines information about the document
            names.Add(new tag("</head", ">")); //	Defines information about the document
            names.Add(new tag("<title", ">")); //	Defines a title for the document
            names.Add(new tag("</title", ">")); //	Defines a title for the document
            names.Add(new tag("<meta", ">")); //	Defines metadata about an HTML document
            names.Add(new tag("</meta", ">")); //	Defines metadata about an HTML document
            names.Add(new tag("<base", "/>")); //	Defines a base URL for all the links in a page
            names.Add(new tag("<basefont", "/>")); //	Deprecated. Defines a base font
            // HEAD END
            // SCRIPT START
            names.Add(new tag("<script", ">")); //	Defines a script
            names.Add(new tag("</script", ">")); //	Defines a script
            names.Add(new tag("<noscript", ">")); //	Defines a noscript section
            names.Add(new tag("</noscript", ">")); //	Defines a noscript section
            // SCRIPT END
            // APPLET START
            names.Add(new tag("<applet", ">")); //Deprecated. Use <object> instead	Defines an applet
            names.Add(new tag("</applet", ">")); //Deprecated. Use <object> instead	Defines an applet
            names.Add(new tag("<object", ">")); //	Defines an embedded object
            names.Add(new tag("</object", ">")); //	Defines an embedded object
            names.Add(new tag("<param", "/>")); //	Defines a named property value for an object
            // APPLET END

            return names;
        }
        private List<tag> getExistingTagNamesLower(string text)
        {
            List<tag> existingTags = new List<tag>();
            List<tag> tags = getTagNamesLower();
            foreach (tag t in tags)
                if (text.Contains(t.start + " ") || text.Contains(t.start + t.end))
                    existingTags.Add(t);
            return existingTags;
        }
        private void colorSiteSourceTextBox()
        {
        }
        private void paintTag(string tag, int indexInSource)
        {
        }
        private void richTextBoxSiteSource_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every typed character is swallowed, so the source box stays read-only while its text
            // can still be selected and copied.
            e.Handled = true;
        }

        private void textBoxRefreshEvery_KeyPress(object sender, KeyPressEventArgs e)
        {
            int maxValue=0; 
            // The upper bound depends on the chosen unit: 60 for minutes, 24 for hours, 7 for
            // days. An unrecognised unit gives 0, which clears the box and rejects every key.
            switch (Settings.refresh.getRefreshEveryItem(comboBoxRefreshEvery.Text))
            {
                case (Settings.refresh.RefreshEvery.minutes): maxValue = 60; break;
                case (Settings.refresh.RefreshEvery.hours): maxValue = 24; break;
                case (Settings.refresh.RefreshEvery.days): maxValue = 7; break;
                default: maxValue = 0; break;
            }
            // With no valid unit there is no valid count, so any existing text is removed.
            if (maxValue == 0)
            {
                textBoxRefreshEvery.Text = "";
                e.Handled = true;
            }
            else if (Char.IsNumber(e.KeyChar))
            {
                if (textBoxRefreshEvery.SelectedText.Length == 0)
                {
                    // This builds the text as it would read after the key is accepted, by
                    // inserting the digit at the caret. For example, "2" with the caret at the end
                    // plus the key "5" gives "25". That is allowed for minutes (at most 60) but is
                    // clamped to "24" for hours.
                    int value = Convert.ToInt32(textBoxRefreshEvery.Text.Insert(textBoxRefreshEvery.SelectionStart, e.KeyChar.ToString()));
                    if (value > maxValue)
                    {
                        // An over-range value is replaced by the maximum itself, and the typed key
                        // is swallowed so it is not added after the clamp.
                        textBoxRefreshEvery.Text = maxValue.ToString();
                        e.Handled = true;
                    }
                    else
                        if (value == 0)
                        {
                            textBoxRefreshEvery.Text = "";
                            e.Handled = true;
                        }
                }
                else if(textBoxRefreshEvery.SelectedText.Length>0)
                {
                    // With a selection, the typed digit takes the place of the selected text
                    // before the range check.
                    int value = Convert.ToInt32(textBoxRefreshEvery.Text.Remove(textBoxRefreshEvery.SelectionStart, textBoxRefreshEvery.SelectionLength).Insert(textBoxRefreshEvery.SelectionStart, e.KeyChar.ToString()));
                    if (value > maxValue)
                    {
                        textBoxRefreshEvery.Text = maxValue.ToString();
                        e.Handled = true;
                    }
                    else
                        if (value == 0)
                        {
                            textBoxRefreshEvery.Text = "";
                            e.Handled = true;
                        }
                }
                
            }
            else if (Char.IsControl(e.KeyChar))
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void comboBoxRefreshEvery_TabIndexChanged(object sender, EventArgs e)
        {
            Settings.refresh selectedSiteRefresh = site.site_monitor.refresh;
            // The new unit reaches the site only through Save. The current count is clamped to the
            // new unit's maximum, for example 45 minutes switched to hours becomes 24.
            if (selectedSiteRefresh!=null)
            {
                int maxValue = 0;
                switch (Settings.refresh.getRefreshEveryItem(comboBoxRefreshEvery.Text))
                {
                    case (Settings.refresh.RefreshEvery.minutes): maxValue = 60; break;
                    case (Settings.refresh.RefreshEvery.hours): maxValue = 24; break;
                    case (Settings.refresh.RefreshEvery.days): maxValue = 7; break;
                    default: maxValue = 0; break;
                }
                // The empty check keeps Convert.ToInt32 from throwing on an empty box.
                if (textBoxRefreshEvery.Text != "")
                    if (maxValue < Convert.ToInt32(textBoxRefreshEvery.Text))
                        textBoxRefreshEvery.Text = maxValue.ToString();
            }
        }

        private void checkBoxRefreshSiteEvery_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRefreshSiteEvery.Checked)
            {
                textBoxRefreshEvery.Enabled = true;
                comboBoxRefreshEvery.Enabled = true;
            }
            else
            {
                textBoxRefreshEvery.Enabled = false;
                comboBoxRefreshEvery.Enabled = false;
            }
        }

        private void FormStatusSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (site == null)
                return;
            bool settingsChanged = false;
            try
            {
                // Text that is empty or not a number throws here, and the exception is ignored.
                // The rate then counts as unchanged, so only the later checks can raise the
                // prompt.
                if (site.site_monitor.refresh.refreshRate != Convert.ToInt32(textBoxRefreshEvery.Text))
                    settingsChanged = true;
            }
            catch
            {
            }
            // This is an else-if chain because one difference is enough to prompt. Later fields
            // are not compared once an earlier one differs.
            if (site.site_monitor.useTestContent != checkBoxUseContentVerification.Checked)
                settingsChanged = true;
            else if (site.site_monitor.textForTestContent != textBoxContentVerification.Text)
                settingsChanged = true;
            else if (site.site_monitor.useRefresh != checkBoxRefreshSiteEvery.Checked)
                settingsChanged = true;
            else if (site.site_monitor.refresh.refreshEvery != Settings.refresh.getRefreshEveryItem(comboBoxRefreshEvery.Text))
                settingsChanged = true;
            else if (site.site_monitor.keepHistory != checkBoxKeepStatusHistory.Checked)
                settingsChanged = true;
            // This check sits outside the chain so that a changed day count is noticed even when
            // nothing else differs. Text that is not a number counts as unchanged.
            try
            {
                if (site.site_monitor.eraseHistoryOlder != Convert.ToInt32(textBoxDays.Text))
                    settingsChanged = true;
            }
            catch { }
            if (settingsChanged)
            {
                // Cancel keeps the dialog open. Yes saves through the Save button handler. No lets
                // the form close and drops the edits.
                DialogResult result = MessageBox.Show("Save Changes?", "Save", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel)
                    e.Cancel = true;
                else if (result == DialogResult.Yes)
                    toolStripButtonSaveStatusSettings_Click(null, EventArgs.Empty);
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clipboard is cleared first, so copying with nothing selected leaves it empty
            // instead of holding older content.
            Clipboard.Clear();
            if (textBoxSiteSource.SelectedText == "")
                Clipboard.Clear();
            else
                Clipboard.SetText(textBoxSiteSource.SelectedText);
        }

        private void checkBoxEraseStatusHistory_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEraseStatusHistory.Checked)
            {
                textBoxDays.Enabled = true;
                labelDays.Enabled = true;
            }
            else
            {
                // Unticking writes "0", so a save stores 0 days, which the loader reads back as
                // erasing turned off.
                textBoxDays.Text = "0";
                textBoxDays.Enabled = false;
                labelDays.Enabled = false;
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBoxSiteSource.SelectAll();
            // Focus is moved to the source box so the new selection is active for the copy item
            // and for keyboard shortcuts.
            textBoxSiteSource.Focus();
        }

        private void textBoxContentVerification_DragEnter(object sender, DragEventArgs e)
        {
            // Only drags that carry text get the Copy effect. Anything else keeps the default
            // effect, so the drop is refused.
            if (e.Data.GetData(DataFormats.Text) != null)
                e.Effect = DragDropEffects.Copy;
        }

        private void textBoxContentVerification_DragDrop(object sender, DragEventArgs e)
        {
            // A drop replaces the whole verification text instead of inserting at the caret.
            this.textBoxContentVerification.Text = (string)e.Data.GetData(DataFormats.Text);
        }
    }
}
