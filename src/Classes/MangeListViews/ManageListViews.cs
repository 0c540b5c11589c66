using System;
using System.Windows.Forms;
using AIM_Controller.Controls;
using AIMAPI;
using AIMAPI.Classes.Data;
using System.Drawing;
using System.Collections.Generic;
using AIM_Controller.Forms;
using AIMAPI.Classes.General;
using AIMAPI.General;
using System.IO;
using System.Text;

namespace AIM_Controller.Classes.MangeListViews {
	public class ChannelsListView : ManageListView {
		private ToolStripMenuItem messageCountMenuItem = new ToolStripMenuItem();
		private ToolStripMenuItem createChannelMenuItem = new ToolStripMenuItem();
		private ToolStripMenuItem deleteChannelMenuItem = new ToolStripMenuItem();
		private ToolStripMenuItem copyChannelsMenuItem = new ToolStripMenuItem();
		private ToolStripSeparator menuSeparator = new ToolStripSeparator();


		public ChannelsListView(TabPage tabpage, ListViewExtended listview, API api)
			: base(tabpage, listview, api) {
			this._lvlistview.HeaderStyle = ColumnHeaderStyle.Clickable;
			this._keyColumn = "Channel ID";
			// 
			messageCountMenuItem.Size = new System.Drawing.Size(169, 22);
			messageCountMenuItem.Text = "Message Count";
			messageCountMenuItem.Name = messageCountMenuItem.Text;
			messageCountMenuItem.Font = new Font(messageCountMenuItem.Font, FontStyle.Bold);
			messageCountMenuItem.Click += ChannelInfo;
			// 
			createChannelMenuItem.Size = new System.Drawing.Size(169, 22);
			createChannelMenuItem.Text = "Load Channel Value";
			createChannelMenuItem.Name = createChannelMenuItem.Text;
			createChannelMenuItem.Click += CreateChannel;
			// 
			menuSeparator.Size = new System.Drawing.Size(166, 6);
			// 
			deleteChannelMenuItem.Size = new System.Drawing.Size(169, 22);
			deleteChannelMenuItem.Text = "Delete Channel";
			deleteChannelMenuItem.Name = deleteChannelMenuItem.Text;
			deleteChannelMenuItem.Click += DeleteChannel;

			copyChannelsMenuItem.Size = new System.Drawing.Size(169, 22);
			copyChannelsMenuItem.Text = "Copy Channels";
			copyChannelsMenuItem.Name = copyChannelsMenuItem.Text;
			copyChannelsMenuItem.Click += ShowChannelDeleteDialog;

			// 
			this._csMenu.Items.Add(messageCountMenuItem);
			this._csMenu.Items.Add(this.menuSeparator);
			this._csMenu.Items.Add(this.createChannelMenuItem);
			this._csMenu.Items.Add(this.deleteChannelMenuItem);
			this._csMenu.Items.Add(this.copyChannelsMenuItem);

			this._csMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MenuOpening);
			this._lvlistview.ContextMenuStrip = this._csMenu;
			// 
			this._lvlistview.MouseUp += new MouseEventHandler(this.MouseUp);
		}

		public override void EnableMenuItems(bool enable) {
			this._csMenu.Items["Load Channel Value"].Enabled = enable;
			this._csMenu.Items["Delete Channel"].Enabled = enable;
		}

		public override void Create() {
			base.Create();
			this._lvlistview.Columns.Add("Channel Name", "Channel Name", 200);
			this._lvlistview.Columns.Add("Channel ID", "Channel ID", 100);
			this._lvlistview.Columns.Add("Description", "Description", 200);
			this._lvlistview.Columns.Add("Location", "Location", 200);
			this._lvlistview.Columns.Add("Type", "Type", 50);
			base.FillLastColumn();
		}

		public override void onAdd(object sender, EventArgs e) {
			Channel channel = (Channel)sender;
			if (channel != null) {
				this.AddItem(this.BuildItem(channel, null));
			}
		}

		public override void onUpdate(object sender, EventArgs e) {
			Channel channel = (Channel)sender;
			if (channel != null) {
				var item = base.FindItem("Channel ID", channel.Id);
				if (item != null) {
					item = this.BuildItem(channel, item);
					_lvlistview.Refresh();
				}
			}
		}

		private ListViewItem BuildItem(Channel channel, ListViewItem listviewitem) {
			ListViewItem item;
			if (listviewitem == null) {
				item = this.EmptyColumns();
			} else {
				item = listviewitem;
			}
			item.Name = "Channel Name";
			item.Text = channel.Name;
			item.SubItems[base.ColumnIndex("Channel ID")].Text = channel.Id;
			item.SubItems[base.ColumnIndex("Description")].Text = channel.Description;
			item.SubItems[base.ColumnIndex("Location")].Text = channel.Location;
			item.SubItems[base.ColumnIndex("Type")].Text = channel.ChannelType.ToString();
			
			if (channel.ChannelOnline || channel.ChannelType == ChannelType.Internal) {
				item.Font = new Font(item.Font, item.Font.Style & ~FontStyle.Strikeout);
			} else {
				item.Font = new Font(item.Font, item.Font.Style | FontStyle.Strikeout);
			}

			return base.ColourItem(item);
		}

		public override void MouseUp(object sender, EventArgs e) {
			bool enable = false;
			this.messageCountMenuItem.Visible = enable;
			this.createChannelMenuItem.Visible = enable;
			this.menuSeparator.Visible = enable;
			this.deleteChannelMenuItem.Visible = enable;
			this.copyChannelsMenuItem.Visible = enable;			

			if (this._lvlistview.SelectedItems.Count > 0) {
				enable = true;
				this.messageCountMenuItem.Visible = enable;
				if (Str2Int(this._api.APIVersion) < 4) {
					enable = false;
				}
				this.menuSeparator.Visible = enable;
				this.deleteChannelMenuItem.Visible = enable;
			}

			if (Str2Int(this._api.APIVersion) >= 4.0) {
				this.createChannelMenuItem.Visible = true;
				if (Form.ModifierKeys == Keys.Control) this.copyChannelsMenuItem.Visible = true;
			}
		}

		private void DeleteChannel(object sender, EventArgs e) {
			if (this._lvlistview.SelectedItems.Count > 0 && _api != null) {
				if (MessageBoxEx.Show(this._lvlistview.Parent,"Are you sure you wish to remove this channel?\nNOTE: You can only remove channels added to the run-time version of the channel server" , "WARNING!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					if (!this._api.DeleteChannel(this._lvlistview.SelectedItems[0].SubItems[base.ColumnIndex("Channel ID")].Text)) {
						MessageBoxEx.Show(this._lvlistview.Parent, "Error [" + this._api.Error.Code + "] Removing Channel" + "\nError Message: " + this._api.Error.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
		}

		private void ShowChannelDeleteDialog(object sender, EventArgs e) {
			if (this._api != null) {
				frmChannelDelete dlg = new frmChannelDelete() { StartPosition = FormStartPosition.CenterParent, API = _api };
				dlg.ShowDialog();
			}
		}

		private void CreateChannel(object sender, EventArgs e) {
			if (this._api != null) {
				frmCreateChannel dlg = new frmCreateChannel { StartPosition = FormStartPosition.CenterParent, Api = _api };
				dlg.ShowDialog();
			}
		}

		public void ChannelInfo(object sender, EventArgs e) {
			if (this._api != null) {
				if (this._lvlistview.SelectedItems.Count > 0) {
					frmChannelInfo dlg = new frmChannelInfo() { StartPosition = FormStartPosition.CenterParent, Api = _api, ListView = this._lvlistview };
					dlg.ShowDialog();
					dlg.Dispose();
				}
			}
		}

		public override void DoubleClick(object sender, EventArgs e) {
			this.ChannelInfo(sender, e);
		}
	}
}

namespace AIM_Controller.Classes.MangeListViews {
	public class LogListView : ManageListView {
		private bool shadeNext = true;

		private ToolStripMenuItem detailsMenuItem = new ToolStripMenuItem();
		public int LogSizeLimit = 10000;

		public LogListView(TabPage tabpage, ListViewExtended listview, API api)
			: base(tabpage, listview, api) {
			this._colorNormal = Color.FromArgb(240, 255, 233); // Light Green
			this._colorShaded = Color.FromArgb(226, 255, 211); // Green


			// 
			this._lvlistview.DoubleClick += new EventHandler(this.ShowDetails);
			// 
			ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();
			toolStripSeparator1.Size = new System.Drawing.Size(166, 6);
			// 
			detailsMenuItem.Size = new System.Drawing.Size(169, 22);
			detailsMenuItem.Text = "Details";
			// 
			detailsMenuItem.Font = new System.Drawing.Font(detailsMenuItem.Font, System.Drawing.FontStyle.Bold);
			detailsMenuItem.Click += ShowDetails;
			// 
			ToolStripMenuItem saveLogMenuItem = new ToolStripMenuItem();
			saveLogMenuItem.Size = new System.Drawing.Size(169, 22);
			saveLogMenuItem.Text = "Save Log...";
			saveLogMenuItem.Click += SaveLog;
			// 
			ToolStripMenuItem clearEntriesMenuItem = new ToolStripMenuItem();
			clearEntriesMenuItem.Size = new System.Drawing.Size(169, 22);
			clearEntriesMenuItem.Text = "Clear Entries";
			//  
			clearEntriesMenuItem.Click += ClearEntries;


			this._csMenu.Items.Add(this.detailsMenuItem);
			this._csMenu.Items.Add(toolStripSeparator1);
			this._csMenu.Items.Add(saveLogMenuItem);
			this._csMenu.Items.Add(clearEntriesMenuItem);

			this._csMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MenuOpening);
			this._lvlistview.ContextMenuStrip = this._csMenu;
			// 
			this._lvlistview.MouseUp += new MouseEventHandler(this.MouseUp);

			this._lvlistview.HideSelection = false;
		}

		public override void Create() {
			base.Create();
			this._lvlistview.Columns.Add("Log Date", "Log Date", 75);
			this._lvlistview.Columns.Add("Log Time", "Log Time", 72);
			this._lvlistview.Columns.Add("Log Action", "Log Action", 160);
			this._lvlistview.Columns.Add("Type", "Type", 40);
			this._lvlistview.Columns.Add("Log Message", "Log Message", 700);			
			base.FillLastColumn();
		}

		public override void onAdd(object sender, EventArgs e) {
			AIMAPI.API api = (AIMAPI.API)sender;
			if (api != null) {
				var logItems = new List<ListViewItem>();
				// Extact the items to the new list
				lock (api) {
					while (api.Log.Count > 0) {
						logItems.Add(this.BuildItem(api.Log.Dequeue(), null));
					}
				}

				// if the list has items then add them
				if (logItems.Count > 0) {
					this.AddItems(logItems);
				}

				// if the limit has been enabled, keep that many entries then clean them up
				if (LogSizeLimit > -1) {
					try {
						if (_lvlistview.Items.Count > LogSizeLimit) {
							lock (_lvlistview) {
								while (_lvlistview.Items.Count > LogSizeLimit) {
									_lvlistview.Items.RemoveAt(0);
								}
								UpdateTitle();
							}
						}
					}
					catch { }
				}
			}

		}

		public override void onUpdate(object sender, EventArgs e) { }

		public void AddItem(ConnectLog log, ListViewItem listviewitem) {
			this._lvlistview.Items.Add(this.BuildItem(log, listviewitem));
		}

		private ListViewItem BuildItem(ConnectLog log, ListViewItem listviewitem) {
			if (log != null) {
				ListViewItem item;
				if (listviewitem == null) {
					item = this.EmptyColumns();
				} else {
					item = listviewitem;
				}
				item.Name = "Log Date";
				item.Text = log.LogTime.ToShortDateString();
				item.SubItems[base.ColumnIndex("Log Time")].Text = log.LogTime.ToLongTimeString();
        item.SubItems[base.ColumnIndex("Log Action")].Text = log.Action.Message;
				item.SubItems[base.ColumnIndex("Type")].Text = log.MessageType.ToString();
        item.SubItems[base.ColumnIndex("Log Message")].Text = log.Message;

				switch (log.Action.Level) {
					case LogLevel.Error:
						this._colorNormal = Color.FromArgb(255, 237, 240); // Light Red
						this._colorShaded = Color.FromArgb(255, 186, 197); // Red
						break;
					case LogLevel.Information:
						this._colorNormal = Color.FromArgb(236, 247, 254); // Light Blue
						this._colorShaded = Color.FromArgb(188, 227, 251); // Blue
						break;
					case LogLevel.OK:
						this._colorNormal = Color.FromArgb(240, 255, 233); // Light Green
						this._colorShaded = Color.FromArgb(226, 255, 211); // Green
						break;
					case LogLevel.Warn:
						this._colorNormal = Color.FromArgb(255, 246, 237); // Light Orange
						this._colorShaded = Color.FromArgb(255, 221, 186); // Orange
						break;
				}
				return this.ColourItem(item);
			}
			return new ListViewItem();

		}

		public override ListViewItem ColourItem(ListViewItem item) {
			if (this.shadeNext) {
				item.BackColor = this._colorShaded;
			} else {
				item.BackColor = this._colorNormal;
			}
			this.shadeNext = !this.shadeNext;
			return item;
		}

		private void ShowDetails(object sender, EventArgs e) {
			this.ShowDetails();
		}

		private void ShowDetails() {
			if (this._lvlistview.SelectedItems.Count > 0) {
				frmLogDetail dlg = new frmLogDetail(){ StartPosition = FormStartPosition.CenterParent, ListView = this._lvlistview };
				dlg.ShowDialog();
				dlg.Dispose();
			}
		}

		private void ClearEntries(object sender, EventArgs e) {
			if (MessageBoxEx.Show(this._lvlistview.Parent,"Are you sure you wish to clear all current log entries", "Clear Entries", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				lock (_lvlistview) {
					this.Clear();
				}
			}
		}

		private void SaveLog(object sender, EventArgs e) {
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Title = "Save log as";
			dialog.Filter = "CSV Files (*.csv) | *.csv";
			dialog.OverwritePrompt = true;
			dialog.DefaultExt = ".csv";
			dialog.AddExtension = true;
			if (RegistrySettings.ScheduleFolder != null) {
				dialog.InitialDirectory = RegistrySettings.ScheduleFolder;
			}

			dialog.ShowDialog();
			if (dialog.FileName != string.Empty) {
				try {
					StringBuilder sb = new StringBuilder();
					string value = string.Empty;
					// Add Column Headers 
					foreach(ColumnHeader header in this._lvlistview.Columns) {
						if (value.Length > 0) {
							value += ",";
						}
						value += this.CsvEscape(header.Text);
					}
					 sb.AppendLine(value);

					// Add Items
					foreach (ListViewItem item in this._lvlistview.Items) {
						string rowValue = string.Empty;
						for (int iLoop = 0; iLoop < item.SubItems.Count; iLoop++) {
							if (rowValue.Length > 0) {
								rowValue += ",";
							}
							rowValue += this.CsvEscape(item.SubItems[iLoop].Text);
						}

						if (rowValue.Length > 0) {
							sb.AppendLine(rowValue);
						}
					}
					
					// Save the file
					File.WriteAllText(dialog.FileName, sb.ToString());
				}
				catch (Exception ex) {
					MessageBoxEx.Show(this._lvlistview.Parent,"Cannot save a copy of the file contents to the location specified, please make sure that you have know the location is correct and that the file is not locked for access" +"\nError message:\" " + ex.Message , "Could not save file!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			dialog.Dispose();
		}

		public override void MouseUp(object sender, EventArgs e) {
			if (this._lvlistview.Items.Count > 0) {
				bool enable = false;
				this._csMenu.Enabled = true;
				if (this._lvlistview.SelectedItems.Count > 0) {
					enable = true;
				}
				this.detailsMenuItem.Enabled = enable;
			} else {
				this._csMenu.Enabled = false;
			}
		}

		// create a fucntion to do a "CSV escape", allowing line breaks and quotations to be used
		private string CsvEscape(string value) {
			string text = value ?? string.Empty;
			return string.Format("\"{0}\"",text.Replace("\"","\"\""));
		}
		
	}
}
