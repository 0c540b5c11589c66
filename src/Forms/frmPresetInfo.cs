/*
 * Fills an inherited detail view with the properties of the preset selected in a linked list view,
 * found by id among the API's presets. Populate builds a general group and a button group, then
 * shows the preset's XML in the rich text box. FormatTransmitter and GetTransmitterName resolve a
 * transmitter id to its name and append that name to the id.
 */
using System.Windows.Forms;
using AIMController;
using AIM_Controller.Classes;
using AIMAPI.Classes.Data;

namespace AIM_Controller.Forms
{
    public class frmPresetInfo : frmDisplayInfo
    {
        private System.ComponentModel.IContainer components;

        public frmPresetInfo()
            : base()
        {
            // Only the window title is set once the base constructor has run.
            this.Text = StringTable.Get(10859);
        }

        /// <summary>
        /// Does nothing unless both _listview and _api are set. The id is read from the second
        /// column of the first selected row, so a row must be selected.
        /// </summary>
        public override void Populate()
        {
            if (_listview != null)
            {
                if (_api != null)
                {
                    Preset preset = null;
                    // The first preset with a matching Id is used. If none matches, the details
                    // stay as they were and only the navigation buttons are updated.
                    foreach (var item in _api.Presets)
                    {
                        if (item.Id == _listview.SelectedItems[0].SubItems[1].Text)
                        {
                            preset = item;
                            break;
                        }
                    }

                    if (preset != null)
                    {
                        lvDetails.Items.Clear();
                        ListViewGroup lvg = new ListViewGroup();
                        lvg.Header = StringTable.Get(8311);
                        lvDetails.Groups.Add(lvg);
                        AddItem(lvg, StringTable.Get(2323), preset.Id);
                        AddItem(lvg, StringTable.Get(2608), preset.Name);
                        AddItem(lvg, StringTable.Get(2749), preset.Description);
                        // Numeric and boolean fields are shown through ToString.
                        AddItem(lvg, StringTable.Get(10536), preset.Pairs.ToString());
                        AddItem(lvg, StringTable.Get(10579), preset.ProblemPairs.ToString());
                        AddItem(lvg, StringTable.Get(10630), preset.RXCount.ToString());
                        AddItem(lvg, StringTable.Get(10671), preset.Active.ToString());

                        // For a found preset the button group is always added, listing its four
                        // button values.
                        lvg = new ListViewGroup();
                        lvg.Header = StringTable.Get(10684);
                        lvDetails.Groups.Add(lvg);
                        AddItem(lvg, StringTable.Get(10711), preset.ViewButton.ToString());
                        AddItem(lvg, StringTable.Get(10734), preset.SharedButton.ToString());
                        AddItem(lvg, StringTable.Get(10761), preset.ExclusiveButton.ToString());
                        AddItem(lvg, StringTable.Get(10794), preset.ControlButton.ToString());

                        // The XML is wrapped between two table strings and formatted as plain
                        // text. The box's RTF is then rewritten by FormatRTF, so the Text
                        // assignment has to happen first.
                        rtbXML.Text = XMLTools.FormatXML(StringTable.Get(10823) + preset.Xml + StringTable.Get(10840));
                        rtbXML.Rtf = XMLTools.FormatRTF(rtbXML.Rtf);
                    }
                    SetNavigationButtonState();
                }
            }
        }

        /// <summary>
        /// Appends the transmitter name between two table strings when GetTransmitterName returns a
        /// non-empty name. Otherwise the id is returned unchanged.
        /// </summary>
        private string FormatTransmitter(string text)
        {
            string dev = GetTransmitterName(text);
            if (dev != string.Empty)
                text += StringTable.Get(4199) + dev + StringTable.Get(4204);
            return text;
        }

        /// <summary>
        /// Linear search of _api.Transmitters for the first device whose Id equals text. Returns
        /// its Name, or string.Empty when nothing matches.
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
