using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Classes.MangeListViews;
using AIM_Controller.Forms;
using Xunit;

namespace AIMController.Tests
{
    /// <summary>The USB extenders and Log tabs.</summary>
    public class CUSBLogTests
    {
        private const string Adapter = "00:1B:2C:00:43:01";

        [Fact]
        public void AttachAndDisconnectShowOnlyForACUSBLANAdapter()
        {
            using (frmMain main = Ui.Connected())
            {
                CUSBListView list = main.USBExtenders;
                Ui.Select(list._lvlistview, "MAC Address", Adapter);
                list.MouseUp(list._lvlistview, EventArgs.Empty);
                Assert.True(Ui.Get<ToolStripMenuItem>(list, "tsmNewSelect").Available);
                Ui.Select(list._lvlistview, "MAC Address", "00:1B:2C:00:44:01");
                list.MouseUp(list._lvlistview, EventArgs.Empty);
                Assert.True(Ui.Get<ToolStripMenuItem>(list, "tsmDisconnect").Available);
                Ui.Select(list._lvlistview, "Name", "Desk-CUSB1");
                list.MouseUp(list._lvlistview, EventArgs.Empty);
                Assert.False(Ui.Get<ToolStripMenuItem>(list, "tsmNewSelect").Available);
            }
        }

        [Fact]
        public void InformationShowsTheExtenderAndItsXml()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.Select(main.USBExtenders._lvlistview, "MAC Address", Adapter);
                string[] rows = null;
                string xml = null;
                Ui.OnForm<frmCUSBLANInfo>(form =>
                {
                    rows = Ui.Get<ListView>(form, "lvDetails").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
                    xml = Ui.Get<RichTextBox>(form, "rtbXML").Text;
                    form.Close();
                });
                Ui.Menu(main.USBExtenders, "CUSB Information");
                Assert.Contains("IP Address=127.0.0.43", rows);
                Assert.Contains("Type=CUSBLAN", rows);
                Assert.Contains("<Name>LAN-Adapter1</Name>", xml);
            }
        }

        [Fact]
        public void AttachRenamesTheAdapter()
        {
            using (frmMain main = Ui.Connected())
            {
                Ui.Select(main.USBExtenders._lvlistview, "MAC Address", Adapter);
                Ui.OnForm<frmCUSBLANUpdate>(form =>
                {
                    Ui.Get<TextBox>(form, "name").Text = "Edit desk adapter";
                    Ui.Get<Button>(form, "updateButton").PerformClick();
                });
                Ui.Menu(main.USBExtenders, "Attach CUSB");
                Assert.Equal("Edit desk adapter", Ui.Select(main.USBExtenders._lvlistview, "MAC Address", Adapter).Text);
            }
        }

        [Fact]
        public void InterfaceConnectsTheAdapterToADeviceAndDisconnectFreesIt()
        {
            using (frmMain main = Ui.Connected())
            {
                ListView list = main.USBExtenders._lvlistview;
                Ui.Select(list, "MAC Address", Adapter);
                Ui.OnForm<frmCUSBLANConnect>(form =>
                {
                    ComboBox devices = Ui.Get<ComboBox>(form, "cbAIMd");
                    devices.SelectedIndex = devices.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Desk-CUSB1");
                    Ui.Get<Button>(form, "connectButton").PerformClick();
                });
                Ui.Menu(main.USBExtenders, "Interface USB Devices");
                Assert.Equal("Desk-CUSB1", Ui.Cell(Ui.Select(list, "MAC Address", Adapter), "CC_Attached_to"));

                Ui.Menu(main.USBExtenders, "Disconnect CUSB/LAN");
                Assert.Equal("Available", Ui.Cell(Ui.Select(list, "MAC Address", Adapter), "CC_Attached_to"));
            }
        }

        [Fact]
        public void EveryCallAddsAColouredLogRow()
        {
            using (frmMain main = Ui.Connected())
            {
                main.Api.ConnectChannel("1", "21", AIMAPI.Classes.Data.ConnectionMode.View);
                main.Api.ConnectChannel("1", "99", AIMAPI.Classes.Data.ConnectionMode.View);
                ListViewItem[] rows = main.Log._lvlistview.Items.Cast<ListViewItem>().ToArray();
                Assert.Equal(3, rows.Length);
                Assert.Equal("Connect channel 21 to receiver 1", Ui.Cell(rows[1], "Log Action"));
                Assert.Contains(rows[1].BackColor, new[] { System.Drawing.Color.FromArgb(240, 255, 233), System.Drawing.Color.FromArgb(226, 255, 211) });
                Assert.Equal("Unknown id 99", Ui.Cell(rows[2], "Log Message"));
                Assert.Equal(DateTime.Now.ToShortDateString(), rows[2].Text);
                Assert.Contains(rows[2].BackColor, new[] { System.Drawing.Color.FromArgb(255, 237, 240), System.Drawing.Color.FromArgb(255, 186, 197) });
            }
        }

        [Fact]
        public void DetailsShowTheEntryAndMoveThroughTheLogAsEntriesArrive()
        {
            using (frmMain main = Ui.Connected())
            {
                main.Api.DisconnectChannel("99");
                main.Log._lvlistview.Items[0].Selected = true;
                string[] seen = null;
                Ui.OnForm<frmLogDetail>(form =>
                {
                    string first = Ui.Get<TextBox>(form, "txtAction").Text + "|" + Ui.Get<Label>(form, "lblPosition").Text;
                    main.Api.DisconnectChannel("98");
                    string grown = Ui.Get<Label>(form, "lblPosition").Text;
                    Ui.Get<Button>(form, "btnLast").PerformClick();
                    string last = Ui.Get<TextBox>(form, "txtAction").Text + "|" + Ui.Get<Label>(form, "lblPosition").Text
                        + "|" + Ui.Get<RichTextBox>(form, "rtbDetail").Text + "|" + Ui.Get<TextBox>(form, "txtType").Text;
                    Ui.Get<Button>(form, "btnPrevious").PerformClick();
                    seen = new[] { first, grown, last, Ui.Get<Label>(form, "lblPosition").Text };
                    form.Close();
                });
                Ui.Call(main.Log, "ShowDetails");
                Assert.Equal(new[] { "Login admin|(1 of 2)", "(1 of 3)", "Disconnect receiver 98|(3 of 3)|Unknown id 98|Response", "(2 of 3)" }, seen);
            }
        }

        [Fact]
        public void SaveLogWritesTheListAsCsv()
        {
            using (frmMain main = Ui.Connected())
            {
                string path = Ui.NewFile(".csv");
                Ui.OnFileDialog(path);
                main.Log._csMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Save Log...").PerformClick();
                string[] lines = File.ReadAllLines(path);
                File.Delete(path);
                Assert.Equal("\"Log Date\",\"Log Time\",\"Log Action\",\"Type\",\"Log Message\"", lines[0]);
                Assert.Contains("\"Login admin\",\"Response\",\"Connected to 127.0.0.1, API version 10\"", lines[1]);
                Assert.All(lines, line => Assert.Equal(5, line.Split(new[] { "\",\"" }, StringSplitOptions.None).Length));
            }
        }

        [Fact]
        public void TheLogKeepsItsLimitAndItsTabCountsItsRowsUntilCleared()
        {
            using (frmMain main = Ui.Connected())
            {
                main.Log.ShowCount = true;
                main.Log.LogSizeLimit = 10;
                for (int i = 0; i < 12; i++)
                    main.Api.DisconnectChannel("99");
                Assert.Equal(10, main.Log._lvlistview.Items.Count);
                Assert.Equal("Log (10)", main.Log._lvlistview.Parent.Text);
                Func<string> question = Ui.OnMessage(DialogResult.Yes);
                main.Log._csMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Clear Entries").PerformClick();
                Assert.Equal("Are you sure you wish to clear all current log entries", question());
                Assert.Empty(main.Log._lvlistview.Items);
                Assert.Equal("Log", main.Log._lvlistview.Parent.Text);
            }
        }
    }
}
