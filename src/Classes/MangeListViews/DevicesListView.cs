using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AIMAPI;
using AIMAPI.Classes.Data;
using AIM_Controller.Controls;
using AIM_Controller.Forms;

namespace AIM_Controller.Classes.MangeListViews
{
    public class DevicesListView : ManageListView
    {
        #region "Class Level Variables"
        private DeviceType _deviceType;
        private DiagnosticsMenuAddon myCaption;
        private bool _support;
        #region "Colours"
        private Color _ColorLinked = Color.FromArgb(240, 255, 233);
        private Color _ColorLinkedShaded = Color.FromArgb(226, 255, 211);
        #endregion
        #region "MenuStrip Items"
        private ToolStripMenuItem _DeviceInfo = new ToolStripMenuItem();
        private ToolStripMenuItem _Link = new ToolStripMenuItem();
        private ToolStripMenuItem _Unlink = new ToolStripMenuItem();
        private ToolStripMenuItem _UnlinkForce = new ToolStripMenuItem();
        private ToolStripMenuItem _Update = new ToolStripMenuItem();
        private ToolStripMenuItem _Load = new ToolStripMenuItem();
        private ToolStripMenuItem _Emulate = new ToolStripMenuItem();
        private ToolStripMenuItem _UnlinkAll = new ToolStripMenuItem();
        private ToolStripSeparator _AddSep = new ToolStripSeparator();
        #endregion
        #endregion
        #region "Constructors"
        // <param name="tabpage">The tabpage associated with the management listview</param>
        // <param name="listview">The listview associated with the management listview</param>
        // <param name="api">The AIM web interface object</param>
        // <param name="devicetype">The device type to manage</param>
        // <param name="supportmode">true to show support diagnostics mode otherwise false for normal operation</param>
        // <remarks></remarks>
        public DevicesListView(System.Windows.Forms.TabPage tabpage, AIM_Controller.Controls.ListViewExtended listview, API api, DeviceType devicetype, bool supportmode)
            : base(tabpage, listview, api)
        {
            _deviceType = devicetype;
            _support = supportmode;
            myCaption = new DiagnosticsMenuAddon(_csMenu, ShowSeperators.Above);
            // Sort by host name
            _lvlistview.HeaderStyle = ColumnHeaderStyle.Clickable;
            _lvlistview.SetSortIcon(0, SortOrder.Ascending);
            // Device Information Menu Item
            _DeviceInfo.Size = new System.Drawing.Size(169, 22);
            _DeviceInfo.Text = ("&Device Information...");
            _DeviceInfo.Name = _DeviceInfo.Text;
            _DeviceInfo.Font = new Font(_DeviceInfo.Font, FontStyle.Bold);
            _DeviceInfo.Click += DeviceInfo;
            // Update Device Menu Item
            _Update.Size = new System.Drawing.Size(169, 22);
            _Update.Text = ("&Update...");
            _Update.Name = _Update.Text;
            _Update.Click += Update;
            // Load Device For Update Menu Item
            _Load.Size = new System.Drawing.Size(169, 22);
            _Load.Text = ("&Load For Update...");
            _Load.Name = _Load.Text;
            _Load.Click += Load;
            // Emulate Device Menu Item
            _Emulate.Size = new System.Drawing.Size(169, 22);
            _Emulate.Text = ("E&mulate...");
            _Emulate.Name = _Emulate.Text;
            _Emulate.Click += Emulate;

            if (_deviceType == DeviceType.Device_Transmitter)
            {
                // Don't show seperator or link items
                _csMenu.Items.Add(_DeviceInfo);
                _csMenu.Items.Add(_Update);
                _csMenu.Items.Add(_Emulate);
                _csMenu.Items.Add(_Load);
            }
            if (_deviceType == DeviceType.Device_Receiver)
            {
                // Link Menu Item
                _Link.Size = new System.Drawing.Size(169, 22);
                _Link.Text = ("&Link Transmitter...");
                _Link.Name = _Link.Text;
                _Link.Click += Link;
                // Unlink Menu Item
                _Unlink.Size = new System.Drawing.Size(169, 22);
                _Unlink.Text = ("Unlink &Transmitter...");
                _Unlink.Name = _Unlink.Text;
                _Unlink.Click += DisconnectChannel;
                // Unlink Force Menu Item
                _UnlinkForce.Size = new System.Drawing.Size(169, 22);
                _UnlinkForce.Text = ("&Force Unlink Transmitter");
                _UnlinkForce.Name = _UnlinkForce.Text;
                _UnlinkForce.Click += DisconnectChannelForce;
                // Seperator
                _AddSep.Size = new System.Drawing.Size(166, 6);
                // Unlink All Menu Item
                _UnlinkAll.Size = new System.Drawing.Size(169, 22);
                _UnlinkAll.Text = ("Unlin&k All");
                _UnlinkAll.Name = _UnlinkAll.Text;
                _UnlinkAll.Click += DisconnectChannelAll;

                _csMenu.Items.Add(_DeviceInfo);
                _csMenu.Items.Add(_Update);
                _csMenu.Items.Add(_Emulate);
                _csMenu.Items.Add(_Load);
                _csMenu.Items.Add(_AddSep);
                _csMenu.Items.Add(_Link);
                _csMenu.Items.Add(_Unlink);
                _csMenu.Items.Add(_UnlinkForce);
                _csMenu.Items.Add(_UnlinkAll);
            }

            if (_deviceType == DeviceType.Device_Transmitter)
            {
                _lvlistview.Columns.RemoveByKey("Linked To");
                FillLastColumn();
            }
        }
        #endregion
        #region ""Overriden Functions""
        // <summary>
        // Enables or disables the ContextMenuStrip items
        // </summary>
        // <param name="enable">true to enable otherwise false</param>
        // <remarks></remarks>
        public override void EnableMenuItems(bool enable)
        {
            _csMenu.Items[("&Update...")].Enabled = enable;
            _csMenu.Items[("E&mulate...")].Enabled = enable;
            _csMenu.Items[("&Load For Update...")].Enabled = enable;

            if (_deviceType == DeviceType.Device_Receiver)
            {
                _csMenu.Items[("&Link Transmitter...")].Enabled = enable;
                _csMenu.Items[("Unlink &Transmitter...")].Enabled = enable;
                _csMenu.Items[("&Force Unlink Transmitter")].Enabled = enable;
                _csMenu.Items[("Unlin&k All")].Enabled = enable;
            }
        }
        // <summary>
        // Creates the user defined and API specific columns for the ListView
        // </summary>
        // <remarks></remarks>
        public override void Create()
        {
            base.Create();

            _lvlistview.Columns.Add("Host Name", "Host Name", 200);
            _lvlistview.Columns.Add("ID", "ID", 75);
            _lvlistview.Columns.Add("Model", "Model", 125);
            _lvlistview.Columns.Add("Description", "Description", 200);
            _lvlistview.Columns.Add("Location", "Location", 200);
            _lvlistview.Columns.Add("Linked To", "Linked To", 200);
            FillLastColumn();
        }
        // <summary>
        // Function to process added items within the list
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        public override void onAdd(object sender, EventArgs e)
        {
            _lvlistview.MultiSelect = true;

            var deviceItem = (Device)sender;
            if (deviceItem != null)
                AddItem(CreateListItem(deviceItem));
        }
        // <summary>
        // Function to process updated items within the list
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        public override void onUpdate(object sender, EventArgs e)
        {
            var deviceItem = (Device)sender;
            if (deviceItem != null)
            {
                ListViewItem item = FindItem(("ID"), deviceItem.Id);
                if ((item != null))
                {
                    item = ColourItem(CreateListItem(deviceItem, item));
                    _lvlistview.Refresh();
                }
            }
        }
        // <summary>
        // Function to process updated items within the list
        // </summary>
        // <param name="device">The device to be added</param>
        // <param name="item">The ListViewItem to add the device details too or null</param>
        // <remarks></remarks>
        private ListViewItem CreateListItem(Device device, ListViewItem item = null)
        {
            ListViewItem groupitem;
            if (item != null)
            {
                groupitem = item;
            }
            else
            {
                groupitem = EmptyColumns();
            }
            // Set the host name, use the Host Name not Name as this maps to hostname on the XS
            groupitem.Name = "Host Name";
            groupitem.Text = device.Name;
            if (_lvlistview.SmallImageList == null)
            {
                var imageList = new ImageList();
                imageList.ImageSize = new System.Drawing.Size(10, 11);
                imageList.Images.Add("greendot", AIMController.Icons.greendot);
                imageList.Images.Add("reddot", AIMController.Icons.reddot);
                imageList.Images.Add("orangedot", AIMController.Icons.orangedot);
                _lvlistview.SmallImageList = imageList;
            }
            // Set the image
            if (device.Online1 || device.Online2)
            {
                groupitem.ImageKey = "greendot";
            }
            else
            {
                groupitem.ImageKey = "reddot";
            }
            if (device.Type == DeviceType.Device_Transmitter && device.Version == "unused")
            {
                groupitem.ImageKey = "orangedot";
            }
            // Process Channel Links
            groupitem.Tag = null;
            if ((device.Online1 || device.Online2) && device.ConnnectionEndTime == string.Empty && !(device.ConnectionStartTime == string.Empty) && _deviceType == DeviceType.Device_Receiver)
            {
                groupitem.Tag = "LINKED";
                groupitem.SubItems[ColumnIndex("Linked To")].Text = device.ChannelName;
            }
            else if (_deviceType == DeviceType.Device_Receiver)
            {
                groupitem.SubItems[ColumnIndex("Linked To")].Text = "UNUSED";
            }
            // Set the other information
            groupitem.SubItems[ColumnIndex("ID")].Text = device.Id;
            groupitem.SubItems[ColumnIndex("Model")].Text = device.DeviceInfo.Model;
            groupitem.SubItems[ColumnIndex("Description")].Text = device.Description;
            groupitem.SubItems[ColumnIndex("Location")].Text = device.Location;
            return ColourItem(groupitem);
        }
        // <summary>
        // Colour the item as required depending on its selection status
        // </summary>
        // <param name="item">The listview item</param>
        // <remarks></remarks>
        public override ListViewItem ColourItem(ListViewItem item)
        {
            Color col = _colorNormal;
            Color shadecol = _colorShaded;
            if (!(item.Tag == null))
            {
                if (item.Tag.ToString() == "LINKED")
                {
                    col = _ColorLinked;
                    shadecol = _ColorLinkedShaded;
                }
            }
            int index = 0;
            if (item.Index == -1)
            {
                index = _lvlistview.Items.Count;
            }
            else
            {
                index = item.Index;
            }
            if (index % 2 == 0)
            {
                item.BackColor = shadecol;
            }
            else
            {
                item.BackColor = col;
            }
            return item;
        }
        // <summary>
        // Updates the MenuStrip when the mouse is up. This adds the option to the menu depending on the context of the clicked list item
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguements</param>
        // <remarks></remarks>
        public override void MouseUp(object sender, EventArgs e)
        {
            bool enable = false;
            _Update.Visible = false;
            _Load.Visible = false;
            _Emulate.Visible = false;
            _Unlink.Visible = false;
            _UnlinkAll.Visible = false;
            if (_lvlistview.SelectedItems.Count > 0)
            {
                enable = true;
                if (Str2Int(_api.APIVersion) >= 5)
                {
                    _Update.Visible = true;
                }
                if (Str2Int(_api.APIVersion) >= 7)
                {
                    _Load.Visible = true;
                }
                if (Str2Int(_api.APIVersion) >= 10)
                {
                    _Emulate.Visible = true;
                }
                // Show the Unlink option only if at least one selected receiver is linked
                foreach (ListViewItem item in _lvlistview.SelectedItems)
                {
                    if (!(item.Tag == null))
                    {
                        _Unlink.Visible = true;
                        break;
                    }
                }
                // Show the Unlink all option only when one transmitter is linked to any of the receivers
                foreach (ListViewItem item in _lvlistview.Items)
                {
                    if (!(item.Tag == null))
                    {
                        _UnlinkAll.Visible = true;
                        break;
                    }
                }
                // If either of the unlink options is visible then show the seperator
                if (_Unlink.Visible | _UnlinkAll.Visible)
                {
                    _AddSep.Visible = true;
                }
            }
            if (_lvlistview.SelectedItems.Count == 1)
            {
                if (_lvlistview.SelectedItems[0].ImageKey == "greendot")
                {
                    _Link.Visible = true;
                    _AddSep.Visible = true;

                    // Show the Unlink options only across linked receivers
                    if (!(_lvlistview.SelectedItems[0].Tag == null))
                    {
                        _Unlink.Visible = true;
                        _UnlinkForce.Visible = true;
                    }
                    else
                    {
                        // Otherwise hide them
                        _Unlink.Visible = false;
                        _UnlinkForce.Visible = false;
                    }
                }
                else
                {
                    // Offline devices can't be emulated, loaded or linked
                    _Emulate.Visible = false;
                    _Load.Visible = false;
                    _AddSep.Visible = false;
                    _Link.Visible = false;
                    _Unlink.Visible = false;
                    _UnlinkForce.Visible = false;
                }
                _DeviceInfo.Visible = true;
                if (_support)
                {
                    myCaption.Show();
                    myCaption.Update(MouseUp(_lvlistview.SelectedItems[0].SubItems[ColumnIndex("ID")].Text));
                }
            }

            if (_lvlistview.SelectedItems.Count > 1)
            {
                if (_support)
                {
                    myCaption.Hide();
                }
                // Don't allow single select only operations
                _DeviceInfo.Visible = false;
                _Update.Visible = false;
                _Link.Visible = false;
                _UnlinkAll.Visible = false;
                _UnlinkForce.Visible = false;
                // Check to see if the seperator should be hidden
                if (!_Load.Visible)
                {
                    _AddSep.Visible = false;
                }
            }
            _csMenu.Enabled = enable;
        }
        #region "Support Supporting Functions"
        // <summary>
        // Finds the device of the managed device type with the given id
        // </summary>
        // <param name="id">The id of the device</param>
        // <remarks></remarks>
        private Device MouseUp(string id)
        {
            Device DeviceResult = null;

            if (_deviceType == DeviceType.Device_Receiver)
            {
                if (_api != null)
                {
                    foreach (Device receiverItem in _api.Receivers)
                    {
                        if (receiverItem.Id == id)
                        {
                            DeviceResult = receiverItem;
                            break;
                        }
                    }
                }
            }
            if (_deviceType == DeviceType.Device_Transmitter)
            {
                if (_api != null)
                {
                    foreach (Device transmitterItem in _api.Transmitters)
                    {
                        if (transmitterItem.Id == id)
                        {
                            DeviceResult = transmitterItem;
                            break;
                        }
                    }
                }
            }
            return DeviceResult;
        }
        #endregion
        #endregion
        #region "Event Handlers"
        // <summary>
        // Double Click on a device shows the device information
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        public override void DoubleClick(object sender, EventArgs e)
        {
            if (_lvlistview.SelectedItems.Count == 1)
            {
                DeviceInfo(sender, e);
                return;
            }
        }
        // <summary>
        // Creates and shows the link dialog
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        private void Link(object sender, EventArgs e)
        {
            if (_api != null)
            {
                if (_lvlistview.SelectedItems.Count == 1)
                {
                    var frmLink = new frmChannelConnect() { StartPosition = FormStartPosition.CenterParent, ListView = _lvlistview, Api = _api };
                    frmLink.ShowDialog();
                    frmLink.Dispose();
                }
            }
        }
        // <summary>
        // Creates and shows the update dialog
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        private void Update(object sender, EventArgs e)
        {
            if (_api != null)
            {
                if (_lvlistview.SelectedItems.Count == 1)
                {
                    var frmUpdateItem = new frmUpdateDevice() { StartPosition = FormStartPosition.CenterParent, DeviceId = _lvlistview.SelectedItems[0].SubItems[ColumnIndex("ID")].Text, DeviceName = _lvlistview.SelectedItems[0].SubItems[ColumnIndex("Host Name")].Text, Description = _lvlistview.SelectedItems[0].SubItems[ColumnIndex("Description")].Text, Location = _lvlistview.SelectedItems[0].SubItems[ColumnIndex("Location")].Text, Api = _api };
                    frmUpdateItem.ShowDialog();
                    frmUpdateItem.Dispose();
                }
            }
        }
        // <summary>
        // Loads the device for update
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        private void Load(object sender, EventArgs e)
        {
            if (_api != null)
            {
                if (_lvlistview.SelectedItems.Count > 0)
                {
                    var deviceList = new List<Device>();
                    foreach (ListViewItem x in _lvlistview.SelectedItems)
                    {
                        if (x.ImageKey == "greendot")
                        {
                            var device = new Device();
                            device.Id = x.SubItems[ColumnIndex("ID")].Text;

                            deviceList.Add(device);
                        }
                    }
                    if ((deviceList.Count > 0) && (!_api.ResetDevices(deviceList)))
                    {
                        MessageBoxEx.Show(_lvlistview.Parent, "An error occurred, the device reset operation was not successful." + Environment.NewLine + Environment.NewLine + "Code: " + _api.Error.Code + Environment.NewLine + "Error: " + _api.Error.Message, "Device Reset", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        // <summary>
        // Emulates the selected device
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        private void Emulate(object sender, EventArgs e)
        {
            if (_api != null)
            {
                if (_lvlistview.SelectedItems.Count > 0)
                {
                    var deviceList = new List<Device>();
                    foreach (ListViewItem x in _lvlistview.SelectedItems)
                    {
                        if (x.ImageKey == "greendot")
                        {
                            var device = new Device();
                            device.Id = x.SubItems[ColumnIndex("ID")].Text;

                            deviceList.Add(device);
                        }
                    }
                    if (deviceList.Count > 0)
                    {
                        foreach (var d in deviceList)
                        {
                            _api.IdenifyDevice(d.Id);
                        }
                    }
                }
            }
        }
        // <summary>
        // Unlinks a device if it is linked
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        public void DisconnectChannel(object sender, EventArgs e)
        {
            if (_api != null)
            {
                if (_lvlistview.SelectedItems.Count == 1)
                {
                    if (!_api.DisconnectChannel(_lvlistview.SelectedItems[0].SubItems[ColumnIndex("ID")].Text, false))
                    {
                        MessageBoxEx.Show(_lvlistview.Parent, "An error occurred, the disconnect operation was not successful." + Environment.NewLine + Environment.NewLine + "Code: " + _api.Error.Code + Environment.NewLine + "Error: " + _api.Error.Message, "Device Disconnect", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (_lvlistview.SelectedItems.Count > 1)
                {
                    bool disconnecterror = true;
                    foreach (ListViewItem deviceItem in _lvlistview.SelectedItems)
                    {
                        if (!(deviceItem.Tag == null))
                        {
                            if (!_api.DisconnectChannel(deviceItem.SubItems[ColumnIndex("ID")].Text, false))
                            {
                                disconnecterror = false;
                            }
                        }
                    }
                    if (!disconnecterror)
                    {
                        MessageBoxEx.Show(_lvlistview.Parent, "An error occurred, the disconnect operation was not successful." + Environment.NewLine + Environment.NewLine + "Code: " + _api.Error.Code + Environment.NewLine + "Error: " + _api.Error.Message, "Device Disconnect", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        // <summary>
        // Force unlinks a device if it linked
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        public void DisconnectChannelForce(object sender, EventArgs e)
        {
            if (_api != null)
            {
                if (_lvlistview.SelectedItems.Count > 0)
                {
                    if (!_api.DisconnectChannel(_lvlistview.SelectedItems[0].SubItems[ColumnIndex("ID")].Text, true))
                    {
                        MessageBoxEx.Show(_lvlistview.Parent, "An error occurred, the disconnect operation was not successful." + Environment.NewLine + Environment.NewLine + "Code: " + _api.Error.Code + Environment.NewLine + "Error: " + _api.Error.Message, "Device Disconnect Force", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        // <summary>
        // Views the device information
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        public void DeviceInfo(object sender, EventArgs e)
        {
            if (_api != null)
            {
                if (_lvlistview.SelectedItems.Count > 0)
                {
                    var frmView = new frmDeviceInfo() { StartPosition = FormStartPosition.CenterParent, Api = _api, ListView = _lvlistview, DeviceType = _deviceType };
                    frmView.ShowDialog();
                    frmView.Dispose();
                }
            }
        }
        // <summary>
        // Unlinks all the receivers
        // </summary>
        // <param name="sender">The object that sent the notification</param>
        // <param name="e">Any event arguments</param>
        // <remarks></remarks>
        public void DisconnectChannelAll(object sender, EventArgs e)
        {
            if (_lvlistview.Items.Count > 0)
            {
                if (_api != null)
                {
                    DialogResult result = MessageBoxEx.Show(_lvlistview.Parent, "Are you sure you wish to unlink all the receivers including those that are unlinked?", "Device Unlink All", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        if (!_api.DisconnectChannelAll())
                        {
                            result = MessageBoxEx.Show(_lvlistview.Parent, "An error occurred, the disconnect operation was not successful." + Environment.NewLine + Environment.NewLine + "Code: " + _api.Error.Code + Environment.NewLine + "Error: " + _api.Error.Message, "Device Unlink All", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
