/*
 * A dialog that renames a CUSB-LAN device identified by its MAC address. The caller sets Api,
 * MacAddress and Name before showing it. The MAC field is disabled so only the name can be edited,
 * and the Update button is enabled only while the name is non-empty. updateClicked sends both
 * values to the API, closing on success and showing the API error on failure.
 */
using System;
using System.Drawing;
using System.ComponentModel; 
using System.Drawing.Imaging;
using System.Windows.Forms;

using AIMAPI;

using AIM_Controller.Controls;

namespace AIM_Controller.Forms
{
	/// <summary>
	/// Summary description for CUSBLANUpdate.
	/// </summary>
	public class frmCUSBLANUpdate : System.Windows.Forms.Form
	{
		// Declrations
		private API _api;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button updateButton;
		private System.Windows.Forms.GroupBox gbIdentity;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox name;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.TextBox macAddress;

		// Constructor
		public frmCUSBLANUpdate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The MAC address tells the API which device to update, so it is shown but cannot be
			// edited.
			macAddress.Enabled = false;  
		}

		// Properties
		public API Api
		{
			get { return _api; }
			set { _api = value; }
		}
		
		/// <summary>
		/// This write-only property hides Form.Name and fills the name box instead. That is why
		/// InitializeComponent sets the form's own name through base.Name.
		/// </summary>
		public string Name
		{
			set { name.Text = value; }
		}
		
		public string MacAddress
		{
			set { macAddress.Text = value; }
		}

		/// <summary>
		/// Setting Name through the property also raises TextChanged, so a preset non-empty name
		/// enables Update without any user typing.
		/// </summary>
		private void nameChanged(object sender, System.EventArgs e)
		{
			NameChanged();    
		}

        private void NameChanged()
        {
            if (name.Text != String.Empty)
				updateButton.Enabled = true;
			else
                updateButton.Enabled = false;
        }

		private void updateClicked(object sender, System.EventArgs e)
		{			
			// If Api was never set, clicking Update does nothing and the dialog stays open.
			if (_api != null)
			{  
				// The MAC address is passed first and the new name second. On failure the dialog
				// stays open showing the API's error code and message.
				if (_api.UpdateCUSBLan(macAddress.Text, name.Text))
					this.Close();
				else
				{
					MessageBoxEx.Show(this,
						"Error code: " + _api.Error.Code + "\n" +
						"Error mesage: " + _api.Error.Message,
						"Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);	
				}
			}
		}

		private void cancelClicked(object sender, System.EventArgs e)
		{
			this.Close();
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
			this.cancelButton = new System.Windows.Forms.Button();
			this.updateButton = new System.Windows.Forms.Button();
			this.gbIdentity = new System.Windows.Forms.GroupBox();
			this.lblName = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.macAddress = new System.Windows.Forms.TextBox();
			this.gbIdentity.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(244, 94);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 19;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelClicked);
			// 
			// updateButton
			// 
			this.updateButton.Location = new System.Drawing.Point(163, 94);
			this.updateButton.Name = "updateButton";
			this.updateButton.Size = new System.Drawing.Size(75, 23);
			this.updateButton.TabIndex = 18;
			this.updateButton.Text = "Update";
			this.updateButton.UseVisualStyleBackColor = true;
			this.updateButton.Click += new System.EventHandler(this.updateClicked);
			// 
			// gbIdentity
			// 
			this.gbIdentity.Controls.Add(this.lblName);
			this.gbIdentity.Controls.Add(this.name);
			this.gbIdentity.Controls.Add(this.lblAddress);
			this.gbIdentity.Controls.Add(this.macAddress);
			this.gbIdentity.Location = new System.Drawing.Point(12, 12);
			this.gbIdentity.Name = "gbIdentity";
			this.gbIdentity.Size = new System.Drawing.Size(307, 76);
			this.gbIdentity.TabIndex = 20;
			this.gbIdentity.TabStop = false;
			this.gbIdentity.Text = "Device Identity";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(23, 48);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name:";
			// 
			// name
			// 
			this.name.Location = new System.Drawing.Point(101, 45);
			this.name.Name = "name";
			this.name.Size = new System.Drawing.Size(192, 20);
			this.name.TabIndex = 3;
			this.name.TextChanged += new System.EventHandler(this.nameChanged);
			// 
			// lblAddress
			// 
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(23, 22);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(72, 13);
			this.lblAddress.TabIndex = 4;
			this.lblAddress.Text = "MAC Address:";
			// 
			// macAddress
			// 
			this.macAddress.Location = new System.Drawing.Point(101, 19);
			this.macAddress.Name = "macAddress";
			this.macAddress.Size = new System.Drawing.Size(192, 20);
			this.macAddress.TabIndex = 5;
			// 
			// CUSBLANUpdate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ClientSize = new System.Drawing.Size(323, 121);
			this.ControlBox = false;
			this.Controls.Add(this.gbIdentity);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.updateButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "CUSBLANUpdate";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Update CUSB-LAN";
			this.gbIdentity.ResumeLayout(false);
			this.gbIdentity.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}	
}
