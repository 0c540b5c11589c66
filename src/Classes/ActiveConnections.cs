/*
 * Builds a list of channels that currently have receivers connected, with the transmitters feeding
 * each one, from the channel, receiver and transmitter lists of an AIMAPI.API instance. Get clears
 * ActiveChannels and rebuilds it from scratch. A channel is kept only when at least one online
 * receiver is attached to it. Its five transmitter id slots are then resolved through
 * FindTransmitter and merged per device by AddTransmitter. When a filter type and a non-empty
 * value are set, ApplyFilter then removes every channel whose receivers, transmitters and channel
 * fields all fail the filter.
 */
using AIMAPI;
using System.Collections.Generic;
using System.Linq;

namespace AIM_Controller.Classes
{

    public class ActiveConnections
    {
        /// <summary>
        /// The values are distinct bits, so one Transmitter can hold several roles OR-ed together;
        /// for example Video1|USB is 1|4 = 5.
        /// </summary>
        public enum ConnectionType
        {
            Video1 = 1,
            Video2 = 2,
            USB = 4,
            Audio = 8,
            Serial = 16,
        }

        /// <summary>
        /// Selects the field that ApplyFilter and DeviceMatchesFilter compare against Filtervalue;
        /// None turns filtering off in Get.
        /// </summary>
        public enum FilterType
        {
            None,
            Id,
            Name,
            Location,
            IPAddress,
        };

        /// <summary>
        /// One transmitter device and the set of roles it plays on a channel; Device stays null
        /// until Get fills it.
        /// </summary>
        public class Transmitter
        {
            public AIMAPI.Classes.Data.Device Device = null;
            public ConnectionType Type = ConnectionType.Video1;
        };

        /// <summary>
        /// Active becomes true as soon as one qualifying receiver is found, and only channels with
        /// Active set are added to ActiveChannels.
        /// </summary>
        public class ActiveChannel
        {
            public AIMAPI.Classes.Data.Channel Channel = new AIMAPI.Classes.Data.Channel();
            public List<AIMAPI.Classes.Data.Device> Receivers = new List<AIMAPI.Classes.Data.Device>();
            public List<Transmitter> Transmitters = new List<Transmitter>();
            public bool Active = false;
        };

        // Private data...
        private AIMAPI.API api = new AIMAPI.API();
        /// <summary>
        /// The filter type and value persist across calls, so every later Get applies them until
        /// they are changed.
        /// </summary>
        private FilterType filtertype = FilterType.None;
        private string filtervalue = string.Empty;

        // Public data...
        public List<ActiveChannel> ActiveChannels = new List<ActiveChannel>();

        public ActiveConnections()
        {
        }

        // PROPERTIES
        public AIMAPI.API Api { set { api = value; } }
        public FilterType Filtertype { get { return filtertype; } set { filtertype = value; } }
        public string Filtervalue { get { return filtervalue; } set { filtervalue = value; } }

        // PUBLIC FUNCTIONS
        public void Get()
        {
            // Clearing first makes each Get replace the previous results rather than append to
            // them.
            ActiveChannels.Clear();
            foreach (AIMAPI.Classes.Data.Channel chan in api.Channels)
            {
                ActiveChannel active = new ActiveChannel();
                active.Channel = chan;

                // Build list of all receivers...
                foreach (AIMAPI.Classes.Data.Device rx in api.Receivers)
                {
                    // A receiver that is offline on both links is never counted, even if its
                    // channel name matches.
                    if (!rx.Online1 && !rx.Online2)
                        continue;
                    // Is this receiver part of this channel?
                    if (rx.ConnnectionEndTime == string.Empty && rx.ChannelName == active.Channel.Name)
                    {
                        // A receiver belongs to the channel only when its ConnnectionEndTime is
                        // empty and its ChannelName equals the channel's Name exactly.
                        active.Receivers.Add(rx);
                        active.Active = true;
                    }
                }

                // Channels with no qualifying receiver are dropped here, and their transmitters
                // are never looked up.
                if (active.Active == true)
                {
                    // Each of the five id slots is handled the same way: an empty id, or one that
                    // FindTransmitter cannot find, adds nothing.
                    if (active.Channel.Video1_TXId != string.Empty)
                    {
                        AIMAPI.Classes.Data.Device TX = FindTransmitter(active.Channel.Video1_TXId);
                        if (TX != null)
                        {
                            Transmitter newTX = new Transmitter();
                            newTX.Device = TX;
                            newTX.Type = ConnectionType.Video1;
                            AddTransmitter(active.Transmitters, newTX);
                        }
                    }
                    if (active.Channel.Video2_TXId != string.Empty)
                    {
                        AIMAPI.Classes.Data.Device TX = FindTransmitter(active.Channel.Video2_TXId);
                        if (TX != null)
                        {
                            Transmitter newTX = new Transmitter();
                            newTX.Device = TX;
                            newTX.Type = ConnectionType.Video2;
                            AddTransmitter(active.Transmitters, newTX);
                        }
                    }
                    if (active.Channel.USB_TXId != string.Empty)
                    {
                        AIMAPI.Classes.Data.Device TX = FindTransmitter(active.Channel.USB_TXId);
                        if (TX != null)
                        {
                            Transmitter newTX = new Transmitter();
                            newTX.Device = TX;
                            newTX.Type = ConnectionType.USB;
                            AddTransmitter(active.Transmitters, newTX);
                        }
                    }
                    if (active.Channel.Audio_TXId != string.Empty)
                    {
                        AIMAPI.Classes.Data.Device TX = FindTransmitter(active.Channel.Audio_TXId);
                        if (TX != null)
                        {
                            Transmitter newTX = new Transmitter();
                            newTX.Device = TX;
                            newTX.Type = ConnectionType.Audio;
                            AddTransmitter(active.Transmitters, newTX);
                        }
                    }
                    if (active.Channel.Serial_TXId != string.Empty)
                    {
                        AIMAPI.Classes.Data.Device TX = FindTransmitter(active.Channel.Serial_TXId);
                        if (TX != null)
                        {
                            Transmitter newTX = new Transmitter();
                            newTX.Device = TX;
                            newTX.Type = ConnectionType.Serial;
                            AddTransmitter(active.Transmitters, newTX);
                        }
                    }

                    ActiveChannels.Add(active);
                }
            }

            // Filtering runs only after the whole list is built, and it removes entries from
            // ActiveChannels in place.
            if (filtertype != FilterType.None)
                ApplyFilter();
        }
        // PRIVATE FUNCTIONS
        private void ApplyFilter()
        {
            // An empty Filtervalue leaves the list unfiltered, even when a filter type is set.
            if (filtervalue != string.Empty)
            {
                // Search through all channels...
                foreach (ActiveChannel active in ActiveChannels.ToList())
                {
                    bool found = false;
                    // Search receivers...
                    if (!found)
                        foreach (AIMAPI.Classes.Data.Device RX in active.Receivers)
                        {
                            found = DeviceMatchesFilter(RX);
                            if (found)
                                break;
                        }
                    // Search transmitters...
                    if (!found)
                        foreach (Transmitter TX in active.Transmitters)
                        {
                            // Transmitters are checked only when no receiver matched, and the
                            // first match stops the search.
                            found = DeviceMatchesFilter(TX.Device);
                            if (found)
                                break;
                        }
                    // Search channel...
                    if (!found)
                    {
                        // The channel's own fields are checked last. Id needs an exact match,
                        // while Name and Location use a case-insensitive substring match. There is
                        // no channel check for IPAddress, so that filter can match only through a
                        // device.
                        if (filtertype == FilterType.Id && active.Channel.Id == filtervalue)
                            found = true;
                        if (filtertype == FilterType.Name)
                            if (active.Channel.Name.ToLower().Contains(filtervalue.ToLower()))
                                found = true;
                        if (filtertype == FilterType.Location)
                            if (active.Channel.Location.ToLower().Contains(filtervalue.ToLower()))
                                found = true;
                    }

                    if (!found)
                        ActiveChannels.Remove(active);
                }
            }
        }

        /// <summary>
        /// Id needs an exact match. Name and Location match as a lower-cased substring, so the
        /// filter "lab" matches the Location "Main LAB 2". IPAddress needs an exact match on either
        /// of the two addresses.
        /// </summary>
        private bool DeviceMatchesFilter(AIMAPI.Classes.Data.Device device)
        {
            bool found = false;
            if (filtertype == FilterType.Id)
            {
                if (device.Id == filtervalue)
                    found = true;
            }
            if (filtertype == FilterType.Name)
            {
                if (device.Name.ToLower().Contains(filtervalue.ToLower()))
                    found = true;
            }
            if (filtertype == FilterType.IPAddress)
            {
                if (device.IPAddress1 == filtervalue)
                    found = true;
                if (device.IPAddress2 == filtervalue)
                    found = true;
            }
            if (filtertype == FilterType.Location)
            {
                if (device.Location.ToLower().Contains(filtervalue.ToLower()))
                    found = true;
            }
            return found;
        }

        private string GetIPAddresses(AIMAPI.Classes.Data.Device device)
        {
            string ipAddress = string.Empty;
            if (device.Online1)
                ipAddress += device.IPAddress1;
            if (device.Online2)
            {
                if (ipAddress != string.Empty)
                    ipAddress += ", ";
                ipAddress += device.IPAddress2;
            }

            return ipAddress;
        }

        /// <summary>
        /// When a device already in the list compares equal with ==, the new role is OR-ed into its
        /// Type instead of adding a second entry; Video1 followed by Audio on the same device gives
        /// 1|8 = 9.
        /// </summary>
        private void AddTransmitter(List<Transmitter> list, Transmitter TX)
        {
            bool found = false;
            foreach (Transmitter tx in list)
            {
                if (tx.Device == TX.Device)
                {
                    found = true;
                    tx.Type |= TX.Type;
                    break;
                }
            }
            if (!found)
                list.Add(TX);
        }

        /// <summary>
        /// Searches api.Transmitters linearly for an exact Id match and returns the first hit, or
        /// null when there is none.
        /// </summary>
        private AIMAPI.Classes.Data.Device FindTransmitter(string deviceId)
        {
            AIMAPI.Classes.Data.Device foundDevice = null;
            foreach (AIMAPI.Classes.Data.Device TX in api.Transmitters)
            {
                if (TX.Id == deviceId)
                {
                    foundDevice = TX;
                    break;
                }
            }
            return foundDevice;
        }
    }
}
