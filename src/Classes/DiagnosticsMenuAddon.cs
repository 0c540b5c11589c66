/*
 * Adds four diagnostics submenus (PuTTY, DVIX Debug, Web UI and Web Statistics) to a shared
 * context menu strip. Each submenu gets one child per nonempty IP address of the current device.
 * Update is called once per device: on the first call it appends the four items, plus separators
 * if chosen. On later calls it rebinds the fields to the items already in the strip, clears their
 * children and rebuilds them. A click on a child either opens a PuTTY session, fetches a stats
 * page into a temp HTML file that is then opened, or launches the configured browser at a device
 * page. RegistrySettings.UseProxy switches each of these paths to its proxy variant.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using AIM_Controller.Controls;
using AIMAPI.Classes.Data;
using AIM_Controller.Enums;

namespace AIM_Controller.Classes
{
    public class DiagnosticsMenuAddon
    {
        #region Variables

        /// <summary>
        /// Decides whether AddSeperator runs before the four items, after them, or both, and only
        /// when they are first inserted.
        /// </summary>
        private ShowSeperators showSeperators;
        /// <summary>
        /// Set by Update and read by every click handler, so a click always acts on the device
        /// passed to the most recent Update.
        /// </summary>
        private Device currentDevice;
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// These four references may be replaced in Update by the strip's existing items with the
        /// same name, so after the first Update they point at whatever the strip holds.
        /// </summary>
        private ToolStripMenuItem mnuPuTTY = new ToolStripMenuItem();
        private ToolStripMenuItem mnuDVIXDebug = new ToolStripMenuItem();
        private ToolStripMenuItem mnuWebUI = new ToolStripMenuItem();
        private ToolStripMenuItem mnuWebStatistics = new ToolStripMenuItem();
        /// <summary>
        /// Holds every separator created by AddSeperator so SetVisible can toggle them together
        /// with the menu items.
        /// </summary>
        private List<ToolStripSeparator> separators = new List<ToolStripSeparator>();
        #endregion

        #region Public Methods

        /// <summary>
        /// Nothing is added to the strip here; items appear only when Update is called with a
        /// non-null device.
        /// </summary>
        public DiagnosticsMenuAddon(ContextMenuStrip contextmenustrip, ShowSeperators showseperators)
        {
            contextMenuStrip = contextmenustrip;
            showSeperators = showseperators;
        }

        public void Update(Device device)
        {
            // A null device is stored but changes nothing in the menu, which keeps the children
            // from the previous device.
            currentDevice = device;

            if (currentDevice != null)
            {
                mnuPuTTY.Text = "PuTTY";
                mnuDVIXDebug.Text = "DVIX Debug";
                mnuWebUI.Text = "Web UI";
                mnuWebStatistics.Text = "Web Statistics";

                // Name is set to the caption because ContainsKey and IndexOfKey search by Name,
                // which is how later calls find these items again.
                mnuPuTTY.Name = mnuPuTTY.Text;
                mnuDVIXDebug.Name = mnuDVIXDebug.Text;
                mnuWebUI.Name = mnuWebUI.Text;
                mnuWebStatistics.Name = mnuWebStatistics.Text;

                // Only the PuTTY item is checked: if it is missing, all four are added; if
                // present, all four are assumed present.
                if (!contextMenuStrip.Items.ContainsKey(mnuPuTTY.Text))
                {
                    if (showSeperators == ShowSeperators.Above || showSeperators == ShowSeperators.Both)
                    {
                        // Every separator is named "sp", so they cannot be told apart by key; they
                        // are tracked through the separators list instead.
                        AddSeperator("sp");
                    }

                    contextMenuStrip.Items.Add(mnuPuTTY);
                    contextMenuStrip.Items.Add(mnuDVIXDebug);
                    contextMenuStrip.Items.Add(mnuWebUI);
                    contextMenuStrip.Items.Add(mnuWebStatistics);

                    if (showSeperators == ShowSeperators.Below || showSeperators == ShowSeperators.Both)
                    {
                        AddSeperator("sp");
                    }
                }
                else
                {
                    // Assumes all four items exist. IndexOfKey returns -1 for a missing key, and
                    // indexing the collection with -1 throws.
                    int num = 0;

                    //PuTTY
                    num = contextMenuStrip.Items.IndexOfKey(mnuPuTTY.Text);
                    mnuPuTTY = (ToolStripMenuItem)contextMenuStrip.Items[num];

                    //Dvix debug
                    num = contextMenuStrip.Items.IndexOfKey(mnuDVIXDebug.Text);
                    mnuDVIXDebug = (ToolStripMenuItem)contextMenuStrip.Items[num];

                    //Web ui
                    num = contextMenuStrip.Items.IndexOfKey(mnuWebUI.Text);
                    mnuWebUI = (ToolStripMenuItem)contextMenuStrip.Items[num];

                    //Web Stats
                    num = contextMenuStrip.Items.IndexOfKey(mnuWebStatistics.Text);
                    mnuWebStatistics = (ToolStripMenuItem)contextMenuStrip.Items[num];

                    //Clear children
                    mnuPuTTY.DropDownItems.Clear();
                    mnuDVIXDebug.DropDownItems.Clear();
                    mnuWebUI.DropDownItems.Clear();
                    mnuWebStatistics.DropDownItems.Clear();
                }

                AddAddressItems();
            }
        }

        /// <summary>
        /// Each call appends a new separator at the current end of the strip and records it for
        /// SetVisible.
        /// </summary>
        public void AddSeperator(String name)
        {
            var separator = new ToolStripSeparator();
            separator.Name = name;
            separators.Add(separator);
            contextMenuStrip.Items.Add(separator);
        }

        #endregion

        /// <summary>
        /// Show this contextmenu on all devices
        /// </summary>
        public void Show()
        {
            SetVisible(true);
        }

        /// <summary>
        /// Hide this contextmenu on all devices
        /// </summary>
        public void Hide()
        {
            SetVisible(false);
        }

        #region Private Methods

        /// <summary>
        /// PuTTY and DVIX Debug are looked up in the strip by name, while the two web items are set
        /// through the fields. After a rebinding Update, both routes reach the same objects.
        /// </summary>
        private void SetVisible(bool visible)
        {
            //PuTTY
            if (contextMenuStrip.Items.ContainsKey(mnuPuTTY.Text))
            {
                int num = contextMenuStrip.Items.IndexOfKey(mnuPuTTY.Text);
                ((ToolStripMenuItem)contextMenuStrip.Items[num]).Visible = visible;
            }

            //Dvix Debug
            if (contextMenuStrip.Items.ContainsKey(mnuDVIXDebug.Text))
            {
                int index = contextMenuStrip.Items.IndexOfKey(mnuDVIXDebug.Text);
                ((ToolStripMenuItem)contextMenuStrip.Items[index]).Visible = visible;
            }

            //Web UI and Web Statistics
            mnuWebUI.Visible = visible;
            mnuWebStatistics.Visible = visible;

            foreach (ToolStripSeparator separator in separators)
            {
                separator.Visible = visible;
            }
        }

        /// <summary>
        /// Only an address equal to string.Empty is skipped. With both addresses set, each submenu
        /// gets two children, IPAddress1 first.
        /// </summary>
        private void AddAddressItems()
        {
            if (currentDevice.IPAddress1 != string.Empty)
            {
                AddAddressItems(currentDevice.IPAddress1);
            }

            if (currentDevice.IPAddress2 != string.Empty)
            {
                AddAddressItems(currentDevice.IPAddress2);
            }
        }

        /// <summary>
        /// The child's Text is the address itself. The click handlers read it back from the sender,
        /// so the caption is the only link between an entry and its target.
        /// </summary>
        private void AddAddressItems(string ipAddress)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = ipAddress;
            item.Click += new EventHandler(tsmPuTTY_Click);
            mnuPuTTY.DropDownItems.Add(item);

            ToolStripMenuItem menu1 = new ToolStripMenuItem();
            menu1.Text = ipAddress;
            menu1.Click += new EventHandler(tsmDVIXDebug_Click);
            mnuDVIXDebug.DropDownItems.Add(menu1);

            ToolStripMenuItem menu = new ToolStripMenuItem();
            menu.Text = ipAddress;
            menu.Click += new EventHandler(tsmWebUI_Click);
            mnuWebUI.DropDownItems.Add(menu);

            ToolStripMenuItem menu2 = new ToolStripMenuItem();
            menu2.Text = ipAddress;
            menu2.Click += new EventHandler(tsmWebStatistics_Click);
            mnuWebStatistics.DropDownItems.Add(menu2);
        }

        public void tsmPuTTY_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Builds "<Type> - <address> (<Name>)" as the session title.
            string connectionName = currentDevice.Type.ToString() + " - " + item.Text + " (" + currentDevice.Name + ")";

            if (RegistrySettings.UseProxy)
            {
                PuTTYSession.OpenProxy(item.Text, connectionName);
            }
            else
            {
                    PuTTYSession.Open(item.Text, connectionName);
            }
        }

        public void tsmDVIXDebug_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            // A null sender survives the cast as null, and this check stops the request in that
            // case.
            if (item != null)
            {
                HTTPGet request = new HTTPGet();

                if (RegistrySettings.UseProxy)
                {
                    request.UseSocks5Proxy = true;
                    request.ProxyIPAddress = RegistrySettings.ProxyIPAddress;
                    request.ProxyPort = RegistrySettings.ProxyPort;
                }

                request.OnComplete += request_OnComplete;
                request.OnError += request_OnError;
                // The Comment later becomes part of a temp file name in request_OnComplete, which
                // is why characters not allowed in file names are replaced.
                request.Comment = Tools.ReplaceIllegalFileNameChars(("dvix_debug_" + item.Text + "_(" + currentDevice.Name + "_" + currentDevice.Type.ToString()));
                // Always plain http on the default port, whatever proxy setting is used for the
                // transport.
                request.GetAsync(("http://" + item.Text + "/cgi-bin/stats.cgi?"));
            }

        }

        public void tsmWebUI_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // If the chosen browser file does not exist, the click does nothing and shows no
            // message.
            String webBrowserPath = RegistrySettings.WebBrowserPathNormal;

            if (RegistrySettings.UseProxy)
            {
                webBrowserPath = RegistrySettings.WebBrowserPathProxy;
            }

            if (File.Exists(webBrowserPath))
            {
                Process process = new Process();
                process.StartInfo.FileName = webBrowserPath;
                process.StartInfo.Arguments = "http://" + item.Text;
                // Starting the process on a background thread keeps the click handler from waiting
                // for the browser launch. IsBackground stops the thread from keeping the
                // application alive.
                Thread thread = new Thread(
                    () =>
                        {
                            process.Start();
                        })
                                      {
                                          IsBackground = true
                                      };
                thread.Start();
            }
        }

        public void tsmWebStatistics_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            String webBrowserPath = RegistrySettings.WebBrowserPathNormal;

            if (RegistrySettings.UseProxy)
            {
                webBrowserPath = RegistrySettings.WebBrowserPathProxy;
            }

            if (File.Exists(webBrowserPath))
            {
                Process process = new Process();
                process.StartInfo.FileName = webBrowserPath;
                process.StartInfo.Arguments = "http://" + item.Text + "/cgi-bin/verstats.cgi";
                Thread thread = new Thread(() =>
                {
                    process.Start();
                })
                                      {
                                          IsBackground = true
                                      };
                thread.Start();
            }
        }

        private void request_OnComplete(object sender, EventArgs e)
        {
            HTTPGet request = (HTTPGet)sender;
            // The file name depends only on the Comment, so repeating the same device and address
            // overwrites the same temp file.
            string path = Path.GetTempPath() + "AIM-Controller-Temp-" + request.Comment + ".html";
            // The page is opened from disk, where the relative "../img/favicon.ico" path would
            // point into the temp folder, so that reference is removed.
            string page = request.Result.Replace("../img/favicon.ico", String.Empty);

            try
            {
                File.WriteAllText(path, page);
            }
            catch (Exception)
            {
                // Execution continues after the message; the File.Exists check below decides
                // whether anything is opened.
                MessageBoxEx.Show("Exception when saving temp http output files, temp folder: " + Path.GetTempPath(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (File.Exists(path))
            {
                // the chosen web browser opens the page (Mono opens no document by itself)
                if (File.Exists(RegistrySettings.WebBrowserPathNormal))
                    Process.Start(RegistrySettings.WebBrowserPathNormal, "\"" + path + "\"");
                else
                    Process.Start(path);
            }
        }

        private void request_OnError(object sender, EventArgs e)
        {
            HTTPGet request = (HTTPGet)sender;
            MessageBoxEx.Show("Error opening the content page: \r\n\r\n" + request.URL, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        #endregion
    }
}
