/*
 * Lays out several tab pages and their context menus, and wires control events to handlers.
 */
using System;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;

namespace WebM {

	public partial class FormWebM : Form {
		#region Methods

		/// <summary>
		/// The tree and list views of scanned links share one spot; the list shows first, so its
		/// button starts disabled.
		/// </summary>
		private void InitializeComponentPart2() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWebM));
			buttonVerify.Visible = false;
			buttonVerify.Click += new System.EventHandler(this.buttonVerify_Click);

			// tabPageSitemaps
			this.tabPageSitemaps.Controls.Add(this.labelSitemapURL);
			this.tabPageSitemaps.Controls.Add(this.checkBoxSitemapPath);
			this.tabPageSitemaps.Controls.Add(this.buttonSitemapPath);
			this.tabPageSitemaps.Controls.Add(this.buttonServerPath);
			this.tabPageSitemaps.Controls.Add(this.labelUploadTo);
			this.tabPageSitemaps.Controls.Add(this.textBoxUploadTo);
			this.tabPageSitemaps.Controls.Add(this.textBoxSitemapPath);
			this.tabPageSitemaps.Controls.Add(this.textBoxSitemapURL);
			this.tabPageSitemaps.Controls.Add(this.buttonSubmitNewSitemap);
			this.tabPageSitemaps.Controls.Add(this.glvSitemaps);
			this.tabPageSitemaps.Controls.Add(this.loadingSitemaps);
			this.tabPageSitemaps.Location = new System.Drawing.Point(4, 22);
			this.tabPageSitemaps.Name = "tabPageSitemaps";
			this.tabPageSitemaps.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSitemaps.Size = new System.Drawing.Size(743, 368);
			this.tabPageSitemaps.TabIndex = 2;
			this.tabPageSitemaps.Text = "Sitemaps";
			this.tabPageSitemaps.UseVisualStyleBackColor = true;
			// 
			// labelSitemapURL
			// 
			this.labelSitemapURL.AutoSize = true;
			this.labelSitemapURL.Location = new System.Drawing.Point(6, 11);
			this.labelSitemapURL.Name = "labelSitemapURL";
			this.labelSitemapURL.Size = new System.Drawing.Size(70, 13);
			this.labelSitemapURL.TabIndex = 10;
			this.labelSitemapURL.Text = "Sitemap URL";
			// 
			// checkBoxSitemapPath
			// 
			this.checkBoxSitemapPath.AutoSize = true;
			this.checkBoxSitemapPath.Location = new System.Drawing.Point(82, 36);
			this.checkBoxSitemapPath.Name = "checkBoxSitemapPath";
			this.checkBoxSitemapPath.Size = new System.Drawing.Size(101, 17);
			this.checkBoxSitemapPath.TabIndex = 9;
			this.checkBoxSitemapPath.Text = "Upload Sitemap";
			this.checkBoxSitemapPath.UseVisualStyleBackColor = true;
			this.checkBoxSitemapPath.CheckedChanged += new System.EventHandler(this.checkBoxSitemapPath_CheckedChanged);
			// 
			// buttonSitemapPath
			// 
			this.buttonSitemapPath.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.buttonSitemapPath.Location = new System.Drawing.Point(573, 32);
			this.buttonSitemapPath.Name = "buttonSitemapPath";
			this.buttonSitemapPath.Size = new System.Drawing.Size(28, 23);
			this.buttonSitemapPath.TabIndex = 5;
			this.buttonSitemapPath.Text = "...";
			this.buttonSitemapPath.UseVisualStyleBackColor = true;
			this.buttonSitemapPath.Click += new System.EventHandler(this.buttonSitemapPath_Click);
			// 
			// buttonServerPath
			// 
			this.buttonServerPath.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.buttonServerPath.Location = new System.Drawing.Point(573, 57);
			this.buttonServerPath.Name = "buttonServerPath";
			this.buttonServerPath.Size = new System.Drawing.Size(28, 23);
			this.buttonServerPath.TabIndex = 6;
			this.buttonServerPath.Text = "...";
			this.buttonServerPath.UseVisualStyleBackColor = true;
			this.buttonServerPath.Click += new System.EventHandler(this.buttonServerPath_Click);
			// 
			// labelUploadTo
			// 
			this.labelUploadTo.AutoSize = true;
			this.labelUploadTo.Location = new System.Drawing.Point(79, 60);
			this.labelUploadTo.Name = "labelUploadTo";
			this.labelUploadTo.Size = new System.Drawing.Size(100, 13);
			this.labelUploadTo.TabIndex = 3;
			this.labelUploadTo.Text = "Upload to FTP path";
			// 
			// textBoxUploadTo
			// 
			this.textBoxUploadTo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.textBoxUploadTo.Location = new System.Drawing.Point(185, 60);
			this.textBoxUploadTo.Name = "textBoxUploadTo";
			this.textBoxUploadTo.ReadOnly = true;
			this.textBoxUploadTo.Size = new System.Drawing.Size(382, 20);
			this.textBoxUploadTo.TabIndex = 1;
			// 
			// textBoxSitemapPath
			// 
			this.textBoxSitemapPath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.textBoxSitemapPath.Location = new System.Drawing.Point(185, 34);
			this.textBoxSitemapPath.Name = "textBoxSitemapPath";
			this.textBoxSitemapPath.Size = new System.Drawing.Size(382, 20);
			this.textBoxSitemapPath.TabIndex = 4;
			// 
			// textBoxSitemapURL
			// 
			this.textBoxSitemapURL.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.textBoxSitemapURL.Location = new System.Drawing.Point(82, 8);
			this.textBoxSitemapURL.Name = "textBoxSitemapURL";
			this.textBoxSitemapURL.Size = new System.Drawing.Size(519, 20);
			this.textBoxSitemapURL.TabIndex = 2;
			this.textBoxSitemapURL.TextChanged += new System.EventHandler(this.textBoxSitemapURL_TextChanged);
			// 
			// buttonSubmitNewSitemap
			// 
			this.buttonSubmitNewSitemap.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.buttonSubmitNewSitemap.Location = new System.Drawing.Point(607, 8);
			this.buttonSubmitNewSitemap.Name = "buttonSubmitNewSitemap";
			this.buttonSubmitNewSitemap.Size = new System.Drawing.Size(130, 73);
			this.buttonSubmitNewSitemap.TabIndex = 7;
			this.buttonSubmitNewSitemap.Text = "Submit New Sitemap";
			this.buttonSubmitNewSitemap.UseVisualStyleBackColor = true;
			this.buttonSubmitNewSitemap.Click += new System.EventHandler(this.buttonSubmitNewSitemap_Click);
			// 
			// glvSitemaps
			// 
			this.glvSitemaps.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.glvSitemaps.BackColor = System.Drawing.Color.Linen;
			this.glvSitemaps.Columns.AddRange(new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnSitemap", Text = "Sitemap", Width = 160 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnType", Text = "Type", Width = 60 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnProcessed", Text = "Processed", Width = 60 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnSubmittedByMe", Text = "Submitted by me", Width = 60 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnIssues", Text = "Issues", Width = 60 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnItems", Text = "Items", Width = 60 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnSubmitted", Text = "Submitted", Width = 60 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnIndexed", Text = "Indexed", Width = 60 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { EmbeddedControlType = GlacialComponents.Controls.GLVCommon.GEmbeddedControlTypes.CheckBox, EmbeddedDisplayConditions = GlacialComponents.Controls.GLVCommon.GEmbeddedDisplayConditions.Always, ImageIndex = -1, Name = "ColumnDelete", Text = "Delete", Width = 60 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { EmbeddedControlType = GlacialComponents.Controls.GLVCommon.GEmbeddedControlTypes.CheckBox, EmbeddedDisplayConditions = GlacialComponents.Controls.GLVCommon.GEmbeddedDisplayConditions.Always, ImageIndex = -1, Name = "ColumnResubmit", Text = "Resubmit", Width = 60 }});
			this.glvSitemaps.ContextMenuStrip = this.cmsSitemaps;
			this.glvSitemaps.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.FullRow;
			this.glvSitemaps.DrawToEnd = true;
			this.glvSitemaps.GridColor = System.Drawing.Color.Linen;
			this.glvSitemaps.HeaderHeight = 23;
			this.glvSitemaps.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.glvSitemaps.ItemHeight = 23;
			this.glvSitemaps.Location = new System.Drawing.Point(2, 86);
			this.glvSitemaps.MultiSelect = true;
			this.glvSitemaps.Name = "glvSitemaps";
			this.glvSitemaps.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.glvSitemaps.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glvSitemaps.Size = new System.Drawing.Size(740, 279);
			this.glvSitemaps.TabIndex = 8;
			this.glvSitemaps.UnfocusedSelectionColor = System.Drawing.SystemColors.Control;
			this.glvSitemaps.EmbeddedControlShow += new GlacialComponents.Controls.GlacialListView.GLVBeforeEditEventHandlerDelegate(this.glvSitemaps_EmbeddedControlShow);
			this.glvSitemaps.KeyDown += new KeyEventHandler(this.glvSitemaps_KeyDown);
			this.glvSitemaps.MouseMove += new System.Windows.Forms.MouseEventHandler(this.glvSitemaps_MouseMove);
			// 
			// cmsSitemaps
			// 
			this.cmsSitemaps.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSelectedSitemapsToolStripMenuItem,
            this.deleteAllSitemapsToolStripMenuItem,
            this.resubmitSelectedSitemapsToolStripMenuItem,
            this.resubmitAllSitemapsToolStripMenuItem,
            this.cancelToolStripMenuItem,
            this.toolStripSeparator12,
            this.tsmiCopy_Sitemaps,
            this.toolStripSeparator11,
            this.tsmiRefresh_Sitemaps,
            this.toolStripSeparator9,
            this.tsmiOpenInBrowser_Sitemaps});
			this.cmsSitemaps.Name = "cmsSitemaps";
			this.cmsSitemaps.Size = new System.Drawing.Size(172, 198);
			this.cmsSitemaps.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSitemaps_Opening);
			// 
			// deleteSelectedSitemapsToolStripMenuItem
			// 
			this.deleteSelectedSitemapsToolStripMenuItem.Name = "deleteSelectedSitemapsToolStripMenuItem";
			this.deleteSelectedSitemapsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.deleteSelectedSitemapsToolStripMenuItem.Text = "Delete Selected";
			this.deleteSelectedSitemapsToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedSitemapsToolStripMenuItem_Click);
			// 
			// deleteAllSitemapsToolStripMenuItem
			// 
			this.deleteAllSitemapsToolStripMenuItem.Name = "deleteAllSitemapsToolStripMenuItem";
			this.deleteAllSitemapsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.deleteAllSitemapsToolStripMenuItem.Text = "Delete All";
			this.deleteAllSitemapsToolStripMenuItem.Click += new System.EventHandler(this.deleteAllSitemapsToolStripMenuItem_Click);
			// 
			// resubmitSelectedSitemapsToolStripMenuItem
			// 
			this.resubmitSelectedSitemapsToolStripMenuItem.Name = "resubmitSelectedSitemapsToolStripMenuItem";
			this.resubmitSelectedSitemapsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.resubmitSelectedSitemapsToolStripMenuItem.Text = "Resubmit Selected";
			this.resubmitSelectedSitemapsToolStripMenuItem.Click += new System.EventHandler(this.resubmitSelectedSitemapsToolStripMenuItem_Click);
			// 
			// resubmitAllSitemapsToolStripMenuItem
			// 
			this.resubmitAllSitemapsToolStripMenuItem.Name = "resubmitAllSitemapsToolStripMenuItem";
			this.resubmitAllSitemapsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.resubmitAllSitemapsToolStripMenuItem.Text = "Resubmit All";
			this.resubmitAllSitemapsToolStripMenuItem.Click += new System.EventHandler(this.resubmitAllSitemapsToolStripMenuItem_Click);
			// 
			// cancelToolStripMenuItem
			// 
			this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
			this.cancelToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.cancelToolStripMenuItem.Text = "Cancel";
			this.cancelToolStripMenuItem.Click += new System.EventHandler(this.cancelToolStripMenuItem_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(168, 6);
			// 
			// tsmiCopy_Sitemaps
			// 
			this.tsmiCopy_Sitemaps.Image = global::WebM.Properties.Resources.smURL1;
			this.tsmiCopy_Sitemaps.Name = "tsmiCopy_Sitemaps";
			this.tsmiCopy_Sitemaps.Size = new System.Drawing.Size(171, 22);
			this.tsmiCopy_Sitemaps.Text = "Copy URL";
			this.tsmiCopy_Sitemaps.Click += new System.EventHandler(this.tsmiCopy_Sitemaps_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(168, 6);
			// 
			// tsmiRefresh_Sitemaps
			// 
			this.tsmiRefresh_Sitemaps.Image = global::WebM.Properties.Resources.smRefresh1;
			this.tsmiRefresh_Sitemaps.Name = "tsmiRefresh_Sitemaps";
			this.tsmiRefresh_Sitemaps.Size = new System.Drawing.Size(171, 22);
			this.tsmiRefresh_Sitemaps.Text = "Refresh List";
			this.tsmiRefresh_Sitemaps.Click += new System.EventHandler(this.tsmiRefresh_Sitemaps_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(168, 6);
			// 
			// tsmiOpenInBrowser_Sitemaps
			// 
			this.tsmiOpenInBrowser_Sitemaps.Image = global::WebM.Properties.Resources.smOpenSite;
			this.tsmiOpenInBrowser_Sitemaps.Name = "tsmiOpenInBrowser_Sitemaps";
			this.tsmiOpenInBrowser_Sitemaps.Size = new System.Drawing.Size(171, 22);
			this.tsmiOpenInBrowser_Sitemaps.Text = "Open in Browser";
			this.tsmiOpenInBrowser_Sitemaps.Click += new System.EventHandler(this.tsmiOpenInBrowser_Sitemaps_Click);
			// 
			// tabPageSearchQueries
			// 
			this.tabPageSearchQueries.Controls.Add(this.glvSearchQueries);
			this.tabPageSearchQueries.Controls.Add(this.buttonRefresh);
			this.tabPageSearchQueries.Controls.Add(this.labelToDate);
			this.tabPageSearchQueries.Controls.Add(this.labelFromDate);
			this.tabPageSearchQueries.Controls.Add(this.dateTimePickerTo);
			this.tabPageSearchQueries.Controls.Add(this.dateTimePickerFrom);
			this.tabPageSearchQueries.Controls.Add(this.loadingSearchQueries);
			this.tabPageSearchQueries.Location = new System.Drawing.Point(4, 22);
			this.tabPageSearchQueries.Name = "tabPageSearchQueries";
			this.tabPageSearchQueries.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSearchQueries.Size = new System.Drawing.Size(743, 368);
			this.tabPageSearchQueries.TabIndex = 3;
			this.tabPageSearchQueries.Text = "Search Queries";
			this.tabPageSearchQueries.UseVisualStyleBackColor = true;
			// 
			// glvSearchQueries
			// 
			this.glvSearchQueries.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.glvSearchQueries.BackColor = System.Drawing.Color.Linen;
			this.glvSearchQueries.Columns.AddRange(new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnQuery", Text = "Query", Width = 200 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes.Number, Name = "ColumnImpressions", Text = "Impressions", Width = 70 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnImpressionsChange", Text = "Impressions Change", Width = 110 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes.Number, Name = "ColumnClicks", Text = "Clicks", Width = 50 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnClicksChange", Text = "Clicks Change", Width = 90 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes.Number, Name = "ColumnAvg Position", Text = "Avg Position", Width = 70 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnPositionChange", Text = "Position Change", Width = 110 }});
			this.glvSearchQueries.ContextMenuStrip = this.cmsSearchQueries;
			this.glvSearchQueries.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.FullRow;
			this.glvSearchQueries.DrawToEnd = true;
			this.glvSearchQueries.GridColor = System.Drawing.Color.Linen;
			this.glvSearchQueries.HeaderHeight = 23;
			this.glvSearchQueries.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.glvSearchQueries.ItemHeight = 23;
			this.glvSearchQueries.Location = new System.Drawing.Point(4, 35);
			this.glvSearchQueries.Name = "glvSearchQueries";
			this.glvSearchQueries.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.glvSearchQueries.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glvSearchQueries.Size = new System.Drawing.Size(736, 330);
			this.glvSearchQueries.TabIndex = 4;
			this.glvSearchQueries.UnfocusedSelectionColor = System.Drawing.SystemColors.Control;
			// 
			// cmsSearchQueries
			// 
			this.cmsSearchQueries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenInBrowser_SerachQueries});
			this.cmsSearchQueries.Name = "cmsSearchQueries";
			this.cmsSearchQueries.Size = new System.Drawing.Size(162, 26);
			this.cmsSearchQueries.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSearchQueries_Opening);
			// 
			// tsmiOpenInBrowser_SerachQueries
			// 
			this.tsmiOpenInBrowser_SerachQueries.Image = global::WebM.Properties.Resources.smOpenSite;
			this.tsmiOpenInBrowser_SerachQueries.Name = "tsmiOpenInBrowser_SerachQueries";
			this.tsmiOpenInBrowser_SerachQueries.Size = new System.Drawing.Size(161, 22);
			this.tsmiOpenInBrowser_SerachQueries.Text = "Open in Browser";
			this.tsmiOpenInBrowser_SerachQueries.Click += new System.EventHandler(this.openQueriedWordInBrowserToolStripMenuItem_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Anchor = AnchorStyles.Top;
			this.buttonRefresh.Location = new System.Drawing.Point(575, 6);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(76, 23);
			this.buttonRefresh.TabIndex = 3;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// labelToDate
			// 
			this.labelToDate.Anchor = AnchorStyles.Top;
			this.labelToDate.AutoSize = true;
			this.labelToDate.Location = new System.Drawing.Point(338, 11);
			this.labelToDate.Name = "labelToDate";
			this.labelToDate.Size = new System.Drawing.Size(49, 13);
			this.labelToDate.TabIndex = 1;
			this.labelToDate.Text = "To Date:";
			// 
			// labelFromDate
			// 
			this.labelFromDate.Anchor = AnchorStyles.Top;
			this.labelFromDate.AutoSize = true;
			this.labelFromDate.Location = new System.Drawing.Point(91, 11);
			this.labelFromDate.Name = "labelFromDate";
			this.labelFromDate.Size = new System.Drawing.Size(59, 13);
			this.labelFromDate.TabIndex = 1;
			this.labelFromDate.Text = "From Date:";
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Anchor = AnchorStyles.Top;
			this.dateTimePickerTo.CustomFormat = "dd.MM.yyyy";
			this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerTo.Location = new System.Drawing.Point(393, 9);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dateTimePickerTo.Size = new System.Drawing.Size(176, 20);
			this.dateTimePickerTo.TabIndex = 2;
			this.dateTimePickerTo.Value = new System.DateTime(2011, 6, 24, 15, 37, 40, 0);
			this.dateTimePickerTo.CloseUp += new System.EventHandler(this.dateTimePickerTo_CloseUp);
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Anchor = AnchorStyles.Top;
			this.dateTimePickerFrom.CustomFormat = "dd.MM.yyyy";
			this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(156, 9);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dateTimePickerFrom.Size = new System.Drawing.Size(176, 20);
			this.dateTimePickerFrom.TabIndex = 1;
			this.dateTimePickerFrom.Value = new System.DateTime(2011, 6, 24, 15, 37, 31, 0);
			this.dateTimePickerFrom.CloseUp += new System.EventHandler(this.dateTimePickerFrom_CloseUp);
			// 
			// tabPageLinks
			// 
			this.tabPageLinks.Controls.Add(this.glvLinks);
			this.tabPageLinks.Controls.Add(this.loadingLinks);
			this.tabPageLinks.Location = new System.Drawing.Point(4, 22);
			this.tabPageLinks.Name = "tabPageLinks";
			this.tabPageLinks.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageLinks.Size = new System.Drawing.Size(743, 368);
			this.tabPageLinks.TabIndex = 4;
			this.tabPageLinks.Text = "Links";
			this.tabPageLinks.UseVisualStyleBackColor = true;
			// 
			// glvLinks
			// 
			this.glvLinks.BackColor = System.Drawing.Color.Linen;
			this.glvLinks.Columns.AddRange(new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnDomains", Text = "Domains", Width = 400 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes.Number, Name = "ColumnLinks", Text = "Links", Width = 150 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes.Number, Name = "ColumnLinkedPages", Text = "Linked Pages", Width = 150 }});
			this.glvLinks.ContextMenuStrip = this.cmsLinks;
			this.glvLinks.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.FullRow;
			this.glvLinks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glvLinks.DrawToEnd = true;
			this.glvLinks.GridColor = System.Drawing.Color.Linen;
			this.glvLinks.HeaderHeight = 23;
			this.glvLinks.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.glvLinks.ItemHeight = 23;
			this.glvLinks.Location = new System.Drawing.Point(3, 3);
			this.glvLinks.Name = "glvLinks";
			this.glvLinks.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.glvLinks.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glvLinks.Size = new System.Drawing.Size(737, 362);
			this.glvLinks.TabIndex = 1;
			this.glvLinks.UnfocusedSelectionColor = System.Drawing.SystemColors.Control;
			// 
			// cmsLinks
			// 
			this.cmsLinks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRefresh_Links,
            this.toolStripSeparator18,
            this.tsmiOpenInBrowser_Links});
			this.cmsLinks.Name = "cmsLinks";
			this.cmsLinks.Size = new System.Drawing.Size(162, 54);
			this.cmsLinks.Opening += new System.ComponentModel.CancelEventHandler(this.cmsLinks_Opening);
			// 
			// tsmiRefresh_Links
			// 
			this.tsmiRefresh_Links.Image = global::WebM.Properties.Resources.smRefresh1;
			this.tsmiRefresh_Links.Name = "tsmiRefresh_Links";
			this.tsmiRefresh_Links.Size = new System.Drawing.Size(161, 22);
			this.tsmiRefresh_Links.Text = "Refresh List";
			this.tsmiRefresh_Links.Click += new System.EventHandler(this.tsmiRefresh_Links_Click);
			// 
			// toolStripSeparator18
			// 
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.toolStripSeparator18.Size = new System.Drawing.Size(158, 6);
			// 
			// tsmiOpenInBrowser_Links
			// 
			this.tsmiOpenInBrowser_Links.Image = global::WebM.Properties.Resources.smOpenSite;
			this.tsmiOpenInBrowser_Links.Name = "tsmiOpenInBrowser_Links";
			this.tsmiOpenInBrowser_Links.Size = new System.Drawing.Size(161, 22);
			this.tsmiOpenInBrowser_Links.Text = "Open in Browser";
			this.tsmiOpenInBrowser_Links.Click += new System.EventHandler(this.tsmiOpenInBrowser_Links_Click);
			// 
			// tabPageKeywords
			// 
			this.tabPageKeywords.Controls.Add(this.glvKeywords);
			this.tabPageKeywords.Controls.Add(this.loadingKeywords);
			this.tabPageKeywords.Location = new System.Drawing.Point(4, 22);
			this.tabPageKeywords.Name = "tabPageKeywords";
			this.tabPageKeywords.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageKeywords.Size = new System.Drawing.Size(743, 368);
			this.tabPageKeywords.TabIndex = 5;
			this.tabPageKeywords.Text = "Keywords";
			this.tabPageKeywords.UseVisualStyleBackColor = true;
			// 
			// glvKeywords
			// 
			this.glvKeywords.BackColor = System.Drawing.Color.Linen;
			this.glvKeywords.Columns.AddRange(new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnKeyword", Text = "Keyword", Width = 250 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnVariants", Text = "Variants", Width = 250 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { EmbeddedControlType = GlacialComponents.Controls.GLVCommon.GEmbeddedControlTypes.CheckBox, EmbeddedDisplayConditions = GlacialComponents.Controls.GLVCommon.GEmbeddedDisplayConditions.Always, ImageIndex = -1, ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes.Number, Name = "ColumnSignificance", Text = "Significance", Width = 200 }});
			this.glvKeywords.ContextMenuStrip = this.cmsKeywords;
			this.glvKeywords.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.FullRow;
			this.glvKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glvKeywords.DrawToEnd = true;
			this.glvKeywords.GridColor = System.Drawing.Color.Linen;
			this.glvKeywords.HeaderHeight = 23;
			this.glvKeywords.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.glvKeywords.ItemHeight = 23;
			this.glvKeywords.Location = new System.Drawing.Point(3, 3);
			this.glvKeywords.Name = "glvKeywords";
			this.glvKeywords.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.glvKeywords.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glvKeywords.Size = new System.Drawing.Size(737, 362);
			this.glvKeywords.TabIndex = 1;
			this.glvKeywords.UnfocusedSelectionColor = System.Drawing.SystemColors.Control;
			this.glvKeywords.EmbeddedControlShow += new GlacialComponents.Controls.GlacialListView.GLVBeforeEditEventHandlerDelegate(this.glvKeywords_EmbeddedControlShow);
			this.glvKeywords.MouseMove += new System.Windows.Forms.MouseEventHandler(this.glvKeywords_MouseMove);
			// 
			// cmsKeywords
			// 
			this.cmsKeywords.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRefresh_Keywords});
			this.cmsKeywords.Name = "cmsKeywords";
			this.cmsKeywords.Size = new System.Drawing.Size(135, 26);
			// 
			// tsmiRefresh_Keywords
			// 
			this.tsmiRefresh_Keywords.Image = global::WebM.Properties.Resources.smRefresh1;
			this.tsmiRefresh_Keywords.Name = "tsmiRefresh_Keywords";
			this.tsmiRefresh_Keywords.Size = new System.Drawing.Size(134, 22);
			this.tsmiRefresh_Keywords.Text = "Refresh List";
			this.tsmiRefresh_Keywords.Click += new System.EventHandler(this.tsmiRefresh_Keywords_Click);
			// 
			// tabPageDiagnostics
			// 
			this.tabPageDiagnostics.Controls.Add(this.glvDiagnostics);
			this.tabPageDiagnostics.Controls.Add(this.loadingDiagnostics);
			this.tabPageDiagnostics.Location = new System.Drawing.Point(4, 22);
			this.tabPageDiagnostics.Name = "tabPageDiagnostics";
			this.tabPageDiagnostics.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDiagnostics.Size = new System.Drawing.Size(743, 368);
			this.tabPageDiagnostics.TabIndex = 6;
			this.tabPageDiagnostics.Text = "Diagnostics";
			this.tabPageDiagnostics.UseVisualStyleBackColor = true;
			// 
			// glvDiagnostics
			// 
			this.glvDiagnostics.BackColor = System.Drawing.Color.Linen;
			this.glvDiagnostics.Columns.AddRange(new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnUrl", Text = "URL", Width = 400 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnDetail", Text = "Detail", Width = 200 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes.DateTime, Name = "ColumnDate", Text = "Date" }});
			this.glvDiagnostics.ContextMenuStrip = this.cmsDiagnostics;
			this.glvDiagnostics.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.FullRow;
			this.glvDiagnostics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glvDiagnostics.DrawToEnd = true;
			this.glvDiagnostics.GridColor = System.Drawing.Color.Linen;
			this.glvDiagnostics.HeaderHeight = 23;
			this.glvDiagnostics.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.glvDiagnostics.ItemHeight = 23;
			this.glvDiagnostics.Location = new System.Drawing.Point(3, 3);
			this.glvDiagnostics.Name = "glvDiagnostics";
			this.glvDiagnostics.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.glvDiagnostics.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glvDiagnostics.Size = new System.Drawing.Size(737, 362);
			this.glvDiagnostics.TabIndex = 1;
			this.glvDiagnostics.UnfocusedSelectionColor = System.Drawing.SystemColors.Control;
			// 
			// cmsDiagnostics
			// 
			this.cmsDiagnostics.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRefresh_Diagnostics,
            this.toolStripSeparator17,
            this.tsmiOpenInBrowser_Diagnostics});
			this.cmsDiagnostics.Name = "cmsDiagnostics";
			this.cmsDiagnostics.Size = new System.Drawing.Size(162, 54);
			this.cmsDiagnostics.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDiagnostics_Opening);
			// 
			// tsmiRefresh_Diagnostics
			// 
			this.tsmiRefresh_Diagnostics.Image = global::WebM.Properties.Resources.smRefresh1;
			this.tsmiRefresh_Diagnostics.Name = "tsmiRefresh_Diagnostics";
			this.tsmiRefresh_Diagnostics.Size = new System.Drawing.Size(161, 22);
			this.tsmiRefresh_Diagnostics.Text = "Refresh List";
			this.tsmiRefresh_Diagnostics.Click += new System.EventHandler(this.tsmiRefresh_Diagnostics_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(158, 6);
			// 
			// tsmiOpenInBrowser_Diagnostics
			// 
			this.tsmiOpenInBrowser_Diagnostics.Image = global::WebM.Properties.Resources.smOpenSite;
			this.tsmiOpenInBrowser_Diagnostics.Name = "tsmiOpenInBrowser_Diagnostics";
			this.tsmiOpenInBrowser_Diagnostics.Size = new System.Drawing.Size(161, 22);
			this.tsmiOpenInBrowser_Diagnostics.Text = "Open in Browser";
			this.tsmiOpenInBrowser_Diagnostics.Click += new System.EventHandler(this.tsmiOpenInBrowser_Diagnostics_Click);
			// 
			// tabControlSitemapGenerator
			// 
			this.tabControlSitemapGenerator.Controls.Add(this.tabPageScan);
			this.tabControlSitemapGenerator.Controls.Add(this.tabPageCreateSitemap);
			this.tabControlSitemapGenerator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlSitemapGenerator.Location = new System.Drawing.Point(0, 0);
			this.tabControlSitemapGenerator.Name = "tabControlSitemapGenerator";
			this.tabControlSitemapGenerator.SelectedIndex = 0;
			this.tabControlSitemapGenerator.Size = new System.Drawing.Size(751, 394);
			this.tabControlSitemapGenerator.TabIndex = 6;
			this.tabControlSitemapGenerator.KeyDown += new KeyEventHandler(this.tabControlSitemapGenerator_KeyDown);
			// 
			// tabPageScan
			// 
			this.tabPageScan.Controls.Add(this.comboBoxMaxTime);
			this.tabPageScan.Controls.Add(this.statusStrip1);
			this.tabPageScan.Controls.Add(this.buttonTreeView);
			this.tabPageScan.Controls.Add(this.buttonListView);
			this.tabPageScan.Controls.Add(this.labelStartUrl);
			this.tabPageScan.Controls.Add(this.labelMaxLinks);
			this.tabPageScan.Controls.Add(this.textBoxMaxLinks);
			this.tabPageScan.Controls.Add(this.labelMaxTime);
			this.tabPageScan.Controls.Add(this.textBoxMaxTime);
			this.tabPageScan.Controls.Add(this.labelMaxDepth);
			this.tabPageScan.Controls.Add(this.textBoxMaxDepth);
			this.tabPageScan.Controls.Add(this.textBoxStartUrl);
			this.tabPageScan.Controls.Add(this.buttonScan);
			this.tabPageScan.Controls.Add(this.glvSitemapLinks);
			this.tabPageScan.Controls.Add(this.tvSitemapLinks);
			this.tabPageScan.Location = new System.Drawing.Point(4, 22);
			this.tabPageScan.Name = "tabPageScan";
			this.tabPageScan.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageScan.Size = new System.Drawing.Size(743, 368);
			this.tabPageScan.TabIndex = 0;
			this.tabPageScan.Text = "Scan";
			this.tabPageScan.UseVisualStyleBackColor = true;
			// 
			// comboBoxMaxTime
			// 
			this.comboBoxMaxTime.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxMaxTime.FormattingEnabled = true;
			this.comboBoxMaxTime.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days"});
			this.comboBoxMaxTime.Location = new System.Drawing.Point(413, 36);
			this.comboBoxMaxTime.Name = "comboBoxMaxTime";
			this.comboBoxMaxTime.Size = new System.Drawing.Size(104, 21);
			this.comboBoxMaxTime.TabIndex = 17;
			this.comboBoxMaxTime.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxTime_SelectedIndexChanged);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspbScanning,
            this.tsslSlash1,
            this.tsslScanLinks,
            this.tspbScanLinks,
            this.tsslSlash2,
            this.tsslScanDepth,
            this.tspbScanDepth,
            this.tsslSlash3,
            this.tsslScanTime,
            this.tspbScanTime});
			this.statusStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.statusStrip1.Location = new System.Drawing.Point(3, 343);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.RenderMode = ToolStripRenderMode.Professional;
			this.statusStrip1.ShowItemToolTips = true;
			this.statusStrip1.Size = new System.Drawing.Size(737, 22);
			this.statusStrip1.TabIndex = 15;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tspbScanning
			// 
			this.tspbScanning.AutoToolTip = true;
			this.tspbScanning.Name = "tspbScanning";
			this.tspbScanning.Size = new System.Drawing.Size(100, 16);
			this.tspbScanning.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.tspbScanning.ToolTipText = "Scanning...";
			this.tspbScanning.Visible = false;
			// 
			// tsslSlash1
			// 
			this.tsslSlash1.Name = "tsslSlash1";
			this.tsslSlash1.Size = new System.Drawing.Size(22, 17);
			this.tsslSlash1.Text = "  |  ";
			this.tsslSlash1.Visible = false;
			// 
			// tsslScanLinks
			// 
			this.tsslScanLinks.Name = "tsslScanLinks";
			this.tsslScanLinks.Size = new System.Drawing.Size(34, 17);
			this.tsslScanLinks.Text = "Links";
			// 
			// tspbScanLinks
			// 
			this.tspbScanLinks.AutoToolTip = true;
			this.tspbScanLinks.Name = "tspbScanLinks";
			this.tspbScanLinks.Size = new System.Drawing.Size(100, 16);
			this.tspbScanLinks.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// tsslSlash2
			// 
			this.tsslSlash2.Name = "tsslSlash2";
			this.tsslSlash2.Size = new System.Drawing.Size(22, 17);
			this.tsslSlash2.Text = "  |  ";
			// 
			// tsslScanDepth
			// 
			this.tsslScanDepth.Name = "tsslScanDepth";
			this.tsslScanDepth.Size = new System.Drawing.Size(39, 17);
			this.tsslScanDepth.Text = "Depth";
			// 
			// tspbScanDepth
			// 
			this.tspbScanDepth.AutoToolTip = true;
			this.tspbScanDepth.Name = "tspbScanDepth";
			this.tspbScanDepth.Size = new System.Drawing.Size(100, 16);
			this.tspbScanDepth.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// tsslSlash3
			// 
			this.tsslSlash3.Name = "tsslSlash3";
			this.tsslSlash3.Size = new System.Drawing.Size(22, 17);
			this.tsslSlash3.Text = "  |  ";
			// 
			// tsslScanTime
			// 
			this.tsslScanTime.Name = "tsslScanTime";
			this.tsslScanTime.Size = new System.Drawing.Size(34, 17);
			this.tsslScanTime.Text = "Time";
			// 
			// tspbScanTime
			// 
			this.tspbScanTime.AutoToolTip = true;
			this.tspbScanTime.Name = "tspbScanTime";
			this.tspbScanTime.Size = new System.Drawing.Size(100, 16);
			this.tspbScanTime.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// buttonTreeView
			// 
			this.buttonTreeView.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.buttonTreeView.BackColor = System.Drawing.Color.Transparent;
			this.buttonTreeView.Image = ((System.Drawing.Image)(resources.GetObject("buttonTreeView.Image")));
			this.buttonTreeView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonTreeView.Location = new System.Drawing.Point(634, 33);
			this.buttonTreeView.Name = "buttonTreeView";
			this.buttonTreeView.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			this.buttonTreeView.Size = new System.Drawing.Size(97, 23);
			this.buttonTreeView.TabIndex = 14;
			this.buttonTreeView.Text = "Tree View";
			this.buttonTreeView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonTreeView.UseVisualStyleBackColor = false;
			this.buttonTreeView.Click += new System.EventHandler(this.buttonTreeView_Click);
			// 
			// buttonListView
			// 
			this.buttonListView.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.buttonListView.BackColor = System.Drawing.Color.Transparent;
			this.buttonListView.Enabled = false;
			this.buttonListView.Image = ((System.Drawing.Image)(resources.GetObject("buttonListView.Image")));
			this.buttonListView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonListView.Location = new System.Drawing.Point(634, 11);
			this.buttonListView.Name = "buttonListView";
			this.buttonListView.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
			this.buttonListView.Size = new System.Drawing.Size(97, 23);
			this.buttonListView.TabIndex = 14;
			this.buttonListView.Text = "List View";
			this.buttonListView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonListView.UseVisualStyleBackColor = false;
			this.buttonListView.Click += new System.EventHandler(this.buttonListView_Click);
			// 
			// labelStartUrl
			// 
			this.labelStartUrl.AutoSize = true;
			this.labelStartUrl.Location = new System.Drawing.Point(6, 14);
			this.labelStartUrl.Name = "labelStartUrl";
			this.labelStartUrl.Size = new System.Drawing.Size(54, 13);
			this.labelStartUrl.TabIndex = 8;
			this.labelStartUrl.Text = "Start URL";
			// 
			// labelMaxLinks
			// 
			this.labelMaxLinks.AutoSize = true;
			this.labelMaxLinks.Location = new System.Drawing.Point(145, 40);
			this.labelMaxLinks.Name = "labelMaxLinks";
			this.labelMaxLinks.Size = new System.Drawing.Size(83, 13);
			this.labelMaxLinks.TabIndex = 0;
			this.labelMaxLinks.Text = "Max Scan Links";
			// 
			// textBoxMaxLinks
			// 
			this.textBoxMaxLinks.Location = new System.Drawing.Point(234, 36);
			this.textBoxMaxLinks.Name = "textBoxMaxLinks";
			this.textBoxMaxLinks.Size = new System.Drawing.Size(40, 20);
			this.textBoxMaxLinks.TabIndex = 1;
			this.textBoxMaxLinks.TextChanged += new System.EventHandler(this.textBoxMaxLinks_TextChanged);
			this.textBoxMaxLinks.KeyPress += new KeyPressEventHandler(this.textBoxMaxLinks_KeyPress);
			// 
			// labelMaxTime
			// 
			this.labelMaxTime.AutoSize = true;
			this.labelMaxTime.Location = new System.Drawing.Point(280, 40);
			this.labelMaxTime.Name = "labelMaxTime";
			this.labelMaxTime.Size = new System.Drawing.Size(81, 13);
			this.labelMaxTime.TabIndex = 0;
			this.labelMaxTime.Text = "Max Scan Time";
			// 
			// textBoxMaxTime
			// 
			this.textBoxMaxTime.Location = new System.Drawing.Point(367, 36);
			this.textBoxMaxTime.Name = "textBoxMaxTime";
			this.textBoxMaxTime.Size = new System.Drawing.Size(40, 20);
			this.textBoxMaxTime.TabIndex = 1;
			this.textBoxMaxTime.TextChanged += new System.EventHandler(this.textBoxMaxTime_TextChanged);
			this.textBoxMaxTime.KeyPress += new KeyPressEventHandler(this.textBoxMaxTime_KeyPress);
			// 
			// labelMaxDepth
			// 
			this.labelMaxDepth.AutoSize = true;
			this.labelMaxDepth.Location = new System.Drawing.Point(6, 40);
			this.labelMaxDepth.Name = "labelMaxDepth";
			this.labelMaxDepth.Size = new System.Drawing.Size(87, 13);
			this.labelMaxDepth.TabIndex = 0;
			this.labelMaxDepth.Text = "Max Scan Depth";
			// 
			// textBoxMaxDepth
			// 
			this.textBoxMaxDepth.Location = new System.Drawing.Point(99, 37);
			this.textBoxMaxDepth.Name = "textBoxMaxDepth";
			this.textBoxMaxDepth.Size = new System.Drawing.Size(40, 20);
			this.textBoxMaxDepth.TabIndex = 1;
			this.textBoxMaxDepth.TextChanged += new System.EventHandler(this.textBoxMaxDepth_TextChanged);
			this.textBoxMaxDepth.KeyPress += new KeyPressEventHandler(this.textBoxMaxDepth_KeyPress);
			// 
			// textBoxStartUrl
			// 
			this.textBoxStartUrl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.textBoxStartUrl.Location = new System.Drawing.Point(66, 11);
			this.textBoxStartUrl.Name = "textBoxStartUrl";
			this.textBoxStartUrl.Size = new System.Drawing.Size(451, 20);
			this.textBoxStartUrl.TabIndex = 7;
			this.textBoxStartUrl.KeyDown += new KeyEventHandler(this.textBoxStartsWithSite_KeyDown);
			this.textBoxStartUrl.KeyPress += new KeyPressEventHandler(this.textBoxStartsWithSite_KeyPress);
			// 
			// buttonScan
			// 
			this.buttonScan.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.buttonScan.BackColor = System.Drawing.Color.Crimson;
			this.buttonScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonScan.ForeColor = System.Drawing.Color.White;
			this.buttonScan.Location = new System.Drawing.Point(523, 9);
			this.buttonScan.Name = "buttonScan";
			this.buttonScan.Size = new System.Drawing.Size(105, 48);
			this.buttonScan.TabIndex = 9;
			this.buttonScan.Text = "Scan";
			this.buttonScan.UseVisualStyleBackColor = false;
			this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
			// 
			// glvSitemapLinks
			// 
			this.glvSitemapLinks.AlternateBackground = System.Drawing.Color.Linen;
			this.glvSitemapLinks.AlternatingColors = true;
			this.glvSitemapLinks.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.glvSitemapLinks.Columns.AddRange(new GlacialComponents.Controls.GlacialListView.GLVColumn[] {
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnLinks", Text = "Link", Width = 480 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, ItemComparerType = GlacialComponents.Controls.GLVCommon.ItemComparerTypes.Number, Name = "ColumnCount", Text = "Count (Links Found)", Width = 120 },
            new GlacialComponents.Controls.GlacialListView.GLVColumn { ImageIndex = -1, Name = "ColumnStatus", Text = "Status" }});
			this.glvSitemapLinks.ContextMenuStrip = this.cmsScanGlacialListView;
			this.glvSitemapLinks.ControlStyle = GlacialComponents.Controls.GlacialListView.GLVControlStyles.FullRow;
			this.glvSitemapLinks.HeaderHeight = 23;
			this.glvSitemapLinks.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
			this.glvSitemapLinks.ImageList = this.imageListWebM16;
			this.glvSitemapLinks.ItemHeight = 23;
			this.glvSitemapLinks.Location = new System.Drawing.Point(7, 63);
			this.glvSitemapLinks.MultiSelect = true;
			this.glvSitemapLinks.Name = "glvSitemapLinks";
			this.glvSitemapLinks.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
			this.glvSitemapLinks.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glvSitemapLinks.Size = new System.Drawing.Size(732, 280);
			this.glvSitemapLinks.TabIndex = 13;
			this.glvSitemapLinks.Text = "glacialListView1";
			this.glvSitemapLinks.UnfocusedSelectionColor = System.Drawing.SystemColors.Control;
			this.glvSitemapLinks.VerticalGridLineSize = 0;
			this.glvSitemapLinks.AfterSelect += new GlacialComponents.Controls.GlacialListView.GlacialListView.GLVSelectionChangedEventDelegate(this.glvSitemapLinks_AfterSelect);
			// 
			// cmsScanGlacialListView
			// 
			this.cmsScanGlacialListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshLinkStatusToolStripMenuItem,
            this.cancelRefreshToolStripMenuItem,
            this.toolStripSeparator24,
            this.setAsStartURLToolStripMenuItem,
            this.toolStripSeparator25,
            this.openSelectedScanLinkInBrowserToolStripMenuItem});
			this.cmsScanGlacialListView.Name = "cmsScanGlacialListView";
			this.cmsScanGlacialListView.Size = new System.Drawing.Size(234, 104);
			this.cmsScanGlacialListView.Opening += new System.ComponentModel.CancelEventHandler(this.cmsScanGlacialListView_Opening);
			// 
			// refreshLinkStatusToolStripMenuItem
			// 
			this.refreshLinkStatusToolStripMenuItem.Name = "refreshLinkStatusToolStripMenuItem";
			this.refreshLinkStatusToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
			this.refreshLinkStatusToolStripMenuItem.Text = "Refresh Selected Links";
			this.refreshLinkStatusToolStripMenuItem.Click += new System.EventHandler(this.refreshLinkStatusToolStripMenuItem_Click);
			// 
			// cancelRefreshToolStripMenuItem
			// 
			this.cancelRefreshToolStripMenuItem.Name = "cancelRefreshToolStripMenuItem";
			this.cancelRefreshToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
			this.cancelRefreshToolStripMenuItem.Text = "Cancel Refresh";
			this.cancelRefreshToolStripMenuItem.Click += new System.EventHandler(this.cancelRefreshToolStripMenuItem_Click);
			// 
			// toolStripSeparator24
			// 
			this.toolStripSeparator24.Name = "toolStripSeparator24";
			this.toolStripSeparator24.Size = new System.Drawing.Size(230, 6);
			// 
			// setAsStartURLToolStripMenuItem
			// 
			this.setAsStartURLToolStripMenuItem.Image = global::WebM.Properties.Resources.smURL1;
			this.setAsStartURLToolStripMenuItem.Name = "setAsStartURLToolStripMenuItem";
			this.setAsStartURLToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
			this.setAsStartURLToolStripMenuItem.Text = "Set Selected as Start URL";
			this.setAsStartURLToolStripMenuItem.Click += new System.EventHandler(this.setAsStartURLToolStripMenuItem_Click);
			// 
			// toolStripSeparator25
			// 
			this.toolStripSeparator25.Name = "toolStripSeparator25";
			this.toolStripSeparator25.Size = new System.Drawing.Size(230, 6);
			// 
			// openSelectedScanLinkInBrowserToolStripMenuItem
			// 
			this.openSelectedScanLinkInBrowserToolStripMenuItem.Image = global::WebM.Properties.Resources.smOpenSite;
			this.openSelectedScanLinkInBrowserToolStripMenuItem.Name = "openSelectedScanLinkInBrowserToolStripMenuItem";
			this.openSelectedScanLinkInBrowserToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
			this.openSelectedScanLinkInBrowserToolStripMenuItem.Text = "Open Selected Link in Browser";
			this.openSelectedScanLinkInBrowserToolStripMenuItem.Click += new System.EventHandler(this.openSelectedScanLinkInBrowserToolStripMenuItem_Click);
			// 
			// imageListWebM16
			// 
			this.imageListWebM16.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListWebM16.ImageStream")));
			this.imageListWebM16.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListWebM16.Images.SetKeyName(0, "good");
			this.imageListWebM16.Images.SetKeyName(1, "notGood");
			this.imageListWebM16.Images.SetKeyName(2, "verified");
			this.imageListWebM16.Images.SetKeyName(3, "notVerified");
			this.imageListWebM16.Images.SetKeyName(4, "alert");
			this.imageListWebM16.Images.SetKeyName(5, "message");
			this.imageListWebM16.Images.SetKeyName(6, "new_message");
			this.imageListWebM16.Images.SetKeyName(7, "pin_red");
			this.imageListWebM16.Images.SetKeyName(8, "statusGreen");
			this.imageListWebM16.Images.SetKeyName(9, "statusRed");
			this.imageListWebM16.Images.SetKeyName(10, "statusYellow");
			this.imageListWebM16.Images.SetKeyName(11, "statusGray");
			this.imageListWebM16.Images.SetKeyName(12, "statusOrange");
			this.imageListWebM16.Images.SetKeyName(13, "statusPurple");
			// 
			// tvSitemapLinks
			// 
			this.tvSitemapLinks.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right)));
			this.tvSitemapLinks.BackColor = System.Drawing.Color.White;
			this.tvSitemapLinks.ContextMenuStrip = this.cmsScanTreeView;
			this.tvSitemapLinks.ImageIndex = 7;
			this.tvSitemapLinks.ImageList = this.imageListWebM16;
			this.tvSitemapLinks.Location = new System.Drawing.Point(7, 63);
			this.tvSitemapLinks.Name = "tvSitemapLinks";
			this.tvSitemapLinks.SelectedImageIndex = 7;
			this.tvSitemapLinks.Size = new System.Drawing.Size(732, 280);
			this.tvSitemapLinks.TabIndex = 12;
			this.tvSitemapLinks.Visible = false;
			this.tvSitemapLinks.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvSitemapLinks_NodeMouseClick);
			// 
			// cmsScanTreeView
			// 
			this.cmsScanTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandAllToolStripMenuItem,
            this.collapseAllToolStripMenuItem,
            this.toolStripSeparator7,
            this.expandAllErrorsToolStripMenuItem,
            this.toolStripSeparator8,
            this.sortAscendingToolStripMenuItem,
            this.sortDescendingToolStripMenuItem});
			this.cmsScanTreeView.Name = "cmsScanTreeView";
			this.cmsScanTreeView.Size = new System.Drawing.Size(163, 126);
			// 
			// expandAllToolStripMenuItem
			// 
			this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
			this.expandAllToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.expandAllToolStripMenuItem.Text = "Expand All";
			this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.expandToolStripMenuItem_Click);
			// 
			// collapseAllToolStripMenuItem
			// 
			this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
			this.collapseAllToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.collapseAllToolStripMenuItem.Text = "Collapse All";
			this.collapseAllToolStripMenuItem.Click += new System.EventHandler(this.collapseToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(159, 6);
			// 
			// expandAllErrorsToolStripMenuItem
			// 
			this.expandAllErrorsToolStripMenuItem.Name = "expandAllErrorsToolStripMenuItem";
			this.expandAllErrorsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.expandAllErrorsToolStripMenuItem.Text = "Expand All Errors";
			this.expandAllErrorsToolStripMenuItem.Click += new System.EventHandler(this.expandAllErrorsToolStripMenuItem_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(159, 6);
			// 
			// sortAscendingToolStripMenuItem
			// 
			this.sortAscendingToolStripMenuItem.Name = "sortAscendingToolStripMenuItem";
			this.sortAscendingToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.sortAscendingToolStripMenuItem.Text = "Sort Ascending";
			this.sortAscendingToolStripMenuItem.Click += new System.EventHandler(this.sortAscendingToolStripMenuItem_Click);
			// 
			// sortDescendingToolStripMenuItem
			// 
			this.sortDescendingToolStripMenuItem.Name = "sortDescendingToolStripMenuItem";
			this.sortDescendingToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.sortDescendingToolStripMenuItem.Text = "Sort Descending";
			this.sortDescendingToolStripMenuItem.Click += new System.EventHandler(this.sortDescendingToolStripMenuItem_Click);
			// 
			// tabPageCreateSitemap
			// 
			this.tabPageCreateSitemap.Controls.Add(this.groupBoxGetLinksFromScan);
			this.tabPageCreateSitemap.Controls.Add(this.buttonSaveSitemap);
			this.tabPageCreateSitemap.Controls.Add(this.buttonUploadSitemapToFTP);
			this.tabPageCreateSitemap.Controls.Add(this.buttonSubmitSitemap);
			this.tabPageCreateSitemap.Controls.Add(this.groupBoxSitemapLinksDefaultSettings);
			this.tabPageCreateSitemap.Controls.Add(this.panelSitemapLinks);
			this.tabPageCreateSitemap.Controls.Add(this.buttonXMLView);
			this.tabPageCreateSitemap.Controls.Add(this.buttonTableView);
			this.tabPageCreateSitemap.Location = new System.Drawing.Point(4, 22);
			this.tabPageCreateSitemap.Name = "tabPageCreateSitemap";
			this.tabPageCreateSitemap.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCreateSitemap.Size = new System.Drawing.Size(743, 368);
			this.tabPageCreateSitemap.TabIndex = 1;
			this.tabPageCreateSitemap.Text = "Create Sitemap";
			this.tabPageCreateSitemap.UseVisualStyleBackColor = true;
			// 
			// groupBoxGetLinksFromScan
			// 
			this.groupBoxGetLinksFromScan.Anchor = AnchorStyles.Top;
			this.groupBoxGetLinksFromScan.Controls.Add(this.checkBoxOverwriteIfExists);
			this.groupBoxGetLinksFromScan.Controls.Add(this.buttonGetAllLinksFromScan);
			this.groupBoxGetLinksFromScan.Controls.Add(this.buttonGetSelectedLinksFromScan);
			this.groupBoxGetLinksFromScan.Location = new System.Drawing.Point(267, 3);
			this.groupBoxGetLinksFromScan.Name = "groupBoxGetLinksFromScan";
			this.groupBoxGetLinksFromScan.Size = new System.Drawing.Size(177, 89);
			this.groupBoxGetLinksFromScan.TabIndex = 26;
			this.groupBoxGetLinksFromScan.TabStop = false;
			this.groupBoxGetLinksFromScan.Text = "Get Links from Scan";
			// 
			// checkBoxOverwriteIfExists
			// 
			this.checkBoxOverwriteIfExists.AutoSize = true;
			this.checkBoxOverwriteIfExists.Location = new System.Drawing.Point(9, 71);
			this.checkBoxOverwriteIfExists.Name = "checkBoxOverwriteIfExists";
			this.checkBoxOverwriteIfExists.Size = new System.Drawing.Size(108, 17);
			this.checkBoxOverwriteIfExists.TabIndex = 25;
			this.checkBoxOverwriteIfExists.Text = "Overwrite if exists";
			this.checkBoxOverwriteIfExists.UseVisualStyleBackColor = true;
		}

		#endregion
	}
}
