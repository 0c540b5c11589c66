using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using AIMAPI;
using AIMAPI.Classes.Data;
using AIM_Controller.Classes;
using AIM_Controller.Classes.MangeListViews;
using AIM_Controller.Classes.Scheduler;
using AIM_Controller.Controls;
using AIM_Controller.Forms;
using RALLAREN.Classes;

namespace AIMController.Forms
{
    /// <summary>
    /// The main window: one tab a list of the AIM server's objects, the schedule and the log.
    /// </summary>
    public class frmMain : Form
    {
        // reads a password saved with StringCipher before it was kept with the user's own key
        private const string PasswordKey = "AIM Controller saved password";

        public readonly API Api = new API();
        public readonly TabControlEx TabControl = new TabControlEx();
        public readonly TimeScheduler.Scheduler Scheduler = new TimeScheduler.Scheduler();
        public readonly TaskQueue TaskQueue = new TaskQueue();
        public DevicesListView Receivers;
        public DevicesListView Transmitters;
        public ChannelsListView Channels;
        public PresetsListView Presets;
        public CUSBListView USBExtenders;
        public SchedulerListView Schedules;
        public LogListView Log;
        public MinimiseWindow2Tray Tray;

        private readonly bool supportMode;
        private readonly MenuStrip menu = new MenuStrip();
        private readonly StatusStrip status = new StatusStrip();
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        private ToolStripMenuItem connectItem;
        private ToolStripMenuItem disconnectItem;
        private bool taskQueueRunning;
        private bool startedUp;

        public frmMain(bool supportMode)
        {
            this.supportMode = supportMode;
            Text = ApplicationSettings.Instance.ApplicationTitle;
            Icon = ApplicationSettings.Instance.DefaultIcon;
            Name = "frmMain";
            Size = new Size(1000, 600);
            StartPosition = FormStartPosition.CenterScreen;

            TabControl.Dock = DockStyle.Fill;
            ListViewExtended lv;
            Receivers = new DevicesListView(AddPage("Receivers", out lv), lv, Api, DeviceType.Receiver, supportMode);
            Transmitters = new DevicesListView(AddPage("Transmitters", out lv), lv, Api, DeviceType.Transmitter, supportMode);
            Channels = new ChannelsListView(AddPage("Channels", out lv), lv, Api);
            Presets = new PresetsListView(AddPage("Presets", out lv), lv, Api);
            USBExtenders = new CUSBListView(AddPage(ApplicationSettings.Instance.USBExtenderLongName, out lv), lv, Api);
            Schedules = new SchedulerListView(AddPage("Schedule", out lv), lv, Api, Scheduler, TaskQueue);
            Log = new LogListView(AddPage("Log", out lv), lv, Api);

            Join(Api.Receivers, Receivers);
            Join(Api.Transmitters, Transmitters);
            Join(Api.Channels, Channels);
            Join(Api.Presets, Presets);
            Join(Api.CUSB, USBExtenders);
            Api.OnLog += (s, e) => OnUI(() => Log.onAdd(Api, e));
            Api.OnConnected += (s, e) => OnUI(Connected);
            Api.OnDisconnected += (s, e) => OnUI(() => ShowStatus());
            Api.OnError += (s, e) => OnUI(() => ShowStatus(true));
            Scheduler.OnAdd += (s, e) => OnUI(() => Schedules.onAdd(s, e));
            Scheduler.OnUpdate += (s, e) => OnUI(() => Schedules.onUpdate(s, e));
            Scheduler.OnTrigger += (s, e) => OnUI(() => Schedules.onTrigger(s, e));

            CreateMenu();
            status.Items.Add(statusLabel);
            Controls.Add(TabControl);
            Controls.Add(menu);
            Controls.Add(status);
            MainMenuStrip = menu;

            ApplySettings();
            ShowStatus();
            Load += (s, e) => StartUp();
            // Mono leaves the header of a list filled while its page was hidden undrawn until it is laid out again
            TabControl.SelectedIndexChanged += (s, e) =>
            {
                ListView list = (ListView)TabControl.SelectedTab.Controls[0];
                list.BeginUpdate();
                list.EndUpdate();
            };
            FormClosing += (s, e) =>
            {
                TaskQueue.Stop();
                if (Api.IsConnected)
                    Api.Disconnect();
            };
        }

        /// <summary>Adds a page with a list to the tab control.</summary>
        private TabPage AddPage(string title, out ListViewExtended list)
        {
            TabPage page = new TabPage(title) { Name = title };
            list = new ListViewExtended() { Dock = DockStyle.Fill, View = View.Details, Name = "lv" + title.Replace(" ", "") };
            page.Controls.Add(list);
            TabControl.TabPages.Add(page);
            return page;
        }

        public List<ManageListView> ListViews
        {
            get { return new List<ManageListView> { Receivers, Transmitters, Channels, Presets, USBExtenders, Schedules, Log }; }
        }

        /// <summary>Hands the collection's changes to the list, on the UI thread.</summary>
        private void Join<T>(ObservableCollection<T> collection, ManageListView list)
        {
            collection.CollectionChanged += (s, e) => OnUI(() =>
            {
                if (e.Action == NotifyCollectionChangedAction.Reset)
                    list.Clear();
                if (e.OldItems != null && e.Action == NotifyCollectionChangedAction.Remove)
                    foreach (object item in e.OldItems)
                        list.onRemove(item, EventArgs.Empty);
                if (e.NewItems != null)
                    foreach (object item in e.NewItems)
                    {
                        if (e.Action == NotifyCollectionChangedAction.Add)
                            list.onAdd(item, EventArgs.Empty);
                        else
                            list.onUpdate(item, EventArgs.Empty);
                    }
            });
        }

        private void OnUI(Action action)
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        private void CreateMenu()
        {
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            connectItem = new ToolStripMenuItem("&Connect...", null, (s, e) => ShowConnect());
            disconnectItem = new ToolStripMenuItem("&Disconnect", null, (s, e) => Api.Disconnect());
            file.DropDownItems.Add(connectItem);
            file.DropDownItems.Add(disconnectItem);
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(new ToolStripMenuItem("&Settings...", null, (s, e) => ShowSettings()));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, (s, e) => Close()));

            ToolStripMenuItem schedule = new ToolStripMenuItem("&Schedule");
            Schedules.tsmSave = new ToolStripMenuItem("&Save Schedule...", null, Schedules.onSaveSchedule) { Enabled = false };
            Schedules.tsmLoad = new ToolStripMenuItem("&Load Schedule...", null, Schedules.onLoadSchedule);
            schedule.DropDownItems.Add(Schedules.tsmSave);
            schedule.DropDownItems.Add(Schedules.tsmLoad);

            ToolStripMenuItem tools = new ToolStripMenuItem("&Tools");
            tools.DropDownItems.Add(new ToolStripMenuItem("&Button Panel...", null, (s, e) => new frmButtonPanel() { API = Api }.Show(this)));
            tools.DropDownItems.Add(new ToolStripMenuItem("&Active Connections...", null, (s, e) => ShowDialog(new frmActiveConnections() { API = Api, SupportMode = supportMode })));
            tools.DropDownItems.Add(new ToolStripMenuItem("&Models...", null, (s, e) => ShowDialog(new frmModels() { API = Api })));
            tools.DropDownItems.Add(new ToolStripMenuItem("&Export CSV...", null, (s, e) => ShowDialog(new frmExportCSV() { API = Api })));

            ToolStripMenuItem help = new ToolStripMenuItem("&Help");
            help.DropDownItems.Add(new ToolStripMenuItem("&Licence...", null, (s, e) => ShowDialog(new frmLicenseCode())));
            help.DropDownItems.Add(new ToolStripMenuItem("Check for &Updates...", null, (s, e) => CheckForUpdates(true)));

            menu.Items.AddRange(new ToolStripItem[] { file, schedule, tools, help });
        }

        private void ShowDialog(Form form)
        {
            using (form)
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }
        }

        /// <summary>Applies the settings the settings dialog keeps.</summary>
        private void ApplySettings()
        {
            TabControl.SetVisiblePages(RegistrySettings.ShowTabPages);
            foreach (ManageListView list in ListViews)
                list.ShowCount = RegistrySettings.ShowTabItemCount;
            Log.LogSizeLimit = RegistrySettings.LogSizeLimit;
            Tray = new MinimiseWindow2Tray(this) { Enabled = RegistrySettings.MinimiseToSystemTray };
            WindowStates.Instance(this);
            Api.AutoUpdateInterval = RegistrySettings.Interval;
            Api.HTTPPort = RegistrySettings.HTTPPort;
            Api.UseSSL = RegistrySettings.UseSSL;
            Api.HTTPRetries = RegistrySettings.HTTPRetries;
            Api.HTTPTimeout = RegistrySettings.HTTPTimeOut;
            if (supportMode)
            {
                Api.UseSocks5Proxy = RegistrySettings.UseProxy;
                Api.Socks5ProxyIPAddress = RegistrySettings.ProxyIPAddress;
                Api.Socks5ProxyPort = RegistrySettings.ProxyPort;
            }
        }

        private void StartUp()
        {
            // Mono raises Load again when the window comes back from the tray: start up once
            if (startedUp)
                return;
            startedUp = true;
            if (RegistrySettings.AutoLastSchedule && Tools.CkReg())
                Schedules.LoadSchedule(RegistrySettings.ScheduleFile);
            if (RegistrySettings.AutoConnect && RegistrySettings.ServerAddress != String.Empty && RegistrySettings.Password != String.Empty)
                Connect(RegistrySettings.ServerAddress, RegistrySettings.Username, SavedPassword(), true);
            if (RegistrySettings.CheckForUpdates)
                CheckForUpdates(false);
        }

        private void ShowConnect()
        {
            using (frmConnect dlg = new frmConnect() { StartPosition = FormStartPosition.CenterParent })
            {
                dlg.Address = RegistrySettings.ServerAddress;
                dlg.Username = RegistrySettings.Username;
                while (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (Connect(dlg.Address, dlg.Username, dlg.Password, dlg.SavePassword))
                        return;
                    MessageBoxEx.Show(this, "Could not connect to " + dlg.Address + "." + Environment.NewLine + Environment.NewLine + "Code: " + Api.Error.Code + Environment.NewLine + "Error: " + Api.Error.Message, "Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>Connects to the server and keeps its address and user for the next time.</summary>
        public bool Connect(string address, string username, string password, bool savePassword)
        {
            if (Api.IsConnected)
                Api.Disconnect();
            if (!Api.Connect(address, username, password))
                return false;
            RegistrySettings.ServerAddress = address;
            RegistrySettings.Username = username;
            RegistrySettings.Password = savePassword ? Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser)) : String.Empty;
            return true;
        }

        /// <summary>The saved password, kept with the user's own key (DPAPI), so that no key in the program opens it.</summary>
        private static string SavedPassword()
        {
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(RegistrySettings.Password), null, DataProtectionScope.CurrentUser));
            }
            catch (CryptographicException)
            {
                return StringCipher.Decrypt(RegistrySettings.Password, PasswordKey);
            }
        }

        private void Connected()
        {
            if (!taskQueueRunning)
            {
                TaskQueue.Run(Api);
                taskQueueRunning = true;
            }
            ShowStatus();
        }

        /// <summary>Shows the connection; the API's error only when the connection failed or was lost.</summary>
        private void ShowStatus(bool failed = false)
        {
            statusLabel.Text = Api.IsConnected
                ? "Connected to " + Api.Server + " - API version " + Api.APIVersion
                : "Not connected" + (failed && Api.Error.Message != String.Empty ? " - " + Api.Error.Message : String.Empty);
            connectItem.Enabled = !Api.IsConnected;
            disconnectItem.Enabled = Api.IsConnected;
        }

        private void ShowSettings()
        {
            ShowDialog(new frmSettings(Api.IsConnected) { API = Api, LogListView = Log, TabControl = TabControl, SupportMode = supportMode, ListViews = ListViews });
            Tray.Enabled = RegistrySettings.MinimiseToSystemTray;
        }

        /// <summary>Fetches the update list; a newer build opens frmUpdateAvailable.</summary>
        public CheckForUpgrade CheckForUpdates(bool asked)
        {
            CheckForUpgrade check = new CheckForUpgrade(RegistrySettings.UpdateXMLUrl);
            check.OnComplete += (s, e) =>
            {
                if (check.Updates.Count > 0)
                    ShowDialog(new frmUpdateAvailable() { Updates = check.Updates });
                else if (asked)
                    MessageBoxEx.Show(this, "You have the latest version (" + Application.ProductVersion + ").", "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            check.OnError += (s, e) =>
            {
                if (asked)
                    MessageBoxEx.Show(this, "Could not check for updates." + Environment.NewLine + check.Error, "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            return check;
        }
    }
}
