/*
 * Lets the user pick one kind of record from the API, choose which public fields of that record
 * type to include, and save those records to a file as quoted, separated values. The API must be
 * assigned through the API property before the form loads. Loading fills the type combo, whose
 * indexes match ItemType, and each type change refills the list control's source list with that
 * type's field names. The list control's target list drives both the header row and every data
 * row, so Export is enabled only while it holds at least one field.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using AIM_Controller.Controls;
using AIMAPI.Classes.Data;

namespace AIM_Controller.Forms
{
    public partial class frmExportCSV : Form
    {
        /// <summary>
        /// Has no getter; if it is still null when the form loads, the type combo stays empty and
        /// every export method returns an empty string.
        /// </summary>
        private AIMAPI.API api;
        private AIM_Controller.Classes.ApplicationSettings appSettings = AIM_Controller.Classes.ApplicationSettings.Instance;

        public frmExportCSV()
        {
            this.InitializeComponent();

            // Export stays disabled until listControl_OnChange sees at least one selected field.
            btnExport.Enabled = false;
            lblFilter.Visible = false;
            progressBar.Visible = false;

            // Keeps the Export button's enabled state in step with the target list after each
            // change in the list control.
            this.listControl.OnChange += new EventHandler(this.listControl_OnChange);
        }

        public AIMAPI.API API
        {
            set { this.api = value; }
        }

        /// <summary>
        /// The declared order matters, because the combo is filled in this order and SelectedIndex
        /// is compared against these values cast to int; reordering the enum changes which record
        /// type each combo entry exports.
        /// </summary>
        public enum ItemType
        {
            Devices, Channels, Presets, CUSBLAN
        };

        private void PopuplateItemTypes()
        {
            // Enum.GetNames returns names in value order, so combo entry 0 is Devices, 1 is
            // Channels and so on. CUSBLAN is shown with the configured long name, but it keeps
            // index 3.
            foreach (string itemType in Enum.GetNames(typeof(ItemType)))
            {
                if (itemType == ItemType.CUSBLAN.ToString())
                {
                    this.cbxItemType.Items.Add(this.appSettings.USBExtenderLongName);
                }
                else
                {
                    this.cbxItemType.Items.Add(itemType);
                }
            }
        }

        private void btnClose_OnClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmExportCSV_OnLoad(object sender, EventArgs e)
        {
            if (this.api != null) {
                // The combo is filled only here, so the API must be set before the form is shown.
                this.PopuplateItemTypes();

                if (this.cbxItemType.Items.Count > 0)
                 {
                    this.cbxItemType.Text = this.cbxItemType.Items[0].ToString();
                    // Calls the handler directly so the first type's fields are already listed
                    // when the form opens.
                    this.cbxItemType_OnSelectedIndexChanged(this.cbxItemType, new EventArgs());
                }
            }
        }

        private void PopulateListControlSourceList(Type itemType)
        {
            if (this.api != null)
            {
                // Only public instance fields are listed; properties and static fields never
                // appear as exportable columns.
                FieldInfo[] sourceListItems = itemType.GetFields(BindingFlags.Public | BindingFlags.Instance);
                List<string> sourceList = new List<string>();

                foreach (FieldInfo item in sourceListItems)
                {
                    sourceList.Add(item.Name);
                }
                // Names are sorted alphabetically, not in declaration order. Columns are written
                // in the order of the target list, not this order.
                sourceList.Sort();
                this.listControl.SourceList = sourceList;
            }
        }

        private void cbxItemType_OnSelectedIndexChanged(object sender, EventArgs e)
        {   
            // Clears any selection made for the previous type, since its field names may not exist
            // on the new type. It also hides the status text left over from an earlier export.
            this.listControl.ClearList();
            this.lblFilter.Visible = false;

            // Each branch compares against one enum value, and no branch matches when
            // SelectedIndex is -1, so the source list simply stays empty then.
            if (this.cbxItemType.SelectedIndex == (int)ItemType.Devices)
            {
                this.PopulateListControlSourceList(typeof(Device));
            }
            if (this.cbxItemType.SelectedIndex == (int)ItemType.Channels)
            {
                this.PopulateListControlSourceList(typeof(Channel));
            }
            if (this.cbxItemType.SelectedIndex == (int)ItemType.Presets)
            {
                this.PopulateListControlSourceList(typeof(Preset));
            }
            if (this.cbxItemType.SelectedIndex == (int)ItemType.CUSBLAN)
            {
                this.PopulateListControlSourceList(typeof(CUSB));
            }
        }

        private void listControl_OnChange(object sender, EventArgs e)
        {
            if (this.listControl.TargetList.Count > 0)
            {
                this.btnExport.Enabled = true;
            }
            else
            {
                this.btnExport.Enabled = false;
            }
            // Hides the result text from a previous export once the field selection changes.
            this.lblFilter.Visible = false;
        }

        private string RecordRowAsString(object device)
        {
            // The entry at index 39 of the '|'-split DialogTexts.All is placed between values.
            // Header and rows use the same entry, so their columns line up.
            string[] items = DialogTexts.All.Split('|');
            string item = string.Empty;

            foreach (string field in listControl.TargetList)
            {
                // Looks up each selected name on the record's runtime type and reads its value. A
                // null value becomes an empty quoted value, so each selected field adds exactly
                // one column.
                Object value = device.GetType().GetField(field).GetValue(device) as Object;

                if (item.Length > 0)
                {
                    item += items[39];
                }
                item += this.QuotedCSVValue(value != null ? value.ToString() : null);
            }

            // The result is empty only when no field is selected. With fields a, b and values 1
            // and null, the result is "1", the separator, then "".
            return item;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            string[] items = DialogTexts.All.Split('|');
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // Title, filter and default extension come from entries 50 to 52 of the same split
            // text.
            saveFileDialog1.Title = items[50];
            saveFileDialog1.Filter = items[51];
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.DefaultExt = items[52];
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog1.ShowDialog();

            // Cancelling leaves FileName empty on this new dialog, so nothing is written and only
            // the cleanup below runs.
            if (saveFileDialog1.FileName != "")
            {
                try
                {
                    this.lblFilter.Visible = true;
                    this.lblFilter.Text = items[53];
                    this.progressBar.Visible = true;
                    this.progressBar.Value = 0;
                    StringBuilder csvOutput = new StringBuilder();
                    string header = string.Empty;

                    // The header uses the selected field names, quoted the same way as the values.
                    foreach (string field in listControl.TargetList)
                    {
                        if (header.Length > 0)
                        {
                            header += items[39];
                        }

                        header += this.QuotedCSVValue(field);
                    }

                    csvOutput.AppendLine(header);

                    // Exactly one branch runs for indexes 0 to 3. Each export method sets the
                    // progress bar's maximum and returns its rows, each ending in a line break.
                    if (this.cbxItemType.SelectedIndex == (int)ItemType.Devices)
                    {
                        csvOutput = csvOutput.Append(this.ExportDevices());
                    }
                    if (this.cbxItemType.SelectedIndex == (int)ItemType.Channels)
                    {
                        csvOutput = csvOutput.Append(this.ExportChannels());
                    }
                    if (this.cbxItemType.SelectedIndex == (int)ItemType.Presets)
                    {
                        csvOutput = csvOutput.Append(this.ExportPresets());
                    }
                    if (this.cbxItemType.SelectedIndex == (int)ItemType.CUSBLAN)
                    {
                        csvOutput = csvOutput.Append(this.ExportCUSBs());
                    }

                    // The whole file is built in memory first, so a failure before this call
                    // leaves any existing file untouched.
                    File.WriteAllText(saveFileDialog1.FileName, csvOutput.ToString());
                    this.lblFilter.Text = items[54];
                }
                catch (Exception ex)
                {
                    // Any failure, such as a field lookup, a progress update or the file write, is
                    // reported here with the exception message; the status label stays visible.
                    MessageBoxEx.Show(this, items[48] + ex.Message, items[49], MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Runs on both the success and the cancel paths.
            saveFileDialog1.Dispose();
            this.progressBar.Visible = false;
        }

        private string ExportDevices()
        {
            StringBuilder export = new StringBuilder();

            if (this.api != null)
            {
                // Transmitters are written first, then receivers, so the progress maximum is their
                // combined count. For example, 3 plus 5 gives 8, with one step per row.
                int exportSize = this.api.Transmitters.Count + this.api.Receivers.Count;
                this.progressBar.Maximum = exportSize;

                foreach (Device transmitter in this.api.Transmitters)
                {
                    string csv = this.RecordRowAsString(transmitter);

                    if (csv != string.Empty)
                    {
                        export.AppendLine(csv);
                    }
                    this.progressBar.Value++;
                }

                foreach (Device receiver in this.api.Receivers)
                {
                    string csv = this.RecordRowAsString(receiver);

                    if (csv != string.Empty)
                    {
                        export.AppendLine(csv);
                    }
                    this.progressBar.Value++;
                }
                // Sets the bar to its maximum at the end, even if no rows were written.
                this.progressBar.Value = exportSize;
            }
            return export.ToString();
        }

        private string ExportChannels()
        {
            StringBuilder export = new StringBuilder();

            if (this.api != null)
            {
                int exportSize = this.api.Channels.Count;
                this.progressBar.Maximum = exportSize;

                foreach (Channel channel in this.api.Channels)
                {
                    string csv = this.RecordRowAsString(channel);

                    if (csv != string.Empty)
                    {
                        export.AppendLine(csv);
                    }
                    this.progressBar.Value++;
                }
                this.progressBar.Value = exportSize;
            }
            return export.ToString();
        }

        private string ExportPresets()
        {
            StringBuilder export = new StringBuilder();

            if (this.api != null)
            {
                int exportSize = this.api.Presets.Count;
                this.progressBar.Maximum = exportSize;

                // Unlike devices and channels, this loop does not advance the bar; it jumps to
                // full only after the loop.
                foreach (Preset preset in this.api.Presets)
                {
                    string csv = this.RecordRowAsString(preset);

                    if (csv != string.Empty)
                    {
                        export.AppendLine(csv);
                    }
                }
                this.progressBar.Value = exportSize;
            }
            return export.ToString();
        }

        private string ExportCUSBs()
        {
            StringBuilder export = new StringBuilder();

            if (this.api != null)
            {
                int exportSize = this.api.CUSB.Count;
                this.progressBar.Maximum = exportSize;

                // As with presets, progress is set only once, after the loop.
                foreach (CUSB cusb in this.api.CUSB)
                {
                    string csv = this.RecordRowAsString(cusb);

                    if (csv != string.Empty)
                    {
                        export.AppendLine(csv);
                    }
                }
                this.progressBar.Value = exportSize;
            }
            return export.ToString();
        }

        private string QuotedCSVValue(string value)
        {
            // Every value is wrapped in double quotes and inner quotes are doubled. For example,
            // ab"c becomes "ab""c", and null becomes "".
            return String.Format("\"{0}\"", (value??string.Empty).Replace("\"", "\"\""));
        }
    }
}
