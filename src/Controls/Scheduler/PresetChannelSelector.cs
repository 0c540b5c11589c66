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
        private readonly Color c_Color1 = Color.FromArgb(255, 255, 255);
        private readonly Color c_Color3 = Color.FromArgb(245, 245, 245);
        private List<SelectionEventArgs> channelSource = new List<SelectionEventArgs>();
        private const string SelectTypeText = "< Select Type >";
        private const string SelectChannelText = "< Select Channel >";
        private List<SelectionEventArgs> managerSource = new List<SelectionEventArgs>();
        private List<SelectionEventArgs> presetSource = new List<SelectionEventArgs>();
        private const string SelectReceiverText = "< Select Receiver >";
        private const string SelectPresetText = "< Select Preset >";
        private const string AccessModeText = "< Acccess Mode >";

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
            lvPresets.Columns.Clear();

            lvPresets.Columns.Add(SchedulerControl.ModeName, SchedulerControl.ModeName, 104);
            ColumnHeader presetColumn = lvPresets.Columns.Add(SchedulerControl.PresetName, SchedulerControl.PresetName,
                                                                  230);
            lvPresets.Columns.Add(SchedulerControl.ReceiverName, SchedulerControl.ReceiverName, 230);
            ColumnHeader connectionColumn =
                lvPresets.Columns.Add(SchedulerControl.ConnectionName, SchedulerControl.ConnectionName, 90);

            SetPresetColumns();

            cbConnection.Sorted = false;
            cbType.Sorted = false;
            cbReceiver.Sorted = true;
        }

        public event EventHandler OnUpdate;

        public int Count
        {
            get { return lvPresets.Items.Count; }
        }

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
                    item.Mode = node.SubItems[ColumnIndex(SchedulerControl.ModeName)].Text == SchedulerControl.ModeOptionChannel
                                    ? TaskItem.ModeType.Channel
                                    : TaskItem.ModeType.Preset;
                    item.PreChId = node.SubItems[ColumnIndex(SchedulerControl.PresetName)].Tag.ToString();
                    item.PreChName = node.SubItems[ColumnIndex(SchedulerControl.PresetName)].Text;

                    if (item.Mode == TaskItem.ModeType.Channel)
                    {
                        item.RXId = node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Tag.ToString();
                        item.RXName = node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Text;
                    }

                    item.Connection = (ConnectionMode) Enum.Parse(typeof (ConnectionMode), node.SubItems[ColumnIndex(SchedulerControl.ConnectionName)].Text);

                    items.Add(item);
                }

                return items;
            }
            set
            {
                lvPresets.Items.Clear();
                if (value != null)
                {
                    foreach (TaskItem item in value)
                    {
                        ListViewItem node = GenerateListItem();
                        node.Name = SchedulerControl.ModeName;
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
                            node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Text = SchedulerControl.None;
                            node.SubItems[ColumnIndex(SchedulerControl.ReceiverName)].Tag = null;
                        }

                        lvPresets.Items.Add(ColourItem(node));
                    }
                }
            }
        }

        #region Populate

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
            foreach (AIMAPI.Classes.Data.Channel channel in channels)
            {
                //Only load Channels
                if (channel.ChannelType == ChannelType.CrdChannel)
                {
                    //Populate combo box
                    SelectionEventArgs cbItem = new SelectionEventArgs();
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
                SelectionEventArgs cbItem = new SelectionEventArgs();
                cbItem.Text = device.Name;
                cbItem.Value = device.Id;

                managerSource.Add(cbItem);
            }
        }

        private void PopulatePresets(ObservableCollection<Preset> presets)
        {
            foreach (Preset preset in presets)
            {
                //Populate combo box
                SelectionEventArgs cbItem = new SelectionEventArgs();
                cbItem.Text = preset.Name;
                cbItem.Value = preset.Id;

                presetSource.Add(cbItem);
            }
        }

        private void PopulateContent()
        {
            int accessTypeId = cbType.Items.Add(new SelectionEventArgs {Text = "< Select Type >", Value = ""});
            cbType.Text = "< Select Type >";

            int optionIndex = cbType.Items.Add(new SelectionEventArgs
                                                   {
                                                       Text = SchedulerControl.ModeOptionChannel,
                                                       Value = ""
                                                   });
            int indexResource = cbType.Items.Add(new SelectionEventArgs
                                                     {
                                                         Text = SchedulerControl.ModeOptionPreset,
                                                         Value = ""
                                                     });
        }

        private void PopulateStock()
        {
            cbConnection.Items.Clear();

            foreach (object value in Enum.GetValues(typeof (ConnectionMode)))
            {
                int nextFocus = cbConnection.Items.Add(new SelectionEventArgs()
                                                          {
                                                              Text =
                                                                  Enum.GetName(typeof (ConnectionMode), value).
                                                                  ToString(),
                                                              Value = ""
                                                          });
            }

            if (cbConnection.Items.Count > 0)
            {
                cbConnection.Text = cbConnection.Items[0].ToString();
            }
        }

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

        private void OnTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            bool loadChanged = false;

            if (cbType.SelectedIndex > 0)
            {
                loadChanged = true;
                if (cbType.SelectedIndex == 1)
                {
                    LoadChannelModeSet();
                    LoadChannelModePostset();
                }
                else
                {
                    LoadPresetModeSet();
                    LoadPostModeSet();
                }

                PopulateStock();
            }
            else
            {
                cbSource.Items.Clear();
                cbReceiver.Items.Clear();
                cbConnection.Items.Clear();
            }
            cbSource.Enabled = loadChanged;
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
            cbSource.Sorted = true;
            cbSource.Items.AddRange(channelSource.ToArray());
            cbSource.Sorted = false;
            cbSource.Items.Insert(0, new SelectionEventArgs()
                                        {
                                            Text = "< Select Channel >",
                                            Value = ""
                                        });

            cbSource.Text = "< Select Channel >";
        }

        private void LoadChannelModePostset()
        {
            cbReceiver.Items.Clear();
            cbReceiver.Sorted = true;

            cbReceiver.Items.AddRange(managerSource.ToArray());
            cbReceiver.Sorted = false;

            cbReceiver.Items.Insert(0, new SelectionEventArgs()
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
            cbSource.Items.Insert(0, new SelectionEventArgs()
                                        {
                                            Text = "< Select Preset >",
                                            Value = ""
                                        });

            cbSource.Text = "< Select Preset >";
        }

        private void LoadPostModeSet()
        {
            cbReceiver.Items.Clear();
            cbReceiver.Enabled = false;
        }

        private void OnAddPresetClick(object sender, EventArgs e)
        {
            ListViewItem item = GenerateListItem();

            SelectionEventArgs itemSource = (SelectionEventArgs) cbSource.SelectedItem;
            SelectionEventArgs itemDestination = (SelectionEventArgs) cbReceiver.SelectedItem;

            //fill in name of list item based on values
            item.Name = SchedulerControl.ModeName;
            item.Text = cbType.Text;
            //Source
            item.SubItems[ColumnIndex(SchedulerControl.PresetName)].Text = itemSource.Text;
            item.SubItems[ColumnIndex(SchedulerControl.PresetName)].Tag = itemSource.Value;
            //Connection
            item.SubItems[ColumnIndex(SchedulerControl.ConnectionName)].Text = cbConnection.Text;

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

            ListViewItem node = lvPresets.Items.Add(ColourItem(item));
            if (OnUpdate != null)
            {
                OnUpdate(this, new EventArgs());
            }
        }

        private void OnRemovePresetClick(object sender, EventArgs e)
        {
            if (lvPresets.SelectedItems.Count > 0)
            {
                int indexResource = lvPresets.SelectedIndices[0];
                foreach (ListViewItem channel in lvPresets.SelectedItems)
                {
                    channel.Remove();
                }

                if (lvPresets.Items.Count > 0)
                {
                    int index = lvPresets.Items.Count - 1;

                    if (indexResource > index)
                    {
                        indexResource = index;
                    }

                    if (indexResource < 0)
                    {
                        indexResource = 0;
                    }

                    lvPresets.Items[indexResource].Selected = true;
                }
            }
            ColourItems();

            bool result = lvPresets.Focus();
            if (OnUpdate != null)
            {
                OnUpdate(this, new EventArgs());
            }
        }

        private void ColourItems()
        {
            for (int channelIndex = 0; channelIndex < lvPresets.Items.Count; channelIndex++)
            {
                lvPresets.Items[channelIndex] = ColourItem(lvPresets.Items[channelIndex]);
            }
        }

        private ListViewItem GenerateListItem()
        {
            ListViewItem item = new ListViewItem();
            for (int prechLoop = 0; prechLoop < lvPresets.Columns.Count; prechLoop++)
            {
                ListViewItem.ListViewSubItem dummy = item.SubItems.Add("");
            }

            return item;
        }

        private void SetPresetColumns()
        {
            if (lvPresets.Columns.Count > 0)
            {
                int widthTotal = 0;

                foreach (ColumnHeader presetId in lvPresets.Columns)
                {
                    if (presetId.Index < lvPresets.Columns.Count - 1)
                    {
                        widthTotal += presetId.Width;
                    }
                }

                widthTotal += SystemInformation.VerticalScrollBarWidth;

                lvPresets.Columns[lvPresets.Columns.Count - 1].Width = lvPresets.Width - widthTotal - 4;
            }
        }

        private int ColumnIndex(string channelName)
        {
            if (lvPresets.Columns.IndexOfKey(channelName) == -1)
            {
                return 0;
            }

            return lvPresets.Columns[channelName].Index;
        }

        private void OnReceiverSelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDeviceAssociations();
        }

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

                    int count = lvPresets.SelectedItems[lvPresets.SelectedItems.Count - 1].Index;

                    if (lvPresets.Items.Count - 1 != count)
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
                item.BackColor = c_Color3;
            }
            else
            {
                item.BackColor = c_Color1;
            }

            return item;
        }

        private void OnMovePresetUp(object sender, EventArgs e)
        {
            if (lvPresets.SelectedItems.Count > 0)
            {
                foreach (ListViewItem node in lvPresets.SelectedItems)
                {
                    int index = node.Index;
                    int itmCount = lvPresets.Items.Count;

                    if (index == 0)
                    {
                        lvPresets.Items.Remove(node);
                        ListViewItem dummy = lvPresets.Items.Insert(itmCount - 1, node);
                    }
                    else
                    {
                        lvPresets.Items.Remove(node);
                        ListViewItem dummy = lvPresets.Items.Insert(index - 1, node);
                    }
                }
                ColourItems();
                bool result = lvPresets.Focus();
            }
        }

        private void OnMovePresetDown(object sender, EventArgs e)
        {
            if (lvPresets.SelectedItems.Count > 0)
            {
                for (int nextLoop = lvPresets.SelectedItems.Count; nextLoop > 0; nextLoop--)
                {
                    ListViewItem node = lvPresets.SelectedItems[nextLoop - 1];
                    int index = node.Index;
                    int itmCount = lvPresets.Items.Count;

                    if (index == itmCount - 1)
                    {
                        lvPresets.Items.Remove(node);
                        lvPresets.Items.Insert(0, node);
                    }
                    else
                    {
                        lvPresets.Items.Remove(node);
                        ListViewItem dummy = lvPresets.Items.Insert(index + 1, node);
                    }
                }

                ColourItems();
                bool result = lvPresets.Focus();
            }
        }

        #endregion

        #region Internal classes

        private class SelectionEventArgs
        {
            private string _text;
            private string _value;

            public SelectionEventArgs()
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

            public override string ToString()
            {
                return Text;
            }
        }

        #endregion
    }
}
