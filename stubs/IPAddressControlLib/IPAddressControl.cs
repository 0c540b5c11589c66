// Stand-in for IPAddressControlLib's IPAddressControl: a box for an IPv4 address that takes only
// digits and dots; Text is the address as typed.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        /// <summary>Whether Tab moves between the address's fields (it has one field here).</summary>
        public bool AllowInternalTab { get; set; }

        /// <summary>Whether the height follows the font.</summary>
        public bool AutoHeight { get; set; }

        public IPAddressControl()
        {
            MaxLength = 15;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
