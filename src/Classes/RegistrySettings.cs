using System;

namespace AIM_Controller.Classes
{
    /// <summary>
    /// The program's settings, kept in the registry through SimpleRegistry.
    /// </summary>
    public static class RegistrySettings
    {
        public static bool CheckForUpdates { get { return ReadBool("CHECKFORUPDATES", false); } set { Write("CHECKFORUPDATES", value); } }
        public static bool AutoConnect { get { return ReadBool("AUTOCONNECT", false); } set { Write("AUTOCONNECT", value); } }
        public static bool AutoLastSchedule { get { return ReadBool("AUTOLASTSCHEDULE", false); } set { Write("AUTOLASTSCHEDULE", value); } }
        public static bool UseSSL { get { return ReadBool("USESSL", false); } set { Write("USESSL", value); } }
        public static bool ShowTabItemCount { get { return ReadBool("SHOWTABITEMCOUNT", false); } set { Write("SHOWTABITEMCOUNT", value); } }
        public static bool MinimiseToSystemTray { get { return ReadBool("MINIMISETOSYSTEMTRAY", false); } set { Write("MINIMISETOSYSTEMTRAY", value); } }
        public static bool RememberWindowStates { get { return ReadBool("REMEMBERWINDOWSTATES", false); } set { Write("REMEMBERWINDOWSTATES", value); } }
        public static bool UseProxy { get { return ReadBool("USEPROXY", false); } set { Write("USEPROXY", value); } }

        public static int Interval { get { return ReadInt("INTERVAL", 5000); } set { Write("INTERVAL", value); } }
        public static int LogSizeLimit { get { return ReadInt("LOGSIZELIMIT", 5000); } set { Write("LOGSIZELIMIT", value); } }
        public static int HTTPPort { get { return ReadInt("HTTPPORT", 80); } set { Write("HTTPPORT", value); } }
        public static int HTTPRetries { get { return ReadInt("HTTPRETRIES", 3); } set { Write("HTTPRETRIES", value); } }
        public static int HTTPTimeOut { get { return ReadInt("HTTPTIMEOUT", 5000); } set { Write("HTTPTIMEOUT", value); } }
        public static int ProxyPort { get { return ReadInt("PROXYPORT", 8080); } set { Write("PROXYPORT", value); } }

        public static string ShowTabPages { get { return Read("SHOWTABPAGES") ?? String.Empty; } set { Write("SHOWTABPAGES", value); } }
        public static string ProxyIPAddress { get { return Read("PROXYIPADDRESS") ?? String.Empty; } set { Write("PROXYIPADDRESS", value); } }
        public static string WebBrowserPathNormal { get { return Read("WEBBROWSERPATHNORMAL") ?? String.Empty; } set { Write("WEBBROWSERPATHNORMAL", value); } }
        public static string WebBrowserPathProxy { get { return Read("WEBBROWSERPATHPROXY") ?? String.Empty; } set { Write("WEBBROWSERPATHPROXY", value); } }
        public static string LicCode { get { return Read("LICCODE") ?? String.Empty; } set { Write("LICCODE", value); } }
        /// <summary>null when no folder has been used yet.</summary>
        public static string ScheduleFolder { get { return Read("SCHEDULEFOLDER"); } set { Write("SCHEDULEFOLDER", value); } }
        public static string ScheduleFile { get { return Read("SCHEDULEFILE") ?? String.Empty; } set { Write("SCHEDULEFILE", value); } }
        public static string ButtonPanelFile { get { return Read("BUTTONPANELFILE") ?? String.Empty; } set { Write("BUTTONPANELFILE", value); } }

        // The last server connected to, and with which user and password (kept with StringCipher)
        public static string ServerAddress { get { return Read("SERVERADDRESS") ?? String.Empty; } set { Write("SERVERADDRESS", value); } }
        public static string Username { get { return Read("USERNAME") ?? String.Empty; } set { Write("USERNAME", value); } }
        public static string Password { get { return Read("PASSWORD") ?? String.Empty; } set { Write("PASSWORD", value); } }

        /// <summary>The update list's address; the texts' address unless one is set.</summary>
        public static string UpdateXMLUrl { get { return Read("UPDATEXMLURL") ?? ApplicationSettings.Instance.UpdateXMLUrl; } }

        // SimpleRegistry writes the key upper-cased, so every key here is upper case for reading it back.
        private static string Read(string key)
        {
            return SimpleRegistry.Read(key);
        }

        private static void Write(string key, object value)
        {
            SimpleRegistry.Write(key, Convert.ToString(value));
        }

        private static bool ReadBool(string key, bool defaultValue)
        {
            bool value;
            return Boolean.TryParse(Read(key), out value) ? value : defaultValue;
        }

        private static int ReadInt(string key, int defaultValue)
        {
            int value;
            return Int32.TryParse(Read(key), out value) ? value : defaultValue;
        }
    }
}
