using System;
using System.Web;
using System.Drawing;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using System.Net.Security;
using System.Collections.Generic;
using Google.GData.WebmasterTools;
using GlacialComponents.Controls.GLVCommon;
using GlacialComponents.Controls.GlacialListView;

namespace WebM
{
	/// <summary>
	/// Form
	/// </summary>
	public partial class FormWebM : Form
	{
		#region InitializeComponent

		/// <summary>
		/// Designer property
		/// </summary>
		void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormWebM ) );
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn1 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn2 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn3 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn4 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn5 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn6 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn7 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn8 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn9 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			GlacialComponents.Controls.GlacialListView.GLVColumn glvColumn10 = new GlacialComponents.Controls.GlacialListView.GLVColumn();
			this.buttonGetAllLinksFromScan.BackColor = System.Drawing.Color.SteelBlue;
			this.buttonGetAllLinksFromScan.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.buttonGetAllLinksFromScan.ForeColor = System.Drawing.Color.White;
			this.buttonGetAllLinksFromScan.Location = new System.Drawing.Point( 9, 44 );
			this.buttonGetAllLinksFromScan.Name = "buttonGetAllLinksFromScan";
			this.buttonGetAllLinksFromScan.Size = new System.Drawing.Size( 162, 24 );
			this.buttonGetAllLinksFromScan.TabIndex = 23;
			this.buttonGetAllLinksFromScan.Text = "Get All Links";
			this.buttonGetAllLinksFromScan.UseVisualStyleBackColor = false;
			this.buttonGetAllLinksFromScan.Click += new System.EventHandler( this.buttonGetAllLinksFromScan_Click );
			// 
			// buttonGetSelectedLinksFromScan
			// 
			this.buttonGetSelectedLinksFromScan.BackColor = System.Drawing.Color.SteelBlue;
			this.buttonGetSelectedLinksFromScan.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.buttonGetSelectedLinksFromScan.ForeColor = System.Drawing.Color.White;
			this.buttonGetSelectedLinksFromScan.Location = new System.Drawing.Point( 9, 19 );
			this.buttonGetSelectedLinksFromScan.Name = "buttonGetSelectedLinksFromScan";
			this.buttonGetSelectedLinksFromScan.Size = new System.Drawing.Size( 162, 24 );
			this.buttonGetSelectedLinksFromScan.TabIndex = 23;
			this.buttonGetSelectedLinksFromScan.Text = "Get Selected Links";
			this.buttonGetSelectedLinksFromScan.UseVisualStyleBackColor = false;
			this.buttonGetSelectedLinksFromScan.Click += new System.EventHandler( this.buttonGetSelectedLinksFromScan_Click );
			// 
			// buttonSaveSitemap
			// 
			this.buttonSaveSitemap.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSaveSitemap.BackColor = System.Drawing.Color.Crimson;
			this.buttonSaveSitemap.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.buttonSaveSitemap.ForeColor = System.Drawing.Color.White;
			this.buttonSaveSitemap.Location = new System.Drawing.Point( 450, 9 );
			this.buttonSaveSitemap.Name = "buttonSaveSitemap";
			this.buttonSaveSitemap.Size = new System.Drawing.Size( 177, 26 );
			this.buttonSaveSitemap.TabIndex = 1;
			this.buttonSaveSitemap.Text = "Save Sitemap";
			this.buttonSaveSitemap.UseVisualStyleBackColor = false;
			this.buttonSaveSitemap.Click += new System.EventHandler( this.buttonSaveSitemap_Click );
			// 
			// buttonUploadSitemapToFTP
			// 
			this.buttonUploadSitemapToFTP.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonUploadSitemapToFTP.BackColor = System.Drawing.Color.Crimson;
			this.buttonUploadSitemapToFTP.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.buttonUploadSitemapToFTP.ForeColor = System.Drawing.Color.White;
			this.buttonUploadSitemapToFTP.Location = new System.Drawing.Point( 450, 36 );
			this.buttonUploadSitemapToFTP.Name = "buttonUploadSitemapToFTP";
			this.buttonUploadSitemapToFTP.Size = new System.Drawing.Size( 177, 26 );
			this.buttonUploadSitemapToFTP.TabIndex = 2;
			this.buttonUploadSitemapToFTP.Text = "Upload Sitemap to FTP";
			this.buttonUploadSitemapToFTP.UseVisualStyleBackColor = false;
			this.buttonUploadSitemapToFTP.Click += new System.EventHandler( this.buttonUploadSitemapToFTP_Click );
			// 
			// buttonSubmitSitemap
			// 
			this.buttonSubmitSitemap.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSubmitSitemap.BackColor = System.Drawing.Color.Crimson;
			this.buttonSubmitSitemap.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.buttonSubmitSitemap.ForeColor = System.Drawing.Color.White;
			this.buttonSubmitSitemap.Location = new System.Drawing.Point( 450, 65 );
			this.buttonSubmitSitemap.Name = "buttonSubmitSitemap";
			this.buttonSubmitSitemap.Size = new System.Drawing.Size( 177, 26 );
			this.buttonSubmitSitemap.TabIndex = 3;
			this.buttonSubmitSitemap.Text = "Submit Sitemap";
			this.buttonSubmitSitemap.UseVisualStyleBackColor = false;
			this.buttonSubmitSitemap.Click += new System.EventHandler( this.buttonSubmitSitemap_Click );
			// 
			// groupBoxSitemapLinksDefaultSettings
			// 
			this.groupBoxSitemapLinksDefaultSettings.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBoxSitemapLinksDefaultSettings.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxSitemapLinksDefaultSettings.Controls.Add( this.checkBoxSetLastModified );
			this.groupBoxSitemapLinksDefaultSettings.Controls.Add( this.checkBoxSetPriority );
			this.groupBoxSitemapLinksDefaultSettings.Controls.Add( this.comboBoxSetChangeFrequency );
			this.groupBoxSitemapLinksDefaultSettings.Controls.Add( this.checkBoxSetChangeFrequency );
			this.groupBoxSitemapLinksDefaultSettings.Controls.Add( this.comboBoxSetPriority );
			this.groupBoxSitemapLinksDefaultSettings.Location = new System.Drawing.Point( 10, 3 );
			this.groupBoxSitemapLinksDefaultSettings.Name = "groupBoxSitemapLinksDefaultSettings";
			this.groupBoxSitemapLinksDefaultSettings.Size = new System.Drawing.Size( 251, 91 );
			this.groupBoxSitemapLinksDefaultSettings.TabIndex = 14;
			this.groupBoxSitemapLinksDefaultSettings.TabStop = false;
			this.groupBoxSitemapLinksDefaultSettings.Text = "Sitemap Links Default Settings";
			// 
			// checkBoxSetLastModified
			// 
			this.checkBoxSetLastModified.AutoSize = true;
			this.checkBoxSetLastModified.Location = new System.Drawing.Point( 6, 19 );
			this.checkBoxSetLastModified.Name = "checkBoxSetLastModified";
			this.checkBoxSetLastModified.Size = new System.Drawing.Size( 108, 17 );
			this.checkBoxSetLastModified.TabIndex = 3;
			this.checkBoxSetLastModified.Text = "Set Last Modified";
			this.checkBoxSetLastModified.UseVisualStyleBackColor = true;
			// 
			// checkBoxSetPriority
			// 
			this.checkBoxSetPriority.AutoSize = true;
			this.checkBoxSetPriority.Location = new System.Drawing.Point( 6, 65 );
			this.checkBoxSetPriority.Name = "checkBoxSetPriority";
			this.checkBoxSetPriority.Size = new System.Drawing.Size( 76, 17 );
			this.checkBoxSetPriority.TabIndex = 3;
			this.checkBoxSetPriority.Text = "Set Priority";
			this.checkBoxSetPriority.UseVisualStyleBackColor = true;
			this.checkBoxSetPriority.Click += new System.EventHandler( this.checkBoxSetPriority_CheckedChanged );
			// 
			// comboBoxSetChangeFrequency
			// 
			this.comboBoxSetChangeFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSetChangeFrequency.FormattingEnabled = true;
			this.comboBoxSetChangeFrequency.Items.AddRange( new object[] { "analyze",
            "always",
            "hourly",
            "daily",
            "weekly",
            "monthly",
            "yearly",
            "never"} );
			this.comboBoxSetChangeFrequency.Location = new System.Drawing.Point( 147, 38 );
			this.comboBoxSetChangeFrequency.Name = "comboBoxSetChangeFrequency";
			this.comboBoxSetChangeFrequency.Size = new System.Drawing.Size( 95, 21 );
			this.comboBoxSetChangeFrequency.TabIndex = 2;
			// 
			// checkBoxSetChangeFrequency
			// 
			this.checkBoxSetChangeFrequency.AutoSize = true;
			this.checkBoxSetChangeFrequency.Location = new System.Drawing.Point( 6, 42 );
			this.checkBoxSetChangeFrequency.Name = "checkBoxSetChangeFrequency";
			this.checkBoxSetChangeFrequency.Size = new System.Drawing.Size( 135, 17 );
			this.checkBoxSetChangeFrequency.TabIndex = 3;
			this.checkBoxSetChangeFrequency.Text = "Set Change Frequency";
			this.checkBoxSetChangeFrequency.UseVisualStyleBackColor = true;
			this.checkBoxSetChangeFrequency.Click += new System.EventHandler( this.checkBoxSetChangeFrequency_CheckedChanged );
			// 
			// comboBoxSetPriority
			// 
			this.comboBoxSetPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSetPriority.FormattingEnabled = true;
			this.comboBoxSetPriority.Items.AddRange( new object[] { "analyze",
            "0.0",
            "0.1",
            "0.2",
            "0.3",
            "0.4",
            "0.5",
            "0.6",
            "0.7",
            "0.8",
            "0.9",
            "1.0"} );
			this.comboBoxSetPriority.Location = new System.Drawing.Point( 147, 61 );
			this.comboBoxSetPriority.Name = "comboBoxSetPriority";
			this.comboBoxSetPriority.Size = new System.Drawing.Size( 95, 21 );
			this.comboBoxSetPriority.TabIndex = 2;
			// 
			// panelSitemapLinks
			// 
			this.panelSitemapLinks.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panelSitemapLinks.BackColor = System.Drawing.SystemColors.Control;
			this.panelSitemapLinks.Controls.Add( this.dgvSitemapLinks );
			this.panelSitemapLinks.Controls.Add( this.wbSitemapLinks );
			this.panelSitemapLinks.Location = new System.Drawing.Point( 10, 97 );
			this.panelSitemapLinks.Name = "panelSitemapLinks";
			this.panelSitemapLinks.Size = new System.Drawing.Size( 721, 268 );
			this.panelSitemapLinks.TabIndex = 28;
			// 
			// dgvSitemapLinks
			// 
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Linen;
			this.dgvSitemapLinks.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvSitemapLinks.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.dgvSitemapLinks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvSitemapLinks.BackgroundColor = System.Drawing.Color.White;
			this.dgvSitemapLinks.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvSitemapLinks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSitemapLinks.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCount,
            this.ColumnLink,
            this.ColumnLastModified,
            this.ColumnChangeFrequency,
            this.ColumnPriority} );
			this.dgvSitemapLinks.ContextMenuStrip = this.cmsCreateSitemapDGV;
			this.dgvSitemapLinks.Location = new System.Drawing.Point( 6, 6 );
			this.dgvSitemapLinks.Name = "dgvSitemapLinks";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvSitemapLinks.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dgvSitemapLinks.Size = new System.Drawing.Size( 709, 259 );
			this.dgvSitemapLinks.TabIndex = 15;
			this.dgvSitemapLinks.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler( this.dgvSitemapLinks_CellBeginEdit );
			this.dgvSitemapLinks.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler( this.dgvSitemapLinks_CellEndEdit );
			this.dgvSitemapLinks.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler( this.dgvSitemapLinks_RowsAdded );
			this.dgvSitemapLinks.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler( this.dgvSitemapLinks_RowsRemoved );
			this.dgvSitemapLinks.Sorted += new System.EventHandler( this.dgvSitemapLinks_Sorted );
			// 
			// ColumnCount
			// 
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.ColumnCount.DefaultCellStyle = dataGridViewCellStyle2;
			this.ColumnCount.FillWeight = 19.82739F;
			this.ColumnCount.HeaderText = "";
			this.ColumnCount.Name = "ColumnCount";
			this.ColumnCount.ReadOnly = true;
			this.ColumnCount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnLink
			// 
			this.ColumnLink.FillWeight = 140.2593F;
			this.ColumnLink.HeaderText = "Link";
			this.ColumnLink.Name = "ColumnLink";
			this.ColumnLink.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// ColumnLastModified
			// 
			this.ColumnLastModified.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.ColumnLastModified.FillWeight = 43.32047F;
			this.ColumnLastModified.HeaderText = "Last Modified";
			this.ColumnLastModified.Name = "ColumnLastModified";
			this.ColumnLastModified.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// ColumnChangeFrequency
			// 
			this.ColumnChangeFrequency.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.ColumnChangeFrequency.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.ColumnChangeFrequency.FillWeight = 29.00562F;
			this.ColumnChangeFrequency.HeaderText = "Change Frequency";
			this.ColumnChangeFrequency.Items.AddRange( new object[] { "",
            "always",
            "hourly",
            "daily",
            "weekly",
            "monthly",
            "yearly",
            "never"} );
			this.ColumnChangeFrequency.Name = "ColumnChangeFrequency";
			this.ColumnChangeFrequency.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnChangeFrequency.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.ColumnChangeFrequency.Width = 60;
			// 
			// ColumnPriority
			// 
			this.ColumnPriority.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.ColumnPriority.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.ColumnPriority.FillWeight = 29.49329F;
			this.ColumnPriority.HeaderText = "Priority";
			this.ColumnPriority.Items.AddRange( new object[] { "",
            "0.0",
            "0.1",
            "0.2",
            "0.3",
            "0.4",
            "0.5",
            "0.6",
            "0.7",
            "0.8",
            "0.9",
            "1.0"} );
			this.ColumnPriority.Name = "ColumnPriority";
			this.ColumnPriority.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnPriority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.ColumnPriority.Width = 60;
			// 
			// cmsCreateSitemapDGV
			// 
			this.cmsCreateSitemapDGV.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.deleteSelectedToolStripMenuItem,
            this.deleteAllToolStripMenuItem,
            this.toolStripSeparator23,
            this.openSelectedSitemapLinkInBrowserToolStripMenuItem} );
			this.cmsCreateSitemapDGV.Name = "cmsCreateSitemapDGV";
			this.cmsCreateSitemapDGV.Size = new System.Drawing.Size( 234, 76 );
			this.cmsCreateSitemapDGV.Opening += new System.ComponentModel.CancelEventHandler( this.cmsCreateSitemapDGV_Opening );
			// 
			// deleteSelectedToolStripMenuItem
			// 
			this.deleteSelectedToolStripMenuItem.Name = "deleteSelectedToolStripMenuItem";
			this.deleteSelectedToolStripMenuItem.Size = new System.Drawing.Size( 233, 22 );
			this.deleteSelectedToolStripMenuItem.Text = "Delete Selected";
			this.deleteSelectedToolStripMenuItem.Click += new System.EventHandler( this.deleteSelectedToolStripMenuItem_Click );
			// 
			// deleteAllToolStripMenuItem
			// 
			this.deleteAllToolStripMenuItem.Name = "deleteAllToolStripMenuItem";
			this.deleteAllToolStripMenuItem.Size = new System.Drawing.Size( 233, 22 );
			this.deleteAllToolStripMenuItem.Text = "Delete All";
			this.deleteAllToolStripMenuItem.Click += new System.EventHandler( this.deleteAllToolStripMenuItem_Click );
			// 
			// toolStripSeparator23
			// 
			this.toolStripSeparator23.Name = "toolStripSeparator23";
			this.toolStripSeparator23.Size = new System.Drawing.Size( 230, 6 );
			// 
			// openSelectedSitemapLinkInBrowserToolStripMenuItem
			// 
			this.openSelectedSitemapLinkInBrowserToolStripMenuItem.Image = global::WebM.Properties.Resources.smOpenSite;
			this.openSelectedSitemapLinkInBrowserToolStripMenuItem.Name = "openSelectedSitemapLinkInBrowserToolStripMenuItem";
			this.openSelectedSitemapLinkInBrowserToolStripMenuItem.Size = new System.Drawing.Size( 233, 22 );
			this.openSelectedSitemapLinkInBrowserToolStripMenuItem.Text = "Open Selected Link in Browser";
			this.openSelectedSitemapLinkInBrowserToolStripMenuItem.Click += new System.EventHandler( this.openSelectedSitemapLinkInBrowserToolStripMenuItem_Click );
			// 
			// wbSitemapLinks
			// 
			this.wbSitemapLinks.AllowWebBrowserDrop = false;
			this.wbSitemapLinks.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.wbSitemapLinks.IsWebBrowserContextMenuEnabled = false;
			this.wbSitemapLinks.Location = new System.Drawing.Point( 6, 6 );
			this.wbSitemapLinks.MinimumSize = new System.Drawing.Size( 20, 20 );
			this.wbSitemapLinks.Name = "wbSitemapLinks";
			this.wbSitemapLinks.ScriptErrorsSuppressed = true;
			this.wbSitemapLinks.Size = new System.Drawing.Size( 709, 259 );
			this.wbSitemapLinks.TabIndex = 27;
			// 
			// buttonXMLView
			// 
			this.buttonXMLView.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonXMLView.BackColor = System.Drawing.Color.Transparent;
			this.buttonXMLView.Image = global::WebM.Properties.Resources.xmlview1;
			this.buttonXMLView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonXMLView.Location = new System.Drawing.Point( 631, 9 );
			this.buttonXMLView.Name = "buttonXMLView";
			this.buttonXMLView.Padding = new System.Windows.Forms.Padding( 7, 0, 7, 0 );
			this.buttonXMLView.Size = new System.Drawing.Size( 100, 39 );
			this.buttonXMLView.TabIndex = 18;
			this.buttonXMLView.Text = "XML View";
			this.buttonXMLView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonXMLView.UseVisualStyleBackColor = false;
			this.buttonXMLView.Click += new System.EventHandler( this.buttonXMLView_Click );
			// 
			// buttonTableView
			// 
			this.buttonTableView.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonTableView.BackColor = System.Drawing.Color.Transparent;
			this.buttonTableView.Enabled = false;
			this.buttonTableView.Image = global::WebM.Properties.Resources.tableview;
			this.buttonTableView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonTableView.Location = new System.Drawing.Point( 631, 52 );
			this.buttonTableView.Name = "buttonTableView";
			this.buttonTableView.Padding = new System.Windows.Forms.Padding( 7, 0, 7, 0 );
			this.buttonTableView.Size = new System.Drawing.Size( 100, 39 );
			this.buttonTableView.TabIndex = 18;
			this.buttonTableView.Text = "Table View";
			this.buttonTableView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonTableView.UseVisualStyleBackColor = false;
			this.buttonTableView.Click += new System.EventHandler( this.buttonTableView_Click );
			// 
			// cmsFTP
			// 
			this.cmsFTP.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.getFTPSettingsFromToolStripMenuItem} );
			this.cmsFTP.Name = "cmsFTP";
			this.cmsFTP.Size = new System.Drawing.Size( 190, 26 );
			this.cmsFTP.Opening += new System.ComponentModel.CancelEventHandler( this.cmsFTP_Opening );
			// 
			// getFTPSettingsFromToolStripMenuItem
			// 
			this.getFTPSettingsFromToolStripMenuItem.Name = "getFTPSettingsFromToolStripMenuItem";
			this.getFTPSettingsFromToolStripMenuItem.Size = new System.Drawing.Size( 189, 22 );
			this.getFTPSettingsFromToolStripMenuItem.Text = "Get FTP Settings from";
			// 
			// splitContainerWebM
			// 
			this.splitContainerWebM.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainerWebM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainerWebM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerWebM.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerWebM.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainerWebM.Name = "splitContainerWebM";
			// 
			// splitContainerWebM.Panel1
			// 
			this.splitContainerWebM.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.splitContainerWebM.Panel1.Controls.Add( this.splitContainerUserSites );
			this.splitContainerWebM.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitContainerWebM.Panel1MinSize = 225;
			// 
			// splitContainerWebM.Panel2
			// 
			this.splitContainerWebM.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.splitContainerWebM.Panel2.Controls.Add( this.splitContainerSelectedSiteAndAdd );
			this.splitContainerWebM.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitContainerWebM.Panel2MinSize = 755;
			this.splitContainerWebM.Size = new System.Drawing.Size( 984, 536 );
			this.splitContainerWebM.SplitterDistance = 225;
			this.splitContainerWebM.TabIndex = 1;
			this.splitContainerWebM.SplitterMoved += new System.Windows.Forms.SplitterEventHandler( this.splitContainerWebM_SplitterMoved );
			// 
			// splitContainerUserSites
			// 
			this.splitContainerUserSites.BackColor = System.Drawing.Color.DimGray;
			this.splitContainerUserSites.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerUserSites.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerUserSites.IsSplitterFixed = true;
			this.splitContainerUserSites.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainerUserSites.Name = "splitContainerUserSites";
			this.splitContainerUserSites.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerUserSites.Panel1
			// 
			this.splitContainerUserSites.Panel1.Controls.Add( this.comboBoxSitesShown );
			this.splitContainerUserSites.Panel1.Controls.Add( this.menuStripUserSites );
			// 
			// splitContainerUserSites.Panel2
			// 
			this.splitContainerUserSites.Panel2.Controls.Add( this.splitContainerSearchSite );
			this.splitContainerUserSites.Panel2MinSize = 20;
			this.splitContainerUserSites.Size = new System.Drawing.Size( 221, 532 );
			this.splitContainerUserSites.SplitterDistance = 45;
			this.splitContainerUserSites.SplitterWidth = 1;
			this.splitContainerUserSites.TabIndex = 1;
			// 
			// comboBoxSitesShown
			// 
			this.comboBoxSitesShown.DisplayMember = "All";
			this.comboBoxSitesShown.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBoxSitesShown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSitesShown.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.comboBoxSitesShown.FormattingEnabled = true;
			this.comboBoxSitesShown.ItemHeight = 13;
			this.comboBoxSitesShown.Items.AddRange( new object[] { "All",
            "Verified (Google Webmaster Tools)",
            "Not Verified (Google Webmaster Tools)",
            "Use Status Refresh",
            "Don\'t Use Status Refresh",
            "With Good Status",
            "With Error Status",
            "With Timeout Status",
            "With Bad Content Status",
            "With Varies Status",
            "With Not Tested Status"} );
			this.comboBoxSitesShown.Location = new System.Drawing.Point( 0, 24 );
			this.comboBoxSitesShown.Name = "comboBoxSitesShown";
			this.comboBoxSitesShown.Size = new System.Drawing.Size( 221, 21 );
			this.comboBoxSitesShown.TabIndex = 1;
			this.comboBoxSitesShown.SelectedValueChanged += new System.EventHandler( this.comboBoxSitesShown_SelectedValueChanged );
			// 
			// menuStripUserSites
			// 
			this.menuStripUserSites.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.sitesToolStripMenuItem,
            this.currentSiteToolStripMenuItem} );
			this.menuStripUserSites.Location = new System.Drawing.Point( 0, 0 );
			this.menuStripUserSites.Name = "menuStripUserSites";
			this.menuStripUserSites.Size = new System.Drawing.Size( 221, 24 );
			this.menuStripUserSites.TabIndex = 1;
			// 
			// sitesToolStripMenuItem
			// 
			this.sitesToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.addSiteToolStripMenuItem,
            this.removeSiteToolStripMenuItem,
            this.toolStripSeparator14,
            this.refreshListToolStripMenuItem,
            this.refreshSitesToolStripMenuItem,
            this.refreshMessagesToolStripMenuItem,
            this.toolStripSeparator15,
            this.toolStripMenuItem1} );
			this.sitesToolStripMenuItem.Name = "sitesToolStripMenuItem";
			this.sitesToolStripMenuItem.Size = new System.Drawing.Size( 43, 20 );
			this.sitesToolStripMenuItem.Text = "&Sites";
			// 
			// addSiteToolStripMenuItem
			// 
			this.addSiteToolStripMenuItem.Image = global::WebM.Properties.Resources.addSite;
			this.addSiteToolStripMenuItem.Name = "addSiteToolStripMenuItem";
			this.addSiteToolStripMenuItem.Size = new System.Drawing.Size( 167, 22 );
			this.addSiteToolStripMenuItem.Text = "Add Site";
			this.addSiteToolStripMenuItem.Click += new System.EventHandler( this.addSite_Click );
			// 
			// removeSiteToolStripMenuItem
			// 
			this.removeSiteToolStripMenuItem.Image = global::WebM.Properties.Resources.removeSite;
			this.removeSiteToolStripMenuItem.Name = "removeSiteToolStripMenuItem";
			this.removeSiteToolStripMenuItem.Size = new System.Drawing.Size( 167, 22 );
			this.removeSiteToolStripMenuItem.Text = "Remove Site";
			this.removeSiteToolStripMenuItem.Click += new System.EventHandler( this.removeSite_Click );
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size( 164, 6 );
			// 
			// refreshListToolStripMenuItem
			// 
			this.refreshListToolStripMenuItem.Image = global::WebM.Properties.Resources.refresh;
			this.refreshListToolStripMenuItem.Name = "refreshListToolStripMenuItem";
			this.refreshListToolStripMenuItem.Size = new System.Drawing.Size( 167, 22 );
			this.refreshListToolStripMenuItem.Text = "Refresh List";
			this.refreshListToolStripMenuItem.Click += new System.EventHandler( this.refreshSitesList_Click );
			// 
			// refreshSitesToolStripMenuItem
			// 
			this.refreshSitesToolStripMenuItem.Image = global::WebM.Properties.Resources.refreshSites;
			this.refreshSitesToolStripMenuItem.Name = "refreshSitesToolStripMenuItem";
			this.refreshSitesToolStripMenuItem.Size = new System.Drawing.Size( 167, 22 );
			this.refreshSitesToolStripMenuItem.Text = "Refresh Sites";
			this.refreshSitesToolStripMenuItem.Click += new System.EventHandler( this.refreshSitesToolStripMenuItem_Click );
			// 
			// refreshMessagesToolStripMenuItem
			// 
			this.refreshMessagesToolStripMenuItem.Image = global::WebM.Properties.Resources.refreshMessages;
			this.refreshMessagesToolStripMenuItem.Name = "refreshMessagesToolStripMenuItem";
			this.refreshMessagesToolStripMenuItem.Size = new System.Drawing.Size( 167, 22 );
			this.refreshMessagesToolStripMenuItem.Text = "Refresh Messages";
			this.refreshMessagesToolStripMenuItem.Click += new System.EventHandler( this.refreshMessagesToolStripMenuItem_Click );
			// 
			// toolStripSeparator15
			// 
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripSeparator15.Size = new System.Drawing.Size( 164, 6 );
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem6} );
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size( 167, 22 );
			this.toolStripMenuItem1.Text = "Sort";
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5} );
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size( 136, 22 );
			this.toolStripMenuItem2.Text = "Ascending";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size( 153, 22 );
			this.toolStripMenuItem3.Text = "Standard";
			this.toolStripMenuItem3.Click += new System.EventHandler( this.standardAToolStripMenuItem_Click );
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size( 153, 22 );
			this.toolStripMenuItem4.Text = "Verified First";
			this.toolStripMenuItem4.Click += new System.EventHandler( this.verifiedFirstAToolStripMenuItem_Click );
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size( 153, 22 );
			this.toolStripMenuItem5.Text = "Unverified First";
			this.toolStripMenuItem5.Click += new System.EventHandler( this.unVerifiedFirstAToolStripMenuItem_Click );
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9} );
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size( 136, 22 );
			this.toolStripMenuItem6.Text = "Descending";
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size( 153, 22 );
			this.toolStripMenuItem7.Text = "Standard";
			this.toolStripMenuItem7.Click += new System.EventHandler( this.standardDToolStripMenuItem_Click );
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size( 153, 22 );
			this.toolStripMenuItem8.Text = "Verified First";
			this.toolStripMenuItem8.Click += new System.EventHandler( this.verifiedFirstDToolStripMenuItem_Click );
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size( 153, 22 );
			this.toolStripMenuItem9.Text = "Unverified First";
			this.toolStripMenuItem9.Click += new System.EventHandler( this.unverifiedFirstDToolStripMenuItem_Click );
			// 
			// currentSiteToolStripMenuItem
			// 
			this.currentSiteToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.refreshCurrentSiteToolStripMenuItem} );
			this.currentSiteToolStripMenuItem.Name = "currentSiteToolStripMenuItem";
			this.currentSiteToolStripMenuItem.Size = new System.Drawing.Size( 81, 20 );
			this.currentSiteToolStripMenuItem.Text = "&Current Site";
			// 
			// refreshCurrentSiteToolStripMenuItem
			// 
			this.refreshCurrentSiteToolStripMenuItem.Image = global::WebM.Properties.Resources.refreshSite;
			this.refreshCurrentSiteToolStripMenuItem.Name = "refreshCurrentSiteToolStripMenuItem";
			this.refreshCurrentSiteToolStripMenuItem.Size = new System.Drawing.Size( 113, 22 );
			this.refreshCurrentSiteToolStripMenuItem.Text = "Refresh";
			this.refreshCurrentSiteToolStripMenuItem.Click += new System.EventHandler( this.refreshCurrentSiteToolStripMenuItem_Click );
			// 
			// splitContainerSearchSite
			// 
			this.splitContainerSearchSite.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerSearchSite.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerSearchSite.IsSplitterFixed = true;
			this.splitContainerSearchSite.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainerSearchSite.Name = "splitContainerSearchSite";
			this.splitContainerSearchSite.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerSearchSite.Panel1
			// 
			this.splitContainerSearchSite.Panel1.Controls.Add( this.textBoxSearchSite );
			this.splitContainerSearchSite.Panel1MinSize = 20;
			// 
			// splitContainerSearchSite.Panel2
			// 
			this.splitContainerSearchSite.Panel2.Controls.Add( this.glvSites );
			this.splitContainerSearchSite.Size = new System.Drawing.Size( 221, 486 );
			this.splitContainerSearchSite.SplitterDistance = 25;
			this.splitContainerSearchSite.SplitterWidth = 1;
			this.splitContainerSearchSite.TabIndex = 2;
			// 
			// textBoxSearchSite
			// 
			this.textBoxSearchSite.BackColor = System.Drawing.Color.Linen;
			this.textBoxSearchSite.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxSearchSite.Location = new System.Drawing.Point( 0, 0 );
			this.textBoxSearchSite.Name = "textBoxSearchSite";
			this.textBoxSearchSite.Size = new System.Drawing.Size( 221, 20 );
			this.textBoxSearchSite.TabIndex = 2;
			this.textBoxSearchSite.TextChanged += new System.EventHandler( this.textBoxSearchSite_TextChanged );
			this.textBoxSearchSite.KeyDown += new System.Windows.Forms.KeyEventHandler( this.textBoxSearchSite_KeyDown );
			// 
			// glvSites
			// 
			this.glvSites.BackColor = System.Drawing.Color.Black;
			this.glvSites.BorderStyle = System.Windows.Forms.BorderStyle.None;
			glvColumn1.ImageIndex = -1;
			glvColumn1.Name = "ColumnStatus";
			glvColumn1.Text = "Status";
			glvColumn1.Width = 20;
			glvColumn2.ForeColor = System.Drawing.Color.Black;
			glvColumn2.ImageIndex = -1;
			glvColumn2.Name = "ColumnSites";
			glvColumn2.Text = "Sites";
			glvColumn2.Width = 200;
			this.glvSites.Columns.AddRange( new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            glvColumn1,
            glvColumn2} );
			this.glvSites.ContextMenuStrip = this.cmsUserSites;
			this.glvSites.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.DisabledUnfocusSelect;
			this.glvSites.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glvSites.DrawSortArrows = false;
			this.glvSites.FastFind = true;
			this.glvSites.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.glvSites.ForeColor = System.Drawing.Color.White;
			this.glvSites.GridColor = System.Drawing.Color.WhiteSmoke;
			this.glvSites.HeaderHeight = 0;
			this.glvSites.HeaderVisible = false;
			this.glvSites.HideSelection = true;
			this.glvSites.HorizontalGridLineSize = 0;
			this.glvSites.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.glvSites.ImageList = this.imageListWebM16;
			this.glvSites.ItemHeight = 23;
			this.glvSites.Location = new System.Drawing.Point( 0, 0 );
			this.glvSites.Name = "glvSites";
			this.glvSites.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.glvSites.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glvSites.ShowFocusRect = false;
			this.glvSites.Size = new System.Drawing.Size( 221, 460 );
			this.glvSites.TabIndex = 0;
			this.glvSites.UnfocusedSelectionColor = System.Drawing.Color.Transparent;
			this.glvSites.VerticalGridLineSize = 0;
			this.glvSites.DoubleClick += new System.EventHandler( this.glvSites_DoubleClick );
			this.glvSites.KeyUp += new System.Windows.Forms.KeyEventHandler( this.glvSites_KeyUp );
			this.glvSites.MouseMove += new System.Windows.Forms.MouseEventHandler( this.glvSites_MouseMove );
			this.glvSites.MouseUp += new System.Windows.Forms.MouseEventHandler( this.glvSites_MouseUp );
			// 
			// cmsUserSites
			// 
			this.cmsUserSites.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.showSitesStatusToolStripMenuItem,
            this.showSearchBoxToolStripMenuItem,
            this.toolStripSeparator22,
            this.openInBrowserToolStripMenuItem} );
			this.cmsUserSites.Name = "cmsUserSites";
			this.cmsUserSites.Size = new System.Drawing.Size( 182, 76 );
			this.cmsUserSites.Opening += new System.ComponentModel.CancelEventHandler( this.cmsUserSites_Opening );
			// 
			// showSitesStatusToolStripMenuItem
			// 
			this.showSitesStatusToolStripMenuItem.Checked = true;
			this.showSitesStatusToolStripMenuItem.CheckOnClick = true;
			this.showSitesStatusToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showSitesStatusToolStripMenuItem.Name = "showSitesStatusToolStripMenuItem";
			this.showSitesStatusToolStripMenuItem.Size = new System.Drawing.Size( 181, 22 );
			this.showSitesStatusToolStripMenuItem.Text = "Show Sites Status";
			this.showSitesStatusToolStripMenuItem.Click += new System.EventHandler( this.showSitesStatusToolStripMenuItem_Click );
			// 
			// showSearchBoxToolStripMenuItem
			// 
			this.showSearchBoxToolStripMenuItem.Checked = true;
			this.showSearchBoxToolStripMenuItem.CheckOnClick = true;
			this.showSearchBoxToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showSearchBoxToolStripMenuItem.Name = "showSearchBoxToolStripMenuItem";
			this.showSearchBoxToolStripMenuItem.Size = new System.Drawing.Size( 181, 22 );
			this.showSearchBoxToolStripMenuItem.Text = "Show Search Option";
			this.showSearchBoxToolStripMenuItem.Click += new System.EventHandler( this.showSearchBoxToolStripMenuItem_Click );
			// 
			// toolStripSeparator22
			// 
			this.toolStripSeparator22.Name = "toolStripSeparator22";
			this.toolStripSeparator22.Size = new System.Drawing.Size( 178, 6 );
			// 
			// openInBrowserToolStripMenuItem
			// 
			this.openInBrowserToolStripMenuItem.Image = global::WebM.Properties.Resources.smOpenSite;
			this.openInBrowserToolStripMenuItem.Name = "openInBrowserToolStripMenuItem";
			this.openInBrowserToolStripMenuItem.Size = new System.Drawing.Size( 181, 22 );
			this.openInBrowserToolStripMenuItem.Text = "Open in Browser";
			this.openInBrowserToolStripMenuItem.Click += new System.EventHandler( this.openInBrowserToolStripMenuItem_Click );
			// 
			// splitContainerSelectedSiteAndAdd
			// 
			this.splitContainerSelectedSiteAndAdd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerSelectedSiteAndAdd.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerSelectedSiteAndAdd.IsSplitterFixed = true;
			this.splitContainerSelectedSiteAndAdd.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainerSelectedSiteAndAdd.Name = "splitContainerSelectedSiteAndAdd";
			this.splitContainerSelectedSiteAndAdd.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerSelectedSiteAndAdd.Panel1
			// 
			this.splitContainerSelectedSiteAndAdd.Panel1.Controls.Add( this.splitContainerSelectedSite );
			// 
			// splitContainerSelectedSiteAndAdd.Panel2
			// 
			this.splitContainerSelectedSiteAndAdd.Panel2.Controls.Add( this.pictureBoxAdvertisement );
			this.splitContainerSelectedSiteAndAdd.Panel2MinSize = 111;
			this.splitContainerSelectedSiteAndAdd.Size = new System.Drawing.Size( 751, 532 );
			this.splitContainerSelectedSiteAndAdd.SplitterDistance = 420;
			this.splitContainerSelectedSiteAndAdd.SplitterWidth = 1;
			this.splitContainerSelectedSiteAndAdd.TabIndex = 1;
			// 
			// splitContainerSelectedSite
			// 
			this.splitContainerSelectedSite.BackColor = System.Drawing.Color.Black;
			this.splitContainerSelectedSite.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerSelectedSite.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerSelectedSite.IsSplitterFixed = true;
			this.splitContainerSelectedSite.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainerSelectedSite.Name = "splitContainerSelectedSite";
			this.splitContainerSelectedSite.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerSelectedSite.Panel1
			// 
			this.splitContainerSelectedSite.Panel1.Controls.Add( this.toolStripTools );
			// 
			// splitContainerSelectedSite.Panel2
			// 
			this.splitContainerSelectedSite.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.splitContainerSelectedSite.Panel2.Controls.Add( this.splitContainerSiteMonitoring );
			this.splitContainerSelectedSite.Panel2.Controls.Add( this.tabControlSitemapGenerator );
			this.splitContainerSelectedSite.Panel2.Controls.Add( this.tabControlWebmasterTools );
			this.splitContainerSelectedSite.Panel2.Controls.Add( this.loadingSiteInfo );
			this.splitContainerSelectedSite.Size = new System.Drawing.Size( 751, 420 );
			this.splitContainerSelectedSite.SplitterDistance = 25;
			this.splitContainerSelectedSite.SplitterWidth = 1;
			this.splitContainerSelectedSite.TabIndex = 16;
			// 
			// toolStripTools
			// 
			this.toolStripTools.BackColor = System.Drawing.Color.White;
			this.toolStripTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripTools.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonWebmasterTools,
            this.toolStripSeparator3,
            this.toolStripButtonSitemapGenerator,
            this.toolStripSeparator4,
            this.toolStripButtonSiteMonitoring} );
			this.toolStripTools.Location = new System.Drawing.Point( 0, 0 );
			this.toolStripTools.Name = "toolStripTools";
			this.toolStripTools.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStripTools.Size = new System.Drawing.Size( 751, 25 );
			this.toolStripTools.TabIndex = 3;
			this.toolStripTools.Text = "toolStrip1";
			// 
			// toolStripButtonWebmasterTools
			// 
			this.toolStripButtonWebmasterTools.AutoToolTip = false;
			this.toolStripButtonWebmasterTools.BackColor = System.Drawing.Color.Transparent;
			this.toolStripButtonWebmasterTools.Font = new System.Drawing.Font( "Segoe UI", 9F, System.Drawing.FontStyle.Bold );
			this.toolStripButtonWebmasterTools.ForeColor = System.Drawing.Color.Black;
			this.toolStripButtonWebmasterTools.Image = ( ( System.Drawing.Image )( resources.GetObject( "toolStripButtonWebmasterTools.Image" ) ) );
			this.toolStripButtonWebmasterTools.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonWebmasterTools.Name = "toolStripButtonWebmasterTools";
			this.toolStripButtonWebmasterTools.Size = new System.Drawing.Size( 124, 22 );
			this.toolStripButtonWebmasterTools.Text = "Webmaster Tools";
			this.toolStripButtonWebmasterTools.Click += new System.EventHandler( this.toolStripButtonWebmasterTools_Click );
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.AutoSize = false;
			this.toolStripSeparator3.ForeColor = System.Drawing.Color.Black;
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size( 5, 25 );
			// 
			// toolStripButtonSitemapGenerator
			// 
			this.toolStripButtonSitemapGenerator.AutoToolTip = false;
			this.toolStripButtonSitemapGenerator.BackColor = System.Drawing.Color.Transparent;
			this.toolStripButtonSitemapGenerator.Font = new System.Drawing.Font( "Segoe UI", 9F, System.Drawing.FontStyle.Bold );
			this.toolStripButtonSitemapGenerator.ForeColor = System.Drawing.Color.Black;
			this.toolStripButtonSitemapGenerator.Image = ( ( System.Drawing.Image )( resources.GetObject( "toolStripButtonSitemapGenerator.Image" ) ) );
			this.toolStripButtonSitemapGenerator.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSitemapGenerator.Name = "toolStripButtonSitemapGenerator";
			this.toolStripButtonSitemapGenerator.Size = new System.Drawing.Size( 134, 22 );
			this.toolStripButtonSitemapGenerator.Text = "Sitemap Generator";
			this.toolStripButtonSitemapGenerator.Click += new System.EventHandler( this.toolStripButtonSitemapGenerator_Click );
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.AutoSize = false;
			this.toolStripSeparator4.ForeColor = System.Drawing.Color.Black;
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size( 5, 25 );
			// 
			// toolStripButtonSiteMonitoring
			// 
			this.toolStripButtonSiteMonitoring.AutoToolTip = false;
			this.toolStripButtonSiteMonitoring.BackColor = System.Drawing.Color.Transparent;
			this.toolStripButtonSiteMonitoring.Font = new System.Drawing.Font( "Segoe UI", 9F, System.Drawing.FontStyle.Bold );
			this.toolStripButtonSiteMonitoring.ForeColor = System.Drawing.Color.Black;
			this.toolStripButtonSiteMonitoring.Image = ( ( System.Drawing.Image )( resources.GetObject( "toolStripButtonSiteMonitoring.Image" ) ) );
			this.toolStripButtonSiteMonitoring.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSiteMonitoring.Name = "toolStripButtonSiteMonitoring";
			this.toolStripButtonSiteMonitoring.Size = new System.Drawing.Size( 114, 22 );
			this.toolStripButtonSiteMonitoring.Text = "Site Monitoring";
			this.toolStripButtonSiteMonitoring.Click += new System.EventHandler( this.toolStripButtonSiteMonitoring_Click );
			// 
			// splitContainerSiteMonitoring
			// 
			this.splitContainerSiteMonitoring.BackColor = System.Drawing.Color.White;
			this.splitContainerSiteMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerSiteMonitoring.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerSiteMonitoring.IsSplitterFixed = true;
			this.splitContainerSiteMonitoring.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainerSiteMonitoring.Name = "splitContainerSiteMonitoring";
			this.splitContainerSiteMonitoring.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerSiteMonitoring.Panel1
			// 
			this.splitContainerSiteMonitoring.Panel1.Controls.Add( this.toolStripSiteMonitoring );
			// 
			// splitContainerSiteMonitoring.Panel2
			// 
			this.splitContainerSiteMonitoring.Panel2.Controls.Add( this.splitContainerSiteMonitoringResponseText );
			this.splitContainerSiteMonitoring.Size = new System.Drawing.Size( 751, 394 );
			this.splitContainerSiteMonitoring.SplitterDistance = 25;
			this.splitContainerSiteMonitoring.SplitterWidth = 1;
			this.splitContainerSiteMonitoring.TabIndex = 1;
			this.splitContainerSiteMonitoring.VisibleChanged += new System.EventHandler( this.splitContainerSiteMonitoring_VisibleChanged );
			// 
			// toolStripSiteMonitoring
			// 
			this.toolStripSiteMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripSiteMonitoring.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripSiteMonitoring.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBoxSitesShown,
            this.tsbResponseLog,
            this.toolStripButtonStopGetStatus,
            this.toolStripButtonStartGetStatus,
            this.toolStripLabel1,
            this.tspbGetStatus} );
			this.toolStripSiteMonitoring.Location = new System.Drawing.Point( 0, 0 );
			this.toolStripSiteMonitoring.Name = "toolStripSiteMonitoring";
			this.toolStripSiteMonitoring.Size = new System.Drawing.Size( 751, 25 );
			this.toolStripSiteMonitoring.TabIndex = 0;
			this.toolStripSiteMonitoring.Text = "toolStrip1";
			// 
			// toolStripComboBoxSitesShown
			// 
			this.toolStripComboBoxSitesShown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripComboBoxSitesShown.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.toolStripComboBoxSitesShown.Items.AddRange( new object[] {
            "All",
            "Verified (Google Webmaster Tools)",
            "Not Verified (Google Webmaster Tools)",
            "Use Status Refresh",
            "Don\'t Use Status Refresh",
            "With Good Status",
            "With Error Status",
            "With Timeout Status",
            "With Bad Content Status",
            "With Varies Status",
            "With Not Tested Status"} );
			this.toolStripComboBoxSitesShown.Name = "toolStripComboBoxSitesShown";
			this.toolStripComboBoxSitesShown.Size = new System.Drawing.Size( 200, 25 );
			this.toolStripComboBoxSitesShown.SelectedIndexChanged += new System.EventHandler( this.toolStripComboBoxSitesShown_SelectedIndexChanged );
			// 
			// tsbResponseLog
			// 
			this.tsbResponseLog.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbResponseLog.Image = global::WebM.Properties.Resources.viewResponseLog;
			this.tsbResponseLog.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbResponseLog.Name = "tsbResponseLog";
			this.tsbResponseLog.Size = new System.Drawing.Size( 100, 22 );
			this.tsbResponseLog.Text = "Response Log";
			this.tsbResponseLog.ToolTipText = "View/Hide Response Log";
			this.tsbResponseLog.Click += new System.EventHandler( this.tsbResponseLog_Click );
			// 
			// toolStripButtonStopGetStatus
			// 
			this.toolStripButtonStopGetStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonStopGetStatus.Image = ( ( System.Drawing.Image )( resources.GetObject( "toolStripButtonStopGetStatus.Image" ) ) );
			this.toolStripButtonStopGetStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonStopGetStatus.Name = "toolStripButtonStopGetStatus";
			this.toolStripButtonStopGetStatus.Size = new System.Drawing.Size( 95, 22 );
			this.toolStripButtonStopGetStatus.Text = "Stop Analyze";
			this.toolStripButtonStopGetStatus.ToolTipText = "Stop Analyze";
			this.toolStripButtonStopGetStatus.Visible = false;
			this.toolStripButtonStopGetStatus.Click += new System.EventHandler( this.tsbStopGetStatus_Click );
			// 
			// toolStripButtonStartGetStatus
			// 
			this.toolStripButtonStartGetStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonStartGetStatus.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.allSitesToolStripMenuItem,
            this.filteredSitesToolStripMenuItem,
            this.selectedSitesToolStripMenuItem} );
			this.toolStripButtonStartGetStatus.Image = ( ( System.Drawing.Image )( resources.GetObject( "toolStripButtonStartGetStatus.Image" ) ) );
			this.toolStripButtonStartGetStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonStartGetStatus.Name = "toolStripButtonStartGetStatus";
			this.toolStripButtonStartGetStatus.Size = new System.Drawing.Size( 105, 22 );
			this.toolStripButtonStartGetStatus.Text = "Analyze Now";
			// 
			// allSitesToolStripMenuItem
			// 
			this.allSitesToolStripMenuItem.Name = "allSitesToolStripMenuItem";
			this.allSitesToolStripMenuItem.Size = new System.Drawing.Size( 145, 22 );
			this.allSitesToolStripMenuItem.Text = "All Sites";
			this.allSitesToolStripMenuItem.Click += new System.EventHandler( this.allSitesToolStripMenuItem_Click );
			// 
			// filteredSitesToolStripMenuItem
			// 
			this.filteredSitesToolStripMenuItem.Name = "filteredSitesToolStripMenuItem";
			this.filteredSitesToolStripMenuItem.Size = new System.Drawing.Size( 145, 22 );
			this.filteredSitesToolStripMenuItem.Text = "Filtered Sites";
			this.filteredSitesToolStripMenuItem.Click += new System.EventHandler( this.filteredSitesToolStripMenuItem_Click );
			// 
			// selectedSitesToolStripMenuItem
			// 
			this.selectedSitesToolStripMenuItem.Name = "selectedSitesToolStripMenuItem";
			this.selectedSitesToolStripMenuItem.Size = new System.Drawing.Size( 145, 22 );
			this.selectedSitesToolStripMenuItem.Text = "Selected Sites";
			this.selectedSitesToolStripMenuItem.Click += new System.EventHandler( this.selectedSitesToolStripMenuItem_Click );
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size( 16, 22 );
			this.toolStripLabel1.Text = "   ";
			// 
			// tspbGetStatus
			// 
			this.tspbGetStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tspbGetStatus.Name = "tspbGetStatus";
			this.tspbGetStatus.Size = new System.Drawing.Size( 100, 22 );
			this.tspbGetStatus.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.tspbGetStatus.Visible = false;
			// 
			// splitContainerSiteMonitoringResponseText
			// 
			this.splitContainerSiteMonitoringResponseText.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainerSiteMonitoringResponseText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainerSiteMonitoringResponseText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerSiteMonitoringResponseText.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainerSiteMonitoringResponseText.Name = "splitContainerSiteMonitoringResponseText";
			// 
			// splitContainerSiteMonitoringResponseText.Panel1
			// 
			this.splitContainerSiteMonitoringResponseText.Panel1.Controls.Add( this.splitContainerSiteMonitoringStatusStrip );
			// 
			// splitContainerSiteMonitoringResponseText.Panel2
			// 
			this.splitContainerSiteMonitoringResponseText.Panel2.Controls.Add( this.rtbSiteMonitoringRespText );
			this.splitContainerSiteMonitoringResponseText.Panel2Collapsed = true;
			this.splitContainerSiteMonitoringResponseText.Size = new System.Drawing.Size( 751, 368 );
			this.splitContainerSiteMonitoringResponseText.SplitterDistance = 450;
			this.splitContainerSiteMonitoringResponseText.TabIndex = 2;
			// 
			// splitContainerSiteMonitoringStatusStrip
			// 
			this.splitContainerSiteMonitoringStatusStrip.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerSiteMonitoringStatusStrip.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerSiteMonitoringStatusStrip.IsSplitterFixed = true;
			this.splitContainerSiteMonitoringStatusStrip.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainerSiteMonitoringStatusStrip.Name = "splitContainerSiteMonitoringStatusStrip";
			this.splitContainerSiteMonitoringStatusStrip.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerSiteMonitoringStatusStrip.Panel1
			// 
			this.splitContainerSiteMonitoringStatusStrip.Panel1.Controls.Add( this.glvSiteMonitoring );
			// 
			// splitContainerSiteMonitoringStatusStrip.Panel2
			// 
			this.splitContainerSiteMonitoringStatusStrip.Panel2.Controls.Add( this.statusStripSiteMonitoring );
			this.splitContainerSiteMonitoringStatusStrip.Size = new System.Drawing.Size( 747, 364 );
			this.splitContainerSiteMonitoringStatusStrip.SplitterDistance = 338;
			this.splitContainerSiteMonitoringStatusStrip.SplitterWidth = 1;
			this.splitContainerSiteMonitoringStatusStrip.TabIndex = 3;
			// 
			// glvSiteMonitoring
			// 
			this.glvSiteMonitoring.AllowDrop = true;
			this.glvSiteMonitoring.AlternateBackground = System.Drawing.Color.Linen;
			glvColumn3.ImageIndex = -1;
			glvColumn3.Name = "ColumnSite";
			glvColumn3.Text = "Site";
			glvColumn3.Width = 240;
			glvColumn4.ImageIndex = -1;
			glvColumn4.Name = "ColumnStatusAt";
			glvColumn4.Text = "Status at";
			glvColumn5.ImageIndex = -1;
			glvColumn5.Name = "ColumnStatus";
			glvColumn5.Text = "Status";
			glvColumn6.ImageIndex = -1;
			glvColumn6.ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes._Double;
			glvColumn6.Name = "ColumnResponseTime";
			glvColumn6.Text = "Response Time (sec)";
			glvColumn6.Width = 120;
			glvColumn7.CheckBoxAlign = System.Windows.Forms.HorizontalAlignment.Center;
			glvColumn7.CheckBoxes = true;
			glvColumn7.ImageIndex = -1;
			glvColumn7.ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes._Bool;
			glvColumn7.Name = "ColumnUseRefresh";
			glvColumn7.Text = "Use Refresh";
			glvColumn7.Width = 80;
			glvColumn8.ImageIndex = -1;
			glvColumn8.Name = "ColumnRefreshEvery";
			glvColumn8.Text = "Refresh Every";
			glvColumn9.BackColor = System.Drawing.Color.Linen;
			glvColumn9.CheckBoxAlign = System.Windows.Forms.HorizontalAlignment.Center;
			glvColumn9.ImageIndex = -1;
			glvColumn9.Name = "ColumnUseTestContent";
			glvColumn9.Text = "Use Test Content";
			glvColumn10.CheckBoxAlign = System.Windows.Forms.HorizontalAlignment.Center;
			glvColumn10.CheckBoxes = true;
			glvColumn10.ImageIndex = -1;
			glvColumn10.ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes._Bool;
			glvColumn10.Name = "ColumnKeepHistory";
			glvColumn10.Text = "Keep Status History";
			this.glvSiteMonitoring.Columns.AddRange( new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            glvColumn3,
            glvColumn4,
            glvColumn5,
            glvColumn6,
            glvColumn7,
            glvColumn8,
            glvColumn9,
            glvColumn10} );
			this.glvSiteMonitoring.ContextMenuStrip = this.cmsSiteMonitoring;
			this.glvSiteMonitoring.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.DisabledUnfocusSelect;
			this.glvSiteMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glvSiteMonitoring.DrawToEnd = true;
			this.glvSiteMonitoring.HeaderHeight = 23;
			this.glvSiteMonitoring.HorizontalGridLineSize = 0;
			this.glvSiteMonitoring.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.glvSiteMonitoring.ItemHeight = 23;
			this.glvSiteMonitoring.Location = new System.Drawing.Point( 0, 0 );
			this.glvSiteMonitoring.MultiSelect = true;
			this.glvSiteMonitoring.Name = "glvSiteMonitoring";
			this.glvSiteMonitoring.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.glvSiteMonitoring.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glvSiteMonitoring.Size = new System.Drawing.Size( 747, 338 );
			this.glvSiteMonitoring.TabIndex = 1;
			this.glvSiteMonitoring.Text = "glacialListView1";
			this.glvSiteMonitoring.UnfocusedSelectionColor = System.Drawing.SystemColors.Control;
			this.glvSiteMonitoring.DoubleClick += new System.EventHandler( this.siteMonitoringSettingsToolStripMenuItem_Click );
			// 
			// cmsSiteMonitoring
			// 
			this.cmsSiteMonitoring.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.selectedSitesToolStripMenuItem1,
            this.allSitesToolStripMenuItem1,
            this.toolStripSeparator21,
            this.siteMonitoringHistoryToolStripMenuItem,
            this.siteMonitoringSettingsToolStripMenuItem,
            this.toolStripSeparator16,
            this.openSelectedSiteInBrowserToolStripMenuItem} );
			this.cmsSiteMonitoring.Name = "cmsSiteMonitoring";
			this.cmsSiteMonitoring.Size = new System.Drawing.Size( 231, 126 );
			this.cmsSiteMonitoring.Opening += new System.ComponentModel.CancelEventHandler( this.cmsSiteMonitoring_Opening );
		}

		#endregion
	}
}
