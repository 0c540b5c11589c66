using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Classes.MangeListViews;
using AIM_Controller.Controls.Presets;
using AIM_Controller.Forms;
using Xunit;

namespace AIMController.Tests
{
    /// <summary>The Channels and Presets tabs.</summary>
    public class ChannelsPresetsTests
    {
        private static string[] Ids(ManageListView list, string column)
        {
            return list._lvlistview.Items.Cast<ListViewItem>().Select(i => Ui.Cell(i, column)).ToArray();
        }

        [Fact]
        public void ChannelInformationShowsTheChannelItsTransmitterAndXml()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.Select(main.Channels._lvlistview, "Channel ID", "21");
                string[] rows = null;
                string xml = null, next = null;
                Ui.OnForm<frmChannelInfo>(form =>
                {
                    ListView details = Ui.Get<ListView>(form, "lvDetails");
                    rows = details.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
                    xml = Ui.Get<RichTextBox>(form, "rtbXML").Text;
                    Ui.Get<Button>(form, "btnFwd").PerformClick();
                    next = details.Items[0].SubItems[1].Text;
                    form.Close();
                });
                Ui.Menu(main.Channels, "Message Count");
                Assert.Contains("Name=Render", rows);
                Assert.Contains("Video 1 TX=11 (Server-TX1)", rows);
                Assert.Contains("<Name>Render</Name>", xml);
                Assert.Equal("22", next);
            }
        }

        [Fact]
        public void CreateChannelAddsItToTheList()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.OnForm<frmCreateChannel>(form =>
                {
                    Ui.Get<TextBox>(form, "txtName").Text = "Spare";
                    Ui.Get<TextBox>(form, "txtDescription").Text = "Spare server desktop";
                    ComboBox transmitters = Ui.Get<ComboBox>(form, "cboTransmitter");
                    transmitters.SelectedItem = transmitters.Items.Cast<frmChannelConnect.ComboboxItem>().Single(i => i.Text == "Spare-TX3");
                    Ui.Get<Button>(form, "btnOK").PerformClick();
                });
                Ui.Menu(main.Channels, "Load Channel Value");
                ListViewItem row = Ui.Select(main.Channels._lvlistview, "Channel Name", "Spare");
                Assert.Equal("26", Ui.Cell(row, "Channel ID"));
                Assert.Equal("13", main.Api.Channels.Single(c => c.Name == "Spare").Video1_TXId);
            }
        }

        [Fact]
        public void CreateChannelWithoutANameShowsTheServersError()
        {
            using (frmMain main = Ui.Connected())
            {
                Func<string> message = null;
                Ui.OnForm<frmCreateChannel>(form =>
                {
                    message = Ui.OnMessage();
                    Ui.Get<Button>(form, "btnOK").PerformClick();
                    form.Close();
                });
                Ui.Menu(main.Channels, "Load Channel Value");
                Assert.Contains("A channel needs a name", message());
                Assert.Equal(5, main.Channels._lvlistview.Items.Count);
            }
        }

        [Fact]
        public void DeleteChannelAfterItsConfirmationAndDeleteById()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.Select(main.Channels._lvlistview, "Channel ID", "22");
                Ui.OnMessage(DialogResult.Yes);
                Ui.Menu(main.Channels, "Delete Channel");
                Assert.DoesNotContain("22", Ids(main.Channels, "Channel ID"));

                Ui.OnForm<frmChannelDelete>(form =>
                {
                    Ui.Get<NumericUpDown>(form, "numericUpDown1").Value = 23;
                    Ui.Get<Button>(form, "buttonOk").PerformClick();
                    form.Close();
                });
                Ui.Get<ToolStripMenuItem>(main.Channels, "copyChannelsMenuItem").PerformClick();
                Assert.Equal(new[] { "21", "24", "25" }, Ids(main.Channels, "Channel ID"));
            }
        }

        [Fact]
        public void AChannelBackOnlineIsNoLongerStruckOut()
        {
            using (frmMain main = Ui.Connected())
            {
                AIMAPI.Classes.Data.Channel archive = main.Api.Channels.Single(c => c.Id == "23");
                Assert.True(Ui.Select(main.Channels._lvlistview, "Channel ID", "23").Font.Strikeout);
                archive.ChannelOnline = true;
                main.Channels.onUpdate(archive, EventArgs.Empty);
                Assert.False(Ui.Select(main.Channels._lvlistview, "Channel ID", "23").Font.Strikeout);
            }
        }

        [Fact]
        public void PresetInformationShowsThePreset()
        {
            using (frmMain main = Ui.Connected())
            {
                Func<string[]> information = () =>
                {
                    string[] rows = null;
                    Ui.Select(main.Presets._lvlistview, "ID", "31");
                    Ui.OnForm<frmPresetInfo>(form =>
                    {
                        rows = Ui.Get<ListView>(form, "lvDetails").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
                        form.Close();
                    });
                    Ui.Menu(main.Presets, "Information");
                    return rows;
                };
                string[] shown = information();
                Assert.Contains("Name=Morning", shown);
                Assert.Contains("Pairs=2", shown);
                Assert.Contains("Problem Pairs=0", shown);

                // a pair whose channel is gone is a problem pair
                Assert.True(main.Api.DeleteChannel("22"));
                Assert.Contains("Problem Pairs=1", information());
            }
        }

        private static void AddPair(PresetSelector selector, string channel, string receiver)
        {
            ComboBox channels = Ui.Get<ComboBox>(selector, "cmbChannels"), receivers = Ui.Get<ComboBox>(selector, "cmbReceivers");
            channels.SelectedIndex = channels.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == channel);
            receivers.SelectedIndex = receivers.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == receiver);
            Ui.Get<Button>(selector, "add").PerformClick();
        }

        [Fact]
        public void CreatePresetFromPairsAndConnectAndDisconnectIt()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.OnForm<frmCreatePreset>(form =>
                {
                    Ui.Get<TextBox>(form, "textBoxPresetName").Text = "Evening";
                    PresetSelector selector = Ui.Get<PresetSelector>(form, "presetSelector");
                    AddPair(selector, "Render", "Office-RX3");
                    AddPair(selector, "Media", "Studio-RX1");
                    // moving a pair tells the form, as adding and removing do
                    int updates = 0;
                    selector.OnUpdate += (s, e) => updates++;
                    Ui.Get<ListView>(selector, "presetPairList").Items[1].Selected = true;
                    Ui.Get<Button>(selector, "up").PerformClick();
                    Assert.Equal(1, updates);
                    Button ok = Ui.Get<Button>(form, "buttonOk");
                    Assert.True(ok.Parent.ClientSize.Height >= ok.Bottom, "the Create button is cut off");
                    Assert.True(selector.Width >= Ui.Get<Button>(selector, "down").Right, "the pair buttons lie past the selector's edge");
                    ok.PerformClick();
                });
                Ui.Menu(main.Presets, "Create Preset");
                Assert.Null(Ui.Failure);
                Ui.Select(main.Presets._lvlistview, "Name", "Evening");
                Ui.Menu(main.Presets, "Connect");
                ListView receivers = main.Receivers._lvlistview;
                Assert.Equal("Render", Ui.Cell(Ui.Select(receivers, "ID", "3"), "Linked To"));
                Assert.Equal("Media", Ui.Cell(Ui.Select(receivers, "ID", "1"), "Linked To"));

                Ui.Select(main.Presets._lvlistview, "Name", "Evening");
                Ui.Menu(main.Presets, "Disconnect");
                Assert.Equal("UNUSED", Ui.Cell(Ui.Select(receivers, "ID", "3"), "Linked To"));
            }
        }

        [Fact]
        public void APresetThatUsesAReceiverTwiceIsRefused()
        {
            using (frmMain main = Ui.Connected())
            {
                Func<string> message = null;
                Ui.OnForm<frmCreatePreset>(form =>
                {
                    Ui.Get<TextBox>(form, "textBoxPresetName").Text = "Twice";
                    PresetSelector selector = Ui.Get<PresetSelector>(form, "presetSelector");
                    AddPair(selector, "Render", "Office-RX3");
                    AddPair(selector, "Media", "Office-RX3");
                    message = Ui.OnMessage();
                    Ui.Get<Button>(form, "buttonOk").PerformClick();
                    form.Close();
                });
                Ui.Menu(main.Presets, "Create Preset");
                Assert.Equal("A receiver can only be used once in a preset.", message());
                Assert.Equal(new[] { "31", "32" }, Ids(main.Presets, "ID"));
            }
        }

        [Fact]
        public void DeletePresetAfterItsConfirmation()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.Select(main.Presets._lvlistview, "ID", "32");
                Func<string> question = Ui.OnMessage(DialogResult.Yes);
                Ui.Menu(main.Presets, "Delete Preset");
                Assert.Equal("Are you sure you want to delete this preset?", question());
                Assert.Equal(new[] { "31" }, Ids(main.Presets, "ID"));
            }
        }
    }
}
