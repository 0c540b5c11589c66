/*
 * Shows the text from Tools.Mlic read-only and takes a code typed in upper case. OK is enabled
 * only once the code reaches full length. When Tools.Cklic accepts the text, the code is stored in
 * RegistrySettings.LicCode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AIM_Controller.Controls;
using AIM_Controller.Classes;

namespace AIM_Controller.Forms
{
    public partial class frmLicenseCode : Form
    {
        public frmLicenseCode()
        {
            InitializeComponent();
            this.lblMLIC.Text = Tools.Mlic();
            this.txtLIC.Focus();
            this.txtLIC.CharacterCasing = CharacterCasing.Upper;
            this.ActiveControl = this.txtLIC;

            this.btnOK.Enabled = false;
        }

        private void txtLIC_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.txtLIC.BackColor = SystemColors.Window;
            this.imgKO.Visible = false;

            // Typed characters are limited to digits, A to F in either case, dashes and control
            // keys such as Backspace. Any key also clears the error marking.
            if ((!char.IsDigit(e.KeyChar)) && (!char.IsControl(e.KeyChar)) && !this.IsHex(e.KeyChar) && (e.KeyChar != '-'))
            {
                e.Handled = true;
            }
        }

        private Boolean IsHex(char c)
        {
            c = char.ToUpper(c);
            // The letter is upper-cased first, then its code is checked against 65 to 70, which is
            // 'A' to 'F'. For example, 'b' becomes 66 and passes, while 'g' becomes 71 and fails.
            int value = Convert.ToInt32(c);

            if ((value >= 65) && (value <= 70))
            {
                return true;
            }

            return false;
        }

        private void btnCancel_OnClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtLIC_OnTextChanged(object sender, EventArgs e)
        {
            // MaxLength is 23, so 22 characters keep OK disabled and 23 enable it.
            if (this.txtLIC.TextLength < this.txtLIC.MaxLength)
            {
                this.btnOK.Enabled = false;
            }
            else
            {
                this.btnOK.Enabled = true;
            }
        }

        private void btnLIC_OnClick(object sender, EventArgs e)
        {
            if (Tools.Cklic(this.txtLIC.Text))
            {
                RegistrySettings.LicCode = this.txtLIC.Text;
                MessageBoxEx.Show(this, DialogTexts.All.Split('|')[55], DialogTexts.All.Split('|')[0], MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
            {
                // A rejected code leaves the dialog open and marks the field until the next key
                // press.
                this.txtLIC.BackColor = Color.LightPink;
                this.imgKO.Visible = true;
            }
        }
    }
}
