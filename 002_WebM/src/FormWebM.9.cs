/*
 * Runs the sitemap-links tree's context menu, limits what can be typed into the depth, link-count
 * and refresh-time boxes, and drives the create-sitemap tab. On that tab, links are copied from
 * the scan list glvSitemapLinks into the grid dgvSitemapLinks. The grid is the only input to
 * writeXmlToFile, which builds the sitemap XML. The XML view, saving to disk, FTP upload and
 * submission all go through that writer, and upload and submit read a per-user temp.xml that
 * writeXmlToWbSitemapLinks regenerates on each call. Grid row counts decide which buttons are
 * enabled and enforce the 50000-row cap. The TextChanged handlers copy each box's text into
 * lastDepth, lastLinksCount, lastTimeCount and lastRefreshEvery only while that box is enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml; 

using WebM;

namespace WebM
{
	public partial class FormWebM : System.Windows.Forms.Form
	{
		#region SITEMAP LINKS CONTEXT MENU STRIP EVENTS
		///SITEMAP LINKS CONTEXT MENU STRIP EVENTS
		
		private void cancelRefreshToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Stops the running request that collects the URL list, then clears refreshingUrl so
			// the form no longer treats a refresh as in progress.
			requestManager.stopGetUrlListForBaseUrlRQ();
			refreshingUrl = false;
		}

		private void expandToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (tvSitemapLinks.SelectedNode != null)
			    tvSitemapLinks.SelectedNode.ExpandAll();
		}

		/// <summary>
		/// Passing false to Collapse also collapses every descendant, so the subtree is fully
		/// closed when it is next opened.
		/// </summary>
		private void collapseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (tvSitemapLinks.SelectedNode != null)
			    tvSitemapLinks.SelectedNode.Collapse(false);
		}
		
		/// <summary>
		/// The selected node's own icon is not tested; only its descendants are searched. The
		/// search starts with exp false because the selected node's ancestors are not known to be
		/// expanded.
		/// </summary>
		private void expandAllErrorsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (tvSitemapLinks.SelectedNode != null)
			    expandErrorNodes(tvSitemapLinks.SelectedNode, false );
		}
		
		/// <summary>
		/// A child counts as an error when its icon is the "notGood" image. The exp flag says
		/// whether tn and its ancestors are already open. When exp is false, tn and every ancestor
		/// up to the root are expanded; when it is true, only tn is expanded. Example: root &gt; A
		/// &gt; B, with B an error and everything collapsed: A is not an error and root is closed,
		/// so the recursion reaches A with false, then expands A and root because of B.
		/// </summary>
		private void expandErrorNodes(TreeNode tn, bool exp)
		{
			TreeNode tnParent;
		
			foreach (TreeNode tnCurrent in tn.Nodes)
			{
			    // IndexOfKey gives the current position of the "notGood" image in the image list,
			    // so the test follows the list rather than a fixed index.
			    if (tnCurrent.ImageIndex == imageListWebM16.Images.IndexOfKey("notGood"))
			    {
			    	if (!exp)
			    	{
			    		tnParent = tn;
			        	do
			        	{
							tnParent.Expand();
				        	tnParent = tnParent.Parent;
			        	}while (tnParent != null);
			        }
		    		else
		    			tn.Expand();

		    		// After tn has been expanded its whole ancestor chain is open, so the error
		    		// node's own subtree is searched with exp true.
		    		expandErrorNodes(tnCurrent, true);
			    }
			    else if (tn.IsExpanded)
			        expandErrorNodes(tnCurrent, true);   
		    	else
			    	expandErrorNodes(tnCurrent, false);
			}
		}
		
		/// <summary>
		/// start is true, so the selected node keeps its place and only its descendants are
		/// reordered.
		/// </summary>
		private void sortAscendingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			sortTreeNode(tvSitemapLinks.SelectedNode, false, true);
		}

		private void sortDescendingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			sortTreeNode(tvSitemapLinks.SelectedNode, true, true);
		}

		/// <summary>
		/// Each non-start node goes through one insertion step among its siblings, and the
		/// recursion then sorts that node's own children. String.CompareTo compares
		/// culture-sensitively. Nodes without a parent, which are the tree's top-level nodes, are
		/// never moved.
		/// </summary>
		private void sortTreeNode(TreeNode node, bool descending, bool start)
		{
			if (node != null)
			{
				//pentru nodul selectat
				if (!start)
				{
					// The backward walk starts at the previous sibling. Siblings already visited
					// by the enclosing foreach have been placed, so those earlier siblings are in
					// order.
					TreeNode tn = node.PrevNode;
					TreeNode tnParent = node.Parent;
					
					// A node that is first among its siblings, or has no parent node, is left
					// where it is.
					if (tn != null && tnParent != null)
					{
						// In descending order the walk skips earlier siblings whose text is less
						// than or equal to this node's and stops at the first greater one;
						// ascending order mirrors this. Ascending example: siblings c, a with a
						// being processed: c >= a, so tn becomes null and a is inserted at index
						// 0.
						if (descending)
					    	for(;tn != null && tn.Text.CompareTo(node.Text) <= 0; tn = tn.PrevNode);
						else
					    	for(;tn != null && tn.Text.CompareTo(node.Text) >= 0; tn = tn.PrevNode);
						
						// If the walk stopped at the direct previous sibling, the node is already
						// in place and nothing is moved.
						if (tn != node.PrevNode)
						{
							// The node is removed first. tn lies before it, so tn.NextNode.Index
							// then points just after tn, which is where the node is inserted.
							tnParent.Nodes.RemoveAt(node.Index);
							if (tn == null)
							    tnParent.Nodes.Insert(0, node);
							else
							    tnParent.Nodes.Insert(tn.NextNode.Index, node);
							
							// Update redraws the tree straight away, so the change is visible
							// while a long recursive sort is still running.
							tvSitemapLinks.Update();
						}	
					}
				}
				//pentru nodul selectat si descendentii lui
				foreach(TreeNode tn in node.Nodes) 
					sortTreeNode(tn, descending, false);
			}
		}
		#endregion
		
		/// <summary>
		/// The context-menu commands act on SelectedNode, so a right-click first selects the
		/// clicked node.
		/// </summary>
		private void tvSitemapLinks_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				tvSitemapLinks.SelectedNode = e.Node;
		}

		/// <summary>
		/// The text the key would produce is built first: the key is inserted at the caret or
		/// replaces the selection. A result above 100 sets the box to "100" and drops the key. Zero
		/// clears the box, so typing "0" into an empty box leaves it empty. Values from 1 to 100
		/// let the key through unchanged. Example: text "12", caret at the end, key "5" gives 125,
		/// so the box becomes "100".
		/// </summary>
		private void textBoxMaxDepth_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsNumber(e.KeyChar))
			{
				int depth;
				if (textBoxMaxDepth.SelectedText.Length == 0)
				{
					// With no selection, the key is inserted at SelectionStart, which is where it
					// would appear if accepted.
					depth = Convert.ToInt32(textBoxMaxDepth.Text.Insert(textBoxMaxDepth.SelectionStart, e.KeyChar.ToString()));
							
					if (depth > 100)
					{
						textBoxMaxDepth.Text = "100";
						e.Handled = true;
					}
					else if (depth == 0)
					{
						textBoxMaxDepth.Text = "";
						e.Handled = true;
					}
				}
				else if (textBoxMaxDepth.SelectedText.Length > 0)
				{
					// Only the selected span is replaced by the key.
					depth = Convert.ToInt32(textBoxMaxDepth.Text.Remove(textBoxMaxDepth.SelectionStart, textBoxMaxDepth.SelectionLength).Insert(textBoxMaxDepth.SelectionStart, e.KeyChar.ToString()));
							
					if (depth > 100)
					{
						textBoxMaxDepth.Text = "100";
						e.Handled = true;
					}
					else if (depth == 0)
					{
						textBoxMaxDepth.Text = "";
						e.Handled = true;
					}
				}
			}
			else if (Char.IsControl(e.KeyChar))
					e.Handled = false;
			else
				e.Handled = true;
		}
		
		/// <summary>
		/// While the box is disabled, changes to its text are not recorded in lastDepth.
		/// </summary>
		private void textBoxMaxDepth_TextChanged(object sender, EventArgs e)
		{
			if (textBoxMaxDepth.Enabled)
			    lastDepth = textBoxMaxDepth.Text;
		}
		
		/// <summary>
		/// Follows the same rules as the depth box, with a limit of 50000, the same row cap the
		/// sitemap grid enforces. Example: "4999" with "9" appended gives 49999, which is accepted;
		/// one more "9" makes it "50000".
		/// </summary>
		private void textBoxMaxLinks_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsNumber(e.KeyChar))
			{
				int linksCount;
				if (textBoxMaxLinks.SelectedText.Length == 0)
				{
					linksCount = Convert.ToInt32(textBoxMaxLinks.Text.Insert(textBoxMaxLinks.SelectionStart, e.KeyChar.ToString()));

					if (linksCount > 50000)
					{
						textBoxMaxLinks.Text = "50000";
						e.Handled = true;
					}
					else if (linksCount == 0)
					{
						textBoxMaxLinks.Text = "";
						e.Handled = true;
					}
				}
				else if (textBoxMaxLinks.SelectedText.Length > 0)
				{
					linksCount = Convert.ToInt32(textBoxMaxLinks.Text.Remove(textBoxMaxLinks.SelectionStart, textBoxMaxLinks.SelectionLength).Insert(textBoxMaxLinks.SelectionStart, e.KeyChar.ToString()));

					if (linksCount > 50000)
					{
						textBoxMaxLinks.Text = "50000";
						e.Handled = true;
					}
					else if (linksCount == 0)
					{
						textBoxMaxLinks.Text = "";
						e.Handled = true;
					}					
				}
			}
			else if (Char.IsControl(e.KeyChar))
					e.Handled = false;
			else
				e.Handled = true;
			
		}
		
		private void textBoxMaxLinks_TextChanged(object sender, EventArgs e)
		{
			if (textBoxMaxLinks.Enabled)
			    lastLinksCount = textBoxMaxLinks.Text;
		}
		
		/// <summary>
		/// The upper limit depends on the unit chosen in comboBoxMaxTime: 60 for seconds and for
		/// minutes, 24 for hours, 7 for days. Example: unit hours, text "2", key "5" gives 25, so
		/// the box becomes "24".
		/// </summary>
		private void textBoxMaxTime_KeyPress(object sender, KeyPressEventArgs e)
		{
			int timeCount = 0;
			switch (Settings.refresh.getRefreshEveryItem(comboBoxMaxTime.Text))
				{
					case Settings.refresh.RefreshEvery.seconds:
						timeCount = 60;
						break;
					case Settings.refresh.RefreshEvery.minutes:
						timeCount = 60;
						break;
					case Settings.refresh.RefreshEvery.hours:						
						timeCount = 24;
						break;
					case Settings.refresh.RefreshEvery.days:						
						timeCount = 7;
						break;
					default:
						timeCount = 0;
						break;
				}
		
			// An unrecognised unit gives a limit of 0. The box is then cleared and every key is
			// dropped, including control keys such as Backspace.
			if (timeCount == 0)
			{
				textBoxMaxTime.Text = "";
				e.Handled = true;
			}
			else if (Char.IsNumber(e.KeyChar))
			{
				if (textBoxMaxTime.SelectedText.Length == 0)
				{
					int tmpTime;
					tmpTime = Convert.ToInt32(textBoxMaxTime.Text.Insert(textBoxMaxTime.SelectionStart, e.KeyChar.ToString()));
					if (tmpTime > timeCount)
					{
						textBoxMaxTime.Text = timeCount.ToString();
						e.Handled = true;
					}
					else if (tmpTime == 0)
					{
						textBoxMaxTime.Text = "";
						e.Handled = true;
					}
				}
				else if (textBoxMaxTime.SelectedText.Length > 0)
				{
					int tmpTime;
					tmpTime = Convert.ToInt32(textBoxMaxTime.Text.Remove(textBoxMaxTime.SelectionStart, textBoxMaxTime.SelectionLength).Insert(textBoxMaxTime.SelectionStart, e.KeyChar.ToString()));
					if (tmpTime > timeCount)
					{
						textBoxMaxTime.Text = timeCount.ToString();
						e.Handled = true;
					}
					else if (tmpTime == 0)
					{
						textBoxMaxTime.Text = "";
						e.Handled = true;
					}					
				}
			}
			else if (Char.IsControl(e.KeyChar))
					e.Handled = false;
			else
				e.Handled = true;
		}
		
		/// <summary>
		/// While the box is disabled, its text is not recorded in lastTimeCount.
		/// </summary>
		private void textBoxMaxTime_TextChanged(object sender, EventArgs e)
		{
			if (textBoxMaxTime.Enabled)
			    lastTimeCount = textBoxMaxTime.Text;
		}
		
		/// <summary>
		/// Records the unit, then lowers the current number if it is above the new unit's limit.
		/// Example: "30" with minutes, switched to hours, becomes "24".
		/// </summary>
		private void comboBoxMaxTime_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxMaxTime.Enabled)
			    lastRefreshEvery = comboBoxMaxTime.Text;
		
			Settings.refresh.RefreshEvery re = Settings.refresh.getRefreshEveryItem(comboBoxMaxTime.Text);

			int timeCount = 0;
			switch (re)
				{
					case Settings.refresh.RefreshEvery.seconds:
						timeCount = 60;
						break;
					case Settings.refresh.RefreshEvery.minutes:
						timeCount = 60;
						break;
					case Settings.refresh.RefreshEvery.hours:						
						timeCount = 24;
						break;
					case Settings.refresh.RefreshEvery.days:						
						timeCount = 7;
						break;
					default:
						timeCount = 0;
						break;
				}
			
			// An empty box is not checked. If the unit is unrecognised the limit is 0, so any
			// positive number is replaced with "0".
			if (textBoxMaxTime.Text != "")
				if (timeCount < Convert.ToInt32(textBoxMaxTime.Text))
				{
					textBoxMaxTime.Text = timeCount.ToString();
				}
		}

		#region CREATE SITEMAP TAB CONTROLS
		/// CREATE SITEMAP TAB CONTROLS 
		private void setupNoCreateSitemapTab()
		{
			//draftul de sitemap nu exista
			//butoane
			buttonSaveSitemap.Enabled	 = false;
			buttonUploadSitemapToFTP.Enabled  = false;
			buttonSubmitSitemap.Enabled		 = false;
			
			//actiuni supra draftului de sitemap
			groupBoxSitemapLinksDefaultSettings.Enabled	= false;
			checkBoxSetPriority.Checked			= false;
			checkBoxSetLastModified.Checked		= false;
			checkBoxSetChangeFrequency.Checked	= false;
			checkBoxOverwriteIfExists.Checked	= false;
			//controale setare
			comboBoxSetChangeFrequency.Enabled		= false;
			comboBoxSetChangeFrequency.Text			= null;
			comboBoxSetPriority.Enabled				= false;
			comboBoxSetPriority.Text				= null;
			
			//linkuri de inclus/exclus in sitemap
			groupBoxGetLinksFromScan.Enabled   = false;
			// Clearing the rows and blanking the browser leaves no draft visible in either the
			// table view or the XML view.
			dgvSitemapLinks.Rows.Clear();
			dgvSitemapLinks.Enabled			   = false;
			dgvSitemapLinks.Refresh();
			// The browser is blanked twice, through DocumentText and through Navigate(""), so no
			// earlier content stays on screen.
			wbSitemapLinks.DocumentText		   = "";
			wbSitemapLinks.Navigate("");
			wbSitemapLinks.Refresh();
			
			buttonTableView.Enabled			   = false;
			buttonXMLView.Enabled			   = false;
		}
		
		/// <summary>
		/// The tab is always reset to its empty state first. Controls are re-enabled only when
		/// canDo_DemoConditionTest passes for the current site, so a failed test leaves everything
		/// disabled and cleared.
		/// </summary>
		private void setupCreateSitemapTab()
		{
			setupNoCreateSitemapTab();
			if (canDo_DemoConditionTest(currentSiteIndex))
			{
				groupBoxSitemapLinksDefaultSettings.Enabled = true;
				groupBoxGetLinksFromScan.Enabled  = true;

				// The get-links buttons need something to copy and room below the 50000-row cap.
				// Rows.Count includes the grid's placeholder new row while user rows are allowed.
				if (glvSitemapLinks.Items.Count > 0 && dgvSitemapLinks.Rows.Count < 50000)
					buttonGetAllLinksFromScan.Enabled = true;
				else
					buttonGetAllLinksFromScan.Enabled = false;
				
				if (glvSitemapLinks.SelectedItems.Count > 0 && dgvSitemapLinks.Rows.Count < 50000)
					buttonGetSelectedLinksFromScan.Enabled = true;
				else
					buttonGetSelectedLinksFromScan.Enabled = false;
				
				dgvSitemapLinks.Enabled			= true;
				// Only the button that switches to the view not currently shown is enabled.
				if (wbSitemapLinks.Visible)
					buttonTableView.Enabled		= true;
				else
					buttonXMLView.Enabled		= true;
			}
		}
		
		void buttonTableView_Click(object sender, EventArgs e)
		{
			buttonTableView.Enabled				= false;
			buttonXMLView.Enabled				= true;
			dgvSitemapLinks.Visible				= true;
			wbSitemapLinks.Visible				= false;
			dgvSitemapLinks.Focus();
		}
		
		/// <summary>
		/// The XML is regenerated from the grid before it is shown, so the browser reflects the
		/// current rows.
		/// </summary>
		void buttonXMLView_Click(object sender, EventArgs e)
		{
			buttonTableView.Enabled				= true;
			buttonXMLView.Enabled				= false;
			dgvSitemapLinks.Visible				= false;
			wbSitemapLinks.Visible				= true;
			writeXmlToWbSitemapLinks();
			wbSitemapLinks.Focus();
		}
		
		/// <summary>
		/// The grid's row count includes the placeholder new row. "Has data" therefore means more
		/// than one row, or a single row that is not the placeholder.
		/// </summary>
		void dgvSitemapLinks_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			if (dgvSitemapLinks.Rows.Count > 1 || (dgvSitemapLinks.Rows.Count == 1 && !dgvSitemapLinks.Rows[0].IsNewRow))
			{
				buttonSaveSitemap.Enabled			= true;
				buttonUploadSitemapToFTP.Enabled		= true;
				buttonSubmitSitemap.Enabled		= true;
			}
			else
			{
				buttonSaveSitemap.Enabled			= false;
				buttonUploadSitemapToFTP.Enabled	= false;
				buttonSubmitSitemap.Enabled		= false;
			}
			
			// When the count reaches 50000, manual adding and copying from the scan both stop.
			// Turning off AllowUserToAddRows also removes the placeholder row.
			if (dgvSitemapLinks.Rows.Count == 50000)
			{
				dgvSitemapLinks.AllowUserToAddRows			 = false;
				buttonGetAllLinksFromScan.Enabled			 = false;
				buttonGetSelectedLinksFromScan.Enabled		 = false;
			}			
		}

		void dgvSitemapLinks_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			// Removing rows shifts the indexes of later rows, so the count column is renumbered
			// from 1 to keep it matching row order.
			foreach (DataGridViewRow dgvr in dgvSitemapLinks.Rows)
			{
				if (!dgvr.IsNewRow)
					dgvr.Cells[ColumnCount.Name].Value = dgvr.Index + 1;
			}
			
			if (dgvSitemapLinks.Rows.Count > 1 || (dgvSitemapLinks.Rows.Count == 1 && !dgvSitemapLinks.Rows[0].IsNewRow))
			{
				buttonSaveSitemap.Enabled			= true;
				buttonUploadSitemapToFTP.Enabled	= true;
				buttonSubmitSitemap.Enabled		= true;
			}
			else
			{
				buttonSaveSitemap.Enabled			= false;
				buttonUploadSitemapToFTP.Enabled	= false;
				buttonSubmitSitemap.Enabled		= false;
			}

			// Manual adding is allowed again once the count is below the cap. The get-links
			// buttons are not changed here.
			if (dgvSitemapLinks.Rows.Count < 50000)
				dgvSitemapLinks.AllowUserToAddRows = true;
		}
		
		/// <summary>
		/// Saved sitemaps go to a Sitemaps folder inside the user's folder under the application's
		/// startup path. The folder is created when missing so the dialog can open there.
		/// </summary>
		void buttonSaveSitemap_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(Application.StartupPath + "\\" + appSettings.user + "\\" + "Sitemaps"))
				Directory.CreateDirectory(Application.StartupPath + "\\" + appSettings.user + "\\" + "Sitemaps");
			saveFileDialog1.InitialDirectory = Application.StartupPath + "\\" + appSettings.user + "\\" + "Sitemaps";
			
			// Cancelling the dialog writes nothing. writeXmlToFile also points the browser at the
			// file it wrote, so after a save the XML view shows the saved file.
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				writeXmlToFile(saveFileDialog1.FileName);

			if (dgvSitemapLinks.Visible)
				dgvSitemapLinks.Focus();
			else
				wbSitemapLinks.Focus();
		}
		
		/// <summary>
		/// The order is: ask for a name, load the site's FTP server details if they are not loaded
		/// yet, let the user choose a server folder, confirm an overwrite, upload. Any exception is
		/// written to the log file with the site title.
		/// </summary>
		void buttonUploadSitemapToFTP_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			SiteClass site;
			site = userSites[currentSiteIndex];
			if (site != null)
			{
				try
				{
					using(FormInput fi = new FormInput())
					{
						fi.setTitle("Sitemap Name");
					
						if (fi.ShowDialog() == DialogResult.OK)
						{
							if (!site.site_serverInfoInitialized)
								site.readSiteFTPServerInfo(appSettings);
							
							ServerFoldersAndFiles server = new ServerFoldersAndFiles(site.site_FTPserver, appSettings, false, true);
							server.Owner = this;
							if (server.ShowDialog() == DialogResult.OK)
							{
								bool overwrite = false;
								
								ServerClass s = server.server;
								DialogResult dr;

								// ".xml" is always appended to the typed name. The existence check
								// uses the same path as the upload.
								if (s.testServerFile(appSettings, s.fileFolderPath + "/" + fi.inpute + ".xml").isGood)
								{
									dr = MessageBox.Show("Overwrite existing file?", "File Exists", MessageBoxButtons.YesNoCancel);
						
									// Yes uploads with overwrite set, No uploads with overwrite
									// left false, and Cancel returns without uploading.
									if (dr == DialogResult.Yes)
										overwrite = true;
									else if (dr == DialogResult.Cancel)
										return;
								}
					
								// writeXmlToWbSitemapLinks rewrites temp.xml from the grid and
								// returns its path, so the upload sends the grid's current rows.
								using (StreamReader sr = new StreamReader(writeXmlToWbSitemapLinks()))
									if (s.uploadXmlFile(appSettings, s.fileFolderPath + "/" + fi.inpute + ".xml", sr.ReadToEnd(), overwrite).isGood)
										addMessage("Sitemap " + fi.inpute + ".xml was uploaded to " + s.fileFolderPath);
									else
										addMessage("Sitemap " + fi.inpute + ".xml was not uploaded to " + s.fileFolderPath);						
								
								// The Tag keeps the site title joined to the remote path of the
								// file just uploaded.
								buttonUploadSitemapToFTP.Tag = (object)(site.siteTitle + s.fileFolderPath + "/" + fi.inpute + ".xml");
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogFile.writeLogFile(ex, "Error Uploading Sitemap for Site " + site.siteTitle);
				}
			}
			Cursor.Current = Cursors.Default;			
		}

		/// <summary>
		/// Uploads like the upload handler, but the name comes from a sitemap URL. After uploading,
		/// the URL is submitted to the site and the sitemap list is refreshed and repainted.
		/// </summary>
		void buttonSubmitSitemap_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			SiteClass site;
			site = userSites[currentSiteIndex];
			if (site != null)
			{
				try
				{
					using(FormInput fi = new FormInput())
					{
						fi.setTitle("Sitemap URL");
						fi.onInputTextChanged += new EventHandler(textBoxSitemapURL_TextChanged);
					
						if (fi.ShowDialog() == DialogResult.OK)
						{
							if (!site.site_serverInfoInitialized)
								site.readSiteFTPServerInfo(appSettings);
							
							ServerFoldersAndFiles server = new ServerFoldersAndFiles(site.site_FTPserver, appSettings, false, true);
							server.Owner = this;
							if (server.ShowDialog() == DialogResult.OK)
							{
								bool overwrite = false;
								
								ServerClass s = server.server;
								string sitemapFilename_WithSomeSubfolder_FTPserverFolder = fi.inpute;
								// Only the last '/'-separated segment becomes the remote file
								// name. Example: "maps/site" gives "site". An input ending in '/'
								// gives an empty segment, so the name becomes ".xml".
								string sFtpFilenameWithoutExtensions = sitemapFilename_WithSomeSubfolder_FTPserverFolder.Split(new char[] {'/'})  [fi.inpute.Split(new char[] {'/'}).Length - 1];
								if (!sFtpFilenameWithoutExtensions.EndsWith(".xml"))
									sFtpFilenameWithoutExtensions = sFtpFilenameWithoutExtensions + ".xml";
								
								if (s.testServerFile(appSettings, s.fileFolderPath + "/" + sFtpFilenameWithoutExtensions).isGood)
								{
									DialogResult dr = MessageBox.Show("Overwrite existing file?", "File Exists", MessageBoxButtons.YesNoCancel);
						
									if (dr == DialogResult.Yes)
										overwrite = true;
									else if (dr == DialogResult.Cancel)
										return;
								}
					
								using (StreamReader sr = new StreamReader(writeXmlToWbSitemapLinks()))
									if (s.uploadXmlFile(appSettings, s.fileFolderPath + "/" + sFtpFilenameWithoutExtensions, sr.ReadToEnd(), overwrite).isGood)
										addMessage("Sitemap " + sFtpFilenameWithoutExtensions + " was uploaded to " + s.fileFolderPath);
									else
										addMessage("Sitemap " + sFtpFilenameWithoutExtensions + " was not uploaded to " + s.fileFolderPath);						
								
								buttonUploadSitemapToFTP.Tag = (object)(site.siteTitle + s.fileFolderPath + "/" + sFtpFilenameWithoutExtensions);
								
								// Submission uses the full text that was typed, not the remote
								// file path.
								if (site.addSitemap(appSettings, fi.inpute))
									addMessage("Sitemap " + fi.inpute + " was submitted");
								else
									addMessage("Sitemap " + fi.inpute + " was not submitted");
								
								// The site's sitemap list is reloaded and repainted whether or not
								// the submission succeeded.
								site.refreshSiteSitemaps(appSettings);
								paintGLVSitemaps();
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogFile.writeLogFile(ex, "Error Submitting Sitemap for Site " + site.siteTitle);
				}
			}
			Cursor.Current = Cursors.Default;
		}
		
		void checkBoxSetChangeFrequency_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxSetChangeFrequency.Checked)
				comboBoxSetChangeFrequency.Enabled = true;
			else
				comboBoxSetChangeFrequency.Enabled = false;
		}

		void checkBoxSetPriority_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxSetPriority.Checked)
				comboBoxSetPriority.Enabled = true;
			else
				comboBoxSetPriority.Enabled = false;
		}
		
		/// <summary>
		/// Only selected scan items are added. A link already in the grid is updated only when
		/// "overwrite if exists" is checked.
		/// </summary>
		void buttonGetSelectedLinksFromScan_Click(object sender, EventArgs e)
		{
			foreach (GLVItem glvi in glvSitemapLinks.SelectedItems)
				addDGVRowToDgvSitemapLinks(glvi);
			
			// The XML is rewritten after the rows are added, so the browser view and temp.xml
			// match the grid.
			writeXmlToWbSitemapLinks();
			
			if (dgvSitemapLinks.Visible)
				dgvSitemapLinks.Focus();	
			else
				wbSitemapLinks.Focus();
		}

		void buttonGetAllLinksFromScan_Click(object sender, EventArgs e)
		{
			foreach (GLVItem glvi in glvSitemapLinks.Items)
				addDGVRowToDgvSitemapLinks(glvi);				
			
			writeXmlToWbSitemapLinks();
			
			if (dgvSitemapLinks.Visible)
				dgvSitemapLinks.Focus();	
			else
				wbSitemapLinks.Focus();
		}

		/// <summary>
		/// Fills one grid row from one scan item, keyed by the link text. The options read at the
		/// moment of the call set the last-modified, change-frequency and priority cells. Any
		/// exception is swallowed, so a bad item does not stop a bulk add.
		/// </summary>
		private void addDGVRowToDgvSitemapLinks(GLVItem item)
		{
			DataGridViewRow dgvr = null;
			try
			{
			// The link is read from the scan list's ColumnLinks column and looked up among the
			// grid's existing rows.
			dgvr = getDgvSitemapLinksRow(item.SubItems[glvSitemapLinks.Columns.GetColumnIndex("ColumnLinks")].Text);
			if (dgvr == null)
			{
				// Rows.Add returns the added row's index, which holds whether or not the 50000
				// cap has just turned the new-row placeholder off.
				dgvr = dgvSitemapLinks.Rows[dgvSitemapLinks.Rows.Add()];
			}
			else if (checkBoxOverwriteIfExists.Checked == false)
				return;
			
			// The count column holds the 1-based row position.
			dgvr.Cells[ColumnCount.Name].Value     		= dgvr.Index + 1;
			dgvr.Cells[ColumnLink.Name].Value			= item.SubItems[glvSitemapLinks.Columns.GetColumnIndex("ColumnLinks")].Text;
			
			// The item's Tag is used only when it is a DateTime array of length 2. Element 0
			// becomes lastmod in yyyy-MM-dd form.
			if (checkBoxSetLastModified.Checked && item.Tag != null && item.Tag.GetType() == typeof(DateTime[]) && ((DateTime[])item.Tag).Length == 2)
				dgvr.Cells[ColumnLastModified.Name].Value   = ((DateTime[])item.Tag)[0].ToString("yyyy-MM-dd");
			else
				dgvr.Cells[ColumnLastModified.Name].Value   = "";
			
			// A fixed frequency is copied from the combo. "analyze" derives it from the Tag's two
			// dates in order, and "never" is used when there are no dates. An unchecked option
			// leaves the cell empty, which leaves changefreq out of the XML.
			if (checkBoxSetChangeFrequency.Checked)
				if (comboBoxSetChangeFrequency.Text != "analyze")
					dgvr.Cells[ColumnChangeFrequency.Name].Value    = comboBoxSetChangeFrequency.Text;
				else if (item.Tag != null && item.Tag.GetType() == typeof(DateTime[]) && ((DateTime[])(item.Tag)).Length== 2)
					dgvr.Cells[ColumnChangeFrequency.Name].Value    = getLinkChangeFrequency(((DateTime[])item.Tag)[0], ((DateTime[])item.Tag)[1]);
				else
					dgvr.Cells[ColumnChangeFrequency.Name].Value    = "never";
			else
				dgvr.Cells[ColumnChangeFrequency.Name].Value   = "";
			
			// "analyze" sets priority from this link's count relative to the largest count, which
			// is kept in glvSitemapLinks.Tag.
			if (checkBoxSetPriority.Checked)
				if (comboBoxSetPriority.Text != "analyze")
					dgvr.Cells[ColumnPriority.Name].Value           = comboBoxSetPriority.Text;
				else
				{
					int linksCount = 0;
					int linksCountMax = 0;
					
					try
					{
						// If the count cannot be parsed it stays 0, which gives priority "0.0".
						linksCount   = Convert.ToInt32(item.SubItems[glvSitemapLinks.Columns.GetColumnIndex("ColumnCount")].Text);
					}
					catch{};
					// If the Tag is missing or is not an int, the maximum stays 0, and
					// getLinkPriority then returns "0.0".
					if (glvSitemapLinks.Tag != null)
					    try {linksCountMax = (int)glvSitemapLinks.Tag;}	catch{};
					dgvr.Cells[ColumnPriority.Name].Value   = getLinkPriority(linksCount, linksCountMax);					
				}	
			else
				dgvr.Cells[ColumnPriority.Name].Value  = "";
			}
			catch { }
		}

		/// <summary>
		/// Existing entities are decoded so that a URL already containing "&amp;amp;" is not
		/// escaped twice; XmlWriter escapes the five XML special characters when it writes the value.
		/// </summary>
		private string entityEscapeUrl(string URL)
		{
			// XmlWriter already checks for special chars and escapes them so we
			// must first unescape existing escape sequences
			URL = URL.Replace("&amp;", "&");
			// "&amp;" is decoded first, so an input of "&amp;lt;" ends as "<".
			URL = URL.Replace("&apos;", "'");
			URL = URL.Replace("&quot;", "\"");
			URL = URL.Replace("&gt;", ">");
			URL = URL.Replace("&lt;", "<");
			return URL;
		}
		
		private string writeXmlToWbSitemapLinks()
		{
			// The working file is rewritten on every call; upload and submit read their content
			// from this path. The user's folder does not exist until something of theirs is saved.
			Directory.CreateDirectory(Application.StartupPath + "\\" + appSettings.user);
			writeXmlToFile(Application.StartupPath + "\\" + appSettings.user + "\\" + "temp.xml");
			// When the grid has no data rows, writeXmlToFile deletes this file, so the returned
			// path may not exist.
			return Application.StartupPath + "\\" + appSettings.user + "\\" + "temp.xml";
		}

		/// <summary>
		/// Writes only when the grid has at least one data row. Otherwise it deletes the target
		/// file and blanks the browser.
		/// </summary>
		private void writeXmlToFile(string file)
		{			
			//urlset
			if (dgvSitemapLinks.Rows.Count > 1 || (dgvSitemapLinks.Rows.Count == 1 && !dgvSitemapLinks.Rows[0].IsNewRow))
			{
				try
				{
					XmlWriterSettings xws = new XmlWriterSettings();
					xws.Indent = true;
					xws.ConformanceLevel = ConformanceLevel.Auto;
					xws.Encoding = System.Text.Encoding.UTF8;
					
					// File.Create makes an empty file or truncates an existing one before the
					// writer opens it.
					File.Create(file).Close();
					
					using (XmlWriter xw = XmlWriter.Create(file, xws))
					{
						//\ urlset
						xw.WriteStartElement("urlset", "http://www.sitemaps.org/schemas/sitemap/0.9");
		
				        // The placeholder new row and a row without a link (loc is obligatory) are
				        // skipped before their url element is opened.
				        foreach (DataGridViewRow dgvr in dgvSitemapLinks.Rows)
						{
					        if (!dgvr.IsNewRow && dgvr.Cells[ColumnLink.Name].Value != null && dgvr.Cells[ColumnLink.Name].Value.ToString() != "")
					        {
					        	try
								{
					        		//url
					        		xw.WriteStartElement("url");

					        		//loc -> obligatoriu
					        		xw.WriteStartElement("loc");
									xw.WriteValue(entityEscapeUrl(dgvr.Cells[ColumnLink.Name].Value.ToString()));
				        			xw.WriteEndElement();
				        			
									//lastmod -> optional
									if (dgvr.Cells[ColumnLastModified.Name].Value != null && 
				        			    dgvr.Cells[ColumnLastModified.Name].Value.ToString() != "")
				        			{
										xw.WriteStartElement("lastmod");
										xw.WriteValue(dgvr.Cells[ColumnLastModified.Name].Value.ToString());
				        				xw.WriteEndElement();	
				        			}
									
									//changefreq -> optional
									if (dgvr.Cells[ColumnChangeFrequency.Name].Value != null	&&
				        			    dgvr.Cells[ColumnChangeFrequency.Name].Value.ToString() != "")
				        			{
										xw.WriteStartElement("changefreq");
										xw.WriteValue(dgvr.Cells[ColumnChangeFrequency.Name].Value.ToString());
				        				xw.WriteEndElement();		
				        			}

									//priority -> optional
									if (dgvr.Cells[ColumnPriority.Name].Value != null &&
				        			    dgvr.Cells[ColumnPriority.Name].Value.ToString() != "")
				        			{
										xw.WriteStartElement("priority");
										xw.WriteValue(dgvr.Cells[ColumnPriority.Name].Value.ToString());
				        				xw.WriteEndElement();		
				        			}
									
				        			//\ url
				        			xw.WriteEndElement();
								}
								catch {}
					        }

						}
					
				        //\ urlset
				        xw.WriteEndElement();
				        xw.Close();
					
				        // Whichever file was written is shown in the browser, whether it is
				        // temp.xml or a saved file.
				        wbSitemapLinks.Navigate(file);    
					}
				}
				catch (Exception ex)
				{
					LogFile.writeLogFile(ex, "Write XML to XML View Error");
				}
			}
			else
			{
				// A failed delete is ignored, and the browser is blanked either way.
				if (File.Exists(file))
				{
					try
					{
						File.Delete(file);
					}
					catch {}
				}
				wbSitemapLinks.Navigate("");
			}
		}
		
		/// <summary>
		/// The priority is the link count divided by the maximum, rounded to one decimal. The
		/// current culture's decimal separator is replaced with "." for the XML. Example: 3 of 8 is
		/// 0.375, giving "0.4". A count above the maximum gives more than 1, so 12 of 8 gives
		/// "1.5".
		/// </summary>
		private string getLinkPriority(int countLinks, int countLinksMax)
		{
			string priority = "0.0";
			
			// A maximum of 0 leaves the default "0.0" and avoids dividing by zero.
			if (countLinksMax != 0)
				priority = ((double)countLinks / (double)countLinksMax).ToString("0.0").Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");

			return priority;
		}
		
		/// <summary>
		/// Compares calendar fields of lastModified with now, field by field, to pick a sitemap
		/// frequency. A now that is earlier than lastModified gives "never".
		/// </summary>
		private string getLinkChangeFrequency(DateTime lastModified, DateTime now)
		{
			try
			{
				// In a later year, "yearly" means at least a full year has passed; otherwise
				// "monthly". Example: lastModified in month 5, now in month 3 of the next year
				// gives "monthly".
				if (now.Year > lastModified.Year)
				{
					if (now.Month > lastModified.Month)
						return "yearly";
					else if (now.Month == lastModified.Month)
					{
						if (now.Day > lastModified.Day)
							return "yearly";
						else if (now.Day == lastModified.Day)
						{
							if (now.Hour > lastModified.Hour)
								return "yearly";
							else if (now.Hour == lastModified.Hour)
							{
								if (now.Minute > lastModified.Minute)
									return "yearly";
								else if (now.Minute == lastModified.Minute)
								{
									if (now.Second >= lastModified.Second)
										return "yearly";
									else
										return "monthly";
								}
								else
									return "monthly";	
							}
							else
								return "monthly";
						}
						else
							return "monthly";
					}
					else
						return "monthly";					
				}
				else if (now.Year == lastModified.Year)
				{
					// In the same year, a later month gives "monthly" however few days have
					// passed.
					if (now.Month > lastModified.Month)	
						return "monthly";
					else if (now.Month == lastModified.Month)
					{
						// Within the same month, a gap of more than 7 days gives "weekly" and 1 to
						// 7 days gives "daily". Example: day 2 and day 10 give a gap of 8, so
						// "weekly".
						if (now.Day - lastModified.Day > 7)
							return "weekly";
						else if (now.Day > lastModified.Day)
							return "daily";
						else if (now.Day == lastModified.Day)	//asta e cand e o singura zi
						{
							// On the same day, a later hour gives "hourly" and the same hour gives
							// "always".
							if (now.Hour > lastModified.Hour)
								return "hourly";
							else if (now.Hour == lastModified.Hour)
								return "always";
							else
								return "never";
						}
						else
							return "never";
					}
					else
						return "never";						
				
				}
				else
				{
					return "never";	
				}
			}
			catch
			{
				return "never";	
			}
		}
		
		/// <summary>
		/// Scans the rows in order and returns the first row whose link text equals the argument
		/// exactly, case included. It returns null when nothing matches. The placeholder row has a
		/// null link cell and is skipped.
		/// </summary>
		private DataGridViewRow getDgvSitemapLinksRow(string link)
		{
			foreach (DataGridViewRow dgvr in dgvSitemapLinks.Rows)
			{
				if (dgvr.Cells["ColumnLink"].Value != null)
				{
					if (dgvr.Cells["ColumnLink"].Value.ToString() == link)
						return dgvr;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Other cells cannot be edited until the row has a link. The edit is cancelled and the
		/// row's link cell is selected instead.
		/// </summary>
		private void dgvSitemapLinks_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (ColumnLink.Index != e.ColumnIndex)
			{
				object o = dgvSitemapLinks.Rows[e.RowIndex].Cells[ColumnLink.Name].Value;
				if (o == null || o.ToString() == "")
				{
					e.Cancel = true;
					dgvSitemapLinks.ClearSelection();
					dgvSitemapLinks.Rows[e.RowIndex].Cells[ColumnLink.Name].Selected = true;
				}
			}
		}
		
		/// <summary>
		/// A last-modified entry is parsed with Convert.ToDateTime under the current culture and
		/// stored as yyyy-MM-dd. Unparsable input, or an emptied cell whose null value throws,
		/// becomes "".
		/// </summary>
		private void dgvSitemapLinks_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (ColumnLastModified.Index == e.ColumnIndex)
			{
				try
				{
					DateTime dt;
					dt = Convert.ToDateTime(dgvSitemapLinks.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
					dgvSitemapLinks.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dt.ToString("yyyy-MM-dd");
				}
				catch
				{
					dgvSitemapLinks.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
				}
			}
			else if (ColumnLink.Index == e.ColumnIndex)
			{
				// Finishing a link edit numbers the row, which gives a count to rows the user
				// types in by hand.
				dgvSitemapLinks.Rows[e.RowIndex].Cells[ColumnCount.Name].Value = e.RowIndex + 1;
			}
		}

	    /// <summary>
	    /// Enables each context-menu item from the current selection, each time just before the
	    /// menu opens.
	    /// </summary>
	    void cmsCreateSitemapDGV_Opening(object sender, CancelEventArgs e)
	    {
	    	// && binds tighter than ||, so opening is allowed for one selected row that is not the
	    	// placeholder, or for a single selected cell in the link column.
	    	if (dgvSitemapLinks.SelectedRows.Count == 1 && !dgvSitemapLinks.SelectedRows[0].IsNewRow || 
	        	(dgvSitemapLinks.SelectedCells.Count == 1 && dgvSitemapLinks.SelectedCells[0].ColumnIndex == ColumnLink.Index))
	        	openSelectedSitemapLinkInBrowserToolStripMenuItem.Enabled = true;
	        else
		       	openSelectedSitemapLinkInBrowserToolStripMenuItem.Enabled = false;
	    
	        // Delete-selected is enabled for any row selection except one made of only the
	        // placeholder row.
	        if (dgvSitemapLinks.SelectedRows.Count > 0	&& 
	        	(dgvSitemapLinks.SelectedRows.Count != 1 || !dgvSitemapLinks.SelectedRows[0].IsNewRow))
		       	deleteSelectedToolStripMenuItem.Enabled = true;
		    else
		       	deleteSelectedToolStripMenuItem.Enabled = false;
		    
		    // Delete-all is enabled only when at least one data row exists beside the placeholder.
		    if (dgvSitemapLinks.Rows.Count > 0 && 
	        	(dgvSitemapLinks.Rows.Count != 1 || !dgvSitemapLinks.Rows[0].IsNewRow))
		       	deleteAllToolStripMenuItem.Enabled = true;
		    else
		       	deleteAllToolStripMenuItem.Enabled = false;
	    }
		#endregion
    }
}
