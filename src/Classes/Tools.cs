/*
 * Static helpers for opening web pages and Explorer, checking and converting numbers, IPv4
 * addresses, hex, Base64 and file names, comparing versions, and a machine-bound licence check.
 * The licence path reads hardware values through WMI via Identifier and concatenates them in Mlic.
 * It then hashes the result with MD5 and formats part of the hash as a dashed key. Cklic builds
 * the expected key from the product name, that machine key and a fixed suffix, and CkReg runs the
 * check on the code held in the registry settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Globalization;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace AIM_Controller.Classes
{
    /// <summary>
    /// Tools Class
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// Open Web Site
        /// </summary>
        public static void OpenWebSite(string url)
        {
            // Passes the string straight to Process.Start, which lets the shell open it with the
            // handler registered for that URL or file type; the returned process is not used.
            var process = Process.Start(url);
        }

        /// <summary>
        /// Thread entry point for opening a web site.
        /// </summary>
        private static void OpenWebSiteThread(object url)
        {
            OpenWebSite((string)url);
        }

        /// <summary>
        /// Open web site in background Thread.
        /// </summary>
        public static void OpenWebSiteBackgroundThread(string url)
        {
            // A background thread does not keep the application alive at exit, and the caller
            // returns without waiting for the handler to start; the thread name combines the URL
            // with the current time.
            new Thread(OpenWebSiteThread)
            {
                IsBackground = true,
                Name = "WebSiteThread-" + url + "-" + System.DateTime.Now.ToLongTimeString()
            }.Start(url);
        }

        /// <summary>
        /// Machine Licence
        /// </summary>
        public static string Mlic()
        {
            // Concatenates the MAC address, BIOS fields, memory fields and the description of the
            // first IP-enabled adapter, hashes them to 32 hex characters and formats 20 of them,
            // so the key changes when any of those values change.
            return Encrypt(HashString(MacId() + BiosId() + MemoryId() + NetworkAdapterId()));
        }

        /// <summary>
        /// Check Licence.
        /// </summary>
        public static bool Cklic(string value)
        {            
            // The expected key hashes the product name, this machine's key and a fixed suffix,
            // then gets the same 20-character formatting. The input is upper-cased because Encrypt
            // always returns upper case, so case in the entered code does not matter.
            string enc = HashString(Application.ProductName + Mlic() + "L03AD");
            if (value.ToUpper() == Encrypt(enc))
            {
                return true;
            }
            return false;            
        }

        /// <summary>
        /// Cleck Licence for Registery Key.
        /// </summary>
        public static bool CkReg()
        {   
            bool licState = false;
            string license = RegistrySettings.LicCode;
            // An empty stored code returns false without computing the machine key.
            if (license != string.Empty)
            {
                licState = Cklic(license);
            }
            return licState;
        }

        /// <summary>
        /// Processes The Licence
        /// </summary>
        private static string Encrypt(string pKey)
        {
            // Keeps characters 1 to 20 of the input, so it needs at least 21 characters; the
            // 32-character MD5 hex strings both callers pass satisfy that.
            pKey = pKey.Substring(1, 20);
            var sb = new StringBuilder();

            for (int i = 0; i < 20; i++)
            {
                // A dash goes before positions 5, 10 and 15, giving four groups of five. For
                // example, hash 0123456789abcdef0123456789abcdef keeps 123456789abcdef01234 and
                // returns 12345-6789A-BCDEF-01234.
                if (i % 5 == 0 && i > 0 && i < 20)
                {
                    sb.Append("-");
                }
                sb.Append(pKey[i]);
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// Verify a string is numeric
        /// </summary>
        public static bool IsNumeric(string input)
        {
            // Only one or more digits with nothing else pass, so an empty string, a sign, spaces
            // or a decimal point all return false.
            return Regex.IsMatch(input, @"^\d+$");
        }

        /// <summary>
        /// Convert a string to a int
        /// </summary>
        public static int Str2Int(string value)
        {
            int iValue = 0;
            if (IsNumeric(value))
            {
                // TryParse still guards against digit strings too large for an int. In that case,
                // and for non-digit input, the result stays 0; for example, 99999999999 gives 0.
                int.TryParse(value, out iValue);
            }
            return iValue;
        }

        /// <summary>
        /// Verify is Valid IP address
        /// </summary>
        public static bool IsValidIP4(string strIPAddress)
        {
            Regex regex = new Regex(@"^(?:(?:2(?:[0-4][0-9]|5[0-5])|[0-1]?[0-9]?[0-9])\.){3}(?:(?:2([0-4][0-9]|5[0-5])|[0-1]?[0-9]?[0-9]))$"); //optimal regular expression to validate IP                                                                                                      
            return regex.IsMatch(strIPAddress);
        }

        /// <summary>
        /// Remove illegel charcaters from a file name.
        /// </summary>
        public static string ReplaceIllegalFileNameChars(string filename)
        {
            // Joins the invalid file name and path characters into one regex character class,
            // escaped so they match literally, then deletes every run of them.
            string invalidChars = string.Format(@"{0}{1}", new string(Path.GetInvalidFileNameChars()), new string(Path.GetInvalidPathChars()));
            var rx = new Regex(string.Format(@"[{0}]+", Regex.Escape(invalidChars)));
            return rx.Replace(filename, "");
            
        }

        /// <summary>
        /// Convert Ip Address in to Hex so that it can be concatinated into a Hex message.
        /// </summary>
        public static string IPtoHex(string ipaddress)
        {
            var df = new HexBuilder();            
            var component = new List<string>(ipaddress.Split(new char[] { '.' }));
            df.sb = new StringBuilder();
            component.ForEach(df.Hexify);
            return df.sb.ToString();            
        }


        /// <summary>
        ///  Convert Hex to IP Address
        /// </summary>
        public static string HextoIP(string hex)
        {
            string ipaddress = string.Empty;
            // One to eight hex digits always fit a uint; any other input returns an empty string.
            if (Regex.IsMatch(hex, @"^[0-9A-Fa-f]{1,8}$"))
            {
                byte[] bytes = BitConverter.GetBytes(uint.Parse(hex, NumberStyles.AllowHexSpecifier));
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(bytes);
                }
                ipaddress = new IPAddress(bytes).ToString();
            }
            return ipaddress;
        }
        
        /// <summary>
        /// Open Windows Explorer with selected file.
        /// </summary>
        public static void OpenWindowsExplorer(string filepath)
        {
            if (File.Exists(filepath))
            {
                // With /select and the quoted path, Explorer opens with that file highlighted;
                // nothing happens when the file does not exist.
                string argument = @"/e, /select, """ + filepath + @"""";
                Process.Start("explorer.exe", argument);
            }
        }

        /// <summary>
        /// Compare two versions
        /// </summary>
        /// <param name="version"></param>
        /// <param name="otherVersion"></param>
        /// <param name="significantParts"></param>
        public static int CompareSoftwareVersion(System.Version version, System.Version otherVersion, int significantParts)
        {

            /* Current version. */
            if (version == null)
            {
                throw new System.ArgumentNullException("version");
            }

            /* other version. */
            if (otherVersion == null)
            {
                // A missing other version counts as older, so the current version compares
                // greater.
                return 1;
            }

            // Parts are compared from Major down, stopping at the first difference among the first
            // significantParts parts. For example, 1.2.3 against 1.2.4 returns 0 with
            // significantParts 2 and -1 with 3, and 0 or less always returns 0.
            if (version.Major != otherVersion.Major && significantParts >= 1)
            {
                return version.Major > otherVersion.Major ? 1 : -1;
            }
            if (version.Minor != otherVersion.Minor && significantParts >= 2)
            {
                return version.Minor > otherVersion.Minor ? 1 : -1;
            }
            if (version.Build != otherVersion.Build && significantParts >= 3)
            {
                return version.Build > otherVersion.Build ? 1 : -1;
            }
            if (version.Revision != otherVersion.Revision && significantParts >= 4)
            {
                return version.Revision > otherVersion.Revision ? 1 : -1;
            }
            return 0;
        }

        /*Base 64 Encodiing. */

        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(string base64EncodedData)
        {
            // Throws FormatException when the input is not valid Base64; the bytes are read as
            // UTF-8 to match Base64Encode.
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        #region Read Platform Information

        /// <summary>
        /// Return a hardware identifier
        /// </summary>        
        private static string Identifier(string wmiClass, string wmiProperty, string wmiMustBeTrue)
        {
            string result = "";
            ManagementClass mc = new ManagementClass(wmiClass);
            using (var moc = mc.GetInstances())
                foreach (ManagementObject mo in moc)
                {   
                    // Only instances whose flag property reads True are considered. The first one
                    // whose requested property can be read sets the result and ends the loop, and
                    // an exception on that property moves on to the next instance.
                    if (mo[wmiMustBeTrue].ToString() == "True")
                    {                        
                        //Only get  name from first one
                        if (result == "")
                        {      
                            try
                            {
                                result = mo[wmiProperty].ToString();
                                break;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            return result;
        }
        /// <summary>
        /// Returns a system identifier
        /// </summary>
        private static string Identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            ManagementClass mc = new ManagementClass(wmiClass);

            using (var moc = mc.GetInstances())
                foreach (ManagementObject mo in moc)
                {
                    // Only the first instance whose read does not throw is used: a null property
                    // still ends the loop with an empty result, while an exception moves on to the
                    // next instance.
                    if (result == "")
                    {
                        try
                        {
                            if (mo[wmiProperty] != null)
                            {
                                result = mo[wmiProperty].ToString();
                            }
                            break;
                        }
                        catch
                        {
                        }
                    }

                }
            return result;
        }
        #endregion

        /// <summary>
        /// Returns the network adapter identifier
        /// </summary>
        private static string MacId()
        {
            string result = Identifier("Win32_NetworkAdapterConfiguration", "MACAddress");            
            return result;
        }
        /// <summary>
        /// Retunr CPU ID 
        /// </summary>
        private static string CpuId()
        {
            string result = Identifier("Win32_Processor","UniqueId");
            if (result == "")
            {
                result = Identifier("Win32_Processor", "ProcessorId");
                if (result == "")
                {
                    result = Identifier("Win32_Processor", "Name");
                    if (result == "")
                    {
                        result = Identifier("Win32_Processor", "Manufacturer");
                    }
                    result += Identifier("Win32_Processor", "MaxClockSpeed");
                }
            }
            return result;
        }
        /// <summary>
        /// Return BIOS identifier
        /// </summary>
        private static string BiosId()
        {
            return Identifier("Win32_BIOS" , "Manufacturer") + Identifier("Win32_BIOS", "SMBIOSBIOSVersion") + Identifier("Win32_BIOS", "IdentificationCode") + Identifier("Win32_BIOS", "SerialNumber") + Identifier("Win32_BIOS", "ReleaseDate") + Identifier("Win32_BIOS", "Version");
        }
        /// <summary>
        /// Return disk drive identifier
        /// </summary>
        private static string DiskId()
        {
            return Identifier("Win32_DiskDrive", "Model") + Identifier("Win32_DiskDrive", "Manufacturer") + Identifier("Win32_DiskDrive" , "Signature") + Identifier("Win32_DiskDrive" , "TotalHeads");
        }
        /// <summary>
        /// Return video controller identifier
        /// </summary>
        private static string VideoId()
        {
            return Identifier("Win32_VideoController", "Model") + Identifier("Win32_VideoController", "Manufacturer") + Identifier("Win32_VideoController", "Name") + Identifier("Win32_VideoController", "SerialNumber");
        }
        /// <summary>
        /// Return a physical memory 
        /// </summary>
        private static string MemoryId()
        {
            return Identifier("Win32_PhysicalMemory" , "Capacity") + Identifier("Win32_PhysicalMemory","Name");
        }

        private static string NetworkAdapterId()
        {
            // Takes the description of the first network adapter configuration whose IPEnabled is
            // true.
            return Identifier("Win32_NetworkAdapterConfiguration", "Description" ,"IPEnabled");              
        }
               

        #region Encryption

        /// <summary>
        /// Return MD5 hash
        /// </summary>
        private static string HashString(string input)
        {
            var strb = new StringBuilder();
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // MD5 over the UTF-8 bytes is written as two lower-case hex digits per byte, always
            // giving 32 characters.
            var retVal = md5.ComputeHash(new UTF8Encoding().GetBytes(input));
            
            for (int i = 0; i < retVal.Length; i++)
            {
                strb.Append(retVal[i].ToString("x2"));
            }
            return strb.ToString();
        }

        #endregion


        /// <summary>
        /// Builds a hex string from IP address parts.
        /// </summary>
        private class HexBuilder
        {
            /// <summary>
            /// Must be assigned before Hexify runs; IPtoHex creates a fresh builder for each call.
            /// </summary>
            public StringBuilder sb;
            // converts strings to integers and then converts them to Hex.
            public void Hexify(string r)
            {
                // Parses the part as a decimal int and appends it as upper-case hex padded to two
                // digits, so 10 becomes 0A.
                this.sb.AppendFormat("{0:X2}", int.Parse(r));
            }
            
        }

    }
}
