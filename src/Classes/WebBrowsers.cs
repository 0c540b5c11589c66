using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Microsoft.Win32;
using AIM_Controller.Enums;
using System.Diagnostics;

namespace AIM_Controller.Classes
{
    /// <summary>
    /// Useful class that returns all the installed internet browsers of the current machine.
    /// </summary>
    public class WebBrowsers
    {
        #region Classes

        /// <summary>
        /// Easy browser class.
        /// </summary>
        public class Browser
        {
            private string name;
            private string path;
            private string version;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public string Path
            {
                get { return path; }
                set { path = value; }
            }

            public string Version
            {
                get { return version; }
                set { version = value; }
            }
        }

        #endregion

        /// <summary>
        /// Find a browser by name.
        /// </summary>
        /// <param name="browsername">The name of the browser.</param>
        /// <returns>Returns a browser object representing internet browser path with installation path and version.</returns>
        public static Browser FindByName(string browsername)
        {
            foreach (Browser browser in GetBrowsers())
            {
                if (browser.Name.ToLower() == browsername.ToLower())
                {
                    return browser;
                }
            }
            return null;
        }

        /// <summary>
        /// Find a browser by path.
        /// </summary>
        /// <param name="path">The installation path of the internet browser.</param>
        /// <returns>Returns a browser object representing internet browser path with installation path and version.</returns>
        public static Browser FindByPath(string path)
        {
            foreach (Browser browser in GetBrowsers())
            {
                if (browser.Path != null && browser.Path.ToLower() == path.ToLower())
                {
                    return browser;
                }
            }
            return null;
        }

        /// <summary>
        /// Get a list of browsers.
        /// </summary>
        /// <returns>Returns a list of browser objects representing an internet browsers with installation path and version.</returns>
        public static List<Browser> GetBrowsers()
        {
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Clients\StartMenuInternet");
            if (registryKey == null)
            {
                registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");
            }
            string[] subKeyNames = registryKey.GetSubKeyNames();
            List<Browser> output = new List<Browser>();
            for (int i=0; i<subKeyNames.Length; i++)
            {
                Browser browser = new Browser();
                RegistryKey browserKey = registryKey.OpenSubKey(subKeyNames[i]);
                browser.Name = (string)browserKey.GetValue(null, subKeyNames[i]);
                RegistryKey key3 = browserKey.OpenSubKey("shell\\open\\command");
                string command = key3 == null ? null : (string)key3.GetValue(null);
                // the executable: the quoted part of the command, which may be followed by arguments
                browser.Path = command == null ? null : command.StartsWith("\"") && command.IndexOf('"', 1) > 0 ? command.Substring(1, command.IndexOf('"', 1) - 1) : command.Trim(new char[] { '"' });
                if (key3 != null)
                    key3.Close();
                browserKey.Close();
                output.Add(browser);
                if (browser.Path != null)
                {
                    browser.Version = FileVersionInfo.GetVersionInfo(browser.Path).FileVersion;
                }
                else
                {
                    browser.Version = "1.0.0.0";
                }
            }
            registryKey.Close();
            return output;
        }

        private static Browser GetInternetExplorer()
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\IE Setup\Setup");
            if (registryKey != null)
            {
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(registryKey.GetValue("Path").ToString().Trim(new char[] { '"' }), @"(?<=\\)(\d)+(?=\\)");
                if (match.Success)
                {
                    return new WebBrowsers.Browser() { Name = "Internet Explorer", Version = match.Value };
                }
            }
            return null;
        }
    }
}
