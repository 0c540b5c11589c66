/*
 * Shows CUSB devices in a list view with name, MAC address, type and attachment columns, and
 * offers a context menu to view, attach, interface and disconnect them. Device objects arrive
 * through onAdd and onUpdate. FillItem copies them into rows, and ColourItem shades each row by
 * its position and by whether the device is attached. The MAC address is the key column, so
 * updates find their row by MAC, and the menu handlers read the first selected row's cells to pass
 * to dialogs or to the API. The constructor builds the menu, Create adds the columns that FillItem
 * writes into, and MouseUp decides which items show for the current selection.
 */
using System.Windows.Forms;
using System.Drawing;
using AIMController;
using AIM_Controller.Controls;
using AIMAPI;
using AIMAPI.Classes;
using AIMAPI.Classes.Data;
using AIM_Controller.Forms;
using AIM_Controller.Classes.Manage;


namespace AIM_Controller.Classes.MangeListViews
{
    public class CUSBListView : ManageListView
    {
        #region Local Variables

        /// <summary>
        /// These light green colours replace the normal and shaded row colours for rows tagged
        /// "Dongle": _colour1 goes on odd positions and _colour2 on even ones.
        /// </summary>
        private Color _colour1 = Color.FromArgb(240, 255, 233);

        private Color _colour2 = Color.FromArgb(226, 255, 211);
        private ToolStripMenuItem tsmHeader = new ToolStripMenuItem();
        private ToolStripMenuItem tsmConnectTo = new ToolStripMenuItem();
        private ToolStripMenuItem tsmDisconnect = new ToolStripMenuItem();
        private ToolStripMenuItem tsmSep1 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmCopy = new ToolStripMenuItem();
        private ToolStripMenuItem tsmNewSelect = new ToolStripMenuItem();
        private ToolStripSeparator tsmSep2 = new ToolStripSeparator();

        
        
        private ApplicationSettings global =  ApplicationSettings.Instance;

        #endregion


        #region Constructor

        public CUSBListView(TabPage tabpage, ListViewExtended listview, API api)
            : base(tabpage, listview, api)
        {
            // Tells the base class which column identifies a row. It matches the MAC Address
            // column that Create adds.
            this._keyColumn = "MAC Address";
            this.tsmHeader.Size = new System.Drawing.Size(169, 22);
            this.tsmHeader.Text = this.global.USBExtenderShortName + " Information";
            // Each item's Name is set to its text because EnableMenuItems looks items up by that
            // key. Changing a Text here without the matching lookup string there would make the
            // lookup miss.
            this.tsmHeader.Name = this.tsmHeader.Text;
            this.tsmHeader.Font = new System.Drawing.Font(this.tsmHeader.Font, FontStyle.Bold);

            // The header item and a double click both open the information dialog through
            // CUSBLANInfo.
            this.tsmHeader.Click += new System.EventHandler(this.CUSBLANInfo);

          
            this.tsmNewSelect.Size = new System.Drawing.Size(169, 22);
            this.tsmNewSelect.Text = "Attach " + this.global.USBExtenderShortName;
            this.tsmNewSelect.Name = this.tsmNewSelect.Text;

            this.tsmNewSelect.Click += new System.EventHandler(this.UpdateCUSBLAN);

            this.tsmConnectTo.Size = new System.Drawing.Size(169, 22);
            this.tsmConnectTo.Text = "Interface USB Devices";
            this.tsmConnectTo.Name = this.tsmConnectTo.Text;

            this.tsmConnectTo.Click += new System.EventHandler(this.ConnectCUSBLAN);

            this.tsmDisconnect.Size = new System.Drawing.Size(169, 22);
            this.tsmDisconnect.Text = "Disconnect CUSB/LAN";
            this.tsmDisconnect.Name = this.tsmDisconnect.Text;

            this.tsmDisconnect.Click += new System.EventHandler(this.DisconnectCUSBLAN);

            // The menu order is header, attach, separator, interface, disconnect. MouseUp later
            // hides some of these depending on the selection.
            this._csMenu.Items.Add(this.tsmHeader);
            this._csMenu.Items.Add(this.tsmNewSelect);
            this._csMenu.Items.Add(this.tsmSep2);
            this._csMenu.Items.Add(this.tsmConnectTo);
            this._csMenu.Items.Add(this.tsmDisconnect);
        }

        #endregion

        #region Protected Methods


        /// <summary>
        /// Only the attach, interface and disconnect items are switched; the header stays enabled.
        /// The keys are the Name values set in the constructor, so the short name used here must be
        /// the same one used when the menu was built.
        /// </summary>
        public override void EnableMenuItems(bool enable)
        {
            this._csMenu.Items["Attach " + this.global.USBExtenderShortName].Enabled = enable;
            this._csMenu.Items["Interface USB Devices"].Enabled = enable;
            this._csMenu.Items["Disconnect CUSB/LAN"].Enabled = enable;
        }


        public override void Create()
        {
          // Base setup runs first. The column keys given here ("MAC Address", "Type",
          // "CC_Attached_to") are the ones FillItem and the handlers pass to ColumnIndex, so
          // renaming one means changing every use.
          base.Create();
            ColumnHeader chName     =   this._lvlistview.Columns.Add("Name", "Name", 200);
            ColumnHeader chMac      =   this._lvlistview.Columns.Add("MAC Address", "MAC Address", 200);
            ColumnHeader chType     =   this._lvlistview.Columns.Add("Type", "Type", 200);
            ColumnHeader chSlot     =   this._lvlistview.Columns.Add("CC_Attached_to", "Attached to", 200);
            FillLastColumn();
        }

        public override void onAdd(object sender, System.EventArgs e)
        {
            // A null sender is ignored. Any other sender that is not a CUSB fails the cast with an
            // exception.
            CUSB item = (CUSB)sender;

            if (item != null)
                this.AddItem(FillItem(item,null));
        }

        public override void onUpdate(object sender, System.EventArgs e)
        {
            CUSB item = (CUSB)sender;

            if (item != null)
            {
                // Rows are matched by MAC address. An update for a device with no row is dropped,
                // since only onAdd creates rows.
                ListViewItem listitem = FindItem("MAC Address",item.MacAddress);

                if (listitem != null)
                {
                    // FillItem already colours the row, so this second ColourItem call applies the
                    // same result again before the list is redrawn.
                    listitem = ColourItem(FillItem(item, listitem));
                    this._lvlistview.Refresh();
                }

            }

        }
        /// <summary>
        /// Fills either the given row or a fresh one from EmptyColumns and returns it coloured; the
        /// caller decides whether to add it to the list.
        /// </summary>
        private ListViewItem FillItem(CUSB data, ListViewItem lvi)
        {
            ListViewItem item;

            if (lvi != null)
                item = lvi;
            else
                item = this.EmptyColumns();


            item.Name = "Name";
            item.Text = data.Name;

            // The image list is built on the first fill only and then shared by every row, each of
            // which picks the green or red dot by key.
            if (this._lvlistview.SmallImageList == null)
            {
                ImageList small = new ImageList();
              
                small.ImageSize = new Size(10, 11);
                small.Images.Add("greendot", Icons.greendot);
                small.Images.Add("reddot", Icons.reddot);
                this._lvlistview.SmallImageList = small;
            }

            if (data.Online)
                item.ImageKey = "greendot";
            else
                item.ImageKey = "reddot";

            item.SubItems[ColumnIndex("MAC Address")].Text = data.MacAddress;
            item.SubItems[ColumnIndex("Type")].Text = data.Type.ToString();
            
            // write the slot
            item.Tag = null;
            // Tag is cleared on every fill, so a device that goes offline or detaches loses the
            // "Dongle" mark, and with it the green shading and the Disconnect entry. Only online
            // devices with a non-empty ConnectedTo get the mark. Online devices without one read
            // "Available", and offline devices read "Powered off".
            if (data.Online && data.ConnectedTo != string.Empty)
            {
                item.Tag = "Dongle";
                item.SubItems[ColumnIndex("CC_Attached_to")].Text = data.ConnectedTo;
            }
            else if (data.Online)
                item.SubItems[ColumnIndex("CC_Attached_to")].Text = "Available";
            else
                item.SubItems[ColumnIndex("CC_Attached_to")].Text = "Powered off";

            return ColourItem(item);
        }

        /// <summary>
        /// A row not yet in the list has Index -1, so it is shaded as the row it will become when
        /// appended. With 3 rows present, a new row counts as 3, which is odd, so it gets the
        /// normal colour; the row at index 0 gets the shaded one. Rows tagged "Dongle" use the
        /// green pair instead.
        /// </summary>
        public override ListViewItem ColourItem(ListViewItem item)
        {
            Color Colour = this._colorNormal;
            Color Colour2 = this._colorShaded;

            if (item.Tag != null)
            {
                if (item.Tag.ToString() == "Dongle")
                {
                    Colour = this._colour1;
                    Colour2 = this._colour2;
                }
            }

            int count = 0;
            if (item.Index == -1)
                count = this._lvlistview.Items.Count;
            else
                count = item.Index;

            if (count % 2 == 0)
                item.BackColor = Colour2;
            else
                item.BackColor = Colour;

            return item;

        }

        public override void MouseUp(object sender, System.EventArgs e)
        {
            // The separator starts hidden and the whole menu starts disabled; both turn on only
            // when a row is selected.
            bool enable = false;
            tsmSep2.Visible = enable;
            if (this._lvlistview.SelectedItems.Count > 0)
            {

                enable = true;
                // Attach and the separator show only for CUSBLAN rows, and Disconnect also needs
                // the row's "Dongle" tag set by FillItem. With nothing selected, visibility from
                // the last click stays as it was, but the menu is disabled.
                if (this._lvlistview.SelectedItems[0].SubItems[ColumnIndex("Type")].Text == DeviceType.CUSBLAN.ToString())
                {
                    tsmSep2.Visible = enable;
                    tsmNewSelect.Visible = enable;

                    if (this._lvlistview.SelectedItems[0].Tag != null)
                        tsmDisconnect.Visible = true;
                    else
                        tsmDisconnect.Visible = false;


                }
                else
                {
                    tsmNewSelect.Visible = false;
                    tsmDisconnect.Visible = false;
                    tsmSep2.Visible = false;

                }
            }

  
            this._csMenu.Enabled = enable;
        }

        public override void DoubleClick(object sender, System.EventArgs e)
        {
          CUSBLANInfo(sender,  e); 
        }
    

        private void ConnectCUSBLAN(object sender, System.EventArgs e)
        {
            // The cast comes before the null check. Casting null yields null, so the check below
            // still guards the calls.
            API API = ((API)this._api);

            if (this._api != null)
            {
                if (this._lvlistview.SelectedItems.Count > 0)
                {
                    // The dialog receives the list view itself and reads the selection from it. It
                    // is shown modally and disposed once closed.
                    Form frmConnectCUSB = new frmCUSBLANConnect();
                    frmConnectCUSB.StartPosition = FormStartPosition.CenterParent;
                    ((frmCUSBLANConnect)frmConnectCUSB).ListView = this._lvlistview;
                    ((frmCUSBLANConnect)frmConnectCUSB).Api = API;
                    frmConnectCUSB.ShowDialog();
                    frmConnectCUSB.Dispose();
                }
            }
        }
        private void UpdateCUSBLAN(object sender, System.EventArgs e)
        {
            API API = ((API)this._api);

            if (this._api != null)
            {
                if (this._lvlistview.SelectedItems.Count > 0)
                {
                    // Name and MAC address are read from the first selected row and handed to the
                    // attach dialog together with the API.
                    Form updateCUSBLan = new frmCUSBLANUpdate();
                    updateCUSBLan.StartPosition = FormStartPosition.CenterParent;
                    ((frmCUSBLANUpdate)updateCUSBLan).Name = this._lvlistview.SelectedItems[0].SubItems[ColumnIndex("Name")].Text;
                    ((frmCUSBLANUpdate)updateCUSBLan).MacAddress = this._lvlistview.SelectedItems[0].SubItems[ColumnIndex("MAC Address")].Text;
                    ((frmCUSBLANUpdate)updateCUSBLan).Api = API;
                    updateCUSBLan.ShowDialog();
                    updateCUSBLan.Dispose();

                }

            
            }
        }
        #endregion

        public void DisconnectCUSBLAN(object sender, System.EventArgs e)
        {
            API API = ((API)this._api);


            if (this._api != null)
            {
                if (this._lvlistview.SelectedItems.Count > 0)
                {
                    // Disconnects by the first selected row's MAC address; on a false result the
                    // API's Error code and message are shown. This method does not change the row
                    // itself.
                    if (!API.DisconnectCUSBLan(this._lvlistview.SelectedItems[0].SubItems[ColumnIndex("MAC Address")].Text))
                    {
                        MessageBoxEx.Show(this._lvlistview.Parent, "Error code:" + API.Error.Code + " Message:" + API.Error.Message, "DisconnectCUSBLan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }


        public void CUSBLANInfo(object sender, System.EventArgs e)
        {
            API API = ((API)this._api);

            if (this._api != null)
            {
                if (this._lvlistview.SelectedItems.Count > 0)
                {
                    // This follows the same modal pattern as ConnectCUSBLAN: the info dialog reads
                    // the selection from the list view it is given.
                    Form frmInfo = new frmCUSBLANInfo();
                    frmInfo.StartPosition = FormStartPosition.CenterParent;
                    ((frmCUSBLANInfo)frmInfo).Api = API;
                    ((frmCUSBLANInfo)frmInfo).ListView = this._lvlistview;
                    frmInfo.ShowDialog();
                    frmInfo.Dispose();
                }
            
            }
        }
    }
}
