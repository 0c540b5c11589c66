/*
 * Shows the details of one receiver or transmitter in an info form. The device is found by
 * matching the selected row of the list view held in `_listview` against devices from `_api`. The
 * chosen collection depends on the `DeviceType` set beforehand. `Create` builds a two-column
 * Name/Value list; `Populate` fills it with labelled groups of device properties and puts the
 * device's XML, formatted as RTF, into `rtbXML`. Set `DeviceType` and select a row in `_listview`
 * before calling `Populate`.
 */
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
        /// <summary>
        /// Chooses whether `Populate` searches `_api.Receivers` or `_api.Transmitters`; it is
        /// written only through the set-only `DeviceType` property.
        /// </summary>
        Data.DeviceType deviceType;

        public Data.DeviceType DeviceType
        {
            set { this.deviceType = value; }
        }

        public frmDeviceInfo()
            : base()
        {
            this.Text = "Info";
        }

        /// <summary>
        /// Configures `lvDetails` for single-row, whole-row selection with fixed headers, then adds
        /// two 200-pixel columns for a label and its value.
        /// </summary>
        public override void Create()
        {
            this.lvDetails.FullRowSelect = true;
            this.lvDetails.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvDetails.HideSelection = true;
            this.lvDetails.MultiSelect = false;

            this.lvDetails.FullRowSelect = true;

            this.lvDetails.Columns.Add("Name", "Name", 200);

            this.lvDetails.Columns.Add("Value", "Value", 200);

            // Runs after both columns are added, so the last column it adjusts is Value.
            this.FillLastColumn();
        }

        /// <summary>
        /// Does nothing unless both `_listview` and `_api` are set.
        /// </summary>
        public override void Populate()
        {
            if (_listview != null)
            {
                if (_api != null)
                {
                    Device device = null;

                    ObservableCollection<Device> devices = null;

                    // `deviceType` must be Receiver or Transmitter; for any other value `devices`
                    // stays null before the loop below walks it.
                    if (deviceType == Data.DeviceType.Receiver)
                    {
                        devices = _api.Receivers;
                    }
                    if (deviceType == Data.DeviceType.Transmitter)
                    {
                        devices = _api.Transmitters;
                    }

                    // Linear search by Id. The selected row's second column (SubItems[1]) must
                    // hold the device Id, and at least one row must be selected. The first match
                    // wins; if nothing matches, `device` stays null and the details are left
                    // unchanged.
                    foreach (Device item in devices)
                    {
                        if (item.Id == _listview.SelectedItems[0].SubItems[1].Text)
                        {
                            device = item;
                            break;
                        }
                    }

                    if (device != null)
                    {
                        // Only rows are cleared here; each group is added through `Groups.Add` as
                        // `AddItem` is called with its group, label and value.
                        this.lvDetails.Items.Clear();

                        ListViewGroup systemGroup = new ListViewGroup();

                        systemGroup.Header = "System";

                        this.lvDetails.Groups.Add(systemGroup);
                        this.AddItem(systemGroup, "ID", device.Id);
                        this.AddItem(systemGroup, "Name", device.Name);
                        this.AddItem(systemGroup, "Description", device.Description);
                        this.AddItem(systemGroup, "Location", device.Location);
                        this.AddItem(systemGroup, "Serial Number", device.SerialNumber);

                        ListViewGroup deviceGroup = new ListViewGroup();

                        deviceGroup.Header = "Device";

                        this.lvDetails.Groups.Add(deviceGroup);

                        // Model and head count are read from the nested `DeviceInfo` object; the
                        // other values come straight from `device`.
                        this.AddItem(deviceGroup, "Model", device.DeviceInfo.Model);

                        this.AddItem(deviceGroup, "Type", device.Type.ToString());
                        this.AddItem(deviceGroup, "Version", device.Version);
                        this.AddItem(deviceGroup, "Variant", device.Variant);
                        this.AddItem(deviceGroup, "Configured", device.Configured.ToString());
                        // Both labels show the same `VideoHeads` value; only the wording changes
                        // with the device's own `Type`, which this branch reads instead of the
                        // `deviceType` field.
                        if (device.Type == Data.DeviceType.Transmitter)
                        {
                            this.AddItem(deviceGroup, "Video Heads", device.DeviceInfo.VideoHeads.ToString());
                        }
                        else
                        {
                            this.AddItem(deviceGroup, "Display Heads", device.DeviceInfo.VideoHeads.ToString());
                        }

                        this.AddItem(deviceGroup, "Date Added", device.DateAdded);

                        ListViewGroup firmwareGroup = new ListViewGroup();

                        firmwareGroup.Header = "Firmware";

                        this.lvDetails.Groups.Add(firmwareGroup);

                        this.AddItem(firmwareGroup, "Main", device.FirmwareMain);
                        this.AddItem(firmwareGroup, "Backup", device.FirmwareBackup);
                        this.AddItem(firmwareGroup, "Main Valid", device.ValidFirmware.ToString());
                        this.AddItem(firmwareGroup, "Backup Valid", device.ValidBackupFirmware.ToString());

                        ListViewGroup networkGroup = new ListViewGroup();

                        networkGroup.Header = "Network";

                        this.lvDetails.Groups.Add(networkGroup);

                        this.AddItem(networkGroup, "IP Address 1", device.IPAddress1);
                        this.AddItem(networkGroup, "IP Address 2", device.IPAddress2);
                        // MAC addresses are upper-cased for display, e.g. "00:1a:2b" becomes
                        // "00:1A:2B".
                        this.AddItem(networkGroup, "Mac Address 0", device.MacAddress0.ToUpper());
                        this.AddItem(networkGroup, "Mac Address 1", device.MacAddress1.ToUpper());
                        this.AddItem(networkGroup, "Mac Address 2", device.MacAddress2.ToUpper());
                        this.AddItem(networkGroup, "Online 1", device.Online1.ToString());
                        this.AddItem(networkGroup, "Online 2", device.Online2.ToString());
                        this.AddItem(networkGroup, "Preferred IP", device.PreferredIPAddress);

                        // Type-specific rows and the XML view are filled only for transmitters and
                        // receivers; any other `Type` gets neither, and `rtbXML` keeps its earlier
                        // text.
                        if (device.Type == Data.DeviceType.Transmitter)
                        {
                            ListViewGroup typeGroup = new ListViewGroup();

                            typeGroup.Header = "Transmitter";

                            this.lvDetails.Groups.Add(typeGroup);

                            this.AddItem(typeGroup, "Channels", device.CountTransmitterChannels.ToString());
                            this.AddItem(typeGroup, "Presets", device.CountTransmitterPresets.ToString());

                            // `device.Xml` is wrapped in a single `<Device>` root so `FormatXML`
                            // receives one well-formed document. The formatted text is then passed
                            // through `FormatRTF` as RTF markup.
                            this.rtbXML.Text = XMLTools.FormatXML("<Device>" + device.Xml + "</Device>");
                            this.rtbXML.Rtf = XMLTools.FormatRTF(this.rtbXML.Rtf);
                        }

                        if (device.Type == Data.DeviceType.Receiver)
                        {
                            ListViewGroup typeGroup = new ListViewGroup();

                            typeGroup.Header = "Receiver";

                            this.lvDetails.Groups.Add(typeGroup);

                            // Session details for a receiver: the exclusive/control flags, start
                            // and end times, the current user and the channel.
                            this.AddItem(typeGroup, "Access", device.ConnectionExclusive.ToString());
                            this.AddItem(typeGroup, "Control", device.ConnectionControl.ToString());
                            this.AddItem(typeGroup, "Starts (UTC)", device.ConnectionStartTime);
                            this.AddItem(typeGroup, "Ends (UTC)", device.ConnnectionEndTime);

                            this.AddItem(typeGroup, "Username", device.Username);
                            this.AddItem(typeGroup, "UserId", device.UserId);
                            this.AddItem(typeGroup, "Count", device.CountUsers.ToString());

                            this.AddItem(typeGroup, "Channel", device.ChannelName);

                            ListViewGroup countsGroup = new ListViewGroup();

                            countsGroup.Header = "Transmitter";

                            this.lvDetails.Groups.Add(countsGroup);

                            this.AddItem(countsGroup, "Groups", device.CountReceiverGroups.ToString());
                            this.AddItem(countsGroup, "Presets", device.CountReceiverPresets.ToString());

                            this.rtbXML.Text = XMLTools.FormatXML("<Device>" + device.Xml + "</Device>");
                            this.rtbXML.Rtf = XMLTools.FormatRTF(this.rtbXML.Rtf);
                        }

                        // Called only after a matching device has been shown.
                        this.SetNavigationButtonState();
                    }
                }
            }
        }

        #region Designer code

        #region Variables

        /// <summary>
        /// Holds the designer-created components released in `Dispose`.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Methods

        /// <summary>
        /// Suspends layout and begins init on the containers so the property and event changes
        /// below apply in one batch. It wires the paint and tab-change handlers, sets the
        /// navigation button icons and the client size, then resumes layout in reverse order.
        /// </summary>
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

        /// <summary>
        /// Empty handler attached to the first split panel's Paint event in `InitializeComponent`.
        /// </summary>
        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Empty handler attached to the tab control's SelectedIndexChanged event in
        /// `InitializeComponent`.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases `components` only on an explicit dispose, not during finalization, then lets
        /// the base form release its own resources.
        /// </summary>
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
