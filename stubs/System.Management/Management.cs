// Stand-in for the members of System.Management (WMI) that Tools reads, used only where the program is
// built off Windows: Mono does not implement WMI. It answers the WMI classes Tools asks for from this
// machine's own identifiers: its network adapters, its firmware (/sys/class/dmi/id) and its memory
// (/proc/meminfo). Any other class has no instances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> _properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            _properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!_properties.TryGetValue(propertyName, out value))
                    throw new ManagementException("Not found: " + propertyName);
                return value;
            }
        }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public int Count { get { return _objects.Count; } }

        public IEnumerator GetEnumerator() { return _objects.GetEnumerator(); }

        public void Dispose() { }
    }

    public class ManagementClass
    {
        private readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            var objects = new List<ManagementObject>();
            switch (_path)
            {
                case "Win32_NetworkAdapterConfiguration":
                    foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces()
                        .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).OrderBy(n => n.Name))
                        objects.Add(new ManagementObject(new Dictionary<string, object>
                        {
                            { "MACAddress", string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))) },
                            { "Description", nic.Name },
                            { "IPEnabled", nic.OperationalStatus == OperationalStatus.Up },
                        }));
                    break;
                case "Win32_BIOS":
                    objects.Add(new ManagementObject(new Dictionary<string, object>
                    {
                        { "Manufacturer", Dmi("bios_vendor") },
                        { "SMBIOSBIOSVersion", Dmi("bios_version") },
                        { "IdentificationCode", Dmi("product_uuid") },
                        { "SerialNumber", Dmi("product_serial") },
                        { "ReleaseDate", Dmi("bios_date") },
                        { "Version", Dmi("bios_release") },
                    }));
                    break;
                case "Win32_PhysicalMemory":
                    string total = File.Exists("/proc/meminfo")
                        ? File.ReadLines("/proc/meminfo").FirstOrDefault(l => l.StartsWith("MemTotal:")) : null;
                    objects.Add(new ManagementObject(new Dictionary<string, object>
                    {
                        { "Capacity", total == null ? string.Empty : new string(total.Where(char.IsDigit).ToArray()) },
                        { "Name", "Physical Memory" },
                    }));
                    break;
            }
            return new ManagementObjectCollection(objects);
        }

        /// <summary>A firmware identifier, or empty where it can't be read.</summary>
        private static string Dmi(string name)
        {
            try
            {
                return File.ReadAllText(Path.Combine("/sys/class/dmi/id", name)).Trim();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
