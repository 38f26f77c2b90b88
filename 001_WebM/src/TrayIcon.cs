using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace WebM
{
    /// <summary>
    /// Wraps one NotifyIcon. Each alert's menu item is named after its Alert.Id, and removal,
    /// option lookup and the ToolStripMenuItem indexer all rely on that name to find the alert
    /// again.
    /// </summary>
    public class TrayIcon
    {

        public Icon applicationIcon;
        public Icon applicationAlertIcon;
        private string applicationName;
        private NotifyIcon notification;
        private List<Alert> alertsList;
        private bool shown = false;

        /// <summary>
        /// Seconds; multiplied by 1000 to get the milliseconds that ShowBalloonTip expects, so 5
        /// gives 5000.
        /// </summary>
        public int timeoutShowNotification_sec = 5;

        #region Constructor
        public TrayIcon(Icon applicationIcon, Icon applicationAlertIcon, string applicationName)
        {
            this.applicationIcon = applicationIcon;
            this.applicationAlertIcon = applicationAlertIcon;
            this.applicationName = applicationName;
            this.alertsList = new List<Alert>();

            notification = new NotifyIcon();
            // Set the content tooltip and the icon
            notification.Visible = true;
            notification.Icon = applicationIcon;
            notification.Text = applicationName;

            notification.ContextMenuStrip = new ContextMenuStrip();
            // The key "Alerts" is looked up by name in every alert method, so renaming this item
            // breaks all of them.
            notification.ContextMenuStrip.Items.Add("Alerts", null).Name = "Alerts";

            notification.ContextMenuStrip.Items.Add(new ToolStripSeparator());

            notification.ContextMenuStrip.Items.Add("Show", Resource1.webm).Name = "Show";
            notification.ContextMenuStrip.Items["Show"].Font = new Font(notification.ContextMenuStrip.Items["Show"].Font, FontStyle.Bold);
            notification.ContextMenuStrip.Items["Show"].Click += new EventHandler(onShow);
            notification.ContextMenuStrip.Items.Add("Exit", Resource1.exit).Name = "Exit";
            notification.ContextMenuStrip.Items["Exit"].Click += new EventHandler(onExit);

            notification.BalloonTipShown += new EventHandler(notification_BalloonTipShown);
            notification.BalloonTipClosed += new EventHandler(notification_BalloonTipClosed);
            // A balloon closed by a click raises only BalloonTipClicked.
            notification.BalloonTipClicked += new EventHandler(notification_BalloonTipClosed);
            notification.DoubleClick += new EventHandler(onDoubleClick);

        }
        #endregion

        #region Public methods
        #region General

        public void close()
        {
            notification.Dispose();
        }

        public void showAlertsMessage(string message)
        {
            // Only one balloon at a time: the shown flag is set by BalloonTipShown and cleared by
            // BalloonTipClosed or BalloonTipClicked, so a call made while a balloon is up is
            // dropped rather than queued.
            if(!shown)
                notification.ShowBalloonTip(timeoutShowNotification_sec*1000, "New alert(" + alertsList.Count + ")", message, ToolTipIcon.Info);
        }

        void notification_BalloonTipClosed(object sender, EventArgs e)
        {
            shown = false;
        }

        void notification_BalloonTipShown(object sender, EventArgs e)
        {
            shown = true;
        }


        #endregion


        #region Alerts

        /// <summary>
        /// Add an alert in the 'Alerts' submenu of the tray menu. Alert ID is auto-generated.
        /// </summary>
        /// <param name="alertText">Alert text to be displayed in the menu</param>
        /// <param name="alertToolTipMessage">Message to be displayed on tooltip when hover over alert</param>
        /// <param name="alertToolStripMenuItemIcon">Icon image of the alert</param>
        /// <param name="toDoOnSelected">Alert action when clicked</param>
        /// <returns>Returns alert ID</returns>
        public int addAlert(string alertText, string alertToolTipMessage, object alertToolStripMenuItemTag, Image alertToolStripMenuItemIcon, EventHandler toDoOnSelected)
        {
            // Passes a null name tag, so alerts added this way can be found by ID or menu item but
            // not by a specific tag.
            return addAlert(null, alertText, alertToolTipMessage, alertToolStripMenuItemTag, alertToolStripMenuItemIcon, toDoOnSelected);
        }

        /// <summary>
        /// Add an alert in the 'Alerts' submenu of the tray menu. Alert ID is auto-generated.
        /// </summary>
        /// <param name="alertText">Alert text to be displayed in the menu</param>
        /// <param name="alertToolTipMessage">Message to be displayed on tooltip when hover over alert</param>
        /// <param name="alertToolStripMenuItemIcon">Icon image of the alert</param>
        /// <param name="toDoOnSelected">Alert action when clicked</param>
        /// <returns>Returns alert ID</returns>
        public int addAlert(string alertNameTag, string alertText, string alertToolTipMessage, object alertToolStripMenuItemTag, Image alertToolStripMenuItemIcon, EventHandler toDoOnSelected)
        {
            try
            {
                // The list entry is added before the menu item. If a later step throws, the alert
                // stays in the list with no menu item and the method returns 0, which no alert
                // ever has as its ID.
                Alert alert = new Alert(alertText, alertToolTipMessage, alertNameTag);
                // Add the alert to the private alert list
                this.alertsList.Add(alert);

                // Add and set the incipit text of the notification
                string message;
                if (this.alertsList.Count == 1)
                    message = "1 alert!";
                else
                    message = this.alertsList.Count + " alerts!";
                // Builds the tooltip as, for example, "name (3 alerts!)". NotifyIcon.Text rejects
                // text of 64 characters or more, which would throw here.
                this.notification.Text = this.applicationName + " (" + message + ")";

                this.notification.ContextMenuStrip.Items["Alerts"].Image = Resource1.alert;



                // Add the alert to the context menu
                ToolStripMenuItem toBeAdded = (ToolStripMenuItem)((ToolStripMenuItem)notification.ContextMenuStrip.Items["Alerts"]).DropDownItems.Add(alertText);
                // Becomes the key used by RemoveByKey, by addOptionToAlert and by Convert.ToInt32
                // in the menu-item indexer.
                toBeAdded.Name = alert.Id.ToString();
                toBeAdded.AutoToolTip = true;
                toBeAdded.ToolTipText = alertToolTipMessage;
                toBeAdded.Tag = alertToolStripMenuItemTag;
                toBeAdded.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                if(alertToolStripMenuItemIcon != null)
                    toBeAdded.Image = alertToolStripMenuItemIcon;
                toBeAdded.Click += toDoOnSelected;



                // Change icon of notification tray menu while there are alerts
                if (this.alertsList.Count > 0 && this.applicationAlertIcon != null)
                    this.notification.Icon = this.applicationAlertIcon;
                else
                    this.notification.Icon = this.applicationIcon;

                return alert.Id;
            }
            catch(Exception exc)
            {
                LogFile.writeLogFile(exc, "Error adding alert to alerts list");
                return 0;
            }
        }

        /// <summary>
        /// Add an option for the corresponding alert
        /// </summary>
        public void addOptionToAlert(int alertID, string optionText, Image optionIcon, EventHandler toDoOnSelect)
        {
            try
            {
                // Looks up the alert's menu item by its ID name. An unknown ID gives a null item,
                // and the resulting exception is swallowed, so nothing is added.
                ToolStripMenuItem alert = (ToolStripMenuItem)((ToolStripMenuItem)((ToolStripMenuItem)this.notification.ContextMenuStrip.Items["Alerts"]).DropDownItems[alertID.ToString()]).DropDownItems.Add(optionText);
                alert.Image = optionIcon;
                alert.Click += toDoOnSelect;
            }
            catch
            {
            	
            }
        }

        /// <summary>
        /// Add an option for the corresponding alert
        /// </summary>
        public void addOptionToAlert(ToolStripMenuItem alert, string optionText, Image optionIcon, EventHandler toDoOnSelect)
        {
            try
            {
                ToolStripMenuItem alert_item = (ToolStripMenuItem)alert.DropDownItems.Add(optionText);
                alert_item.Image = optionIcon;
                alert_item.Click += toDoOnSelect;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Delete the alert with the selected ID
        /// </summary>
        /// <param name="alertID">ID of the alert to be removed</param>
        public void eraseAlert(int alertID)
        {
            // The indexer returns null for an unknown ID; the Alert overload then throws inside
            // its try, and only the icon refresh still runs.
            eraseAlert(this[alertID]);
        }

        /// <summary>
        /// Delete the selected alert
        /// </summary>
        /// <param name="alert">Alert to be removed</param>
        public void eraseAlert(ToolStripMenuItem alert)
        {
            // Convert.ToInt32 runs outside any try, so a menu item whose Name is not numeric
            // throws to the caller.
            eraseAlert(this[alert]);
        }

        /// <summary>
        /// Delete the alert with with the selected "tag"
        /// </summary>
        /// <param name="nameTag">tag of the alert to be removed</param>
        public void eraseAlert(string nameTag)
        {
            // Removes only the first alert whose tag matches; later duplicates stay.
            eraseAlert(this[nameTag]);
        }


        /// <summary>
        /// Delete the selected alert
        /// </summary>
        /// <param name="alert">Alert to be removed</param>
        public void eraseAlert(Alert alert)
        {
            try
            {
                // The tooltip and the Alerts image are updated before the menu item is removed. A
                // failure partway leaves the count and the menu out of step.
                this.alertsList.Remove(alert);
                
                if (this.alertsList.Count > 0)
                {

                    // Create and set the incipit text of the notification
                    string message;
                    if (this.alertsList.Count == 1)
                        message = "1 alert!";
                    else
                        message = this.alertsList.Count + " alerts!";
                    this.notification.Text = this.applicationName + " (" + message + ")";
                }
                else
                {
                    this.notification.Text = this.applicationName;
                    // Clears the alert marker on the Alerts entry once the last alert is gone,
                    // reversing what addAlert set.
                    this.notification.ContextMenuStrip.Items["Alerts"].Image = null;

                }

                ((ToolStripMenuItem)notification.ContextMenuStrip.Items["Alerts"]).DropDownItems.RemoveByKey(alert.Id.ToString());


            }
            catch
            {
            }

            // Change icon of notification tray menu while there are alerts
            if (this.alertsList.Count > 0 && this.applicationAlertIcon != null)
                this.notification.Icon = this.applicationAlertIcon;
            else
                this.notification.Icon = this.applicationIcon;
        }
        #endregion

        #endregion

        #region Events

        public event EventHandler doubleClick;
        private void onDoubleClick(object sender, EventArgs e)
        {
            if (this.doubleClick != null)
                this.doubleClick(sender, e);
        }

        public event EventHandler show;
        private void onShow(object sender, EventArgs e)
        {
            if (this.show != null)
                this.show(sender, e);
        }

        public event EventHandler exit;
        private void onExit(object sender, EventArgs e)
        {
            if (this.exit != null)
                this.exit(sender, e);
        }
        #endregion

        #region Alert list access specifier

        /// <summary>
        /// Linear search by ID returns null when the ID is missing. The setter replaces every match
        /// and does nothing if there is none.
        /// </summary>
        public Alert this[int id]
        {
            get
            {
                for (int i = 0; i < this.alertsList.Count; i++)
                {
                    if (this.alertsList[i].Id == id)
                        return this.alertsList[i];
                }
                return null;
            }
            set
            {
                for (int i = 0; i < this.alertsList.Count; i++)
                {
                    if (this.alertsList[i].Id == id)
                        this.alertsList[i] = value;
                }
            }
        }

        public Alert this[ToolStripMenuItem alert]
        {
            get
            {
                // Only works for items created by addAlert, whose Name holds the numeric ID.
                return this[Convert.ToInt32(alert.Name)];
            }
            set
            {
                this[Convert.ToInt32(alert.Name)] = value;
            }
        }

        public Alert this[string nameTag]
        {
            get
            {
                for (int i = 0; i < this.alertsList.Count; i++)
                {
                    if (this.alertsList[i].nameTag == nameTag)
                        return this.alertsList[i];
                }
                return null;
            }
            set
            {
                for (int i = 0; i < this.alertsList.Count; i++)
                {
                    if (this.alertsList[i].nameTag == nameTag)
                        this.alertsList[i] = value;
                }
            }
        }
        #endregion

    }
}
