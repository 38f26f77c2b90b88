/*
 * Builds and runs a settings window with three owner-drawn side tabs (log files, colours, general
 * settings), all bound to one shared Settings object and the static LogFile members. When the form
 * is shown, it copies the current values into the controls. Edits made afterwards mostly just
 * raise one of three dirty flags on the Settings object. Each tab's save button copies that tab's
 * controls back and then calls writeConfigurationFile. Colour choices are the exception: they go
 * straight into the Settings object as soon as a dialog returns OK. The form stays in step with
 * colour changes made elsewhere through the colorsChanged subscription. The firstShow flag marks
 * the span during which Shown is loading the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using WebM;

namespace WebM
{
    /// <summary>
    /// Settings dialog. It keeps no copy of the values it edits: every read and write goes through
    /// appSettings or LogFile.
    /// </summary>
    public class FormSettings : Form
    {
        #region Designer
        /// <summary>
        /// Standard form teardown: the component container is disposed only on an explicit Dispose,
        /// never from the finalizer, and the base form is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and wires the handlers. Several controls share one handler. The
        /// five search-engine boxes use checkBoxGeneral_CheckedChanged, the two request text boxes
        /// use textBoxRequests_KeyPress, and the two refresh text boxes use
        /// textBoxRefresh_KeyPress. The two unit combo boxes use
        /// comboBoxRefresh_SelectedIndexChanged, and the three proxy radio buttons use
        /// radioButtonProxy_CheckedChanged. The combo items "minutes", "hours" and "days" must
        /// match the names that getRefreshEveryItem and refreshEvery.ToString() use. The tab
        /// control is owner-drawn, so tabControlSettings_DrawItem paints every tab header.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageLogFiles = new System.Windows.Forms.TabPage();
            this.buttonSaveLogFilesSettings = new System.Windows.Forms.Button();
            this.richTextBoxLogFile = new System.Windows.Forms.RichTextBox();
            this.buttonOpenLogFile = new System.Windows.Forms.Button();
            this.buttonViewLogFile = new System.Windows.Forms.Button();
            this.labelDays = new System.Windows.Forms.Label();
            this.textBoxDays = new System.Windows.Forms.TextBox();
            this.checkBoxEraseLogFiles = new System.Windows.Forms.CheckBox();
            this.checkBoxUseLogFiles = new System.Windows.Forms.CheckBox();
            this.tabPageDesign = new System.Windows.Forms.TabPage();
            this.buttonSaveDesign = new System.Windows.Forms.Button();
            this.groupBoxColors = new System.Windows.Forms.GroupBox();
            this.buttonDefaultColors = new System.Windows.Forms.Button();
            this.labelText3 = new System.Windows.Forms.Label();
            this.labelText2 = new System.Windows.Forms.Label();
            this.labelBackground3 = new System.Windows.Forms.Label();
            this.labelBackground2 = new System.Windows.Forms.Label();
            this.buttonText3 = new System.Windows.Forms.Button();
            this.buttonText2 = new System.Windows.Forms.Button();
            this.labelText1 = new System.Windows.Forms.Label();
            this.buttonBackground3 = new System.Windows.Forms.Button();
            this.buttonBackground2 = new System.Windows.Forms.Button();
            this.buttonText1 = new System.Windows.Forms.Button();
            this.buttonBackground1 = new System.Windows.Forms.Button();
            this.labelBackground1 = new System.Windows.Forms.Label();
            this.tabPageGeneralSettings = new System.Windows.Forms.TabPage();
            this.groupBoxUpdates = new System.Windows.Forms.GroupBox();
            this.checkBoxUpdates = new System.Windows.Forms.CheckBox();
            this.buttonSaveGeneralSettings = new System.Windows.Forms.Button();
            this.groupBoxKeywordWatcher = new System.Windows.Forms.GroupBox();
            this.groupBoxDefaultSearchEngines = new System.Windows.Forms.GroupBox();
            this.checkBoxAOL = new System.Windows.Forms.CheckBox();
            this.checkBoxGoogle = new System.Windows.Forms.CheckBox();
            this.checkBoxYahoo = new System.Windows.Forms.CheckBox();
            this.checkBoxAsk = new System.Windows.Forms.CheckBox();
            this.checkBoxBing = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxMaxPosition = new System.Windows.Forms.TextBox();
            this.groupBoxWebRequests = new System.Windows.Forms.GroupBox();
            this.groupBoxProxy = new System.Windows.Forms.GroupBox();
            this.textBoxProxyCustom = new System.Windows.Forms.TextBox();
            this.radioButtonProxyManual = new System.Windows.Forms.RadioButton();
            this.radioButtonProxyNone = new System.Windows.Forms.RadioButton();
            this.radioButtonProxyIE = new System.Windows.Forms.RadioButton();
            this.label2RequestTimeoutMilisecond = new System.Windows.Forms.Label();
            this.labelWaitBetweenRequests = new System.Windows.Forms.Label();
            this.labelRequestTimeout = new System.Windows.Forms.Label();
            this.textBoxWaitBetweenRequests = new System.Windows.Forms.TextBox();
            this.textBoxRequestTimeout = new System.Windows.Forms.TextBox();
            this.labelWaitBetweenRequestsMilisecond = new System.Windows.Forms.Label();
            this.groupBoxRefresh = new System.Windows.Forms.GroupBox();
            this.checkBoxRefreshSitesInfo = new System.Windows.Forms.CheckBox();
            this.checkBoxRefreshSitesMessages = new System.Windows.Forms.CheckBox();
            this.comboBoxRefreshSitesMessages = new System.Windows.Forms.ComboBox();
            this.checkBoxRefreshSitesList = new System.Windows.Forms.CheckBox();
            this.textBoxRefreshSitesMessages = new System.Windows.Forms.TextBox();
            this.comboBoxRefreshSitesList = new System.Windows.Forms.ComboBox();
            this.textBoxRefreshSitesList = new System.Windows.Forms.TextBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.tabControlSettings.SuspendLayout();
            this.tabPageLogFiles.SuspendLayout();
            this.tabPageDesign.SuspendLayout();
            this.groupBoxColors.SuspendLayout();
            this.tabPageGeneralSettings.SuspendLayout();
            this.groupBoxUpdates.SuspendLayout();
            this.groupBoxKeywordWatcher.SuspendLayout();
            this.groupBoxDefaultSearchEngines.SuspendLayout();
            this.groupBoxWebRequests.SuspendLayout();
            this.groupBoxProxy.SuspendLayout();
            this.groupBoxRefresh.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControlSettings.Controls.Add(this.tabPageLogFiles);
            this.tabControlSettings.Controls.Add(this.tabPageDesign);
            this.tabControlSettings.Controls.Add(this.tabPageGeneralSettings);
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControlSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlSettings.ItemSize = new System.Drawing.Size(50, 150);
            this.tabControlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabControlSettings.Multiline = true;
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(723, 296);
            this.tabControlSettings.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlSettings.TabIndex = 0;
            this.tabControlSettings.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControlSettings_DrawItem);
            // 
            // tabPageLogFiles
            // 
            this.tabPageLogFiles.BackColor = System.Drawing.Color.White; 
            this.tabPageLogFiles.Controls.Add(this.buttonSaveLogFilesSettings);
            this.tabPageLogFiles.Controls.Add(this.richTextBoxLogFile);
            this.tabPageLogFiles.Controls.Add(this.buttonOpenLogFile);
            this.tabPageLogFiles.Controls.Add(this.buttonViewLogFile);
            this.tabPageLogFiles.Controls.Add(this.labelDays);
            this.tabPageLogFiles.Controls.Add(this.textBoxDays);
            this.tabPageLogFiles.Controls.Add(this.checkBoxEraseLogFiles);
            this.tabPageLogFiles.Controls.Add(this.checkBoxUseLogFiles);
            this.tabPageLogFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.tabPageLogFiles.Location = new System.Drawing.Point(154, 4);
            this.tabPageLogFiles.Name = "tabPageLogFiles";
            this.tabPageLogFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLogFiles.Size = new System.Drawing.Size(565, 288);
            this.tabPageLogFiles.TabIndex = 1;
            this.tabPageLogFiles.Text = "Log Files";
            // 
            // buttonSaveLogFilesSettings
            // 
            this.buttonSaveLogFilesSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveLogFilesSettings.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonSaveLogFilesSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveLogFilesSettings.ForeColor = System.Drawing.Color.White;
            this.buttonSaveLogFilesSettings.Location = new System.Drawing.Point(366, 256);
            this.buttonSaveLogFilesSettings.Name = "buttonSaveLogFilesSettings";
            this.buttonSaveLogFilesSettings.Size = new System.Drawing.Size(199, 29);
            this.buttonSaveLogFilesSettings.TabIndex = 5;
            this.buttonSaveLogFilesSettings.Text = "Save Log Files Settings";
            this.buttonSaveLogFilesSettings.UseVisualStyleBackColor = false;
            this.buttonSaveLogFilesSettings.Click += new System.EventHandler(this.buttonSaveLogFilesSettings_Click);
            // 
            // richTextBoxLogFile
            // 
            this.richTextBoxLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxLogFile.BackColor = System.Drawing.Color.White;
            this.richTextBoxLogFile.Location = new System.Drawing.Point(6, 89);
            this.richTextBoxLogFile.Name = "richTextBoxLogFile";
            this.richTextBoxLogFile.ReadOnly = true;
            this.richTextBoxLogFile.Size = new System.Drawing.Size(556, 164);
            this.richTextBoxLogFile.TabIndex = 4;
            this.richTextBoxLogFile.Text = "";
            // 
            // buttonOpenLogFile
            // 
            this.buttonOpenLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.buttonOpenLogFile.Location = new System.Drawing.Point(283, 60);
            this.buttonOpenLogFile.Name = "buttonOpenLogFile";
            this.buttonOpenLogFile.Size = new System.Drawing.Size(127, 23);
            this.buttonOpenLogFile.TabIndex = 3;
            this.buttonOpenLogFile.Text = "Open Current Log File";
            this.buttonOpenLogFile.UseVisualStyleBackColor = true;
            this.buttonOpenLogFile.Click += new System.EventHandler(this.buttonOpenLogFile_Click);
            // 
            // buttonViewLogFile
            // 
            this.buttonViewLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.buttonViewLogFile.Location = new System.Drawing.Point(150, 60);
            this.buttonViewLogFile.Name = "buttonViewLogFile";
            this.buttonViewLogFile.Size = new System.Drawing.Size(127, 23);
            this.buttonViewLogFile.TabIndex = 3;
            this.buttonViewLogFile.Text = "View Current Log File";
            this.buttonViewLogFile.UseVisualStyleBackColor = true;
            this.buttonViewLogFile.Click += new System.EventHandler(this.buttonViewLogFile_Click);
            // 
            // labelDays
            // 
            this.labelDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.labelDays.AutoSize = true;
            this.labelDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDays.ForeColor = System.Drawing.Color.Black;
            this.labelDays.Location = new System.Drawing.Point(376, 38);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(33, 13);
            this.labelDays.TabIndex = 2;
            this.labelDays.Text = "days";
            // 
            // textBoxDays
            // 
            this.textBoxDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.textBoxDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxDays.Location = new System.Drawing.Point(331, 36);
            this.textBoxDays.Name = "textBoxDays";
            this.textBoxDays.Size = new System.Drawing.Size(39, 20);
            this.textBoxDays.TabIndex = 1;
            this.textBoxDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDays_KeyPress);
            // 
            // checkBoxEraseLogFiles
            // 
            this.checkBoxEraseLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.checkBoxEraseLogFiles.AutoSize = true;
            this.checkBoxEraseLogFiles.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxEraseLogFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxEraseLogFiles.ForeColor = System.Drawing.Color.Black;
            this.checkBoxEraseLogFiles.Location = new System.Drawing.Point(151, 37);
            this.checkBoxEraseLogFiles.Name = "checkBoxEraseLogFiles";
            this.checkBoxEraseLogFiles.Size = new System.Drawing.Size(174, 17);
            this.checkBoxEraseLogFiles.TabIndex = 0;
            this.checkBoxEraseLogFiles.Text = "Erase Log Files older then";
            this.checkBoxEraseLogFiles.UseVisualStyleBackColor = false;
            this.checkBoxEraseLogFiles.CheckedChanged += new System.EventHandler(this.checkBoxEraseLogFiles_CheckedChanged);
            // 
            // checkBoxUseLogFiles
            // 
            this.checkBoxUseLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.checkBoxUseLogFiles.AutoSize = true;
            this.checkBoxUseLogFiles.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUseLogFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxUseLogFiles.ForeColor = System.Drawing.Color.Black;
            this.checkBoxUseLogFiles.Location = new System.Drawing.Point(151, 14);
            this.checkBoxUseLogFiles.Name = "checkBoxUseLogFiles";
            this.checkBoxUseLogFiles.Size = new System.Drawing.Size(103, 17);
            this.checkBoxUseLogFiles.TabIndex = 0;
            this.checkBoxUseLogFiles.Text = "Use Log Files";
            this.checkBoxUseLogFiles.UseVisualStyleBackColor = false;
            this.checkBoxUseLogFiles.CheckedChanged += new System.EventHandler(this.checkBoxUseLogFiles_CheckedChanged);
            // 
            // tabPageDesign
            // 
            this.tabPageDesign.BackColor = System.Drawing.Color.White;	          
            this.tabPageDesign.Controls.Add(this.buttonSaveDesign);
            this.tabPageDesign.Controls.Add(this.groupBoxColors);
            this.tabPageDesign.Location = new System.Drawing.Point(154, 4);
            this.tabPageDesign.Name = "tabPageDesign";
            this.tabPageDesign.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDesign.Size = new System.Drawing.Size(565, 288);
            this.tabPageDesign.TabIndex = 2;
            this.tabPageDesign.Text = "Design";
            // 
            // buttonSaveDesign
            // 
            this.buttonSaveDesign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveDesign.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonSaveDesign.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveDesign.ForeColor = System.Drawing.Color.White;
            this.buttonSaveDesign.Location = new System.Drawing.Point(379, 256);
            this.buttonSaveDesign.Name = "buttonSaveDesign";
            this.buttonSaveDesign.Size = new System.Drawing.Size(183, 29);
            this.buttonSaveDesign.TabIndex = 6;
            this.buttonSaveDesign.Text = "Save Design Settings";
            this.buttonSaveDesign.UseVisualStyleBackColor = false;
            this.buttonSaveDesign.Click += new System.EventHandler(this.buttonSaveDesign_Click);
            // 
            // groupBoxColors
            // 
            this.groupBoxColors.Controls.Add(this.buttonDefaultColors);
            this.groupBoxColors.Controls.Add(this.labelText3);
            this.groupBoxColors.Controls.Add(this.labelText2);
            this.groupBoxColors.Controls.Add(this.labelBackground3);
            this.groupBoxColors.Controls.Add(this.labelBackground2);
            this.groupBoxColors.Controls.Add(this.buttonText3);
            this.groupBoxColors.Controls.Add(this.buttonText2);
            this.groupBoxColors.Controls.Add(this.labelText1);
            this.groupBoxColors.Controls.Add(this.buttonBackground3);
            this.groupBoxColors.Controls.Add(this.buttonBackground2);
            this.groupBoxColors.Controls.Add(this.buttonText1);
            this.groupBoxColors.Controls.Add(this.buttonBackground1);
            this.groupBoxColors.Controls.Add(this.labelBackground1);
            this.groupBoxColors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxColors.Location = new System.Drawing.Point(6, 8);
            this.groupBoxColors.Name = "groupBoxColors";
            this.groupBoxColors.Size = new System.Drawing.Size(232, 133);
            this.groupBoxColors.TabIndex = 0;
            this.groupBoxColors.TabStop = false;
            this.groupBoxColors.Text = "Colors";
            // 
            // buttonDefaultColors
            // 
            this.buttonDefaultColors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDefaultColors.Location = new System.Drawing.Point(11, 102);
            this.buttonDefaultColors.Name = "buttonDefaultColors";
            this.buttonDefaultColors.Size = new System.Drawing.Size(214, 23);
            this.buttonDefaultColors.TabIndex = 1;
            this.buttonDefaultColors.Text = "Reset Default Colors";
            this.buttonDefaultColors.UseVisualStyleBackColor = true;
            this.buttonDefaultColors.Click += new System.EventHandler(this.buttonDefaultColors_Click);
            // 
            // labelText3
            // 
            this.labelText3.AutoSize = true;
            this.labelText3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelText3.Location = new System.Drawing.Point(138, 78);
            this.labelText3.Name = "labelText3";
            this.labelText3.Size = new System.Drawing.Size(37, 13);
            this.labelText3.TabIndex = 2;
            this.labelText3.Text = "Text 3";
            // 
            // labelText2
            // 
            this.labelText2.AutoSize = true;
            this.labelText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelText2.Location = new System.Drawing.Point(138, 49);
            this.labelText2.Name = "labelText2";
            this.labelText2.Size = new System.Drawing.Size(37, 13);
            this.labelText2.TabIndex = 2;
            this.labelText2.Text = "Text 2";
            // 
            // labelBackground3
            // 
            this.labelBackground3.AutoSize = true;
            this.labelBackground3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBackground3.Location = new System.Drawing.Point(8, 78);
            this.labelBackground3.Name = "labelBackground3";
            this.labelBackground3.Size = new System.Drawing.Size(74, 13);
            this.labelBackground3.TabIndex = 2;
            this.labelBackground3.Text = "Background 3";
            // 
            // labelBackground2
            // 
            this.labelBackground2.AutoSize = true;
            this.labelBackground2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBackground2.Location = new System.Drawing.Point(8, 49);
            this.labelBackground2.Name = "labelBackground2";
            this.labelBackground2.Size = new System.Drawing.Size(74, 13);
            this.labelBackground2.TabIndex = 2;
            this.labelBackground2.Text = "Background 2";
            // 
            // buttonText3
            // 
            this.buttonText3.BackColor = System.Drawing.Color.White;
            this.buttonText3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonText3.Location = new System.Drawing.Point(181, 73);
            this.buttonText3.Name = "buttonText3";
            this.buttonText3.Size = new System.Drawing.Size(44, 23);
            this.buttonText3.TabIndex = 1;
            this.buttonText3.UseVisualStyleBackColor = false;
            this.buttonText3.Click += new System.EventHandler(this.buttonText3_Click);
            // 
            // buttonText2
            // 
            this.buttonText2.BackColor = System.Drawing.Color.White;
            this.buttonText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonText2.Location = new System.Drawing.Point(181, 44);
            this.buttonText2.Name = "buttonText2";
            this.buttonText2.Size = new System.Drawing.Size(44, 23);
            this.buttonText2.TabIndex = 1;
            this.buttonText2.UseVisualStyleBackColor = false;
            this.buttonText2.Click += new System.EventHandler(this.buttonText2_Click);
            // 
            // labelText1
            // 
            this.labelText1.AutoSize = true;
            this.labelText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelText1.Location = new System.Drawing.Point(138, 20);
            this.labelText1.Name = "labelText1";
            this.labelText1.Size = new System.Drawing.Size(37, 13);
            this.labelText1.TabIndex = 2;
            this.labelText1.Text = "Text 1";
            // 
            // buttonBackground3
            // 
            this.buttonBackground3.BackColor = System.Drawing.Color.Crimson;
            this.buttonBackground3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBackground3.Location = new System.Drawing.Point(88, 73);
            this.buttonBackground3.Name = "buttonBackground3";
            this.buttonBackground3.Size = new System.Drawing.Size(44, 23);
            this.buttonBackground3.TabIndex = 1;
            this.buttonBackground3.UseVisualStyleBackColor = false;
            this.buttonBackground3.Click += new System.EventHandler(this.buttonBackground3_Click);
            // 
            // buttonBackground2
            // 
            this.buttonBackground2.BackColor = System.Drawing.Color.Black;
            this.buttonBackground2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBackground2.Location = new System.Drawing.Point(88, 44);
            this.buttonBackground2.Name = "buttonBackground2";
            this.buttonBackground2.Size = new System.Drawing.Size(44, 23);
            this.buttonBackground2.TabIndex = 1;
            this.buttonBackground2.UseVisualStyleBackColor = false;
            this.buttonBackground2.Click += new System.EventHandler(this.buttonBackground2_Click);
            // 
            // buttonText1
            // 
            this.buttonText1.BackColor = System.Drawing.Color.White;
            this.buttonText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonText1.Location = new System.Drawing.Point(181, 15);
            this.buttonText1.Name = "buttonText1";
            this.buttonText1.Size = new System.Drawing.Size(44, 23);
            this.buttonText1.TabIndex = 1;
            this.buttonText1.UseVisualStyleBackColor = false;
            this.buttonText1.Click += new System.EventHandler(this.buttonText1_Click);
            // 
            // buttonBackground1
            // 
            this.buttonBackground1.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonBackground1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBackground1.Location = new System.Drawing.Point(88, 15);
            this.buttonBackground1.Name = "buttonBackground1";
            this.buttonBackground1.Size = new System.Drawing.Size(44, 23);
            this.buttonBackground1.TabIndex = 1;
            this.buttonBackground1.UseVisualStyleBackColor = false;
            this.buttonBackground1.Click += new System.EventHandler(this.buttonBackground1_Click);
            // 
            // labelBackground1
            // 
            this.labelBackground1.AutoSize = true;
            this.labelBackground1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBackground1.Location = new System.Drawing.Point(8, 20);
            this.labelBackground1.Name = "labelBackground1";
            this.labelBackground1.Size = new System.Drawing.Size(74, 13);
            this.labelBackground1.TabIndex = 0;
            this.labelBackground1.Text = "Background 1";
            // 
            // tabPageGeneralSettings
            // 
            this.tabPageGeneralSettings.Controls.Add(this.groupBoxUpdates);
            this.tabPageGeneralSettings.Controls.Add(this.buttonSaveGeneralSettings);
            this.tabPageGeneralSettings.Controls.Add(this.groupBoxKeywordWatcher);
            this.tabPageGeneralSettings.Controls.Add(this.groupBoxWebRequests);
            this.tabPageGeneralSettings.Controls.Add(this.groupBoxRefresh);
            this.tabPageGeneralSettings.Location = new System.Drawing.Point(154, 4);
            this.tabPageGeneralSettings.Name = "tabPageGeneralSettings";
            this.tabPageGeneralSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneralSettings.Size = new System.Drawing.Size(565, 288);
            this.tabPageGeneralSettings.TabIndex = 3;
            this.tabPageGeneralSettings.Text = "General Settings";
            this.tabPageGeneralSettings.UseVisualStyleBackColor = true;
            // 
            // groupBoxUpdates
            // 
            this.groupBoxUpdates.Controls.Add(this.checkBoxUpdates);
            this.groupBoxUpdates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxUpdates.Location = new System.Drawing.Point(6, 213);
            this.groupBoxUpdates.Name = "groupBoxUpdates";
            this.groupBoxUpdates.Size = new System.Drawing.Size(220, 39);
            this.groupBoxUpdates.TabIndex = 5;
            this.groupBoxUpdates.TabStop = false;
            this.groupBoxUpdates.Text = "Updates";
            // 
            // checkBoxUpdates
            // 
            this.checkBoxUpdates.AutoSize = true;
            this.checkBoxUpdates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxUpdates.Location = new System.Drawing.Point(27, 16);
            this.checkBoxUpdates.Name = "checkBoxUpdates";
            this.checkBoxUpdates.Size = new System.Drawing.Size(167, 17);
            this.checkBoxUpdates.TabIndex = 0;
            this.checkBoxUpdates.Text = "Check for Updates on Startup";
            this.checkBoxUpdates.UseVisualStyleBackColor = true;
            // 
            // buttonSaveGeneralSettings
            // 
            this.buttonSaveGeneralSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveGeneralSettings.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonSaveGeneralSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveGeneralSettings.ForeColor = System.Drawing.Color.White;
            this.buttonSaveGeneralSettings.Location = new System.Drawing.Point(373, 256);
            this.buttonSaveGeneralSettings.Name = "buttonSaveGeneralSettings";
            this.buttonSaveGeneralSettings.Size = new System.Drawing.Size(186, 29);
            this.buttonSaveGeneralSettings.TabIndex = 0;
            this.buttonSaveGeneralSettings.Text = "Save General Settings";
            this.buttonSaveGeneralSettings.UseVisualStyleBackColor = false;
            this.buttonSaveGeneralSettings.Click += new System.EventHandler(this.buttonSaveGeneralSettings_Click);
            // 
            // groupBoxKeywordWatcher
            // 
            this.groupBoxKeywordWatcher.BackColor = System.Drawing.Color.White;
            this.groupBoxKeywordWatcher.Controls.Add(this.groupBoxDefaultSearchEngines);
            this.groupBoxKeywordWatcher.Controls.Add(this.label1);
            this.groupBoxKeywordWatcher.Controls.Add(this.textBoxMaxPosition);
            this.groupBoxKeywordWatcher.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxKeywordWatcher.Location = new System.Drawing.Point(232, 8);
            this.groupBoxKeywordWatcher.Name = "groupBoxKeywordWatcher";
            this.groupBoxKeywordWatcher.Size = new System.Drawing.Size(327, 129);
            this.groupBoxKeywordWatcher.TabIndex = 4;
            this.groupBoxKeywordWatcher.TabStop = false;
            this.groupBoxKeywordWatcher.Text = "Keyword Watcher Defaults";
            // 
            // groupBoxDefaultSearchEngines
            // 
            this.groupBoxDefaultSearchEngines.Controls.Add(this.checkBoxAOL);
            this.groupBoxDefaultSearchEngines.Controls.Add(this.checkBoxGoogle);
            this.groupBoxDefaultSearchEngines.Controls.Add(this.checkBoxYahoo);
            this.groupBoxDefaultSearchEngines.Controls.Add(this.checkBoxAsk);
            this.groupBoxDefaultSearchEngines.Controls.Add(this.checkBoxBing);
            this.groupBoxDefaultSearchEngines.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDefaultSearchEngines.Location = new System.Drawing.Point(13, 47);
            this.groupBoxDefaultSearchEngines.Name = "groupBoxDefaultSearchEngines";
            this.groupBoxDefaultSearchEngines.Size = new System.Drawing.Size(301, 58);
            this.groupBoxDefaultSearchEngines.TabIndex = 2;
            this.groupBoxDefaultSearchEngines.TabStop = false;
            this.groupBoxDefaultSearchEngines.Text = "Default Search Engines";
            // 
            // checkBoxAOL
            // 
            this.checkBoxAOL.AutoSize = true;
            this.checkBoxAOL.Location = new System.Drawing.Point(243, 20);
            this.checkBoxAOL.Name = "checkBoxAOL";
            this.checkBoxAOL.Size = new System.Drawing.Size(47, 17);
            this.checkBoxAOL.TabIndex = 6;
            this.checkBoxAOL.Text = "AOL";
            this.checkBoxAOL.UseVisualStyleBackColor = true;
            this.checkBoxAOL.CheckedChanged += new System.EventHandler(this.checkBoxGeneral_CheckedChanged);
            // 
            // checkBoxGoogle
            // 
            this.checkBoxGoogle.AutoSize = true;
            this.checkBoxGoogle.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxGoogle.Location = new System.Drawing.Point(11, 21);
            this.checkBoxGoogle.Name = "checkBoxGoogle";
            this.checkBoxGoogle.Size = new System.Drawing.Size(60, 17);
            this.checkBoxGoogle.TabIndex = 4;
            this.checkBoxGoogle.Text = "Google";
            this.checkBoxGoogle.UseVisualStyleBackColor = false;
            this.checkBoxGoogle.CheckedChanged += new System.EventHandler(this.checkBoxGeneral_CheckedChanged);
            // 
            // checkBoxYahoo
            // 
            this.checkBoxYahoo.AutoSize = true;
            this.checkBoxYahoo.Location = new System.Drawing.Point(77, 20);
            this.checkBoxYahoo.Name = "checkBoxYahoo";
            this.checkBoxYahoo.Size = new System.Drawing.Size(57, 17);
            this.checkBoxYahoo.TabIndex = 3;
            this.checkBoxYahoo.Text = "Yahoo";
            this.checkBoxYahoo.UseVisualStyleBackColor = true;
            this.checkBoxYahoo.CheckedChanged += new System.EventHandler(this.checkBoxGeneral_CheckedChanged);
            // 
            // checkBoxAsk
            // 
            this.checkBoxAsk.AutoSize = true;
            this.checkBoxAsk.Location = new System.Drawing.Point(193, 20);
            this.checkBoxAsk.Name = "checkBoxAsk";
            this.checkBoxAsk.Size = new System.Drawing.Size(44, 17);
            this.checkBoxAsk.TabIndex = 7;
            this.checkBoxAsk.Text = "Ask";
            this.checkBoxAsk.UseVisualStyleBackColor = true;
            this.checkBoxAsk.CheckedChanged += new System.EventHandler(this.checkBoxGeneral_CheckedChanged);
            // 
            // checkBoxBing
            // 
            this.checkBoxBing.AutoSize = true;
            this.checkBoxBing.Location = new System.Drawing.Point(140, 20);
            this.checkBoxBing.Name = "checkBoxBing";
            this.checkBoxBing.Size = new System.Drawing.Size(47, 17);
            this.checkBoxBing.TabIndex = 5;
            this.checkBoxBing.Text = "Bing";
            this.checkBoxBing.UseVisualStyleBackColor = true;
            this.checkBoxBing.CheckedChanged += new System.EventHandler(this.checkBoxGeneral_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Max Position";
            // 
            // textBoxMaxPosition
            // 
            this.textBoxMaxPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMaxPosition.Location = new System.Drawing.Point(97, 21);
            this.textBoxMaxPosition.Name = "textBoxMaxPosition";
            this.textBoxMaxPosition.Size = new System.Drawing.Size(104, 20);
            this.textBoxMaxPosition.TabIndex = 1;
            this.textBoxMaxPosition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMaxPosition_KeyPress);
            // 
            // groupBoxWebRequests
            // 
            this.groupBoxWebRequests.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxWebRequests.Controls.Add(this.groupBoxProxy);
            this.groupBoxWebRequests.Controls.Add(this.label2RequestTimeoutMilisecond);
            this.groupBoxWebRequests.Controls.Add(this.labelWaitBetweenRequests);
            this.groupBoxWebRequests.Controls.Add(this.labelRequestTimeout);
            this.groupBoxWebRequests.Controls.Add(this.textBoxWaitBetweenRequests);
            this.groupBoxWebRequests.Controls.Add(this.textBoxRequestTimeout);
            this.groupBoxWebRequests.Controls.Add(this.labelWaitBetweenRequestsMilisecond);
            this.groupBoxWebRequests.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxWebRequests.Location = new System.Drawing.Point(6, 8);
            this.groupBoxWebRequests.Name = "groupBoxWebRequests";
            this.groupBoxWebRequests.Size = new System.Drawing.Size(220, 199);
            this.groupBoxWebRequests.TabIndex = 3;
            this.groupBoxWebRequests.TabStop = false;
            this.groupBoxWebRequests.Text = "Web Requests";
            // 
            // groupBoxProxy
            // 
            this.groupBoxProxy.Controls.Add(this.textBoxProxyCustom);
            this.groupBoxProxy.Controls.Add(this.radioButtonProxyManual);
            this.groupBoxProxy.Controls.Add(this.radioButtonProxyNone);
            this.groupBoxProxy.Controls.Add(this.radioButtonProxyIE);
            this.groupBoxProxy.Location = new System.Drawing.Point(6, 70);
            this.groupBoxProxy.Name = "groupBoxProxy";
            this.groupBoxProxy.Size = new System.Drawing.Size(208, 118);
            this.groupBoxProxy.TabIndex = 6;
            this.groupBoxProxy.TabStop = false;
            this.groupBoxProxy.Text = "Proxy";
            // 
            // textBoxProxyCustom
            // 
            this.textBoxProxyCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxProxyCustom.Location = new System.Drawing.Point(6, 88);
            this.textBoxProxyCustom.Name = "textBoxProxyCustom";
            this.textBoxProxyCustom.Size = new System.Drawing.Size(196, 20);
            this.textBoxProxyCustom.TabIndex = 1;
            // 
            // radioButtonProxyManual
            // 
            this.radioButtonProxyManual.AutoSize = true;
            this.radioButtonProxyManual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonProxyManual.Location = new System.Drawing.Point(6, 65);
            this.radioButtonProxyManual.Name = "radioButtonProxyManual";
            this.radioButtonProxyManual.Size = new System.Drawing.Size(148, 17);
            this.radioButtonProxyManual.TabIndex = 0;
            this.radioButtonProxyManual.TabStop = true;
            this.radioButtonProxyManual.Text = "Use Proxy (HOST:PORT):";
            this.radioButtonProxyManual.UseVisualStyleBackColor = true;
            this.radioButtonProxyManual.CheckedChanged += new System.EventHandler(this.radioButtonProxy_CheckedChanged);
            // 
            // radioButtonProxyNone
            // 
            this.radioButtonProxyNone.AutoSize = true;
            this.radioButtonProxyNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonProxyNone.Location = new System.Drawing.Point(6, 19);
            this.radioButtonProxyNone.Name = "radioButtonProxyNone";
            this.radioButtonProxyNone.Size = new System.Drawing.Size(68, 17);
            this.radioButtonProxyNone.TabIndex = 0;
            this.radioButtonProxyNone.TabStop = true;
            this.radioButtonProxyNone.Text = "No Proxy";
            this.radioButtonProxyNone.UseVisualStyleBackColor = true;
            this.radioButtonProxyNone.CheckedChanged += new System.EventHandler(this.radioButtonProxy_CheckedChanged);
            // 
            // radioButtonProxyIE
            // 
            this.radioButtonProxyIE.AutoSize = true;
            this.radioButtonProxyIE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonProxyIE.Location = new System.Drawing.Point(6, 42);
            this.radioButtonProxyIE.Name = "radioButtonProxyIE";
            this.radioButtonProxyIE.Size = new System.Drawing.Size(156, 17);
            this.radioButtonProxyIE.TabIndex = 0;
            this.radioButtonProxyIE.TabStop = true;
            this.radioButtonProxyIE.Text = "Use Internet Explorer Proxy ";
            this.radioButtonProxyIE.UseVisualStyleBackColor = true;
            this.radioButtonProxyIE.CheckedChanged += new System.EventHandler(this.radioButtonProxy_CheckedChanged);
            // 
            // label2RequestTimeoutMilisecond
            // 
            this.label2RequestTimeoutMilisecond.AutoSize = true;
            this.label2RequestTimeoutMilisecond.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2RequestTimeoutMilisecond.Location = new System.Drawing.Point(185, 47);
            this.label2RequestTimeoutMilisecond.Name = "label2RequestTimeoutMilisecond";
            this.label2RequestTimeoutMilisecond.Size = new System.Drawing.Size(24, 13);
            this.label2RequestTimeoutMilisecond.TabIndex = 4;
            this.label2RequestTimeoutMilisecond.Text = "sec";
            // 
            // labelWaitBetweenRequests
            // 
            this.labelWaitBetweenRequests.AutoSize = true;
            this.labelWaitBetweenRequests.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWaitBetweenRequests.Location = new System.Drawing.Point(9, 21);
            this.labelWaitBetweenRequests.Name = "labelWaitBetweenRequests";
            this.labelWaitBetweenRequests.Size = new System.Drawing.Size(116, 13);
            this.labelWaitBetweenRequests.TabIndex = 2;
            this.labelWaitBetweenRequests.Text = "Wait between requests";
            // 
            // labelRequestTimeout
            // 
            this.labelRequestTimeout.AutoSize = true;
            this.labelRequestTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRequestTimeout.Location = new System.Drawing.Point(9, 47);
            this.labelRequestTimeout.Name = "labelRequestTimeout";
            this.labelRequestTimeout.Size = new System.Drawing.Size(89, 13);
            this.labelRequestTimeout.TabIndex = 5;
            this.labelRequestTimeout.Text = "Requests timeout";
            // 
            // textBoxWaitBetweenRequests
            // 
            this.textBoxWaitBetweenRequests.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxWaitBetweenRequests.Location = new System.Drawing.Point(131, 18);
            this.textBoxWaitBetweenRequests.Name = "textBoxWaitBetweenRequests";
            this.textBoxWaitBetweenRequests.Size = new System.Drawing.Size(51, 20);
            this.textBoxWaitBetweenRequests.TabIndex = 1;
            this.textBoxWaitBetweenRequests.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRequests_KeyPress);
            // 
            // textBoxRequestTimeout
            // 
            this.textBoxRequestTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRequestTimeout.Location = new System.Drawing.Point(131, 44);
            this.textBoxRequestTimeout.Name = "textBoxRequestTimeout";
            this.textBoxRequestTimeout.Size = new System.Drawing.Size(51, 20);
            this.textBoxRequestTimeout.TabIndex = 3;
            this.textBoxRequestTimeout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRequests_KeyPress);
            // 
            // labelWaitBetweenRequestsMilisecond
            // 
            this.labelWaitBetweenRequestsMilisecond.AutoSize = true;
            this.labelWaitBetweenRequestsMilisecond.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWaitBetweenRequestsMilisecond.Location = new System.Drawing.Point(185, 21);
            this.labelWaitBetweenRequestsMilisecond.Name = "labelWaitBetweenRequestsMilisecond";
            this.labelWaitBetweenRequestsMilisecond.Size = new System.Drawing.Size(24, 13);
            this.labelWaitBetweenRequestsMilisecond.TabIndex = 2;
            this.labelWaitBetweenRequestsMilisecond.Text = "sec";
            // 
            // groupBoxRefresh
            // 
            this.groupBoxRefresh.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxRefresh.Controls.Add(this.checkBoxRefreshSitesInfo);
            this.groupBoxRefresh.Controls.Add(this.checkBoxRefreshSitesMessages);
            this.groupBoxRefresh.Controls.Add(this.comboBoxRefreshSitesMessages);
            this.groupBoxRefresh.Controls.Add(this.checkBoxRefreshSitesList);
            this.groupBoxRefresh.Controls.Add(this.textBoxRefreshSitesMessages);
            this.groupBoxRefresh.Controls.Add(this.comboBoxRefreshSitesList);
            this.groupBoxRefresh.Controls.Add(this.textBoxRefreshSitesList);
            this.groupBoxRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxRefresh.Location = new System.Drawing.Point(232, 143);
            this.groupBoxRefresh.Name = "groupBoxRefresh";
            this.groupBoxRefresh.Size = new System.Drawing.Size(327, 109);
            this.groupBoxRefresh.TabIndex = 0;
            this.groupBoxRefresh.TabStop = false;
            this.groupBoxRefresh.Text = "Refresh Information";
            // 
            // checkBoxRefreshSitesInfo
            // 
            this.checkBoxRefreshSitesInfo.AutoSize = true;
            this.checkBoxRefreshSitesInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxRefreshSitesInfo.Location = new System.Drawing.Point(30, 46);
            this.checkBoxRefreshSitesInfo.Name = "checkBoxRefreshSitesInfo";
            this.checkBoxRefreshSitesInfo.Size = new System.Drawing.Size(199, 17);
            this.checkBoxRefreshSitesInfo.TabIndex = 4;
            this.checkBoxRefreshSitesInfo.Text = "Sites Information on refresh Sites List";
            this.checkBoxRefreshSitesInfo.UseVisualStyleBackColor = true;
            this.checkBoxRefreshSitesInfo.CheckedChanged += new System.EventHandler(this.checkBoxRefreshSitesInfo_CheckedChanged);
            // 
            // checkBoxRefreshSitesMessages
            // 
            this.checkBoxRefreshSitesMessages.AutoSize = true;
            this.checkBoxRefreshSitesMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxRefreshSitesMessages.Location = new System.Drawing.Point(12, 69);
            this.checkBoxRefreshSitesMessages.Name = "checkBoxRefreshSitesMessages";
            this.checkBoxRefreshSitesMessages.Size = new System.Drawing.Size(129, 17);
            this.checkBoxRefreshSitesMessages.TabIndex = 4;
            this.checkBoxRefreshSitesMessages.Text = "Sites Messages every";
            this.checkBoxRefreshSitesMessages.UseVisualStyleBackColor = true;
            this.checkBoxRefreshSitesMessages.CheckedChanged += new System.EventHandler(this.checkBoxRefreshSitesMessages_CheckedChanged);
            // 
            // comboBoxRefreshSitesMessages
            // 
            this.comboBoxRefreshSitesMessages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRefreshSitesMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxRefreshSitesMessages.FormattingEnabled = true;
            this.comboBoxRefreshSitesMessages.Items.AddRange(new object[] {
            "minutes",
            "hours",
            "days"});
            this.comboBoxRefreshSitesMessages.Location = new System.Drawing.Point(233, 67);
            this.comboBoxRefreshSitesMessages.Name = "comboBoxRefreshSitesMessages";
            this.comboBoxRefreshSitesMessages.Size = new System.Drawing.Size(70, 21);
            this.comboBoxRefreshSitesMessages.TabIndex = 2;
            this.comboBoxRefreshSitesMessages.SelectedIndexChanged += new System.EventHandler(this.comboBoxRefresh_SelectedIndexChanged);
            // 
            // checkBoxRefreshSitesList
            // 
            this.checkBoxRefreshSitesList.AutoSize = true;
            this.checkBoxRefreshSitesList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxRefreshSitesList.Location = new System.Drawing.Point(12, 22);
            this.checkBoxRefreshSitesList.Name = "checkBoxRefreshSitesList";
            this.checkBoxRefreshSitesList.Size = new System.Drawing.Size(97, 17);
            this.checkBoxRefreshSitesList.TabIndex = 4;
            this.checkBoxRefreshSitesList.Text = "Sites List every";
            this.checkBoxRefreshSitesList.UseVisualStyleBackColor = true;
            this.checkBoxRefreshSitesList.CheckedChanged += new System.EventHandler(this.checkBoxRefreshSitesList_CheckedChanged);
            // 
            // textBoxRefreshSitesMessages
            // 
            this.textBoxRefreshSitesMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRefreshSitesMessages.Location = new System.Drawing.Point(178, 67);
            this.textBoxRefreshSitesMessages.Name = "textBoxRefreshSitesMessages";
            this.textBoxRefreshSitesMessages.Size = new System.Drawing.Size(49, 20);
            this.textBoxRefreshSitesMessages.TabIndex = 1;
            this.textBoxRefreshSitesMessages.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRefresh_KeyPress);
            // 
            // comboBoxRefreshSitesList
            // 
            this.comboBoxRefreshSitesList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRefreshSitesList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxRefreshSitesList.FormattingEnabled = true;
            this.comboBoxRefreshSitesList.Items.AddRange(new object[] {
            "minutes",
            "hours",
            "days"});
            this.comboBoxRefreshSitesList.Location = new System.Drawing.Point(233, 20);
            this.comboBoxRefreshSitesList.Name = "comboBoxRefreshSitesList";
            this.comboBoxRefreshSitesList.Size = new System.Drawing.Size(70, 21);
            this.comboBoxRefreshSitesList.TabIndex = 2;
            this.comboBoxRefreshSitesList.SelectedIndexChanged += new System.EventHandler(this.comboBoxRefresh_SelectedIndexChanged);
            // 
            // textBoxRefreshSitesList
            // 
            this.textBoxRefreshSitesList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRefreshSitesList.Location = new System.Drawing.Point(178, 20);
            this.textBoxRefreshSitesList.Name = "textBoxRefreshSitesList";
            this.textBoxRefreshSitesList.Size = new System.Drawing.Size(49, 20);
            this.textBoxRefreshSitesList.TabIndex = 1;
            this.textBoxRefreshSitesList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRefresh_KeyPress);
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.SolidColorOnly = true;
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 296);
            this.Controls.Add(this.tabControlSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSettings_FormClosing);
            this.Shown += new System.EventHandler(this.FormSettings_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSettings_KeyDown);
            this.tabControlSettings.ResumeLayout(false);
            this.tabPageLogFiles.ResumeLayout(false);
            this.tabPageLogFiles.PerformLayout();
            this.tabPageDesign.ResumeLayout(false);
            this.groupBoxColors.ResumeLayout(false);
            this.groupBoxColors.PerformLayout();
            this.tabPageGeneralSettings.ResumeLayout(false);
            this.groupBoxUpdates.ResumeLayout(false);
            this.groupBoxUpdates.PerformLayout();
            this.groupBoxKeywordWatcher.ResumeLayout(false);
            this.groupBoxKeywordWatcher.PerformLayout();
            this.groupBoxDefaultSearchEngines.ResumeLayout(false);
            this.groupBoxDefaultSearchEngines.PerformLayout();
            this.groupBoxWebRequests.ResumeLayout(false);
            this.groupBoxWebRequests.PerformLayout();
            this.groupBoxProxy.ResumeLayout(false);
            this.groupBoxProxy.PerformLayout();
            this.groupBoxRefresh.ResumeLayout(false);
            this.groupBoxRefresh.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPageLogFiles;
        private System.Windows.Forms.CheckBox checkBoxUseLogFiles;
        private System.Windows.Forms.CheckBox checkBoxEraseLogFiles;
        private System.Windows.Forms.Button buttonOpenLogFile;
        private System.Windows.Forms.Button buttonViewLogFile;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.TextBox textBoxDays;
        private System.Windows.Forms.RichTextBox richTextBoxLogFile;
        private System.Windows.Forms.TabPage tabPageDesign;
        private System.Windows.Forms.GroupBox groupBoxColors;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button buttonBackground1;
        private System.Windows.Forms.Label labelBackground1;
        private System.Windows.Forms.Label labelText1;
        private System.Windows.Forms.Button buttonText1;
        private System.Windows.Forms.Label labelBackground2;
        private System.Windows.Forms.Button buttonBackground2;
        private System.Windows.Forms.Label labelText2;
        private System.Windows.Forms.Button buttonText2;
        private System.Windows.Forms.Button buttonDefaultColors;
        private System.Windows.Forms.TabPage tabPageGeneralSettings;
        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.GroupBox groupBoxRefresh;
        private System.Windows.Forms.TextBox textBoxRefreshSitesList;
        private System.Windows.Forms.GroupBox groupBoxDefaultSearchEngines;
        private System.Windows.Forms.TextBox textBoxMaxPosition;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxAOL;
        private System.Windows.Forms.CheckBox checkBoxAsk;
        private System.Windows.Forms.CheckBox checkBoxBing;
        private System.Windows.Forms.CheckBox checkBoxYahoo;
        private System.Windows.Forms.CheckBox checkBoxGoogle;
        private System.Windows.Forms.ComboBox comboBoxRefreshSitesList;
        private System.Windows.Forms.Label labelWaitBetweenRequestsMilisecond;
        private System.Windows.Forms.Label labelWaitBetweenRequests;
        private System.Windows.Forms.TextBox textBoxWaitBetweenRequests;
        private System.Windows.Forms.Label label2RequestTimeoutMilisecond;
        private System.Windows.Forms.Label labelRequestTimeout;
        private System.Windows.Forms.TextBox textBoxRequestTimeout;
        private System.Windows.Forms.GroupBox groupBoxKeywordWatcher;
        private System.Windows.Forms.GroupBox groupBoxWebRequests;
        private System.Windows.Forms.CheckBox checkBoxRefreshSitesInfo;
        private System.Windows.Forms.CheckBox checkBoxRefreshSitesMessages;
        private System.Windows.Forms.ComboBox comboBoxRefreshSitesMessages;
        private System.Windows.Forms.CheckBox checkBoxRefreshSitesList;
        private System.Windows.Forms.TextBox textBoxRefreshSitesMessages;
        private System.Windows.Forms.Label labelText3;
        private System.Windows.Forms.Label labelBackground3;
        private System.Windows.Forms.Button buttonText3;
        private System.Windows.Forms.Button buttonBackground3;
        private System.Windows.Forms.Button buttonSaveGeneralSettings;
        private System.Windows.Forms.Button buttonSaveLogFilesSettings;
        private System.Windows.Forms.GroupBox groupBoxProxy;
        private System.Windows.Forms.TextBox textBoxProxyCustom;
        private System.Windows.Forms.RadioButton radioButtonProxyManual;
        private System.Windows.Forms.RadioButton radioButtonProxyIE;
        private System.Windows.Forms.RadioButton radioButtonProxyNone;
        private System.Windows.Forms.Button buttonSaveDesign;
        private System.Windows.Forms.GroupBox groupBoxUpdates;
        private System.Windows.Forms.CheckBox checkBoxUpdates;
        #region local variables
        /// <summary>
        /// Shared settings object passed in by the creator. The constructor subscribes to its
        /// colorsChanged event, and every handler reads or writes it directly.
        /// </summary>
        private Settings appSettings = null;
        /// <summary>
        /// Container released in Dispose; the designer code adds nothing to it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// True while FormSettings_Shown is pushing stored values into the controls.
        /// checkBoxGeneral_CheckedChanged reads it so that loading does not mark the general
        /// settings as changed.
        /// </summary>
        private bool firstShow = true;
        #endregion

        #region Constructors

        /// <summary>
        /// Wires the form to appSettings. The save buttons take the primary colour pair, and
        /// changeColors is subscribed so later colour edits repaint this form. In demo mode the
        /// refresh group is disabled. The site list, message and watched keyword refreshes are
        /// stopped and cleared, site info refresh is switched off, and the configuration is written
        /// at once so the demo state is stored.
        /// </summary>
        public FormSettings(Settings appSettings, bool demo)
        {
            InitializeComponent();
            this.appSettings = appSettings;
            //apply design settings
            this.buttonSaveGeneralSettings.BackColor = this.appSettings.ColorBackground1;
            this.buttonSaveGeneralSettings.ForeColor = this.appSettings.ColorText1;
            this.buttonSaveLogFilesSettings.BackColor = this.appSettings.ColorBackground1;
            this.buttonSaveLogFilesSettings.ForeColor = this.appSettings.ColorText1;

            this.appSettings.colorsChanged += new WebM.Settings.change(this.changeColors);

            if (demo)
            {
                this.groupBoxRefresh.Enabled = false;
                this.appSettings.refreshSitesList.stopAndClear();
                this.appSettings.refreshSitesInfo = false;
                this.appSettings.refreshSitesMessages.stopAndClear();
                this.appSettings.refreshWatchedKeywords.stopAndClear();
                this.appSettings.writeConfigurationFile();
            }
            else this.groupBoxRefresh.Enabled = true;
        }
        #endregion
        #region Events Handler

        /// <summary>
        /// Runs on every showing, not just the first. It reloads log settings from LogFile and the
        /// general settings from appSettings, so a reopened form shows stored values rather than
        /// unsaved edits. firstShow stays true across all these assignments. Checkbox handlers
        /// therefore fire here without marking search engine changes as dirty.
        /// </summary>
        private void FormSettings_Shown(object sender, EventArgs e)
        {
            this.firstShow = true;
            if (LogFile.useLogFiles)
            {
                this.checkBoxUseLogFiles.Checked = true;
                this.checkBoxEraseLogFiles.Enabled = true;
                this.buttonOpenLogFile.Enabled = true;
                this.buttonViewLogFile.Enabled = true;
                this.richTextBoxLogFile.Enabled = true;
                // A positive eraseLogFilesOlder means erasing is on, and the number is shown as
                // the day count. Zero or less shows an unchecked box and an empty field, which
                // matches what buttonSaveLogFilesSettings_Click stores when erasing is off.
                if (LogFile.eraseLogFilesOlder > 0)
                {
                    this.checkBoxEraseLogFiles.Checked = true;
                    this.textBoxDays.Enabled = true;
                    this.labelDays.Enabled = true;
                    this.textBoxDays.Text = LogFile.eraseLogFilesOlder.ToString();
                }
                else
                {
                    this.checkBoxEraseLogFiles.Checked = false;
                    this.textBoxDays.Enabled = false;
                    this.labelDays.Enabled = false;
                    this.textBoxDays.Text = "";
                }
            }
            else
            {
                this.buttonOpenLogFile.Enabled = false;
                this.buttonViewLogFile.Enabled = false;
                this.checkBoxUseLogFiles.Checked = false;
                this.checkBoxEraseLogFiles.Checked = false;
                this.checkBoxEraseLogFiles.Enabled = false;
                this.textBoxDays.Enabled = false;
                this.labelDays.Enabled = false;
                this.textBoxDays.Text = "";
                this.richTextBoxLogFile.Enabled = false;
                this.richTextBoxLogFile.BackColor = System.Drawing.Color.White;
                this.richTextBoxLogFile.Text = "";
            }

            setRefreshControlsFromInfo(appSettings.refreshSitesList, this.checkBoxRefreshSitesList, this.textBoxRefreshSitesList, this.comboBoxRefreshSitesList);
            // Site info refresh depends on site list refresh, so its box stays disabled while the
            // list refresh rate is 0. Its stored checked state is applied only when the list
            // refresh is active.
            if (appSettings.refreshSitesList.refreshRate == 0) this.checkBoxRefreshSitesInfo.Enabled = false;
            else
            {
                this.checkBoxRefreshSitesInfo.Enabled = true;
                this.checkBoxRefreshSitesInfo.Checked = appSettings.refreshSitesInfo;
            }
            setRefreshControlsFromInfo(this.appSettings.refreshSitesMessages, this.checkBoxRefreshSitesMessages, this.textBoxRefreshSitesMessages, this.comboBoxRefreshSitesMessages);
            // Stored values are milliseconds and the fields show seconds. For example, a wait of
            // 1500 shows "1.5". The timeout is rounded to whole seconds with Math.Round's default
            // round-half-to-even, so 2500 shows "2" and 30000 shows "30".
            this.textBoxWaitBetweenRequests.Text = ((double)appSettings.sleepBetweenRequests / 1000).ToString();
            this.textBoxRequestTimeout.Text = Math.Round((double)appSettings.timeout / 1000).ToString();
            this.textBoxMaxPosition.Text = appSettings.maxWatchedKeywordPosition.ToString();
            this.checkBoxGoogle.Checked = appSettings.defaultSearchEngineGoogle;
            this.checkBoxYahoo.Checked = appSettings.defaultSearchEngineYahoo;
            this.checkBoxBing.Checked = appSettings.defaultSearchEngineBing;
            this.checkBoxAsk.Checked = appSettings.defaultSearchEngineAsk;
            this.checkBoxAOL.Checked = appSettings.defaultSearchEngineAOL;
            // The manual proxy option is selected only when the manual flag is set and both host
            // and port are non-empty. Otherwise the text box is disabled and the choice falls to
            // the IE flag, then to no proxy.
            if (appSettings.useManualProxy && appSettings.proxayHost.Length != 0 && appSettings.proxyPort.Length != 0)
            {
                this.textBoxProxyCustom.Enabled = true;
                this.radioButtonProxyManual.Checked = true;
            }
            else
            {
                this.textBoxProxyCustom.Enabled = false;
                if (this.appSettings.useIEProxy) this.radioButtonProxyIE.Checked = true;
                else this.radioButtonProxyNone.Checked = true;
            }
            // The host:port text is filled whenever both parts exist, even if manual proxy is not
            // selected. Switching to the manual radio button then shows the last stored proxy.
            if (appSettings.proxayHost.Length != 0 && appSettings.proxyPort.Length != 0) this.textBoxProxyCustom.Text = appSettings.proxayHost + ":" + appSettings.proxyPort;
            this.checkBoxUpdates.Checked = appSettings.checkForUpdatesAtStartup;
 
            // Lets pending messages, including CheckedChanged notifications raised by the
            // assignments above, be handled while firstShow is still true, before the flag is
            // cleared.
            Application.DoEvents();
            this.firstShow = false;
        }

        /// <summary>
        /// Empties the log viewer and resets its colour so that the next showing starts with a
        /// blank box instead of stale log text.
        /// </summary>
        private void FormSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            //clear log file content
            this.richTextBoxLogFile.Clear();
            this.richTextBoxLogFile.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Paints one tab header per call, centred and trimmed by character. The selected tab uses
        /// the third background/text colour pair and the others use the second pair. Colours come
        /// from appSettings on every draw, so a Refresh of the tab control is enough to apply new
        /// colours.
        /// </summary>
        private void tabControlSettings_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // The format, font and brushes serve this one draw and are released after it.
            using (StringFormat format = new StringFormat())
            using (System.Drawing.FontFamily family = new System.Drawing.FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif))
            using (Font font = new Font(family, 10, FontStyle.Bold))
            {
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.Character;
            // Compares against SelectedIndex at draw time. A tab change therefore repaints the
            // headers with the selected and unselected colours swapped.
            if (this.tabControlSettings.SelectedIndex == e.Index)
            {
                using (System.Drawing.SolidBrush back = new System.Drawing.SolidBrush(appSettings.ColorBackground3), fore = new System.Drawing.SolidBrush(appSettings.ColorText3))
                {
                e.Graphics.FillRectangle(back, e.Bounds);
                e.Graphics.DrawString(this.tabControlSettings.TabPages[e.Index].Text, font, fore, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), format);
                }
            }
            else
            {
                using (System.Drawing.SolidBrush back = new System.Drawing.SolidBrush(appSettings.ColorBackground2), fore = new System.Drawing.SolidBrush(appSettings.ColorText2))
                {
                e.Graphics.FillRectangle(back, e.Bounds);
                e.Graphics.DrawString(this.tabControlSettings.TabPages[e.Index].Text, font, fore, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), format);
                }
            }
            }
        }

        #region Change color from the parent form

        /// <summary>
        /// Handler for appSettings.colorsChanged. It repaints the tab headers through DrawItem and
        /// resets the six swatch buttons and both coloured save buttons to the current colours.
        /// </summary>
        private void changeColors()
        {
            this.tabControlSettings.Refresh();
            this.buttonBackground1.BackColor = appSettings.ColorBackground1;
            this.buttonText1.BackColor = appSettings.ColorText1;
            this.buttonBackground2.BackColor = appSettings.ColorBackground2;
            this.buttonText2.BackColor = appSettings.ColorText2;
            this.buttonBackground3.BackColor = appSettings.ColorBackground3;
            this.buttonText3.BackColor = appSettings.ColorText3;
            this.buttonSaveGeneralSettings.BackColor = appSettings.ColorBackground1;
            this.buttonSaveGeneralSettings.ForeColor = appSettings.ColorText1;
            this.buttonSaveLogFilesSettings.BackColor = appSettings.ColorBackground1;
            this.buttonSaveLogFilesSettings.ForeColor = appSettings.ColorText1;
        }
        #endregion

        /// <summary>
        /// Only enables or disables the refresh group. Unlike the demo branch of the constructor,
        /// it does not touch the refresh timers or write the configuration.
        /// </summary>
        public void changeDemoState(bool demo)
        {
            if (demo) this.groupBoxRefresh.Enabled = false;
            else this.groupBoxRefresh.Enabled = true;
        }
        #region Colors

        /// <summary>
        /// Same pattern for all six colour buttons: the dialog opens on the current colour. Only on
        /// OK is the new colour stored in appSettings, shown on the swatch and saveDesignSettings
        /// flagged. The colour reaches the configuration only when buttonSaveDesign_Click runs.
        /// </summary>
        private void buttonBackground1_Click(object sender, EventArgs e)
        {
            this.colorDialog1.Color = appSettings.ColorBackground1;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                appSettings.ColorBackground1 = this.colorDialog1.Color;
                this.buttonBackground1.BackColor = appSettings.ColorBackground1;
                appSettings.saveDesignSettings = true;
            }
        }
        private void buttonBackground2_Click(object sender, EventArgs e)
        {
            this.colorDialog1.Color = this.appSettings.ColorBackground2;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.appSettings.ColorBackground2 = this.colorDialog1.Color;
                this.buttonBackground2.BackColor = this.appSettings.ColorBackground2;
                this.appSettings.saveDesignSettings = true;
            }
        }
        private void buttonBackground3_Click(object sender, EventArgs e)
        {
            this.colorDialog1.Color = this.appSettings.ColorBackground3;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.appSettings.ColorBackground3 = this.colorDialog1.Color;
                this.buttonBackground3.BackColor = this.appSettings.ColorBackground3;
                this.appSettings.saveDesignSettings = true;
            }
        }
        private void buttonText1_Click(object sender, EventArgs e)
        {
            this.colorDialog1.Color = this.appSettings.ColorText1;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.appSettings.ColorText1 = this.colorDialog1.Color;
                this.buttonText1.BackColor = this.appSettings.ColorText1;
                this.appSettings.saveDesignSettings = true;
            }
        }
        private void buttonText2_Click(object sender, EventArgs e)
        {
            this.colorDialog1.Color = this.appSettings.ColorText2;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.appSettings.ColorText2 = this.colorDialog1.Color;
                this.buttonText2.BackColor = this.appSettings.ColorText2;
                this.appSettings.saveDesignSettings = true;
            }
        }
        private void buttonText3_Click(object sender, EventArgs e)
        {
            this.colorDialog1.Color = this.appSettings.ColorText3;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.appSettings.ColorText3 = this.colorDialog1.Color;
                this.buttonText3.BackColor = this.appSettings.ColorText3;
                this.appSettings.saveDesignSettings = true;
            }
        }
        /// <summary>
        /// Restores the same six colours that InitializeComponent gives the swatch buttons, and
        /// flags the design as changed. The swatch buttons themselves are not set here; in this
        /// class only changeColors and the individual colour handlers update them.
        /// </summary>
        private void buttonDefaultColors_Click(object sender, EventArgs e)
        {
            this.appSettings.ColorBackground1 = System.Drawing.Color.SteelBlue;
            this.appSettings.ColorBackground2 = System.Drawing.Color.Black;
            this.appSettings.ColorBackground3 = System.Drawing.Color.Crimson;
            this.appSettings.ColorText1 = System.Drawing.Color.White;
            this.appSettings.ColorText2 = System.Drawing.Color.White;
            this.appSettings.ColorText3 = System.Drawing.Color.White;
            this.appSettings.saveDesignSettings = true;
        }
        /// <summary>
        /// Writes whatever is in appSettings, which already holds colour choices made through the
        /// dialogs.
        /// </summary>
        private void buttonSaveDesign_Click(object sender, EventArgs e)
        {
            this.appSettings.writeConfigurationFile();
        }
        #endregion

        #region Log Files
        /// <summary>
        /// Mirrors the enable rules in FormSettings_Shown: the day field is usable only when
        /// logging is on and erasing is checked. Turning logging off also empties the viewer.
        /// LogFile itself is not changed until the log files save button is clicked.
        /// </summary>
        private void checkBoxUseLogFiles_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxUseLogFiles.Checked)
            {
                this.checkBoxEraseLogFiles.Enabled = true;
                this.buttonOpenLogFile.Enabled = true;
                this.buttonViewLogFile.Enabled = true;
                this.richTextBoxLogFile.Enabled = true;
                if (this.checkBoxEraseLogFiles.Checked)
                {
                    this.textBoxDays.Enabled = true;
                    this.labelDays.Enabled = true;
                }
                else
                {
                    this.textBoxDays.Enabled = false;
                    this.labelDays.Enabled = false;
                }
            }
            else
            {
                this.buttonOpenLogFile.Enabled = false;
                this.buttonViewLogFile.Enabled = false;
                this.checkBoxEraseLogFiles.Enabled = false;
                this.textBoxDays.Enabled = false;
                this.labelDays.Enabled = false;
                this.richTextBoxLogFile.Enabled = false;
                this.richTextBoxLogFile.BackColor = System.Drawing.Color.White;
                this.richTextBoxLogFile.Text = "";
            }
            this.appSettings.saveLogFilesSettings = true;
        }

        /// <summary>
        /// Enables the day count only while erasing is checked. The day text is kept either way,
        /// and buttonSaveLogFilesSettings_Click decides whether it is used.
        /// </summary>
        private void checkBoxEraseLogFiles_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxEraseLogFiles.Checked)
            {
                this.textBoxDays.Enabled = true;
                this.labelDays.Enabled = true;
            }
            else
            {
                this.textBoxDays.Enabled = false;
                this.labelDays.Enabled = false;
            }
            this.appSettings.saveLogFilesSettings = true;
        }

        /// <summary>
        /// Blanks the viewer and pumps messages so the empty box is painted, then pauses about 100
        /// ms so a reload is visibly distinct. After that it reads the whole current log file into
        /// the box. The primary colours mark a successful load; the second pair marks a missing
        /// file.
        /// </summary>
        private void buttonViewLogFile_Click(object sender, EventArgs e)
        {
            this.richTextBoxLogFile.BackColor = System.Drawing.Color.White;
            this.richTextBoxLogFile.Text = "";
            Application.DoEvents();
            Settings.safeToInterruptSleep(100); // wait a moment

            if (System.IO.File.Exists(LogFile.currentLogFilePath()))
            {
                this.richTextBoxLogFile.Text = System.IO.File.ReadAllText(LogFile.currentLogFilePath());
                this.richTextBoxLogFile.BackColor = this.appSettings.ColorBackground1;
                this.richTextBoxLogFile.ForeColor = this.appSettings.ColorText1;
            }
            else
            {
                this.richTextBoxLogFile.BackColor = this.appSettings.ColorBackground2;
                this.richTextBoxLogFile.ForeColor = this.appSettings.ColorText2;
                this.richTextBoxLogFile.Text = "File not found!";
            }
        }

        /// <summary>
        /// Hands the log file path to Process.Start so the system opens it with its associated
        /// program. A failure to start is written to the log with the context text instead of being
        /// raised. A missing file is reported in the viewer in the same way as
        /// buttonViewLogFile_Click.
        /// </summary>
        private void buttonOpenLogFile_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(LogFile.currentLogFilePath()))
            {
                var path = LogFile.currentLogFilePath();
                ProcessStartInfo Info = new ProcessStartInfo(path);
                
                Info.CreateNoWindow = false;
                try
                {
                    System.Diagnostics.Process.Start(Info);
                }
                catch (Exception ex)
                {
                    LogFile.writeLogFile(ex.Message, "Open current Log File");
                }
            }
            else
            {
                this.richTextBoxLogFile.BackColor = System.Drawing.Color.White;
                this.richTextBoxLogFile.Text = "";
                Application.DoEvents();
                Settings.safeToInterruptSleep(100); // wait a moment

                this.richTextBoxLogFile.BackColor = this.appSettings.ColorBackground2;
                this.richTextBoxLogFile.ForeColor = this.appSettings.ColorText2;
                this.richTextBoxLogFile.Text = "File not found!";
            }
        }

        /// <summary>
        /// Caps the day count at 100 by testing the text the key would produce. For example, "10"
        /// with the caret at the end plus "5" gives 105, so the field becomes "100" and the key is
        /// dropped. With a selection, the selected part is replaced first. For example, "45" with
        /// "4" selected plus "9" gives 95, which is allowed. Control keys such as backspace pass;
        /// every other character is rejected.
        /// </summary>
        private void textBoxDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar))
            {
                if (this.textBoxDays.SelectedText.Length == 0 && Convert.ToInt32(this.textBoxDays.Text.Insert(this.textBoxDays.SelectionStart, e.KeyChar.ToString())) > 100)
                {
                    this.textBoxDays.Text = "100";
                    e.Handled = true;
                }
                else if (this.textBoxDays.SelectedText.Length > 0 && Convert.ToInt32(this.textBoxDays.Text.Remove(this.textBoxDays.SelectionStart, this.textBoxDays.SelectionLength).Insert(this.textBoxDays.SelectionStart, e.KeyChar.ToString())) > 100)
                {
                    this.textBoxDays.Text = "100";
                    e.Handled = true;
                }
            }
            else if (Char.IsControl(e.KeyChar)) e.Handled = false;
            else e.Handled = true;

            // Runs for every key, including rejected ones, so any keypress in the field marks the
            // log settings as changed.
            this.appSettings.saveLogFilesSettings = true;
        }

        /// <summary>
        /// Copies the log tab into LogFile before writing. A non-zero erase age is stored only when
        /// logging is on, erasing is checked and the day field is non-empty. Otherwise the age is
        /// 0, which FormSettings_Shown reads back as erasing off.
        /// </summary>
        private void buttonSaveLogFilesSettings_Click(object sender, EventArgs e)
        {
            this.appSettings.saveLogFilesSettings = true;
            LogFile.useLogFiles = this.checkBoxUseLogFiles.Checked;
            if (LogFile.useLogFiles && this.checkBoxEraseLogFiles.Checked && this.textBoxDays.Text.Trim().Length > 0) LogFile.eraseLogFilesOlder = Convert.ToInt32(this.textBoxDays.Text);
            else LogFile.eraseLogFilesOlder = 0;
            this.appSettings.writeConfigurationFile();
        }
        #endregion

        #region General Settings
        /// <summary>
        /// Caps the refresh number by the unit chosen in the matching combo box: 60 for minutes, 24
        /// for hours and 7 for days. With no unit the cap is 0. For example, with hours chosen, "3"
        /// plus "0" would make 30, so the field becomes "24". With no unit, typing "3" turns the
        /// field into "0".
        /// </summary>
        private void textBoxRefresh_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.appSettings.saveGeneralSettings = true;
            TextBox tb = (TextBox)sender;
            ComboBox cb = new ComboBox();
            if (sender == this.textBoxRefreshSitesList) cb = this.comboBoxRefreshSitesList;
            else if (sender == this.textBoxRefreshSitesMessages) cb = this.comboBoxRefreshSitesMessages;
            int maxValue = 0;
            switch (Settings.refresh.getRefreshEveryItem(cb.Text))
            {
                case Settings.refresh.RefreshEvery.minutes:
                    maxValue = 60;
                    break;
                case Settings.refresh.RefreshEvery.hours:
                    maxValue = 24;
                    break;
                case Settings.refresh.RefreshEvery.days:
                    maxValue = 7;
                    break;
                default:
                    maxValue = 0;
                    break;
            }
            
            if (Char.IsNumber(e.KeyChar))
            {
                if (tb.SelectedText.Length == 0 && Convert.ToInt32(tb.Text.Insert(tb.SelectionStart, e.KeyChar.ToString())) > maxValue)
                {
                    tb.Text = maxValue.ToString();
                    e.Handled = true;
                }
                else if (tb.SelectedText.Length > 0 && Convert.ToInt32(tb.Text.Remove(tb.SelectionStart, tb.SelectionLength).Insert(tb.SelectionStart, e.KeyChar.ToString())) > maxValue)
                {
                    tb.Text = maxValue.ToString();
                    e.Handled = true;
                }
            }
            else if (Char.IsControl(e.KeyChar)) e.Handled = false;
            else e.Handled = true;
        }

        /// <summary>
        /// Same digit filter as the day field, capping the watched keyword position at 100. For
        /// example, "12" with the caret at the end plus "5" gives 125, so the field becomes "100".
        /// </summary>
        private void textBoxMaxPosition_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.appSettings.saveGeneralSettings = true;
            if (Char.IsNumber(e.KeyChar))
            {
                if (this.textBoxMaxPosition.SelectedText.Length == 0 && Convert.ToInt32(this.textBoxMaxPosition.Text.Insert(this.textBoxMaxPosition.SelectionStart, e.KeyChar.ToString())) > 100)
                {
                    this.textBoxMaxPosition.Text = "100";
                    e.Handled = true;
                }
                else if (this.textBoxMaxPosition.SelectedText.Length > 0 && Convert.ToInt32(this.textBoxMaxPosition.Text.Remove(this.textBoxMaxPosition.SelectionStart, this.textBoxMaxPosition.SelectionLength).Insert(this.textBoxMaxPosition.SelectionStart, e.KeyChar.ToString())) > 100)
                {
                    this.textBoxMaxPosition.Text = "100";
                    e.Handled = true;
                }
            }
            else if (Char.IsControl(e.KeyChar)) e.Handled = false;
            else e.Handled = true;
        }

        /// <summary>
        /// Caps both request fields at 300 seconds, testing the text the key would produce as a
        /// double. Only the wait field accepts a decimal point. The timeout field takes digits
        /// only, matching the integer conversion in buttonSaveGeneralSettings_Click.
        /// </summary>
        private void textBoxRequests_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.appSettings.saveGeneralSettings = true;
            TextBox tb = (TextBox)sender;
            
            //check if valid decimal number
            if (Char.IsNumber(e.KeyChar))
            {
                if (tb.SelectedText.Length == 0 && Convert.ToDouble(tb.Text.Insert(tb.SelectionStart, e.KeyChar.ToString())) > 300)
                {
                    tb.Text = "300";
                    e.Handled = true;
                }
                else if (tb.SelectedText.Length > 0 && Convert.ToDouble(tb.Text.Remove(tb.SelectionStart, tb.SelectionLength).Insert(tb.SelectionStart, e.KeyChar.ToString())) > 300)
                {
                    tb.Text = "300";
                    e.Handled = true;
                }
            }
            // A second decimal point is refused: the text would no longer be a number.
            else if (e.KeyChar == '.' && sender == this.textBoxWaitBetweenRequests && !tb.Text.Remove(tb.SelectionStart, tb.SelectionLength).Contains(".")) e.Handled = false;
            else if (Char.IsControl(e.KeyChar)) e.Handled = false;
            else e.Handled = true;
        }
        
        /// <summary>
        /// Shared by the five search-engine boxes. Changes made while FormSettings_Shown is loading
        /// the controls are ignored; only later clicks flag the general settings.
        /// </summary>
        private void checkBoxGeneral_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.firstShow) this.appSettings.saveGeneralSettings = true;
        }
        
        /// <summary>
        /// Unlike the other general fields, a new unit is written into the refresh object
        /// immediately, before any save. If the current number exceeds the new unit's cap, the
        /// number is lowered. For example, 45 minutes switched to hours becomes 24. Nothing happens
        /// when the combo text parses to the unit already stored, as it does when
        /// FormSettings_Shown sets the combo from that same value.
        /// </summary>
        private void comboBoxRefresh_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.refresh refresh = null;
            ComboBox cb = (ComboBox)sender;
            TextBox tb = null;
            
            if (sender == this.comboBoxRefreshSitesList)
            {
                refresh = this.appSettings.refreshSitesList;
                tb = this.textBoxRefreshSitesList;
            }
            else if (sender == this.comboBoxRefreshSitesMessages)
            {
                refresh = this.appSettings.refreshSitesMessages;
                tb = this.textBoxRefreshSitesMessages;
            }
            
            if (refresh != null && refresh.refreshEvery != Settings.refresh.getRefreshEveryItem(cb.Text))
            {
                this.appSettings.saveGeneralSettings = true;
                refresh.refreshEvery = Settings.refresh.getRefreshEveryItem(cb.Text);
                int maxValue = 0;
                switch (refresh.refreshEvery)
                {
                    case Settings.refresh.RefreshEvery.minutes:
                        maxValue = 60;
                        break;
                    case Settings.refresh.RefreshEvery.hours:
                        maxValue = 24;
                        break;
                    case Settings.refresh.RefreshEvery.days:
                        maxValue = 7;
                        break;
                    default:
                        maxValue = 0;
                        break;
                }
                if (tb.Text != "") if (maxValue < Convert.ToInt32(tb.Text)) tb.Text = maxValue.ToString();
            }
        }

        /// <summary>
        /// Pushes one refresh object into its checkbox, number field and unit combo; any of the
        /// three may be null. A rate of 0 shows an unchecked box with empty, disabled fields. Any
        /// other rate shows the number and the unit name. The unit name is refreshEvery.ToString(),
        /// which must equal one of the combo items to select it.
        /// </summary>
        private void setRefreshControlsFromInfo(Settings.refresh refresh, CheckBox chb, TextBox tb, ComboBox cob)
        {   
            // Setting chb.Checked raises that checkbox's CheckedChanged handler, which also
            // enables or disables the same fields and flags the general settings.
            if (refresh.refreshRate == 0 && chb != null)
            {
                chb.Checked = false;
                if (tb != null)
                {
                    tb.Text = "";
                    tb.Enabled = false;
                }
                if (cob != null)
                {
                    cob.Text = "";
                    cob.Enabled = false;
                }
                refresh.refreshRate = 0;
            }
            else
            {
                if (chb != null) chb.Checked = true;
                if (tb != null)
                {
                    tb.Text = refresh.refreshRate.ToString();
                    tb.Enabled = true;
                }
                if (cob != null)
                {
                    cob.Text = refresh.refreshEvery.ToString();
                    cob.Enabled = true;
                }
            }
        }

        private void setRefreshInfoFromControls(Settings.refresh refresh, CheckBox chb, TextBox tb, ComboBox cob)
        {
            // A null control counts as satisfied. An unchecked box, empty unit or empty number
            // switches the refresh off with the unit none and rate 0.
            if ((chb == null || chb.Checked) && (cob == null || cob.Text != "") && (tb == null || tb.Text.Length != 0))
            {
                // For example, a checked box with "15" and "minutes" stores rate 15 and the unit
                // parsed from "minutes".
                refresh.refreshRate = Convert.ToInt32(tb.Text);
                refresh.refreshEvery = Settings.refresh.getRefreshEveryItem(cob.Text);
            }
            else
            {
                refresh.refreshEvery = Settings.refresh.RefreshEvery.none;
                refresh.refreshRate = 0;
            }
            // Called on both branches, so the refresh timer always follows the values just stored,
            // including the off case with rate 0.
            refresh.setTimer();
        }

        /// <summary>
        /// Site info refresh depends on site list refresh. Turning the list refresh off therefore
        /// also unchecks and disables the info option, matching the rule applied in
        /// FormSettings_Shown.
        /// </summary>
        private void checkBoxRefreshSitesList_CheckedChanged(object sender, EventArgs e)
        {
            this.appSettings.saveGeneralSettings = true;

            if (this.checkBoxRefreshSitesList.Checked)
            {
                this.checkBoxRefreshSitesInfo.Enabled = true;
                this.textBoxRefreshSitesList.Enabled = true;
                this.comboBoxRefreshSitesList.Enabled = true;
            }
            else
            {
                this.checkBoxRefreshSitesInfo.Enabled = false;
                this.checkBoxRefreshSitesInfo.Checked = false;
                this.textBoxRefreshSitesList.Enabled = false;
                this.comboBoxRefreshSitesList.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the message refresh number and unit only while the box is checked. The stored
        /// values are applied only when general settings are saved.
        /// </summary>
        private void checkBoxRefreshSitesMessages_CheckedChanged(object sender, EventArgs e)
        {
            this.appSettings.saveGeneralSettings = true;

            if (this.checkBoxRefreshSitesMessages.Checked)
            {
                this.textBoxRefreshSitesMessages.Enabled = true;
                this.comboBoxRefreshSitesMessages.Enabled = true;
            }
            else
            {
                this.textBoxRefreshSitesMessages.Enabled = false;
                this.comboBoxRefreshSitesMessages.Enabled = false;
            }
        }

        private void checkBoxRefreshSitesInfo_CheckedChanged(object sender, EventArgs e)
        {
            this.appSettings.saveGeneralSettings = true;
        }

        /// <summary>
        /// Shared by all three proxy buttons. The host:port field is editable only when the manual
        /// proxy option is selected.
        /// </summary>
        private void radioButtonProxy_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonProxyIE.Checked || this.radioButtonProxyNone.Checked) this.textBoxProxyCustom.Enabled = false; 
            else this.textBoxProxyCustom.Enabled = true;
        }

        /// <summary>
        /// Copies the whole general tab into appSettings and then writes it. Order matters: the
        /// refresh objects and their timers are updated first. The proxy fields must be stored
        /// before setProxy, which takes no arguments. A field that fails to parse falls back to a
        /// fixed value instead of aborting the save.
        /// </summary>
        private void buttonSaveGeneralSettings_Click(object sender, EventArgs e)
        {
            this.appSettings.saveGeneralSettings = true;
            setRefreshInfoFromControls(this.appSettings.refreshSitesList, this.checkBoxRefreshSitesList, this.textBoxRefreshSitesList, this.comboBoxRefreshSitesList);
            this.appSettings.refreshSitesInfo = this.checkBoxRefreshSitesInfo.Checked;
            setRefreshInfoFromControls(this.appSettings.refreshSitesMessages, this.checkBoxRefreshSitesMessages, this.textBoxRefreshSitesMessages, this.comboBoxRefreshSitesMessages);
            try
            {
                // Seconds to milliseconds, so "1.5" becomes 1500. Text that cannot be converted,
                // such as an empty field, sets 100 ms.
                this.appSettings.sleepBetweenRequests = (int)(Convert.ToDouble(this.textBoxWaitBetweenRequests.Text) * 1000);
            }
            catch
            {
                this.appSettings.sleepBetweenRequests = 100;
            }
            try
            {
                // Whole seconds only, so "30" becomes 30000. Unparsable text sets 30000.
                this.appSettings.timeout = Convert.ToInt32(this.textBoxRequestTimeout.Text) * 1000;
            }
            catch
            {
                this.appSettings.timeout = 30000;
            }
            
            this.appSettings.useIEProxy = this.radioButtonProxyIE.Checked;
            try
            {
                this.appSettings.useManualProxy = this.radioButtonProxyManual.Checked;
                // The text is split at ':'. For example, "host:8080" gives host "host" and port
                // "8080". Without a colon, reading the second part throws and the manual proxy is
                // switched off. The host may already have been replaced by then, while the port
                // keeps its old value.
                this.appSettings.proxayHost = this.textBoxProxyCustom.Text.Split(':')[0].Trim();
                this.appSettings.proxyPort = this.textBoxProxyCustom.Text.Split(':')[1].Trim();
            }
            catch
            {
                this.appSettings.useManualProxy = false;
            }
            this.appSettings.setProxy();
            
            try
            {
                // Unparsable text, including an empty field, stores 100, the same value the
                // keypress filter uses as its cap.
                this.appSettings.maxWatchedKeywordPosition = Convert.ToInt32(this.textBoxMaxPosition.Text);
            }
            catch
            {
                this.appSettings.maxWatchedKeywordPosition = 100;
            }
            this.appSettings.defaultSearchEngineGoogle = this.checkBoxGoogle.Checked;
            this.appSettings.defaultSearchEngineYahoo = this.checkBoxYahoo.Checked;
            this.appSettings.defaultSearchEngineBing = this.checkBoxBing.Checked;
            this.appSettings.defaultSearchEngineAsk = this.checkBoxAsk.Checked;
            this.appSettings.defaultSearchEngineAOL = this.checkBoxAOL.Checked;
            this.appSettings.checkForUpdatesAtStartup = this.checkBoxUpdates.Checked;

            this.appSettings.writeConfigurationFile();
        }

        #endregion

        #endregion

        /// <summary>
        /// Escape closes the form without saving. Unsaved edits are discarded except unit changes
        /// already written by comboBoxRefresh_SelectedIndexChanged and colour choices already
        /// stored by the colour handlers.
        /// </summary>
        private void FormSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.Close();
        }

    }
}
