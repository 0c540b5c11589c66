using System;
using System.Drawing;
using System.Windows.Forms;
using AIMAPI;
using AIMAPI.Classes.Data;
using AIM_Controller.Controls;

namespace AIM_Controller.Forms
{
    /// <summary>
    /// Creates a channel: its name, description and location, and the transmitter it takes video 1 from.
    /// </summary>
    public class frmCreateChannel : Form
    {
        private API _api;
        private readonly TextBox txtName = new TextBox() { Name = "txtName" };
        private readonly TextBox txtDescription = new TextBox() { Name = "txtDescription" };
        private readonly TextBox txtLocation = new TextBox() { Name = "txtLocation" };
        private readonly ComboBox cboTransmitter = new ComboBox() { Name = "cboTransmitter", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnOK = new Button() { Name = "btnOK", Text = "Create" };
        private readonly Button btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public frmCreateChannel()
        {
            Text = "Create Channel";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 160);
            int y = 12;
            foreach (var row in new[] { Tuple.Create("Name:", (Control)txtName), Tuple.Create("Description:", (Control)txtDescription),
                Tuple.Create("Location:", (Control)txtLocation), Tuple.Create("Transmitter:", (Control)cboTransmitter) })
            {
                Controls.Add(new Label() { Text = row.Item1, Location = new Point(12, y + 3), AutoSize = true });
                row.Item2.Location = new Point(100, y);
                row.Item2.Width = 208;
                Controls.Add(row.Item2);
                y += 28;
            }
            btnOK.Location = new Point(152, 127);
            btnCancel.Location = new Point(233, 127);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += OK_Click;
        }

        public API Api
        {
            set
            {
                _api = value;
                lock (_api.Transmitters)
                    foreach (Device transmitter in _api.Transmitters)
                        cboTransmitter.Items.Add(new frmChannelConnect.ComboboxItem() { Text = transmitter.Name, Value = transmitter.Id });
                if (cboTransmitter.Items.Count > 0)
                    cboTransmitter.SelectedIndex = 0;
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            frmChannelConnect.ComboboxItem transmitter = (frmChannelConnect.ComboboxItem)cboTransmitter.SelectedItem;
            if (_api.CreateChannel(txtName.Text.Trim(), txtDescription.Text, txtLocation.Text, transmitter == null ? string.Empty : transmitter.Value.ToString()))
                Close();
            else
                MessageBoxEx.Show(this, "Channel Create Failed." + Environment.NewLine + _api.Error.Code.ToString() + " : " + _api.Error.Message, "Create Channel", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
