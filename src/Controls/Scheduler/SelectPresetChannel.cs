/*
 * A UserControl for one row of a schedule list, letting the user pick a type and then a channel or
 * preset in a second combo box, exposing the chosen item's Value through Id. The constructor
 * builds the placeholder-led item lists once. The type combo's index then decides which list is
 * copied into the item combo. Selection changes raise OnChange, and OnComplete once both combos
 * are past their placeholders. The single action button switches between add, remove and hidden
 * according to buttonFunction, and its click raises OnAdd or OnDelete to match. The up and down
 * buttons only raise OnUp and OnDown for the host to act on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using AIMAPI.Classes.Data;

namespace AIM_Controller.Controls.Scheduler
{
    public class SelectPresetChannel : UserControl
    {
 
        /// <summary>
        /// Pairs display text with an id; the combo boxes show Text through ToString and Id reads
        /// back Value.
        /// </summary>
        private class ComboItem
        {
            private String text;
            private String value;

            public ComboItem()
            { }

            public String Text
            {
                get { return text; }
                set { text = value; }
            }

            public String Value
            {
                get { return value; }
                set { this.value = value; }
            }

            public override string ToString()
            {
                return this.Text;
            }
        } 

        const string SelectTypeText = "< Select Type >";
        const string SelectChannelText = "< Select a Channel >";
        const string SelectPresetText = "< Select a Preset >";

        /// <summary>
        /// Mode of btnAdd: which icon it shows and which event a click raises.
        /// </summary>
        enum FunctionType
        {
            add,
            remove,
            none
        }

        FunctionType buttonFunction = FunctionType.none;

        /// <summary>
        /// Both lists hold a placeholder at index 0 followed by one entry per source item, so a
        /// real item always has index 1 or more.
        /// </summary>
        List<ComboItem> channelItems = new List<ComboItem>();
        List<ComboItem> presetItems = new List<ComboItem>();

        private IContainer components = null;
        private ComboBox cmbType;
        private ComboBox cmbItem;
        private Button btnAdd;
        private Button btnUp;
        private Button btnDown;

        /// <summary>
        /// The presets and channels are copied into item lists here, so later changes to the
        /// collections are not shown. When showremove is false the button stays in none mode and
        /// hidden until ShowAdd or ShowRemove is called.
        /// </summary>
        public SelectPresetChannel(ObservableCollection<Preset> presets, ObservableCollection<Channel> channels, bool showremove)
        {
            InitializeComponent();

            AddTypeItems();

            LoadChannels(channels);

            LoadPresets(presets);

            // The same handler serves both combos. cmbType's own handler was subscribed first, in
            // InitializeComponent, so on a type change the item list is reloaded before this
            // handler checks the selections.
            cmbItem.SelectedIndexChanged += new EventHandler(cmbItem_SelectedIndexChanged);
            cmbType.SelectedIndexChanged += new EventHandler(cmbItem_SelectedIndexChanged);

            if(showremove)
            {
                buttonFunction = FunctionType.remove;
            }

            UpdateButton();
            
        }

        private void AddTypeItems()
        {
            // Index 0 is a placeholder, and index 1 versus anything higher picks channels or
            // presets in cmbType_SelectedIndexChanged, so this order must be kept.
            cmbType.Items.Add(new ComboItem() { Text = AIMController.StringTable.Get(21068), Value = "" });

            cmbType.Text = AIMController.StringTable.Get(21068);

            cmbType.Items.Add(new ComboItem() { Text = AIMController.StringTable.Get(2470), Value = "" });
            cmbType.Items.Add(new ComboItem() { Text = AIMController.StringTable.Get(2538), Value = "" });
        }

        private void LoadChannels(ObservableCollection<Channel> channels)
        {
            channelItems.Add(new ComboItem() { Text = AIMController.StringTable.Get(21253), Value = "" });

            foreach (Channel channel in channels)
            {
                ComboItem item = new ComboItem();
                item.Text = channel.Name;
                item.Value = channel.Id;
                channelItems.Add(item);
            }
        }

        private void LoadPresets(ObservableCollection<Preset> presets)
        {
            presetItems.Add(new ComboItem() { Text = AIMController.StringTable.Get(21294), Value = "" });

            foreach (Preset preset in presets)
            {
                ComboItem item = new ComboItem();
                item.Text = preset.Name;
                item.Value = preset.Id;
                presetItems.Add(item);
            }
        }

        private void ShowChannels()
        {
            // The list is rebuilt from the cached items, and setting Text to the placeholder's
            // text selects that first entry in the DropDownList box.
            cmbItem.Items.Clear();
            cmbItem.Items.AddRange(channelItems.ToArray());
            cmbItem.Text = AIMController.StringTable.Get(21253);
        }

        private void ShowPresets()
        {
            cmbItem.Items.Clear();
            cmbItem.Items.AddRange(presetItems.ToArray());
            cmbItem.Text = AIMController.StringTable.Get(21294);
        }

        /// <summary>
        /// Only the image and visibility change here; btnAdd_Click reads the same buttonFunction to
        /// choose the event.
        /// </summary>
        private void UpdateButton()
        {
            switch (buttonFunction)
            {
                case FunctionType.remove:
                    btnAdd.Image = AIMController.Icons.redcross;
                    btnAdd.Visible = true;
                    break;
                case FunctionType.add:
                    btnAdd.Image = AIMController.Icons.greenplus;
                    btnAdd.Visible = true;
                    break;
                case FunctionType.none:
                    btnAdd.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// In none mode the button is hidden and this switch raises nothing.
        /// </summary>
        private void btnAdd_Click(Object sender, EventArgs e)
        {
            switch (buttonFunction)
            {
                case FunctionType.add:
                    if (OnAdd != null)
                        OnAdd(this, new EventArgs());
                    break;
                case FunctionType.remove:
                    if (OnDelete != null)
                        OnDelete(this, new EventArgs());
                    break;
            }
        }

        /// <summary>
        /// OnChange is raised for every index change in either combo. OnComplete fires only when
        /// both combos have a real entry, for example type index 2 and item index 3, after which
        /// the button becomes a remove button.
        /// </summary>
        private void cmbItem_SelectedIndexChanged(Object sender, EventArgs e)            
        {
            if (OnChange != null)
                OnChange(this, new EventArgs());

            if (cmbItem.Items.Count > 1)
			{
                if (cmbItem.SelectedIndex > 0)
                {
                    if (cmbType.Items.Count > 1)
                    {
                        if (cmbType.SelectedIndex > 0)
                        {
                            if (OnComplete != null)
                                OnComplete(this, new EventArgs());
                            ShowRemove();
                        }
                    }
                }
			}
        }

        private void cmbItem_Enter(Object sender, EventArgs e)
        {
            this.BackColor = SystemColors.MenuHighlight;
        }

        private void cmbItem_Leave(Object sender, EventArgs e)
        {
            this.BackColor = SystemColors.Control;
        }

        public event EventHandler OnAdd;
        public event EventHandler OnDelete;
        public event EventHandler OnComplete;
        public event EventHandler OnChange;
        public event EventHandler OnUp;
        public event EventHandler OnDown;

        /// <summary>
        /// Gives an empty string while the item combo is empty, disabled or on its placeholder;
        /// otherwise the selected item's Value. For example, after selecting presets and then index
        /// 3, it returns the Id of the third preset.
        /// </summary>
        public String Id
        {
            get
            {
                if (cmbItem.Items.Count > 1)
                {
                    if (cmbItem.SelectedIndex > 0)
                    {
                        return ((ComboItem)cmbItem.SelectedItem).Value;
                    }
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// Called internally once a selection is complete, and can also be called by the host.
        /// </summary>
        public void ShowRemove()       
        {
            buttonFunction = FunctionType.remove;
            UpdateButton();
        }

        public void ShowAdd()
        {
            buttonFunction = FunctionType.add;
            UpdateButton();
        }

        public void HideButton()
        {
            buttonFunction = FunctionType.none;
            UpdateButton();
        }

        /// <summary>
        /// Type index 1 loads channels and any higher index loads presets. The placeholder disables
        /// and empties the item combo, so Id then returns an empty string.
        /// </summary>
        private void cmbType_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (cmbType.SelectedIndex > 0)
            {
                cmbItem.Enabled = true;
                if (cmbType.SelectedIndex == 1)
                    ShowChannels();
                else
                    ShowPresets();
            }
            else
            {
                cmbItem.Enabled = false;
                cmbItem.Items.Clear();
            }
        }

        /// <summary>
        /// The up and down buttons start hidden, so the host must show them for each row where a
        /// move is possible.
        /// </summary>
        public void ShowUp()
        {
            btnUp.Visible = true;
        }

        public void ShowDown()
        {
            btnDown.Visible = true;
        }

        public void HideUp()
        {
            btnUp.Visible = false;
        }

        public void HideDown()
        {
            btnDown.Visible = false;
        }

        private void btnUp_Click(Object sender, EventArgs e)
        {
            if (OnUp != null)
                OnUp(this, new EventArgs());
        }

        private void btnDown_Click(Object sender, EventArgs e)
        {
            if (OnDown != null)
                OnDown(this, new EventArgs());
        }

        /// <summary>
        /// Disposes only the components container here and leaves the child controls to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the two combo boxes and three buttons and wires their handlers. The type combo's
        /// SelectedIndexChanged is subscribed here, before the constructor adds the shared handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectPresetChannel));
            this.cmbType = new ComboBox();
            this.cmbItem = new ComboBox();
            this.btnDown = new Button();
            this.btnUp = new Button();
            this.btnAdd = new Button();
            this.SuspendLayout();
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new Point(2, 3);
            this.cmbType.Name = AIMController.StringTable.Get(9831);
            this.cmbType.Size = new Size(105, 21);
            this.cmbType.TabIndex = 10;
            this.cmbType.SelectedIndexChanged += new EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // cmbItem
            // 
            this.cmbItem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbItem.FormattingEnabled = true;
            this.cmbItem.Location = new Point(113, 3);
            this.cmbItem.Name = AIMController.StringTable.Get(21118);
            this.cmbItem.Size = new Size(226, 21);
            this.cmbItem.TabIndex = 12;
            // 
            // btnDown
            // 
            this.btnDown.Image = AIMController.Icons.Down;
            this.btnDown.Location = new Point(409, 3);
            this.btnDown.Name = AIMController.StringTable.Get(19705);
            this.btnDown.Size = new Size(24, 23);
            this.btnDown.TabIndex = 16;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Visible = false;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = AIMController.Icons.Up;
            this.btnUp.Location = new Point(383, 3);
            this.btnUp.Name = AIMController.StringTable.Get(19720);
            this.btnUp.Size = new Size(24, 23);
            this.btnUp.TabIndex = 15;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Visible = false;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = (Image)resources.GetObject(AIMController.StringTable.Get(21333));
            this.btnAdd.Location = new Point(345, 2);
            this.btnAdd.Name = AIMController.StringTable.Get(21368);
            this.btnAdd.Size = new Size(24, 23);
            this.btnAdd.TabIndex = 14;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // SelectPresetChannel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.cmbItem);
            this.Controls.Add(this.cmbType);
            this.Margin = new Padding(0);
            this.Name = AIMController.StringTable.Get(21391);
            this.Size = new Size(434, 28);
            this.ResumeLayout(false);
        }
    }
}
