/*
 * A user control for building an ordered list of channel/receiver pairs. Populate fills two
 * drop-downs, each with a placeholder at index 0, and the add button turns on only when both hold
 * a real entry. Each added row shows the names and keeps the ids in the sub-item Tags, which
 * PresetPairs reads back in display order. Delete, up and down rearrange the rows and recolour
 * them by index, and OnUpdate is raised after an add, delete or move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using AIMController;
using AIMAPI.Classes.Data;

namespace AIM_Controller.Controls.Presets
{
    public class PresetSelector : UserControl
    {
        /// <summary>
        /// Holds a display name and an id for a combo box entry. ToString returns Text, so the
        /// combo shows the name while the id travels in Value.
        /// </summary>
        private class ComboItem
        {
            private string text;
            private string _value;

            public ComboItem()
            {
            }

            public string Text
            {
                get
                {
                    return text;
                }
                set
                {
                    text = value;
                }
            }

            public string Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }

            /// <summary>
            /// The combo boxes display items through ToString. The Text assignments that reset a
            /// combo also rely on this returning the placeholder text.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
        /// <summary>
        /// These placeholders are inserted at index 0 with an empty Value. EnableAddButton treats
        /// index 0 as "nothing chosen", so a placeholder can never become a pair.
        /// </summary>
        private const string SelectChannelText = "< Select Channel >";
        private const string SelectReceiverText = "< Select Receiver >";
        private System.ComponentModel.IContainer components = null;
        private Button down;
        private Button up;
        private Button add;
        private Button delete;
        private ListViewExtended presetPairList;
        private System.Windows.Forms.ColumnHeader Channel;
        private System.Windows.Forms.ColumnHeader Receiver;
        private ComboBox cmbChannels;
        private ComboBox cmbReceivers;
        /// <summary>
        /// ColourItem gives even indices evenRowColour and odd indices oddRowColour, so the first
        /// row (index 0) is the light grey one.
        /// </summary>
        private Color oddRowColour = Color.FromArgb(255, 255, 255);
        private Color evenRowColour = Color.FromArgb(245, 245, 245);

        public PresetSelector()
        {
            // The four buttons start disabled. EnableAddButton turns on add, and the list's
            // selection handler turns on delete, up and down.
            InitializeComponent();
            // Mono scales the children to the font but not the control: let it grow to hold them
            AutoSize = AIM_Controller.Global.Mono;

            //Turn off PresetPair options
            delete.Enabled = false;
            add.Enabled = false;
            up.Enabled = false;
            down.Enabled = false;

            presetPairList.FullRowSelect = true;
            presetPairList.MultiSelect = true;
            presetPairList.HideSelection = true;
            presetPairList.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            // The designer-created headers have no Name, so they cannot be found by key. Re-adding
            // them with the keys "Channel" and "Receiver" lets ColumnIndex resolve both.
            presetPairList.Columns.Clear();
            presetPairList.Columns.Add("Channel", "Channel", 250);
            presetPairList.Columns.Add("Receiver", "Receiver", 250);

            // Stretches the Receiver column to fill the list. With the list 508 wide, Channel 250
            // and a 17-pixel scroll bar, Receiver becomes 508 - 250 - 17 - 4 = 237.
            ResizeLastColumn();
        }

        /// <summary>
        /// For when the preset changes and system should know about it
        /// </summary>
        public event EventHandler OnUpdate;

        /// <summary>
        /// Get's the number of presetpairs
        /// </summary>
        public int Count
        {
            // Counts rows in the list, not entries in the drop-downs.
            get
            {
                return presetPairList.Items.Count;
            }
        }

        /// <summary>
        /// Gets PresetPairs as list
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public List<PresetPair> PresetPairs
        {
            // Builds a new list on every call, in the current row order. Each id comes from the
            // Tag set when the row was created, so rows must come from CreateNewPresetPair.
            get
            {
                List<PresetPair> pairs = new List<PresetPair>();

                foreach (ListViewItem item in this.presetPairList.Items)
                {
                    string chanId = item.SubItems[this.ColumnIndex("Channel")].Tag.ToString();
                    string recvId = item.SubItems[this.ColumnIndex("Receiver")].Tag.ToString();


                    pairs.Add(new PresetPair(chanId,recvId));
                }


                return pairs;
            }
        }

        /// <summary>
        /// Populate the combo boxes
        /// </summary>
        /// <param name="receivers"></param>
        /// <param name="channels"></param>
        public void Populate(ObservableCollection<Channel> channels, ObservableCollection<Device> receivers)
        {
            // Both combos must be filled before the add button can work, since CreateNewPresetPair
            // reads their selected items.
            this.AddChannels(channels);
            this.AddReceivers(receivers);
        }

        private void AddChannels(ObservableCollection<Channel> channels)
        {
            // Sorting is on while adding so entries are ordered by name. It is turned off before
            // the insert so the placeholder stays at index 0 instead of taking a sorted position;
            // existing items keep their order.
            this.cmbChannels.Sorted = true;

            foreach (Channel channel in channels)
            {
                ComboItem pair = new ComboItem();
                pair.Text = channel.Name;
                pair.Value = channel.Id;
                this.cmbChannels.Items.Add(pair);
            }
            this.cmbChannels.Sorted = false;
            this.cmbChannels.Items.Insert(0, new ComboItem { Text = SelectChannelText, Value = "" });
            // On a DropDownList combo, setting Text selects the matching item. This leaves
            // SelectedIndex at 0, the placeholder.
            this.cmbChannels.Text = this.cmbChannels.Items[0].ToString();
        }

        private void AddReceivers(ObservableCollection<Device> receivers)
        {
            // Same steps as AddChannels: sort the names, stop sorting, then pin the placeholder
            // first.
            this.cmbReceivers.Sorted = true;

            foreach (Device receiver in receivers)
            {
                ComboItem pair = new ComboItem();
                pair.Text = receiver.Name;
                pair.Value = receiver.Id;
                this.cmbReceivers.Items.Add(pair);
            }
            this.cmbReceivers.Sorted = false;
            this.cmbReceivers.Items.Insert(0, new ComboItem { Text = SelectReceiverText, Value = "" });
            this.cmbReceivers.Text = this.cmbReceivers.Items[0].ToString();
        }

        private void EnableAddButton()
        {
            // An index above 0 means a real entry; 0 is the placeholder and -1 means nothing is
            // selected. For example, channel index 3 with receiver index 0 leaves add disabled.
            if (this.cmbChannels.SelectedIndex > 0 && this.cmbReceivers.SelectedIndex > 0)
            {
                this.add.Enabled = true;
            }
            else
            {
                this.add.Enabled = false;
            }
        }

        /// <summary>
        /// Channel combo handler. The receiver combo has its own handler that does the same thing.
        /// </summary>
        private void cbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.EnableAddButton();
        }

        /// <summary>
        /// Creates a presetpair from combobox selction
        /// </summary>
        private void CreateNewPresetPair(object sender, EventArgs e)
        {
            // Reachable only while add is enabled, so both SelectedItem values are real
            // ComboItems. Nothing checks for an identical existing pair, so duplicate rows can be
            // added.
            ListViewItem newPair = NewPresetPair();

            ComboItem chanProxy = (ComboItem)this.cmbChannels.SelectedItem;
            ComboItem recvProxy = (ComboItem)this.cmbReceivers.SelectedItem;

            newPair.SubItems[this.ColumnIndex("Channel")].Text = chanProxy.Text;
            newPair.SubItems[this.ColumnIndex("Channel")].Tag = chanProxy.Value;
            newPair.SubItems[this.ColumnIndex("Receiver")].Text = recvProxy.Text;
            newPair.SubItems[this.ColumnIndex("Receiver")].Tag = recvProxy.Value;

            //Add new preset pair to list
            presetPairList.Items.Add(this.ColourItem(newPair));
            
            //Clear ComboBoxes
            this.cmbChannels.Text = this.cmbChannels.Items[0].ToString();
            // Resetting both combos to the placeholder raises SelectedIndexChanged, which disables
            // add again until two new choices are made.
            this.cmbReceivers.Text = this.cmbReceivers.Items[0].ToString();


            if (this.OnUpdate != null)
            {
                this.OnUpdate(this, new EventArgs());
            }
        }

        /// <summary>
        /// Deletes the selected preset pairs from the preset
        /// </summary>
        void DeletePresetPairs(object sender, EventArgs e)
        {
            // Remembers the first selected index, removes every selected row, then selects the row
            // now at that position, clamped to the last row. For example, with 5 rows and rows 3
            // and 4 selected, 3 rows remain, 3 exceeds 2, and row 2 is selected.
            if (this.presetPairList.SelectedItems.Count > 0)
            {
                int index = this.presetPairList.SelectedIndices[0];
                foreach(ListViewItem item in this.presetPairList.SelectedItems)
                {
                    item.Remove();
                }

                if (this.presetPairList.Items.Count > 0)
                {
                    int maxValue = this.presetPairList.Items.Count - 1;
                    if (index > maxValue)
                    {
                        index = maxValue;
                    }
                    if (index < 0)
                    {
                        index = 0;
                    }
                    this.presetPairList.Items[index].Selected = true;
                }
            }
            //Redraw the list so the rows are still colour coded properly
            this.ReDraw();

            // HideSelection hides the highlight once focus leaves the list, and clicking the
            // button moved focus there. Giving focus back keeps the new selection visible.
            this.presetPairList.Focus();

            if (this.OnUpdate != null)
            {
                this.OnUpdate(this, new EventArgs());
            }
        }

        /// <summary>
        /// Re-draw the list so the rows are still colour coded properly
        /// </summary>
        private void ReDraw()
        {
            // After removals or moves, row indices shift. Each row's colour is recomputed from its
            // current index.
            for (int i = 0; i < this.presetPairList.Items.Count; i++) 
            {
                this.presetPairList.Items[i] = this.ColourItem(this.presetPairList.Items[i]);
            }
        }

        /// <summary>
        /// Creates a new preset pair
        /// </summary>
        /// <returns></returns>
        private ListViewItem NewPresetPair()
        {
            // Appends one empty sub-item per column, so any index ColumnIndex returns is in range
            // when the caller fills Text and Tag.
            ListViewItem li = new ListViewItem();
            for (int i = 0; i < presetPairList.Columns.Count; i++)
            {
                li.SubItems.Add("");
            }
            return li;
        }

        /// <summary>
        /// Resizes the last column in the preset list to match the listview with
        /// </summary>
        private void ResizeLastColumn()
        {
            // Sums the widths of every column except the last, adds the scroll bar width and a
            // 4-pixel margin, and gives the last column whatever width remains.
            if (this.presetPairList.Columns.Count > 0)
            {
                int columns = 0;
                foreach (ColumnHeader obj in presetPairList.Columns)
                {

                    if (obj.Index < presetPairList.Columns.Count - 1)
                    {
                        columns += obj.Width;
                    }
                }
                columns += SystemInformation.VerticalScrollBarWidth;

                presetPairList.Columns[presetPairList.Columns.Count - 1].Width = presetPairList.Width - columns - 4;
            }
        }

        /// <summary>
        /// Get columnheader's index value based on it's key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        int ColumnIndex(string key)
        {
            // An unknown key falls back to 0, the first column, instead of failing.
            if (presetPairList.Columns.IndexOfKey(key) == -1)
            {
                return 0;
            }
            
            return presetPairList.Columns[key].Index;
        }

        /// <summary>
        /// handles when the selected receiver changes
        /// </summary>
        void cmbReceivers_SelectedIndexChanged(object sender, EventArgs e)
        {
           this.EnableAddButton();
        }

        /// <summary>
        /// Handels enableing and disabling of buttons when new items are selected
        /// </summary>
        private void presetPairList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {

            //Turn off Delete button if nothing is being displayed
            if (this.presetPairList.SelectedItems.Count > 0)
            {
                this.delete.Enabled = true;
            }
            else
            {
                this.delete.Enabled = false;
            }

            // Moving needs a selection and at least two rows. Up is off when the first selected
            // row is at the top; down is off when the last selected row is at the bottom.
            if (this.presetPairList.SelectedItems.Count > 0 && presetPairList.Items.Count > 1)
            {
                //Turn up button off if first index is selected
                if (presetPairList.SelectedItems[0].Index != 0)
                {
                    this.up.Enabled = true;
                }
                else
                {
                    this.up.Enabled = false;
                }
                //Turn down button off if last index is selected
                int lastIndex = presetPairList.SelectedItems[this.presetPairList.SelectedItems.Count - 1].Index;
                if ((presetPairList.Items.Count - 1) != lastIndex)
                {
                    down.Enabled = true;
                }
                else
                {
                    down.Enabled = false;
                }
            }
            else
            {
                up.Enabled = false;
                down.Enabled = false;
            }
        }

        /// <summary>
        /// Colours the given list view item
        /// </summary>
        public virtual ListViewItem ColourItem(ListViewItem item)
        {
            // A row not yet in the list has Index -1, so it is coloured for the position it is
            // about to take. For example, with 3 rows present the new row gets index 3 (odd) and
            // oddRowColour.
            int index = 0;
            if (item.Index == -1)
            {
                index = this.presetPairList.Items.Count;
            }
            else
            {
                index = item.Index;
            }

            if (index % 2 == 0)
            {
                item.BackColor = this.evenRowColour;
            }
            else
            {
                item.BackColor = this.oddRowColour;
            }

            return item;

        }

        /// <summary>
        /// Move a preset pair up in the list
        /// </summary>
        void UpItems(object sender, EventArgs e)
        {
            // Each selected row is removed and reinserted one place higher. For example, with rows
            // A B C D and C selected, C moves from index 2 to 1, giving A C B D. Afterwards the
            // rows are recoloured, focus returns to the list and OnUpdate fires.
            if (this.presetPairList.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in this.presetPairList.SelectedItems)
                {
                    int index = item.Index;
                    int endPoint = this.presetPairList.Items.Count;

                    // endPoint is read before the removal. With 4 rows, the top row is removed, 3
                    // remain, and inserting at 3 places it last, so the row wraps from top to
                    // bottom.
                    if (index == 0)
                    {
                        this.presetPairList.Items.Remove(item);
                        this.presetPairList.Items.Insert(endPoint - 1, item);
                    }
                    else
                    {
                        this.presetPairList.Items.Remove(item);
                        this.presetPairList.Items.Insert(index - 1, item);
                    }
                }

                this.ReDraw();

                this.presetPairList.Focus();

                if (this.OnUpdate != null)
                {
                    this.OnUpdate(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Move a preset pair down in the list
        /// </summary>
        void DownItems(object sender, EventArgs e)
        {
            if (this.presetPairList.SelectedItems.Count > 0)
            {
                // Walks the selection from its last entry back to its first. In a block of
                // adjacent selected rows, the lowest moves first and the ones above follow into
                // the space it leaves.
                for(int i = this.presetPairList.SelectedItems.Count; i > 0; i--)
                {
                    //Get current item
                    ListViewItem item = this.presetPairList.SelectedItems[i - 1];
                    int index = item.Index;
                    int listItems = this.presetPairList.Items.Count;

                    // The bottom row wraps to index 0; any other row is reinserted one place
                    // lower.
                    if (index == listItems - 1)
                    {
                        this.presetPairList.Items.Remove(item);
                        this.presetPairList.Items.Insert(0, item);
                    }
                    else
                    {
                        this.presetPairList.Items.Remove(item);
                        this.presetPairList.Items.Insert((index + 1), item);
                    }
                }

                this.ReDraw();

                this.presetPairList.Focus();

                if (this.OnUpdate != null)
                {
                    this.OnUpdate(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds any designer-owned components. The child controls are
            // disposed by the base class through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = (new System.ComponentModel.ComponentResourceManager(typeof(PresetSelector)));
            this.cmbChannels = new System.Windows.Forms.ComboBox();
            this.down = new System.Windows.Forms.Button();
            this.up = new System.Windows.Forms.Button();
            this.add = new System.Windows.Forms.Button();
            this.delete = new System.Windows.Forms.Button();
            this.cmbReceivers = new System.Windows.Forms.ComboBox();
            this.presetPairList = new ListViewExtended();
            this.Channel = new System.Windows.Forms.ColumnHeader();
            this.Receiver = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // cmbChannels
            // 
            this.cmbChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannels.FormattingEnabled = true;
            this.cmbChannels.Location = new System.Drawing.Point(258, 1);
            this.cmbChannels.Name = "cmbChannels";
            this.cmbChannels.Size = new System.Drawing.Size(250, 21);
            this.cmbChannels.TabIndex = 22;
            this.cmbChannels.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            // 
            // down
            // 
            this.down.Image = global::AIMController.Icons.Down;
            this.down.Location = new System.Drawing.Point(514, 113);
            this.down.Name = "down";
            this.down.Size = new System.Drawing.Size(24, 23);
            this.down.TabIndex = 28;
            this.down.UseVisualStyleBackColor = true;
            this.down.Click += new System.EventHandler(this.DownItems);
            // 
            // up
            // 
            this.up.Image = global::AIMController.Icons.Up;
            this.up.Location = new System.Drawing.Point(514, 84);
            this.up.Name = "up";
            this.up.Size = new System.Drawing.Size(24, 23);
            this.up.TabIndex = 27;
            this.up.UseVisualStyleBackColor = true;
            this.up.Click += new System.EventHandler(this.UpItems);
            // 
            // add
            // 
            this.add.Image = global::AIMController.Icons.greenplus;
            this.add.Location = new System.Drawing.Point(514, 0);
            this.add.Name = "add";
            this.add.Size = new System.Drawing.Size(24, 23);
            this.add.TabIndex = 26;
            this.add.UseVisualStyleBackColor = true;
            this.add.Click += new System.EventHandler(this.CreateNewPresetPair);
            // 
            // delete
            // 
            this.delete.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("delete.Image")));
            this.delete.Location = new System.Drawing.Point(514, 31);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(24, 23);
            this.delete.TabIndex = 25;
            this.delete.UseVisualStyleBackColor = true;
            this.delete.Click += new System.EventHandler(this.DeletePresetPairs);
            // 
            // cmbReceivers
            // 
            this.cmbReceivers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReceivers.FormattingEnabled = true;
            this.cmbReceivers.Location = new System.Drawing.Point(2, 1);
            this.cmbReceivers.Name = "cmbReceivers";
            this.cmbReceivers.Size = new System.Drawing.Size(250, 21);
            this.cmbReceivers.TabIndex = 29;
            this.cmbReceivers.SelectedIndexChanged += new System.EventHandler(this.cmbReceivers_SelectedIndexChanged);
            // 
            // presetPairList
            // 
            this.presetPairList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Channel,
            this.Receiver});
            this.presetPairList.Location = new System.Drawing.Point(0, 31);
            this.presetPairList.Name = "presetPairList";
            this.presetPairList.Size = new System.Drawing.Size(508, 139);
            this.presetPairList.SmartVerticalScroll = false;
            this.presetPairList.TabIndex = 24;
            this.presetPairList.UseCompatibleStateImageBehavior = false;
            this.presetPairList.View = System.Windows.Forms.View.Details;
            this.presetPairList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.presetPairList_ItemSelectionChanged);
            // 
            // Channel
            // 
            this.Channel.Text = "Channel";
            this.Channel.Width = 250;
            // 
            // Receiver
            // 
            this.Receiver.Text = "Receiver";
            this.Receiver.Width = 229;
            // 
            // PresetSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbReceivers);
            this.Controls.Add(this.down);
            this.Controls.Add(this.up);
            this.Controls.Add(this.add);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.presetPairList);
            this.Controls.Add(this.cmbChannels);
            this.Name = "PresetSelector";
            this.Size = new System.Drawing.Size(542, 173);
            this.ResumeLayout(false);

        }
        #endregion
    }


}
