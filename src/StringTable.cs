using System.Collections.Generic;

namespace AIMController
{
    /// <summary>
    /// The program's string table: the texts of its forms, lists and menus by id.
    /// </summary>
    public static class StringTable
    {
        private static readonly Dictionary<int, string> Table = new Dictionary<int, string>
        {
            { 428, "Connect" }, { 443, "Disconnect" }, { 1038, "Export CSV" }, { 1368, "Models" },
            { 2089, "labelTextColor" },
            // frmLogDetail looks its boxes up by LogListView's column keys
            { 2190, "Log Date" }, { 2199, "Log Time" }, { 2208, "Log Action" }, { 2221, "Type" }, { 2230, "Log Message" },
            { 2323, "ID" }, { 2470, "Channel" }, { 2538, "Preset" }, { 2608, "Name" }, { 2749, "Description" },
            { 4199, " (" }, { 4204, ")" },
            { 5764, "," }, { 5877, "Error saving the file: " }, { 5934, "Save" },
            { 5943, "btnClose" }, { 5960, "Close" }, { 5971, "splitMain" }, { 6031, "splitBody" }, { 6118, "label1" },
            { 6331, "Delete" }, { 6934, "" }, { 7122, "Add Tile" }, { 7196, "Edit Tile" },
            { 7740, "Error " }, { 7753, ": " }, { 7760, "Error" },
            { 7779, "btnCancel" }, { 7798, "Cancel" }, { 7843, "grpPreset" }, { 7862, "Preset" }, { 7879, "Name:" },
            { 7890, "txtName" }, { 7905, "label2" }, { 8159, "groupBoxReceivers" }, { 8311, "General" }, { 8347, "Online" },
            { 8435, "A receiver can only be used once in a preset." }, { 8538, "Create Preset" },
            { 8577, "Description:" }, { 8602, "txtDescription" }, { 8631, "grpConfig" }, { 8650, "Connection Settings" },
            { 8691, "chkTimers" }, { 8712, "Timers" }, { 8727, "chkLayouts" }, { 8752, "Layouts" },
            { 8771, "chkIdItem" }, { 8790, "Items" }, { 8803, "chkHandle" }, { 8826, "Handle" },
            { 8845, "chkPlugins" }, { 8866, "Default connection" }, { 8923, "Channel / Receiver Pairs" },
            { 8972, "buttonOk" }, { 8991, "Create" }, { 9004, "presetSelector" }, { 9033, "frmCreatePreset" },
            { 9064, "Create Preset" },
            { 9091, "buttonOk" }, { 9110, "ID:" }, { 9117, "nudChannelId" }, { 9142, "frmChannelDelete" }, { 9175, "Delete Channel" },
            { 9204, "taskList1" }, { 9223, "taskList1.Tasks" }, { 9254, "btnOK" }, { 9265, "OK" },
            { 9270, "groupBoxTile" }, { 9297, "Tile Settings" }, { 9324, "btnBackground" }, { 9351, "Text:" },
            { 9362, "btnTextColour" }, { 9389, "Background:" }, { 9412, "Colour:" }, { 9427, "lblName" },
            { 9442, "frmEditButtonPanelTile" },
            { 9487, "Export Models" }, { 9514, "CSV Files|*.csv" }, { 9549, "csv" },
            { 9610, "\"{0}\"" }, { 9621, "\"" }, { 9624, "\"\"" }, { 9648, "btnExport" }, { 9667, "Export" },
            { 9680, "Fields to export" }, { 9717, "Selected fields:" }, { 9754, "Available:" },
            { 9775, "Type of item to export" }, { 9820, "Type:" }, { 9831, "cmbType" },
            { 10001, "Choose the type of item, then move the fields to export into the selected list." },
            { 10202, "Machine ID" }, { 10223, "Courier New" }, { 10296, "Licence code:" },
            { 10367, "OK" }, { 10432, "Licence Code" },
            { 10467, "Total" }, { 10478, "listView" }, { 10495, "Model" }, { 10506, "Count" }, { 10517, "frmModels" },
            { 10536, "Pairs" }, { 10579, "Problem Pairs" }, { 10630, "Receivers" }, { 10671, "Active" },
            { 10684, "Buttons" }, { 10711, "View Button" }, { 10734, "Shared Button" }, { 10761, "Exclusive Button" },
            { 10794, "Control Button" }, { 10823, "<Preset>" }, { 10840, "</Preset>" }, { 10859, "Preset Information" },
            { 10896, "Location" }, { 10913, "Favourite" }, { 10932, "Sensitive" }, { 10951, "Connections" },
            { 10974, "Video 1 TX" }, { 11001, "Video 1 Head" }, { 11026, "Video 2 TX" }, { 11053, "Video 2 Head" },
            { 11078, "Audio TX" }, { 11101, "USB TX" }, { 11120, "Serial TX" }, { 11145, "<Channel>" }, { 11164, "</Channel>" },
            { 11185, "Linked Receivers" }, { 11218, "Since " }, { 11233, " by user " }, { 11252, "frmChannelInfo" },
            { 11281, "Channel Information" },
            { 11450, "btnEnd" }, { 11463, "btnFirst" }, { 11488, "btnPrev" }, { 11503, "btnNext" },
            { 16245, "milliseconds" }, { 17173, "Action:" },
            { 18904, "(" }, { 18907, " of " }, { 18916, "No item selected" }, { 18951, "</" }, { 18960, "HTTP" },
            { 18969, @"\colortbl ;\red0\green0\blue255;\red163\green21\blue21;\red255\green0\blue0;\red0\green128\blue0;\red128\green128\blue128;" },
            { 19211, @"\cf0 " }, { 19222, @"\cf1 " }, { 19233, @"\cf2 " }, { 19244, @"\cf3 " }, { 19255, @"\cf4 " }, { 19266, @"\cf5 " },
            { 19277, @"\colortbl" }, { 19296, @"\rtf" }, { 19305, "{" }, { 19310, "HTTP/1." }, { 19325, " " },
            { 19328, "http" }, { 19337, "=" },
            { 19340, "Date:" }, { 19351, "txtDate" }, { 19366, "txtType" }, { 19381, "lblType" }, { 19396, "lblAction" },
            { 19415, "txtAction" }, { 19434, "lblTime" }, { 19449, "Time:" }, { 19460, "txtTime" }, { 19475, "rtbDetail" },
            { 19494, "splitNavigation" }, { 19525, "lblPosition" }, { 19548, "(0 of 0)" }, { 19565, "frmLogDetail" },
            { 19590, "Log Entry Details" },
            { 19705, "btnDown" }, { 19720, "btnUp" },
            { 20330, "Reboot Device" }, { 20357, "Switch Channel" }, { 20386, "Switch Preset" },
            { 20413, "Disconnect Receiver" }, { 20452, "Wait" },
            { 20461, "Connect " }, { 20478, " to " }, { 20493, "Preset " }, { 20516, " ms" },
            { 20523, "<Select Action>" }, { 20554, "<Select Preset>" }, { 20589, "Preset:" }, { 20606, "<Select Receiver>" },
            { 20645, "Receiver:" }, { 20666, "<Select Channel>" }, { 20703, "Channel:" }, { 20722, "<Select Device>" },
            { 20757, "RX - " }, { 20772, "0" }, { 20775, "TX - " }, { 20790, "Device:" }, { 20807, "Receiver " },
            { 20828, "Transmitter " },
            { 20855, "cboAction" }, { 20874, "lblWait" }, { 20889, "Wait:" }, { 20900, "Task:" }, { 20911, "nudWait" },
            { 20926, "cboItem" }, { 20947, "lblChannel" }, { 20968, "lblItem" }, { 20989, "cboChannel" },
            { 21010, "lblUnit" }, { 21029, "TaskControl" },
            { 21068, "<Select Type>" }, { 21118, "cmbItem" }, { 21253, "<Select Channel>" }, { 21294, "<Select Preset>" },
            { 21333, "btnAdd.Image" }, { 21368, "btnAdd" }, { 21391, "SelectPresetChannel" },
            { 28362, "Delete Preset" }, { 28389, "Are you sure you want to delete this preset?" },
            { 28478, "Delete Preset?" }, { 28507, "Information" },
        };

        /// <summary>The text with the id.</summary>
        public static string Get(int id)
        {
            string text;
            return Table.TryGetValue(id, out text) ? text : string.Empty;
        }
    }
}
