#region Using Directives
// Allows the use of classes without requiring to respecify the namespace (e.g. allows to use File instead of System.IO.File)
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AIM_Controller.Controls;
using AIMAPI.Classes.Data;
#endregion

namespace AIM_Controller.Forms
{
	public class frmChannelConnect : Form
	{
		#region Private Member Variables
		/// <summary>
		/// Set through Api before the form loads. While it is null, Load fills no channels,
		/// selecting a channel changes no modes, and Connect does nothing.
		/// </summary>
		private AIMAPI.API api = null;
		/// <summary>
		/// Source of the selected device row. Load reads the first selected item's "ID" and "Host
		/// Name" cells from it.
		/// </summary>
		private ListViewExtended listView = null;

		private IContainer components = null;
		private Label lblId;
		private TextBox txtId;
		private Label lblName;
		private TextBox txtName;
		private GroupBox grpDevice;
		private GroupBox grpConnection;
		private ComboBox cboChannel;
		private Label lblChannel;
		private Button btnConnect;
		private Button btnCancel;
		private Panel pnlMode;
		private RadioButton rdoExclusive;
		private RadioButton rdoControl;
		private RadioButton rdoShared;
		private RadioButton rdoView;
		private Label lblMode;
		#endregion

		#region Constructors
		public frmChannelConnect()
		{
			this.InitializeComponent();

			// Focus starts on the channel list rather than on the first control in tab order.
			this.ActiveControl = this.cboChannel;
		}
		#endregion
		#region Accessors
		public ListViewExtended ListView { get { return this.listView; } set { this.listView = value; } }
		public AIMAPI.API Api { set { this.api = value; } }
		#endregion

		#region Public Member Functions
		/// <summary>
		/// Returns 0 when the key is absent. A list without a "Host Name" column therefore shows
		/// its first column's text as the name instead of throwing.
		/// </summary>
		public int ColumnIndex(string key)
		{
			// Finds the index of the specifed column
			if (this.listView.Columns.IndexOfKey(key) == -1)
			{
				return 0;
			}
			return listView.Columns[key].Index;
		}
		#endregion

		#region Private Member Functions

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Needs ListView to have a selected row. Without one, every field stays empty, and Connect
		/// later does nothing because the device ID is empty.
		/// </summary>
		private void frmChannelConnect_Load(object sender, EventArgs e)
		{
			// make sure they have items in the list
			if (this.listView != null)
			{
				if (this.listView.SelectedItems.Count > 0)
				{
					ListViewItem selectedItem = this.listView.SelectedItems[0];
					this.txtId.Text = selectedItem.SubItems[this.ColumnIndex("ID")].Text;
					this.txtName.Text = selectedItem.SubItems[this.ColumnIndex("Host Name")].Text;
					// Set before any items are added, so the channels are listed alphabetically by
					// their ToString text.
					this.cboChannel.Sorted = true;


					// If the API has been passed, populate the channels collection comboBox
					if (this.api != null)
					{
						// Holds the channel the device is on now, found by matching its ID among
						// the receivers. It stays empty when the device is not listed or has no
						// channel name.
						string channelName = string.Empty;

						lock (this.api.Receivers)
						{
							foreach (Device device in this.api.Receivers)
							{
								if (device.Id == this.txtId.Text)
								{
									if (device.ChannelName != string.Empty)
									{
										channelName = device.ChannelName;
										break;
									}
								}
							}
						}
						lock (this.api.Channels)
						{
							foreach (Channel channel in this.api.Channels)
							{
								if (channel.ChannelType == AIMAPI.Classes.Data.ChannelType.Receiver)
								{
									var item = new frmChannelConnect.ComboboxItem();
									item.Text = channel.Name;
									item.Value = channel.Id;
									this.cboChannel.Items.Add(item);
									// On a DropDownList combo, setting Text selects the matching
									// item. That raises SelectedIndexChanged, which applies the
									// channel's allowed modes.
									if (channelName != string.Empty && channel.Name == channelName)
									{
										this.cboChannel.Text = channelName;
									}
								}
							}
						}
						// When no current channel matched, a default is picked. If there are no
						// receiver channels at all, a placeholder is shown and connecting is
						// blocked.
						if (this.cboChannel.Text == string.Empty)
						{
							if (this.cboChannel.Items.Count > 0)
							{
								lock (this.api.Channels)
								{
									// The default is the first receiver channel in API order, not
									// the first one in the alphabetically sorted list.
									Channel firstChannel = this.api.Channels.First(channel => channel.ChannelType == AIMAPI.Classes.Data.ChannelType.Receiver);
									this.cboChannel.Text = firstChannel.Name;
								}
							}
							else
							{
								if (this.cboChannel.Items.Count == 0)
								{
									string noChannels = "No channels available";
									this.cboChannel.Items.Add(noChannels);
									this.cboChannel.Text = noChannels;
									this.btnConnect.Enabled = false;
									this.pnlMode.Enabled = false;
								}
							}
						}
						// A version that does not parse as a whole number counts as 0, so Control
						// is disabled for it too.
						if (this.ParseVersion(this.api.APIVersion) < 4)
						{
							this.rdoControl.Enabled = false;
						}
					}
				}
			}
		}
		/// <summary>
		/// Re-enables all four modes first. Then it disables each mode that any channel named like
		/// the selection marks as Hidden or Disabled.
		/// </summary>
		private void cboChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// if the API has been passed, enable only the modes the selected channel allows
			if (this.api != null)
			{
				this.rdoView.Enabled = true;
				this.rdoShared.Enabled = true;
				this.rdoControl.Enabled = true;
				this.rdoExclusive.Enabled = true;
				lock (this.api.Channels)
				using (IEnumerator<Channel> enumerator = this.api.Channels.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Channel channel = enumerator.Current;
						if (channel.Name == this.cboChannel.Text)
						{
							if (channel.ViewButton == ViewType.Hidden || channel.ViewButton == ViewType.Disabled)
							{
								this.rdoView.Enabled = false;
							}
							if (channel.SharedButton == ViewType.Hidden || channel.SharedButton == ViewType.Disabled)
							{
								this.rdoShared.Enabled = false;
							}
							if (channel.ExclusiveButton == ViewType.Hidden || channel.ExclusiveButton == ViewType.Disabled)
							{
								this.rdoExclusive.Enabled = false;
							}
							if (channel.ControlButton == ViewType.Hidden || channel.ControlButton == ViewType.Disabled)
							{
								this.rdoControl.Enabled = false;
							}
						}
					}
				}

				// Repeated here because the loop above re-enables Control on every selection
				// change.
				if (this.ParseVersion(this.api.APIVersion) < 4)
				{
					this.rdoControl.Enabled = false;
				}

				// a mode the channel forbids is not kept checked: the first mode it allows takes its place
				RadioButton[] modes = { this.rdoShared, this.rdoView, this.rdoControl, this.rdoExclusive };
				// Example: Locked is checked but the channel hides it. If View is allowed, View
				// becomes checked; otherwise Control, then Exclusive. If none is allowed, all end
				// unchecked and Connect falls back to Locked.
				if (Array.Exists(modes, mode => mode.Checked && !mode.Enabled))
				{
					RadioButton allowed = Array.Find(modes, mode => mode.Enabled);
					foreach (RadioButton mode in modes)
						mode.Checked = mode == allowed;
				}
			}
		}
		/// <summary>
		/// TryParse leaves 0 on failure, so "4.2", null and an empty string all give 0.
		/// </summary>
		private int ParseVersion(string version)
		{
			int num = 0;
			int.TryParse(version, out num);
			return num;
		}
		/// <summary>
		/// Needs a device ID and a selected ComboboxItem; otherwise the click does nothing. The
		/// starting mode is Locked, which is also what the "Locked" button (rdoShared) maps to.
		/// </summary>
		private void btnConnect_Click(object sender, EventArgs e)
		{
			if (this.api != null)
			{
				var deviceId = this.txtId.Text;
				var channelId = string.Empty;
				var connectionMode = ConnectionMode.Locked;
				var selectedItem = (ComboboxItem)this.cboChannel.SelectedItem;
				if (selectedItem != null)
				{
					channelId = selectedItem.Value.ToString();
				}
				if (this.rdoView.Checked)
				{
					connectionMode = ConnectionMode.View;
				}
				if (this.rdoShared.Checked)
				{
					connectionMode = ConnectionMode.Locked;
				}
				if (this.rdoControl.Checked)
				{
					connectionMode = ConnectionMode.Control;
				}
				if (this.rdoExclusive.Checked)
				{
					connectionMode = ConnectionMode.Exclusive;
				}
				if (deviceId != string.Empty)
				{
					if (channelId != string.Empty)
					{
						// On success the form closes. On failure it stays open and shows the API's
						// last error code and message, so another channel or mode can be tried.
						if (this.api.ConnectChannel(deviceId, channelId, connectionMode))
						{
							this.Close();
						}
						else
						{
							MessageBoxEx.Show(this, "Error " + this.api.Error.Code + ": " + this.api.Error.Message, "Error connecting to the device", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
			}
		}
		#endregion

		#region Public Member Classes
		/// <summary>
		/// Pairs a channel's display name with its ID. The combo box shows and sorts items by
		/// ToString, which returns Text.
		/// </summary>
		public class ComboboxItem
		{
			private string text;
			private object value;
			public ComboboxItem() { }
			public string Text
			{
				get { return this.text; }
				set { this.text = value; }
			}
			public object Value
			{
				get { return this.value; }
				set { this.value = value; }
			}
			public override string ToString()
			{
				return this.Text;
			}
		}
		#endregion


		/// <summary>
		/// Disposes the designer component container only when disposing is true, then lets Form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					// Clean additional components
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls. Locked (rdoShared) starts checked, so it is the mode used unless
		/// a selection change or the user alters it.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblId = new System.Windows.Forms.Label();
			this.txtId = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.grpDevice = new System.Windows.Forms.GroupBox();
			this.grpConnection = new System.Windows.Forms.GroupBox();
			this.lblMode = new System.Windows.Forms.Label();
			this.pnlMode = new System.Windows.Forms.Panel();
			this.rdoExclusive = new System.Windows.Forms.RadioButton();
			this.rdoControl = new System.Windows.Forms.RadioButton();
			this.rdoShared = new System.Windows.Forms.RadioButton();
			this.rdoView = new System.Windows.Forms.RadioButton();
			this.cboChannel = new System.Windows.Forms.ComboBox();
			this.lblChannel = new System.Windows.Forms.Label();
			this.btnConnect = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpDevice.SuspendLayout();
			this.grpConnection.SuspendLayout();
			this.pnlMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblId
			// 
			this.lblId.AutoSize = true;
			this.lblId.Location = new System.Drawing.Point(12, 22);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(19, 13);
			this.lblId.TabIndex = 1;
			this.lblId.Text = "ID:";
			// 
			// txtId
			// 
			this.txtId.BackColor = System.Drawing.SystemColors.Window;
			this.txtId.Location = new System.Drawing.Point(37, 19);
			this.txtId.Name = "txtId";
			this.txtId.ReadOnly = true;
			this.txtId.Size = new System.Drawing.Size(57, 20);
			this.txtId.TabIndex = 2;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(108, 22);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 3;
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.SystemColors.Window;
			this.txtName.Location = new System.Drawing.Point(152, 19);
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(289, 20);
			this.txtName.TabIndex = 4;
			// 
			// grpDevice
			// 
			this.grpDevice.Controls.Add(this.txtId);
			this.grpDevice.Controls.Add(this.txtName);
			this.grpDevice.Controls.Add(this.lblId);
			this.grpDevice.Controls.Add(this.lblName);
			this.grpDevice.Location = new System.Drawing.Point(12, 12);
			this.grpDevice.Name = "grpDevice";
			this.grpDevice.Size = new System.Drawing.Size(466, 53);
			this.grpDevice.TabIndex = 5;
			this.grpDevice.TabStop = false;
			this.grpDevice.Text = "Selected Device";
			// 
			// grpConnection
			// 
			this.grpConnection.Controls.Add(this.lblMode);
			this.grpConnection.Controls.Add(this.pnlMode);
			this.grpConnection.Controls.Add(this.cboChannel);
			this.grpConnection.Controls.Add(this.lblChannel);
			this.grpConnection.Location = new System.Drawing.Point(12, 80);
			this.grpConnection.Name = "grpConnection";
			this.grpConnection.Size = new System.Drawing.Size(466, 86);
			this.grpConnection.TabIndex = 6;
			this.grpConnection.TabStop = false;
			this.grpConnection.Text = "Channel Connection";
			// 
			// lblMode
			// 
			this.lblMode.AutoSize = true;
			this.lblMode.Location = new System.Drawing.Point(12, 58);
			this.lblMode.Name = "lblMode";
			this.lblMode.Size = new System.Drawing.Size(37, 13);
			this.lblMode.TabIndex = 3;
			this.lblMode.Text = "Mode:";
			// 
			// pnlMode
			// 
			this.pnlMode.Controls.Add(this.rdoExclusive);
			this.pnlMode.Controls.Add(this.rdoControl);
			this.pnlMode.Controls.Add(this.rdoShared);
			this.pnlMode.Controls.Add(this.rdoView);
			this.pnlMode.Location = new System.Drawing.Point(67, 52);
			this.pnlMode.Name = "pnlMode";
			this.pnlMode.Size = new System.Drawing.Size(294, 28);
			this.pnlMode.TabIndex = 2;
			// 
			// rdoExclusive
			// 
			this.rdoExclusive.AutoSize = true;
			this.rdoExclusive.Location = new System.Drawing.Point(230, 4);
			this.rdoExclusive.Name = "rdoExclusive";
			this.rdoExclusive.Size = new System.Drawing.Size(58, 17);
			this.rdoExclusive.TabIndex = 3;
			this.rdoExclusive.Text = "Exclusive";
			this.rdoExclusive.UseVisualStyleBackColor = true;
			// 
			// rdoControl
			// 
			this.rdoControl.AutoSize = true;
			this.rdoControl.Location = new System.Drawing.Point(154, 4);
			this.rdoControl.Name = "rdoControl";
			this.rdoControl.Size = new System.Drawing.Size(70, 17);
			this.rdoControl.TabIndex = 2;
			this.rdoControl.Text = "Control";
			this.rdoControl.UseVisualStyleBackColor = true;
			// 
			// rdoShared
			// 
			this.rdoShared.AutoSize = true;
			this.rdoShared.Checked = true;
			this.rdoShared.Location = new System.Drawing.Point(89, 4);
			this.rdoShared.Name = "rdoShared";
			this.rdoShared.Size = new System.Drawing.Size(59, 17);
			this.rdoShared.TabIndex = 1;
			this.rdoShared.TabStop = true;
			this.rdoShared.Text = "Locked";
			this.rdoShared.UseVisualStyleBackColor = true;
			// 
			// rdoView
			// 
			this.rdoView.AutoSize = true;
			this.rdoView.Location = new System.Drawing.Point(7, 4);
			this.rdoView.Name = "rdoView";
			this.rdoView.Size = new System.Drawing.Size(72, 17);
			this.rdoView.TabIndex = 0;
			this.rdoView.Text = "Observed";
			this.rdoView.UseVisualStyleBackColor = true;
			// 
			// cboChannel
			// 
			this.cboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChannel.FormattingEnabled = true;
			this.cboChannel.Location = new System.Drawing.Point(67, 25);
			this.cboChannel.Name = "cboChannel";
			this.cboChannel.Size = new System.Drawing.Size(374, 21);
			this.cboChannel.TabIndex = 1;
			this.cboChannel.SelectedIndexChanged += new System.EventHandler(this.cboChannel_SelectedIndexChanged);
			// 
			// lblChannel
			// 
			this.lblChannel.AutoSize = true;
			this.lblChannel.Location = new System.Drawing.Point(12, 28);
			this.lblChannel.Name = "lblChannel";
			this.lblChannel.Size = new System.Drawing.Size(49, 13);
			this.lblChannel.TabIndex = 0;
			this.lblChannel.Text = "Channel:";
			// 
			// btnConnect
			// 
			this.btnConnect.Location = new System.Drawing.Point(322, 172);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(75, 23);
			this.btnConnect.TabIndex = 7;
			this.btnConnect.Text = "Connect";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(403, 172);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmChannelConnect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ClientSize = new System.Drawing.Size(487, 201);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.grpConnection);
			this.Controls.Add(this.grpDevice);
			this.Name = "frmChannelConnect";
			this.ShowInTaskbar = false;
			this.Text = "Channel Connection";
			this.Load += new System.EventHandler(this.frmChannelConnect_Load);
			this.grpDevice.ResumeLayout(false);
			this.grpDevice.PerformLayout();
			this.grpConnection.ResumeLayout(false);
			this.grpConnection.PerformLayout();
			this.pnlMode.ResumeLayout(false);
			this.pnlMode.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
