/*
 * Edits the description and location of one device through AIMAPI.API. The caller sets Api,
 * DeviceId, and the name, description and location texts before showing it; the name box is
 * display only. The designer wires the OK button to btnCancel_Click, which calls UpdateDevice and
 * closes on success, and the Cancel button to btnOK_Click, which only closes.
 */
using System;

namespace AIM_Controller.Forms
{
    public class frmUpdateDevice : System.Windows.Forms.Form
    {
        /// <summary>
        ///Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// While this is null, pressing OK does nothing.
        /// </summary>
        AIMAPI.API _api = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpDriverDetails;
        private System.Windows.Forms.Label lblLocationAddress;
        private System.Windows.Forms.TextBox txtLocationAddress;
        private System.Windows.Forms.Label lblDriverId;
        private System.Windows.Forms.TextBox txtDriverId;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        /// <summary>
        /// Passed to UpdateDevice as the device key and never shown.
        /// </summary>
        private string _id = string.Empty;

        #region Constructors

        public frmUpdateDevice()
        {
            InitializeComponent();
            txtDriverId.Enabled = false;
        }
        #endregion

        #region Parameters

        public AIMAPI.API Api
        {
            get { return _api; }
            set { _api = value; }
        }

        public String DeviceId
        {
            set { _id = value; }
        }

        public String DeviceName
        {
            set { txtDriverId.Text = value; }
        }

        public String Description
        {
            set { txtDescription.Text = value; }
        }

        public String Location
        {
            set { txtLocationAddress.Text = value; }
        }
        #endregion


        /// <summary>
        /// Both editable text boxes raise this, and so do the Description and Location setters,
        /// because they change the boxes' text.
        /// </summary>
        private void DetailsChanged(Object sender, EventArgs e)
        {
            Enable_disable_OK();
        }

        private void Enable_disable_OK()
        {
            // Either field being non-empty enables OK; only when both are empty is it disabled,
            // and before any text change OK keeps the designer's enabled state.
            if (txtDescription.Text != String.Empty || txtLocationAddress.Text != String.Empty)
                btnOK.Enabled = true;
            else
                btnOK.Enabled = false;

        }

        private void btnCancel_Click(Object sender, EventArgs e)
        {
            if (_api != null)
            {
                // On failure the dialog stays open and shows the code and message from _api.Error,
                // so the user can correct the fields and try again.
                if (_api.UpdateDevice(_id, txtDescription.Text, txtLocationAddress.Text))
                    Close();
                else
                {
                    AIM_Controller.Controls.MessageBoxEx.Show(this, "Driver Update Failed." + Environment.NewLine + _api.Error.Code.ToString() + " : " + _api.Error.Message, @"Driver Management System", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private void btnOK_Click(Object sender, EventArgs e)
        {
            // This runs for the Cancel button and closes without saving anything.
            Close();
        }

        #region Clean up
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpDriverDetails = new System.Windows.Forms.GroupBox();
            this.lblLocationAddress = new System.Windows.Forms.Label();
            this.txtLocationAddress = new System.Windows.Forms.TextBox();
            this.lblDriverId = new System.Windows.Forms.Label();
            this.txtDriverId = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.grpDriverDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(244, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(163, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpDriverDetails
            // 
            this.grpDriverDetails.Controls.Add(this.lblLocationAddress);
            this.grpDriverDetails.Controls.Add(this.txtLocationAddress);
            this.grpDriverDetails.Controls.Add(this.lblDriverId);
            this.grpDriverDetails.Controls.Add(this.txtDriverId);
            this.grpDriverDetails.Controls.Add(this.lblDescription);
            this.grpDriverDetails.Controls.Add(this.txtDescription);
            this.grpDriverDetails.Location = new System.Drawing.Point(12, 12);
            this.grpDriverDetails.Name = "grpDriverDetails";
            this.grpDriverDetails.Size = new System.Drawing.Size(307, 122);
            this.grpDriverDetails.TabIndex = 20;
            this.grpDriverDetails.TabStop = false;
            this.grpDriverDetails.Text = "My Driver";
            // 
            // lblLocationAddress
            // 
            this.lblLocationAddress.AutoSize = true;
            this.lblLocationAddress.Location = new System.Drawing.Point(14, 84);
            this.lblLocationAddress.Name = "lblLocationAddress";
            this.lblLocationAddress.Size = new System.Drawing.Size(51, 13);
            this.lblLocationAddress.TabIndex = 6;
            this.lblLocationAddress.Text = "Location:";
            // 
            // txtLocationAddress
            // 
            this.txtLocationAddress.Location = new System.Drawing.Point(83, 81);
            this.txtLocationAddress.Name = "txtLocationAddress";
            this.txtLocationAddress.Size = new System.Drawing.Size(201, 20);
            this.txtLocationAddress.TabIndex = 7;
            this.txtLocationAddress.TextChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // lblDriverId
            // 
            this.lblDriverId.AutoSize = true;
            this.lblDriverId.Location = new System.Drawing.Point(14, 32);
            this.lblDriverId.Name = "lblDriverId";
            this.lblDriverId.Size = new System.Drawing.Size(38, 13);
            this.lblDriverId.TabIndex = 0;
            this.lblDriverId.Text = "Name:";
            // 
            // txtDriverId
            // 
            this.txtDriverId.Enabled = false;
            this.txtDriverId.Location = new System.Drawing.Point(83, 29);
            this.txtDriverId.Name = "txtDriverId";
            this.txtDriverId.Size = new System.Drawing.Size(201, 20);
            this.txtDriverId.TabIndex = 3;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(14, 58);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 4;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(83, 55);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(201, 20);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextChanged += new System.EventHandler(this.DetailsChanged);
            // 
            // frmUpdateDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(323, 165);
            this.ControlBox = false;
            this.Controls.Add(this.grpDriverDetails);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdateDevice";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Update Local Device";
            this.grpDriverDetails.ResumeLayout(false);
            this.grpDriverDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
