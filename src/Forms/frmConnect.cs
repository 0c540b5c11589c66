using System;
using System.Drawing;
using System.Windows.Forms;
using AIM_Controller.Classes;
using AIM_Controller.Controls;

namespace AIMController.Forms
{
    /// <summary>
    /// Asks for the AIM server's address and the user name and password to log in with.
    /// </summary>
    public class frmConnect : Form
    {
        private readonly TextBox txtAddress = new TextBox() { Name = "txtAddress" };
        private readonly TextBox txtUsername = new TextBox() { Name = "txtUsername" };
        private readonly TextBox txtPassword = new TextBox() { Name = "txtPassword", UseSystemPasswordChar = true };
        private readonly CheckBox chkSavePassword = new CheckBox() { Name = "chkSavePassword", Text = "Save password", AutoSize = true };
        private readonly Button btnOK = new Button() { Name = "btnOK", Text = "Connect" };
        private readonly Button btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public frmConnect()
        {
            Text = "Connect to AIM Server";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 160);
            int y = 12;
            foreach (var row in new[] { Tuple.Create("Server address:", txtAddress), Tuple.Create("User name:", txtUsername), Tuple.Create("Password:", txtPassword) })
            {
                Controls.Add(new Label() { Text = row.Item1, Location = new Point(12, y + 3), AutoSize = true });
                row.Item2.Location = new Point(110, y);
                row.Item2.Width = 178;
                Controls.Add(row.Item2);
                y += 28;
            }
            chkSavePassword.Location = new Point(110, y);
            btnOK.Location = new Point(132, 125);
            btnCancel.Location = new Point(213, 125);
            Controls.AddRange(new Control[] { chkSavePassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += OK_Click;
            Shown += (s, e) => (Address == string.Empty ? txtAddress : Username == string.Empty ? txtUsername : txtPassword).Focus();
        }

        public string Address { get { return txtAddress.Text.Trim(); } set { txtAddress.Text = value; } }
        public string Username { get { return txtUsername.Text; } set { txtUsername.Text = value; } }
        public string Password { get { return txtPassword.Text; } }
        public bool SavePassword { get { return chkSavePassword.Checked; } }

        private void OK_Click(object sender, EventArgs e)
        {
            if (!Tools.IsValidIP4(Address))
            {
                MessageBoxEx.Show(this, "Please enter the server's IP address, such as 192.168.1.10.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
