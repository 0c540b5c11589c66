using System.Linq;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Classes;
using AIM_Controller.Controls;
using Xunit;

namespace AIMController.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowHasAPageWithAListForEachList()
        {
            using (frmMain main = new frmMain(false))
            {
                Assert.Equal(new[] { "Receivers", "Transmitters", "Channels", "Presets", "USB Extenders", "Schedule", "Log" },
                    main.TabControl.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                Assert.All(main.TabControl.TabPages.Cast<TabPage>(), p => Assert.IsType<ListViewExtended>(p.Controls[0]));
                Assert.Equal("AIM Controller", main.Text);
            }
        }

        [Fact]
        public void ConnectingLoadsTheServersReceivers()
        {
            using (frmMain main = Ui.Connected())
            {
                ListView receivers = main.Receivers._lvlistview;
                Assert.Equal(4, receivers.Items.Count);
                Assert.Equal("Studio-RX1", Ui.Cell(Ui.Select(receivers, "ID", "1"), "Host Name"));
                Assert.Equal("10", main.Api.APIVersion);
            }
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            using (frmMain main = new frmMain(false))
            {
                Assert.False(main.Connect(Ui.Server, Ui.User, "wrong", false));
                Assert.False(main.Api.IsConnected);
                Assert.Equal("Invalid username or password", main.Api.Error.Message);
                Assert.Equal("Not connected - Invalid username or password", Ui.Get<ToolStripStatusLabel>(main, "statusLabel").Text);

                // an earlier call's error is not why the user is disconnected
                Assert.True(main.Connect(Ui.Server, Ui.User, Ui.Password, false));
                Assert.False(main.Api.DisconnectChannel("99"));
                main.Api.Disconnect();
                Assert.Equal("Not connected", Ui.Get<ToolStripStatusLabel>(main, "statusLabel").Text);
                Assert.Empty(main.Receivers._lvlistview.Items);
            }
        }
    
        [Fact]
        public void WithAutoConnectAndASavedPasswordTheProgramConnectsAtStart()
        {
            using (frmMain main = Ui.Connected())
                main.Connect(Ui.Server, Ui.User, Ui.Password, true);
            Assert.NotEqual(Ui.Password, RegistrySettings.Password);
            // no key in the program opens the saved password
            string opened = null;
            Record.Exception(() => opened = StringCipher.Decrypt(RegistrySettings.Password, "AIM Controller saved password"));
            Assert.NotEqual(Ui.Password, opened);
            RegistrySettings.AutoConnect = true;
            try
            {
                using (frmMain main = new frmMain(false))
                {
                    main.Show();
                    Assert.True(main.Api.IsConnected);
                    Assert.Equal(4, main.Receivers._lvlistview.Items.Count);
                    // Mono raises Load again when the window comes back from the tray: no second start-up
                    main.Api.Disconnect();
                    Ui.Call(main, "OnLoad", System.EventArgs.Empty);
                    Assert.False(main.Api.IsConnected);
                }
            }
            finally
            {
                RegistrySettings.AutoConnect = false;
                RegistrySettings.Password = string.Empty;
            }
        }
    }
}
