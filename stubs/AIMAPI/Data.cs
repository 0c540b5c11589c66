// Stand-in for the AIMAPI client library's data classes (AIMAPI.Classes.Data): the objects an AIM
// server reports. Public fields, as the real library has them (frmExportCSV lists them by reflection).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace AIMAPI.Classes.Data
{
    public enum DeviceType { Receiver, Transmitter, CUSB, CUSBLAN, Device_Receiver = Receiver, Device_Transmitter = Transmitter }

    public enum ChannelType { Receiver, Internal, CrdChannel }

    public enum ViewType { Hidden, Disabled, Visible }

    [Flags]
    public enum ConnectionMode { Default = 0, View = 1, Locked = 2, Control = 4, Exclusive = 8, Handle = 16, ID_Items = 32, Layouts = 64, Timers = 128, CreateSimulator = 256 }

    /// <summary>An object of the server, with its id; Xml is its element in the server's data.</summary>
    public class Base
    {
        public string Id = string.Empty;
        public string Xml = string.Empty;

        /// <summary>Sets the fields named by the element's children, then keeps the element as Xml.</summary>
        internal void Read(XmlElement element)
        {
            Read(this, element);
            Refresh();
        }

        /// <summary>Writes every field but Xml as a child element, so Xml always shows the object as it is.</summary>
        internal void Refresh()
        {
            Xml = Write(this);
        }

        private static void Read(object target, XmlElement element)
        {
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                FieldInfo field = target.GetType().GetField(child.Name);
                if (field == null)
                    continue;
                if (field.FieldType.IsClass && field.FieldType != typeof(string))
                    Read(field.GetValue(target), child);
                else if (field.FieldType.IsEnum)
                    field.SetValue(target, Enum.Parse(field.FieldType, child.InnerText));
                else
                    field.SetValue(target, Convert.ChangeType(child.InnerText, field.FieldType));
            }
        }

        private static string Write(object source)
        {
            var sb = new StringBuilder();
            foreach (FieldInfo field in source.GetType().GetFields())
            {
                if (field.Name == "Xml")
                    continue;
                object value = field.GetValue(source);
                string text = value != null && value.GetType().IsClass && !(value is string)
                    ? Write(value) : System.Security.SecurityElement.Escape(Convert.ToString(value) ?? string.Empty);
                sb.Append("<" + field.Name + ">" + text + "</" + field.Name + ">");
            }
            return sb.ToString();
        }

    }

    public class DeviceInfo
    {
        public string Model = string.Empty;
        public int VideoHeads;
    }

    public class Device : Base
    {
        public string Name = string.Empty, Description = string.Empty, Location = string.Empty;
        public string SerialNumber = string.Empty, Version = string.Empty, Variant = string.Empty, DateAdded = string.Empty;
        public string FirmwareMain = string.Empty, FirmwareBackup = string.Empty;
        public string IPAddress1 = string.Empty, IPAddress2 = string.Empty, PreferredIPAddress = string.Empty;
        public string MacAddress0 = string.Empty, MacAddress1 = string.Empty, MacAddress2 = string.Empty;
        public string ConnectionStartTime = string.Empty, ConnnectionEndTime = string.Empty;
        public string Username = string.Empty, UserId = string.Empty, ChannelName = string.Empty;
        public bool Configured, ValidFirmware, ValidBackupFirmware, Online1, Online2, ConnectionExclusive;
        public string ConnectionControl = "None";
        public int CountUsers, CountTransmitterChannels, CountTransmitterPresets, CountReceiverGroups, CountReceiverPresets;
        public DeviceType Type;
        public DeviceInfo DeviceInfo = new DeviceInfo();
    }

    public class Channel : Base
    {
        public string Name = string.Empty, Description = string.Empty, Location = string.Empty, Favourite = string.Empty;
        public string Video1_Head = string.Empty, Video2_Head = string.Empty;
        public string Video1_TXId = string.Empty, Video2_TXId = string.Empty, Audio_TXId = string.Empty, USB_TXId = string.Empty, Serial_TXId = string.Empty;
        public bool Sensitive, ChannelOnline;
        public ChannelType ChannelType;
        public ViewType ViewButton = ViewType.Visible, SharedButton = ViewType.Visible, ExclusiveButton = ViewType.Visible, ControlButton = ViewType.Visible;
    }

    public class PresetPair
    {
        public string ChannelId = string.Empty;
        public string ReceiverId = string.Empty;

        public PresetPair() { }

        public PresetPair(string channelId, string receiverId)
        {
            ChannelId = channelId;
            ReceiverId = receiverId;
        }
    }

    public class Preset : Base
    {
        public string Name = string.Empty, Description = string.Empty;
        public int Pairs, ProblemPairs, RXCount;
        public bool Active;
        public ViewType ViewButton = ViewType.Visible, SharedButton = ViewType.Visible, ExclusiveButton = ViewType.Visible, ControlButton = ViewType.Visible;
        // The pairs themselves, kept by the server only (not a field, so not in exports).
        internal readonly System.Collections.Generic.List<PresetPair> PairList = new System.Collections.Generic.List<PresetPair>();
    }

    public class CUSB : Base
    {
        public string Name = string.Empty, MacAddress = string.Empty, IPAddress = string.Empty, ConnectedTo = string.Empty;
        public bool Online;
        public DeviceType Type;
    }

    public class CUSBs : ObservableCollection<CUSB>
    {
    }
}
