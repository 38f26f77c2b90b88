namespace WebM
{
    partial class FormStatusSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStatusSettings));
            this.splitContainerStatusSettings = new System.Windows.Forms.SplitContainer();
            this.toolStripStatusSettings = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSaveStatusSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelSite = new System.Windows.Forms.ToolStripLabel();
            this.groupBoxSiteStatusHistory = new System.Windows.Forms.GroupBox();
            this.labelDays = new System.Windows.Forms.Label();
            this.checkBoxKeepStatusHistory = new System.Windows.Forms.CheckBox();
            this.checkBoxEraseStatusHistory = new System.Windows.Forms.CheckBox();
            this.textBoxDays = new System.Windows.Forms.TextBox();
            this.groupBoxSiteContentVerification = new System.Windows.Forms.GroupBox();
            this.splitContainerContentVerification = new System.Windows.Forms.SplitContainer();
            this.textBoxContentVerification = new System.Windows.Forms.TextBox();
            this.splitContainerSiteSource = new System.Windows.Forms.SplitContainer();
            this.textBoxSiteSourceTitle = new System.Windows.Forms.TextBox();
            this.textBoxSiteSource = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxUseContentVerification = new System.Windows.Forms.CheckBox();
            this.toolStripSite = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSite = new System.Windows.Forms.ToolStripButton();
            this.groupBoxRefreshSiteStatus = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxRefreshEvery = new System.Windows.Forms.ComboBox();
            this.textBoxRefreshEvery = new System.Windows.Forms.TextBox();
            this.checkBoxRefreshSiteEvery = new System.Windows.Forms.CheckBox();
            this.cmsRTB = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStatusSettings)).BeginInit();
            this.splitContainerStatusSettings.Panel1.SuspendLayout();
            this.splitContainerStatusSettings.Panel2.SuspendLayout();
            this.splitContainerStatusSettings.SuspendLayout();
            this.toolStripStatusSettings.SuspendLayout();
            this.groupBoxSiteStatusHistory.SuspendLayout();
            this.groupBoxSiteContentVerification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerContentVerification)).BeginInit();
            this.splitContainerContentVerification.Panel1.SuspendLayout();
            this.splitContainerContentVerification.Panel2.SuspendLayout();
            this.splitContainerContentVerification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSiteSource)).BeginInit();
            this.splitContainerSiteSource.Panel1.SuspendLayout();
            this.splitContainerSiteSource.Panel2.SuspendLayout();
            this.splitContainerSiteSource.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.toolStripSite.SuspendLayout();
            this.groupBoxRefreshSiteStatus.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.cmsRTB.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerStatusSettings
            // 
            this.splitContainerStatusSettings.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerStatusSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerStatusSettings.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerStatusSettings.IsSplitterFixed = true;
            this.splitContainerStatusSettings.Location = new System.Drawing.Point(0, 0);
            this.splitContainerStatusSettings.Name = "splitContainerStatusSettings";
            this.splitContainerStatusSettings.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerStatusSettings.Panel1
            // 
            this.splitContainerStatusSettings.Panel1.Controls.Add(this.toolStripStatusSettings);
            // 
            // splitContainerStatusSettings.Panel2
            // 
            this.splitContainerStatusSettings.Panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainerStatusSettings.Panel2.Controls.Add(this.groupBoxSiteStatusHistory);
            this.splitContainerStatusSettings.Panel2.Controls.Add(this.groupBoxSiteContentVerification);
            this.splitContainerStatusSettings.Panel2.Controls.Add(this.groupBoxRefreshSiteStatus);
            this.splitContainerStatusSettings.Size = new System.Drawing.Size(354, 333);
            this.splitContainerStatusSettings.SplitterDistance = 25;
            this.splitContainerStatusSettings.SplitterWidth = 1;
            this.splitContainerStatusSettings.TabIndex = 6;
            // 
            // toolStripStatusSettings
            // 
            this.toolStripStatusSettings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStripStatusSettings.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripStatusSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSaveStatusSettings,
            this.toolStripLabelSite});
            this.toolStripStatusSettings.Location = new System.Drawing.Point(0, 0);
            this.toolStripStatusSettings.Name = "toolStripStatusSettings";
            this.toolStripStatusSettings.Size = new System.Drawing.Size(354, 25);
            this.toolStripStatusSettings.TabIndex = 0;
            this.toolStripStatusSettings.Text = "toolStrip1";
            // 
            // toolStripButtonSaveStatusSettings
            // 
            this.toolStripButtonSaveStatusSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonSaveStatusSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveStatusSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveStatusSettings.Image")));
            this.toolStripButtonSaveStatusSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveStatusSettings.Name = "toolStripButtonSaveStatusSettings";
            this.toolStripButtonSaveStatusSettings.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSaveStatusSettings.Text = "&Save";
            this.toolStripButtonSaveStatusSettings.Click += new System.EventHandler(this.toolStripButtonSaveStatusSettings_Click);
            // 
            // toolStripLabelSite
            // 
            this.toolStripLabelSite.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabelSite.Name = "toolStripLabelSite";
            this.toolStripLabelSite.Size = new System.Drawing.Size(0, 22);
            // 
            // groupBoxSiteStatusHistory
            // 
            this.groupBoxSiteStatusHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSiteStatusHistory.Controls.Add(this.labelDays);
            this.groupBoxSiteStatusHistory.Controls.Add(this.checkBoxKeepStatusHistory);
            this.groupBoxSiteStatusHistory.Controls.Add(this.checkBoxEraseStatusHistory);
            this.groupBoxSiteStatusHistory.Controls.Add(this.textBoxDays);
            this.groupBoxSiteStatusHistory.Location = new System.Drawing.Point(8, 243);
            this.groupBoxSiteStatusHistory.Name = "groupBoxSiteStatusHistory";
            this.groupBoxSiteStatusHistory.Size = new System.Drawing.Size(339, 66);
            this.groupBoxSiteStatusHistory.TabIndex = 13;
            this.groupBoxSiteStatusHistory.TabStop = false;
            this.groupBoxSiteStatusHistory.Text = "Site Status History";
            // 
            // labelDays
            // 
            this.labelDays.AutoSize = true;
            this.labelDays.Location = new System.Drawing.Point(295, 43);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(29, 13);
            this.labelDays.TabIndex = 11;
            this.labelDays.Text = "days";
            // 
            // checkBoxKeepStatusHistory
            // 
            this.checkBoxKeepStatusHistory.AutoSize = true;
            this.checkBoxKeepStatusHistory.Location = new System.Drawing.Point(6, 19);
            this.checkBoxKeepStatusHistory.Name = "checkBoxKeepStatusHistory";
            this.checkBoxKeepStatusHistory.Size = new System.Drawing.Size(119, 17);
            this.checkBoxKeepStatusHistory.TabIndex = 8;
            this.checkBoxKeepStatusHistory.Text = "Keep Status History";
            this.checkBoxKeepStatusHistory.UseVisualStyleBackColor = true;
            // 
            // checkBoxEraseStatusHistory
            // 
            this.checkBoxEraseStatusHistory.AutoSize = true;
            this.checkBoxEraseStatusHistory.Location = new System.Drawing.Point(6, 42);
            this.checkBoxEraseStatusHistory.Name = "checkBoxEraseStatusHistory";
            this.checkBoxEraseStatusHistory.Size = new System.Drawing.Size(171, 17);
            this.checkBoxEraseStatusHistory.TabIndex = 9;
            this.checkBoxEraseStatusHistory.Text = "Erase Status History older then";
            this.checkBoxEraseStatusHistory.UseVisualStyleBackColor = true;
            this.checkBoxEraseStatusHistory.CheckedChanged += new System.EventHandler(this.checkBoxEraseStatusHistory_CheckedChanged);
            // 
            // textBoxDays
            // 
            this.textBoxDays.Location = new System.Drawing.Point(183, 40);
            this.textBoxDays.Name = "textBoxDays";
            this.textBoxDays.Size = new System.Drawing.Size(106, 20);
            this.textBoxDays.TabIndex = 10;
            this.textBoxDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
            // 
            // groupBoxSiteContentVerification
            // 
            this.groupBoxSiteContentVerification.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSiteContentVerification.Controls.Add(this.splitContainerContentVerification);
            this.groupBoxSiteContentVerification.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxSiteContentVerification.Location = new System.Drawing.Point(8, 63);
            this.groupBoxSiteContentVerification.Name = "groupBoxSiteContentVerification";
            this.groupBoxSiteContentVerification.Size = new System.Drawing.Size(339, 174);
            this.groupBoxSiteContentVerification.TabIndex = 12;
            this.groupBoxSiteContentVerification.TabStop = false;
            this.groupBoxSiteContentVerification.Text = "Site Content Verification";
            // 
            // splitContainerContentVerification
            // 
            this.splitContainerContentVerification.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerContentVerification.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitContainerContentVerification.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerContentVerification.Location = new System.Drawing.Point(8, 51);
            this.splitContainerContentVerification.Name = "splitContainerContentVerification";
            // 
            // splitContainerContentVerification.Panel1
            // 
            this.splitContainerContentVerification.Panel1.Controls.Add(this.textBoxContentVerification);
            // 
            // splitContainerContentVerification.Panel2
            // 
            this.splitContainerContentVerification.Panel2.Controls.Add(this.splitContainerSiteSource);
            this.splitContainerContentVerification.Panel2Collapsed = true;
            this.splitContainerContentVerification.Size = new System.Drawing.Size(322, 117);
            this.splitContainerContentVerification.SplitterDistance = 160;
            this.splitContainerContentVerification.TabIndex = 6;
            // 
            // textBoxContentVerification
            // 
            this.textBoxContentVerification.AllowDrop = true;
            this.textBoxContentVerification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxContentVerification.Location = new System.Drawing.Point(0, 0);
            this.textBoxContentVerification.MaxLength = 0;
            this.textBoxContentVerification.Multiline = true;
            this.textBoxContentVerification.Name = "textBoxContentVerification";
            this.textBoxContentVerification.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxContentVerification.Size = new System.Drawing.Size(318, 113);
            this.textBoxContentVerification.TabIndex = 1;
            this.textBoxContentVerification.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxContentVerification_DragDrop);
            this.textBoxContentVerification.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxContentVerification_DragEnter);
            // 
            // splitContainerSiteSource
            // 
            this.splitContainerSiteSource.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerSiteSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSiteSource.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerSiteSource.IsSplitterFixed = true;
            this.splitContainerSiteSource.Location = new System.Drawing.Point(0, 0);
            this.splitContainerSiteSource.Name = "splitContainerSiteSource";
            this.splitContainerSiteSource.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerSiteSource.Panel1
            // 
            this.splitContainerSiteSource.Panel1.Controls.Add(this.textBoxSiteSourceTitle);
            // 
            // splitContainerSiteSource.Panel2
            // 
            this.splitContainerSiteSource.Panel2.Controls.Add(this.textBoxSiteSource);
            this.splitContainerSiteSource.Size = new System.Drawing.Size(92, 96);
            this.splitContainerSiteSource.SplitterDistance = 25;
            this.splitContainerSiteSource.SplitterWidth = 1;
            this.splitContainerSiteSource.TabIndex = 6;
            // 
            // textBoxSiteSourceTitle
            // 
            this.textBoxSiteSourceTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxSiteSourceTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSiteSourceTitle.Location = new System.Drawing.Point(0, 0);
            this.textBoxSiteSourceTitle.Name = "textBoxSiteSourceTitle";
            this.textBoxSiteSourceTitle.ReadOnly = true;
            this.textBoxSiteSourceTitle.Size = new System.Drawing.Size(92, 20);
            this.textBoxSiteSourceTitle.TabIndex = 0;
            this.textBoxSiteSourceTitle.Text = "Site Source:";
            // 
            // textBoxSiteSource
            // 
            this.textBoxSiteSource.AllowDrop = true;
            this.textBoxSiteSource.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxSiteSource.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxSiteSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxSiteSource.HideSelection = false;
            this.textBoxSiteSource.Location = new System.Drawing.Point(0, 0);
            this.textBoxSiteSource.Multiline = true;
            this.textBoxSiteSource.Name = "textBoxSiteSource";
            this.textBoxSiteSource.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxSiteSource.Size = new System.Drawing.Size(92, 70);
            this.textBoxSiteSource.TabIndex = 1;
            this.textBoxSiteSource.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBoxSiteSource_KeyPress);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel3.Controls.Add(this.checkBoxUseContentVerification, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.toolStripSite, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(8, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(322, 29);
            this.tableLayoutPanel3.TabIndex = 6;
            // 
            // checkBoxUseContentVerification
            // 
            this.checkBoxUseContentVerification.AutoSize = true;
            this.checkBoxUseContentVerification.Location = new System.Drawing.Point(5, 5);
            this.checkBoxUseContentVerification.Name = "checkBoxUseContentVerification";
            this.checkBoxUseContentVerification.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.checkBoxUseContentVerification.Size = new System.Drawing.Size(140, 19);
            this.checkBoxUseContentVerification.TabIndex = 0;
            this.checkBoxUseContentVerification.Text = "Use Content Verification";
            this.checkBoxUseContentVerification.UseVisualStyleBackColor = true;
            this.checkBoxUseContentVerification.CheckedChanged += new System.EventHandler(this.checkBoxUseContentVerification_CheckedChanged);
            // 
            // toolStripSite
            // 
            this.toolStripSite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripSite.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSite.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSite});
            this.toolStripSite.Location = new System.Drawing.Point(266, 2);
            this.toolStripSite.Name = "toolStripSite";
            this.toolStripSite.Size = new System.Drawing.Size(54, 25);
            this.toolStripSite.TabIndex = 1;
            this.toolStripSite.Text = "toolStrip1";
            // 
            // toolStripButtonSite
            // 
            this.toolStripButtonSite.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonSite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSite.Image = global::WebM.Properties.Resources.verified;
            this.toolStripButtonSite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSite.Name = "toolStripButtonSite";
            this.toolStripButtonSite.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSite.ToolTipText = "See Site Source";
            this.toolStripButtonSite.Click += new System.EventHandler(this.toolStripButtonSite_Click);
            // 
            // groupBoxRefreshSiteStatus
            // 
            this.groupBoxRefreshSiteStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxRefreshSiteStatus.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxRefreshSiteStatus.Controls.Add(this.checkBoxRefreshSiteEvery);
            this.groupBoxRefreshSiteStatus.Location = new System.Drawing.Point(8, 3);
            this.groupBoxRefreshSiteStatus.Name = "groupBoxRefreshSiteStatus";
            this.groupBoxRefreshSiteStatus.Size = new System.Drawing.Size(339, 54);
            this.groupBoxRefreshSiteStatus.TabIndex = 11;
            this.groupBoxRefreshSiteStatus.TabStop = false;
            this.groupBoxRefreshSiteStatus.Text = "Refresh Site Status";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.comboBoxRefreshEvery, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.textBoxRefreshEvery, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(126, 19);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(208, 29);
            this.tableLayoutPanel4.TabIndex = 7;
            // 
            // comboBoxRefreshEvery
            // 
            this.comboBoxRefreshEvery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxRefreshEvery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRefreshEvery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxRefreshEvery.FormattingEnabled = true;
            this.comboBoxRefreshEvery.Items.AddRange(new object[] {
            "minutes",
            "hours",
            "days"});
            this.comboBoxRefreshEvery.Location = new System.Drawing.Point(107, 3);
            this.comboBoxRefreshEvery.Name = "comboBoxRefreshEvery";
            this.comboBoxRefreshEvery.Size = new System.Drawing.Size(98, 21);
            this.comboBoxRefreshEvery.TabIndex = 8;
            this.comboBoxRefreshEvery.SelectedIndexChanged += new System.EventHandler(this.comboBoxRefreshEvery_TabIndexChanged);
            // 
            // textBoxRefreshEvery
            // 
            this.textBoxRefreshEvery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxRefreshEvery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRefreshEvery.Location = new System.Drawing.Point(3, 3);
            this.textBoxRefreshEvery.Name = "textBoxRefreshEvery";
            this.textBoxRefreshEvery.Size = new System.Drawing.Size(98, 20);
            this.textBoxRefreshEvery.TabIndex = 7;
            this.textBoxRefreshEvery.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRefreshEvery_KeyPress);
            // 
            // checkBoxRefreshSiteEvery
            // 
            this.checkBoxRefreshSiteEvery.AutoSize = true;
            this.checkBoxRefreshSiteEvery.Location = new System.Drawing.Point(6, 20);
            this.checkBoxRefreshSiteEvery.Name = "checkBoxRefreshSiteEvery";
            this.checkBoxRefreshSiteEvery.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.checkBoxRefreshSiteEvery.Size = new System.Drawing.Size(114, 24);
            this.checkBoxRefreshSiteEvery.TabIndex = 0;
            this.checkBoxRefreshSiteEvery.Text = "Refresh Site Every";
            this.checkBoxRefreshSiteEvery.UseVisualStyleBackColor = true;
            this.checkBoxRefreshSiteEvery.CheckedChanged += new System.EventHandler(this.checkBoxRefreshSiteEvery_CheckedChanged);
            // 
            // cmsRTB
            // 
            this.cmsRTB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.selectAllToolStripMenuItem});
            this.cmsRTB.Name = "cmsRTB";
            this.cmsRTB.Size = new System.Drawing.Size(123, 48);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // FormStatusSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 333);
            this.Controls.Add(this.splitContainerStatusSettings);
            this.Name = "FormStatusSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Site Monitoring Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStatusSettings_FormClosing);
            this.Shown += new System.EventHandler(this.FormStatusSettings_Shown);
            this.splitContainerStatusSettings.Panel1.ResumeLayout(false);
            this.splitContainerStatusSettings.Panel1.PerformLayout();
            this.splitContainerStatusSettings.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStatusSettings)).EndInit();
            this.splitContainerStatusSettings.ResumeLayout(false);
            this.toolStripStatusSettings.ResumeLayout(false);
            this.toolStripStatusSettings.PerformLayout();
            this.groupBoxSiteStatusHistory.ResumeLayout(false);
            this.groupBoxSiteStatusHistory.PerformLayout();
            this.groupBoxSiteContentVerification.ResumeLayout(false);
            this.splitContainerContentVerification.Panel1.ResumeLayout(false);
            this.splitContainerContentVerification.Panel1.PerformLayout();
            this.splitContainerContentVerification.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerContentVerification)).EndInit();
            this.splitContainerContentVerification.ResumeLayout(false);
            this.splitContainerSiteSource.Panel1.ResumeLayout(false);
            this.splitContainerSiteSource.Panel1.PerformLayout();
            this.splitContainerSiteSource.Panel2.ResumeLayout(false);
            this.splitContainerSiteSource.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSiteSource)).EndInit();
            this.splitContainerSiteSource.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.toolStripSite.ResumeLayout(false);
            this.toolStripSite.PerformLayout();
            this.groupBoxRefreshSiteStatus.ResumeLayout(false);
            this.groupBoxRefreshSiteStatus.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.cmsRTB.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainerStatusSettings;
        private System.Windows.Forms.ToolStrip toolStripStatusSettings;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveStatusSettings;
        private System.Windows.Forms.TextBox textBoxContentVerification;
        private System.Windows.Forms.CheckBox checkBoxUseContentVerification;
        private System.Windows.Forms.SplitContainer splitContainerContentVerification;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ToolStrip toolStripSite;
        private System.Windows.Forms.ToolStripButton toolStripButtonSite;
        private System.Windows.Forms.ToolStripLabel toolStripLabelSite;
        private System.Windows.Forms.SplitContainer splitContainerSiteSource;
        private System.Windows.Forms.TextBox textBoxSiteSourceTitle;
        private System.Windows.Forms.ComboBox comboBoxRefreshEvery;
        private System.Windows.Forms.TextBox textBoxRefreshEvery;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.CheckBox checkBoxRefreshSiteEvery;
        private System.Windows.Forms.ContextMenuStrip cmsRTB;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.TextBox textBoxDays;
        private System.Windows.Forms.CheckBox checkBoxEraseStatusHistory;
        private System.Windows.Forms.CheckBox checkBoxKeepStatusHistory;
        private System.Windows.Forms.GroupBox groupBoxSiteContentVerification;
        private System.Windows.Forms.GroupBox groupBoxRefreshSiteStatus;
        private System.Windows.Forms.GroupBox groupBoxSiteStatusHistory;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.TextBox textBoxSiteSource;

    }
}
