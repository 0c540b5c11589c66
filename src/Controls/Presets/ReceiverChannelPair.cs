/*
 * Lets the user pick one receiver and one channel from two drop-down lists, each starting with a
 * placeholder at index 0 that carries an empty ID. Any selection change raises OnChange, and
 * OnComplete follows whenever both lists hold a real selection; ReceiverId and ChannelId read the
 * chosen IDs back. A single button, set to add, remove or hidden through ShowAdd, ShowRemove and
 * HideButton, raises OnAdd or OnDelete according to that mode.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AIMController;

#endregion

namespace AIM_Controller.Controls.Presets {
    /// <summary>
    /// Combines a receiver combo box and channel combo box.
    /// </summary>
    public class ReceiverChannelPair : UserControl {
        #region Events

        public event EventHandler OnAdd;
        public event EventHandler OnDelete;
        public event EventHandler OnComplete;
        public event EventHandler OnChange;
        #endregion

        private enum ButtonMode {
            BtnPlus = 0,
            BtnMinus = 1,
            NoButton = 2
        }

        /// <summary>
        /// Drop-down entry pairing display text with an ID; the ComboBox displays ToString, hence
        /// Text.
        /// </summary>
        private class ComboItem {
            public string Text { get; set; }
            public string Value { get; set; }
            public override string ToString() {
                return Text;
            }
        }

        /// <summary>
        /// Starts as NoButton, which the constructor keeps unless showremove is true, so the
        /// designer's visible button is hidden by default.
        /// </summary>
        private ButtonMode buttonMode = ButtonMode.NoButton;
        private const string SelectReceiverText = "< Select a Receiver >";
        private const string SelectChannelText = "< Select a Channel >";

        private IContainer components = null;
        private ComboBox cboReceiver;
        private Label lblReceiver;
        private Label lblChannel;
        private ComboBox cboChannel;
        private Button btnAction;

        public ReceiverChannelPair(ObservableCollection<AIMAPI.Classes.Data.Device> receivers,
                                   ObservableCollection<AIMAPI.Classes.Data.Channel> channels, bool showremove) {
            InitializeComponent();
            LoadReceivers(receivers);
            LoadChannels(channels);
            // Handlers are attached only after both lists are filled, so the initial placeholder
            // selection raises neither OnChange nor OnComplete.
            cboChannel.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            cboReceiver.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            if (showremove) {
                buttonMode = ButtonMode.BtnMinus;
            }
            UpdateButton();
        }

        /// <summary>
        /// Gets the selected receiver's ID
        /// </summary>
        public string ReceiverId {
            get {
                // Index 0 is the placeholder and -1 means nothing is selected, so only an index
                // above 0 yields a real ID; every other case gives an empty string.
                if (cboReceiver.Items.Count > 1) {
                    if (cboReceiver.SelectedIndex > 0) {
                        return ((ComboItem) cboReceiver.SelectedItem).Value;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the selected channel's ID
        /// </summary>
        public string ChannelId {
            get {
                // Same rule as ReceiverId: the placeholder or no selection returns an empty
                // string.
                if (cboChannel.Items.Count > 1) {
                    if (cboChannel.SelectedIndex > 0) {
                        return ((ComboItem) cboChannel.SelectedItem).Value;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Shows the remove button.
        /// </summary>
        public void ShowRemove() {
            buttonMode = ButtonMode.BtnMinus;
            UpdateButton();
        }

        /// <summary>
        /// Shows the add button.
        /// </summary>
        public void ShowAdd() {
            buttonMode = ButtonMode.BtnPlus;
            UpdateButton();
        }

        /// <summary>
        /// Hides the add/remove button.
        /// </summary>
        public void HideButton() {
            buttonMode = ButtonMode.NoButton;
            UpdateButton();
        }

        private void LoadReceivers(ObservableCollection<AIMAPI.Classes.Data.Device> receivers) {
            // The placeholder always takes index 0, and setting Text to its caption selects it in
            // this DropDownList combo; an empty receivers collection leaves only the placeholder.
            cboReceiver.Items.Add(new ComboItem {Text = SelectReceiverText, Value = ""});
            cboReceiver.Text = SelectReceiverText;
            foreach (var device in receivers) {
                // Device.Name becomes the shown text and Device.Id the value that ReceiverId
                // returns.
                var init = new ComboItem {Text = device.Name, Value = device.Id};
                cboReceiver.Items.Add(init);
            }
        }

        private void LoadChannels(ObservableCollection<AIMAPI.Classes.Data.Channel> channels) {
            cboChannel.Items.Add(new ComboItem {Text = SelectChannelText, Value = ""});
            cboChannel.Text = SelectChannelText;
            foreach (var ch in channels) {
                var init = new ComboItem {Text = ch.Name, Value = ch.Id};
                cboChannel.Items.Add(init);
            }
        }

        private void UpdateButton() {
            // A value outside the three modes returns without touching the button.
            switch (buttonMode) {
                default:
                    return;
                case ButtonMode.BtnMinus:
                    btnAction.Image = Icons.redcross;
                    btnAction.Visible = true;
                    break;
                case ButtonMode.BtnPlus:
                    btnAction.Image = Icons.greenplus;
                    btnAction.Visible = true;
                    break;
                case ButtonMode.NoButton:
                    btnAction.Visible = false;
                    break;
            }
        }

        private void btnAction_Click(object sender, EventArgs e) {
            // In NoButton mode a click raises nothing.
            switch (buttonMode) {
                case ButtonMode.BtnPlus:
                    // Raised with this control as sender, so handlers receive the pair itself
                    // rather than the button.
                    if (OnAdd != null) OnAdd(this, new EventArgs());
                    break;
                case ButtonMode.BtnMinus:
                    if (OnDelete != null) OnDelete(this, new EventArgs());
                    break;
            }
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // OnChange always fires first, before the completeness check.
            if (OnChange != null) {
                OnChange(this, new EventArgs());
            }
            // OnComplete is raised on every change while both lists have real selections, not only
            // the first time: receiver 2 with channel 0 raises only OnChange, picking channel 1
            // raises both, and switching to channel 3 raises both again.
            if (cboChannel.Items.Count > 1) {
                if (cboChannel.SelectedIndex > 0) {
                    if (cboReceiver.Items.Count > 1) {
                        if (cboReceiver.SelectedIndex > 0) {
                            if (OnComplete != null) {
                                OnComplete(this, new EventArgs());
                            }
                        }
                    }
                }
            }
        }

        private void Pair_MouseEnter(object sender, EventArgs e) {
            BackColor = SystemColors.MenuHighlight;
        }

        private void Pair_MouseLeave(object sender, EventArgs e) {
            // Restores SystemColors.Control rather than whatever BackColor was set before the
            // pointer entered.
            BackColor = SystemColors.Control;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReceiverChannelPair));
            this.cboReceiver = new ComboBox();
            this.lblReceiver = new Label();
            this.lblChannel = new Label();
            this.cboChannel = new ComboBox();
            this.btnAction = new Button();
            this.SuspendLayout();
            // 
            // cboReceiver
            // 
            this.cboReceiver.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboReceiver.FormattingEnabled = true;
            this.cboReceiver.Location = new Point(35, 3);
            this.cboReceiver.Name = "cboReceiver";
            this.cboReceiver.Size = new Size(201, 21);
            this.cboReceiver.TabIndex = 10;
            // 
            // lblReceiver
            // 
            this.lblReceiver.AutoSize = true;
            this.lblReceiver.Location = new Point(4, 7);
            this.lblReceiver.Name = "lblReceiver";
            this.lblReceiver.Size = new Size(25, 13);
            this.lblReceiver.TabIndex = 11;
            this.lblReceiver.Text = "";
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.Location = new Point(257, 7);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new Size(49, 13);
            this.lblChannel.TabIndex = 13;
            this.lblChannel.Text = "";
            // 
            // cboChannel
            // 
            this.cboChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboChannel.FormattingEnabled = true;
            this.cboChannel.Location = new Point(312, 3);
            this.cboChannel.Name = "cboChannel";
            this.cboChannel.Size = new Size(201, 21);
            this.cboChannel.TabIndex = 12;
            // 
            // btnAction
            // 
            this.btnAction.Image = ((Image) (resources.GetObject("btnAction.Image")));
            this.btnAction.Location = new Point(519, 2);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new Size(24, 23);
            this.btnAction.TabIndex = 14;
            this.btnAction.UseVisualStyleBackColor = true;
            this.btnAction.Click += new EventHandler(this.btnAction_Click);
            // 
            // ReceiverChannelPair
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnAction);
            this.Controls.Add(this.lblChannel);
            this.Controls.Add(this.cboChannel);
            this.Controls.Add(this.lblReceiver);
            this.Controls.Add(this.cboReceiver);
            this.Margin = new Padding(0);
            this.Name = "ReceiverChannelPair";
            this.Size = new Size(548, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
