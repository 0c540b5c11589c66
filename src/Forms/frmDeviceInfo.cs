using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

using AIMAPI;
using AIMAPI.Classes.Action;
using AIMAPI.Classes.Data;

using AIMController;
using AIMController.Forms;

using AIM_Controller.Classes;

using Data = AIMAPI.Classes.Data;

namespace AIM_Controller.Forms
{
    public class frmDeviceInfo : frmDisplayInfo
    {
        Data.DeviceType captionHeader;

        public Data.DeviceType DeviceType
        {
            set { this.captionHeader = value; }
        }

        public frmDeviceInfo()
            : base()
        {
            this.Text = "Info";
        }

        public override void Create()
        {
            this.lvDetails.FullRowSelect = true;
            this.lvDetails.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvDetails.HideSelection = true;
            this.lvDetails.MultiSelect = false;

            this.lvDetails.FullRowSelect = true;

            this.lvDetails.Columns.Add("Name", "Name", 200);

            this.lvDetails.Columns.Add("Value", "Value", 200);

            this.FillLastColumn();
        }

        public override void Populate()
        {
            if (_listview != null)
            {
                if (_api != null)
                {
                    Device fnd = null;

                    ObservableCollection<Device> oc = null;

                    if (captionHeader == Data.DeviceType.Receiver)
                    {
                        oc = _api.Receivers;
                    }
                    if (captionHeader == Data.DeviceType.Transmitter)
                    {
                        oc = _api.Transmitters;
                    }

                    foreach (Device dvc in oc)
                    {
                        if (dvc.Id == _listview.SelectedItems[0].SubItems[1].Text)
                        {
                            fnd = dvc;
                            break;
                        }
                    }

                    if (fnd != null)
                    {
                        this.lvDetails.Items.Clear();

                        ListViewGroup lg = new ListViewGroup();

                        lg.Header = "System";

                        this.lvDetails.Groups.Add(lg);
                        this.AddItem(lg, "ID", fnd.Id);
                        this.AddItem(lg, "Name", fnd.Name);
                        this.AddItem(lg, "Description", fnd.Description);
                        this.AddItem(lg, "Location", fnd.Location);
                        this.AddItem(lg, "Serial Number", fnd.SerialNumber);

                        ListViewGroup lg3 = new ListViewGroup();

                        lg3.Header = "Device";

                        this.lvDetails.Groups.Add(lg3);

                        this.AddItem(lg3, "Model", fnd.DeviceInfo.Model);

                        this.AddItem(lg3, "Type", fnd.Type.ToString());
                        this.AddItem(lg3, "Version", fnd.Version);
                        this.AddItem(lg3, "Variant", fnd.Variant);
                        this.AddItem(lg3, "Configured", fnd.Configured.ToString());
                        if (fnd.Type == Data.DeviceType.Transmitter)
                        {
                            this.AddItem(lg3, "Video Heads", fnd.DeviceInfo.VideoHeads.ToString());
                        }
                        else
                        {
                            this.AddItem(lg3, "Display Heads", fnd.DeviceInfo.VideoHeads.ToString());
                        }

                        this.AddItem(lg3, "Date Added", fnd.DateAdded);

                        ListViewGroup lg2 = new ListViewGroup();

                        lg2.Header = "Firmware";

                        this.lvDetails.Groups.Add(lg2);

                        this.AddItem(lg2, "Main", fnd.FirmwareMain);
                        this.AddItem(lg2, "Backup", fnd.FirmwareBackup);
                        this.AddItem(lg2, "Main Valid", fnd.ValidFirmware.ToString());
                        this.AddItem(lg2, "Backup Valid", fnd.ValidBackupFirmware.ToString());

                        ListViewGroup lg4 = new ListViewGroup();

                        lg4.Header = "Network";

                        this.lvDetails.Groups.Add(lg4);

                        this.AddItem(lg4, "IP Address 1", fnd.IPAddress1);
                        this.AddItem(lg4, "IP Address 2", fnd.IPAddress2);
                        this.AddItem(lg4, "Mac Address 0", fnd.MacAddress0.ToUpper());
                        this.AddItem(lg4, "Mac Address 1", fnd.MacAddress1.ToUpper());
                        this.AddItem(lg4, "Mac Address 2", fnd.MacAddress2.ToUpper());
                        this.AddItem(lg4, "Online 1", fnd.Online1.ToString());
                        this.AddItem(lg4, "Online 2", fnd.Online2.ToString());
                        this.AddItem(lg4, "Preferred IP", fnd.PreferredIPAddress);

                        if (fnd.Type == Data.DeviceType.Transmitter)
                        {
                            ListViewGroup lg5 = new ListViewGroup();

                            lg5.Header = "Transmitter";

                            this.lvDetails.Groups.Add(lg5);

                            this.AddItem(lg5, "Channels", fnd.CountTransmitterChannels.ToString());
                            this.AddItem(lg5, "Presets", fnd.CountTransmitterPresets.ToString());

                            this.rtbXML.Text = XMLTools.FormatXML("<Device>" + fnd.Xml + "</Device>");
                            this.rtbXML.Rtf = XMLTools.FormatRTF(this.rtbXML.Rtf);
                        }

                        if (fnd.Type == Data.DeviceType.Receiver)
                        {
                            ListViewGroup lg5 = new ListViewGroup();

                            lg5.Header = "Receiver";

                            this.lvDetails.Groups.Add(lg5);

                            this.AddItem(lg5, "Access", fnd.ConnectionExclusive.ToString());
                            this.AddItem(lg5, "Control", fnd.ConnectionControl.ToString());
                            this.AddItem(lg5, "Starts (UTC)", fnd.ConnectionStartTime);
                            this.AddItem(lg5, "Ends (UTC)", fnd.ConnnectionEndTime);

                            this.AddItem(lg5, "Username", fnd.Username);
                            this.AddItem(lg5, "UserId", fnd.UserId);
                            this.AddItem(lg5, "Count", fnd.CountUsers.ToString());

                            this.AddItem(lg5, "Channel", fnd.ChannelName);

                            ListViewGroup lg6 = new ListViewGroup();

                            lg6.Header = "Transmitter";

                            this.lvDetails.Groups.Add(lg6);

                            this.AddItem(lg6, "Groups", fnd.CountReceiverGroups.ToString());
                            this.AddItem(lg6, "Presets", fnd.CountReceiverPresets.ToString());

                            this.rtbXML.Text = XMLTools.FormatXML("<Device>" + fnd.Xml + "</Device>");
                            this.rtbXML.Rtf = XMLTools.FormatRTF(this.rtbXML.Rtf);
                        }

                        this.SetNavigationButtonState();
                    }
                }
            }
        }

        #region Vital Plugin code

        #region Variables

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Methods

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            // 
            // tabControl1
            // 
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // btnEnd
            // 
            this.btnEnd.Image = global::AIMController.Icons.RightEnd6;
            // 
            // btnBeginning
            // 
            this.btnBeginning.Image = global::AIMController.Icons.LeftEnd3;
            // 
            // btnBack
            // 
            this.btnBack.Image = global::AIMController.Icons.Left21;
            // 
            // btnFwd
            // 
            this.btnFwd.Image = global::AIMController.Icons.Right2;
            // 
            // frmDeviceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(544, 306);
            this.Name = "frmDeviceInfo";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } 

        #endregion

        #endregion
    }
}
