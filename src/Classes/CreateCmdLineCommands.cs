/*
 * Parses the program's command-line arguments into connection settings and a single requested
 * action: a channel switch, a preset or a reboot. The constructor walks the arguments once,
 * matching switch names case-insensitively and taking each value from the argument that follows.
 * Conflicting action switches reset the action to none. Valid runs Validate, which checks the
 * settings in a fixed order and records the first problem in Error.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace AIM_Controller.Classes
{
    public class CmdLineOpts
    {
        public enum ActionMode
        {
            none,
            channel,
            preset,
            reboot,
        };

        public enum ConnectionMode
        {
            view,
            shared,
            exclusive,
        };

        /// <summary>
        /// Stays none when no action switch is given, or when switches for two different actions
        /// are mixed.
        /// </summary>
        private ActionMode action = ActionMode.none;
        private string ipaddress = string.Empty;
        private string username = string.Empty;
        private string password = string.Empty;
        private string receiver = string.Empty;
        private string channel = string.Empty;
        private string preset = string.Empty;
        private string reboot = string.Empty;
        /// <summary>
        /// Shared is kept unless -conmode names another recognised mode.
        /// </summary>
        private ConnectionMode connectionMode = ConnectionMode.shared;
        private bool support = false;
        private string tokenFile = string.Empty;
        private bool force = false;
        private bool help = false;

        private string error = string.Empty;

        public CmdLineOpts(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // Only the switch name is lower-cased, so "-IP" matches while values keep their
                // case. The loop does not skip a consumed value, so each value is also compared
                // against the switch names.
                string arg = args[i].ToLower();
                switch (arg)
                {
                    case "-ip":
                        ipaddress = GetArgValue(args, i);
                        break;

                    case "-user":
                    case "/user":
                        username = GetArgValue(args, i);
                        break;

                    case "-pswd":
                    case "/pswd":
                    case "-p":
                        password = GetArgValue(args, i);
                        break;

                    // The first -cx or -tx sets the channel action, and one after -preset or
                    // -reboot resets it to none. For "-cx 1 -preset 4", -cx gives channel, then
                    // -preset sees channel and sets none, so Valid reports "No action required.".
                    // A further -tx after that reset sets channel again, because the action is
                    // none.
                    case "-cx":
                    case "/cx":
                        receiver = GetArgValue(args, i);
                        if (action == ActionMode.none)
                            action = ActionMode.channel;
                        if (action == ActionMode.preset || action == ActionMode.reboot)
                            action = ActionMode.none;
                        break;

                    case "-tx":
                    case "/tx":
                        channel = GetArgValue(args, i);
                        if (action == ActionMode.none)
                            action = ActionMode.channel;
                        if (action == ActionMode.preset || action == ActionMode.reboot)
                            action = ActionMode.none;
                        break;

                    case "-preset":
                    case "/preset":
                        preset = GetArgValue(args, i);
                        if (action == ActionMode.none)
                            action = ActionMode.preset;
                        if (action == ActionMode.channel || action == ActionMode.reboot)
                            action = ActionMode.none;
                        break;

                    case "-reboot":
                        reboot = GetArgValue(args, i);
                        if (action == ActionMode.none)
                            action = ActionMode.reboot;
                        if (action == ActionMode.channel || action == ActionMode.preset)
                            action = ActionMode.none;
                        break;

                    case "-support":
                        support = true;
                        break;

                    case "-conmode":
                        // An unrecognised or missing mode value leaves the previous connection
                        // mode unchanged.
                        string mode = GetArgValue(args, i).ToLower();
                        if (mode == "shared")
                            connectionMode = ConnectionMode.shared;
                        if (mode == "view")
                            connectionMode = ConnectionMode.view;
                        if (mode == "exclusive")
                            connectionMode = ConnectionMode.exclusive;
                        break;

                    case "-tokenfile":
                    case "/tokenfile":
                        tokenFile = GetArgValue(args, i);
                        break;

                    case "-force":
                    case "/force":
                        force = true;
                        break;

                    case "-help":
                    case "/help":
                        help = true;
                        break;
                }
            }
        }

        // Public functions...
        public ActionMode Action { get { return action; } }
        public string IPAddress { get { return ipaddress; } }
        public string Username { get { return username; } }
        public string Password { get { return password; } }
        public string Receiver { get { return receiver; } }
        public string Channel { get { return channel; } }
        public string Preset { get { return preset; } }
        public string Reboot { get { return reboot; } }
        public ConnectionMode ConMode { get { return connectionMode; } }
        public bool SupportMode { get { return support; } }
        public string TokenFile { get { return tokenFile; } }
        public bool Force { get { return force; } }
        /// <summary>
        /// Each read re-runs Validate and overwrites Error with the newest result.
        /// </summary>
        public bool Valid { get { return Validate(); } }
        public bool Help { get { return help; } }
        public string Error { get { return error; } }

        // Private functions...
        private string GetArgValue(string[] args, int index)
        {
            // The value is the next argument unless it starts with "/" or does not exist, in which
            // case it is an empty string. A next argument starting with "-" is still taken as the
            // value.
            if (index < args.Length - 1)
                if (!args[index + 1].StartsWith("/"))
                    return StripQuotes(args[index + 1]);
            return "";
        }

        private bool Validate()
        {
            // Support mode is accepted without checking any other setting.
            if (support)
                return true;
            // The checks stop at the first failure: IP address, username and password first, then
            // the fields for the chosen action, then the token file.
            if (!IsValidIPAddress(ipaddress))
            {
                error = "Invalid IP address";
                return false;
            }
            if (username == string.Empty)
            {
                error = "Username missing";
                return false;
            }
            if (password == string.Empty)
            {
                error = "Password missing";
                return false;
            }
            if (action == ActionMode.channel)
            {
                if (channel == string.Empty)
                {
                    error = "TX channel missing.";
                    return false;
                }
                if (receiver == string.Empty)
                {
                    error = "RX channel missing.";
                    return false;
                }
                if (!IsNumeric(receiver))
                {
                    error = "RX channel should be a numeric value.";
                    return false;
                }
                if (!IsNumeric(channel))
                {
                    error = "TX channel should be a numeric value.";
                    return false;
                }
            }
            if (action == ActionMode.preset)
            {
                if (preset == string.Empty)
                {
                    error = "Preset channel missing.";
                    return false;
                }
                if (!IsNumeric(preset))
                {
                    error = "Preset channel should be a numeric value.";
                    return false;
                }
            }
            if (action == ActionMode.reboot)
            {
                if (reboot == string.Empty)
                {
                    error = "Device channel missing.";
                    return false;
                }
                if (!IsNumeric(reboot))
                {
                    error = "Device channel should be a numeric value.";
                    return false;
                }
            }
            // A parse that ended with no action is rejected only after the action-specific checks
            // have passed.
            if (action == ActionMode.none)
            {
                error = "No action required.";
                return false;
            }
            if (reboot != string.Empty)
            {
                if (!IsNumeric(reboot))
                {
                    error = "Device channel should be a numeric value.";
                    return false;
                }
            }
            // A token file is required. When its path has a directory part, that directory must
            // exist; a bare file name has an empty directory part and passes.
            if (tokenFile == string.Empty)
            {
                error = "A <temp path>\\filename.tmp is required.";
                return false;
            }
            if (tokenFile != string.Empty)
            {
                string path = Path.GetDirectoryName(tokenFile);
                if (path != string.Empty)
                    if (!Directory.Exists(path))
                    {
                        error = "Token file path does not exist.";
                        return false;
                    }
            }

            return true;
        }

        private bool IsValidIPAddress(string ipAddress)
        {
            Regex validIpAddressRegex = new Regex(@"^(([01]?\d\d?|2[0-4]\d|25[0-5])\.){3}([01]?\d\d?|2[0-4]\d|25[0-5])$");
            return (validIpAddressRegex.IsMatch(ipAddress));
        }

        private bool IsNumeric(string numString)
        {
            // All returns true for an empty string, which is why each caller checks for empty
            // first. char.IsDigit also accepts non-ASCII decimal digits.
            return numString.All(char.IsDigit);
        }

        private string StripQuotes(string name)
        {
            // Removes one pair of surrounding double quotes, so "\"Desk 4\"" becomes Desk 4. A
            // value quoted on only one side is returned unchanged.
            if (name.StartsWith("\""))
                if (name.EndsWith("\""))
                    name = name.Substring(1, name.Length - 2);
            return name;
        }
    }
}
