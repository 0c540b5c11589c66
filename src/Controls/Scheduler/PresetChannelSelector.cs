/*
 * A Windows Forms user control for building an ordered list of task rows. Each row is either a
 * channel routed to a receiver or a preset with no receiver, and each carries a connection mode.
 * Populate must be called first: it caches the channels, receivers and presets as combo entries
 * and fills the type combo. Picking a type then refills the source and receiver combos from those
 * caches, and Add becomes available once every required combo has a real selection. Rows live in
 * the list view with their ids kept in sub-item Tags. The Items property turns rows into TaskItem
 * objects and back, and OnUpdate fires after each add or remove.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AIMAPI.Classes.Data;
using AIMController;
using AIM_Controller.Classes;
using ChannelType = AIMAPI.Classes.Data.ChannelType;
using ListViewExtended = AIM_Controller.Controls.ListViewExtended;

#endregion

namespace AIM_Controller.Controls.Scheduler
{
    public partial class PresetChannelSelector : UserControl
    {
        /// <summary>
        /// Alternate row backgrounds. ColourItem gives even-indexed rows the shaded colour and
        /// odd-indexed rows plain white.
        /// </summary>
        private readonly Color rowColour = Color.FromArgb(255, 255, 255);
        private readonly Color shadedRowColour = Color.FromArgb(245, 245, 245);
        /// <summary>
        /// Caches filled once by Populate. Each time the type combo changes, the source and
        /// receiver combos are rebuilt from these lists.
        /// </summary>
        private List<ComboItem> channelSource = new List<ComboItem>();
        private const string SelectTypeText = "< Select Type >";
        private const string SelectChannelText = "< Select Channel >";
        private List<ComboItem> receiverSource = new List<ComboItem>();
        private List<ComboItem> presetSource = new List<ComboItem>();
        private const string SelectReceiverText = "< Select Receiver >";
        private const string SelectPresetText = "< Select Preset >";
        private const string AccessModeText = "< Acccess Mode >";

        /// <summary>
        /// Buttons start disabled. Selection changes and LoadDeviceAssociations enable them later.
        /// </summary>
        public PresetChannelSelector()
        {
            InitializeComponent();

            btnRemove.Enabled = false;
            btnAdd.Enabled = false;
            btnUp.Enabled = false;
            btnDown.Enabled = false;

            lvPresets.FullRowSelect = true;
            lvPresets.MultiSelect = true;
            lvPresets.HideSelection = true;
            lvPresets.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            // The designer's columns are replaced by four columns keyed by the SchedulerControl
            // names, because ColumnIndex looks columns up by these keys.
            lvPresets.Columns.Clear();

            lvPresets.Columns.Add(SchedulerControl.ModeName, SchedulerControl.ModeName, 104);
            lvPresets.Columns.Add(SchedulerControl.PresetName, SchedulerControl.PresetName,
                                                                  230);
            lvPresets.Columns.Add(SchedulerControl.ReceiverName, SchedulerControl.ReceiverName, 230);
            ColumnHeader connectionColumn =
                lvPresets.Columns.Add(SchedulerControl.ConnectionName, SchedulerControl.ConnectionName, 90);

            // Runs after all four columns exist, so the last one (connection) is the column that
            // stretches.
            SetPresetColumns();

            cbConnection.Sorted = false;
            cbType.Sorted = false;
            cbReceiver.Sorted = true;
        }

        /// <summary>
        /// Raised after a row is added or removed so the host can react to the change.
        /// </summary>
        public event EventHandler OnUpdate;

        public int Count
        {
            get { return lvPresets.Items.Count; }
        }

        /// <summary>
        /// Kept out of the designer's property grid. Each get builds a fresh list from the rows, so
        /// changing the returned list does not change the control.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public List<TaskItem> Items
        {
            get
            {
                List<TaskItem> items = new List<TaskItem>();

                foreach (ListViewItem node in lvPresets.Items)
                {
                    TaskItem item = new TaskItem();
                    // The mode column is the item's own Text, sub-item 0. A row counts as Channel
                    // only when that text equals ModeOptionChannel; any other text becomes Preset.
                    item.Mode = node.SubItems[ColumnIndex(SchedulerControl.ModeName)].Text == SchedulerControl.ModeOptionChannel
                                    ? TaskItem.ModeType.Channel
                                    : TaskItem.ModeType.Preset;
                    // The Tag holds the id set by the setter or by OnAddPresetClick. The Text
                    // holds only the display name.
                    item.PreChId = node.SubItems[ColumnIndex(SchedulerControl.PresetName)].Tag.ToString();
                    item.PreChName = node.SubItems[ColumnIndex(SchedulerControl.PresetName)].Text;

                    if (item.Mode == TaskItem.ModeType.Channel)
                    {
                        item.RXId = node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Tag.ToString();
                        item.RXName = node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Text;
                    }

                    // The connection column stores the enum member's name, as written by
                    // PopulateConnectionModes or the setter, so Enum.Parse turns it back into the
                    // value.
                    item.Connection = (ConnectionMode) Enum.Parse(typeof (ConnectionMode), node.SubItems[ColumnIndex(SchedulerControl.ConnectionName)].Text);

                    items.Add(item);
                }

                return items;
            }
            set
            {
                // Setting Items replaces every existing row. Null leaves the list empty.
                lvPresets.Items.Clear();
                if (value != null)
                {
                    foreach (TaskItem item in value)
                    {
                        ListViewItem node = GenerateListItem();
                        node.Name = SchedulerControl.ModeName;
                        // The mode column gets the enum member name of item.Mode.
                        node.Text = item.Mode.ToString();
                        node.SubItems[ColumnIndex(SchedulerControl.PresetName)].Text = item.PreChName;
                        node.SubItems[ColumnIndex(SchedulerControl.PresetName)].Tag = item.PreChId;
                        node.SubItems[ColumnIndex(SchedulerControl.ConnectionName)].Text = item.Connection.ToString();

                        if (item.Mode == TaskItem.ModeType.Channel)
                        {
                            node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Text = item.RXName;
                            node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Tag = item.RXId;
                        }
                        else
                        {
                            // Preset rows have no receiver. The column shows None and the Tag is
                            // null, which matches the rows that OnAddPresetClick creates.
                            node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Text = SchedulerControl.None;
                            node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Tag = null;
                        }

                        // ColourItem runs before Add while the node's Index is still -1, so the
                        // stripe is chosen from the position the row is about to take.
                        lvPresets.Items.Add(ColourItem(node));
                    }
                }
            }
        }

        #region Populate

        /// <summary>
        /// Order matters. The three caches are filled before PopulateContent adds the type choices
        /// that later read them. The caches are appended to, so each call adds its entries after
        /// any already there.
        /// </summary>
        public void Populate(ObservableCollection<AIMAPI.Classes.Data.Channel> channels,
                             ObservableCollection<Device> receivers, ObservableCollection<Preset> presets)
        {
            PopulateChannels(channels);
            PopulatePresets(presets);
            PopulateDevices(receivers);
            PopulateContent();
        }

        private void PopulateChannels(ObservableCollection<AIMAPI.Classes.Data.Channel> channels)
        {
            // Only channels of type CrdChannel go into the cache. Other channel types never appear
            // in the source combo.
            foreach (AIMAPI.Classes.Data.Channel channel in channels)
            {
                //Only load Channels
                if (channel.ChannelType == ChannelType.CrdChannel)
                {
                    //Populate combo box
                    ComboItem cbItem = new ComboItem();
                    cbItem.Text = channel.Name;
                    cbItem.Value = channel.Id;

                    channelSource.Add(cbItem);
                }
            }
        }

        private void PopulateDevices(ObservableCollection<Device> devices)
        {
            foreach (Device device in devices)
            {
                //Populate combo box
                ComboItem cbItem = new ComboItem();
                cbItem.Text = device.Name;
                cbItem.Value = device.Id;

                receiverSource.Add(cbItem);
            }
        }

        private void PopulatePresets(ObservableCollection<Preset> presets)
        {
            foreach (Preset preset in presets)
            {
                //Populate combo box
                ComboItem cbItem = new ComboItem();
                cbItem.Text = preset.Name;
                cbItem.Value = preset.Id;

                presetSource.Add(cbItem);
            }
        }

        /// <summary>
        /// The type combo's indexes carry meaning elsewhere: 0 is the placeholder, 1 is Channel and
        /// 2 is Preset. OnTypeSelectedIndexChanged and LoadDeviceAssociations test these numbers.
        /// </summary>
        private void PopulateContent()
        {
            cbType.Items.Add(new ComboItem {Text = "< Select Type >", Value = ""});
            // In a DropDownList combo, setting Text selects the item whose text matches, so the
            // placeholder becomes the selected entry.
            cbType.Text = "< Select Type >";

            cbType.Items.Add(new ComboItem
                                                   {
                                                       Text = SchedulerControl.ModeOptionChannel,
                                                       Value = ""
                                                   });
            cbType.Items.Add(new ComboItem
                                                     {
                                                         Text = SchedulerControl.ModeOptionPreset,
                                                         Value = ""
                                                     });
        }

        /// <summary>
        /// Lists one entry per ConnectionMode member, in Enum.GetValues order. Each entry's Text is
        /// the member name that the Items getter later parses.
        /// </summary>
        private void PopulateConnectionModes()
        {
            cbConnection.Items.Clear();

            foreach (object value in Enum.GetValues(typeof (ConnectionMode)))
            {
                cbConnection.Items.Add(new ComboItem()
                                                          {
                                                              Text =
                                                                  Enum.GetName(typeof (ConnectionMode), value).
                                                                  ToString(),
                                                              Value = ""
                                                          });
            }

            // Preselects the first mode, so the connection column of a new row is never blank.
            if (cbConnection.Items.Count > 0)
            {
                cbConnection.Text = cbConnection.Items[0].ToString();
            }
        }

        /// <summary>
        /// Add is allowed in two cases. In Channel mode (type 1), both source and receiver must be
        /// past their placeholder at index 0. In Preset mode (type 2), only the source is needed.
        /// For example, with type 1, source 3 and receiver 0, Add stays disabled.
        /// </summary>
        private void LoadDeviceAssociations()
        {
            if ((cbType.SelectedIndex == 1 && cbSource.SelectedIndex > 0 && cbReceiver.SelectedIndex > 0) ||
                (cbType.SelectedIndex == 2 && cbSource.SelectedIndex > 0))
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on every type change. A real type refills the source, receiver and connection
        /// combos; the placeholder empties them and disables them.
        /// </summary>
        private void OnTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            bool loadChanged = false;

            if (cbType.SelectedIndex > 0)
            {
                loadChanged = true;
                if (cbType.SelectedIndex == 1)
                {
                    LoadChannelModeSet();
                    LoadChannelModeReceivers();
                }
                else
                {
                    LoadPresetModeSet();
                    LoadPresetModeReceivers();
                }

                PopulateConnectionModes();
            }
            else
            {
                cbSource.Items.Clear();
                cbReceiver.Items.Clear();
                cbConnection.Items.Clear();
            }
            cbSource.Enabled = loadChanged;
            // In Preset mode the receiver combo stays disabled, as LoadPresetModeReceivers left
            // it. Otherwise it follows loadChanged.
            if (cbType.SelectedIndex != 2)
            {
                cbReceiver.Enabled = loadChanged;
            }
            cbConnection.Enabled = loadChanged;
            LoadDeviceAssociations();
        }

        private void OnSourceSelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDeviceAssociations();
        }

        private void LoadChannelModeSet()
        {
            cbSource.Items.Clear();
            // Turning Sorted on while adding sorts the entries by ComboItem.ToString, which is the
            // display text. Turning it off again lets the placeholder go in at index 0 instead of
            // at its sorted place.
            cbSource.Sorted = true;
            cbSource.Items.AddRange(channelSource.ToArray());
            cbSource.Sorted = false;
            cbSource.Items.Insert(0, new ComboItem()
                                        {
                                            Text = "< Select Channel >",
                                            Value = ""
                                        });

            // Selects the placeholder, so index 0 means no channel chosen yet.
            cbSource.Text = "< Select Channel >";
        }

        /// <summary>
        /// The same sort-then-insert sequence as LoadChannelModeSet, applied to the receivers.
        /// </summary>
        private void LoadChannelModeReceivers()
        {
            cbReceiver.Items.Clear();
            cbReceiver.Sorted = true;

            cbReceiver.Items.AddRange(receiverSource.ToArray());
            cbReceiver.Sorted = false;

            cbReceiver.Items.Insert(0, new ComboItem()
                                               {
                                                   Text = "< Select Receiver >",
                                                   Value = ""
                                               });

            cbReceiver.Text = "< Select Receiver >";

            cbReceiver.Enabled = true;
        }

        private void LoadPresetModeSet()
        {
            cbSource.Items.Clear();
            cbSource.Sorted = true;
            cbSource.Items.AddRange(presetSource.ToArray());
            cbSource.Sorted = false;
            cbSource.Items.Insert(0, new ComboItem()
                                        {
                                            Text = "< Select Preset >",
                                            Value = ""
                                        });

            cbSource.Text = "< Select Preset >";
        }

        /// <summary>
        /// Preset mode clears the receiver combo. Its SelectedItem becomes null, so
        /// OnAddPresetClick writes None for the receiver.
        /// </summary>
        private void LoadPresetModeReceivers()
        {
            cbReceiver.Items.Clear();
            cbReceiver.Enabled = false;
        }

        /// <summary>
        /// Builds one row from the current combo selections. The mode column gets cbType's text,
        /// ModeOptionChannel or ModeOptionPreset, which is the text the Items getter compares
        /// against. The source and receiver ids go into the sub-item Tags.
        /// </summary>
        private void OnAddPresetClick(object sender, EventArgs e)
        {
            ListViewItem item = GenerateListItem();

            ComboItem itemSource = (ComboItem) cbSource.SelectedItem;
            ComboItem itemDestination = (ComboItem) cbReceiver.SelectedItem;

            //fill in name of list item based on values
            item.Name = SchedulerControl.ModeName;
            item.Text = cbType.Text;
            //Source
            item.SubItems[ColumnIndex(SchedulerControl.PresetName)].Text = itemSource.Text;
            item.SubItems[ColumnIndex(SchedulerControl.PresetName)].Tag = itemSource.Value;
            //Connection
            item.SubItems[ColumnIndex(SchedulerControl.ConnectionName)].Text = cbConnection.Text;

            // A null receiver means Preset mode, where the receiver combo was emptied.
            if (itemDestination != null)
            {
                item.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Text = itemDestination.Text;
                item.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Tag = itemDestination.Value;
            }
            else
            {
                item.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Text = SchedulerControl.None;
                item.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Tag = null;
            }

            lvPresets.Items.Add(ColourItem(item));
            if (OnUpdate != null)
            {
                OnUpdate(this, new EventArgs());
            }
        }

        /// <summary>
        /// Removes every selected row, then selects the row that now sits where the first removed
        /// one was. For example, with five rows and rows 3 and 4 selected, three rows remain and
        /// selection moves to index 2, the new last row.
        /// </summary>
        private void OnRemovePresetClick(object sender, EventArgs e)
        {
            if (lvPresets.SelectedItems.Count > 0)
            {
                int selectedIndex = lvPresets.SelectedIndices[0];
                foreach (ListViewItem item in lvPresets.SelectedItems)
                {
                    item.Remove();
                }

                if (lvPresets.Items.Count > 0)
                {
                    int lastIndex = lvPresets.Items.Count - 1;

                    if (selectedIndex > lastIndex)
                    {
                        selectedIndex = lastIndex;
                    }

                    if (selectedIndex < 0)
                    {
                        selectedIndex = 0;
                    }

                    lvPresets.Items[selectedIndex].Selected = true;
                }
            }
            // Removal shifts the rows below, so all rows are restriped to keep the colours
            // alternating.
            ColourItems();

            lvPresets.Focus();
            if (OnUpdate != null)
            {
                OnUpdate(this, new EventArgs());
            }
        }

        /// <summary>
        /// Recomputes each row's background from its current index after rows are removed or
        /// reordered.
        /// </summary>
        private void ColourItems()
        {
            for (int index = 0; index < lvPresets.Items.Count; index++)
            {
                lvPresets.Items[index] = ColourItem(lvPresets.Items[index]);
            }
        }

        /// <summary>
        /// A new ListViewItem already has one sub-item, its Text. Adding one more per column gives
        /// Columns.Count + 1 slots (five for the four columns), so every index that ColumnIndex
        /// returns exists.
        /// </summary>
        private ListViewItem GenerateListItem()
        {
            ListViewItem item = new ListViewItem();
            for (int i = 0; i < lvPresets.Columns.Count; i++)
            {
                item.SubItems.Add("");
            }

            return item;
        }

        /// <summary>
        /// Stretches the last column to fill the width left over by the other columns, the vertical
        /// scroll bar and a 4-pixel margin. For example, with a 680-pixel list and a 17-pixel
        /// scroll bar: 680 − (104 + 230 + 230 + 17) − 4 = 95.
        /// </summary>
        private void SetPresetColumns()
        {
            if (lvPresets.Columns.Count > 0)
            {
                int widthTotal = 0;

                foreach (ColumnHeader column in lvPresets.Columns)
                {
                    if (column.Index < lvPresets.Columns.Count - 1)
                    {
                        widthTotal += column.Width;
                    }
                }

                widthTotal += SystemInformation.VerticalScrollBarWidth;

                lvPresets.Columns[lvPresets.Columns.Count - 1].Width = lvPresets.Width - widthTotal - 4;
            }
        }

        /// <summary>
        /// Turns a column key into its position. An unknown key falls back to 0, the mode column.
        /// </summary>
        private int ColumnIndex(string key)
        {
            if (lvPresets.Columns.IndexOfKey(key) == -1)
            {
                return 0;
            }

            return lvPresets.Columns[key].Index;
        }

        private void OnReceiverSelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDeviceAssociations();
        }

        /// <summary>
        /// Remove needs at least one selected row. Up needs more than one row and a first selection
        /// that is not the top row. Down needs more than one row and a last selection that is not
        /// the bottom row. For example, with four rows and rows 1 and 3 selected, Up is enabled and
        /// Down is disabled.
        /// </summary>
        private void OnListItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (lvPresets.SelectedItems.Count > 0)
            {
                btnRemove.Enabled = true;
            }
            else
            {
                btnRemove.Enabled = false;
            }

            if (lvPresets.SelectedItems.Count > 0)
            {
                if (lvPresets.Items.Count > 1)
                {
                    if (lvPresets.SelectedItems[0].Index != 0)
                    {
                        btnUp.Enabled = true;
                    }
                    else
                    {
                        btnUp.Enabled = false;
                    }

                    int lastSelected = lvPresets.SelectedItems[lvPresets.SelectedItems.Count - 1].Index;

                    if (lvPresets.Items.Count - 1 != lastSelected)
                    {
                        btnDown.Enabled = true;
                    }
                    else
                    {
                        btnDown.Enabled = false;
                    }
                }
                else
                {
                    btnUp.Enabled = false;
                    btnDown.Enabled = false;
                }
            }
            else
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
            }
        }

        /// <summary>
        /// Index -1 means the item is not in the list yet, so the current Count is used as the
        /// index it will get when appended. For example, with three rows, a new item gets index 3,
        /// which is odd, so it is white.
        /// </summary>
        public virtual ListViewItem ColourItem(ListViewItem item)
        {
            int index = 0;
            if (item.Index == -1)
            {
                index = lvPresets.Items.Count;
            }
            else
            {
                index = item.Index;
            }

            if (index % 2 == 0)
            {
                item.BackColor = shadedRowColour;
            }
            else
            {
                item.BackColor = rowColour;
            }

            return item;
        }

        /// <summary>
        /// Moves each selected row up one place, starting from the topmost. With rows 1 and 2
        /// selected, row 1 goes to 0 and then row 2 goes to 1, so the pair keeps its order.
        /// </summary>
        private void OnMovePresetUp(object sender, EventArgs e)
        {
            if (lvPresets.SelectedItems.Count > 0)
            {
                foreach (ListViewItem node in lvPresets.SelectedItems)
                {
                    int index = node.Index;
                    int itmCount = lvPresets.Items.Count;

                    // The top row wraps to the bottom. itmCount was taken before the removal, so
                    // inserting at itmCount − 1 places the row after the last remaining one.
                    if (index == 0)
                    {
                        lvPresets.Items.Remove(node);
                        lvPresets.Items.Insert(itmCount - 1, node);
                    }
                    else
                    {
                        lvPresets.Items.Remove(node);
                        lvPresets.Items.Insert(index - 1, node);
                    }
                }
                ColourItems();
                lvPresets.Focus();
            }
        }

        /// <summary>
        /// Moves each selected row down one place, starting from the bottommost selection. With
        /// rows 1 and 2 selected, row 2 moves first, so row 1 never lands on the position a
        /// selected row still occupies.
        /// </summary>
        private void OnMovePresetDown(object sender, EventArgs e)
        {
            if (lvPresets.SelectedItems.Count > 0)
            {
                for (int i = lvPresets.SelectedItems.Count; i > 0; i--)
                {
                    ListViewItem node = lvPresets.SelectedItems[i - 1];
                    int index = node.Index;
                    int itmCount = lvPresets.Items.Count;

                    // The bottom row wraps around to index 0.
                    if (index == itmCount - 1)
                    {
                        lvPresets.Items.Remove(node);
                        lvPresets.Items.Insert(0, node);
                    }
                    else
                    {
                        lvPresets.Items.Remove(node);
                        lvPresets.Items.Insert(index + 1, node);
                    }
                }

                ColourItems();
                lvPresets.Focus();
            }
        }

        #endregion

        #region Internal classes

        /// <summary>
        /// A combo entry. Text is shown to the user, and Value holds the channel, device or preset
        /// id that ends up in a row's Tag. Placeholder entries have an empty Value.
        /// </summary>
        private class ComboItem
        {
            private string _text;
            private string _value;

            public ComboItem()
            {
            }

            public string Text
            {
                get { return _text; }
                set { _text = value; }
            }

            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }

            /// <summary>
            /// Combo boxes display, and sort by, this text.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        #endregion
    }
}
