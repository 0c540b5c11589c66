// Stand-in for the AIMAPI client library and the AIM server behind it. The server's system (devices,
// channels, presets, USB extenders, users) is loaded from aim-system.xml beside this assembly when a
// client connects, and every call changes it in memory. No network is used.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using AIMAPI.Classes;
using AIMAPI.Classes.Data;
using AIMAPI.Classes.General;
using AIMAPI.General;

namespace AIMAPI
{
    public class API
    {
        public event EventHandler OnConnected;
        public event EventHandler OnDisconnected;
        public event EventHandler OnError;
        /// <summary>Raised after each call has added its entry to Log; the sender is the API.</summary>
        public event EventHandler OnLog;

        public ObservableCollection<Device> Receivers = new ObservableCollection<Device>();
        public ObservableCollection<Device> Transmitters = new ObservableCollection<Device>();
        public ObservableCollection<Channel> Channels = new ObservableCollection<Channel>();
        public ObservableCollection<Preset> Presets = new ObservableCollection<Preset>();
        public CUSBs CUSB = new CUSBs();
        public Queue<ConnectLog> Log = new Queue<ConnectLog>();
        public Error Error = new Error();

        public double AutoUpdateInterval = 5000;
        public int HTTPPort = 80;
        public int HTTPRetries = 3;
        public int HTTPTimeout = 5000;
        public bool UseSSL;
        public bool UseSocks5Proxy;
        public string Socks5ProxyIPAddress = string.Empty;
        public int Socks5ProxyPort = 8080;

        /// <summary>The system file the stand-in server serves.</summary>
        public static string DataFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(API).Assembly.CodeBase).LocalPath), "aim-system.xml");

        private string _server = string.Empty;
        private string _user = string.Empty;
        private string _userId = string.Empty;

        public bool IsConnected { get; private set; }
        public string APIVersion { get; private set; } = string.Empty;
        public string Server { get { return _server; } }

        /// <summary>Logs in to the AIM server at the address and loads its system.</summary>
        public bool Connect(string ipaddress, string username, string password)
        {
            var doc = new XmlDocument();
            doc.Load(DataFile);
            XmlElement root = doc.DocumentElement;
            if (root.GetAttribute("address") != ipaddress)
                return Fail("Connect " + ipaddress, 1, "No AIM server answers at " + ipaddress, true);
            XmlElement user = root.SelectNodes("Users/User").Cast<XmlElement>().FirstOrDefault(u => u.GetAttribute("name") == username);
            if (user == null || user.GetAttribute("password") != password)
                return Fail("Login " + username, 2, "Invalid username or password", true);

            _server = ipaddress;
            _user = username;
            _userId = user.GetAttribute("id");
            APIVersion = root.GetAttribute("version");
            IsConnected = true;
            Load(root, "Receivers/Device", Receivers);
            Load(root, "Transmitters/Device", Transmitters);
            Load(root, "Channels/Channel", Channels);
            Load(root, "USBExtenders/CUSB", CUSB);
            foreach (XmlElement element in root.SelectNodes("Presets/Preset"))
            {
                var preset = new Preset();
                preset.Read(element);
                foreach (XmlElement pair in element.SelectNodes("Pair"))
                    preset.PairList.Add(new PresetPair(pair.GetAttribute("channel"), pair.GetAttribute("receiver")));
                CountPairs(preset);
                lock (Presets) Presets.Add(preset);
            }
            Recount();
            Ok("Login " + username, "Connected to " + ipaddress + ", API version " + APIVersion);
            Raise(OnConnected);
            return true;
        }

        public void Disconnect()
        {
            IsConnected = false;
            APIVersion = string.Empty;
            lock (Receivers) Receivers.Clear();
            lock (Transmitters) Transmitters.Clear();
            lock (Channels) Channels.Clear();
            lock (Presets) Presets.Clear();
            lock (CUSB) CUSB.Clear();
            Ok("Logout " + _user, "Disconnected from " + _server);
            Raise(OnDisconnected);
        }

        public bool ConnectChannel(string rxId, string channelId, ConnectionMode mode)
        {
            string action = "Connect channel " + channelId + " to receiver " + rxId;
            Device rx;
            Channel channel;
            if (!Find(action, Receivers, rxId, out rx) || !Find(action, Channels, channelId, out channel))
                return false;
            if (!rx.Online1 && !rx.Online2)
                return Fail(action, 20, "Receiver " + rx.Name + " is offline");
            Link(rx, channel, mode);
            return Ok(action, "Receiver " + rx.Name + " linked to " + channel.Name + " (" + mode + ")");
        }

        public bool DisconnectChannel(string rxId)
        {
            return DisconnectChannel(rxId, false);
        }

        public bool DisconnectChannel(string rxId, bool force)
        {
            string action = (force ? "Force disconnect" : "Disconnect") + " receiver " + rxId;
            Device rx;
            if (!Find(action, Receivers, rxId, out rx))
                return false;
            Unlink(rx);
            return Ok(action, "Receiver " + rx.Name + " unlinked");
        }

        public bool DisconnectChannelAll()
        {
            if (!Online("Disconnect all receivers"))
                return false;
            foreach (Device rx in Receivers.ToList())
                Unlink(rx);
            return Ok("Disconnect all receivers", Receivers.Count + " receivers unlinked");
        }

        public bool ConnectPreset(string id, ConnectionMode mode)
        {
            string action = "Connect preset " + id;
            Preset preset;
            if (!Find(action, Presets, id, out preset))
                return false;
            foreach (PresetPair pair in preset.PairList)
            {
                Device rx = Receivers.FirstOrDefault(d => d.Id == pair.ReceiverId);
                Channel channel = Channels.FirstOrDefault(c => c.Id == pair.ChannelId);
                if (rx != null && channel != null && (rx.Online1 || rx.Online2))
                    Link(rx, channel, mode);
            }
            preset.Active = true;
            Changed(Presets, preset);
            return Ok(action, "Preset " + preset.Name + " connected");
        }

        public bool DisconnectPreset(string id)
        {
            string action = "Disconnect preset " + id;
            Preset preset;
            if (!Find(action, Presets, id, out preset))
                return false;
            foreach (PresetPair pair in preset.PairList)
            {
                Device rx = Receivers.FirstOrDefault(d => d.Id == pair.ReceiverId);
                if (rx != null)
                    Unlink(rx);
            }
            preset.Active = false;
            Changed(Presets, preset);
            return Ok(action, "Preset " + preset.Name + " disconnected");
        }

        public bool CreatePreset(string name, string description, List<PresetPair> pairs, ConnectionMode mode)
        {
            string action = "Create preset " + name;
            if (!Online(action))
                return false;
            if (string.IsNullOrEmpty(name))
                return Fail(action, 30, "A preset needs a name");
            foreach (PresetPair pair in pairs)
            {
                if (!Receivers.Any(d => d.Id == pair.ReceiverId))
                    return Fail(action, 10, "Unknown receiver id " + pair.ReceiverId);
                if (!Channels.Any(c => c.Id == pair.ChannelId))
                    return Fail(action, 10, "Unknown channel id " + pair.ChannelId);
            }
            var preset = new Preset { Id = NextId(Presets), Name = name, Description = description ?? string.Empty };
            preset.PairList.AddRange(pairs);
            CountPairs(preset);
            lock (Presets) Presets.Add(preset);
            Recount();
            return Ok(action, "Preset " + name + " created with id " + preset.Id);
        }

        public bool DeletePreset(string id)
        {
            return Delete("Delete preset " + id, Presets, id);
        }

        /// <summary>Creates a channel that takes video 1 (and audio and USB) from a transmitter.</summary>
        public bool CreateChannel(string name, string description, string location, string transmitterId)
        {
            string action = "Create channel " + name;
            Device tx;
            if (!Find(action, Transmitters, transmitterId, out tx))
                return false;
            if (string.IsNullOrEmpty(name))
                return Fail(action, 30, "A channel needs a name");
            var channel = new Channel
            {
                Id = NextId(Channels), Name = name, Description = description ?? string.Empty, Location = location ?? string.Empty,
                Video1_TXId = tx.Id, Video1_Head = "1", Audio_TXId = tx.Id, USB_TXId = tx.Id,
                ChannelOnline = tx.Online1 || tx.Online2, ChannelType = ChannelType.Receiver
            };
            channel.Refresh();
            lock (Channels) Channels.Add(channel);
            Recount();
            return Ok(action, "Channel " + name + " created with id " + channel.Id);
        }

        public bool DeleteChannel(string id)
        {
            return Delete("Delete channel " + id, Channels, id);
        }

        public bool UpdateDevice(string id, string description, string location)
        {
            string action = "Update device " + id;
            Device device;
            ObservableCollection<Device> list = DevicesOf(id);
            if (!Find(action, list, id, out device))
                return false;
            device.Description = description;
            device.Location = location;
            Changed(list, device);
            return Ok(action, "Device " + device.Name + " updated");
        }

        public bool ResetDevice(string id)
        {
            string action = "Reboot device " + id;
            Device device;
            ObservableCollection<Device> list = DevicesOf(id);
            if (!Find(action, list, id, out device))
                return false;
            if (device.Type == DeviceType.Receiver)
                Unlink(device);
            return Ok(action, "Device " + device.Name + " rebooted");
        }

        public bool ResetDevices(List<Device> devices)
        {
            bool ok = true;
            foreach (Device device in devices)
                ok &= ResetDevice(device.Id);
            return ok;
        }

        public bool IdenifyDevice(string id)
        {
            string action = "Identify device " + id;
            Device device;
            ObservableCollection<Device> list = DevicesOf(id);
            if (!Find(action, list, id, out device))
                return false;
            return Ok(action, "Device " + device.Name + " is flashing its lights");
        }

        public bool ConnectCUSBLan(string cusbLanMac, string cusbMac)
        {
            string action = "Connect " + cusbLanMac + " to " + cusbMac;
            CUSB lan, cusb;
            if (!FindCUSB(action, cusbLanMac, out lan) || !FindCUSB(action, cusbMac, out cusb))
                return false;
            lan.ConnectedTo = cusb.Name;
            Changed(CUSB, lan);
            return Ok(action, lan.Name + " attached to " + cusb.Name);
        }

        public bool UpdateCUSBLan(string mac, string name)
        {
            string action = "Rename " + mac;
            CUSB lan;
            if (!FindCUSB(action, mac, out lan))
                return false;
            lan.Name = name;
            Changed(CUSB, lan);
            return Ok(action, mac + " named " + name);
        }

        public bool DisconnectCUSBLan(string mac)
        {
            string action = "Disconnect " + mac;
            CUSB lan;
            if (!FindCUSB(action, mac, out lan))
                return false;
            lan.ConnectedTo = string.Empty;
            Changed(CUSB, lan);
            return Ok(action, lan.Name + " disconnected");
        }

        #region The server's work

        private void Link(Device rx, Channel channel, ConnectionMode mode)
        {
            rx.ChannelName = channel.Name;
            rx.ConnectionStartTime = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
            rx.ConnnectionEndTime = string.Empty;
            rx.ConnectionExclusive = (mode & ConnectionMode.Exclusive) != 0;
            rx.ConnectionControl = (mode & (ConnectionMode.Exclusive | ConnectionMode.Locked)) != 0 ? "Full Control"
                : (mode & ConnectionMode.Control) != 0 ? "Control Mode Only" : "None";
            rx.Username = _user;
            rx.UserId = _userId;
            rx.CountUsers = 1;
            Changed(Receivers, rx);
            Recount();
        }

        private void Unlink(Device rx)
        {
            rx.ChannelName = rx.ConnectionStartTime = rx.ConnnectionEndTime = rx.Username = rx.UserId = string.Empty;
            rx.ConnectionExclusive = false;
            rx.ConnectionControl = "None";
            rx.CountUsers = 0;
            Changed(Receivers, rx);
            Recount();
        }

        /// <summary>
        /// Works out the counts the server reports from the system it holds: the channels each transmitter
        /// feeds and the presets that use them, the presets each receiver is in, and each preset's pairs
        /// whose channel is gone or whose receiver is gone or offline. Groups are not held: they stay 0.
        /// </summary>
        private void Recount()
        {
            Channel[] channels;
            Preset[] presets;
            Device[] receivers, transmitters;
            lock (Channels) channels = Channels.ToArray();
            lock (Presets) presets = Presets.ToArray();
            lock (Receivers) receivers = Receivers.ToArray();
            lock (Transmitters) transmitters = Transmitters.ToArray();
            foreach (Device tx in transmitters)
            {
                string[] fed = channels.Where(c => new[] { c.Video1_TXId, c.Video2_TXId, c.Audio_TXId, c.USB_TXId, c.Serial_TXId }.Contains(tx.Id))
                    .Select(c => c.Id).ToArray();
                int inPresets = presets.Count(p => p.PairList.Any(pair => fed.Contains(pair.ChannelId)));
                if (tx.CountTransmitterChannels != fed.Length || tx.CountTransmitterPresets != inPresets)
                {
                    tx.CountTransmitterChannels = fed.Length;
                    tx.CountTransmitterPresets = inPresets;
                    Changed(Transmitters, tx);
                }
            }
            foreach (Device rx in receivers)
            {
                int inPresets = presets.Count(p => p.PairList.Any(pair => pair.ReceiverId == rx.Id));
                if (rx.CountReceiverPresets != inPresets)
                {
                    rx.CountReceiverPresets = inPresets;
                    Changed(Receivers, rx);
                }
            }
            foreach (Preset preset in presets)
            {
                int problems = preset.PairList.Count(pair => !channels.Any(c => c.Id == pair.ChannelId)
                    || !receivers.Any(d => d.Id == pair.ReceiverId && (d.Online1 || d.Online2)));
                if (preset.ProblemPairs != problems)
                {
                    preset.ProblemPairs = problems;
                    Changed(Presets, preset);
                }
            }
        }

        private static void CountPairs(Preset preset)
        {
            preset.Pairs = preset.PairList.Count;
            preset.RXCount = preset.PairList.Select(p => p.ReceiverId).Distinct().Count();
            preset.Refresh();
        }

        private static void Load<T>(XmlElement root, string path, ObservableCollection<T> list) where T : Base, new()
        {
            foreach (XmlElement element in root.SelectNodes(path))
            {
                var item = new T();
                item.Read(element);
                lock (list) list.Add(item);
            }
        }

        private static string NextId<T>(IEnumerable<T> list) where T : Base
        {
            int id;
            return (list.Select(i => int.TryParse(i.Id, out id) ? id : 0).DefaultIfEmpty(0).Max() + 1).ToString();
        }

        /// <summary>Tells the collection's watchers that the item has changed (a Replace).</summary>
        private static void Changed<T>(ObservableCollection<T> list, T item) where T : Base
        {
            item.Refresh();
            lock (list)
            {
                int index = list.IndexOf(item);
                if (index >= 0)
                    list[index] = item;
            }
        }

        /// <summary>The receivers when the id is a receiver's, else the transmitters.</summary>
        private ObservableCollection<Device> DevicesOf(string id)
        {
            lock (Receivers)
                return Receivers.Any(d => d.Id == id) ? Receivers : Transmitters;
        }

        private bool Delete<T>(string action, ObservableCollection<T> list, string id) where T : Base
        {
            T item;
            if (!Find(action, list, id, out item))
                return false;
            lock (list) list.Remove(item);
            Recount();
            return Ok(action, "Id " + id + " removed");
        }

        private bool Find<T>(string action, IEnumerable<T> list, string id, out T item) where T : Base
        {
            item = null;
            if (!Online(action))
                return false;
            lock (list) item = list.FirstOrDefault(i => i.Id == id);
            return item != null || Fail(action, 10, "Unknown id " + id);
        }

        private bool FindCUSB(string action, string mac, out CUSB item)
        {
            item = null;
            if (!Online(action))
                return false;
            lock (CUSB) item = CUSB.FirstOrDefault(c => c.MacAddress == mac);
            return item != null || Fail(action, 10, "Unknown MAC address " + mac);
        }

        private bool Online(string action)
        {
            return IsConnected || Fail(action, 3, "Not connected to an AIM server");
        }

        private bool Ok(string action, string message)
        {
            AddLog(action, LogLevel.OK, message);
            return true;
        }

        private bool Fail(string action, int code, string message, bool raiseError = false)
        {
            Error = new Error { Code = code, Message = message };
            AddLog(action, LogLevel.Error, message);
            if (raiseError)
                Raise(OnError);
            return false;
        }

        private void AddLog(string action, LogLevel level, string message)
        {
            lock (this)
                Log.Enqueue(new ConnectLog { Action = { Message = action, Level = level }, MessageType = MessageType.Response, Message = message });
            Raise(OnLog);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion
    }
}
