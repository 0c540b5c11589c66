/*
 * Fills an inherited detail view with the properties of the channel selected in a linked list
 * view, found by id in the API's channel collection. Populate builds up to three list groups:
 * general properties, transmitter assignments, and receivers currently connected to the channel.
 * Transmitter ids are resolved to names through FormatTransmitter and GetTransmitterName. The
 * channel's XML is also rendered into a read-only rich text box. The list view and API references
 * come from the base form, and both must be set before Populate does anything.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AIMController;
using AIM_Controller.Classes;
using AIMAPI.Classes.Data;

namespace AIM_Controller.Forms
{
    public class frmChannelInfo : frmDisplayInfo
    {
        private System.ComponentModel.IContainer components;

        public frmChannelInfo()
            : base()
        {
            // The base constructor has already run by this point, so InitializeComponent can
            // adjust inherited controls such as rtbXML.
            InitializeComponent();
            this.Text = StringTable.Get(11281);
        }

        /// <summary>
        /// Does nothing unless both _listview and _api are set. The id comes from the second column
        /// of the first selected row, so at least one row must be selected.
        /// </summary>
        public override void Populate()
        {
            if (_listview != null)
            {
                if (_api != null)
                {
                    Channel channel = null;
                    // Linear scan that keeps the first channel whose Id equals the selected id. If
                    // none matches, channel stays null and the detail rows are left as they were.
                    foreach (var item in _api.Channels)
                    {
                        if (item.Id == _listview.SelectedItems[0].SubItems[1].Text)
                        {
                            channel = item;
                            break;
                        }
                    }

                    if (channel != null)
                    {
                        // Only the items are cleared before this channel's rows are rebuilt.
                        lvDetails.Items.Clear();
                        ListViewGroup lvg = new ListViewGroup();
                        lvg.Header = StringTable.Get(8311);
                        lvDetails.Groups.Add(lvg);
                        AddItem(lvg, StringTable.Get(2323), channel.Id);
                        AddItem(lvg, StringTable.Get(2608), channel.Name);
                        AddItem(lvg, StringTable.Get(2749), channel.Description);
                        AddItem(lvg, StringTable.Get(10896), channel.Location);
                        AddItem(lvg, StringTable.Get(10913), channel.Favourite);
                        AddItem(lvg, StringTable.Get(10932), channel.Sensitive.ToString());
                        AddItem(lvg, StringTable.Get(8347), channel.ChannelOnline.ToString());

                        // The transmitter group appears only when a video transmitter id differs
                        // from string.Empty, so a null id also counts as set. Once the group is
                        // shown, it also lists the audio, USB and serial ids, even when they are
                        // empty.
                        if (channel.Video1_TXId != string.Empty || channel.Video2_TXId != string.Empty)
                        {
                            lvg = new ListViewGroup();
                            lvg.Header = StringTable.Get(10951);
                            lvDetails.Groups.Add(lvg);
                            AddItem(lvg, StringTable.Get(10974), FormatTransmitter(channel.Video1_TXId));
                            AddItem(lvg, StringTable.Get(11001), channel.Video1_Head);
                            AddItem(lvg, StringTable.Get(11026), FormatTransmitter(channel.Video2_TXId));
                            AddItem(lvg, StringTable.Get(11053), channel.Video2_Head);
                            AddItem(lvg, StringTable.Get(11078), FormatTransmitter(channel.Audio_TXId));
                            AddItem(lvg, StringTable.Get(11101), FormatTransmitter(channel.USB_TXId));
                            AddItem(lvg, StringTable.Get(11120), FormatTransmitter(channel.Serial_TXId));
                        }

                        // The XML is wrapped between two table strings and formatted as plain text
                        // first. The box's own RTF is then passed through FormatRTF, which is why
                        // the Text assignment must come first.
                        rtbXML.Text = XMLTools.FormatXML(StringTable.Get(11145) + channel.Xml + StringTable.Get(11164));
                        rtbXML.Rtf = XMLTools.FormatRTF(rtbXML.Rtf);
                    }

                    // Receivers are matched to the channel by name rather than id. Only those with
                    // an empty connection end time count as connected. When no channel was found,
                    // the list stays empty and no group is added.
                    var devs = new List<Device>();
                    foreach (var rx in _api.Receivers)
                    {
                        if (channel != null && rx.ChannelName == channel.Name)
                        {
                            if (rx.ConnnectionEndTime == string.Empty)
                                devs.Add(rx);
                        }
                    }

                    if (devs.Count > 0)
                    {
                        ListViewGroup lvg = new ListViewGroup();
                        lvg.Header = StringTable.Get(11185);
                        lvDetails.Groups.Add(lvg);
                        foreach (var dev in devs)
                        {
                            // Each connected receiver becomes one row: its name, then the start
                            // time and username joined with table strings.
                            AddItem(lvg, dev.Name, StringTable.Get(11218) + dev.ConnectionStartTime + StringTable.Get(11233) + dev.Username);
                        }
                    }

                    // Runs whenever the list view and API are present, even when no channel
                    // matched.
                    SetNavigationButtonState();
                }
            }
        }

        /// <summary>
        /// For id "T1" naming a transmitter called "Desk", the result is "T1" + first table string
        /// + "Desk" + second table string. An unmatched id is returned unchanged, as is one whose
        /// transmitter has an empty name.
        /// </summary>
        private string FormatTransmitter(string text)
        {
            string dev = GetTransmitterName(text);
            if (dev != string.Empty)
                text += StringTable.Get(4199) + dev + StringTable.Get(4204);
            return text;
        }

        /// <summary>
        /// Linear scan of _api.Transmitters for the first device whose Id equals text. Returns that
        /// device's Name, or string.Empty when none matches.
        /// </summary>
        private string GetTransmitterName(string text)
        {
            Device device = null;
            foreach (var dev in _api.Transmitters)
            {
                if (dev.Id == text)
                {
                    device = dev;
                    break;
                }
            }

            if (device != null)
                return device.Name;
            return string.Empty;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Only makes the XML box read-only and sets the client size and name. Layout of the
        /// inherited containers is suspended during these changes and resumed afterwards.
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
            // rtbXML
            // 
            this.rtbXML.ReadOnly = true;
            // 
            // frmChannelInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(544, 306);
            this.Name = StringTable.Get(11252);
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
        /// On explicit disposal, releases the designer components if any exist, then lets the base
        /// form release its own resources.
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
        #endregion
    }
}
