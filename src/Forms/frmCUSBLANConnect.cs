/*
 * A dialog that connects the CUSB-LAN device selected in a caller-supplied list view to one CUSB
 * adapter picked from a drop-down. The caller sets ListView and Api before showing it. Form_Load
 * reads the device's MAC address and name from the first selected row, using ColumnIndex to find
 * the columns, and fills the drop-down with every device the API reports as DeviceType.CUSB.
 * Connect_Clicked passes both MAC addresses to the API, then closes on success or shows the API
 * error otherwise.
 */
using System;
using System.Drawing;
using System.ComponentModel; 
using System.Drawing.Imaging;
using System.Windows.Forms;

using AIMAPI;
using AIMAPI.Classes.Data;

using AIM_Controller.Controls;

namespace AIM_Controller.Forms
{
	/// <summary>
	/// Summary description for CUSBLANConnect.
	/// </summary>
	public class frmCUSBLANConnect : System.Windows.Forms.Form
	{
		// Structure used to hold items for combobox
		public class ComboboxItem
		{
			private string _text;
			private object _value;

			public ComboboxItem()
			{ }

			public string Text
			{
				get { return _text; }
				set { _text = value; }
			}
			
			public object Value
			{
				get { return _value; }
				set { _value = value; }
			}
			
			/// <summary>
			/// The drop-down calls ToString to draw each entry, so it shows the device name while
			/// Value keeps the MAC address.
			/// </summary>
			public override string ToString() { return Text; }
		}

		// Declarations
		private API _api;

		private AIM_Controller.Controls.ListViewExtended _listview;
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.TextBox cusbLANMacAddress;
		private System.Windows.Forms.Label addressLabel;
		private System.Windows.Forms.TextBox cusbLANName;
		private System.Windows.Forms.GroupBox gbExistingCUSBLAN;
		private System.Windows.Forms.GroupBox gbConnection;
		private System.Windows.Forms.ComboBox cbAIMd;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Button connectButton;
		private System.Windows.Forms.Button cancelButton;

		// Constructor
		public frmCUSBLANConnect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.ActiveControl = cbAIMd;
		}

		// Properties
		public AIM_Controller.Controls.ListViewExtended ListView
		{
			get { return _listview; }
			set { _listview = value; }
		}

		public API Api
		{
			set { _api = value; }
		}

		/// <summary>
		/// Returns the position of the column with this key, or 0 when no column has it. A missing
		/// key therefore reads the first sub-item instead of throwing.
		/// </summary>
		public int ColumnIndex(string key)
		{
			if (_listview.Columns.IndexOfKey(key) == -1)
				return 0;
			else
				return _listview.Columns[key].Index;
		}

		private void Cancel_Clicked(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Form_Load(object sender, System.EventArgs e)
		{
			if (_listview != null)
			{
				// Nothing is filled in unless ListView was set and holds at least one row. The
				// displayed values come from the first selected row.
				if (_listview.Items.Count > 0)
				{
					ListViewItem selectedItem = _listview.SelectedItems[0];

					cusbLANMacAddress.Text = selectedItem.SubItems[ColumnIndex(Global.COL_CUSB_LAN_MAC_ADDRESS)].Text;
					cusbLANName.Text = selectedItem.SubItems[ColumnIndex(Global.COL_DEVICE_NAME)].Text;

					// Sorted is switched on before any item is added, so the placeholder and
					// device names appear in alphabetical order rather than in the order they were
					// added.
					cbAIMd.Sorted = true;

					if (_api != null)
					{
						// The placeholder carries no Value. Because the list is a DropDownList,
						// setting Text selects this entry, and cbAIMd_SelectedIndexChanged then
						// disables Connect.
						string aimNone = "Select CUSB-LAN Adapter";
						cbAIMd.Items.Add(new ComboboxItem() { Text = aimNone });
						cbAIMd.Text = aimNone;

						foreach (CUSB cusb in _api.CUSB)
						{
							CUSB device = cusb;

							if (device.Type == DeviceType.CUSB)
							{
								ComboboxItem comboboxItem = new ComboboxItem();

								comboboxItem.Text = device.Name;
								// The adapter's MAC address is stored as Value and becomes the
								// second argument to ConnectCUSBLan.
								comboboxItem.Value = device.MacAddress;

								cbAIMd.Items.Add(comboboxItem);
							}
						}						
					}
				}
			}
		}

		private void Connect_Clicked(object sender, System.EventArgs e)
		{
			if (_api != null)
			{
				string cusbLanMac = cusbLANMacAddress.Text;
				string mac = string.Empty;

				// SelectedItem is null when nothing is chosen; mac then stays empty and no
				// connection is attempted.
				ComboboxItem item = (ComboboxItem)cbAIMd.SelectedItem;

				if (item != null)
					mac = item.Value.ToString();

				// Both the CUSB-LAN MAC address and the adapter MAC address must be non-empty
				// before the API is asked to link them.
				if (cusbLanMac != String.Empty && mac != String.Empty)
				{  
					if (_api.ConnectCUSBLan(cusbLanMac, mac))
						this.Close();
					else
					{
						// On failure the dialog stays open and shows the code and message the API
						// left in Error.
						MessageBoxEx.Show(this,
							"Error code: " + _api.Error.Code + "\n" +
							"Error mesage: " + _api.Error.Message,
							"Error",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);	
					}
				}
			}
		}

		private void cbAIMd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Connect is enabled only for entries that carry a Value, that is real adapters, and
			// disabled for the placeholder.
			if (((ComboboxItem)cbAIMd.SelectedItem).Value != null)
				connectButton.Enabled = true;
			else
				connectButton.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.addressLabel = new System.Windows.Forms.Label();
			this.cusbLANMacAddress = new System.Windows.Forms.TextBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.cusbLANName = new System.Windows.Forms.TextBox();
			this.gbExistingCUSBLAN = new System.Windows.Forms.GroupBox();
			this.gbConnection = new System.Windows.Forms.GroupBox();
			this.cbAIMd = new System.Windows.Forms.ComboBox();
			this.messageLabel = new System.Windows.Forms.Label();
			this.connectButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.gbExistingCUSBLAN.SuspendLayout();
			this.gbConnection.SuspendLayout();
			this.SuspendLayout();
			// 
			// addressLabel
			// 
			this.addressLabel.AutoSize = true;
			this.addressLabel.Location = new System.Drawing.Point(12, 22);
			this.addressLabel.Name = "addressLabel";
			this.addressLabel.Size = new System.Drawing.Size(69, 13);
			this.addressLabel.TabIndex = 1;
			this.addressLabel.Text = "MAC Address:";
			// 
			// cusbLANMacAddress
			// 
			this.cusbLANMacAddress.BackColor = System.Drawing.SystemColors.Window;
			this.cusbLANMacAddress.Location = new System.Drawing.Point(87, 19);
			this.cusbLANMacAddress.Name = "cusbLANMacAddress";
			this.cusbLANMacAddress.ReadOnly = true;
			this.cusbLANMacAddress.Size = new System.Drawing.Size(94, 20);
			this.cusbLANMacAddress.TabIndex = 2;
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(198, 22);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(38, 13);
			this.nameLabel.TabIndex = 3;
			this.nameLabel.Text = "Name:";
			// 
			// cusbLANName
			// 
			this.cusbLANName.BackColor = System.Drawing.SystemColors.Window;
			this.cusbLANName.Location = new System.Drawing.Point(242, 19);
			this.cusbLANName.Name = "cusbLANName";
			this.cusbLANName.ReadOnly = true;
			this.cusbLANName.Size = new System.Drawing.Size(199, 20);
			this.cusbLANName.TabIndex = 4;
			// 
			// gbExistingCUSBLAN
			// 
			this.gbExistingCUSBLAN.Controls.Add(this.cusbLANMacAddress);
			this.gbExistingCUSBLAN.Controls.Add(this.cusbLANName);
			this.gbExistingCUSBLAN.Controls.Add(this.addressLabel);
			this.gbExistingCUSBLAN.Controls.Add(this.nameLabel);
			this.gbExistingCUSBLAN.Location = new System.Drawing.Point(12, 12);
			this.gbExistingCUSBLAN.Name = "gbExistingCUSBLAN";
			this.gbExistingCUSBLAN.Size = new System.Drawing.Size(466, 53);
			this.gbExistingCUSBLAN.TabIndex = 5;
			this.gbExistingCUSBLAN.TabStop = false;
			this.gbExistingCUSBLAN.Text = "Existing CUSB-LAN Properties";
			// 
			// gbConnection
			// 
			this.gbConnection.Controls.Add(this.cbAIMd);
			this.gbConnection.Controls.Add(this.messageLabel);
			this.gbConnection.Location = new System.Drawing.Point(12, 80);
			this.gbConnection.Name = "gbConnection";
			this.gbConnection.Size = new System.Drawing.Size(466, 61);
			this.gbConnection.TabIndex = 6;
			this.gbConnection.TabStop = false;
			this.gbConnection.Text = "Active CUSB Connection";
			// 
			// cbAIMd
			// 
			this.cbAIMd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAIMd.FormattingEnabled = true;
			this.cbAIMd.Location = new System.Drawing.Point(42, 25);
			this.cbAIMd.Name = "cbAIMd";
			this.cbAIMd.Size = new System.Drawing.Size(399, 21);
			this.cbAIMd.TabIndex = 1;
			this.cbAIMd.SelectedIndexChanged += new System.EventHandler(this.cbAIMd_SelectedIndexChanged);
			// 
			// messageLabel
			// 
			this.messageLabel.AutoSize = true;
			this.messageLabel.Location = new System.Drawing.Point(12, 28);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(24, 13);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.Text = "To:";
			// 
			// connectButton
			// 
			this.connectButton.Location = new System.Drawing.Point(322, 147);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(75, 23);
			this.connectButton.TabIndex = 7;
			this.connectButton.Text = "Connect";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.Connect_Clicked);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(403, 147);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.Cancel_Clicked);
			// 
			// frmCUSBLANConnect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ClientSize = new System.Drawing.Size(487, 177);
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.connectButton);
			this.Controls.Add(this.gbConnection);
			this.Controls.Add(this.gbExistingCUSBLAN);
			this.Name = "frmCUSBLANConnect";
			this.Text = "Connect CUSB-LAN";
			this.Load += new System.EventHandler(this.Form_Load);
			this.gbExistingCUSBLAN.ResumeLayout(false);
			this.gbExistingCUSBLAN.PerformLayout();
			this.gbConnection.ResumeLayout(false);
			this.gbConnection.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
