namespace AIM_Controller
{
    /// <summary>
    /// Names shared by the USB extender list and its dialogs: the list's column keys and the
    /// wrapper that makes an extender's XML one document.
    /// </summary>
    public static class Global
    {
        public const string COL_DEVICE_NAME = "Name";
        public const string COL_MAC_ADDRESS = "MAC Address";
        public const string COL_CUSB_LAN_MAC_ADDRESS = "MAC Address";
        public const string COL_IP_ADDRESS = "IP Address";
        public const string COL_CUSB_LAN_TYPE = "Type";
        public const string COL_CUSB_LAN_ONLINE = "Online";
        public const string COL_CUSB_LAN_CONNECTED_TO = "Attached to";
        public const string PSEUDO_ROOT_OPEN = "<CUSB>";
        public const string PSEUDO_ROOT_CLOSE = "</CUSB>";

        /// <summary>True under Mono, whose Windows Forms draws some screens otherwise than Windows.</summary>
        public static readonly bool Mono = System.Type.GetType("Mono.Runtime") != null;

        /// <summary>Mono draws a right-aligned number box's digits under its buttons: there, align them left.</summary>
        public static void ShowNumbersUnderMono(System.Windows.Forms.Control control)
        {
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                System.Windows.Forms.NumericUpDown box = child as System.Windows.Forms.NumericUpDown;
                if (box != null && Mono)
                    box.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                ShowNumbersUnderMono(child);
            }
        }
    }
}

namespace AIM_Controller.Enums
{
    /// <summary>The makers whose devices GetOEM recognises.</summary>
    public enum OEM
    {
        Default,
        _2TON,
        BigfunOEM,
        KPIOEM
    }
}

namespace AIM_Controller.Classes.Configuration
{
    /// <summary>Texts of the button panel's tile menu.</summary>
    public static class Translations
    {
        public const string Run = "Run";
        public const string Edit = "Edit";
        public const string Delete = "Delete";
    }
}

namespace AIM_Controller.Forms
{
    /// <summary>Texts of the export and licence dialogs, '|'-separated, read by index.</summary>
    public static class DialogTexts
    {
        public static readonly string All = string.Join("|", Texts());

        private static string[] Texts()
        {
            string[] texts = new string[56];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = string.Empty;
            texts[0] = "AIM Controller";
            texts[39] = ",";
            texts[48] = "Error exporting: ";
            texts[49] = "Export CSV";
            texts[50] = "Export as CSV";
            texts[51] = string.Empty; // no filter: a filter's own '|' would split it
            texts[52] = "csv";
            texts[53] = "Exporting...";
            texts[54] = "Export complete.";
            texts[55] = "The licence code has been accepted.";
            return texts;
        }
    }
}
