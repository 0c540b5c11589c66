/*
 * Shows the application's settings dialog: on Load it copies registry-backed settings, the API
 * object's connection values and the log list's limit into the controls, and on FormClosing it
 * writes them back to the registry and to the live objects. The API and LogListView setters must
 * be called before the form loads, because Load reads both without a null check; the tab control
 * and list views are optional. Tab visibility and item-count changes take effect at once, while
 * all other values apply only when the form closes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using AIMAPI;
using AIM_Controller.Classes;
using AIM_Controller.Controls;
using AIM_Controller.Classes.MangeListViews;
using System.Text.RegularExpressions;

namespace AIM_Controller.Forms
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Entry placed first in each browser combo box; when it is the selection, the saved
        /// browser path is an empty string.
        /// </summary>
        private const string NO_BROWSER_INITIALIZED = "[None]";

        private bool supportMode=false;
        private TabControlEx MainTabControl;
        private LogListView LogList;
        private bool online=false;
        private AIMAPI.API api;
        private List<ManageListView> listViews = new List<ManageListView>();

        /// <summary>
        /// When online is true, Load disables the connection and proxy groups. The update-interval
        /// maximum is raised from 10000 to 50000 here, so a stored interval must lie in 5000–50000
        /// or assigning Value in Load throws.
        /// </summary>
        public frmSettings(bool online):base()
        {
            InitializeComponent();
            AIM_Controller.Global.ShowNumbersUnderMono(this);

            this.online = online;
            this.OptAutoUpdateTime.Maximum = 50000;
            this.OptAutoUpdateTime.Minimum = 5000;
        }

        public AIMAPI.API API
        {
            set
            {
                api = value;
            }
        }

        public LogListView LogListView
        {
            set
            {
                LogList = value;
            }
        }

        public TabControlEx TabControl
        {
            set
            {
                MainTabControl = value;
            }
        }

        public bool SupportMode
        {
            set
            {
                supportMode = value;
            }
        }

        /// <summary>
        /// Each list view in this collection gets its ShowCount updated as soon as the item-count
        /// box changes.
        /// </summary>
        public List<ManageListView> ListViews
        {
            get
            {
                return listViews;
            }
            set
            {
                listViews = value;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs when the form loads. NumPort is assigned after ChkSSL because checking ChkSSL fires
        /// ChkSSL_CheckedChanged, which resets the port to 80 or 443; the later assignment restores
        /// the stored port.
        /// </summary>
        void DataGridViewPassive_WindowOptions_Load(object sender, EventArgs e)
        {
            ChkUpdates.Checked = Classes.RegistrySettings.CheckForUpdates;
            ChkAutoConnect.Checked = Classes.RegistrySettings.AutoConnect;
            ChLastSch.Checked = Classes.RegistrySettings.AutoLastSchedule;
            ChkSSL.Checked = Classes.RegistrySettings.UseSSL;
            ChkShowTabItemCount.Checked = Classes.RegistrySettings.ShowTabItemCount;
            ChkSysTray.Checked = Classes.RegistrySettings.MinimiseToSystemTray;
            ChkRememberWindowStates.Checked=Classes.RegistrySettings.RememberWindowStates;

            OptAutoUpdateTime.Value = (int)api.AutoUpdateInterval;
            OptMaxLogMessages.Value = LogList.LogSizeLimit;
            NumPort.Value = api.HTTPPort;
            NumRetries.Value = api.HTTPRetries;
            NumTimeout.Value = api.HTTPTimeout;

            // Builds one checkbox per tab page. The regex strips a count suffix, so "Logs (12)"
            // becomes "Logs". Checked is set before CheckedChanged is subscribed, so filling the
            // panel does not hide or show any page.
            if (MainTabControl != null)
            {
                foreach (TabPage page in MainTabControl.AllTabPages)
                {
                    CheckBox C = new CheckBox();
                    C.Text = Regex.Replace(page.Text, @"\([\d]+\)", string.Empty).Trim();
                    C.Tag = page;
                    C.Checked = MainTabControl.TabPageVisible(page);
                    C.CheckedChanged+=Toggle_Show_Tabs;
                    panelTabs.Controls.Add(C);
                }
            }

            // The last-schedule option is shown only when Tools.CkReg() returns true.
            ChLastSch.Visible=(Tools.CkReg());

            // Starting unchecked means that outside support mode the proxy fields end up disabled
            // by the lines after the branch.
            ChkUseProxy.Checked=false;

            if (supportMode)
            {
                ChkUseProxy.Checked = Classes.RegistrySettings.UseProxy;
                CboIPAddress.Text = Classes.RegistrySettings.ProxyIPAddress;
                NumProxyPort.Value = Classes.RegistrySettings.ProxyPort;

                LoadWebBrowsers(CbMainWeb, Classes.RegistrySettings.WebBrowserPathNormal);
                LoadWebBrowsers(CbProxyed, Classes.RegistrySettings.WebBrowserPathProxy);
            }
            else
            {
                // Outside support mode the proxy and browser groups are hidden and the layout
                // closes up. With the designer values, offset is 284 - 275 = 9, the settings group
                // moves from 396 to 284, and the button and form shrink by 50 + 50 + 9 = 109, so
                // the button moves from 522 to 413.
                int offset = groupBoxSocks5.Top - groupBoxMain.Bottom;
                groupBoxSocks5.Visible = false;
                groupBoxOpen.Visible = false;
                groupBoxSettings.Top = groupBoxSocks5.Top;
                btnOK.Top = btnOK.Top - groupBoxSocks5.Height - groupBoxOpen.Height - offset;
                this.Height = this.Height - groupBoxSocks5.Height - groupBoxOpen.Height - offset;
            }

            CboIPAddress.Enabled = ChkUseProxy.Checked;
            NumProxyPort.Enabled = ChkUseProxy.Checked;

            // Disabling these groups also stops FormClosing from pushing their values to the API,
            // because it checks the groups' Enabled state.
            if (online)
            {
                groupBoxMain.Enabled = false;
                groupBoxMain.Text += " (Can only be set when offline)";

                groupBoxSocks5.Enabled = false;
                groupBoxSocks5.Text += " (Can only be set when offline)";
            }
        }

        /// <summary>
        /// Shows or hides the tab page stored in the checkbox's Tag straight away; closing the form
        /// does not undo this.
        /// </summary>
        private void Toggle_Show_Tabs(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(CheckBox))
            {
                CheckBox Caller = (CheckBox)sender;
                if (!Caller.Checked)
                {
                    MainTabControl.HideTabPage((TabPage)Caller.Tag);
                }
                else
                {
                    MainTabControl.ShowTabPage((TabPage)Caller.Tag);
                }
            }
        }

        /// <summary>
        /// Saves settings when the form closes, whether from the OK button or any other way.
        /// General options are always saved. Connection options are saved only while the API is
        /// disconnected. The proxy IP is written only if the text is a valid IPv4 address, so
        /// invalid text keeps the previous value.
        /// </summary>
        private void frmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            Classes.RegistrySettings.CheckForUpdates = ChkUpdates.Checked;
            Classes.RegistrySettings.AutoConnect = ChkAutoConnect.Checked;
            Classes.RegistrySettings.AutoLastSchedule = ChLastSch.Checked;

            Classes.RegistrySettings.Interval = (int)OptAutoUpdateTime.Value;
            Classes.RegistrySettings.LogSizeLimit = (int)OptMaxLogMessages.Value;
            if (MainTabControl != null)
                Classes.RegistrySettings.ShowTabPages = MainTabControl.GetVisiblePageIndexes();
            Classes.RegistrySettings.ShowTabItemCount=ChkShowTabItemCount.Checked;
            Classes.RegistrySettings.MinimiseToSystemTray = ChkSysTray.Checked;
            Classes.RegistrySettings.RememberWindowStates = ChkRememberWindowStates.Checked;

            if (!api.IsConnected)
            {
                Classes.RegistrySettings.HTTPPort = (int)NumPort.Value;
                Classes.RegistrySettings.UseSSL = ChkSSL.Checked;
                Classes.RegistrySettings.HTTPRetries = (int)NumRetries.Value;
                Classes.RegistrySettings.HTTPTimeOut = (int)NumTimeout.Value;

                if (supportMode)
                {
                    if(Tools.IsValidIP4(CboIPAddress.Text))
                    {
                        Classes.RegistrySettings.ProxyIPAddress = CboIPAddress.Text;
                    }

                    Classes.RegistrySettings.UseProxy = ChkUseProxy.Checked;
                    Classes.RegistrySettings.ProxyPort = (int)NumProxyPort.Value;
                }
            }

            // Browser paths are saved in support mode even while connected.
            if (supportMode)
            {
                Classes.RegistrySettings.WebBrowserPathNormal = LoadWebBrowsers(CbMainWeb);
                Classes.RegistrySettings.WebBrowserPathProxy = LoadWebBrowsers(CbProxyed);         
            }

            // Updates the live API. The connection group is disabled only when the form was built
            // online, so that flag decides whether these values are pushed. The proxy group must
            // also be visible, which is true only in support mode.
            if (api != null)
            {
                api.AutoUpdateInterval = (double)OptAutoUpdateTime.Value;
                if (groupBoxMain.Enabled)
                {
                    api.HTTPPort = (int)NumPort.Value;
                    api.UseSSL = ChkSSL.Checked;
                    api.HTTPRetries = (int)NumRetries.Value;
                    api.HTTPTimeout = (int)NumTimeout.Value;
                }

                if (groupBoxSocks5.Enabled && groupBoxSocks5.Visible)
                {
                    api.UseSocks5Proxy = ChkUseProxy.Checked;
                    if (Tools.IsValidIP4(CboIPAddress.Text))
                    {
                        api.Socks5ProxyIPAddress = CboIPAddress.Text;
                    }
                    api.Socks5ProxyPort = (int)NumProxyPort.Value;
                }
            }

            // Applies the new limit to the running log list as well as to the stored setting.
            LogList.LogSizeLimit = (int)OptMaxLogMessages.Value;
        }

        /// <summary>
        /// Switching SSL replaces any custom port with the default for that scheme: 443 when
        /// checked, 80 otherwise.
        /// </summary>
        private void ChkSSL_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkSSL.Checked)
            {
                NumPort.Value = 443;
            }
            else
            {
                NumPort.Value = 80;
            }
        }

        /// <summary>
        /// Wired to CheckStateChanged; enables the proxy address and port fields only while the
        /// proxy is in use.
        /// </summary>
        private void ChkUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            CboIPAddress.Enabled = ChkUseProxy.Checked;
            NumProxyPort.Enabled = ChkUseProxy.Checked;
        }

        /// <summary>
        /// Appends the sentinel and every detected browser name, then selects the browser whose
        /// path equals the saved path, but only if that file still exists; otherwise the sentinel
        /// stays selected. Items are appended, not replaced, so each combo box must be filled only
        /// once.
        /// </summary>
        private void LoadWebBrowsers(ComboBox C, string LoadAndHightlightThisPath)
        {
            List<Classes.WebBrowsers.Browser> Browsers = Classes.WebBrowsers.GetBrowsers();
            C.Items.Add(NO_BROWSER_INITIALIZED);
            C.Text = NO_BROWSER_INITIALIZED;
            foreach (Classes.WebBrowsers.Browser B in Browsers)
            {
                C.Items.Add(B.Name);
                if (LoadAndHightlightThisPath == B.Path)
                {
                    if (File.Exists(LoadAndHightlightThisPath))
                    {
                        C.Text = B.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the selected name back to a path through FindByName and returns an empty string for
        /// the sentinel or an unknown name. It depends on the Load overload having already selected
        /// an item.
        /// </summary>
        private string LoadWebBrowsers(ComboBox C)
        {
            if (C.SelectedItem.ToString()!=NO_BROWSER_INITIALIZED)
            {
                Classes.WebBrowsers.Browser B= Classes.WebBrowsers.FindByName(C.SelectedItem.ToString());
                if (B != null)
                {
                    return B.Path;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Also fires during Load when the stored value differs from unchecked, so the list views
        /// receive the stored setting as the form opens.
        /// </summary>
        private void ChkShowTabItemCount_CheckedChanged(object sender, EventArgs e)
        {
            if (listViews != null)
            {
                foreach (ManageListView listView in listViews)
                {
                    listView.ShowCount = ChkShowTabItemCount.Checked;
                }
            }
        }
    }
}
