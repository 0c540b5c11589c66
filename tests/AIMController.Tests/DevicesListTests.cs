using System;
using System.Linq;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Classes.MangeListViews;
using AIM_Controller.Forms;
using Xunit;

namespace AIMController.Tests
{
    /// <summary>The Receivers and Transmitters tabs.</summary>
    public class DevicesListTests
    {
        [Fact]
        public void ClickingAColumnSortsByItAndClickingAgainReverses()
        {
            using (frmMain main = Ui.Connected())
            {
                ListView list = main.Receivers._lvlistview;
                Assert.Equal(new[] { "Office-RX3", "Store-RX4", "Studio-RX1", "Studio-RX2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                main.Receivers.Listview_ColumnClick(list, new ColumnClickEventArgs(0));
                Assert.Equal("Studio-RX2", list.Items[0].Text);
                Assert.EndsWith("\u25BC", list.Columns[0].Text);
                main.Receivers.Listview_ColumnClick(list, new ColumnClickEventArgs(2 - 1));
                Assert.Equal(new[] { "1", "2", "3", "4" }, list.Items.Cast<ListViewItem>().Select(i => Ui.Cell(i, "ID")));
                main.Receivers.Listview_ColumnClick(list, new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "4", "3", "2", "1" }, list.Items.Cast<ListViewItem>().Select(i => Ui.Cell(i, "ID")));
                Assert.Equal("ID \u25BC", list.Columns[1].Text);
            }
        }

        private static string Row(ListView details, string name)
        {
            return details.Items.Cast<ListViewItem>().Single(i => i.Text == name).SubItems[1].Text;
        }

        [Fact]
        public void DeviceInformationShowsTheDeviceMovesThroughTheListAndShowsItsXml()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.Select(main.Receivers._lvlistview, "ID", "3");
                string[] seen = null;
                Ui.OnForm<frmDeviceInfo>(form =>
                {
                    ListView details = Ui.Get<ListView>(form, "lvDetails");
                    string first = details.Items[0].SubItems[1].Text + " in " + Row(details, "Presets") + " preset";
                    Ui.Get<Button>(form, "btnFwd").PerformClick();
                    string next = details.Items[0].SubItems[1].Text;
                    Ui.Get<Button>(form, "btnEnd").PerformClick();
                    string last = details.Items[0].SubItems[1].Text;
                    bool lastDisablesForward = !Ui.Get<Button>(form, "btnFwd").Enabled;
                    seen = new[] { first, next, last, lastDisablesForward.ToString(), Ui.Get<RichTextBox>(form, "rtbXML").Text };
                    form.Close();
                });
                Ui.Menu(main.Receivers, "&Device Information...");
                Assert.Equal(new[] { "3 in 1 preset", "4", "2", "True" }, seen.Take(4));
                Assert.Contains("<Name>Studio-RX2</Name>", seen[4]);
                Assert.Contains("<SerialNumber>A1B2C302</SerialNumber>", seen[4]);

                // a transmitter's channels and the presets that use them, worked out by the server
                Ui.Select(main.Transmitters._lvlistview, "ID", "11");
                Ui.OnForm<frmDeviceInfo>(form =>
                {
                    ListView details = Ui.Get<ListView>(form, "lvDetails");
                    seen = new[] { Row(details, "Channels"), Row(details, "Presets") };
                    form.Close();
                });
                Ui.Menu(main.Transmitters, "&Device Information...");
                Assert.Equal(new[] { "2", "1" }, seen);
            }
        }

        [Fact]
        public void UpdateChangesDescriptionAndLocationInTheRow()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.Select(main.Transmitters._lvlistview, "ID", "12");
                Ui.OnForm<frmUpdateDevice>(form =>
                {
                    Ui.Get<TextBox>(form, "txtDescription").Text = "Playout server";
                    Ui.Get<TextBox>(form, "txtLocationAddress").Text = "Rack 4";
                    Ui.Get<Button>(form, "btnOK").PerformClick();
                });
                Ui.Menu(main.Transmitters, "&Update...");
                ListViewItem row = Ui.Select(main.Transmitters._lvlistview, "ID", "12");
                Assert.Equal("Playout server", Ui.Cell(row, "Description"));
                Assert.Equal("Rack 4", Ui.Cell(row, "Location"));
            }
        }

        [Fact]
        public void LinkConnectsTheChosenChannelAndUnlinkingClearsIt()
        {
            using (frmMain main = Ui.Connected())
            {
                ListView list = main.Receivers._lvlistview;
                Ui.Select(list, "ID", "2");
                // Media forbids the Shared mode that the dialog starts with
                main.Api.Channels.Single(c => c.Name == "Media").SharedButton = AIMAPI.Classes.Data.ViewType.Disabled;
                bool sharedChecked = true;
                Ui.OnForm<frmChannelConnect>(form =>
                {
                    Assert.Equal("Control", Ui.Get<RadioButton>(form, "rdoControl").Text);
                    ComboBox channels = Ui.Get<ComboBox>(form, "cboChannel");
                    channels.SelectedItem = channels.Items.Cast<frmChannelConnect.ComboboxItem>().Single(i => i.Text == "Media");
                    sharedChecked = Ui.Get<RadioButton>(form, "rdoShared").Checked;
                    Ui.Get<Button>(form, "btnConnect").PerformClick();
                });
                Ui.Menu(main.Receivers, "&Link Transmitter...");
                Assert.Null(Ui.Failure);
                ListViewItem row = Ui.Select(list, "ID", "2");
                Assert.Equal("Media", Ui.Cell(row, "Linked To"));
                Assert.Equal("LINKED", row.Tag);
                Assert.False(sharedChecked);

                Ui.Menu(main.Receivers, "Unlink &Transmitter...");
                Assert.Equal("UNUSED", Ui.Cell(Ui.Select(list, "ID", "2"), "Linked To"));
            }
        }

        [Fact]
        public void ForceUnlinkAndUnlinkAllClearEveryLink()
        {
            using (frmMain main = Ui.Connected())
            {
                ListView list = main.Receivers._lvlistview;
                main.Api.ConnectChannel("1", "21", AIMAPI.Classes.Data.ConnectionMode.Exclusive);
                main.Api.ConnectChannel("3", "22", AIMAPI.Classes.Data.ConnectionMode.View);
                Ui.Select(list, "ID", "1");
                Ui.Menu(main.Receivers, "&Force Unlink Transmitter");
                Assert.Equal("UNUSED", Ui.Cell(Ui.Select(list, "ID", "1"), "Linked To"));
                Assert.Equal("Media", Ui.Cell(Ui.Select(list, "ID", "3"), "Linked To"));

                Ui.OnMessage(DialogResult.Yes);
                Ui.Menu(main.Receivers, "Unlin&k All");
                Assert.All(list.Items.Cast<ListViewItem>(), row => Assert.Equal("UNUSED", Ui.Cell(row, "Linked To")));
            }
        }

        [Fact]
        public void EmulateAndLoadForUpdateCallTheServerForEachSelectedDevice()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.Select(main.Transmitters._lvlistview, "ID", "11");
                Ui.Menu(main.Transmitters, "E&mulate...");
                Ui.Menu(main.Transmitters, "&Load For Update...");
                string[] actions = main.Log._lvlistview.Items.Cast<ListViewItem>().Select(i => Ui.Cell(i, "Log Action")).ToArray();
                Assert.Contains("Identify device 11", actions);
                Assert.Contains("Reboot device 11", actions);
            }
        }

        [Fact]
        public void AFailingCallShowsTheServersError()
        {
            using (frmMain main = Ui.Connected())
            {
                ListViewItem row = Ui.Select(main.Receivers._lvlistview, "ID", "4");
                row.SubItems[1].Text = "99";
                Func<string> message = Ui.OnMessage();
                Ui.Menu(main.Receivers, "&Force Unlink Transmitter");
                Assert.Contains("Code: 10", message());
                Assert.Contains("Unknown id 99", message());
            }
        }
    }
}
