/*
 * Lets the user build one test step: pick an action in actionComboBox, then a preset, receiver,
 * device and channel, or a wait time. Picking an action fills the lists from the API object and
 * shows only the inputs that action needs. After every change, UpdateSelection sets Selected and
 * raises OnSelectionUpdate so the host knows whether the step is complete. GetTestItem turns the
 * current choices into a TestItem, and SetTestItem loads one back. Actions are told apart by their
 * displayed string-table text, so the same StringTable ids must be used in every branch.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AIM_Controller.Classes.Test;
using AIM_Controller.Classes;
using AIMAPI;

namespace AIM_Controller.Controls.TaskList
{
	/// <summary>
	/// Control to compose a single test item.
	/// </summary>
	public class TaskControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised after every change to the action, item, channel or wait value, once Selected has
		/// been updated.
		/// </summary>
		public event EventHandler OnSelectionUpdate;

		#region API

		/// <summary>
		/// Source of presets, receivers, transmitters and channels. While it is null, each list
		/// holds only its placeholder and CheckApiVersion does nothing.
		/// </summary>
		private AIMAPI.API api;

		/// <summary>
		/// True when the chosen action has every input it needs. Only UpdateSelection sets it.
		/// </summary>
		private bool selected;

		private const string SelectActionText = "<Select Action>";

		private const string ChangeChannelText = "Change Channel";

		private const string ChangePresetText = "Change Preset";

		private const string DisconnectReceiverText = "Disconnect Receiver";

		private const string RebootDeviceText = "Reboot Device";

		private const string SelectChannelText = "< Select Channel >";

		private const string SelectReceiverText = "< Select Receiver >";

		private const string SelectDeviceText = "< Select Device >";

		private const string SelectPresetText = "< Select Preset >";

		private const string WaitText = "Wait";

		private const string ReceiverTag = "[RX] - ";

		private const string TransmitterTag = "[TX] - ";

		private const string ReceiverPrefix = "Receiver: ";

		private const string TransmitterPrefix = "Transmitter: ";

		/// <summary>
		/// Write-only. Set it before the control's Load event so CheckApiVersion can trim the
		/// action list, and before any list is loaded.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AIMAPI.API API
		{ set { api = value; } }

		/// <summary>
		/// Is the control fully Filled in
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Selected
		{ get { return selected; } }

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskControl"/> class.
		/// </summary>
		public TaskControl()
		{
			// LoadActions runs before any handler is attached, so selecting its placeholder raises
			// neither ActionChanged nor UpdateSelection. ActionChanged is subscribed before
			// UpdateSelection, so the lists are reloaded before completeness is checked.
			InitializeComponent();
			AIM_Controller.Global.ShowNumbersUnderMono(this);
			LoadActions();
			Load += CheckApiVersion;
			actionComboBox.SelectedIndexChanged += ActionChanged;
			actionComboBox.SelectedIndexChanged += UpdateSelection;
			itemComboBox.SelectedIndexChanged += UpdateSelection;
			channelComboBox.SelectedIndexChanged += UpdateSelection;
			waitNumericUpDown.ValueChanged += UpdateSelection;
			
			//move the wait control a bit
			waitLabel.Location = itemLabel.Location;
			// The wait inputs reuse the item row. Every path that shows them also hides the item
			// label and combo, so the two never overlap.
			waitUnitLabel.Top = itemLabel.Top;
			waitNumericUpDown.Top = itemComboBox.Top;
			
			// At start only the action combo is visible, matching the placeholder action.
			ShowWait(false);
			ShowItem(false);
			ShowChannel(false);
		}

		/// <summary>
		/// Remove the reboot action when the API version is below 7.
		/// </summary>
		private void CheckApiVersion(object sender, EventArgs e)
		{
			if (api != null)
			{
				// Only when the version number converted by Tools.Str2Int is below 7, this removes
				// entry 20330, the action SetTestItem maps to TestOptions.Reboot. It runs once on
				// Load, so an API object set later does not remove it.
				if (Tools.Str2Int(this.api.APIVersion) < 7)
				{
					actionComboBox.Items.Remove(AIMController.StringTable.Get(20330));
				}
			}
		}

		#endregion
		
		#region Properties

		/// <summary>
		/// Get a filled in actionitem
		/// </summary>
		/// <returns></returns>
		public TestItem GetTestItem()
		{
			// Returns null for the placeholder or any unrecognised action. Call it only while
			// Selected is true, because index 0 of each list is a plain string and casting it to
			// ComboItem fails.
			TestItem testItem = null;
			ComboItem selectedItem = null;
			ComboItem selectedChannel = null;

			string action = actionComboBox.Text;
			if (action == AIMController.StringTable.Get(20357))
			{
				selectedItem = (ComboItem)itemComboBox.SelectedItem;
				selectedChannel = (ComboItem)channelComboBox.SelectedItem;
				
				testItem = new TestItem();
				testItem.TestOptions = TestOptions.Channel;
				testItem.ReceiverId = selectedItem.Value;
				testItem.ChannelId = selectedChannel.Value;
				// The description is string-table text wrapped around the receiver name and then
				// the channel name.
				testItem.Description = AIMController.StringTable.Get(20461) + selectedItem.Text + AIMController.StringTable.Get(20478) + selectedChannel.Text + AIMController.StringTable.Get(6934);
			}
			else if (action == AIMController.StringTable.Get(20386))
			{
				selectedItem = (ComboItem)itemComboBox.SelectedItem;
				
				testItem = new TestItem();
				testItem.TestOptions = TestOptions.Preset;
				testItem.PresetId = selectedItem.Value;
				testItem.Description = AIMController.StringTable.Get(20493) + selectedItem.Text + AIMController.StringTable.Get(6934);
			}
			else if (action == AIMController.StringTable.Get(20413))
			{
				selectedItem = (ComboItem)itemComboBox.SelectedItem;
				
				testItem = new TestItem();
				testItem.TestOptions = TestOptions.Disconnect;
				// Disconnect keeps the receiver id in ReceiverId and uses the receiver's name
				// alone as the description.
				testItem.ReceiverId = selectedItem.Value;
				testItem.Description = selectedItem.Text;
			}
			else if (action == AIMController.StringTable.Get(20330))
			{
				selectedItem = (ComboItem)itemComboBox.SelectedItem;
				
				testItem = new TestItem();
				testItem.TestOptions = TestOptions.Reboot;
				testItem.ReceiverId = selectedItem.Value;
				// Reboot lists receivers and transmitters in one combo. The selected device's id
				// goes into ReceiverId whatever its type, and its type prefix is swapped for the
				// description.
				testItem.Description = SwapPrefix(selectedItem.Text);
			}
			else if (action == AIMController.StringTable.Get(20452))
			{
				testItem = new TestItem();
				testItem.TestOptions = TestOptions.Wait;
				// NumericUpDown limits the value to 1 to 100000, so the decimal-to-int cast cannot
				// overflow. With the default 5000 the description begins "5000".
				testItem.Wait = (int)waitNumericUpDown.Value;
				testItem.Description = testItem.Wait.ToString() + AIMController.StringTable.Get(20516);
			}
			return testItem;
		}

		/// <summary>
		/// Load an actionItem in the GUI
		/// </summary>
		/// <param name="testitem"></param>
		public void SetTestItem(TestItem testitem)
		{
			// Setting Text on a DropDownList combo selects the matching entry and raises
			// SelectedIndexChanged. ActionChanged therefore first reloads the lists with nothing
			// chosen, and the Load calls below then reload them and select the stored ids.
			switch (testitem.TestOptions)
			{
				case TestOptions.Channel:
					actionComboBox.Text = AIMController.StringTable.Get(20357);
					LoadReceivers(testitem);
					LoadChannels(testitem);
					ShowItem(true);
					ShowChannel(true);
					ShowWait(false);
					break;
				case TestOptions.Disconnect:
					actionComboBox.Text = AIMController.StringTable.Get(20413);
					LoadReceivers(testitem);
					ShowItem(true);
					ShowChannel(false);
					ShowWait(false);
					break;
				case TestOptions.Reboot:
					actionComboBox.Text = AIMController.StringTable.Get(20330);
					LoadDevices(testitem);
					ShowItem(true);
					ShowChannel(false);
					ShowWait(false);
					break;
				case TestOptions.Preset:
					actionComboBox.Text = AIMController.StringTable.Get(20386);
					LoadPresets(testitem);
					ShowItem(true);
					ShowChannel(false);
					ShowWait(false);
					break;
				case TestOptions.Wait:
					actionComboBox.Text = AIMController.StringTable.Get(20452);
					// NumericUpDown throws if Wait lies outside the designer range of 1 to 100000.
					waitNumericUpDown.Value = testitem.Wait;
					ShowItem(false);
					ShowChannel(false);
					ShowWait(true);
					break;
				// An unknown option hides every input but leaves the action combo's text
				// unchanged.
				default:
					ShowItem(false);
					ShowChannel(false);
					ShowWait(false);
					break;
			}
		}
		#endregion

		#region General Event Handlers

		/// <summary>
		/// Fill the combobox with the available actions
		/// </summary>
		private void LoadActions()
		{
			// Six entries. Index 0 (20523) is the placeholder, and no branch elsewhere matches it,
			// so it yields no test item.
			actionComboBox.Items.Clear();
			
			actionComboBox.Items.Add(AIMController.StringTable.Get(20523));
			actionComboBox.Items.Add(AIMController.StringTable.Get(20357));
			actionComboBox.Items.Add(AIMController.StringTable.Get(20386));
			actionComboBox.Items.Add(AIMController.StringTable.Get(20330));
			actionComboBox.Items.Add(AIMController.StringTable.Get(20413));
			actionComboBox.Items.Add(AIMController.StringTable.Get(20452));
			
			// Selecting by the placeholder's string picks index 0.
			actionComboBox.SelectedItem = actionComboBox.Items[0].ToString();
		}

		/// <summary>
		/// Action has be altered
		/// </summary>
		private void UpdateSelection(object sender, EventArgs e)
		{
			// Index 0 of each list is the placeholder, so only an index above 0 counts as a real
			// choice. Wait is always complete because its minimum is 1.
			bool filledIn = false;
			string action = actionComboBox.Text;
			if (action == AIMController.StringTable.Get(20357))
			{
				if (itemComboBox.SelectedIndex > 0 && channelComboBox.SelectedIndex > 0)
					filledIn = true;
			}
			else if (action == AIMController.StringTable.Get(20386))
			{
				if (itemComboBox.SelectedIndex > 0)
					filledIn = true;
			}
			else if (action == AIMController.StringTable.Get(20413))
			{
				if (itemComboBox.SelectedIndex > 0)
					filledIn = true;
			}
			else if (action == AIMController.StringTable.Get(20330))
			{
				if (itemComboBox.SelectedIndex > 0)
					filledIn = true;
			}
			else if (action == AIMController.StringTable.Get(20452))
			{
				filledIn = true;
			}
			// Stored before the event fires, so handlers reading Selected see the new value.
			selected = filledIn;
			if (this.OnSelectionUpdate != null)
				this.OnSelectionUpdate(this, new EventArgs());
		}

		/// <summary>
		/// Load the comboboxes that belong to the selected action and show
		/// the controls it needs.
		/// </summary>
		private void ActionChanged(object sender, EventArgs e)
		{
			// Every branch reloads its list, so switching actions drops any earlier item or
			// channel choice and leaves the placeholder selected.
			string action = actionComboBox.Text;
			if (action == AIMController.StringTable.Get(20357))
			{
				LoadReceivers();
				LoadChannels();
				ShowItem(true);
				ShowChannel(true);
				ShowWait(false);
			}
			else if (action == AIMController.StringTable.Get(20386))
			{
				LoadPresets();
				ShowItem(true);
				ShowChannel(false);
				ShowWait(false);
			}
			else if (action == AIMController.StringTable.Get(20413))
			{
				LoadReceivers();
				ShowItem(true);
				ShowChannel(false);
				ShowWait(false);
			}
			else if (action == AIMController.StringTable.Get(20330))
			{
				LoadDevices();
				ShowItem(true);
				ShowChannel(false);
				ShowWait(false);
			}
			else if (action == AIMController.StringTable.Get(20452))
			{
				ShowItem(false);
				ShowChannel(false);
				ShowWait(true);
			}
			else
			{
				ShowItem(false);
				ShowChannel(false);
				ShowWait(false);
			}
		}

		#endregion

		#region Specific Event Handlers

		/// <summary>
		/// Load Presets in the combobox
		/// </summary>
		private void LoadPresets()
		{
			// Loads with no item to select, so the placeholder ends up selected.
			LoadPresets(null);
		}

		/// <summary>
		/// Load Presets in the combobox & select the preset if any
		/// </summary>
		/// <param name="testItem">The test item.</param>
		private void LoadPresets(TestItem testItem)
		{
			// Clearing first and adding the placeholder string at index 0 makes every later entry
			// a ComboItem. That is why the search loops start at 1 and cast safely.
			itemComboBox.Items.Clear();
			itemComboBox.Items.Add(AIMController.StringTable.Get(20554));
			if (api != null)
			{
				foreach (AIMAPI.Classes.Data.Preset preset in api.Presets)
				{
					ComboItem value = new ComboItem();
					value.Text = preset.Name;
					value.Value = preset.Id;
					itemComboBox.Items.Add(value);
				}
			}
			itemLabel.Text = AIMController.StringTable.Get(20589);
			// Matches by string equality on Value. If no id matches, nothing is selected and
			// UpdateSelection reports the step incomplete. Without a test item, the placeholder at
			// index 0 is selected.
			if (testItem != null)
			{
				for (int i = 1; i < itemComboBox.Items.Count; i++)
				{
					ComboItem item = (ComboItem)itemComboBox.Items[i];
					if (item.Value == testItem.PresetId)
					{
						itemComboBox.SelectedItem = item;
						break;
					}
				}
			}
			else
				itemComboBox.SelectedItem = itemComboBox.Items[0].ToString();
		}

		/// <summary>
		/// Load Receivers in the combobox
		/// </summary>
		private void LoadReceivers()
		{
			// Loads with no item to select, so the placeholder ends up selected.
			LoadReceivers(null);
		}

		/// <summary>
		/// Load Receivers in the combobox & select the receiver if any
		/// </summary>
		/// <param name="testItem">The test item.</param>
		private void LoadReceivers(TestItem testItem)
		{
			// The same layout as LoadPresets, filled from api.Receivers and matched against
			// ReceiverId.
			itemComboBox.Items.Clear();
			itemComboBox.Items.Add(AIMController.StringTable.Get(20606));
			if (api != null)
			{
				foreach (AIMAPI.Classes.Data.Device item in api.Receivers)
				{
					ComboItem value = new ComboItem();
					value.Text = item.Name;
					value.Value = item.Id;
					itemComboBox.Items.Add(value);
				}
			}
			itemLabel.Text = AIMController.StringTable.Get(20645);
			
			// The receiver is found by ReceiverId, the field GetTestItem fills for Channel and
			// Disconnect steps.
			if (testItem != null)
			{
				for (int i = 1; i < itemComboBox.Items.Count; i++)
				{
					ComboItem item = (ComboItem)itemComboBox.Items[i];
					if (item.Value == testItem.ReceiverId)
					{
						itemComboBox.SelectedItem = item;
						break;
					}
				}
			}
			else
				itemComboBox.SelectedItem = itemComboBox.Items[0].ToString();
		}

		/// <summary>
		/// Load Channels in the combobox
		/// </summary>
		private void LoadChannels()
		{
			// Loads with no item to select, so the placeholder ends up selected.
			LoadChannels(null);
		}

		/// <summary>
		/// Load Channels in the combobox & select the channel if any
		/// </summary>
		/// <param name="testItem">The test item.</param>
		private void LoadChannels(TestItem testItem)
		{
			// Fills the separate channel combo and label, so it does not disturb the receiver list
			// that LoadReceivers fills.
			channelComboBox.Items.Clear();
			channelComboBox.Items.Add(AIMController.StringTable.Get(20666));
			if (api != null)
			{
				foreach (AIMAPI.Classes.Data.Channel item in api.Channels)
				{
					ComboItem value = new ComboItem();
					value.Text = item.Name;
					value.Value = item.Id;
					channelComboBox.Items.Add(value);
				}
			}
			channelLabel.Text = AIMController.StringTable.Get(20703);
			if (testItem != null)
			{
				for (int i = 1; i < channelComboBox.Items.Count; i++)
				{
					ComboItem item = (ComboItem)channelComboBox.Items[i];
					if (item.Value == testItem.ChannelId)
					{
						channelComboBox.SelectedItem = item;
						break;
					}
				}
			}
			else
				channelComboBox.SelectedItem = channelComboBox.Items[0].ToString();
		}

		/// <summary>
		/// Load receivers and transmitters in the combobox
		/// </summary>
		private void LoadDevices()
		{
			// Loads with no item to select, so the placeholder ends up selected.
			LoadDevices(null);
		}

		/// <summary>
		/// Load receivers and transmitters in the combobox & select the device
		/// if any
		/// </summary>
		/// <param name="testItem">The test item.</param>
		private void LoadDevices(TestItem testItem)
		{
			// Receivers and transmitters share this list. Each name gets a type prefix (string
			// 20757 or 20775) that SwapPrefix later rewrites for the description.
			itemComboBox.Items.Clear();
			itemComboBox.Items.Add(AIMController.StringTable.Get(20722));
			if (api != null)
			{
				// Every receiver is listed with no filter.
				foreach (AIMAPI.Classes.Data.Device item in api.Receivers)
				{
					ComboItem value = new ComboItem();
					value.Text = AIMController.StringTable.Get(20757) + item.Name;
					value.Value = item.Id;
					itemComboBox.Items.Add(value);
				}
				foreach (AIMAPI.Classes.Data.Device item in api.Transmitters)
				{
					//Skip transmitters of the excluded version
					if (item.Version != AIMController.StringTable.Get(20772))
					{
						ComboItem value = new ComboItem();
						value.Text = AIMController.StringTable.Get(20775) + item.Name;
						value.Value = item.Id;
						itemComboBox.Items.Add(value);
					}
				}
			}
			itemLabel.Text = AIMController.StringTable.Get(20790);
			if (testItem != null)
			{
				for (int i = 1; i < itemComboBox.Items.Count; i++)
				{
					ComboItem item = (ComboItem)itemComboBox.Items[i];
					// A device of either type is matched through ReceiverId, since GetTestItem
					// stores any rebooted device's id there.
					if (item.Value == testItem.ReceiverId)
					{
						itemComboBox.SelectedItem = item;
						break;
					}
				}
			}
			else
				itemComboBox.SelectedItem = itemComboBox.Items[0].ToString();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Turn off/on the label and combobox to select an item from
		/// </summary>
		private void ShowItem(bool visible)
		{
			// Shows or hides the item label and combo together.
			itemLabel.Visible = visible;
			itemComboBox.Visible = visible;
		}

		/// <summary>
		/// Turn off/on the label and combobox to select a channel from
		/// </summary>
		private void ShowChannel(bool visible)
		{
			// Shows or hides the channel label and combo together.
			channelLabel.Visible = visible;
			channelComboBox.Visible = visible;
		}

		/// <summary>
		/// Turn off/on the labels and the numeric field to set the waiting time in
		/// </summary>
		private void ShowWait(bool visible)
		{
			// These three controls share the item row, so callers pair ShowWait(true) with
			// ShowItem(false).
			waitLabel.Visible = visible;
			waitUnitLabel.Visible = visible;
			waitNumericUpDown.Visible = visible;
		}

		/// <summary>
		/// Replace the device type prefix of a name for use in the description.
		/// </summary>
		/// <param name="itemName">Old item Name.</param>
		/// <returns>The new name.</returns>
		private string SwapPrefix(string itemName)
		{
			// string.Replace swaps every occurrence of the receiver prefix text, not only the
			// leading one.
			if (itemName.StartsWith(AIMController.StringTable.Get(20757)))
			{
				itemName = itemName.Replace(AIMController.StringTable.Get(20757), AIMController.StringTable.Get(20807));
			}
			// This check runs on the result of the first, so both swaps can apply to one name.
			if (itemName.StartsWith(AIMController.StringTable.Get(20775)))
			{
				itemName = itemName.Replace(AIMController.StringTable.Get(20775), AIMController.StringTable.Get(20828));
			}
			return itemName;
		}

		/// <summary>
		/// Disposes the designer container when disposing is true. The base call then releases the
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The rows sit at heights 4, 31, 58 and 86, and the wait field's range is
		/// 1 to 100000 with a default of 5000. BeginInit and EndInit apply those three values
		/// together.
		/// </summary>
		private void InitializeComponent()
		{
			this.actionComboBox = new System.Windows.Forms.ComboBox();
			this.waitLabel = new System.Windows.Forms.Label();
			this.actionLabel = new System.Windows.Forms.Label();
			this.waitNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.itemComboBox = new System.Windows.Forms.ComboBox();
			this.channelLabel = new System.Windows.Forms.Label();
			this.itemLabel = new System.Windows.Forms.Label();
			this.channelComboBox = new System.Windows.Forms.ComboBox();
			this.waitUnitLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.waitNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// actionComboBox
			// 
			this.actionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.actionComboBox.FormattingEnabled = true;
			this.actionComboBox.Location = new System.Drawing.Point(74, 4);
			this.actionComboBox.Name = AIMController.StringTable.Get(20855);
			this.actionComboBox.Size = new System.Drawing.Size(164, 21);
			this.actionComboBox.TabIndex = 43;
			// 
			// waitLabel
			// 
			this.waitLabel.AutoSize = true;
			this.waitLabel.Location = new System.Drawing.Point(10, 88);
			this.waitLabel.Name = AIMController.StringTable.Get(20874);
			this.waitLabel.Size = new System.Drawing.Size(32, 13);
			this.waitLabel.TabIndex = 50;
			this.waitLabel.Text = AIMController.StringTable.Get(20889);
			// 
			// actionLabel
			// 
			this.actionLabel.AutoSize = true;
			this.actionLabel.Location = new System.Drawing.Point(10, 7);
			this.actionLabel.Name = AIMController.StringTable.Get(6118);
			this.actionLabel.Size = new System.Drawing.Size(35, 13);
			this.actionLabel.TabIndex = 47;
			this.actionLabel.Text = AIMController.StringTable.Get(20900);
			// 
			// waitNumericUpDown
			// 
			this.waitNumericUpDown.Location = new System.Drawing.Point(74, 86);
			this.waitNumericUpDown.Maximum = new decimal(new int[] {
			100000,
			0,
			0,
			0});
			this.waitNumericUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.waitNumericUpDown.Name = AIMController.StringTable.Get(20911);
			this.waitNumericUpDown.Size = new System.Drawing.Size(65, 20);
			this.waitNumericUpDown.TabIndex = 46;
			this.waitNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.waitNumericUpDown.Value = new decimal(new int[] {
			5000,
			0,
			0,
			0});
			// 
			// itemComboBox
			// 
			this.itemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.itemComboBox.FormattingEnabled = true;
			this.itemComboBox.Location = new System.Drawing.Point(74, 31);
			this.itemComboBox.Name = AIMController.StringTable.Get(20926);
			this.itemComboBox.Size = new System.Drawing.Size(315, 21);
			this.itemComboBox.TabIndex = 44;
			// 
			// channelLabel
			// 
			this.channelLabel.AutoSize = true;
			this.channelLabel.Location = new System.Drawing.Point(10, 61);
			this.channelLabel.Name = AIMController.StringTable.Get(20947);
			this.channelLabel.Size = new System.Drawing.Size(35, 13);
			this.channelLabel.TabIndex = 49;
			this.channelLabel.Text = AIMController.StringTable.Get(7905);
			// 
			// itemLabel
			// 
			this.itemLabel.AutoSize = true;
			this.itemLabel.Location = new System.Drawing.Point(10, 34);
			this.itemLabel.Name = AIMController.StringTable.Get(20968);
			this.itemLabel.Size = new System.Drawing.Size(35, 13);
			this.itemLabel.TabIndex = 48;
			this.itemLabel.Text = AIMController.StringTable.Get(7905);
			// 
			// channelComboBox
			// 
			this.channelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.channelComboBox.FormattingEnabled = true;
			this.channelComboBox.Location = new System.Drawing.Point(74, 58);
			this.channelComboBox.Name = AIMController.StringTable.Get(20989);
			this.channelComboBox.Size = new System.Drawing.Size(315, 21);
			this.channelComboBox.TabIndex = 45;
			// 
			// waitUnitLabel
			// 
			this.waitUnitLabel.AutoSize = true;
			this.waitUnitLabel.Location = new System.Drawing.Point(145, 88);
			this.waitUnitLabel.Name = AIMController.StringTable.Get(21010);
			this.waitUnitLabel.Size = new System.Drawing.Size(20, 13);
			this.waitUnitLabel.TabIndex = 51;
			this.waitUnitLabel.Text = AIMController.StringTable.Get(16245);
			// 
			// TaskControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.waitUnitLabel);
			this.Controls.Add(this.actionComboBox);
			this.Controls.Add(this.waitLabel);
			this.Controls.Add(this.actionLabel);
			this.Controls.Add(this.waitNumericUpDown);
			this.Controls.Add(this.itemComboBox);
			this.Controls.Add(this.channelLabel);
			this.Controls.Add(this.itemLabel);
			this.Controls.Add(this.channelComboBox);
			this.Name = AIMController.StringTable.Get(21029);
			this.Size = new System.Drawing.Size(399, 114);
			((System.ComponentModel.ISupportInitialize)(this.waitNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		/// <summary>
		/// Designer component container, released in Dispose.
		/// </summary>
		private IContainer components;
		private ComboBox actionComboBox;
		private Label waitLabel;
		private Label actionLabel;
		private NumericUpDown waitNumericUpDown;
		private ComboBox itemComboBox;
		private Label channelLabel;
		private Label itemLabel;
		private ComboBox channelComboBox;
		private Label waitUnitLabel;

		#region subclasses

		/// <summary>
		/// Pairs a display name with an id string. ToString returns Text, so the combo shows the
		/// name while GetTestItem reads Value.
		/// </summary>
		private class ComboItem
		{
			private string text;

			private string value;

			public ComboItem()
			{
			}

			public string Text
			{
				get { return this.text; }
				set { this.text = value; }
			}

			public string Value
			{
				get { return this.value; }
				set { this.value = value; }
			}

			public override string ToString()
			{
				// Returns Text so the combo displays the name rather than the type name.
				return this.Text;
			}
		}

		#endregion
		#endregion
	}
}
