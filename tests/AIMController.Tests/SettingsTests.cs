using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Classes;
using AIM_Controller.Forms;
using Microsoft.Win32;
using Xunit;

namespace AIMController.Tests
{
    /// <summary>The settings dialog, and the settings applied at start.</summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>Opens the dialog from the main window's File menu and acts on it before it closes.</summary>
        private static void Settings(frmMain main, Action<frmSettings> act)
        {
            Ui.OnForm<frmSettings>(form =>
            {
                act(form);
                Ui.Get<Button>(form, "btnOK").PerformClick();
            });
            Ui.MainMenu(main, "&File", "&Settings...");
        }

        public void Dispose()
        {
            RegistrySettings.ShowTabPages = string.Empty;
            RegistrySettings.ShowTabItemCount = false;
            RegistrySettings.MinimiseToSystemTray = false;
            RegistrySettings.RememberWindowStates = false;
            RegistrySettings.LogSizeLimit = 5000;
            RegistrySettings.HTTPPort = 80;
            RegistrySettings.HTTPRetries = 3;
            RegistrySettings.UseProxy = false;
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Clients\StartMenuInternet\testbrowser", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Clients\StartMenuInternet\bare", false);
        }

        [Fact]
        public void EachSettingIsKeptAndAppliedAtTheNextStart()
        {
            using (frmMain main = new frmMain(false))
            {
                Settings(main, form =>
                {
                    Ui.Get<CheckBox>(form, "ChkShowTabItemCount").Checked = true;
                    Ui.Get<CheckBox>(form, "ChkSysTray").Checked = true;
                    Ui.Get<CheckBox>(form, "ChkRememberWindowStates").Checked = true;
                    Ui.Get<NumericUpDown>(form, "OptMaxLogMessages").Value = 10;
                    Ui.Get<NumericUpDown>(form, "NumPort").Value = 8080;
                    Ui.Get<NumericUpDown>(form, "NumRetries").Value = 5;
                    Ui.Get<Panel>(form, "panelTabs").Controls.OfType<CheckBox>().Single(c => c.Text == "Presets").Checked = false;
                });
                Assert.False(main.TabControl.TabPageVisible(main.TabControl.AllTabPages[3]));
            }
            using (frmMain main = new frmMain(false))
            {
                Assert.Equal(new[] { "Receivers", "Transmitters", "Channels", "USB Extenders", "Schedule", "Log" },
                    main.TabControl.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                Assert.True(main.Tray.Enabled);
                Assert.Equal(8080, main.Api.HTTPPort);
                Assert.Equal(5, main.Api.HTTPRetries);
                Assert.True(main.Connect(Ui.Server, Ui.User, Ui.Password, false));
                Assert.Equal("Receivers (4)", main.TabControl.TabPages[0].Text);
                for (int i = 0; i < 15; i++)
                    main.Api.IdenifyDevice("1");
                Assert.Equal(10, main.Log._lvlistview.Items.Count);
            }
        }

        [Fact]
        public void WithoutATabControlTheDialogStillKeepsItsSettings()
        {
            using (frmMain main = new frmMain(false))
            using (frmSettings settings = new frmSettings(false) { API = main.Api, LogListView = main.Log })
            {
                Ui.OnForm<frmSettings>(form =>
                {
                    Ui.Get<CheckBox>(form, "ChkSysTray").Checked = true;
                    Ui.Get<Button>(form, "btnOK").PerformClick();
                });
                settings.ShowDialog();
            }
            Assert.Null(Ui.Failure);
            Assert.True(RegistrySettings.MinimiseToSystemTray);
        }

        [Fact]
        public void TheWindowComesBackWhereItWasLeft()
        {
            RegistrySettings.RememberWindowStates = true;
            Rectangle bounds = new Rectangle(40, 50, 900, 500);
            using (frmMain main = new frmMain(false))
            {
                main.Show();
                main.Bounds = bounds;
                main.Close();
            }
            using (frmMain main = new frmMain(false))
            {
                main.Show();
                Assert.Equal(bounds.Size, main.Size);
                Assert.Equal(FormWindowState.Normal, main.WindowState);
                main.Close();
            }
        }

        [Fact]
        public void InSupportModeTheProxyAndBrowserAreKeptAndAnInvalidProxyIsRefused()
        {
            // a browser as its installer registers it, its command with arguments; and one with neither name nor command
            string path = new Uri(typeof(SettingsTests).Assembly.CodeBase).LocalPath;
            using (RegistryKey browser = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Clients\StartMenuInternet\testbrowser"))
            {
                browser.SetValue(null, "Test Browser");
                browser.CreateSubKey(@"shell\open\command").SetValue(null, "\"" + path + "\" -osint -url \"%1\"");
            }
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Clients\StartMenuInternet\bare").Close();
            using (frmMain main = new frmMain(true))
            {
                bool shown = false;
                Settings(main, form =>
                {
                    shown = Ui.Get<GroupBox>(form, "groupBoxSocks5").Visible && Ui.Get<GroupBox>(form, "groupBoxOpen").Visible;
                    Ui.Get<CheckBox>(form, "ChkUseProxy").Checked = true;
                    Ui.Get<Control>(form, "CboIPAddress").Text = "127.0.0.5";
                    Ui.Get<NumericUpDown>(form, "NumProxyPort").Value = 1081;
                    ComboBox browsers = Ui.Get<ComboBox>(form, "CbMainWeb");
                    browsers.SelectedItem = "Test Browser";
                });
                Assert.Null(Ui.Failure);
                Assert.True(shown);
                Assert.Equal("127.0.0.5", RegistrySettings.ProxyIPAddress);
                Assert.Equal(1081, RegistrySettings.ProxyPort);
                Assert.True(RegistrySettings.UseProxy);
                Assert.Equal(path, RegistrySettings.WebBrowserPathNormal);

                Settings(main, form => Ui.Get<Control>(form, "CboIPAddress").Text = "10.0.1");
                Assert.Equal("127.0.0.5", RegistrySettings.ProxyIPAddress);
            }
            using (frmMain main = new frmMain(true))
            {
                Assert.True(main.Api.UseSocks5Proxy);
                Assert.Equal("127.0.0.5", main.Api.Socks5ProxyIPAddress);
            }
        }
    }
}
